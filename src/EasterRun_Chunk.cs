/*
 * One level chunk. It caches its ground sprite and the coins under it. GetSize returns the
 * ground's half-size, which the chunk master uses to place the following chunk. ReactivateAll
 * brings back any coins that were collected.
 */
using System.Collections.Generic;
using UnityEngine;

public class EasterRun_Chunk : MonoBehaviour
{
    List<EasterRun_Coin> coins = new List<EasterRun_Coin>();

    SpriteRenderer ground;

    public void Awake()
    {
        // Requires a direct child named "Ground" that has a SpriteRenderer.
        ground = transform.Find("Ground").GetComponent<SpriteRenderer>();

        // Coins are gathered once here. Coins disabled later stay in the list, which is what lets
        // ReactivateAll restore them.
        coins.AddRange(GetComponentsInChildren<EasterRun_Coin>());
    }

    public Vector3 GetSize()
    {
        // extents is half the size of the bounds, which is why callers double the x value.
        return ground.bounds.extents;
    }

    public void ReactivateAll()
    {
        if(coins.Count > 0)
        {
            foreach (var c in coins)
            {
                if (!c.gameObject.activeInHierarchy)
                {
                    c.gameObject.SetActive(true);
                    c.Reset();
                }
            }
        }
        
    }

}
