using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SchGame_Speach : MonoBehaviour
{
    public string monday, tuesday, wednesday, thursday, friday;

    public static SchGame_Speach instance;

    public GameObject objFinish;

    private void Awake()
    {
        instance = this;

        objFinish = GameObject.Find("FinishClass");

        objFinish.SetActive(false);

        GameControl.instance.StartedGame();
    }

    public void RefreshText() //Refresh the text
    {
        List<string> daysStrings = new List<string>();
        daysStrings.AddRange(new string[] { monday, tuesday, wednesday, thursday, friday });

        //Configure the text to be presentable
        bool completed = true;

        for(int i=0;i<daysStrings.Count;i++)
        {
            if (daysStrings[i].Length == 0)
            {
                completed = false;

                daysStrings[i] = "_____";
            }

            else
            {
                //Turn the first letter to Upper case
                daysStrings[i] = daysStrings[i][0].ToString().ToUpper() + daysStrings[i];
                daysStrings[i] = daysStrings[i].Remove(1, 1); //It was needed because when was turned the letter to Upper, the word was getting a double letter

                Debug.Log(daysStrings[i]);
            }
        }

        //Call the coroutine that will write the words sequentically
        StartCoroutine(WriteText("On Monday I have " + daysStrings[0] + " , on Tuesday I have " + daysStrings[1] + " . Wednesday is when I have " + daysStrings[2] + " , Thursday, " + daysStrings[3] + "  and on Friday I have " + daysStrings[4] + " ."));


        if(!completed)
        {
            return;
        }


        //If all the keywords are named in the correct place, start the sequences of win
        StartCoroutine(EndGame());
    }

    IEnumerator EndGame() //win sequences
    {
        //Get the objects that will appear when all answer is correct
        List<Image> imgs = new List<Image>();
        imgs.Add(GameObject.Find("CharacterHead").GetComponent<Image>());
        imgs.Add(GameObject.Find("CharacterArm").GetComponent<Image>());
        imgs.Add(GameObject.Find("CharacterArmRight").GetComponent<Image>());
        imgs.Add(GameObject.Find("CharacterBody").GetComponent<Image>());

        //Get the objects that will disappear
        List<CanvasGroup> imgsOut = new List<CanvasGroup>();
        imgsOut.Add(GameObject.Find("OptionsDrop").GetComponent<CanvasGroup>());
        imgsOut.Add(GameObject.Find("Options").GetComponent<CanvasGroup>());


        //Coroutine of disappear

        float transparency = 1;

        while (transparency > 0)
        {
            transparency -= Time.deltaTime * 2;

            foreach(CanvasGroup img in imgsOut)
            {
                img.alpha = transparency;
            }

            yield return new WaitForEndOfFrame();
        }

        foreach (CanvasGroup img in imgsOut)
        {
            img.alpha = 0;
        }


        //Coroutine of apear
        while (transparency < 1)
        {
            transparency += Time.deltaTime * 2;

            foreach (Image img in imgs)
            {
                img.color = new Color(1, 1, 1, transparency);
            }

            yield return new WaitForEndOfFrame();
        }

        foreach (Image img in imgs)
        {
            img.color = new Color(1, 1, 1, transparency);
        }


        //Stay a little time with all objects enable
        yield return new WaitForSecondsRealtime(2);


        //Start thw"FinishState"
        objFinish.SetActive(true);
    }

    public void FinishGame()
    {
        GameControl gameControl = GameObject.Find("GameControl").GetComponent<GameControl>();

        gameControl.finishedGame = true;
    }


    IEnumerator WriteText(string writeSpeach)
    {
        Text txtSpeach = GetComponent<Text>();

        for (int i=0; i<writeSpeach.Length;i++)
        {
            string thisTxt = writeSpeach;

            thisTxt = thisTxt.Remove(i);

            txtSpeach.text = thisTxt;
            yield return new WaitForSecondsRealtime(0.005f); //used RealtimeSeconds because the game has a time manipulation, in this check the game goes back to 0 then the Coroutine will turn slower or do not happens at all.
        }

        txtSpeach.text = writeSpeach;
    }
}
