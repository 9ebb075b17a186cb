/*
 * Shows the end button once every listed point has been watched, but only while canMove is set.
 * Each such frame checks all points, and change records that the globe view was active, so the
 * button is hidden once when canMove turns false.
 */
using System.Collections.Generic;
using UnityEngine;

public class EndBtnControl : MonoBehaviour
{
    public List<PointLookAt> points;

    bool shown;
    bool change;

    Animator anime;

    void Awake()
    {
        anime = GetComponent<Animator>();
        shown = false;
        // Static flag outlives scene loads, so it is cleared here.
        PointLookAt.doneAll = false;
    }

    void Update()
    {

        if(Controller_Game_Globe.canMove)
        {
            // An empty points list leaves this true, so the button shows at once.
            bool is_right = true;
            Debug.Log("In here");

            foreach (PointLookAt item in points)
            {
                if (!item.watchedThis)
                {
                    is_right = false;
                }
            }

            if (is_right)
            {
                Debug.Log("set is right");
                anime.SetBool("show", true);
                shown = true;
            }
            change = true;
        }
        else
        {
            if (change)
            {
                anime.SetBool("show", false);
                shown = false;
                change = false;

            }
        }    
    }
}
