/*
 * A trigger that, when a collider tagged "Ground" enters, tells the chunk master to retire the
 * current chunk and spawn a new next one.
 */
using UnityEngine;

public class EasterRun_TheSleeper : MonoBehaviour
{
    public void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Ground")
        {
            EasterRun_ChunkMaster.instance.DeactivateChunk();
        }
    }
}
