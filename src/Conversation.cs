/*
 * Runs a spoken conversation or pronunciation exercise with an animated face. It records the
 * microphone to a temporary WAV file, posts that file with session counters to a recognition
 * endpoint, and then plays the returned audio clip while the face animates talking. fakeStart sets
 * the mode and sends a half-second opening recording whose reply starts the dialogue. After that,
 * syncCoroutineForRecord loops through record, send and play, and ProximaFrase or the server's
 * Final flag moves on or ends the dialogue. The request body CorpoRequisicao and the last reply
 * respostaZoe are shared state, and the flags end, cansendAudio and clickedrecord decide which
 * coroutine may record or send.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Conversation : MonoBehaviour
{
	public AudioSource source;

	public AudioClip clip;

	private GameObject outObj;

	private Animator faceAnime;

	private WriteFile writeFile;

	/// <summary>
	/// stopNGoBack sets this to true to stop the loop in record, and sets it back to false after
	/// its delay; record also clears it when it starts.
	/// </summary>
	public bool end;

	private Animator microAnime;

	public string token;

	public int conversationtree;

	public int idclasses;

	public int idexercises;

	public List<string> exercisePhrase;

	public Text exerciseExample;

	public Button BotaoPularEtapa;

	public Image BotaoMicrofone;

	/// <summary>
	/// Last parsed server reply. syncCoroutineForRecord and ContadorDeTempo read its Legenda,
	/// ProximoZoeTalking and ExemploResposta to choose subtitles and timing.
	/// </summary>
	public Answer respostaZoe = new Answer();

	public bool noInternet = false;

	private string intent = "";

	/// <summary>
	/// While true in conversation mode, SendAudio fetches the tree's first intent and sends it as
	/// the message. It is cleared after the first reply with status 200.
	/// </summary>
	private bool firstTime = true;

	public int ultimoIntent = 0;

	public int fixedUltimoIntent = 0;

	/// <summary>
	/// Index into exercisePhrase. ProximaFrase moves it forward, and so does SendAudio when an
	/// answer validates.
	/// </summary>
	private int actualExercise = 0;

	public bool inAnime = false;

	public bool endConversation = false;

	private bool inExercise = false;

	/// <summary>
	/// Gates StartRecording and StopRecording. stopNGoBack clears it, and it is set again once a
	/// reply has finished playing or is being re-requested.
	/// </summary>
	private bool cansendAudio = true;

	private bool clickedrecord = false;

	/// <summary>
	/// True until the current phrase gets its first reply with status 200. While it is set,
	/// SendAudio sends the phrase text, and syncCoroutineForRecord repeats the opening request
	/// instead of playing a reply.
	/// </summary>
	private bool exerciseFirst = true;

	public BodyReq CorpoRequisicao = new BodyReq();

	public bool Gravou = false;

	/// <summary>
	/// Cached so the per-frame and per-second waits reuse one instance.
	/// </summary>
	private WaitForEndOfFrame waitFrame = new WaitForEndOfFrame();

	private WaitForSecondsRealtime waitASecond = new WaitForSecondsRealtime(1f);

	private string route = "203.0.113.10:3337";

	/// <summary>
	/// Automatic replays of the last clip made by ContadorDeTempo. It is reset when a recording
	/// stops, and replays stop once it reaches 2.
	/// </summary>
	private int VezesRepetiu = 0;

	/// <summary>
	/// Consecutive failed posts in SendAudio. At 0 the turn continues, at 1 the audio is resent
	/// quietly, and at 2 or more a reconnect subtitle is shown and the count is reset before
	/// resending.
	/// </summary>
	private int VezesErro = 0;

	private string Erro = "";

	/// <summary>
	/// Set when SendAudio has already placed a subtitle for a high attempt count, so
	/// syncCoroutineForRecord does not replace it using Legenda.
	/// </summary>
	private bool LegendaSetada = false;

	private string exemploResposta;

	private GameObject txtExemploResposta;

	/// <summary>
	/// Gives the numeric TipoConversacao value for the current mode: 3 during exercises and 1
	/// otherwise.
	/// </summary>
	private int mode()
	{
		if (inExercise)
		{
			return Convert.ToInt32(TipoConversacao.ExercicioPronuncia);
		}

		return Convert.ToInt32(TipoConversacao.ConversacaoDirigida);
	}

	private int getIntentLocal()
	{
		if (!inExercise)
		{
			return ultimoIntent;
		}
		else
		{
			return 0;
		}
	}

	private int getConversationTree()
	{
		if (!inExercise)
		{
			return conversationtree;
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// Copies the shared face sprites onto the child images. Right_Eye and both cheeks are found
	/// under Left_Eye. The feature and glasses images get a sprite and full opacity only when one
	/// is supplied.
	/// </summary>
	private void Start()
	{
		route = ApiClass.instance.route;
		GeneralScript.FaceObjects faceObjects = GeneralScript.instance.faceObjects;

		Transform leftEye = transform.Find("Rosto").Find("Left_Eye");

		leftEye.GetComponent<Image>().sprite = faceObjects.eyes;
		leftEye.Find("Right_Eye").GetComponent<Image>().sprite = faceObjects.eyes;
		leftEye.Find("Right_Eye").Find("Bochecha_Right").GetComponent<Image>().sprite = faceObjects.cheek;
		leftEye.Find("Bochecha").GetComponent<Image>().sprite = faceObjects.cheek;

		if (faceObjects.face != null)
		{
			Image FeatRight = transform.Find("Rosto").Find("Mouth").Find("FeatRight").GetComponent<Image>();
			FeatRight.sprite = faceObjects.face;
			FeatRight.color = new Color(1f, 1f, 1f, 1f);

			Image FeatLeft = transform.Find("Rosto").Find("Mouth").Find("FeatLeft").GetComponent<Image>();
			FeatLeft.sprite = faceObjects.face;
			FeatLeft.color = new Color(1f, 1f, 1f, 1f);
		}
		

		if (faceObjects.glasses != null)
		{
			Image EyeGlasses = transform.Find("Eyeglass").GetComponent<Image>();
			EyeGlasses.sprite = faceObjects.glasses;
			EyeGlasses.color = new Color(1f, 1f, 1f, 1f);
		}
	}

	/// <summary>
	/// Must run before any recording, because it resolves the animators, subtitle text, microphone
	/// image and skip button that later coroutines use.
	/// </summary>
	public void fakeStart(bool teacher, bool inAnime = false, bool exercise = false)
	{
		inExercise = exercise;
		token = PlayerPrefs.GetString("token");
		faceAnime = GetComponentInParent<Animator>();
		microAnime = transform.Find("Micro").GetComponent<Animator>();
		BotaoMicrofone = transform.Find("Micro").GetComponent<Image>();
		if (inExercise)
		{
			// Both modes use the txtError object as the subtitle. Only conversation mode hides it
			// and keeps it as txtExemploResposta, so SendAudio can show it after many attempts.
			GameObject txt = transform.Find("txtError").gameObject;
			exerciseExample = txt.GetComponent<Text>();
			exerciseExample.color = Color.black;
			setExerciseExample();
		}
		else
		{
			GameObject txt = transform.Find("txtError").gameObject;
			exerciseExample = txt.GetComponent<Text>();
			exerciseExample.color = Color.black;
			exerciseExample.text = "";
			txtExemploResposta = txt;
			txtExemploResposta.SetActive(false);
		}

		GameObject btnAvance = transform.Find("btnAvancar").gameObject;
		BotaoPularEtapa = btnAvance.GetComponent<Button>();
		BotaoPularEtapa.gameObject.SetActive(false);
		BotaoPularEtapa.onClick.AddListener(() => ProximaFrase());
		writeFile = GetComponent<WriteFile>();
		// A short automatic recording makes the server send its opening line.
		StartCoroutine(firstRequest());
	}

	/// <summary>
	/// Click handler for the skip button; it moves to the next phrase or step.
	/// </summary>
	private void ProximaFrase()
	{
		actualExercise++;
		// In exercises the dialogue ends once the index passes the last phrase; with 3 phrases,
		// reaching index 3 ends it. In conversation mode the flag keeps whatever value the server
		// gave.
		endConversation = inExercise ? actualExercise > exercisePhrase.Count - 1 : endConversation;
		if (inExercise && !endConversation)
		{
			QuestionsController.QTotal++;
			exerciseFirst = true;
			setExerciseExample();
		}
		if (!endConversation)
		{
			// Resetting Vezes and raising Ordem asks the server for the next step rather than
			// another attempt at the same one.
			CorpoRequisicao.Vezes = 0;
			CorpoRequisicao.Ordem++;
			StartCoroutine(firstRequest());
		}
		else
		{
			ExitConersation();
		}
	}

	/// <summary>
	/// Shows the target phrase up to its first '&lt;'. After more than four attempts, it shows what
	/// was understood and the audio text instead. If building the text throws, the raw phrase is
	/// shown.
	/// </summary>
	private void setExerciseExample()
	{
		if (actualExercise < exercisePhrase.Count)
		{
			try
			{
				if (CorpoRequisicao.Vezes > 4)
				{
					exerciseExample.text = "You said: " + respostaZoe.ZoeEntendeu + " - " + respostaZoe.TextoAudio;
				}
				else
				{
					exerciseExample.text = exercisePhrase[actualExercise].Split('<')[0];
				}
				exerciseExample.gameObject.SetActive(true);
			}
			catch
			{
				exerciseExample.text = exercisePhrase[actualExercise];
			}
		}
	}

	/// <summary>
	/// Stops with First set to true, so this automatic exchange does not mark Gravou.
	/// </summary>
	private IEnumerator firstRequest()
	{
		StartRecording();
		yield return new WaitForSecondsRealtime(0.5f);
		StopRecording(true);
	}

	/// <summary>
	/// An argument of 1 swaps back to SampleScene; any other value hides the exit panel.
	/// </summary>
	public void GoBack(int i)
	{
		if (i == 1)
		{
			SceneManager.LoadSceneAsync("SampleScene");
			SceneManager.UnloadSceneAsync("FaceConversation");
		}
		else
		{
			outObj.SetActive(false);
		}
	}

	public void OpenBack()
	{
		if (noInternet) GoBack(1);
		else outObj.SetActive(true);
	}

	/// <summary>
	/// The clip is cleared after Play, because syncCoroutineForRecord records and sends only while
	/// source.clip is null.
	/// </summary>
	private IEnumerator LoadAudioCor()
	{
		yield return StartCoroutine(writeFile.loadAudio("tempAudio.wav"));
		source.clip = writeFile.audioLoaded;
		source.Play();
		source.clip = null;
	}

	public void StartRecording()
	{
		Debug.Log("Aqui!!!");
		// clickedrecord keeps the loop in record running until StopRecording clears it.
		if (cansendAudio)
		{
			Debug.Log("PODE ENVIAR O AUDIO");
			clickedrecord = true;
			StartCoroutine(syncCoroutineForRecord());
		}
	}

	public void StopRecording(bool First = false)
	{
		if (cansendAudio && clickedrecord)
		{
			clickedrecord = false;
			ResetaLegenda();
			VezesRepetiu = 0;
			// stopNGoBack sets end, which finishes record, and blocks further sends until the
			// reply has played.
			StartCoroutine(stopNGoBack(2f));
			if(!First)Gravou = true;
		}
	}

	/// <summary>
	/// Raises end for Tempo seconds and then lowers it. cansendAudio stays false until something
	/// else sets it again.
	/// </summary>
	private IEnumerator stopNGoBack(float Tempo = 2f)
	{
		end = true;
		cansendAudio = false;
		yield return new WaitForSecondsRealtime(Tempo);
		end = false;
	}

	/// <summary>
	/// One turn of the dialogue. When gravar is false, as on the error paths, the existing WAV is
	/// resent without recording again.
	/// </summary>
	public IEnumerator syncCoroutineForRecord(bool gravar = true)
	{
		
		if (source.clip == null)
		{
			if (gravar) yield return StartCoroutine(record());

			Debug.Log("GRAVOU");
			microAnime.SetBool("Loading", true);
			yield return waitFrame;
			yield return StartCoroutine(SendAudio());
			Debug.Log("ENVIOU!");
			microAnime.SetBool("Loading", false);
		}

		// Waits frame by frame with a message while there is no network.
		while (Application.internetReachability == NetworkReachability.NotReachable)
		{
			exerciseExample.text = "No access from internet, seacrching network...";
			yield return waitFrame;
		}

		exerciseExample.text = "";
		if (inExercise) setExerciseExample();
		if (VezesErro == 0)
		{
			yield return new WaitForSecondsRealtime(0.3f);
			BotaoMicrofone.gameObject.SetActive(false);
			
			
			// The exchange is still marked first only if no reply with status 200 arrived, so the
			// opening request is repeated.
			if (inExercise && exerciseFirst)
			{
				cansendAudio = true;
				StartCoroutine(firstRequest());
			}
			else
			{
				if (!inExercise && !LegendaSetada)
				{
					if (respostaZoe.Legenda == 0) ResetaLegenda();
					else if (respostaZoe.Legenda == 1) SetarLegenda(respostaZoe.ExemploResposta);
					else if (respostaZoe.Legenda == 2) SetarLegenda(respostaZoe.TextoAudio);
				}
				source.Play();
				faceAnime.SetBool("Talking", true);
				// Talking lasts the clip length minus half a second, or the full length when the
				// server speaks next. For example, a 4 s clip animates for 3.5 s and is followed
				// by a 1 s pause.
				yield return new WaitForSecondsRealtime(clip.length - (respostaZoe.ProximoZoeTalking == 1 ? 0f : 0.5f));
				faceAnime.SetBool("Talking", false);
				yield return new WaitForSecondsRealtime(respostaZoe.ProximoZoeTalking == 1 ? 0 : 1);
				source.clip = null;
				cansendAudio = true;
			}
			if (endConversation)
			{
				ExitConersation();
				Gravou = false;
			}
			else
			{
				// If the server speaks again next, another turn is chained at once. Otherwise the
				// microphone is shown and a 7-second idle countdown starts.
				if(respostaZoe.ProximoZoeTalking == 1)
				{
					StartCoroutine(stopNGoBack(2f));
					StartCoroutine(syncCoroutineForRecord());
				}
				else
				{
					BotaoMicrofone.gameObject.SetActive(true);
					StartCoroutine(ContadorDeTempo(7));
				}
				Gravou = false;
			}
		}
		else if (VezesErro < 2)
		{
			// PRIMEIRA VEZ QUE DER ERRO na comunicação
			StartCoroutine(stopNGoBack(2f)); // Reseta variaveis de gravações
			StartCoroutine(syncCoroutineForRecord(false)); // Chama o SyncCoro dnv pra tentar denovo
		}
		else
		{
			// SE FICAR ERRANDO, vai reenviar pegar no seu ultimo lugar.
			SetarLegenda("Reconnecting to server...");
			// The error count is reset first so the resend starts from 0, and this coroutine waits
			// for that resend to finish.
			ResetaErro();
			yield return StartCoroutine(syncCoroutineForRecord(false));
		}
	}

	/// <summary>
	/// Checks once per second, for up to Tempo seconds, whether the user pressed record. If not, it
	/// replays the last reply and restarts the countdown, at most twice; the third timeout shows
	/// the example answer. With Tempo 7, replays come after about 7 s and then about 7 s after the
	/// first replay ends.
	/// </summary>
	public IEnumerator ContadorDeTempo(int Tempo)
	{
		int Seconds = 0;
		
		while(Seconds < Tempo && !clickedrecord)
		{
			yield return waitASecond;
			Seconds++;
		}
		if (!clickedrecord)
		{
			if(VezesRepetiu < 2)
			{
				VezesRepetiu++;
				source.clip = clip;
				source.Play();
				faceAnime.SetBool("Talking", true);
				yield return new WaitForSecondsRealtime(clip.length - (respostaZoe.ProximoZoeTalking == 1 ? 0f : 0.5f));
				faceAnime.SetBool("Talking", false);
				yield return new WaitForSecondsRealtime(respostaZoe.ProximoZoeTalking == 1 ? 0 : 1);
				source.clip = null;
				cansendAudio = true;
				StartCoroutine(ContadorDeTempo(7));
			}
			else
			{
				exerciseExample.text = respostaZoe.ExemploResposta;
				exerciseExample.gameObject.SetActive(true);
			}
		}
	}

	
	private void SetarLegenda(string Texto)
	{
		exerciseExample.text = Texto;
		exerciseExample.gameObject.SetActive(true);
	}

	private void ResetaLegenda()
	{
		exerciseExample.text = "";
		exerciseExample.gameObject.SetActive(false);
	}

	private void ResetaErro()
	{
		VezesErro = 0;
		Erro = "";
	}

	/// <summary>
	/// Posts the given text as the message with Vezes and Ordem reset to 0, then loads the reply
	/// clip and image. Request errors are shown in txtError.
	/// </summary>
	private IEnumerator fakeAudioSend(string texto)
	{
		string path = Application.persistentDataPath + "/tempAudio.wav";
		WWWForm form = new WWWForm();
		CorpoRequisicao.Modo = inExercise ? Convert.ToInt32(TipoConversacao.ExercicioPronuncia) : Convert.ToInt32(TipoConversacao.ConversacaoDirigida);
		CorpoRequisicao.Vezes = 0;
		CorpoRequisicao.Ordem = 0;
		CorpoRequisicao.Matricula = Convert.ToInt32(ReadingFile.idmatricula);
		CorpoRequisicao.IDUnidade = Convert.ToInt32(ReadingFile.idUnit);
		CorpoRequisicao.Arquivo = writeFile.getAudioFile("file://" + path).bytes;
		CorpoRequisicao.Mensagem = texto;

		form.AddField("Modo", CorpoRequisicao.Modo);
		form.AddField("Vezes", CorpoRequisicao.Vezes);
		form.AddField("ChatTimeID", CorpoRequisicao.ChatTimeID);
		form.AddField("Ordem", CorpoRequisicao.Ordem);
		form.AddField("Matricula", CorpoRequisicao.Matricula);
		form.AddField("IDUnidade", CorpoRequisicao.IDUnidade);
		form.AddField("IDAula", CorpoRequisicao.IDAula);
		form.AddField("IDExercicio", CorpoRequisicao.IDExercicio);
		form.AddBinaryData("Arquivo", CorpoRequisicao.Arquivo);
		form.AddField("Mensagem", CorpoRequisicao.Mensagem);

		using (UnityWebRequest www = UnityWebRequest.Post(route + "/api/chattime/recognizeAudio/YOUR_API_KEY", form))
		{
			www.downloadHandler = new DownloadHandlerBuffer();
			yield return www.SendWebRequest();
			if (www.isNetworkError || www.isHttpError)
			{
				Debug.Log(www.error);
				Debug.Log(www.downloadHandler.text);
				ErrorFind(www.error);
			}
			else
			{				
				if (source == null) source = GameObject.Find("Audio Source").GetComponent<AudioSource>();
				string Json = www.downloadHandler.text;
				Answer answer = JsonUtility.FromJson<Answer>(Json);
				Debug.Log(Json);
				if (answer.status == 200)
				{
					StartCoroutine(SetImage(answer.img));
					using (WWW wwwclip = new WWW(FormatAudio(answer.url_audio)))
					{
						yield return wwwclip;
						clip = wwwclip.GetAudioClip();
						clip.name = "Answer";
						source.clip = clip;
					}
				}
			}
		}
	}

	private IEnumerator SendAudio()
	{
		Debug.Log("Send Audio Called");
		string path = Application.persistentDataPath + "/tempAudio.wav";
		bool existPath = false;
		// Polls every frame until the WAV exists, so the file is not read before record has
		// written it.
		while (!existPath)
		{
			if (!System.IO.File.Exists(path))
			{
				yield return waitFrame;
			}
			else
			{
				existPath = true;
			}
		}
		WWWForm form = new WWWForm();
		CorpoRequisicao.Modo = inExercise ? Convert.ToInt32(TipoConversacao.ExercicioPronuncia) : Convert.ToInt32(TipoConversacao.ConversacaoDirigida);
		CorpoRequisicao.Arquivo = writeFile.getAudioFile("file://" + path).bytes;

		// A phrase or intent is sent only on the first exchange; follow-up attempts send an empty
		// message.
		if (inExercise)
		{
			if (exerciseFirst)
			{
				string Frase = exercisePhrase[actualExercise];
				try
				{
					Frase = exercisePhrase[actualExercise].Split('<')[0];
				}catch { }				
				CorpoRequisicao.Mensagem = Frase;
			}
			else
			{
				CorpoRequisicao.Mensagem = "";
			}
		}
		else
		{
			if (firstTime)
			{
				yield return StartCoroutine(getIntent());
				CorpoRequisicao.Mensagem = intent;
			}
			else
			{
				CorpoRequisicao.Mensagem = "";
			}
		}

		form.AddField("Modo", CorpoRequisicao.Modo);
		form.AddField("Seq", CorpoRequisicao.Seq);
		form.AddField("Vezes", CorpoRequisicao.Vezes);
		form.AddField("ChatTimeID", CorpoRequisicao.ChatTimeID);
		form.AddField("Ordem", CorpoRequisicao.Ordem);
		form.AddField("Matricula", CorpoRequisicao.Matricula);
		form.AddField("IDUnidade", CorpoRequisicao.IDUnidade);
		form.AddField("IDAula", CorpoRequisicao.IDAula);
		form.AddField("IDExercicio", CorpoRequisicao.IDExercicio);
		form.AddBinaryData("Arquivo", CorpoRequisicao.Arquivo);
		form.AddField("Mensagem", CorpoRequisicao.Mensagem);
		string URL = route + "/api/chattime/recognizeAudio/YOUR_API_KEY";

		using (UnityWebRequest www = UnityWebRequest.Post(URL, form))
		{
			www.timeout = 10;
			www.downloadHandler = new DownloadHandlerBuffer();
			yield return www.SendWebRequest();
			if (www.isNetworkError || www.isHttpError)
			{
				Debug.Log(www.error);
				Debug.Log(www.downloadHandler.text);
				// The failure is only counted here; syncCoroutineForRecord decides whether to
				// retry.
				VezesErro++;
				Erro = www.error;
			}
			else
			{
				ResetaErro();
				if (source == null) source = GameObject.Find("Audio Source").GetComponent<AudioSource>();
				string Json = www.downloadHandler.text;
				Answer answer = JsonUtility.FromJson<Answer>(Json);

				
				respostaZoe = answer;
				if (answer.status == 200)
				{
					// Writing the server's counters back keeps the next post on the same step and
					// attempt sequence.
					CorpoRequisicao.Vezes = answer.Vezes;
					CorpoRequisicao.Ordem = answer.Ordem;
					CorpoRequisicao.Seq = answer.Seq;
					exemploResposta = answer.ExemploResposta;
					endConversation = answer.Final;
					exerciseExample.text = exemploResposta;
					// Attempt thresholds: above 4 shows the skip button and what was heard; 3 or 4
					// in conversation shows the subtitle; 0 or a final reply hides it and updates
					// the image. For example, Vezes 5 reveals the skip button.
					if (CorpoRequisicao.Vezes > 4)
					{
						BotaoPularEtapa.gameObject.SetActive(true);
						if (!inExercise)
						{
							txtExemploResposta.SetActive(true);
						}
						exerciseExample.text = "You said: " + answer.ZoeEntendeu + " - " + answer.TextoAudio;
						LegendaSetada = true;
					}
					else if (CorpoRequisicao.Vezes > 2 && !inExercise)
					{
						exemploResposta = answer.TextoAudio;
						exerciseExample.gameObject.SetActive(true);
						LegendaSetada = true;
					}
					else if (CorpoRequisicao.Vezes == 0 || endConversation)
					{
						if (!inExercise)
						{
							exerciseExample.gameObject.SetActive(false);
							LegendaSetada = false;
						}
						BotaoPularEtapa.gameObject.SetActive(false);
						StartCoroutine(SetImage(answer.img));
					}

					if (firstTime)
					{
						fixedUltimoIntent = ultimoIntent;
						firstTime = false;
					}

					using (WWW wwwclip = new WWW(FormatAudio(answer.url_audio)))
					{
						yield return wwwclip;
						// The reply audio is decoded as WAV, and source.clip is set so the next
						// turn waits until it has played.
						clip = wwwclip.GetAudioClip(false, false, AudioType.WAV);
						clip.name = "Answer";
						source.clip = clip;
					}

					// A validated answer after the first exchange moves to the next phrase and
					// counts it as correct and answered.
					if (inExercise)
					{
						if (answer.Validou && !exerciseFirst)
						{
							actualExercise++;
							QuestionsController.QAcertos++;
							QuestionsController.QTotal++;
							StartCoroutine(SetImage(answer.img));
						}
						else if (exerciseFirst)
						{
							exerciseFirst = false;
						}
						setExerciseExample();
					}
				}
			}
		}
	}

	/// <summary>
	/// Logs the URL and returns it unchanged.
	/// </summary>
	private string FormatAudio(string urlAudio)
	{
		Debug.Log("Reformated Audio");
		Debug.Log(urlAudio);
		return urlAudio;
	}

	/// <summary>
	/// Inside an animation, AnimeControl ends the conversation. Otherwise the shown image is
	/// destroyed and GeneralScript is told to allow and perform the advance.
	/// </summary>
	private void ExitConersation()
	{
		if (inAnime)
		{
			AnimeControl animeControl = GetComponentInParent<AnimeControl>();
			animeControl.endConversation();
		}
		else
		{
			Destroy(transform.Find("ImgShow").gameObject);
			GeneralScript general = GeneralScript.instance;
			general.LiberarAvanco(true);
			general.Avancar();
		}
	}

	/// <summary>
	/// An empty URL clears the image flag. Otherwise the image is downloaded and turned into a
	/// sprite of full texture size with its pivot at (0,0).
	/// </summary>
	private IEnumerator SetImage(string url)
	{
		if (url.Length > 0)
		{
			faceAnime.SetBool("img", true);
			Image imgShow = GameObject.Find("ImgQuestion").GetComponent<Image>();
			WWW wwwImg = new WWW(url);
			yield return wwwImg;
			imgShow.sprite = Sprite.Create(wwwImg.texture, new Rect(0, 0, wwwImg.texture.width, wwwImg.texture.height), new Vector2());
		}
		else
		{
			faceAnime.SetBool("img", false);
		}
	}

	/// <summary>
	/// Sends the token URL-escaped in a header. On status 200 it takes the first response's
	/// reqIntent; on failure intent keeps its previous value.
	/// </summary>
	private IEnumerator getIntent()
	{
		string url = route + "/api/alexa/getFirstIntentofTree/" + conversationtree;
		using (UnityWebRequest www = UnityWebRequest.Get(url))
		{
			www.downloadHandler = new DownloadHandlerBuffer();
			www.SetRequestHeader("token", System.Uri.EscapeDataString(token));
			yield return www.SendWebRequest();
			Debug.Log(www.downloadHandler.text);
			if (www.isHttpError || www.isNetworkError)
			{
				Debug.LogError(www.error);
			}
			else
			{
				string Json = www.downloadHandler.text;
				Intent thisIntent = JsonUtility.FromJson<Intent>(Json);
				if (thisIntent.status == 200)
				{
					intent = thisIntent.response[0].reqIntent;
				}
			}
		}
	}

	private void ErrorFind(string textToPass)
	{
		Text textErro = GameObject.Find("txtError").GetComponent<Text>();
		textErro.gameObject.SetActive(true);
		textErro.text = textToPass;
	}

	/// <summary>
	/// Fields posted as the form. Matricula and IDUnidade are read when an instance is created, and
	/// SendAudio overwrites Modo, Arquivo and Mensagem on every send.
	/// </summary>
	public class BodyReq
	{
		public int Modo;

		public int Seq = 0;

		public int Vezes = 0;

		public int ChatTimeID;

		public int Ordem = 0;

		public int Matricula = Convert.ToInt32(ReadingFile.idmatricula);

		public int IDUnidade = Convert.ToInt32(ReadingFile.idUnit);

		public int IDAula;

		public int IDExercicio;

		public byte[] Arquivo;

		public string Mensagem = "";
	}

	/// <summary>
	/// Parsed reply. Vezes counts attempts, Final ends the dialogue, ProximoZoeTalking 1 means the
	/// server speaks again without waiting, and Legenda 0, 1 or 2 selects no subtitle, the example
	/// answer or the audio text.
	/// </summary>
	public class Answer
	{
		public int status;

		public string url_audio;
		public string TextoAudio;

		public int Vezes;

		public string ExemploResposta;

		public bool Final;

		public double Coerencia;

		public bool Validou;

		public string ZoeEntendeu;

		public int Ordem;

		public int ZoeTalking;
		public int ProximoZoeTalking;
		public int Legenda;
		public int Modo;
		public int Seq;

		public string img;
	}

	public class BypassCertificate : CertificateHandler
	{
		protected override bool ValidateCertificate(byte[] certificateData)
		{
			return new X509Certificate2(certificateData).Verify();
		}
	}


	/// <summary>
	/// Records in non-looping 10-second, 24 kHz mono segments until end is raised or clickedrecord
	/// is cleared. It joins them into one clip and writes it as the temporary WAV.
	/// </summary>
	private IEnumerator record()
	{
		end = false;
		int micToUse = ReadingFile.instance.CheckMicro();
		int frequency = 24000;
		yield return new WaitForSecondsRealtime(0.1f);

		List<AudioClip> clips = new List<AudioClip>();
		//Start recording.
		clips.Add(Microphone.Start(Microphone.devices[micToUse], false, 10, frequency));
		float timeRecording = 0;
		while (!end && clickedrecord)
		{
			// Frame time is summed, so after 10 s a new segment replaces the full one.
			timeRecording += Time.deltaTime;
			if (timeRecording >= 10f)
			{
				Microphone.End(Microphone.devices[micToUse]);
				clips.Add(Microphone.Start(Microphone.devices[micToUse], false, 10, frequency));
				timeRecording = 0;
			}
			yield return waitFrame;
		}
		//End recording
		Microphone.End(Microphone.devices[micToUse]);
		int samplerate = 24000;

		// Number of samples actually recorded in the last segment; for example, 3.5 s gives 84000.
		float startIndex = timeRecording * samplerate;

		AudioClip clipMicro;
		if (clips.Count > 0)
		{
			// Full earlier segments plus the partial last one; at 13 s this is 240000 + 72000 =
			// 312000 samples.
			int lenghtAudio = samplerate * 10 * (clips.Count - 1) + (int)startIndex;
			if (lenghtAudio > 0)
			{
				clipMicro = AudioClip.Create("Merge", lenghtAudio, 1, samplerate, false);
			}
			else
			{
				clipMicro = AudioClip.Create("Merge", samplerate, 1, samplerate, false);
			}
		}
		else
		{
			clipMicro = AudioClip.Create("Merge", samplerate, 1, samplerate, false);
		}

		if (clips.Count > 0)
		{
			List<float> clipsMerged = new List<float>();
			// The merged data starts with one silent sample before the segments.
			clipsMerged.Add(0f);
			for(int i = 0; i < clips.Count; i++)
			{
				float[] samples = new float[clips[i].samples * clips[i].channels];
				clips[i].GetData(samples, 0);
				if (i == clips.Count - 1)
				{
					List<float> sampList = new List<float>();
					sampList.AddRange(samples);

					// 240000 is one full segment (24000 × 10); removing from startIndex to the end
					// drops the unrecorded tail.
					int countIndex = 240000 - (int)startIndex;

					sampList.RemoveRange((int)startIndex, countIndex);
					clipsMerged.AddRange(sampList);
				}
				else
				{
					clipsMerged.AddRange(samples);
				}
			}

			clipMicro.SetData(clipsMerged.ToArray(), 0);
		}
		

		// The old file is deleted first, so SendAudio's existence check waits for the new
		// recording.
		if (System.IO.File.Exists(Application.persistentDataPath + "/tempAudio.wav"))
		{
			System.IO.File.Delete(Application.persistentDataPath + "/tempAudio.wav");
		}
		writeFile.CreateAudio(clipMicro);
	}

	
	/// <summary>
	/// JSON shape of the first-intent reply; getIntent uses only the first entry.
	/// </summary>
	[System.Serializable]
	public class Intent
	{
		public int status;
		public ResponseIntent[] response;
	}

	[System.Serializable]
	public class ResponseIntent
	{
		public string reqIntent;
	}

	/// <summary>
	/// The numeric values are sent as Modo; only ConversacaoDirigida and ExercicioPronuncia are
	/// selected here.
	/// </summary>
	[System.Serializable]
	public enum TipoConversacao
	{
		ConversacaoLivre = 0,
		ConversacaoDirigida = 1,
		ModoConfiguracao = 2,
		ExercicioPronuncia = 3,
		ModoRepeticao = 4
	}
}
