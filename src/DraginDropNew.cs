/*
 * Records the object's world position at Start as resetPosition, alongside the target outline and
 * drag offsets kept as fields.
 */
using UnityEngine;

public class DraginDropNew : MonoBehaviour
{
    public GameObject correctForm;

    bool moving;
    float startPosX;
    float startPosY;

    Vector3 resetPosition;




    // Start is called before the first frame update
    void Start()
    {
        resetPosition = GetComponent<Transform>().position;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
