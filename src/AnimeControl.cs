/*
 * Plays a locally stored video and pauses it at set times to show a question or a conversation
 * face, then resumes once that item is closed. secondStart waits for the video file and prepares
 * the player, then setvideoTime starts checkExercises and checkEnd once preparation finishes.
 * checkExercises and DestroyQuestion share the doneQuestion flag: the loop blocks until
 * DestroyQuestion sets it, then clears it and advances actualExercise. The Animator's "Question"
 * integer is set to 1 when an item is shown, 2 when it ends and 0 once it is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class AnimeControl : MonoBehaviour
{
    private VideoPlayer video;
    public Slider videoTime;
    public Sprite pause;
    public Sprite unpause;
    private Image buttonPause;
    public RectTransform transformBase;
    private Animator thisAnime;

    /// <summary>
    /// Chooses the branch in SpawnExercise: 1 and 5 spawn the same question prefab, 4 spawns a
    /// conversation face, and any other value spawns nothing.
    /// </summary>
    public int actualType;
    public Transform effectTrans;

    public void destroyEffect()
    {
        Destroy(effectTrans.gameObject);
        effectTrans = null;
    }

    /// <summary>
    /// Kept in the order received, and checkExercises waits on each entry's seconds in that order:
    /// with times 40 then 20, the second entry fires right after the first is done.
    /// </summary>
    ApiClass.ResponseExerciseAnime[] exercises = null;
    bool doneQuestion = false;
    public List<TypesClass.Questions> questions = new List<TypesClass.Questions>();
    /// <summary>
    /// Index of the entry currently shown, used by SpawnExercise and passed to question.create; it
    /// advances only after DestroyQuestion releases the loop.
    /// </summary>
    private int actualExercise = 0;
    public bool endVideo = false;



    /// <summary>
    /// Polls every half second of real time until the file anime_&lt;id&gt;.mp4 exists, so the
    /// coroutine stays here while the file is missing; Prepare is asynchronous, which is why
    /// setvideoTime waits on isPrepared.
    /// </summary>
    public IEnumerator secondStart(int idanimations, ApiClass.ResponseExerciseAnime[] getexercises)
    {
        exercises = getexercises;

        thisAnime = GetComponent<Animator>();
        video = GetComponent<VideoPlayer>();
        video.targetCamera = Camera.main;

        bool foundVideo = false;
        string path = Application.persistentDataPath + "/anime_" + idanimations + ".mp4";

        Debug.Log(path);

        while (!foundVideo)
        {
            if (File.Exists(path))
            {
                video.url = "file://" + path;
                foundVideo = true;
            }
            else
            {
                yield return new WaitForSecondsRealtime(0.5f);
            }
        }
        video.Prepare();

        StartCoroutine(setvideoTime());

        // GetComponentsInChildren includes this object's own Image, so index 1 is the second Image
        // in hierarchy order.
        buttonPause = GetComponentsInChildren<Image>()[1];
        effectTrans = transform.GetChild(0).GetChild(2);
    }

    IEnumerator checkPause()
    {
        while (true)
        {
            if (video.isPlaying)
            {
                buttonPause.sprite = pause;
            }
            else
            {
                buttonPause.sprite = unpause;
            }
            yield return new WaitForSecondsRealtime(.25f);
        }
    }


    IEnumerator setvideoTime()
    {
        while (!video.isPrepared)
        {
            yield return new WaitForFixedUpdate();
        }

        StartCoroutine(checkExercises());

        // The loading image is taken to be the last child of the first child and is removed only
        // once the video is ready.
        int nbrChilds = transform.GetChild(0).childCount;
        GameObject imgLoad = transform.GetChild(0).GetChild(nbrChilds - 1).gameObject;
        Destroy(imgLoad);

        video.Play();
        StartCoroutine(checkEnd());
    }

    IEnumerator checkExercises()
    {
        List<ApiClass.ResponseExerciseAnime> ordered = new List<ApiClass.ResponseExerciseAnime>();
        for (int i = 0; i < exercises.Length; i++)
        {
            ordered.Add(exercises[i]);
        }
        int nbrRepeat = ordered.Count();
        for (int i = 0; i < nbrRepeat; i++)
        {
            // With seconds = 30 the loop waits until playback reaches 30 s, checking on each
            // physics step.
            while (video.time < ordered[i].seconds)
            {
                yield return new WaitForFixedUpdate();
            }
            // The item is spawned and the video paused in the same step; the wait below ends only
            // when DestroyQuestion sets doneQuestion.
            instantiateexercise(ordered[i]);
            video.Pause();
            while (!doneQuestion)
            {
                yield return new WaitForEndOfFrame();
            }
            doneQuestion = false;
            actualExercise++;
            video.Play();
        }
    }

    /// <summary>
    /// Types are matched by exact string; an unmatched type spawns nothing, yet checkExercises
    /// still pauses and waits for doneQuestion.
    /// </summary>
    void instantiateexercise(ApiClass.ResponseExerciseAnime exerciseAnime)
    {
        switch (exerciseAnime.type)
        {
            case "Conversação":
                StartCoroutine(SpawnConversationFace(exerciseAnime.idconversationtree));
                break;
            case "Exercício":
                GeneralScript general = GeneralScript.instance;
                ApiClass thisapi = general.api;
                StartCoroutine(thisapi.getExercise(exerciseAnime.idexercises, true, this));
                break;
            case "ChatTime":
                StartCoroutine(SpawnConversationFace(exerciseAnime.idzoechattime));
                break;
        }
    }

    public void SpawnExercise()
    {
        switch (actualType)
        {
            case 1:
                GeneralScript general = GeneralScript.instance;
                GameObject obj = Instantiate(Resources.Load<GameObject>("Class/Anime/QuestionAnime"), effectTrans);
                QuestionsController question = obj.GetComponent<QuestionsController>();
                question.inAnime = true;
                // Random.Range with int bounds excludes the upper bound, so with 4 colour groups
                // the index is 0 to 3.
                int rndCol = UnityEngine.Random.Range(0, general.colorsGroups.Count);
                // Only the first entry of questions is used for the question prefab.
                question.create(general.colorsGroups[rndCol], questions[0], actualExercise, true);
                AnimeObject(obj);
                break;
            case 5:
                GeneralScript generalE = GeneralScript.instance;
                GameObject objE = Instantiate(Resources.Load<GameObject>("Class/Anime/QuestionAnime"), effectTrans);
                QuestionsController questionE = objE.GetComponent<QuestionsController>();
                questionE.inAnime = true;
                int rndColE = UnityEngine.Random.Range(0, generalE.colorsGroups.Count);
                questionE.create(generalE.colorsGroups[rndColE], questions[0], actualExercise, true);
                AnimeObject(objE);
                break;
            case 4:
                GeneralScript generalC = GeneralScript.instance;
                GameObject FaceC = Instantiate(Resources.Load<GameObject>("Class/FaceMitsuku"), transform);

                Conversation cv = FaceC.GetComponent<Conversation>();
                cv.CorpoRequisicao.ChatTimeID = 0;
                cv.CorpoRequisicao.IDAula = generalC.etapa[generalC.minExercises].idclasses;
                // Because actualExercise advances only after completion, this reads the entry the
                // video is paused on.
                cv.CorpoRequisicao.IDExercicio = exercises[actualExercise].idexercises;
                cv.exercisePhrase.Clear();
                for (int i = 0; i < questions.Count; i++)
                {
                    cv.exercisePhrase.Add(questions[i].enunciado);
                }
                
                cv.inAnime = true;
                // The exercise path passes true for all three flags, while SpawnConversationFace
                // passes true, false, false.
                cv.fakeStart(true, true, true);
                AnimeObject(FaceC, true);
                break;
        }
    }

    IEnumerator SpawnConversationFace(int conversationtree)
    {
        GeneralScript general = GeneralScript.instance;
        GameObject Face = Instantiate(Resources.Load<GameObject>("Class/FaceMitsuku"), transform);

        Conversation cv = Face.GetComponent<Conversation>();
        cv.conversationtree = conversationtree;
        cv.CorpoRequisicao.ChatTimeID = conversationtree;
        cv.CorpoRequisicao.IDAula = general.etapa[general.minExercises].idclasses;
        cv.inAnime = true;
        cv.fakeStart(true, false, false);

        AnimeObject(Face, true);
        yield break;
    }

    /// <summary>
    /// The fixed name lets DestroyQuestion find the object by name; Rebind resets the Animator
    /// before the Face and Question parameters are set.
    /// </summary>
    void AnimeObject(GameObject obj, bool face = false)
    {
        obj.name = "actualQuestion";
        thisAnime.Rebind();
        thisAnime.SetBool("Face", face);
        thisAnime.SetInteger("Question", 1);
    }

    /// <summary>
    /// Stores the answer id as a string through GeneralScript, then moves the Animator to state 2.
    /// </summary>
    public void endQuestion(int answerid)
    {
        GeneralScript general = GeneralScript.instance;
        general.addanswerdb(answerid.ToString());
        thisAnime.SetInteger("Question", 2);
    }
    public void endConversation()
    {
        thisAnime.SetInteger("Question", 2);
    }

    /// <summary>
    /// GameObject.Find returns an active object with this name, then the flag releases
    /// checkExercises to resume playback.
    /// </summary>
    public void DestroyQuestion()
    {
        GameObject remove = GameObject.Find("actualQuestion");
        Destroy(remove);
        thisAnime.SetInteger("Question", 0);
        doneQuestion = true;
    }

    IEnumerator SpawnConversation()
    {
        yield break;
    }

    /// <summary>
    /// endVideo is set by the loopPointReached handler, or when the time equals exactly one second
    /// before the length.
    /// </summary>
    IEnumerator checkEnd()
    {
        video.loopPointReached += EndReached;
        while (!endVideo)
        {
            yield return new WaitForFixedUpdate();
            if (video.length - 1 == video.time)
            {
                endVideo = true;
            }
            yield return new WaitForFixedUpdate();
        }
        // The Animator is re-enabled to play the end trigger; after one second the reached
        // position is captured, the Animator disabled and the position applied again a frame
        // later, so it stays where the animation left it.
        thisAnime.enabled = true;
        Debug.Log("End");
        thisAnime.SetTrigger("end");
        GeneralScript general = GeneralScript.instance;
        general.LiberarAvanco(true);
        yield return new WaitForSecondsRealtime(1f);
        RectTransform rectVideo = thisAnime.gameObject.GetComponent<RectTransform>();
        Vector2 rect = rectVideo.anchoredPosition;
        thisAnime.enabled = false;
        yield return new WaitForEndOfFrame();
        rectVideo.anchoredPosition = rect;
        yield return new WaitForEndOfFrame();
        video.Stop();
    }

    private void EndReached(VideoPlayer vp)
    {
        endVideo = true;
    }

    /// <summary>
    /// Toggles between playing and paused according to the current state.
    /// </summary>
    public void pauseVideo()
    {
        if (video.isPlaying)
        {
            video.Pause();
        }
        else
        {
            video.Play();
        }
    }

    public void changeValue()
    {
        // Seeks only when the left mouse button went down this frame, so slider value changes on
        // other frames do not move the video; the value is used directly as seconds.
        bool click = Input.GetMouseButtonDown(0);
        if (click)
        {
            if (video.canSetTime)
            {
                video.time = videoTime.value;
            }
        }
    }


    /// <summary>
    /// Flips the Animator's "show" bool on each call.
    /// </summary>
    public void ShowHide()
    {
        bool show = thisAnime.GetBool("show");
        thisAnime.SetBool("show", !show);
    }

}
