/*
 * Drives the globe scene's camera and country panel. FocusObject fills movie and calls SetInfo
 * when its collider enters a country point. SelectCountry locks rotation through canMove and
 * slides the camera aside to show the questions, WatchVideo hands movie to Video_Controller, and
 * GoBackToWorld slides the camera back and unlocks rotation. Every public entry point does nothing
 * while Video_Controller.playingVideo is set.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;


public class Controller_Game_Globe : MonoBehaviour
{
    public static Controller_Game_Globe instance;

    /// <summary>
    /// Static flag read by RotateGlobo and EndBtnControl; it is false while the camera is on a
    /// country.
    /// </summary>
    public static bool canMove = true;

    public string movie;

    public VideoPlayer videoPlayer;

    // The camera's move (to a country or back) still running, stopped when the other one starts:
    // two moves toward opposite targets would never end.
    Coroutine cameraMove;

    private void Awake()
    {
        instance = this;
    }

    public void GoBackToWorld()
    {
        if (Video_Controller.playingVideo)
        {
            
        }
        else
        {
            if (cameraMove != null) StopCoroutine(cameraMove);
            cameraMove = StartCoroutine(GoBackCor());
        }
    }
    IEnumerator GoBackCor()
    {
        Transform camera = GameObject.Find("Main Camera").GetComponent<Transform>();
        Vector3 target = new Vector3(0, 1, -10);
        float speed = 0.25f;
        
        GameObject.Find("Canvas - Questions").GetComponent<Animator>().SetBool("show", false);

        // MoveTowards never overshoots, so the loop ends with the position exactly on target.
        while (camera.position != target) 
        {
            if(speed > 0.08f)
            {
                speed -= 0.01f;
            }
            else
            {
                Debug.Log("Reached");
            }
            

            camera.position = Vector3.MoveTowards(camera.position, target, speed);

            yield return new WaitForFixedUpdate();
        }

        GameObject.Find("CanvasGame").GetComponent<Animator>().SetBool("point", true);

        // Rotation is unlocked only after the camera arrives, so the globe can't be dragged
        // mid-move.
        Controller_Game_Globe.canMove = true;

        GameObject.Find("BtnGoBack").GetComponent<Button>().interactable = false;

    }



    public void SelectCountry()
    {
        if (Video_Controller.playingVideo)
        {
         
        }
        else
        {
            // RotateGlobo.timePoint is how long the mouse button has been held; requiring under
            // 0.125 s keeps a long press that rotates the globe from selecting.
            if (RotateGlobo.timePoint < 0.125f)
            {
                canMove = false;

                if (cameraMove != null) StopCoroutine(cameraMove);
                cameraMove = StartCoroutine(SelectCountryCoroutine());
            }
        }
    }
    IEnumerator SelectCountryCoroutine()
    {
        Transform camera = GameObject.Find("Main Camera").GetComponent<Transform>();
        Vector3 target = new Vector3(-3.5f, 1, -10);
        float speed = 0.25f;

        GameObject.Find("CanvasGame").GetComponent<Animator>().SetBool("point", false);
        GameObject.Find("Canvas - Questions").GetComponent<Animator>().SetBool("show", true);



        // Speed drops 0.01 per physics step from 0.25 to about 0.08, easing the move: from the
        // home position the first 17 steps cover about 2.7 of the 3.5 units, and the rest goes at
        // the slower speed.
        while (camera.position != target)
        {
            if(speed > 0.08f)
            {
                speed -= 0.01f;
            }

            camera.position = Vector3.MoveTowards(camera.position, target, speed);

            yield return new WaitForFixedUpdate();
        }

        GameObject.Find("BtnGoBack").GetComponent<Button>().interactable = true;

    }

    public void SetInfo(string image, string name, bool visited)
    {
        if (Video_Controller.playingVideo)
        {

        }
        else
        {
            GamesResourcesFinder finder = GamesResourcesFinder.instance;
            GameObject.Find("Bandeira").GetComponent<Image>().sprite = finder.AskForImage(image);

            GameObject.Find("NomePais").GetComponent<Text>().text = name;

            // visited comes from the point's watchedThis and only changes the prompt text.
            if (visited)
            {
                GameObject.Find("VisitarTxt").GetComponent<Text>().text = "Where are you from? Visit again";
            }
            else
            {
                GameObject.Find("VisitarTxt").GetComponent<Text>().text = "Where are you from?";
            }
        }
    }

    public void WatchVideo()
    {
        if (Video_Controller.playingVideo)
        {
       
        }
        else
        {
            Video_Controller videoController = Video_Controller.instance;
            // movie was set by FocusObject for the point currently in focus.
            videoController.videostr = movie;
            videoController.StartVideo();
        }
    }





}
