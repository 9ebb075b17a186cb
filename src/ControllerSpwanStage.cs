/*
 * Stages a slicing game by score. Start resets GameControl's flags, Fruit.score and stage, hides
 * the stage 2 and 3 objects and shrinks their texts to zero. Update watches Fruit.score: at 10 and
 * at 20 it retitles the TextChop label, triggers its animation and hides the current stage. After
 * 2 s, ShowStage reveals the next stage and sets the static stage that Fruit.CheckedR reads. At 30
 * the game is marked finished on GameControl.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ControllerSpwanStage : MonoBehaviour
{
    public static bool finishedGame = false;
    public static bool ended = false;

    public GameObject goStage;
    public GameObject goStage2;
    public GameObject goStage3;

    public GameObject txtstage;
    public GameObject txtstage2;
    public GameObject txtstage3;

    public static int stage;
    Text txtStage;
    Animator anim_Stage;

    private int index = 0;
    /// <summary>
    /// stageactual advances at once, so each score threshold fires only once; stage lags 2 s behind
    /// it.
    /// </summary>
    private int stageactual = 0;

    public static ControllerSpwanStage instance;
    FruitSpawn fruitSpawn;

    // Start is called before the first frame update
    void Start()
    {
        ended = false;
        finishedGame = false;
        GameControl g = GameObject.Find("GameControl").GetComponent<GameControl>();
        g.ended = false;
        g.finishedGame = false;
        g.failedGame = false;

        txtStage = GameObject.Find("TextChop").GetComponent<Text>();
        anim_Stage = GameObject.Find("TextChop").GetComponent<Animator>();
        fruitSpawn = FindObjectOfType<FruitSpawn>();
        stage = 0;
        Fruit.score = 0;
        goStage2.SetActive(false);
        goStage3.SetActive(false);
        // Scaling to zero hides these texts while their objects stay active; ShowStage scales them
        // back to one.
        txtstage2.transform.localScale = new Vector3(0, 0, 0);
        txtstage3.transform.localScale = new Vector3(0, 0, 0);
        anim_Stage.SetTrigger("StageAnim");
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(stage);
        // For example, score 10 with stageactual 0 starts the first transition, and stageactual
        // becoming 1 keeps it from repeating on later frames.
        if (Fruit.score >= 10 && stageactual == 0)
        {
            txtStage.text = "CHOP VEGETABLES";
            anim_Stage.SetTrigger("StageAnim");
            goStage.SetActive(false);
            txtstage.transform.localScale = new Vector3(0, 0, 0);
            StartCoroutine(ShowStage(1));
            stageactual += 1;
        }
        else if (Fruit.score >= 20 && stageactual == 1)
        {
            txtStage.text = "CHOP FRUITS AND VEGETABLES";
            anim_Stage.SetTrigger("StageAnim");
            goStage2.SetActive(false);
            txtstage2.transform.localScale = new Vector3(0, 0, 0);
            StartCoroutine(ShowStage(2));
            stageactual += 1;
        }

        // Requires stageactual 2, which only the second transition sets, so a score of 30 cannot
        // skip stages.
        if (Fruit.score >= 30 && stageactual == 2)
        {
            win();
            stageactual += 1;
        }
    }

    IEnumerator ShowStage(int stageact)
    {
        // For these 2 s, stage keeps its old value, so slices are still checked against the
        // previous stage's label.
        yield return new WaitForSeconds(2);
        switch (stageact)
        {
            case 1:
                goStage2.SetActive(true);
                txtstage2.transform.localScale = new Vector3(1, 1, 1);
                stage = 1;
                break;
            case 2:
                goStage3.SetActive(true);
                txtstage3.transform.localScale = new Vector3(1, 1, 1);
                stage = 2;
                break;
        }
    }

    void win()
    {
        GameControl g = GameObject.Find("GameControl").GetComponent<GameControl>();
        g.finishedGame = true;
    }
}
