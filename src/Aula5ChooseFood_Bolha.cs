/*
 * Drives one food bubble. On Start it grows into view and drifts on a gravity scale that is rolled
 * again every quarter second. A click passes thisIndex to
 * la5ChooseFood_Control.instance.ChooseBubble. If that returns true, the bubble leaves a particle
 * burst and destroys itself; otherwise it is shoved in a random direction and the controller's
 * Missed runs. thisIndex is assigned by the controller right after it spawns the bubble.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Aula5ChooseFood_Bolha : MonoBehaviour
{
    public int thisIndex;
    public GameObject objExplode;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(ScaleUp());
        StartCoroutine(RandomGravity());
    }

    IEnumerator ScaleUp()
    {
        float value = 0;
        while (value < 2.5f)
        {
            // Growth is 12.5 units per second, so reaching 2.5 takes about 0.2 s; the last step
            // can overshoot, which is why the scale is set exactly afterwards. Z stays at 1 while
            // growing and only becomes 2.5 at the end.
            value += Time.deltaTime * 2.5f * 5f;
            transform.localScale = new Vector3(value, value, 1f);
            yield return new WaitForEndOfFrame(); 
        }
        transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
    }

    IEnumerator RandomGravity()
    {
        Rigidbody2D rigid = GetComponent<Rigidbody2D>();
        while (true)
        {
            // The integer overload excludes its upper bound, so this yields -2 to 2, and dividing
            // by 10 gives a gravity scale from -0.2 to 0.2; a negative value makes the bubble
            // float upward.
            float rand = UnityEngine.Random.Range(-2, 3);
            rand /= 10f;
            rigid.gravityScale = rand;
            yield return new WaitForSecondsRealtime(.25f);


        }
    }

    private void OnMouseDown()
    {
        if (la5ChooseFood_Control.instance.ChooseBubble(thisIndex))
        {
            GameObject obj = Instantiate(objExplode);
            obj.transform.position = transform.position;
            ParticleSystem particle = obj.GetComponent<ParticleSystem>();
            particle.Play();
            // The burst object is removed after 7 s, so the particles have time to play out before
            // cleanup.
            Destroy(obj, 7f);
            Destroy(this.gameObject);
        }
        else
        {
            ShakeBubble();
        }
    }

    void ShakeBubble()
    {
        Rigidbody2D rigidbody = GetComponent<Rigidbody2D>();
        // Each force component is an integer from -1000 to 999, because the integer Range excludes
        // its maximum.
        rigidbody.AddForce(new Vector2(UnityEngine.Random.Range(-1000, 1000), UnityEngine.Random.Range(-1000, 1000)));
        la5ChooseFood_Control.instance.Missed();
    }
}
