/*
 * A collectible egg with a sprite picked at random on Awake. When the player touches it, it
 * reports to the manager and hides itself. Reset returns it to its starting spot within the chunk.
 */
using System.Collections.Generic;
using UnityEngine;

public class EasterRun_Coin : MonoBehaviour
{
    Vector3 startingPos;
    public List<Sprite> eggs = new List<Sprite>();

    SpriteRenderer rend;

    Animator anim;

    public void Awake()
    {
        anim = GetComponent<Animator>();

        // Stored as a local position, so Reset stays correct wherever the parent chunk has been
        // moved.
        startingPos = transform.localPosition;

        rend = GetComponent<SpriteRenderer>();
        // eggs must not be empty. The integer Random.Range excludes its upper bound, so every
        // index is valid.
        rend.sprite = eggs[Random.Range(0, eggs.Count)];
    }

    public void Reset()
    {
        transform.localPosition = startingPos;
        anim.playbackTime = 0;
    }

    public void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Player")
        {
            EasterRun_Manager.instance.AddCoin(this.transform);
            this.gameObject.SetActive(false);
        }
    }
}
