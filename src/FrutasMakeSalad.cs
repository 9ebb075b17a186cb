/*
 * Handles a whole fruit in the salad game. Leaving a "Blade" trigger spawns the sliced prefab at
 * the fruit's position, counts a cut and schedules both for removal. Touching "Mesa" fires the
 * "Chop" text trigger twice, 1.2 seconds apart.
 */
using System.Collections.Generic;
using UnityEngine;

public class FrutasMakeSalad : MonoBehaviour
{
    public GameObject SlicedFruit;
    public GameObject gameFObject;
    public int cortadas = 0;
    private Animator textoanim;

    void Start()
    {
        // Needs an object named "Chops" with an Animator in the scene.
        textoanim = GameObject.Find("Chops").GetComponent<Animator>();
    }

    private void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.tag == "Blade")
        {
            GameObject halffruittop = Instantiate(SlicedFruit);
            
            halffruittop.transform.position = transform.position;

            cortadas++;


            // The fruit outlives its sliced copy by one second; each further blade pass before
            // then adds a cut and another copy.
            Destroy(halffruittop, 5f);
            Destroy(gameObject, 6);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Mesa")
        {
            textoanim.SetTrigger("Chop");
            StartCoroutine(timerEscrita(1.2f));
        }
    }

    void Update()
    {
        
        // Five cuts on this one fruit destroy gameFObject.
        if ( cortadas >= 5)
        {
            Destroy(gameFObject);
        }
    }

    System.Collections.IEnumerator timerEscrita(float time)
    {
        yield return new WaitForSeconds(time);
        textoanim.SetTrigger("Chop");

    }
}
