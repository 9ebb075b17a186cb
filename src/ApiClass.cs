using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System.IO;
using System;
using System.Linq;
using UnityEngine.Video;
using Newtonsoft.Json;
using System.Security.Cryptography.X509Certificates;

//Main class of the main api i.e. everything
public class ApiClass : MonoBehaviour
{
    //Singleton
    public static ApiClass instance;

    //Delcare private/public classes
    private string answersPrevious;

    //Create a list for downloaded logs
    [Serializable]
    public class DownloadLogs
    {
        public string name;
        public bool state;
    }

    public List<DownloadLogs> downloadLogs;

    string token;
    GeneralScript general;

    public StepClassToUpdate updateStep = new StepClassToUpdate();
    private bool dontlaunchAnswers = false;
    public string route = ReadingFile.route;
    public bool gotRoute = false;

    //Initialization (awake)
    void Awake()
    {
        instance = this;
        downloadLogs = new List<DownloadLogs>();
        token = PlayerPrefs.GetString("token");
        general = GeneralScript.instance;

        //get route
        StartCoroutine(GetRouteCor());
        StartCoroutine(CheckStep());
    }

    //Coroutine for getting the route
    public IEnumerator GetRouteCor()
    {
        //Delay the function for a while
        yield return new WaitForEndOfFrame();
        //Check if the script can proceed/connect
        while (ReadingFile.instance.canGo == false)
		{
            //Wait for couple seconds before trying again
            yield return new WaitForFixedUpdate();
        }
        //Verify if the user is a teacher
        if (ReadingFile.instance.userType == ReadingFile.UserType.Teacher)
        {
            //Change the user's interface to show his key
            ChangeInterfaceToTeacher();
        }
        //Assign the route to the one reading from memory/file
        route = ReadingFile.route;
        yield return new WaitForEndOfFrame();
        //Declare that the route has been picled up yes
        gotRoute = true;
    }

    //Change the user's interface to match his status as teacher
    void ChangeInterfaceToTeacher()
    {
        GameObject canvas = GameObject.Find("Canvas");
        GameObject scaler = new GameObject();
        canvas.transform.parent = scaler.transform;
        scaler.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

        GameObject canvasTeacher = Instantiate(Resources.Load<GameObject>("Teacher/CanvasTeacher"), scaler.transform);
        canvasTeacher.GetComponent<Canvas>().worldCamera = Camera.main;

        GameObject canvasKey = Instantiate(Resources.Load<GameObject>("Teacher/Canvas_Marca"), scaler.transform);
        canvasKey.transform.localScale = new Vector3(1, 1, 1);
    }

	//Follow up on the current step
	public IEnumerator CheckStep()
    {
        while (gotRoute == false)
        {
            yield return new WaitForEndOfFrame();
        }

        #region Fetch existing settings
        //Check the api status
        //Compute api url: add to the route the ids of the desired class and the user's id

        string url = route + "/api/classes/getStepClass/" + ReadingFile.idmatricula + "/" + GeneralScript.idClasses + "/" + ReadingFile.idUnit;

		//Fetch from webrequest
		using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            www.downloadHandler = new DownloadHandlerBuffer();

            www.SetRequestHeader("token", Uri.EscapeUriString(token));

            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                general.completed = 1;
                //Something went wrong
                Debug.Log(www.error);
            }
            else
            {
                //Success in receiving data


                string Json = www.downloadHandler.text;
                //Deserealize the json into class
                StepClass step = JsonUtility.FromJson<StepClass>(Json);
                if (step.status == 200)
                {
                    //assign general
                    general = this.GetComponent<GeneralScript>();

                    //Check if the step is already completed
                    if (step.response[0].completedClass == 1)
                    {
						general.minExercises = 0;
						updateStep.actualexercise = 0;

						general.completed = 2;
                        dontlaunchAnswers = true;
                        answersPrevious = step.response[0].answersdb;
					}
					else
                    {
                        general.completed = 1;
                        general.minExercises = step.response[0].actualExercise;
                        general.stepstarted = step.response[0].actualExercise;

                        //Verify if we should continue the step or start importing the answers again
                        if (step.response[0].continueClass == 1)
                        {
							string answers = step.response[0].answersdb;
							string[] splitedAnswers = answers.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

							updateStep.answersdb.Clear();
							for (int i = 0; i < splitedAnswers.Length; i++)
							{
                                updateStep.answersdb.Add(splitedAnswers[i]);
							}
						}
                    }

                    //Adjust the pass bar
                    general.SetSlider();

                    //Get the ID
                    updateStep.idstepclass = step.response[0].idstepclass;
                    updateStep.finishedclass = step.response[0].completedClass;

                    //Get the index for the current exercise
                    updateStep.actualexercise = step.response[0].actualExercise;
					yield return new WaitForEndOfFrame();
				}
                else
                {
                    //No data exists yet, so set!
                    general.completed = 1;

                    yield return StartCoroutine(insertStepClass());
                }
            }
        }
        #endregion
    }

    public void changeActualExercises(int i)
    {
        updateStep.actualexercise = i;
    }

    public IEnumerator insertStepClass()
    {
        //Check if it's a teacher
        if (ReadingFile.StudentUsers.Contains(ReadingFile.instance.userType) == false) { yield break; }

        WWWForm form = new WWWForm();
        form.AddField("idusers", ReadingFile.idmatricula);
        form.AddField("idclasses", GeneralScript.idClasses);
        form.AddField("idunits", ReadingFile.idUnit);

        string url = route + "/api/classes/insertStepClass";
        using (UnityWebRequest www = UnityWebRequest.Post(url, form))
        {
            www.downloadHandler = new DownloadHandlerBuffer();
            www.SetRequestHeader("token", Uri.EscapeUriString(token));

            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                //Success. Get the step class id
                string Json = www.downloadHandler.text;
                Debug.Log(Json);
				InsertStepClass insert = JsonUtility.FromJson<InsertStepClass>(Json);
				if (insert.status == 200)
				{
                    //Try to load again
                    yield return CheckStep();
                }
			}
        }
    }

    //Class matching the receiving json
    [Serializable]
    public class StepClass
    {
        //Status of conenction
        public int status;
        public StepClassResponse[] response;
    }


    //Class
    [Serializable]
    public class StepClassResponse
    {
        //Id of the step class
        public int idstepclass;
        public int qtdeItens;
        public int actualExercise;
        public int actualItem;
        public int completedClass;
        public int continueClass;
        public string answersdb;
    }

    //Class to store the data for update
    [Serializable]
    public class StepClassToUpdate
    {
        public int idstepclass;
        public List<string> answersdb = new List<string>();
        public int actualexercise;
        public int notegame = 0;

        public int finishedclass = 0;
        public int continueClass = 0;
    }

    //Global class for deserealizing changes in answers
    [Serializable]
    public class Etapas
    {
        //Status of conenction
        public int status;
        public EtapasResponse[] response;
    }


    //Class matching the receiving json
    [Serializable]
    public class EtapasResponse
    {
        public int ordem;
        public int enabled;
        public int idexercises;
        public int idclassescontent;
        public int idclasses;
        public string description;
        public string type;
        public string acao;
        public string obs;
    }

    //Class corresponding to questions
    [Serializable]
    public class Questions
    {
        public int status;
        public QuestionsResponse[] response;
    }

    //Load the questions for an exercise
    [Serializable]
    public class QuestionsResponse
    {
        public int idexercisequestions;
        public string content;
    }

    //Class corresponding to the step created
    [Serializable]
    public class InsertStepClass
    {
        public int status;
        //Other parameters we don't care about for the moment
    }

    //Class corresponding to exercises
    [Serializable]
    public class Exercise
    {
        public int status;
        public ExerciseResponse[] response;
    }

    //Load exercises info
    [Serializable]
    public class ExerciseResponse
    {
        public string description;
        public int idexercises;
        public int idexercisetype;
        public int hasmedia;
        public int enabled;
    }

    //Load the answers
    [Serializable]
    public class Answers
    {
        public int status;
        public AnswersResponse[] response;
    }

    //Load the questions for an exercise
    [Serializable]
    public class AnswersResponse
    {
        public string hasmedia;
        public string content;
        public int iscorrect;
        public int idexerciseanswers;
    }

    //Get a video
    [Serializable]
    public class video
    {
        public int status;
        public videoResponse[] response;
    }

    //get the video id from json given the response
    [Serializable]
    public class videoResponse
    {
        public int idmedia;
        public string description;
        public string publishid;
        public string type;
    }

    //Class to get slides
    [Serializable]
    public class slide
    {
        public int status;
        public slideResponse[] response;
    }
    //in the fuckign case of slides
    [Serializable]
    public class slideResponse
    {
        public int idslides;
        public int itens;
        public string title;
    }

    //Get animations
    [Serializable]
    public class Animacao
    {
        public int status;
        public ResponseAnimacao[] response;
    }
    //when getting animations from scratch
    [Serializable]
    public class ResponseAnimacao
    {
        public int idanimations;
        public string description;
    }

    //Class to get exercise animation
    [Serializable]
    public class ExerciseAnime
    {
        public int status;
        public ResponseExerciseAnime[] response;
    }

    //for animes again
    [Serializable]
    public class ResponseExerciseAnime
    {
        public int idanimationexercises;
        public int seconds;
        public int idconversationtree;
        public int idexercises;
        public int idzoechattime;
        public string description;
        public string type;
    }

    //Class which helps us load up listen and repeat
    [Serializable]
    public class listenRepeatResponse
    {
        public int idzoelistenrepeat;
        public int ordem;
        public int hasmedia;
        public int idzoelistenrepeatphrases;
        public string description;
        public string phrase;
    }

    //Class which helps us load up listen and repeat
    [Serializable]
    [SerializeField]
    public class listenRepeat
    {
        public int status;
        public listenRepeatResponse[] response;
    }

    public int homeflames;

    //Get exercises for each etapa
    public IEnumerator getEtapas()
    {
        yield return new WaitForFixedUpdate();

        string url = route + "/api/classescontent/getClassescontent/" + GeneralScript.idClasses;

        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            www.downloadHandler = new DownloadHandlerBuffer();

            www.SetRequestHeader("token", Uri.EscapeUriString(token));

            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                //Success
                string Json = www.downloadHandler.text;
                //Deserealize the json into class
                if (Json == "")
                {
                    StartCoroutine(getEtapas());
                    yield break;
                }
                Etapas etapas = JsonUtility.FromJson<Etapas>(Json);
                if (etapas.status == 200)
                {
                    //assign general
                    GeneralScript general = GeneralScript.instance;

                    //Do the necessary
                    general.etapa = etapas.response;
                    general.maxExercises = etapas.response.Length;
                    general.api = this;

                    general.stepsReady = true;
                }
            }
        }
    }

    //Get exercises themselves

    public IEnumerator getExercise(int idexercicio, bool inAnime, AnimeControl anime = null)
    {
        //Compute api url: add to the route the ids of the desired class and the user's id
        string url = route + "/api/exercises/getExercise2/" + idexercicio.ToString();

        //Fetch from webrequest
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            www.downloadHandler = new DownloadHandlerBuffer();

            www.SetRequestHeader("token", Uri.EscapeUriString(token));

            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                //Something went wrong
            }
            else
            {
                //Success
                string Json = www.downloadHandler.text;
                //Deserealize the json into class
                Exercise Exercicio = JsonUtility.FromJson<Exercise>(Json);

                    yield return StartCoroutine(getQuestion(Exercicio));
                    if (!inAnime)
					{
                        general.questions = createquestion;
                        general.actualType = Exercicio.response[0].idexercisetype;
                        general.SpawnNextExercise();
                    }
                    else
					{
                        anime.questions = createquestion;
                        anime.actualType = Exercicio.response[0].idexercisetype;
                        anime.SpawnExercise();
                    }
            } // Else (Success) ends here
        }
    }

    public IEnumerator getQuestion(Exercise Exercicio)
    {
        string url = route + "/api/questions/getQuestion/" + Exercicio.response[0].idexercises.ToString();

        //Fetch from webrequest
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            www.downloadHandler = new DownloadHandlerBuffer();


            www.SetRequestHeader("token", Uri.EscapeUriString(token));


            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                //Something went wrong: no questions of the previous exercise
                createquestion = new List<TypesClass.Questions>();
            }
            else
            {
                //Success
                string Json = www.downloadHandler.text;
                //Deserealize the json into class
                Questions question = JsonUtility.FromJson<Questions>(Json);

                //For each exercise, we'll create a new question based off it. Create a new array of questions
                createquestion = new List<TypesClass.Questions>();
                if (question.status == 200)
                {
                    for (int i = 0; i < question.response.Length; i++)
                    {
                        createquestion.Add(new TypesClass.Questions());
                        createquestion[createquestion.Count - 1].enunciado = question.response[i].content;
                        yield return StartCoroutine(getAnswers(question.response[i].idexercisequestions, createquestion.Count - 1));
                        createquestion[i].answeredRight = false;
                    }
                }
            } // Else (Success) ends here

        }

    }

    public List<TypesClass.Questions> createquestion = new List<TypesClass.Questions>();

    public IEnumerator getAnswers(int idexercicio, int indexCreate)
    {
        string url = route + "/api/answers/getAnswers/" + idexercicio.ToString();

        //Fetch from webrequest
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            www.downloadHandler = new DownloadHandlerBuffer();


            www.SetRequestHeader("token", Uri.EscapeUriString(token));


            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                //Something went wrong
            }
            else
            {
                //Success
                string Json = www.downloadHandler.text;
                //Deserealize the json into class
                Answers answers = JsonUtility.FromJson<Answers>(Json);

                //Set everything to false
                createquestion[indexCreate].hasmedia = false;

                //First answer
                createquestion[indexCreate].op1 = answers.response[0].content;
                if (answers.response[0].hasmedia == "1")
                {
                    createquestion[indexCreate].photoId1 = answers.response[0].idexerciseanswers.ToString();
                    createquestion[indexCreate].hasmedia = true;
                } else
				{
                    createquestion[indexCreate].answerid1 = answers.response[0].idexerciseanswers;
                }

                if (answers.response.Length > 1)
                {
                    createquestion[indexCreate].op2 = answers.response[1].content;
                    if (answers.response[1].hasmedia == "1")
                    {
                        createquestion[indexCreate].photoId2 = answers.response[1].idexerciseanswers.ToString();
                    }
                    else
                    {
                        createquestion[indexCreate].answerid2 = answers.response[1].idexerciseanswers;
                    }
                }

                if (answers.response.Length > 2)
                {
                    createquestion[indexCreate].op3 = answers.response[2].content;
                    if (answers.response[2].hasmedia == "1")
                    {
                        createquestion[indexCreate].photoId3 = answers.response[2].idexerciseanswers.ToString();
                    } else
					{
                        createquestion[indexCreate].answerid3 = answers.response[2].idexerciseanswers;
                    }
                }

                if (answers.response.Length > 3)
                {
                    createquestion[indexCreate].op4 = answers.response[3].content;
                    if (answers.response[3].hasmedia == "1")
                    {
                        createquestion[indexCreate].photoId4 = answers.response[3].idexerciseanswers.ToString();
                    } else
					{
                        createquestion[indexCreate].answerid4 = answers.response[3].idexerciseanswers;
                    }
                }

                for (int i = 0; i < answers.response.Length; i++)
				{
                    if (answers.response[i].iscorrect == 1)
					{
                        createquestion[indexCreate].rightQuestion = i + 1;
                    }
                }
            } // Else (Success) ends here

        }

    }

    //Get Video
    public IEnumerator getVideo(int idVideo, bool setLink)
    {
        //Compute api url: add to the route the ids of the desired class and the user's id
        string url = route + "/api/videos/getMedia/" + idVideo.ToString();

        //Fetch from webrequest
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            www.downloadHandler = new DownloadHandlerBuffer();


            www.SetRequestHeader("token", Uri.EscapeUriString(token));


            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                //Something went wrong
                Debug.LogError(www.error);
            }
            else
            {
                //Success
                string Json = www.downloadHandler.text;
                //Deserealize the json into class
                video videoInfo = JsonUtility.FromJson<video>(Json);
                if (videoInfo.status == 200)
                {
                    if (setLink == true)
                    {
                        general.downloadingVideo = videoInfo.response[0].publishid;
                        StartCoroutine(DownloadFile(videoInfo.response[0].publishid, idVideo));
                    }
                    else
                        StartCoroutine(general.SpawnVideo(videoInfo.response[0].idmedia, videoInfo.response[0].publishid));
                }
            }
        }
    }

    //get the actual video from the API
    public IEnumerator getBackVideo(string publishId)
    {
        //Compute api url: add to the route the ids of the desired class and the user's id
        string url = route + "/api/videos/backVideo/" + publishId;

        //Fetch from webrequest
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            www.downloadHandler = new DownloadHandlerBuffer();


            www.SetRequestHeader("token", Uri.EscapeUriString(token));


            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                //Something went wrong
                Debug.LogError(www.error);
            }
            else
            {

            } // Else (Success) ends here

        }
    }

    //Get a slide
    public IEnumerator getSlide(int id)
    {

        string url = route + "/api/slides/getSlide/" + id.ToString();

        //Fetch from webrequest
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            www.downloadHandler = new DownloadHandlerBuffer();


            www.SetRequestHeader("token", Uri.EscapeUriString(token));


            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                //Something went wrong
                Debug.LogError(www.error);
            }
            else
            {
                //Success
                string Json = www.downloadHandler.text;
                //Deserealize the json into class
                slide slideres = JsonUtility.FromJson<slide>(Json);
                if (slideres.status == 200)
                {
                    GeneralScript general = GeneralScript.instance;
                    general.SpawnSlide(slideres.response[0].itens, slideres.response[0].idslides);
                }
            }
        }
    }

    public static listenRepeat listen_repeat;

    //Get Listen and repeat stuff
    public IEnumerator getListenRepeat(int id)
    {
        string url = route + "/api/listenrepeat/getLRDetails/" + id.ToString();

        //Fetch from webrequest
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            www.downloadHandler = new DownloadHandlerBuffer();


            www.SetRequestHeader("token", Uri.EscapeUriString(token));


            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                //Something went wrong
                Debug.LogError(www.error);
            }
            else
            {
                //Success
                string Json = www.downloadHandler.text;
                //Deserealize the json into class
                listenRepeat LRList = JsonUtility.FromJson<listenRepeat>(Json);
                if (LRList.status == 200)
                {
                    listen_repeat = LRList;
                    GeneralScript general = GeneralScript.instance;
                    general.SpawnLR(LRList.response[0].idzoelistenrepeat);
                }
            }
        
        }
    }

    //Lock the class on the server
    public IEnumerator lockClass()
    {
        //Check if it's a teacher
        if (ReadingFile.StudentUsers.Contains(ReadingFile.instance.userType) == false) { yield break; }

        string url = route + "/api/lockClass/" + ReadingFile.idmatricula + "/" + ReadingFile.idUnit + "/" + GeneralScript.idClasses;

        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            www.method = "GET";
            www.downloadHandler = new DownloadHandlerBuffer();
            www.SetRequestHeader("token", Uri.EscapeUriString(token));
            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                //Somethingw went wrong
                Debug.LogError(www.error);
            }
            else
            {
                //Success
                Debug.Log("LockClass Successful");
            }
        }
    }

    //Update the values of the step class on server
    public IEnumerator updateStepClass()
    {
        //Check if it's a teacher
        if (ReadingFile.StudentUsers.Contains(ReadingFile.instance.userType) == false) { yield break; }
        //Compute the api url
        //Compute api url: add to the route the ids of the desired class and the user's id
        string url = route + "/api/classes/updateStepClass";

        //Conver the data in the class to information
        WWWForm form = new WWWForm();
        form.AddField("idstepclass", updateStep.idstepclass);
        form.AddField("idusers", ReadingFile.idmatricula);
        form.AddField("idclasses", GeneralScript.idClasses);
        form.AddField("actualClass", 0);
        form.AddField("actualExercise", updateStep.actualexercise);
        form.AddField("actualAnswer", 0);
        form.AddField("actualItem", 0);
        form.AddField("continueClass", updateStep.continueClass);
        form.AddField("completedClass", updateStep.finishedclass);
        //Only if completed
        form.AddField("note", 0);
        form.AddField("notification", 0);
        form.AddField("idunits", ReadingFile.idUnit);

        //More data
        form.AddField("notegame", updateStep.notegame);
        form.AddField("homework", 1);
        form.AddField("datefinal", System.DateTime.Now.AddDays(6).ToString());
        form.AddField("dateinicial", System.DateTime.Now.ToString());

        string generatedanswers = "";

        //Add the answers as an array of string (they will be deserealized)
        //Add all of the items in the answers array (concatenate, you know)
        if (dontlaunchAnswers == true)
        {
            form.AddField("answersdb", answersPrevious);
        }
        else
        {
            //Replace the strings with the desired answer
            for (int i = 0; i < updateStep.answersdb.Count; i++)
            {
                if (i == 0)
				{
                    generatedanswers += (updateStep.answersdb[i]);
                } else
				{
                    generatedanswers += "," + updateStep.answersdb[i];
                }
            }
            form.AddField("answersdb", generatedanswers);
        }

        //Place all of this in a www request
        using (UnityWebRequest www = UnityWebRequest.Post(url, form))
        {
            www.method = "PATCH";
            www.downloadHandler = new DownloadHandlerBuffer();
            www.SetRequestHeader("token", Uri.EscapeUriString(token));
            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                //Something went wrong
                Debug.LogError(www.error);
            }
            else
            {
                //Success
                if (dontlaunchAnswers == false)
                {

                    //Check whether new lesson
                    if (updateStep.finishedclass == 1)
					{
                        yield return StartCoroutine(launchAnswer(generatedanswers));
                        yield return StartCoroutine(launchNotes());

                        if (general.completed == 2)
						{
                            yield return StartCoroutine(lockClass());
                        }
                    }

                
                }
			}
		}
        general.doneLaunchingnotes = true;
    }

    //Notify of note on last lesson that it can compute averages
    IEnumerator launchNotes()
	{
        //Check it's a teacher
        if (ReadingFile.StudentUsers.Contains(ReadingFile.instance.userType) == false) { yield break; }

        string url = route + "/api/app/isLastClass/" + ReadingFile.idmatricula + "/" + ReadingFile.idUnit + "/" + GeneralScript.idClasses;

        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            www.downloadHandler = new DownloadHandlerBuffer();
            www.SetRequestHeader("token", Uri.EscapeUriString(token));
            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                //Something went wrong
                Debug.LogError(www.error);
            }
            else
            {
                Debug.Log(www.downloadHandler.text);
            }
        }
    }

    //Launch a game
    public IEnumerator launchGames(int note, int idgames)
    {
        //Check it's a teacher
        if (ReadingFile.StudentUsers.Contains(ReadingFile.instance.userType) == false) { yield break; }

        if (dontlaunchAnswers == false)
        {
            string url = route + "/api/classes/insertIxnenoUserGames";
            WWWForm form = new WWWForm();
            form.AddField("idgames", idgames);
            form.AddField("idusers", ReadingFile.idmatricula);
            form.AddField("idunits", ReadingFile.idUnit);
            form.AddField("idclasses", GeneralScript.idClasses);
            form.AddField("note", note);

            using (UnityWebRequest www = UnityWebRequest.Post(url, form))
            {
                www.downloadHandler = new DownloadHandlerBuffer();
                www.SetRequestHeader("token", Uri.EscapeUriString(token));
                yield return www.SendWebRequest();
                if (www.isNetworkError || www.isHttpError)
                {
                    //Something went wrong
                    Debug.LogError(www.error);
                }
                else
                {
                    //Success
                    Debug.Log(www.downloadHandler.text);
                }
            }
        }

    }

    IEnumerator launchAnswer(string answersComputed)
    {
        //Check it's a teacher
        if (ReadingFile.StudentUsers.Contains(ReadingFile.instance.userType) == false) { yield break; }
        if (dontlaunchAnswers == false)
        {
            string url = route + "/api/answers/insertuseranswer";

            //Send an answer for each question

            for (int i = 0; i < updateStep.answersdb.Count; i++)
            {

                WWWForm form = new WWWForm();
                form.AddField("idusers", ReadingFile.idmatricula);
                form.AddField("idexerciseanswers", updateStep.answersdb[i]);
                form.AddField("date_answered", DateTime.Now.ToShortDateString());
                form.AddField("fixed", 1);
                form.AddField("idclasses", GeneralScript.idClasses);
                form.AddField("idunits", ReadingFile.idUnit);

                using (UnityWebRequest www = UnityWebRequest.Post(url, form))
                {
                    www.downloadHandler = new DownloadHandlerBuffer();
                    www.SetRequestHeader("token", Uri.EscapeUriString(token));
                    yield return www.SendWebRequest();
                    if (www.isNetworkError || www.isHttpError)
                    {
                        //Somethingw went wrong
                        Debug.LogError(www.error);
                    }
                    else
                    {
                        Debug.LogWarning(www.downloadHandler.text);
                    }

                }
            }
        }
    }

	#region Conversation it self
    //Download resources regarding the conversations
    public IEnumerator getBackgroundVideo(int idcharactersBackground, string nameCaller)
    {
        yield return StartCoroutine(DownloadResource("/backgrounds/" + idcharactersBackground + ".m4v", "videoFile" + nameCaller + ".mp4", true));

        //Add to list
        string savepath = Application.persistentDataPath + "/videoFile" + nameCaller + ".mp4";
        ChConversations_Controller.VideoCv video = new ChConversations_Controller.VideoCv();
        video.nameCaller = nameCaller;
        video.path = savepath;
        ChConversations_Controller.instance.videos.Add(video);
    }

    //Get a conversation video
    public IEnumerator getVideoConversation(int idmedia)
    {
        //Compute api url: add to the route the ids of the desired class and the user's id
        string url = route + "/api/videos/getMedia/" + idmedia;

        //Fetch from webrequest
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            www.downloadHandler = new DownloadHandlerBuffer();
            www.SetRequestHeader("token", Uri.EscapeUriString(token));
            //use yielf so it actualy finishes the dowload+
            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                //Something went wrong
                Debug.LogError(www.error);
            }
            else
            {
                //Success
                string Json = www.downloadHandler.text;
                //Deserealize the json into class
                video videoInfo = JsonUtility.FromJson<video>(Json);
                if (videoInfo.status == 200)
                {
                    yield return StartCoroutine(DownloadFile(videoInfo.response[0].publishid, idmedia));
                    //wating for download
                    //once done, go away!
                    string savepath = Application.persistentDataPath + "/videoFile_" + idmedia + ".mp4";
                    //Add items to the videos we can play
                    ChConversations_Controller.VideoCv video = new ChConversations_Controller.VideoCv();
                    video.nameCaller = idmedia.ToString();
                    video.path = savepath;
                    ChConversations_Controller.instance.videos.Add(video);
                }
            }
        }
    }

    //Experiment for downloading resources
    public IEnumerator DownloadResource(string filepath, string name, bool Replace = true) //Pass calling name as well
    {
        //Replace or not?
        bool Baixar = true; //Is going to download
        //link shit
        string path = "http://" + ReadingFile.iploc + "/ixnenoGamesResources/" + filepath;
        //savepath should accommodate for many people downloading so it doesn't take matter, if you know what you are wanting for!
        string savepath = Application.persistentDataPath + "/" + name;

        //if replace is true, delete file if exists on path
        if(File.Exists(savepath) == true & Replace == true)
		{
            File.Delete(savepath);
        }
        else if(File.Exists(savepath) == true && Replace == false)
		{
            Baixar = false;
        }

        if(Baixar == true){
            WWW request = new WWW(path);
            yield return request;
            //save bytes to file, if they came
            if (string.IsNullOrEmpty(request.error))
                File.WriteAllBytes(savepath, request.bytes);
            yield return new WaitForEndOfFrame();
            yield break;
        }
    }

    //And anime

    //Get anime details
    public IEnumerator getAnimacao(int idanimations)
    {
        string url = route + "/api/animations/getAnimation/" + idanimations;

        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            www.downloadHandler = new DownloadHandlerBuffer();


            www.SetRequestHeader("token", Uri.EscapeUriString(token));


            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                //Something went wrong
                Debug.LogError(www.error);
            }
            else
            {
                //Success - Deserealize the json into class
                string Json = www.downloadHandler.text;
                Animacao anime = JsonUtility.FromJson<Animacao>(Json);
                if (anime.status == 200)
                {
                    //Get the animations so we can check if it works or not
                    yield return new WaitForEndOfFrame();
                    general.animes.Add(anime.response[0].idanimations);
                    yield return StartCoroutine(getVideoAnime(anime.response[0].idanimations));
                }
            }
        }
    }

    //Gett exercises from anime
    public IEnumerator getExerciseAnime(int idanimations)
    {
        string url = route + "/api/animations/getAnimationExercises/" + idanimations;

        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            www.downloadHandler = new DownloadHandlerBuffer();


            www.SetRequestHeader("token", Uri.EscapeUriString(token));


            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                //Something went wrong
                Debug.LogError(www.error);
            }
            else
            {
                //Success - Deserealize the json into class
                string Json = www.downloadHandler.text;
                ExerciseAnime exerciseAnime = JsonUtility.FromJson<ExerciseAnime>(Json);
                if (exerciseAnime.status == 200)
                {
                    general.exercisesAnime = exerciseAnime.response;
                }
            }
        }
    }

    //get the anime video
    public IEnumerator getVideoAnime(int idanimations)
    {
        string url = route + "/api/animations/backAnimation/" + idanimations;

        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            www.downloadHandler = new DownloadHandlerBuffer();


            www.SetRequestHeader("token", Uri.EscapeUriString(token));


            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                //Something went wrong
                Debug.LogError(www.error);
            }
            else
            {
                //Success - save the video to file
                string savepath = Application.persistentDataPath + "/anime_" + idanimations + ".mp4";
                File.WriteAllBytes(savepath, www.downloadHandler.data);
            }
        }
    }

    private string AudioExt = ".mp3";

    private string CharacterExt = ".png";

    //Get the conversation details
    public IEnumerator GetConversationDetails(int idCharactersConversation)
    {
        string url = route + "/api/characters/getCharConvDetails/" + idCharactersConversation;

        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            www.downloadHandler = new DownloadHandlerBuffer();
            www.SetRequestHeader("token", Uri.EscapeUriString(PlayerPrefs.GetString("token")));


            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                //Something went wrong
                Debug.LogError("Erro de Conexão");
            }
            else
            {
                // Show results as text
                string Json = www.downloadHandler.text;
				ChConversations_Controller.ConversationResponse conversation = JsonUtility.FromJson<ChConversations_Controller.ConversationResponse>(Json);
                if (conversation.status == 200)
                {
                    ListaConversacao = new List<ChConversations_Controller.ConversationModel>();
                    ListaConversacao.AddRange(conversation.response);
                }
            }
        }
    }

    //Get all the feelings
    public IEnumerator GetAllFeelings()
    {
        string url = route + "/api/characters/getAllFeelings";

        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            www.downloadHandler = new DownloadHandlerBuffer();
            www.SetRequestHeader("token", Uri.EscapeUriString(PlayerPrefs.GetString("token")));

            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                //Something went wrong
                Debug.LogError("Erro de Conexão");
            }
            else
            {
                // Show results as text
                string Json = www.downloadHandler.text;
                ChConversations_Controller.FeelingsResponse feelings = JsonUtility.FromJson<ChConversations_Controller.FeelingsResponse>(Json);
                if (feelings.status == 200)
                {
                    ListaFeelings = feelings.response;
                }
            }
        }
    }

    private List<ChConversations_Controller.ConversationModel> ListaConversacao;

    private List<ChConversations_Controller.FeelingsModel> ListaFeelings;

    //Downloading the files
    public IEnumerator DownloadCharConvResources()
    {
        if (ListaConversacao == null) yield break;
        //First download the background
        string NomeFundo = "fundo";
        string ExtFundo = ListaConversacao[0].backgroundExt;
        yield return StartCoroutine(DownloadResource("backgrounds/" + ListaConversacao[0].idcharactersBackground + ExtFundo, NomeFundo + ExtFundo, true));

        //Then download all the audios
        for (int i = 0; i < ListaConversacao.Count; i++)
        {
            string Ext = AudioExt;
            string NomeArq = "FileAudio_" + i + Ext;

            yield return StartCoroutine(DownloadResource("audios/" + ListaConversacao[i].idcharactersConversation + "_" + i + Ext, NomeArq, true));
        }
        //Download all the balloons
        for (int i = 0; i < ListaConversacao.Count; i++)
        {
			string Ext = ListaConversacao[i].baloonExt;
			string NomeArq = "FileImage_Bl-" + ListaConversacao[i].idcharactersBaloons + Ext;

            yield return StartCoroutine(DownloadResource("baloons/" + ListaConversacao[i].idcharactersBaloons + Ext, NomeArq, false)); //Replace may be false, as they are the same
        }
        //Out of everything... Transitions
        for (int i = 0; i < ListaConversacao.Count; i++)
        {
            string Ext = ListaConversacao[i].transitionExt;
            string src = "transitions/" + ListaConversacao[i].idcharactersTransitions + Ext;
            string name = "Ts-" + ListaConversacao[i].idcharactersTransitions;

            yield return StartCoroutine(DownloadResource(src, "videoFile" + name + Ext));
        }

    }
    #endregion
    #region download resource
    IEnumerator ActuallyDownloadFile(string publishid, int idmedia, int indexLog)
    {
        //filter publishid of all the current extenstions
        publishid = publishid.Replace("/videos/", "");
        publishid = publishid.Replace("/video/", "");

        Debug.Log("DOWNLOAD VIDEO");
        string path = "http://" + ReadingFile.iploc + ":3337/api/videos/backVideo/" + publishid + "/0";
        downloadLogs[indexLog].state = true;
        yield break;
    }

    public bool hasDownloadedVideo(string publishID)
	{
        bool downloaded = false;
        foreach (ApiClass.DownloadLogs log in downloadLogs)
		{
            if(log.name == publishID)
			{
                downloaded = log.state;
            }
		}
        return downloaded;
    }

    //Download file
    //Coroutine for downloading the video
    public IEnumerator DownloadFile(string publishid, int idmedia)
    {
        ApiClass.DownloadLogs downloadLog = new ApiClass.DownloadLogs();
        downloadLog.name = publishid;
        downloadLog.state = false;
        downloadLogs.Add(downloadLog);
        int indexThis = downloadLogs.Count - 1;
        StartCoroutine(ActuallyDownloadFile(publishid, idmedia, indexThis));

        //start timer - the thing is it keeps going because it slows down with the slow connection and leads to *deadly slowdown*
        float time = 0;
        while (hasDownloadedVideo(publishid) == false)
        {
            time += Time.deltaTime; 

            //Find if download is stuck in low connection, therefore wait and load animations
            if (time > 10)
            {
                if (hasDownloadedVideo(publishid) == false)
                {
                    general.weakConnection = true;
                    general.CheckLoadScreenNConnection();
                }
            }
            yield return new WaitForEndOfFrame();
        }
    }
    #endregion

    //Check the certificate against the platform's chain
    public class BypassCertificate : CertificateHandler
    {
        protected override bool ValidateCertificate(byte[] certificateData)
        {
            return new X509Certificate2(certificateData).Verify();
        }
    }
}
