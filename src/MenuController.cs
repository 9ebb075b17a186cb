/*
 * Drives the course menu. On start it wipes the persistent data folder and waits until ReadingFile
 * has fetched the device login. It then logs the student in through APIMenu, lists the allowed
 * courses and fetches each course's classes. The raw per-course responses are copied into
 * classInfos, one ClassInfo per allowed course, and each course's class count goes into
 * QuantidadeAulas. PreencherCursos instantiates one prefab slot per class under the content
 * transform, and changeCourse swaps the shown course by destroying those slots and refilling them.
 * Entering a class stores its data in PlayerPrefs and loads scene 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;
using Newtonsoft.Json;
using System.IO;
using UnityEngine.Networking;

public class MenuController : MonoBehaviour
{

    /// <summary>
    /// One entry per allowed course, in the same order as allowedCourses; filled by secondStart and
    /// read by index in PreencherCursos and changeCourse.
    /// </summary>
    [SerializeField] public List<GlobalClasses.ClassInfo> classInfos = new List<GlobalClasses.ClassInfo>();
    /// <summary>
    /// Light, dark and contrast colour triple handed out in rotation by GetColor.
    /// </summary>
    [System.Serializable]
    public class ColorGroup
    {

        public Color clara;
        public Color escura;
        public Color contrastColor;
    }
    public static MenuController instance;
    public static Sprite loadsprite;
    public List<ColorGroup> colorsGroup;
    /// <summary>
    /// Position of the next group GetColor returns; wraps to 0 after the last entry of colorsGroup.
    /// </summary>
    public int indexColor;
    /// <summary>
    /// Raw class lists from APIMenu, read at the same index as the course they belong to; set to
    /// null once copied into classInfos.
    /// </summary>
    public List<APIMenu.Classes> classes = new List<APIMenu.Classes>();
    private Animator canvasAnime;
    public int nbrsClasses;
    public GameObject prefabClass;
    private APIMenu apiMenu;
    /// <summary>
    /// allowedCourses, coursesName and allowedClasses are read with the same index i in
    /// secondStart, so they must line up entry for entry.
    /// </summary>
    public List<string> allowedCourses = new List<string>();
    public List<string> coursesName = new List<string>();
    public List<int> allowedClasses = new List<int>();
    private List<GameObject> classPrefabObjs = new List<GameObject>();
    public Text nomeCurso;
    public bool listedCourses = false;
    private int actualCourse;
    /// <summary>
    /// Cleared for 0.1 seconds after each accepted Scroll call, so a rapid second tap does not
    /// toggle the animator back.
    /// </summary>
    bool canChange = true;
    private GameObject scrollObj;
    private bool cancelLoad = false;
    /// <summary>
    /// Handle of the PreencherCursos run started by changeCourse; stopped before a new fill begins.
    /// </summary>
    private Coroutine routineLoading = null;
    Transform alligner;
    /// <summary>
    /// Guards changeCourse, so a second change request does nothing until the current refill has
    /// finished.
    /// </summary>
    private bool changingCourse = false;
    /// <summary>
    /// Class count per course, indexed like classInfos; PreencherCursos reads it to decide how many
    /// slots to create.
    /// </summary>
    List<int> QuantidadeAulas = new List<int>() { };

    #region General
    /// <summary>
    /// Returns the current colour group and advances the index cyclically, so with three groups
    /// successive calls return entries 0, 1, 2, 0. An empty colorsGroup makes the indexer throw.
    /// </summary>
    public ColorGroup GetColor()
    {
        ColorGroup color = colorsGroup[indexColor];
        indexColor++;
        if (indexColor >= colorsGroup.Count)
        {
            indexColor = 0;
        }
        return color;
    }
    private void Awake()
    {
        // Static handle for other scripts; the last MenuController to wake replaces any earlier
        // one.
        instance = this;
        loadsprite = Resources.Load<Sprite>("Load");
    }
    void Start()
    {
        nomeCurso = GameObject.Find("txtClass").GetComponent<Text>();
        canvasAnime = GameObject.Find("ControlAnime").GetComponent<Animator>();
        apiMenu = GetComponent<APIMenu>();
        alligner = GameObject.Find("Content Aulas").transform;
        // Both coroutines start in the same frame, so file deletion and the loading sequence run
        // interleaved frame by frame.
        StartCoroutine(CheckNDeleteFiles());
        StartCoroutine(secondStart());
    }


    /// <summary>
    /// Deletes every file directly inside the persistent data folder, one file per frame;
    /// subfolders are left untouched.
    /// </summary>
    IEnumerator CheckNDeleteFiles()
    {
        foreach (var file in Directory.GetFiles(Application.persistentDataPath))
        {
            File.Delete(file);
            yield return new WaitForEndOfFrame();
        }
    }
    IEnumerator secondStart()
    {
        GameObject objleft = GameObject.Find("Left");
        GameObject objRight = GameObject.Find("Right");
        // The course arrows start hidden and are shown again only when more than one course is
        // allowed.
        objleft.SetActive(false);
        objRight.SetActive(false);
        yield return new WaitForEndOfFrame();
        // Polls every frame until ReadingFile has finished its login fetch; if that fetch returns
        // nothing, canGo stays false and the menu never loads.
        while (!ReadingFile.instance.canGo)
        {
            yield return new WaitForEndOfFrame();
        }


        yield return StartCoroutine(apiMenu.LogarAluno());

        yield return StartCoroutine(apiMenu.listCourses(ReadingFile.idmatricula, ReadingFile.banco));
        // listedCourses is expected to be set once the course listing has finished; until then the
        // loop waits on physics steps.
        while (!listedCourses)
        {
            yield return new WaitForFixedUpdate();
        }
        for (int i = 0; i < allowedCourses.Count; i++)
        {
            // Courses 41 and 42 request classes with the fixed second argument "99" instead of the
            // course's entry in allowedClasses.
            if (allowedCourses[i] == "41" || allowedCourses[i] == "42")
            {
                Debug.Log("ID Curso :" + allowedCourses[i]);
                yield return StartCoroutine(apiMenu.listClasses(allowedCourses[i], "99"));
            }
            else
            {
                yield return StartCoroutine(apiMenu.listClasses(allowedCourses[i], allowedClasses[i].ToString()));
            }

            apiMenu.FinishedLoading();
        }

        //Agregar todas as classes de cada curso em seus respectivos Slots.
        for (int i = 0; i < allowedCourses.Count; i++)
        {
            GlobalClasses.ClassInfo courseClass = new GlobalClasses.ClassInfo();
            courseClass.idCurso = allowedCourses[i];
            courseClass.nomeCurso = coursesName[i];
            courseClass.infos = new List<GlobalClasses.ClassDetailedInfo>();
            // If fewer class lists came back than there are courses, the loop runs zero times and
            // the course gets an empty info list. Only classes whose idcourses matches the course
            // id are copied.
            for (int j = 0; j < (classes.Count > i ? classes[i].response.Count : 0); j++)
            {
                if (courseClass.idCurso == classes[i].response[j].idcourses.ToString())
                {
                    GlobalClasses.ClassDetailedInfo temp = new GlobalClasses.ClassDetailedInfo();
                    temp.description = classes[i].response[j].description;
                    temp.disabled = classes[i].response[j].disabled;
                    temp.idclasses = classes[i].response[j].idclasses;
                    temp.idcourses = classes[i].response[j].idcourses;
                    temp.name = classes[i].response[j].name;
                    temp.ordem = classes[i].response[j].ordem;
                    temp.viewed = classes[i].response[j].viewed;
                    temp.sprites = classes[i].response[j].sprites;
                    temp.demo = classes[i].response[j].demo;
                    courseClass.infos.Add(temp);
                }
            }
            classInfos.Add(courseClass);
            // Stores the copied class count, which PreencherCursos later raises to a minimum of 20
            // slots.
            QuantidadeAulas.Add(classInfos[i].infos.Count);
            yield return new WaitForEndOfFrame();
        }
        // The raw responses are dropped once copied; from here on, only classInfos is read.
        classes = null;
        if (classInfos.Count > 0)
            Debug.Log(classInfos[classInfos.Count - 1].idCurso);



        yield return new WaitForEndOfFrame();
        // With no courses, the title shows a message and any existing slots are destroyed;
        // otherwise course 0 is filled and its name shown.
        if (allowedCourses.Count == 0)
        {
            nomeCurso.text = "No courses available!";
            foreach (GameObject item in classPrefabObjs)
            {
                Destroy(item);
            }
        }
        else
        {
            StartCoroutine(PreencherCursos(0));
            nomeCurso.text = classInfos[0].nomeCurso;
            actualCourse = 0;
            coursesName = null;
            scrollObj = GameObject.Find("Scroll");
        }
        yield return new WaitForEndOfFrame();
        if (allowedCourses.Count > 1)
        {
            objleft.SetActive(true);
            objRight.SetActive(true);
        }
        yield return new WaitForEndOfFrame();
        // The animator's start flag is set only after the menu content and arrows are in place.
        canvasAnime.SetBool("start", true);
        if (classInfos.Count > 0)
            Debug.Log(classInfos[0].infos.Count);
    }

    IEnumerator waitToClickAgain()
    {
        canChange = false;
        yield return new WaitForSecondsRealtime(0.1f);
        canChange = true;
    }
    /// <summary>
    /// Passes the class to scene 1 through the PlayerPrefs keys NomeAula, Desc and idClass; the
    /// scene load is asynchronous and is not awaited.
    /// </summary>
    public void EnterClass(GlobalClasses.ClassDetailedInfo ClassTogo)
    {
        // Enviar infos das classes pros playerprefs
        PlayerPrefs.SetString("NomeAula", ClassTogo.name);
        PlayerPrefs.SetString("Desc", ClassTogo.description);
        PlayerPrefs.SetInt("idClass", ClassTogo.idclasses);
        SceneManager.LoadSceneAsync(1);
    }
    /// <summary>
    /// Deletes every file in the persistent data folder, waits one frame, then opens scene 1 for
    /// the given class id.
    /// </summary>
    IEnumerator ExcludeExistingVideos(int idClass)
    {
        string Path = Application.persistentDataPath + "/";
        DirectoryInfo dir = new DirectoryInfo(Path);
        FileInfo[] info = dir.GetFiles("*.*");

        // Exclui todas as files.
        foreach (FileInfo f in info)
        {
            File.Delete(f.FullName);
        }

        yield return new WaitForEndOfFrame();

        // Assim como os scrpit de videogame ligados as aula, setar para a aula certa.
        PlayerPrefs.SetInt("idClass", idClass);
        SceneManager.LoadSceneAsync(1);
    }

    public void Scroll()
    {
        if (canChange)
        {
            // Flips the downScroll flag, so each accepted call toggles between the two scroll
            // states.
            bool atualState = canvasAnime.GetBool("downScroll");
            canvasAnime.SetBool("downScroll", !atualState);
            StartCoroutine(waitToClickAgain());
        }
    }

    public void ChangeCourse(int add)
    {
        StartCoroutine(changeCourse(add));
    }
    IEnumerator changeCourse(int add)
    {
        if (!changingCourse)
        {
            changingCourse = true;
            int newcourse = actualCourse + add;
            // Out-of-range indexes wrap around. With 3 courses, add = 1 from course 2 gives 3,
            // which resets to 0, and add = -1 from course 0 gives -1, which becomes 2.
            if (newcourse <= classInfos.Count - 1 && newcourse >= 0)
            {
                nomeCurso.text = classInfos[newcourse].nomeCurso;
            }
            else
            {
                if (newcourse < 0)
                {
                    newcourse = classInfos.Count - 1;
                    nomeCurso.text = classInfos[newcourse].nomeCurso;
                }
                else
                {
                    newcourse = 0;
                    nomeCurso.text = classInfos[newcourse].nomeCurso;
                }


            }
            yield return new WaitForEndOfFrame();
            // Old slots are destroyed and the list is cleared before the new fill, so
            // classPrefabObjs only ever holds the current course's slots.
            foreach (GameObject item in classPrefabObjs)
            {
                Destroy(item);
            }
            classPrefabObjs.Clear();
            if (routineLoading != null)
                StopCoroutine(routineLoading);
            // Waits for the fill to finish before committing actualCourse and releasing the
            // changingCourse guard.
            yield return routineLoading = StartCoroutine(PreencherCursos(newcourse));
            yield return new WaitForEndOfFrame();
            actualCourse = newcourse;
            changingCourse = false;
        }
    }
    public IEnumerator PreencherCursos(int ICurso)
    {
        // At least 20 slots are created: a course with 7 classes still gets 20, and one with 35
        // gets 35. SetInformation receives the slot index, which can exceed the course's class
        // count.
        int quant = QuantidadeAulas[ICurso] < 20 ? 20 : QuantidadeAulas[ICurso];
        for (int i = 0; i < quant; i++)
        {
            classPrefabObjs.Add(Instantiate(prefabClass, alligner));
            classPrefabObjs[classPrefabObjs.Count - 1].GetComponent<ClassControl>().SetInformation(classInfos[ICurso], i);
        }
        // All slots are created in a single frame, before the first yield, so the handle is
        // cleared here.
        routineLoading = null;

        yield return new WaitForEndOfFrame();
    }


    public void ExitApplication()
    {
        Debug.Log("Sair");
        Application.Quit();
    }
    #endregion
}
