/*
 * Runs the opening conversation of a stage. SetInformations starts a coroutine that fetches the
 * conversation steps and the feelings list from the API, builds lookup tables of character sprites
 * and video paths, and then hands off to ShowInfo. ShowPhraseActual shows one step per mouse
 * click: a transition video with a timed wait, or a phrase typed letter by letter with its font,
 * balloon, character sprites and audio. FraseAtual is the shared cursor into ListaConversacao. The
 * images and videos lists are the caches searched by key. After the last step FimDialogo plays the
 * end animation and releases progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.Video;
using Assets.Scripts;

/// <summary>
/// 
/// Classe responsavel pelas Conversas de inicio da fase
/// 
/// </summary>
public class ChConversations_Controller : MonoBehaviour
{

    /// <summary>
    /// Matches the JSON body of the conversation request. JsonUtility fills public fields by name,
    /// so field names must equal the JSON keys. ListaConversacao receives response only when status
    /// is 200.
    /// </summary>
    [Serializable]
    public class ConversationResponse
    {
        public int status;
        public string error;
        public ConversationModel[] response;
    }

    /// <summary>
    /// 
    /// --Classe de conversa--
    /// 
    /// Classe com os dados da conversa 
    /// 
    /// </summary>
    [Serializable]
    public class ConversationModel
    {
        /// <summary>
        /// Each array element is one step, shown in array order. MontarResources takes
        /// backgroundExt and the two character ids from element 0 only, so sprites are built just
        /// for those two characters.
        /// </summary>
        public int idcharactersConversation;
        /// <summary>
        /// Seconds that a transition step waits, in real time, before waiting for a click.
        /// </summary>
        public int seconds;
        /// <summary>
        /// Each letter of the phrase waits speed/3 seconds in real time.
        /// </summary>
        public float speed;
        public string description;
        
        public int idcharacters_1;
        public string character_1;
        public int idcharacters_2;
        public string character_2;

        public int idcharactersBackground;
        public string background;
        public string backgroundExt;

        //cores
        public int idcharactersFonts;
        public string font;
        public int fontSize;
        /// <summary>
        /// Parsed by strToColor as "R,G,B,A" with parts from 0 to 255. Its alpha is then forced to
        /// 1.
        /// </summary>
        public string fontColor;

        // frases
        public int idcharactersPhrases;
        /// <summary>
        /// A value of 1 mirrors the balloon through VerificaLadoBalao. Any other value keeps the
        /// default side.
        /// </summary>
        public int charactertalking;

        //baloes
        public int idcharactersBaloons;
        public string baloon;
        /// <summary>
        /// Only ".png" and ".svg" load a new balloon sprite. Any other value keeps the previous
        /// sprite.
        /// </summary>
        public string baloonExt;

        public string phrase;
        /// <summary>
        /// Compared with the previous step's value to decide whether character 1's sprite is
        /// swapped.
        /// </summary>
        public int idcharactersFeelings_1;
        public string characterFeeling_1;
        public int idcharactersFeelings_2;
        public string characterFeeling_2;
        public bool sintetizevoice;
        public int idcharactersVoices;
        public string voicebane;
        public string voice;


        /// <summary>
        /// A value greater than 0 makes the step a transition: the video keyed "Ts-&lt;id&gt;"
        /// plays and no phrase is shown.
        /// </summary>
        public int idcharactersTransitions;
        public string transition;
        public string transitionExt;

        public int ordem;

    }


    /// <summary>
    /// 
    /// --Classe de Sentimentos--
    /// 
    /// Classe necessaria para receber a Lista de sentimentos
    /// 
    /// </summary>
    [Serializable]
    public class FeelingsResponse
    {
        public int status;
        public string error;
        /// <summary>
        /// Copied into ListaFeelings only on status 200. Each entry leads to two sprite downloads
        /// in MontarResources.
        /// </summary>
        public List<FeelingsModel> response;
    }


    /// <summary>
    /// Necessaria em conjunto a classe  FeelingsResponse
    /// </summary>
    [Serializable]
    public class FeelingsModel
    {
        public int idcharactersFeelings;
        public string description;
    }


    [Serializable]
    public class Phrases
    {
        public int status;
        public PhrasesResponse[] response;
    }

    /// <summary>
    /// 
    /// --- Classe das frases ---
    /// 
    /// </summary>
    [Serializable]
    public class PhrasesResponse
    {
        public string phrase;
        public string firstCharacterFeeling;
        public string secondCharacterFeeling;
        public int characterTalking;
    }

    /// <summary>
    /// Maps a lookup key ("fundo" or "Ts-&lt;id&gt;") to a local video file path. This class is
    /// filled only at runtime.
    /// </summary>
    public class VideoCv{
        public string nameCaller;
        public string path;
    }

    private int idCharactersConversation = 0;
    /// <summary>
    /// Used to build the audio file name of each step, "FileAudio_&lt;index&gt;.mp3".
    /// </summary>
    private string AudioExt = ".mp3";
    private string CharacterExt = ".png";
    /// <summary>
    /// Copied from ApiClass.instance in GetInfoCor before either request builds its URL.
    /// </summary>
    private string route;

    public static ChConversations_Controller instance;

    //resources
    public List<VideoCv> videos;
    [Serializable]
    public class ImagesCaller
    {
        /// <summary>
        /// A key in the form "Ch-&lt;character id&gt;_&lt;feeling id&gt;", e.g. "Ch-3_5".
        /// </summary>
        public string caller;
        public Sprite sprite;
    }
    public List<ImagesCaller> images;

    /// <summary>
    /// Index of the step being shown. ShowInfo resets it to 0, and ShowPhraseActual increments it
    /// once per step.
    /// </summary>
    private int FraseAtual = 0;

    private Text txtMensagens;
    public ConversationModel[] ListaConversacao;
    public List<FeelingsModel> ListaFeelings;

    public AudioSource source;
    private WriteFile writeFile;
    private VideoPlayer playerFundo;

    public Image playerChar1;
    public Image playerChar2;
    private Image imgBalao;

    private Animator thisAnime;

    public Transform trClique;

    /// <summary>
    /// 
    /// Passar a conversa desejada, e seta informações iniciais
    /// 
    /// </summary>
    /// <param name="idcharactersConversation"> id da converssa a ser pesquisada</param>
    public void SetInformations(int idcharactersConversation)
    {
        // Sets the static instance and creates a new videos list on every call, so a later call
        // starts a fresh lookup table.
        instance = this;
        videos = new List<VideoCv>();

        writeFile = new WriteFile();

        this.idCharactersConversation = idcharactersConversation;
        
        // Everything after this point runs asynchronously. The screen is not set up until both
        // requests and all downloads finish.
        StartCoroutine(GetInfoCor());
    }

    //Pega as informações
    IEnumerator GetInfoCor()
    {
        ApiClass api = ApiClass.instance;
        route = api.route;
        thisAnime = GetComponent<Animator>();

        // The two requests run one after the other. If either one left its list null or empty, the
        // check below stops the setup before any resources or UI are touched.
        yield return StartCoroutine(GetConversationDetails());
        yield return StartCoroutine(GetAllFeelings());
        if (ListaConversacao == null || ListaConversacao.Length == 0 || ListaFeelings == null) yield break;
        yield return StartCoroutine(MontarResources());

        ShowInfo();
    }
    IEnumerator AddImage(string caller,string path) {
        ImagesCaller img = new ImagesCaller();
        img.caller = caller;
        string url = "http://" + ReadingFile.iploc + "/dorreDorResources/characters/"+path;
        WWW www =  new WWW(url);
        yield return www;
        img.sprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0));
        // MontarResources yields on each AddImage, so entries are appended in loop order.
        images.Add(img);
    }
    private VideoCv MontarVideo(string NomeArquivo,string Caminho)
    {
        VideoCv v = new VideoCv();
        v.nameCaller = NomeArquivo;
        v.path = Caminho;
        return v;
    }
    /// <summary>
    /// Builds the lookup tables read later: one "fundo" video, two sprites per feeling, and one
    /// "Ts-&lt;id&gt;" video path per step.
    /// </summary>
    IEnumerator MontarResources()
    {
        ApiClass api = ApiClass.instance;
        images = new List<ImagesCaller>();
        //Fundo
        string NomeFundo = "fundo";
        string ExtFundo = ListaConversacao[0].backgroundExt;
        // The background path is persistentDataPath + "/fundo" + the backgroundExt of step 0.
        videos.Add(MontarVideo(NomeFundo, (Application.persistentDataPath+"/"+NomeFundo+ExtFundo)));

        //Imagens Personagens
        for(int i = 0; i < ListaFeelings.Count; i++)
        {
            // For character 3 and feeling 5 this gives the name "Ch-3_5". Removing "Ch-" and
            // adding ".png" then gives the file "3_5.png".
            string name = "Ch-"+ListaConversacao[0].idcharacters_1 + "_" + ListaFeelings[i].idcharactersFeelings;            
            string pathtolook = name.Replace("Ch-","") + CharacterExt;
            // Each download is awaited, so N feelings cost 2N requests made one after another.
            yield return StartCoroutine(AddImage(name,pathtolook));
            
            string name2 = "Ch-" + ListaConversacao[0].idcharacters_2 + "_" + ListaFeelings[i].idcharactersFeelings;
            string pathtolook2 = name2.Replace("Ch-", "") + CharacterExt;
            yield return StartCoroutine(AddImage(name2, pathtolook2));


        }
        //Audios
        for (int i = 0; i < ListaConversacao.Length; i++)
        {
            string Ext = AudioExt;
            string NomeArq = "FileAudio_" + i + Ext;
        }
        //Balões
        for (int i = 0; i < ListaConversacao.Length; i++)
        {
            string Ext = ListaConversacao[i].baloonExt;
            string NomeArq = "FileImage_Bl-" + ListaConversacao[i].idcharactersBaloons + Ext;

        }
        //Transições
        for (int i = 0; i < ListaConversacao.Length; i++)
        {
            string Ext = ListaConversacao[i].transitionExt;
            string src = "transitions/" +ListaConversacao[i].idcharactersTransitions +Ext;

            string name = "Ts-"+ListaConversacao[i].idcharactersTransitions;                
            // One entry is added per step, including steps whose id is 0. getVideoByCaller returns
            // the first match, so a repeated id resolves to the first path added. For example, id
            // 4 gives the key "Ts-4" and the path <persistentDataPath>/videoFileTs-4<ext>.
            videos.Add(MontarVideo(name, Application.persistentDataPath + "/videoFile" + name + Ext));
            
        }
    }


    /// <summary>
    /// Responsavel por setar as informações na tela
    /// </summary>
    private void ShowInfo()
    {
        //Fundo
        playerFundo = transform.Find("FundoVideo").GetComponent<VideoPlayer>();
        // getVideoByCaller returns "" when no "fundo" entry exists.
        playerFundo.url = getVideoByCaller("fundo");
        playerFundo.Play();
        transform.Find("Fundo").gameObject.SetActive(false);

        // Balao
        txtMensagens = transform.Find("Balao").transform.Find("Mensagem").GetComponent<Text>();
        imgBalao = transform.Find("Balao").GetComponent<Image>();
        FraseAtual = 0;


        int count = transform.childCount;
        // Destroys whichever child is last in hierarchy order. Destroy takes effect at the end of
        // the frame.
        GameObject primeira = transform.GetChild(count - 1).gameObject;
        Destroy(primeira);

        // Starts the first step. After that, each step starts the next one itself.
        ProximaFrase();
    }

    /// <summary>
    /// 
    /// Responsavel por passar para a proxima frase
    /// Pemissite que um personagem fale de cima do outro
    /// 
    /// </summary>
    private void ProximaFrase()
    {
        // Each step runs in its own coroutine, started from the end of the previous step's
        // coroutine.
        StartCoroutine(ShowPhraseActual());
    }

    /// <summary>
    /// 
    /// Esse cara mesmo (ShowPhraseActual())
    /// Essa corrotina ele que printa na tela o que for necessario ele muda de fase e fica tudo
    /// 
    /// </summary>
    IEnumerator ShowPhraseActual()
    {
        
        // Clears the previous phrase before either branch runs.
        txtMensagens.text = "";
        // fade out

        if (ListaConversacao[FraseAtual].idcharactersTransitions > 0)
        {
            // A transition step hides the dialogue through the animator's "show" flag, swaps the
            // background video, and waits the step's seconds in real time.
            thisAnime.SetBool("show", false);    
            playerFundo.url = getVideoByCaller("Ts-"+ListaConversacao[FraseAtual].idcharactersTransitions);
            playerFundo.Play();
            yield return new WaitForSecondsRealtime(ListaConversacao[FraseAtual].seconds);
        }
        else
        {
            thisAnime.SetBool("show", true);

            //se teve transicao antes
            if (FraseAtual > 0 && ListaConversacao[FraseAtual - 1].idcharactersTransitions > 0)
            {
                playerFundo.url = getVideoByCaller("fundo");
                playerFundo.Play();
            }

            //define fonte
            Color fontColor = strToColor(ListaConversacao[FraseAtual].fontColor);
            // Alpha is forced to 1, so a failed parse returning (0,0,0,0) still shows opaque black
            // text.
            fontColor.a = 1;
            txtMensagens.color = fontColor;
            FontManager fm = new FontManager();
            txtMensagens.font = fm.GetFontFromOS(ListaConversacao[FraseAtual].font,ListaConversacao[FraseAtual].fontSize);

            if (ListaConversacao[FraseAtual].baloonExt == ".png")
            {        
                // Both extensions go through ReadingFile.LoadPNG using the same path scheme:
                // persistentDataPath + "/FileImage_Bl-<balloon id><ext>".
                Texture2D texture = ReadingFile.LoadPNG(Application.persistentDataPath + "/FileImage_Bl-" + ListaConversacao[FraseAtual].idcharactersBaloons + ListaConversacao[FraseAtual].baloonExt);
                imgBalao.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
            }else if (ListaConversacao[FraseAtual].baloonExt == ".svg")
            {
                Texture2D texture = ReadingFile.LoadPNG(Application.persistentDataPath + "/FileImage_Bl-" + ListaConversacao[FraseAtual].idcharactersBaloons + ListaConversacao[FraseAtual].baloonExt);
                imgBalao.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
            }

            VerificaLadoBalao();
            // A white tint shows the balloon texture unaltered.
            imgBalao.color = Color.white;


            //verifica se alterou o sentimento do personagem 1
            if ((FraseAtual == 0 && ListaConversacao[FraseAtual].idcharactersTransitions == 0 ) ||
                (FraseAtual > 0 && ListaConversacao[FraseAtual].idcharactersTransitions == 0 && ListaConversacao[FraseAtual - 1].idcharactersFeelings_1 != ListaConversacao[FraseAtual].idcharactersFeelings_1))
            {
                playerChar1.sprite = getSpriteByCaller("Ch-"+ListaConversacao[FraseAtual].idcharacters_1 + "_" + ListaConversacao[FraseAtual].idcharactersFeelings_1);
            }

            //verifica se alterou o sentimento do personagem 2
            if ((FraseAtual == 0 && ListaConversacao[FraseAtual].idcharactersTransitions == 0 ) ||
                (FraseAtual > 0 && ListaConversacao[FraseAtual].idcharactersTransitions == 0 && ListaConversacao[FraseAtual - 1].idcharactersFeelings_2 != ListaConversacao[FraseAtual].idcharactersFeelings_2))
            {
               playerChar2.sprite = getSpriteByCaller("Ch-"+ListaConversacao[FraseAtual].idcharacters_2 + "_" + ListaConversacao[FraseAtual].idcharactersFeelings_2);
            }

            //Faz reproduzir o audio em outra corrotina
            StartCoroutine(ReproduzirAudio("FileAudio_"+ FraseAtual + AudioExt));

            //Texto
            for (int i = 0; i < ListaConversacao[FraseAtual].phrase.Length; i++)
            {
                String frase = ListaConversacao[FraseAtual].phrase;
                frase = frase.Remove(i);
                txtMensagens.text = frase;
                yield return new WaitForSecondsRealtime(ListaConversacao[FraseAtual].speed / 3);
            }

            txtMensagens.text = ListaConversacao[FraseAtual].phrase;

        }

        // Incremented before the click wait, so FraseAtual already points at the next step while
        // waiting.
        FraseAtual++;

        // Waits first for any held button to be released, then for a new press, so one long press
        // cannot skip several steps.
        while (Input.GetMouseButton(0))
        {
            yield return new WaitForEndOfFrame();
        }
        while (!Input.GetMouseButton(0))
        {
            yield return new WaitForEndOfFrame();
        }

        // Moves on to the next step, or ends the conversation after the last one.
        if (FraseAtual < ListaConversacao.Length)
        {
            ProximaFrase();
        }
        else
        {
            StartCoroutine(FimDialogo());
        }
    }

    /// <summary>
    /// 
    /// Essa funçao que faz o balao atualizar em relaçao a quem esta falando, feita para padronizar as minhas coisas
    /// 
    /// </summary>
    private void VerificaLadoBalao()
    {
        // When talker 1 speaks, the balloon is mirrored on x. The text, as the balloon's child, is
        // mirrored again so it reads normally, and it is aligned upper right.
        if (ListaConversacao[FraseAtual].charactertalking == 1)
        {
            imgBalao.transform.localScale = new Vector3(-1, 1, 1);
            txtMensagens.transform.localScale = new Vector3(-1, 1, 1);
            trClique.transform.localScale = new Vector3(-1, 1, 1);
            txtMensagens.alignment = TextAnchor.UpperRight;

        }
        else
        {
            imgBalao.transform.localScale = new Vector3(1, 1, 1);
            txtMensagens.transform.localScale = new Vector3(1, 1, 1);
            trClique.transform.localScale = new Vector3(1, 1, 1);
            txtMensagens.alignment = TextAnchor.UpperLeft;
        }
    }

    /// <summary>
    /// 
    /// Responsavel play em cima do audio
    /// 
    /// </summary>
    /// <param name="NomeArquivo">Nome do audio para ser pesquisado e size nescessario baixado e salvo na pasta placa</param>
    IEnumerator ReproduzirAudio(string NomeArquivo)
    {
        // loadAudio leaves the clip in writeFile.audioLoaded, which is read only after loadAudio
        // finishes.
        yield return StartCoroutine(writeFile.loadAudio(NomeArquivo));
        source.clip = writeFile.audioLoaded;
        source.Play();
    }


    //--- RECURSOS COMUNS ---
    private Sprite getSpriteByCaller(string caller)
    {
        // Linear search that returns the first sprite with a matching key, or null if none
        // matches.
        foreach(ImagesCaller img in images)
        {
            if (img.caller == caller) {
                Debug.Log("Sprite Reacher");
                return img.sprite;
            }
        }
        return null;
    }
    private string getVideoByCaller(string nameCaller)
    {
        foreach (VideoCv v in videos)
        {
            if (v.nameCaller == nameCaller)
            {
                return v.path;
            }
        }
        // Returns an empty string when no key matches. Callers assign the result to the
        // VideoPlayer url.
        return "";
    }
    /// <summary>
    /// 
    /// Responsavel em realizar request do primeiro Json
    /// 
    /// </summary>
    IEnumerator GetConversationDetails()
    {
        // The route plus the conversation id, e.g. ".../getCharConvDetails/12".
        string url = route + "/api/characters/getCharConvDetails/" + idCharactersConversation;

        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            // BypassCertificate accepts the server certificate only when X509Certificate2.Verify
            // succeeds.
            www.certificateHandler = new BypassCertificate();

            www.downloadHandler = new DownloadHandlerBuffer();
            // The token stored in PlayerPrefs is URI-escaped and sent in a "token" header.
            www.SetRequestHeader("token", Uri.EscapeUriString(PlayerPrefs.GetString("token")));

            yield return www.SendWebRequest();

            // On failure only an error is logged. ListaConversacao keeps its previous value, which
            // GetInfoCor then checks.
            if (www.isNetworkError ||
                www.isHttpError)
            {
                Debug.LogError("Erro de Conexão");             
            }
            else
            {
                string Json = www.downloadHandler.text;
                ConversationResponse conversation = JsonUtility.FromJson<ConversationResponse>(Json);

                Debug.Log(Json);
                // A status other than 200 in the body also leaves the list unchanged.
                if (conversation.status == 200)
                {
                    ListaConversacao = conversation.response;
                }

            }
        }
    }

    /// <summary>
    /// 
    ///  Responsavel em realizar request do segundo Json
    ///  
    /// </summary>
    IEnumerator GetAllFeelings()
    {
        // Same request pattern as GetConversationDetails, but without an id.
        string url = route + "/api/characters/getAllFeelings";

        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            www.certificateHandler = new BypassCertificate();

            www.downloadHandler = new DownloadHandlerBuffer();
            www.SetRequestHeader("token", Uri.EscapeUriString(PlayerPrefs.GetString("token")));

            yield return www.SendWebRequest();

            if (www.isNetworkError ||
                www.isHttpError)
            {
                Debug.LogError("Erro de Conexão");            
            }
            else
            {
                string Json = www.downloadHandler.text;
                FeelingsResponse feelings = JsonUtility.FromJson<FeelingsResponse>(Json);
                if (feelings.status == 200)
                {
                    ListaFeelings = feelings.response;
                }

            }
        }
    }

    /// <summary>
    /// 
    /// Trabalha em finalizar a fase
    /// 
    /// </summary>
    IEnumerator FimDialogo()
    {
        // Stops the background video, fires the "end" trigger, and waits 1 s in real time before
        // allowing the player to advance.
        playerFundo.Stop();
        thisAnime.enabled = true;
        thisAnime.SetTrigger("end");
        yield return new WaitForSecondsRealtime(1);

        GeneralScript general = GeneralScript.instance;
        general.LiberarAvanco(true);        

        // The position the animation reached is captured before the Animator is disabled and
        // written back a frame later, so the RectTransform keeps that value.
        RectTransform rectVideo = thisAnime.gameObject.GetComponent<RectTransform>();
        Vector2 rect = rectVideo.anchoredPosition;
        
        thisAnime.enabled = false;

        yield return new WaitForEndOfFrame();

        rectVideo.anchoredPosition = rect;

        yield return new WaitForEndOfFrame();
    }
    
    /// <summary>
    /// 
    /// Converte um string para cor ex: "255,255,255,255
    /// 
    /// Responsavel por converter de cor em texto para Color
    /// 
    /// </summary>
    /// <param name="TextoCor"> String com parametros para definiç]ao d ecolor RGB separados por virgula</param>
    private Color strToColor(string TextoCor)
    {
        Debug.Log(TextoCor);
        try
        {
            // Expects "R,G,B,A" with whole numbers from 0 to 255; "255,128,0,255" gives (1,
            // ≈0.502, 0, 1). Fewer than four parts or a non-number lands in the catch, which
            // returns (0,0,0,0).
            float R = Convert.ToInt32(TextoCor.Split(',')[0]);
            float G = Convert.ToInt32(TextoCor.Split(',')[1]);
            float B = Convert.ToInt32(TextoCor.Split(',')[2]);
            float AN = Convert.ToInt32(TextoCor.Split(',')[3]);

            return new Color(R / 255, G / 255, B / 255, AN / 255);
        }
        catch {
            return new Color(0,0,0,0);
        }
    }

    //Valida o certificado HTTPS pela cadeia da plataforma
    public class BypassCertificate : CertificateHandler
    {
        /// <summary>
        /// Returns the result of X509Certificate2.Verify on the server certificate, so the
        /// platform's chain validation decides.
        /// </summary>
        protected override bool ValidateCertificate(byte[] certificateData)
        {
            return new X509Certificate2(certificateData).Verify();
        }
    }

}
