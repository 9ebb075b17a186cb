/*
 * Runs a pick-the-food bubble game. strsFood names pictures fetched through GamesResourcesFinder.
 * Once they load, FakeStart spawns one bubble per sprite, shows the first question's nameFood and
 * reports the start to GameControl. A bubble click calls ChooseBubble: a matching idFood advances
 * to the next question, drops that bubble's record and may spawn a replacement, while a mismatch
 * makes the bubble call Missed. After the last question, EndGame marks GameControl finished.
 * instance is set in Awake so bubbles can reach the controller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class la5ChooseFood_Control : MonoBehaviour
{
    public List<Question> questions;

    private List<Sprite> spritesFood;
    public List<String> strsFood;
    private int actualQuestion = 0;

    private List<BubbleRecord> bubbles = new List<BubbleRecord>();
    public GameObject bubbleModel;
    public static la5ChooseFood_Control instance;
    bool end = false;
    bool finishedGame;
    bool ended;

    Animator animeCanvas;

    Text txtFood;
    void Awake()
    {
        instance = this;
    }


    // Start is called before the first frame update
    void Start()
    {
        // Both run: FakeStart returns early while spritesFood is null, and WaitDownloads calls it
        // again once the pictures are loaded.
        StartCoroutine(WaitDownloads());
        FakeStart();
    }

    void FakeStart()
    {
        if (spritesFood == null) return; // the pictures are not in yet: WaitDownloads starts it
        StartCoroutine(SpawnBubbles());
        txtFood = GameObject.Find("lblFood").GetComponent<Text>();
        animeCanvas = GetComponent<Animator>();
        ShowQuestion();
        GameControl.instance.StartedGame();
        
        ended = false;
        finishedGame = false;
        GameControl g = GameObject.Find("GameControl").GetComponent<GameControl>();
        g.ended = false;
        g.finishedGame = false;
        g.failedGame = false;
    }

    IEnumerator WaitDownloads()
    {
        WaitForEndOfFrame wait = new WaitForEndOfFrame();

        List<GamesResourcesFinder.ArchiveDownload> archives = new List<GamesResourcesFinder.ArchiveDownload>();

        foreach (string str in strsFood)
        {
            GamesResourcesFinder.ArchiveDownload archive = new GamesResourcesFinder.ArchiveDownload();
            archive.isImg = true;
            archive.resource = str;
            archives.Add(archive);
        }

        GamesResourcesFinder resoucesFinder = GamesResourcesFinder.instance;

        // Order: register the requests, wait one frame, start the download, then poll gameReady
        // every frame.
        resoucesFinder.AddObjectsOnFirstDownload(archives);

        yield return wait;
        resoucesFinder.CallFirstDownload();

        while (!resoucesFinder.gameReady)
        {
            yield return wait;
        }

        spritesFood = new List<Sprite>();

        foreach (string str in strsFood)
        {
            // Sprite index i matches strsFood index i, which is the index that idFood and a
            // bubble's thisIndex refer to.
            spritesFood.Add(resoucesFinder.AskForImage(str));
        }

        FakeStart();
    }


    void ShowQuestion()
    {
        // After the last answer, actualQuestion equals Count. end is set so that ChooseBubble's
        // check, evaluated first, stops it from indexing past the list.
        if(actualQuestion == questions.Count)
        {
            EndGame();
            end = true;
            return;
        }

        txtFood.text = questions[actualQuestion].nameFood;

        animeCanvas.SetTrigger("change");
    }

    void EndGame()
    {
        WinGame();
    }

    public bool ChooseBubble(int indexChosen)
    {
        if(!end && indexChosen== questions[actualQuestion].idFood)
        {
            actualQuestion++;
            ShowQuestion();
            for (int i = 0; i < bubbles.Count; i++)
            {
                if(bubbles[i].idFood == indexChosen)
                {
                    bubbles.RemoveAt(i);
                    // Setting i to 99 ends the loop after the first matching record, so only one
                    // record is removed.
                    i = 99;
                }
            }
            // For example, with 6 foods, 6 / 1.5 = 4, so a replacement spawns when fewer than 4
            // bubbles remain.
            if (bubbles.Count < strsFood.Count / 1.5f)
            {
                // Spawns only the lowest-index food with no live record, at most one per correct
                // pick; setting i to 9999 ends the search.
                for (int i = 0; i < spritesFood.Count; i++)
                {
                    bool can = true;
                    foreach (BubbleRecord record in bubbles)
                    {
                        if (record.idFood == i) { can = false; break; }
                    }
                    if (can)
                    {
                        SpawnABubble(i);
                        i = 9999;
                    }
                }
            }
            return true;
        }
        return false;
    }

    public void Missed()
    {
        animeCanvas.SetTrigger("wrong");
    }

    IEnumerator SpawnBubbles()
    {
        WaitForSeconds wait = new WaitForSeconds(.2f);
        for (int i = 0; i < spritesFood.Count; i++)
        {
            SpawnABubble(i);
            yield return wait;
        }
    }

    void SpawnABubble(int i)
    {
        GameObject obj = Instantiate(bubbleModel, transform.parent);
        // New bubbles appear at world position (4, 0), as children of this object's parent.
        obj.transform.position = new Vector2(4, 0); 
        // The second SpriteRenderer in the prefab's hierarchy order receives the food picture, so
        // the prefab needs at least two.
        obj.GetComponentsInChildren<SpriteRenderer>()[1].sprite = spritesFood[i];
        Aula5ChooseFood_Bolha codigo = obj.GetComponent<Aula5ChooseFood_Bolha>();
        codigo.thisIndex= i;

        BubbleRecord record = new BubbleRecord();
        record.objB = obj;
        record.idFood = i;
        bubbles.Add(record);
        
    }

    public void WinGame(){
        GameControl g = GameObject.Find("GameControl").GetComponent<GameControl>();
        g.finishedGame = true;
    }

    [Serializable]
    public class Question
    {
        public String nameFood;
        public int idFood;
    }

    [Serializable]
    public class BubbleRecord
    {
        public GameObject objB; 
        public int idFood;
    }
}
