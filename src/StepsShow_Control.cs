/*
 * Builds the lesson's step list: a coroutine waits until GeneralScript and ReadingFile report they
 * are ready, then instantiates one modelSteps row per entry in GeneralScript.etapa. Rows up to
 * minExercises are unlocked, and the player marker is parented to the row at that index. The
 * marker's index is kept in selectedStep, which StartClass writes back to GeneralScript before
 * closing the screen. Colours come from static fields that must be set before Start runs, and
 * instance is set in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StepsShow_Control : MonoBehaviour
{
    /// <summary>
    /// Static, so they must be assigned before this object's Start reads them.
    /// </summary>
    public static Color colorToShow, colorDark, colorContrast;
    public GameObject modelSteps;
    public Sprite spriteFirst;

    [System.Serializable]
    public class ClassTypes
    {
        public string nameOnBank, nameToShow;
        public Sprite logo;
    }

    /// <summary>
    /// Maps each step's type string (nameOnBank) to a display name and logo; SearchForType scans it
    /// in order, so the first duplicate wins.
    /// </summary>
    public List<ClassTypes> classTypes;
    /// <summary>
    /// Returned by SearchForType when no entry matches.
    /// </summary>
    public ClassTypes standardType;

    public static StepsShow_Control instance;
    public RectTransform objPlayer;
    /// <summary>
    /// Row index the marker sits on; StartClass copies it into general.minExercises.
    /// </summary>
    private int selectedStep;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        GetComponent<Image>().color = colorToShow;
        // For licaodecasa the skip button is removed instead of tinted.
        if (APIMenu.licaodecasa)
        {
            Destroy(transform.Find("BtnSkipSteps").gameObject);
        }
        else
        {
            transform.Find("BtnSkipSteps").GetComponent<Image>().color = colorContrast;
        }
        SetStepShowInfo(PlayerPrefs.GetString("NomeAula"));
        StartCoroutine(CreateSteps());
    }

    public void StartClass()
    {


        GeneralScript general = GeneralScript.instance;
        general.minExercises = selectedStep;
        general.SetSlider();
        general.StartDownloadVideosVoid();
        GameObject.Find("Canvas").GetComponent<Animator>().SetTrigger("closeStep");
        // Destroyed one second after the closeStep trigger is set.
        Destroy(gameObject, 1);
    }

    void SetStepShowInfo(string name)
    {
        Text nameText = GameObject.Find("NomeAulaSteps").GetComponent<Text>();
        nameText.GetComponent<Text>().text = name;
        nameText.color = colorContrast;
        GameObject.Find("Description").GetComponent<Text>().color = colorDark;
    }

    IEnumerator CreateSteps()
    {
        Transform tr = GameObject.Find("ContentSteps").transform;

        GeneralScript general = GeneralScript.instance;
        // Polls once per frame. If stepsReady or completed never change, or canGo never turns
        // true, no rows are created.
        while (!general.stepsReady || general.completed==0)
        {
            yield return new WaitForEndOfFrame();
        }
        while (!ReadingFile.instance.canGo)
        {
            yield return new WaitForEndOfFrame();
        }

        bool completed = false;
       
        // When true, every row is unlocked: either general.completed is 2 or the user type is not
        // in StudentUsers.
        if (general.completed == 2 || !ReadingFile.StudentUsers.Contains(ReadingFile.instance.userType))
        {
            completed = true;
        }


        for (int i = 0; i < general.etapa.Length; i++)
        {
            GameObject objNew = Instantiate(modelSteps, tr);
            Step_Control step_Control = objNew.GetComponent<Step_Control>();
            string name = general.etapa[i].description;
            ClassTypes classType = SearchForType(general.etapa[i].type);

            // The first row is always unlocked and gets spriteFirst. For example, with
            // minExercises 2 and completed false, rows 0 to 2 unlock, row 2 gets the marker and
            // rows 3 and up are locked.
            if (i == 0)
            {
                step_Control.SetInfo(name, classType.nameToShow, true, i,spriteFirst);
                
                if(i==general.minExercises)
                {
                    SetPlayerPos(objNew.transform, i);
                }
                
            }
            else
            {
                if(general.minExercises>=i|| completed)
                {
                    step_Control.SetInfo(name, classType.nameToShow, true,i);
                    if(i==general.minExercises)
                    {
                        SetPlayerPos(objNew.transform, i);
                    }
                }
                else
                {
                    step_Control.SetInfo(name, classType.nameToShow, false,i);
                }
            }
            
            step_Control.SetImageForStep(classType.logo);
            // Realtime wait staggers row creation by 0.1 s, whatever the timeScale.
            yield return new WaitForSecondsRealtime(0.1f);
        }
    }

    public void SetPlayerPos(Transform parent,int pos)
    {
        // Restarts the marker animation, reparents it to the row and places it at a fixed (-45, 5)
        // offset from that row's anchor.
        objPlayer.GetComponent<Animator>().SetTrigger("restart");
        objPlayer.SetParent(parent);
        objPlayer.anchoredPosition = new Vector2(-45,5);
        selectedStep = pos;
    }

    public ClassTypes SearchForType(string type)
    {
        foreach (var cT in classTypes)
        {
            if(cT.nameOnBank==type)
            {
                return cT;
            }
        }
        // Unknown types are logged and fall back to standardType.
        Debug.Log("Activity of type " + type + " not in database");
        return standardType;
    }

    public void SkipStep()
    {
        Instantiate(Resources.Load<GameObject>("Class/SkipEtapa"), transform);
    }
}
