/*
 * Runs a lesson scene built from an ordered array of steps (etapa), which ApiClass starts fetching
 * in Awake. startDownloadingVideos prepares each step's resources in order and counts them in
 * etapaPronto. Avancar and checkNextStep move minExercises forward, wait until that step is ready,
 * and then spawn a screen chosen by the step type. Each new screen goes through
 * GlobalchangeofNames, which makes it object "2" and renames the old one "1", and then through
 * waitNShow, which fires the Animator's "change" trigger. Exercise steps walk an inner list of
 * questions, and passing the last step posts the finished class and shows the ending.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.IO;

public class GeneralScript : MonoBehaviour
{
    private Animator thisAnime;

    /// <summary>
    /// SpawnNextExercise, SpawnGame and SpawnSlide each pick one entry with Random.Range over
    /// Count, so the list needs at least one entry.
    /// </summary>
    [SerializeField] public List<GroupColors> colorsGroups = new List<GroupColors>();

    /// <summary>
    /// Set in Awake. MicChooseController reaches this object through it.
    /// </summary>
    public static GeneralScript instance;

    public bool stepsReady;
    public bool weakConnection;

    /// <summary>
    /// It stays true until the first checkNextStep run. That run shows step minExercises without
    /// giving coins or advancing, and Avancar lets it through even at the last step.
    /// </summary>
    public bool firstQuestion = true;

    /// <summary>
    /// This is true while an "Exercício" step is on screen. Avancar then steps through questions
    /// instead of class steps.
    /// </summary>
    private bool inExercise = false;
    public List<TypesClass.Questions> questions = new List<TypesClass.Questions>();
    /// <summary>
    /// Index into questions of the question on screen. FinishExercise and ResetExercise set it back
    /// to 0.
    /// </summary>
    private int actualExercise = 0;

    private GameObject avance;
    public GroupColors activeColor;
    public RectTransform rightrect;
    public RectTransform midrect;
    public RectTransform leftrect;
    public ApiClass api;

    public int maxExercises;
    /// <summary>
    /// Index into etapa of the step on screen. It is also the slider's target value and the
    /// progress saved as actualexercise when leaving.
    /// </summary>
    public int minExercises;
    public Slider sliderProgress;
    public ApiClass.EtapasResponse[] etapa;
    public static int idClasses;
    private GameObject sairAula;
    /// <summary>
    /// AddMoreCoins gives nothing while this is 2.
    /// </summary>
    public int completed = 0;
    public List<int> animes = new List<int>();
    public List<string> links = new List<string>();
    private bool readAllVideos = false;
    [SerializeField] public List<int> idAnimations = new List<int>();

    public ApiClass.ResponseExerciseAnime[] exercisesAnime = null;

    /// <summary>
    /// Selects the layout in SpawnNextExercise: 1 and 5 build a Question screen and 4 builds the
    /// pronunciation face. Any other value spawns nothing, but waitNShow still runs.
    /// </summary>
    public int actualType;

    private bool infaceExercise = false;
    /// <summary>
    /// Allows one replay. ResetExercise clears it, and EndExerciseScreen dims the retry button once
    /// it is false.
    /// </summary>
    public bool canRetry = true;
    public bool doneLaunchingnotes = false;
    /// <summary>
    /// Counts the steps whose resources startDownloadingVideos has finished. checkNextStep waits
    /// until this count is greater than minExercises.
    /// </summary>
    private int etapaPronto = 0;
    /// <summary>
    /// AddMoreCoins gives nothing for steps with an index below this value.
    /// </summary>
    public int stepstarted;

    /// <summary>
    /// One cached yield instruction, reused by every coroutine here.
    /// </summary>
    private WaitForEndOfFrame waitFrame = new WaitForEndOfFrame();

    GameObject gameControlObject;
    /// <summary>
    /// Makes sure EndExerciseScreen is built only once per exercise. SpawnNextExercise resets it.
    /// </summary>
    public bool ExercicioPronunciaFinalizado = false;

    #region Mics
    List<GameObject> mics = new List<GameObject>();
    public GameObject prefabMic;
    public Sprite micChosenOne;
    public Sprite micNotChosenOne;

    /// <summary>
    /// Creates one button per entry in Microphone.devices under "ContentMics". mics[i] matches
    /// device i only because the list starts empty.
    /// </summary>
    void ListMics()
    {
        for (int i = 0; i < Microphone.devices.Length; i++)
        {
            mics.Add(Instantiate(prefabMic, GameObject.Find("ContentMics").transform));
            mics[i].GetComponent<MicChooseController>().SetInfo(i);
        }
    }

    /// <summary>
    /// Resets every button to the not-chosen look and stores the index in ReadingFile and
    /// RobotData. MicChooseController.ChooseThis marks its own button afterwards, so this call has
    /// to come first.
    /// </summary>
    public void ChooseMic(int mic)
    {
        foreach (GameObject m in mics) m.GetComponent<MicChooseController>().UnChoose();
        ReadingFile.micro = mic;
        ReadingFile.instance.UpdateMicro(mic);
        StartCoroutine(RobotData.RegisterRobotMicro(mic.ToString()));
    }
    #endregion

    [System.Serializable]
    public class GroupColors
    {
        public Color clara;
        public Color escura;
    }

    /// <summary>
    /// Sprites for four face parts, filled by DownloadfacesSprites. A null field means that part
    /// has no item.
    /// </summary>
    [System.Serializable]
    public class FaceObjects
    {
        public Sprite eyes;
        public Sprite cheek;
        public Sprite face;
        public Sprite glasses;
    }

    public FaceObjects faceObjects;

    public bool hasdownloadedIitens = false;

    public void SetSlider()
    {
        sliderProgress.maxValue = maxExercises;

        StartCoroutine(SliderPos(minExercises));
    }

    /// <summary>
    /// Moves the slider linearly over about half a second, because time grows by twice the frame
    /// delta. For example, going from 2 to 3 it reads 2.5 when time reaches 0.5.
    /// </summary>
    IEnumerator SliderPos(float value)
    {

        float startingvalue = sliderProgress.value;
        float toFillValue = value - sliderProgress.value;

        float time = 0;
        while (time < 1f)
        {
            time += Time.deltaTime * 2;
            sliderProgress.value = startingvalue + toFillValue * time;
            yield return waitFrame;
        }

        // time can overshoot 1 on the last frame, so the value is pinned to the exact target.
        sliderProgress.value = value;
    }

    void Awake()
    {
        // The loading overlay is found here because SetLoadActive and CheckLoadScreenNConnection
        // rely on it.
        load = transform.Find("Load").gameObject;
        load.SetActive(false);
        gameControlObject = GameObject.Find("GameControl");
        gameControlObject.SetActive(false);

        sairAula = GameObject.Find("GoOutScreen");
        sairAula.SetActive(false);
        firstQuestion = true;
        sliderProgress = GameObject.Find("SliderProgress").GetComponent<Slider>();
        idClasses = PlayerPrefs.GetInt("idClass");
        instance = this;
        avance = GameObject.Find("Avancar");
        rightrect = GameObject.Find("RightRect").GetComponent<RectTransform>();
        midrect = GameObject.Find("MiddleRect").GetComponent<RectTransform>();
        leftrect = GameObject.Find("LeftRect").GetComponent<RectTransform>();
        GameObject.Find("NomeAula").GetComponent<Text>().text = PlayerPrefs.GetString("NomeAula");
        GameObject.Find("Descricao").GetComponent<Text>().text = PlayerPrefs.GetString("Desc");
        thisAnime = GetComponent<Animator>();
        api = GetComponent<ApiClass>();
        // Starts fetching the step list; Awake does not wait for it.
        StartCoroutine(api.getEtapas());
        ListMics();
    }

    /// <summary>
    /// Destroys the screen that GlobalchangeofNames renamed "1", which is the one replaced by the
    /// latest spawn.
    /// </summary>
    public void destroyNbrOne()
    {
        GameObject oldObj = GameObject.Find("1");
        Destroy(oldObj);
        StartCoroutine(resetBundle());
    }

    IEnumerator resetBundle()
    {
        yield return waitFrame;
    }

    public void SpawnNextExercise()
    {
        ExercicioPronunciaFinalizado = false;

        switch (actualType)
        {
            case 1:
                GameObject mult = Instantiate(Resources.Load<GameObject>("Class/Question"));
                GlobalchangeofNames(mult);
                QuestionsController qc = mult.GetComponent<QuestionsController>();
                int col = Random.Range(0, colorsGroups.Count);
                qc.create(colorsGroups[col], questions[actualExercise], actualExercise, false);
                break;
            case 5:
                GameObject simple = Instantiate(Resources.Load<GameObject>("Class/Question"));
                GlobalchangeofNames(simple);
                QuestionsController qc2 = simple.GetComponent<QuestionsController>();
                int col2 = Random.Range(0, colorsGroups.Count);
                qc2.create(colorsGroups[col2], questions[actualExercise], actualExercise, false);
                break;
            case 4:
                // The pronunciation face gets every question's enunciado at once. For that reason
                // infaceExercise is set, so Avancar goes straight to the end screen.
                GameObject pronunc = Instantiate(Resources.Load<GameObject>("Class/FaceMitsuku"), transform);
                GlobalchangeofNames(pronunc);
                Conversation cv = pronunc.GetComponent<Conversation>();
                cv.CorpoRequisicao.ChatTimeID = 0;
                cv.CorpoRequisicao.IDAula = etapa[minExercises].idclasses;
                cv.CorpoRequisicao.IDExercicio = etapa[minExercises].idexercises;
                cv.exercisePhrase.Clear();
                for (int i = 0; i < questions.Count; i++)
                {
                    cv.exercisePhrase.Add(questions[i].enunciado);
                }
                // The first fakeStart flag is set for user types listed in AllClassesUsers.
                bool classOnTwoSteps = ReadingFile.AllClassesUsers.Contains(ReadingFile.instance.userType);
                cv.fakeStart(classOnTwoSteps, false, true);
                infaceExercise = true;
                break;
        }

        StartCoroutine(waitNShow());
    }

    /// <summary>
    /// Clears the exercise state before calling Avancar. Avancar then sees inExercise false and
    /// moves on through checkNextStep.
    /// </summary>
    public void FinishExercise()
    {
        questions.Clear();
        inExercise = false;
        actualExercise = 0;
        infaceExercise = false;
        canRetry = true;
        Avancar();
    }

    void EndExerciseScreen()
    {

        GameObject end = Instantiate(Resources.Load<GameObject>("Class/ConcluiuExercicio"));
        GlobalchangeofNames(end);
        endController ec = end.GetComponent<endController>();
        if (actualType == 4)
        {
            ec.pronuncia = true;
        }
        else
        {
            ec.pronuncia = false;
        }


        // When the replay has already been used, the retry button is drawn at half alpha and the
        // question list is handed to the end screen.
        if (!canRetry)
        {
            Image refresh = GameObject.Find("ReiniciarBtn").GetComponent<Image>();
            Color col = refresh.color;
            refresh.color = new Color(col.r, col.g, col.b, 0.5f);
            end.GetComponent<endController>().ListQuestions(questions);
        }
        StartCoroutine(waitNShow());
    }

    public void ResetExercise()
    {
        if (canRetry)
        {
            if (actualType != 4)
            {
                // Removes one answer from the end of answersdb per question, matching the
                // one-per-question appends made through addanswerdb. For example, 4 questions with
                // 10 stored answers leave 6.
                for (int i = 0; i < questions.Count; i++)
                {
                    int num = api.updateStep.answersdb.Count - 1;
                    api.updateStep.answersdb.RemoveAt(num);
                }
            }

            // Restarts from question 0. Clearing canRetry afterwards limits the exercise to a
            // single replay.
            actualExercise = 0;
            SpawnNextExercise();
            canRetry = false;
        }
    }

    /// <summary>
    /// Name of the video that the Mídia branch polls with api.hasDownloadedVideo. It is set to "a"
    /// after every step.
    /// </summary>
    public string downloadingVideo;

    public void StartDownloadVideosVoid()
    {
        StartCoroutine(startDownloadingVideos());
    }

    /// <summary>
    /// Walks every step in order. Steps below minExercises download nothing but are still counted,
    /// so etapaPronto keeps lining up with step indices; with minExercises 3, etapaPronto reaches 3
    /// right away. Animação, Diálogo and the chat or exercise types wait for their coroutines, and
    /// other types need nothing.
    /// </summary>
    public IEnumerator startDownloadingVideos()
    {
        yield return waitFrame;
        idAnimations.Clear();
        Debug.Log(etapa.Length + " - " + minExercises);
        for (int i = 0; i < etapa.Length; i++)
        {
            Debug.Log(etapa[i].type);
            if (i >= minExercises)
            {
                if (etapa[i].type == "Mídia")
                {
                    Debug.Log("TIPO MIDIA");
                    StartCoroutine(api.getVideo(etapa[i].idexercises, true));
                    yield return waitFrame;
                    // Polls every 0.25 s of real time until the API reports this video as
                    // downloaded.
                    while (!api.hasDownloadedVideo(downloadingVideo))
                    {
                        yield return new WaitForSecondsRealtime(0.25f);
                    }
                    yield return waitFrame;
                }
                else if (etapa[i].type == "Animação")
                {
                    yield return StartCoroutine(DownloadfacesSprites());
                    yield return StartCoroutine(api.getAnimacao(etapa[i].idexercises));
                    yield return waitFrame;
                }
                else if (etapa[i].type == "Diálogo")
                {
                    ChConversations_Controller cc = new ChConversations_Controller();
                    yield return StartCoroutine(api.GetAllFeelings());
                    yield return StartCoroutine(api.GetConversationDetails(etapa[i].idexercises));
                    yield return StartCoroutine(api.DownloadCharConvResources());
                    yield return waitFrame;
                }
                else if (etapa[i].type == "ChatTime" || etapa[i].type == "Conversação" || etapa[i].type == "Exercício")
                {
                    // These step types only need the face sprites.
                    yield return StartCoroutine(DownloadfacesSprites());
                    yield return waitFrame;
                }
            }
            downloadingVideo = "a";
            // Marks step i as ready for checkNextStep.
            etapaPronto++;
            Debug.Log("Pronto++");
        }
        readAllVideos = true;

    }

    /// <summary>
    /// Tries Resources.Load for "Jogo/Cena01" once per real second until a prefab comes back, then
    /// instantiates it once.
    /// </summary>
    IEnumerator instantiateFile()
    {
        bool created = false;
        GameObject objCreate = null;
        while (!created)
        {
            objCreate = Resources.Load<GameObject>("Jogo/Cena01");
            if (objCreate != null)
            {
                created = true;
            }
            else
            {
                yield return new WaitForSecondsRealtime(1.0f);
            }
        }
        Instantiate(objCreate);
    }

    public void Avancar()
    {
        // This test reduces to: go on unless the class is outside an exercise and minExercises is
        // at or past the last index, with firstQuestion overriding. With 5 steps, minExercises 4
        // and inExercise false, the class finishes.
        if (((inExercise == true || minExercises >= (etapa.Length - 1)) && inExercise == false) == false || firstQuestion == true)
        {
            if (inExercise == false)
            {
                StartCoroutine(checkNextStep());
            }
            else
            {
                // Spawns the next question while more remain outside the face exercise. With 3
                // questions, actualExercise 1 moves to 2, and at 2 the end screen follows.
                if (actualExercise + 1 != questions.Count && !infaceExercise)
                {
                    actualExercise++;
                    SpawnNextExercise();
                }
                else
                {
                    if (ExercicioPronunciaFinalizado == false)
                    {
                        ExercicioPronunciaFinalizado = true;
                        EndExerciseScreen();
                    }
                }
            }
        }
        else
        {
            // Marks the class finished, starts the post without waiting for it, and shows the
            // ending screen.
            api.updateStep.finishedclass = 1;
            api.updateStep.continueClass = 0;
            StartCoroutine(api.updateStepClass());
            SpawnEnd();
        }
    }

    public void addanswerdb(string answer)
    {
        api.updateStep.answersdb.Add(answer);
    }

    public void CompleteGame(int i)
    {
        api.updateStep.notegame = i;
        StartCoroutine(api.launchGames(i, etapa[minExercises].idexercises));
    }

    /// <summary>
    /// An object named "2" must already exist; otherwise Find returns null and the rename throws.
    /// The new screen is parented here at unit scale and placed at rightrect's anchored position.
    /// </summary>
    public void GlobalchangeofNames(GameObject newObj)
    {
        GameObject oldObj = GameObject.Find("2");
        oldObj.name = "1";
        newObj.name = "2";
        newObj.transform.SetParent(transform);
        RectTransform rect = newObj.GetComponent<RectTransform>();
        rect.localScale = new Vector3(1, 1, 1);
        rect.anchoredPosition = rightrect.anchoredPosition;
    }

    public void CheckLoadScreenNConnection()
    {
        // The connection warning appears only while the loading overlay is visible.
        if (load.activeSelf)
            GameObject.Find("WarningConnection").GetComponent<CanvasGroup>().alpha = 1;
    }

    GameObject load;
    void SetLoadActive(bool state)
    {
        if (state)
        {
            load.SetActive(true);
            // Moving the overlay to the last sibling draws it above the current screen.
            load.transform.SetAsLastSibling();
            if (weakConnection)
            {
                GameObject.Find("WarningConnection").GetComponent<CanvasGroup>().alpha = 1;
            }
        }
        else
        {
            load.SetActive(false);
        }
    }

    /// <summary>
    /// Coins for finishing a step, chosen by the current step's type. For example, Exercício gives
    /// 20, Slide gives 5 and unknown types give 10.
    /// </summary>
    int GetQuantityOfCoins(string tipoEtapa)
    {
        switch (etapa[minExercises].type)
        {
            case "Mídia":
                return 10;
            case "Exercício":
                return 20;
            case "Slide":
                return 5;
            case "Animação":
                return 15;
            case "Conversação":
                return 15;
            case "ChatTime":
                return 10;
            case "Jogo":
                return 15;
            case "Diálogo":
                return 15;
            case "ListenRepeat":
                return 15;
            default:
                return 10;
        }

    }

    public IEnumerator checkNextStep()
    {
        Debug.Log("OUTRO");
        Debug.Log(minExercises+" - "+etapaPronto);
        // Shows the loading overlay every frame until step minExercises is prepared. For example,
        // minExercises 2 waits until etapaPronto reaches 3.
        while (minExercises >= etapaPronto)
        {

            SetLoadActive(true);
            yield return waitFrame;
        }
        yield return waitFrame;
        SetLoadActive(false);
        yield return waitFrame;
        // Every call after the first gives coins for the step being left, advances minExercises,
        // animates the slider and sets continueClass.
        if (!firstQuestion)
        {
            Debug.Log("AQ1");
            AddMoreCoins(GetQuantityOfCoins(etapa[minExercises].type));
            minExercises++;
            SetSlider();
            api.changeActualExercises(minExercises);
            api.updateStep.continueClass = 1;

        }
        else
        {
            Debug.Log("AQ2");
            firstQuestion = false;
        }
        Debug.Log("ANTES");
        // Exercício also sets inExercise so Avancar walks its questions. Jogo passes the step
        // description both as the tag source and as the display name.
        switch (etapa[minExercises].type)
        {
            case "Mídia":
                Debug.Log("MIDIA");
                StartCoroutine(SpawnVideo(etapa[minExercises].idexercises,etapa[minExercises].obs));
                break;
            case "Exercício":
                StartCoroutine(api.getExercise(etapa[minExercises].idexercises, false, null));
                canRetry = true;
                inExercise = true;
                break;
            case "Slide":
                StartCoroutine(api.getSlide(etapa[minExercises].idexercises));
                break;
            case "Animação":
                StartCoroutine(SpawnAnime(etapa[minExercises].idexercises));
                break;
            case "Conversação":
                StartCoroutine(SpawnConversationFace(etapa[minExercises].idexercises));
                break;
            case "ChatTime":
                StartCoroutine(SpawnConversationFace(etapa[minExercises].idexercises));
                break;
            case "Jogo":
                gameControlObject.SetActive(true);
                StartCoroutine(SpawnGame(etapa[minExercises].description, etapa[minExercises].description));
                break;
            case "Diálogo":
                StartCoroutine(SpawnCharactersConversation(etapa[minExercises].idexercises));
                break;
            case "ListenRepeat":
                StartCoroutine(api.getListenRepeat(etapa[minExercises].idexercises));
                break;
        }
    }

    /// <summary>
    /// After one real second, deletes a Mídia step's cached file at
    /// persistentDataPath/videoFile_&lt;id&gt;.mp4. Other types keep their files.
    /// </summary>
    public IEnumerator CheckNUnuseAssets(int nbrEtapa)
    {
        yield return new WaitForSecondsRealtime(1.0f);
        switch (etapa[nbrEtapa].type)
        {
            case "Mídia":
                string pathToFile = Application.persistentDataPath + "/videoFile_" + (etapa[nbrEtapa].idexercises) + ".mp4";
                if (File.Exists(pathToFile))
                {
                    File.Delete(pathToFile);
                }
                break;
            case "ListenRepeat":
                break;
        }
    }

    IEnumerator SpawnCharactersConversation(int idConversation)
    {
        GameObject createObj = Instantiate(Resources.Load<GameObject>("Class/CharactersConversation"));
        GlobalchangeofNames(createObj);
        StartCoroutine(waitNShow());
        // Waits one real second after the transition starts before loading the conversation.
        yield return new WaitForSecondsRealtime(1);
        createObj.GetComponent<ChConversations_Controller>().SetInformations(idConversation);
    }

    /// <summary>
    /// Returns the text between the first "&lt;&lt;" and the next "&gt;&gt;", for example "Memory"
    /// from "Play &lt;&lt;Memory&gt;&gt; now". Without "&lt;&lt;" it returns the string "NULL", and
    /// it expects a "&gt;&gt;" after the "&lt;&lt;".
    /// </summary>
    public static string FormatTag(string desc)
    {
        if (desc.IndexOf("<<") < 0)
        {
            return ("NULL");
        }
            
        string inicial = desc.Remove(0, (desc.IndexOf("<<") + 2));
        inicial = inicial.Remove(inicial.IndexOf(">>"));
        return inicial;
    }

    bool checkGame(string desc)
    {
        string tag = FormatTag(desc);

        if(tag == "NULL")
        {
            return false;
        }

        // The game counts as present only when Resources holds "Games/<tag>/Info".
        GameObject gameobj = Resources.Load<GameObject>("Games/" + tag + "/Info");
        if(gameobj == null)
        {
            return false;
        }
        return true;
    }

    IEnumerator SpawnConversationFace(int conversationtree)
    {
        GameObject Face = Instantiate(Resources.Load<GameObject>("Class/FaceMitsuku"), transform);
        GlobalchangeofNames(Face);
        Conversation cv = Face.GetComponent<Conversation>();
        cv.conversationtree = conversationtree;
        cv.CorpoRequisicao.ChatTimeID = conversationtree;
        cv.CorpoRequisicao.IDAula = etapa[minExercises].idclasses;
        cv.CorpoRequisicao.IDExercicio = etapa[minExercises].idexercises;

        // The first fakeStart flag is true for user types not listed in StudentUsers.
        if (ReadingFile.StudentUsers.Contains(ReadingFile.instance.userType) == false)
        {
            cv.fakeStart(true, false, false);
        }
        else
        {
            cv.fakeStart(false, false, false);
        }
        StartCoroutine(waitNShow());
        yield return null;
    }

    IEnumerator SpawnGame(string descGame, string description)
    {
        // A game that cannot be found skips the step by advancing again.
        if(checkGame(descGame) == false)
        {
            Avancar();
            yield break;
        }

        GameObject createObj = Instantiate(Resources.Load<GameObject>("Class/GameLoad"));
        createObj.GetComponent<GamePage>().tagGame = FormatTag(descGame);
        createObj.GetComponent<GamePage>().gameName = description;
        yield return waitFrame;
        GlobalchangeofNames(createObj);
        StartCoroutine(waitNShow());
        GamePage jg = createObj.GetComponent<GamePage>();
        int rand = Random.Range(0, colorsGroups.Count);
        jg.fakeStart(colorsGroups[rand]);

    }

    IEnumerator SpawnAnime(int idanimations)
    {
        // exercisesAnime is handed on only after the request coroutine completes.
        yield return StartCoroutine(api.getExerciseAnime(etapa[minExercises].idexercises));
        GameObject createObj = Instantiate(Resources.Load<GameObject>("Class/Animacao"));
        GlobalchangeofNames(createObj);
        AnimeControl video = createObj.GetComponent<AnimeControl>();
        StartCoroutine(video.secondStart(idanimations, exercisesAnime));
        StartCoroutine(waitNShow());
    }

    /// <summary>
    /// Builds a slide screen with a random colour pair and starts loading its images.
    /// </summary>
    public void SpawnSlide(int nbr, int idSlides)
    {
        GameObject newSlide = Instantiate(Resources.Load<GameObject>("Class/Slides/Slide"));
        GlobalchangeofNames(newSlide);
        SlideController sc = newSlide.GetComponent<SlideController>();
        int col = Random.Range(0, colorsGroups.Count);
        StartCoroutine(sc.createImgsCoroutine(nbr, idSlides, colorsGroups[col]));
        StartCoroutine(waitNShow());
    }

    public void SpawnLR(int idLR)
    {
        GameObject newLR = Instantiate(Resources.Load<GameObject>("Class/DialogStep/CanvasDialog"));
        GlobalchangeofNames(newLR);
        CreateDialog createDialog = newLR.GetComponentInChildren<CreateDialog>();
        StartCoroutine(createDialog.createDialogTextCoroutine());
        StartCoroutine(waitNShow());
    }

    /// <summary>
    /// Shows the video screen first, then after one real second starts it with the media id and the
    /// step's obs value.
    /// </summary>
    public IEnumerator SpawnVideo(int idmedia,string publishId)
    {
        GameObject createObj = Instantiate(Resources.Load<GameObject>("Class/Video"));
        GlobalchangeofNames(createObj);
        StartCoroutine(waitNShow());
        yield return new WaitForSecondsRealtime(1);
        VideoController video = createObj.GetComponent<VideoController>();
        video.fakeStart(idmedia, publishId);
        yield return waitFrame;
    }

    public void LiberarAvanco(bool right)
    {
        // Every waitNShow hides the button again.
        avance.SetActive(true);
    }

    public void SairDaAula()
    {
        sairAula.SetActive(true);
    }

    public void ConfirmSair(bool yes)
    {
        if (yes)
        {
            GameObject.Find("Canvas").SetActive(true);
            StartCoroutine(SairAula());
        }
        else
        {
            sairAula.SetActive(false);
        }
    }

    /// <summary>
    /// Puts the returning screen on top and saves minExercises as progress. It waits for that post
    /// before loading scene 0, and ends an active game first.
    /// </summary>
    IEnumerator SairAula()
    {
        Transform goOutScreen = GameObject.Find("Canvas - GoOut").transform;
        GameObject creation = Instantiate(Resources.Load<GameObject>("Class/ReturningToMenu"), goOutScreen);
        creation.transform.SetAsLastSibling();
        yield return waitFrame;
        api.updateStep.actualexercise = minExercises;
        yield return StartCoroutine(api.updateStepClass());
        GameControl gameControl = GameControl.instance;
        if(gameControl.inGame)
        {
            gameControl.SetOriginalCanvasActive();
            StartCoroutine(SairEnquantoEmJogo());
        }else{
            SceneManager.LoadSceneAsync(0);
        }

    }

    IEnumerator SairEnquantoEmJogo()
    {
        GameControl control = GameControl.instance;
        GamesResourcesFinder gameResource = control.gameCreate.GetComponentInChildren<GamesResourcesFinder>();
        if(gameResource != null){
            // Ends the game with dontpost and tresClicks set, but only when a GamesResourcesFinder
            // is present.
            yield return StartCoroutine(gameResource.EndGame(dontpost: true, tresClicks: true));
        }
        yield return waitFrame;
        SceneManager.LoadSceneAsync(0);
    }

    /// <summary>
    /// Hides the advance button and waits two frames so the new screen is in place. Rebind then
    /// resets the Animator, so "change" starts from its default state.
    /// </summary>
    IEnumerator waitNShow()
    {
        avance.SetActive(false);
        yield return waitFrame;
        yield return waitFrame;
        thisAnime.Rebind();
        thisAnime.SetTrigger("change");
    }

    public void EndClass()
    {
        // Returns to scene 0 only once doneLaunchingnotes is set; otherwise nothing happens.
        if(doneLaunchingnotes == true)
            SceneManager.LoadSceneAsync(0);
    }

    public void SpawnEnd()
    {
        GameObject end = Instantiate(Resources.Load<GameObject>("Class/Ending"));
        GlobalchangeofNames(end);
        StartCoroutine(waitNShow());
    }

    public void ShowSteps()
    {
    }

    public void DownloadImageSprs()
    {

        StartCoroutine(DownloadfacesSprites());
    }

    IEnumerator DownloadfacesSprites()
    {
        Debug.Log("Baixar Sprites");
        // Runs once per component, guarded by hasdownloadedIitens. actualItens must hold at least
        // four ';'-separated names in the order eyes, cheek, face, glasses, and a new FaceObjects
        // replaces any inspector value.
        if (hasdownloadedIitens == false)
        {
            APICustomize cust = GetComponent<APICustomize>();
            yield return StartCoroutine(cust.checkItens());
            string[] itensActual = cust.actualItens.Split(';');
            faceObjects = new FaceObjects();
            yield return StartCoroutine(DownloadPhoto("eyes", itensActual[0]));
            yield return StartCoroutine(DownloadPhoto("cheek", itensActual[1]));
            yield return StartCoroutine(DownloadPhoto("face", itensActual[2]));
            yield return StartCoroutine(DownloadPhoto("glasses", itensActual[3]));
            hasdownloadedIitens = true;
        }
    }

    IEnumerator DownloadPhoto(string part, string resource)
    {

        // A name containing "_0" clears the part. Any other name loads "<name>.png" from
        // ReadingFile.iploc over HTTP.
        if (resource.Contains("_0"))
        {
            SetPartFace(part, null);
        }
        else
        {
            string url = "http://" + ReadingFile.iploc + "/zoeGamesResources/CustomizeZoe/" + resource + ".png";
            Debug.Log(url);
            using (WWW www = new WWW(url))
            {
                yield return www;

                // The pivot (0,0) puts the sprite's origin at its bottom-left corner.
                Sprite spr = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0f, 0f));

                SetPartFace(part, spr);
            }
        }
    }


    void SetPartFace(string part, Sprite value)
    {
        // A part name not listed here changes nothing.
        switch (part)
        {
            case "face":
                faceObjects.face = value;
                break;
            case "cheek":
                faceObjects.cheek = value;
                break;
            case "eyes":
                faceObjects.eyes = value;
                break;
            case "glasses":
                faceObjects.glasses = value;
                break;
        }
    }

    void AddMoreCoins(int coinsToAdd)
    {

        // For example, stepstarted 3 with minExercises 2 gives nothing, while minExercises 3 with
        // completed 0 gives the coins.
        if (completed != 2 && !(minExercises < stepstarted))
        {
            StartCoroutine(APICustomize.instance.GiveCoins(coinsToAdd));
        }
    }



}
