/*
 * Reacts to this trigger meeting country points on the PointCountry layer. On entry it pushes the
 * point's movie, flag and name to Controller_Game_Globe. It then starts a coroutine that, after
 * the mouse is released, eases the globe toward the point's rotation and toggles the CanvasGame
 * point animation. OnTriggerExit clears inPoint and the point, which ends that coroutine.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class FocusObject : MonoBehaviour
{
    private bool inPoint = false;
    PointLookAt thisTimePoint;

    public Material blue;

    public static FocusObject instance;

    private void Awake()
    {
        instance = this;
    }


    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.layer == LayerMask.NameToLayer("PointCountry"))
        {
            inPoint = true;

            thisTimePoint = collision.gameObject.GetComponentInChildren<PointLookAt>();

            Controller_Game_Globe globeController = Controller_Game_Globe.instance;

            globeController.movie = thisTimePoint.movie;
            
            globeController.SetInfo(thisTimePoint.bandeira, thisTimePoint.nome, thisTimePoint.watchedThis);

            StartCoroutine(enteredPoint(collision.transform, thisTimePoint.thisRot));
        }
    }

    /// <summary>
    /// Called by Video_Controller when a video ends, and needs thisTimePoint still set, because
    /// OnTriggerExit nulls it. ChangeMaterial also marks the point watched and runs the completion
    /// check.
    /// </summary>
    public void EndedWatching()
    {
        thisTimePoint.watchedThis = true;
        thisTimePoint.ChangeMaterial(blue);

        GameObject.Find("VisitarTxt").GetComponent<Text>().text = "Visit country again";
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("PointCountry"))
        {
            inPoint = false;
            thisTimePoint = null;
        }
    }



    IEnumerator enteredPoint(Transform tr, Vector3 target)
    {



        Debug.Log("Entered");



        // Waiting while the button is held keeps a drag passing over a point from snapping the
        // globe; leaving the point mid-drag ends the coroutine.
        while (Input.GetMouseButton(0))
        {
            

            if (!inPoint)
            {
                yield break;
            }
            
            


            yield return new WaitForEndOfFrame();
        }



        Transform sphere = GameObject.Find("Sphere").transform;
        RotateGlobo rot =  RotateGlobo.instance;
        bool state = false;

        while (inPoint)
        {
            if (rot.mouseOn)
            {
                // Each physics step closes about 9% of the remaining rotation, so a 30° gap falls
                // under 2° after roughly 29 steps.
                sphere.rotation = Quaternion.Lerp(sphere.rotation, Quaternion.Euler(target), 0.09f);
            }
            else
            {
                sphere.rotation = Quaternion.Lerp(sphere.rotation, Quaternion.Euler(target), 0.09f);
            }


            // Raw Euler differences can wrap: 359.5 against a target of 0 gives 359.5, which
            // verifyValue accepts.
            float X = sphere.rotation.eulerAngles.x - target.x;
            float Y = sphere.rotation.eulerAngles.y - target.y;
            float Z = sphere.rotation.eulerAngles.z - target.z;



            if (verifyValue(X) && verifyValue(Y) && verifyValue(Z))
            {
                // state limits the animator call to one per change instead of one per step.
                if (!state)
                {
                    GameObject.Find("CanvasGame").GetComponent<Animator>().SetBool("point", true);

                    state = true;
                }
            }
            else
            {
                if (state)
                {
                    GameObject.Find("CanvasGame").GetComponent<Animator>().SetBool("point", false);


                    state = false;
                }
            }

            yield return new WaitForFixedUpdate();
        }

        GameObject.Find("CanvasGame").GetComponent<Animator>().SetBool("point", false);

        Debug.Log("Exit");
    }

    private bool verifyValue(float value)
    {
        if(value < 0)
        {
            value *= -1;
        }

        
        // Accepts within 2° either side, counting the wrap at 360: a difference of -1 becomes 1
        // and passes, while 180 fails.
        if(value > 358 || value < 2)
        {
            return true;
        }
        else
            return false;
    }
}
