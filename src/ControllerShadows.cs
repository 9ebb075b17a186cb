/*
 * A five-stage sequence. go1 to go5 are the stage objects and image1 to image5 the images revealed
 * at each stage. Awake sets stage to 1, reports the start to GameControl and, after 0.5 s,
 * deactivates go2 to go5. At stage n, a buttonAction call recolours image n; 2 s later HideImages
 * swaps go n for go n+1 while NextStage increments stage. After the stage 5 click, stage reaches 6
 * and win calls GameControl.FinishGame(false).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ControllerShadows : MonoBehaviour
{
    public static bool finishedGame = false;
    public static bool ended = false;

    public Image image1;
    public Image image2;
    public Image image3;
    public Image image4;
    public Image image5;

    public GameObject go1;
    public GameObject go2;
    public GameObject go3;
    public GameObject go4;
    public GameObject go5;

    public static int stage;
    bool changingStage = false;

    void Awake()
    {
        ended = false;
        finishedGame = false;
        stage = 1;
        StartCoroutine(WaitToDIE());
        GameControl.instance.StartedGame();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void buttonAction()
    {
        // changingStage blocks clicks during the 2 s transition, so one stage cannot be advanced
        // twice.
        if (changingStage) return;
        if (stage == 1)
        {
            image1.color = new Color(255, 255, 255);
            StartCoroutine(HideImages(2));
            StartCoroutine(NextStage(2));
        }
        else if (stage == 2)
        {
            image2.color = new Color(255, 255, 255);
            StartCoroutine(HideImages(2));
            StartCoroutine(NextStage(2));
        }
        else if (stage == 3){
            image3.color = new Color(255, 255, 255);
            StartCoroutine(HideImages(2));
            StartCoroutine(NextStage(2));
        }
        else if (stage == 4)
        {
            image4.color = new Color(255, 255, 255);
            StartCoroutine(HideImages(2));
            StartCoroutine(NextStage(2));
        }
        else if (stage == 5)
        {
            image5.color = new Color(255, 255, 255);
            // Stage 5 has no following object, so only the stage counter advances.
            StartCoroutine(NextStage(2));
        }
    }

    IEnumerator NextStage(float time)
    {
        changingStage = true;
        yield return new WaitForSeconds(time);
        stage++;
        changingStage = false;
        // Stage 6 can only follow the stage 5 click, so win runs once.
        if(stage == 6)
        {
            win();
        }
    }

    IEnumerator HideImages(float time)
    {
        // HideImages acts on stage when its wait ends, so it must see the value before NextStage
        // increments it. Both use the same 2 s delay, and buttonAction starts HideImages first.
        yield return new WaitForSeconds(time);
        if (stage == 1)
        {
            go1.SetActive(false);
            go2.SetActive(true);
        }
        if (stage == 2)
        {
            go2.SetActive(false);
            go3.SetActive(true);
        }
        if (stage == 3)
        {
            go3.SetActive(false);
            go4.SetActive(true);
        }
        if (stage == 4)
        {
            go4.SetActive(false);
            go5.SetActive(true);
        }
        

    }

    void win()
    {
        GameControl.instance.FinishGame(false);
    }

    IEnumerator WaitToDIE()
    {
        // The 0.5 s real-time delay comes before the later stage objects are switched off.
        yield return new WaitForSecondsRealtime(0.5f);
        go2.SetActive(false);
        go3.SetActive(false);
        go4.SetActive(false);
        go5.SetActive(false);
    }
}
