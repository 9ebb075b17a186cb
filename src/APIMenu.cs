/*
 * Loads course and lesson lists from a web API into MenuController's lists, with a local file
 * cache for the lesson JSON. Awake compares the stored app version to decide whether fullSync is
 * needed, loads the cached lists unless it is, and starts GetRoute. Every request coroutine waits
 * for gotRoute before building its URL. listCourses fetches the courses and then runs
 * aulasLiberadas for each one in turn, while listClasses reuses cached JSON or downloads it.
 * FinishedLoading writes both storage lists back to disk and clears fullSync, and failed requests
 * retry after one second.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.Experimental.Rendering;

public class APIMenu : MonoBehaviour
{
    /// <summary>
    /// Static copy of the LicaoDeCasa inspector value, assigned in Awake.
    /// </summary>
    public static bool licaodecasa;
    /// <summary>
    /// Default base URL, replaced by GetRoute; requests wait on gotRoute, so none is sent before
    /// that replacement.
    /// </summary>
    private string route = "api.example";
    private bool gotRoute = false;
    /// <summary>
    /// Sent as the last URL segment of the lesson request (1 or 0) and compared with isHomework
    /// when looking up cached lesson JSON.
    /// </summary>
    public bool LicaoDeCasa = true;
    /// <summary>
    /// Each entry pairs a course id with the raw JSON returned for it; persisted to ClassLists.txt
    /// by FinishedLoading and reloaded by VerifyCaches.
    /// </summary>
    public List<ClassContents> classesStorage = new List<ClassContents>();
    /// <summary>
    /// Loaded from and saved to CoursesList.txt alongside classesStorage.
    /// </summary>
    public List<ClassContents> coursesStorage = new List<ClassContents>();

    private void Awake()
    {
        // Must be assigned before VerifyCaches below, which calls cc directly.
        cc = GetComponent<CacheController>();
        licaodecasa = LicaoDeCasa;

        //Init
        if (PlayerPrefs.HasKey("CurrentVersion"))
        {
            // A missing key or a different stored version both force fullSync and record the
            // current version, so the next launch with the same version uses the cache.
            if (PlayerPrefs.GetString("CurrentVersion") != Application.version)
            {
                Debug.Log("Has to resync");
                fullSync = true;
                PlayerPrefs.SetString("CurrentVersion", Application.version);
            }
        }else
        {
            Debug.Log("Has to resync");
            fullSync = true;
            PlayerPrefs.SetString("CurrentVersion", Application.version);
        }

        // Runs after fullSync is settled; when fullSync is true nothing is loaded and both storage
        // lists start empty.
        VerifyCaches();

        StartCoroutine(GetRoute());
    }

    IEnumerator GetRoute()
    {
        // Polls once per frame until ReadingFile reports it is ready, then copies its route;
        // gotRoute is raised only after one more frame.
        yield return new WaitForEndOfFrame();

        while(!ReadingFile.instance.canGo){
            yield return new WaitForEndOfFrame();
        }

        route = ReadingFile.route;

        yield return new WaitForEndOfFrame();

        gotRoute = true;
    }

    /// <summary>
    /// Adds one parsed Classes object for a course to MenuController.classes, taken from cache when
    /// an entry matches both the course id and the current LicaoDeCasa flag. The loop does not
    /// break, so if several entries match, the last one wins.
    /// </summary>
    public IEnumerator listClasses(string idCurso, string qntdChamadas)
    {
        ClassContents thisClass = new ClassContents();
        thisClass.idClass = idCurso;

        bool useCache = false;
        for (int i = 0; i < classesStorage.Count; i++)
        {
            if(classesStorage[i].idClass == idCurso && classesStorage[i].isHomework == LicaoDeCasa)
            {
                thisClass.contentJson = classesStorage[i].contentJson;
                useCache = true;
            }
        }

        // Both the cached and the network path wait here for the route.
        while (!gotRoute){
            yield return new WaitForEndOfFrame();
        }
        #region ifTest
        // Admin users get the "All" variant of the lesson endpoint; other users get the plain one.
        string rotaCerta = "getClassEnByCourse";
        if (ReadingFile.instance.userType == ReadingFile.UserType.Admin){
            rotaCerta = "getClassEnByCourseAll";
            Debug.Log(qntdChamadas);
        }
        #endregion

        if (!useCache)
        {
            // Example: idCurso "12", qntdChamadas "3" and LicaoDeCasa true give route +
            // "/api/classes/getClassEnByCourse/12/3/1".
            using (UnityWebRequest www = UnityWebRequest.Get(route + "/api/classes/" + rotaCerta + "/" + idCurso + "/" + qntdChamadas + "/" + (LicaoDeCasa ? 1 : 0)))
            {
                www.downloadHandler = new DownloadHandlerBuffer();
                // Send Header
                string token = PlayerPrefs.GetString("token");
                // The token is the one LogarAluno stored in PlayerPrefs, URI-escaped for the
                // header.
                www.SetRequestHeader("token", Uri.EscapeUriString(token));

                yield return www.SendWebRequest();

                // On any network or HTTP error it waits one real-time second and reruns itself as
                // a nested coroutine, repeating until a request succeeds.
                if (www.isNetworkError || www.isHttpError)
                {
                    Debug.LogError(www.error);
                    yield return new WaitForSecondsRealtime(1);
                    yield return StartCoroutine(listClasses(idCurso, qntdChamadas));
                }
                else
                {
                    string Json = www.downloadHandler.text;
                    // The raw server JSON is kept before the placeholder and the demo filtering
                    // below are applied, so the cached path repeats those steps when it parses it
                    // again.
                    thisClass.contentJson = Json;

                    Debug.Log(Json);
                    Classes classess = JsonUtility.FromJson<Classes>(Json);
                    // An empty lesson list gets a single placeholder entry with disabled = 1 and
                    // sprites = 0.
                    if (classess.response.Count <= 0)
                    {
                        responseClass fakeResponse = new responseClass();
                        fakeResponse.description = "No Class";
                        fakeResponse.disabled = 1;
                        fakeResponse.idclasses = 0;
                        fakeResponse.idcourses = 0;
                        fakeResponse.name = "No class";
                        fakeResponse.ordem = 0;
                        fakeResponse.viewed = 0;
                        fakeResponse.sprites = 0;
                        fakeResponse.demo = 0;

                        classess.response.Add(fakeResponse);
                    }
                    // Demo users keep only entries with demo == 1; the placeholder has demo = 0,
                    // so for them an empty server list stays empty.
                    if (ReadingFile.instance.userType == ReadingFile.UserType.Demo)
                    {
                        List<responseClass> newResponseForDemo = new List<responseClass>();
                        for (int i = 0; i < classess.response.Count; i++)
                        {
                            if (classess.response[i].demo == 1)
                            {
                                newResponseForDemo.Add(classess.response[i]);
                            }
                        }
                        classess.response = newResponseForDemo;
                    }

                    MenuController menu = MenuController.instance;
                    menu.classes.Add(classess);
                    // Only the network path adds to classesStorage, so reading from the cache does
                    // not create duplicate cache entries.
                    classesStorage.Add(thisClass);
                    Debug.Log("Added " + thisClass);
                }

            }
        }else
        {
            // The cached path parses the stored JSON with the same placeholder and demo rules as
            // the network path.
            string Json = thisClass.contentJson;

            Debug.Log(Json);
            Classes classess = JsonUtility.FromJson<Classes>(Json);
            if (classess.response.Count <= 0)
            {
                responseClass fakeResponse = new responseClass();
                fakeResponse.description = "No Class";
                fakeResponse.disabled = 1;
                fakeResponse.idclasses = 0;
                fakeResponse.idcourses = 0;
                fakeResponse.name = "No class";
                fakeResponse.ordem = 0;
                fakeResponse.viewed = 0;
                fakeResponse.sprites = 0;
                fakeResponse.demo = 0;

                classess.response.Add(fakeResponse);
            }
            if (ReadingFile.instance.userType == ReadingFile.UserType.Demo)
            {
                List<responseClass> newResponseForDemo = new List<responseClass>();
                for (int i = 0; i < classess.response.Count; i++)
                {
                    if (classess.response[i].demo == 1)
                    {
                        newResponseForDemo.Add(classess.response[i]);
                    }
                }
                classess.response = newResponseForDemo;
            }

            MenuController menu = MenuController.instance;
            menu.classes.Add(classess);
        }
    }
    
    /// <summary>
    /// Records one course's attendance count (qtde_presencas) in MenuController. The course id is
    /// wrapped in parentheses in the URL, e.g. ".../getQtdeChamadas/55/(12)/db".
    /// </summary>
    public IEnumerator aulasLiberadas(string idaluno, string idcurso, string banco, string nomeCurso)
    {
        while (!gotRoute){
            yield return new WaitForEndOfFrame();
        }
        using (UnityWebRequest www = UnityWebRequest.Get(route + "/api/classes/getQtdeChamadas/"+idaluno+"/("+idcurso+")/"+banco))
        {
            www.downloadHandler = new DownloadHandlerBuffer();
            // Send Header
            string token = PlayerPrefs.GetString("token");
            www.SetRequestHeader("token", Uri.EscapeUriString(token));

            yield return www.SendWebRequest();

            if (www.isNetworkError || www.isHttpError)
            {
                Debug.LogError(www.error);
                yield return new WaitForSecondsRealtime(1);
                yield return StartCoroutine(aulasLiberadas(idaluno, idcurso, banco, nomeCurso));
            }
            else
            {
                string Json = www.downloadHandler.text;
                // Flattens a doubly nested array into a single one, since JsonUtility cannot
                // deserialize nested arrays.
                Json = Json.Replace(":[[{", ":[{");
                Json = Json.Replace("}]]}", "}]}");

                AulasLiberadas aulas = JsonUtility.FromJson<AulasLiberadas>(Json);
                // A null result, a missing response or an empty array all give 0.
                int qtdPresencas = aulas?.response?.Length > 0 ? aulas.response[0].qtde_presencas : 0;

                MenuController menu = MenuController.instance;
                // allowedCourses, allowedClasses and coursesName are appended together, so index i
                // in each list refers to the same course, in call order.
                menu.allowedCourses.Add(idcurso);
                menu.allowedClasses.Add(qtdPresencas);
                Debug.Log("Quantidade de chamadas: "+ qtdPresencas);
                menu.coursesName.Add(nomeCurso);
            }
            
        }
    }// END Aulas liberadas

    public IEnumerator listCourses(string idAluno, string banco)
    {
        while (!gotRoute){
            yield return new WaitForEndOfFrame();
        }
        string url = route + "/api/courses/";
        // Student user types request their own course list by student id and database; all other
        // types request every robot course.
        if (ReadingFile.StudentUsers.Contains(ReadingFile.instance.userType))
            url += "getRobotCourseByStudent/" + idAluno + "/" + banco;
        else
            url += "getRobotCourses";
        using (UnityWebRequest www = UnityWebRequest.Get(url)){
            www.downloadHandler = new DownloadHandlerBuffer();
            // Send Header
            string token = PlayerPrefs.GetString("token");
            www.SetRequestHeader("token", Uri.EscapeUriString(token));

            yield return www.SendWebRequest();

            if(www.isNetworkError || www.isHttpError){
                Debug.LogError(www.error);
                yield return new WaitForSecondsRealtime(1);
                yield return StartCoroutine(listCourses(idAluno, banco));
            }else{
                string Json = www.downloadHandler.text;
                Json = Json.Replace(":[[{", ":[{");
                Json = Json.Replace("}]]}", "}]}");

                Courses courses = JsonUtility.FromJson<Courses>(Json);
                // Non-admin users get an extra entry with IDCurso 41 named "Aulas Extras", added
                // before the status check.
                if (ReadingFile.instance.userType != ReadingFile.UserType.Admin)
                {
                    responseCourses extraClasses = new responseCourses();
                    extraClasses.IDCurso = 41;
                    extraClasses.NomeVersao = "Aulas Extras";

                    courses.response.Add(extraClasses);
                }

                // The status checked here is the one in the JSON body. Each course is awaited in
                // sequence, so the allowed lists fill in course order, and listedCourses is set
                // only after all of them are done.
                if (courses.status == 200)
                {
                    for (int i = 0; i < courses.response.Count; i++)
                    {
                        // Passes ReadingFile.idmatricula and ReadingFile.banco, not this method's
                        // idAluno and banco parameters.
                        yield return StartCoroutine(aulasLiberadas(ReadingFile.idmatricula, courses.response[i].IDCurso.ToString(), ReadingFile.banco, courses.response[i].NomeVersao));
                    }

                    MenuController menu = MenuController.instance;
                    menu.listedCourses = true;
                }
                else
                {
                    // A non-200 body status discards this result and repeats the whole course
                    // listing after one second.
                    yield return new WaitForSecondsRealtime(1f);
                    yield return StartCoroutine(listCourses(idAluno, banco));
                }
            }
        }// End WWW
    }// END LIST COURSES

    // Login Student
    public IEnumerator LogarAluno( )
    {
        // Posts the student credentials from ReadingFile; on success the returned token is stored
        // in PlayerPrefs for the other requests.
        while (!gotRoute){
            yield return new WaitForEndOfFrame();
        }

        WWWForm form = new WWWForm();

        // The existing comment gives the meaning of type 4; the other three fields come from
        // ReadingFile statics.
        form.AddField("type", 4); // 4 for Student Login
        form.AddField("password", ReadingFile.senha);
        form.AddField("login", ReadingFile.idmatricula);
        form.AddField("db", ReadingFile.banco);

        #region ifTest
        using (UnityWebRequest www = UnityWebRequest.Post(route + "/api/users/authUser", form))
        {
            www.downloadHandler = new DownloadHandlerBuffer();
            yield return www.SendWebRequest();

            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                string Json = www.downloadHandler.text;
                // Unlike the other responses, these replacements do not require the leading colon.
                Json = Json.Replace("[[{", "[{");
                Json = Json.Replace("}]]", "}]");

                UserDetails userdet = JsonUtility.FromJson<UserDetails>(Json);
                // The token is stored only on body status 200; network errors are logged, and
                // other statuses leave the stored token unchanged.
                if (userdet.status == 200)
                {
                    PlayerPrefs.SetString("token", userdet.token);
                }
                else
                {

                }
            }

        }
        #endregion
    }

    /// <summary>
    /// Serializable shapes for JsonUtility, whose field names must match the JSON keys exactly.
    /// </summary>
    [System.Serializable]
    public class UserDetails
    {
        public int status;
        public string token;
        public Response[] response;
    }

    [System.Serializable]
    public class Response
    {
        public int IDMatricula;
        public string Nome;
    }

    [System.Serializable]
    public class Classes
    {
        public int status;
        public List<responseClass> response = new List<responseClass>();
    }

    [System.Serializable]
    public class responseClass
    {
        public int idclasses;
        public int idcourses;
        public int disabled;
        public int ordem;
        public int viewed;
        public int sprites;
        public int demo;
        public string name;
        public string description;
    }

    [System.Serializable]
    public class Courses
    {
        public int status;
        public List<responseCourses> response = new List<responseCourses>();
    }

    [System.Serializable]
    public class responseCourses
    {
        public int IDCurso;
        public string NomeVersao;
    }

    [System.Serializable]
    public class AulasLiberadas
    {
        public int status;
        /// <summary>
        /// Declared as an array rather than a List; aulasLiberadas reads it through
        /// null-conditional access.
        /// </summary>
        public responseLiberadas[] response;
    }

    [System.Serializable]
    public class responseLiberadas
    {
        public int qtde_presencas;
        public int IDCurso;
    }

    public void UpdateClasses()
    {
    }

    /// <summary>
    /// True when the stored version was missing or different; it stops VerifyCaches from loading
    /// and is cleared by FinishedLoading.
    /// </summary>
    public bool fullSync = false;

    /// <summary>
    /// When fullSync is false, each existing cache file replaces the matching storage list
    /// entirely.
    /// </summary>
    public void VerifyCaches()
    {
        if (!fullSync)
        {
            if (cc.HasFile("ClassLists.txt"))
            {
                classesStorage = cc.LoadCache("ClassLists.txt");
            }
            if (cc.HasFile("CoursesList.txt"))
            {
                coursesStorage = cc.LoadCache("CoursesList.txt");
            }
        }else
        {
        }
    }

    /// <summary>
    /// Saves both lists, including anything listClasses added this session, then clears fullSync so
    /// a later VerifyCaches call would load from disk.
    /// </summary>
    public void FinishedLoading()
    {
        cc.SaveCache(classesStorage, "ClassLists.txt");
        cc.SaveCache(coursesStorage, "CoursesList.txt");
        if (fullSync)
        {
            fullSync = false;
        }
    }

    private CacheController cc;
}
