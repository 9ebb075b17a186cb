/*
 * Fires the Animator's "end" trigger when a listen-and-repeat step completes, and destroys the
 * listed objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class ListenRepeat_Control : MonoBehaviour
{
    [SerializeField] public List<GameObject> objectsToDestroy;

    public void CompletedLR()
    {
        GetComponent<Animator>().SetTrigger("end");
    }

    public void DestroyObjects()
    {
        foreach(GameObject go in objectsToDestroy){
            Destroy(go);
        }
        objectsToDestroy.Clear();
    }
}
