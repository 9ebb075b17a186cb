/*
 * Keeps two chunks active: the current one and the next one placed right after it. Awake disables
 * every chunk, then spawns chunk 0 at the origin as current and a random chunk as next.
 * DeactivateChunk disables the current chunk, promotes next to current and spawns a new random
 * next. Respawn puts the current chunk back at the origin, restores its coins and lines up the
 * next chunk again.
 */
using System.Collections.Generic;
using UnityEngine;


public class EasterRun_ChunkMaster : MonoBehaviour
{
    public static EasterRun_ChunkMaster instance;

    public List<GameObject> chunks = new List<GameObject>();

    private int rng1;
    private int rng2;

    private GameObject currentChunk;
    private GameObject nextChunk;

    public void Awake()
    {
        instance = this;

        foreach (var chunk in chunks)
        {
            chunk.SetActive(false);
        }
        SpawnChunk(0);
        SpawnChunk(Random.Range(0, chunks.Count));
    }

    public void SpawnChunk(int n)
    {
        // If the chosen chunk is already in use, the following index is taken instead, wrapping to
        // 0. For example, with 4 chunks and index 3 active, it uses 0. Only one step is tried.
        if (chunks[n].activeInHierarchy)
        {
            n++;

            if(n >= chunks.Count)
            {
                n = 0;
            }
        }

        chunks[n].SetActive(true);
        // Reused chunks get their collected coins back each time they spawn.
        chunks[n].GetComponent<EasterRun_Chunk>().ReactivateAll();

        if (currentChunk == null)
        {
            currentChunk = chunks[n];
            currentChunk.transform.position = Vector2.zero;
        }
        else
        {
            nextChunk = chunks[n];
            // Places the next chunk one full ground width further along. For example, a ground
            // with x extent 10 puts the next chunk 20 units to the right of the current one.
            nextChunk.transform.position = currentChunk.transform.position + new Vector3(currentChunk.GetComponent<EasterRun_Chunk>().GetSize().x * 2, 0, 0) ;
        }
    }

    public void DeactivateChunk()
    {
        // The old chunk is disabled before the new spawn, so it can be picked again immediately.
        currentChunk.SetActive(false);

        currentChunk = nextChunk;
        nextChunk = null;

        SpawnChunk(Random.Range(0, chunks.Count));
    }

    public void Respawn()
    {
        currentChunk.transform.position = Vector2.zero;
        currentChunk.GetComponent<EasterRun_Chunk>().ReactivateAll();

        if(nextChunk != null)
            nextChunk.transform.position = currentChunk.transform.position + new Vector3(currentChunk.GetComponent<EasterRun_Chunk>().GetSize().x * 2, 0, 0);
    }
}
