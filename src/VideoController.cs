using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using System.Collections;
using UnityEngine.Networking;

public class VideoController : MonoBehaviour
{
    private VideoPlayer video;
    public Slider videoTime;
    private bool freeCache = false;
    private bool byDownload = false;
    private bool byPlay = false;
    public bool endVideo = false;
    public Sprite pause;
    public Sprite unpause;
    public Image buttonPause;
    private Animator thisAnime;  
    private Text txtcache;
    private Cache newcache;
    private string vimeoAccessToken = "YOUR_VIMEO_ACCESS_TOKEN"; // Substitua pelo token de acesso do Vimeo

    //COROTINA DE BAIXAR A URL DO VÍDEO DO VIMEO E LER O ARQUIVO
     IEnumerator secondStart(string publishId)
    {
        thisAnime = GetComponent<Animator>();
        video = GetComponent<VideoPlayer>();
        video.targetCamera = Camera.main;

        // Resolve a URL do vídeo usando a API do Vimeo
        Debug.Log($"[com.privalor.AppClass] - Iniciando secondStart para o ID: {publishId}");
        yield return StartCoroutine(GetVimeoVideoUrl(publishId, OnVimeoUrlReceived));
        
        txtcache = GetComponentInChildren<Text>();
    }

    // Callback para processar a URL obtida
    void OnVimeoUrlReceived(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("[com.privalor.AppClass] - Falha ao obter o URL do vídeo do Vimeo");
        }
        else
        {
            Debug.Log("[com.privalor.AppClass] - URL do vídeo obtida: " + url);
            StartCoroutine(DownloadAndPlayVideo(url));
        }
    }

    //CHAMA A COROTINA PARA OS BOTÕES DA TELA
    public void fakeStart(int idmedia, string publishId)
    {
        StartCoroutine(secondStart(publishId));
    }


    //COROTINA QUE MONITORA AS AÇÕES DE PAUSE E PLAY PARA TROCAR OS SPRITES DOS BOTÕES DE PAUSE E PLAY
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
            yield return new WaitForSecondsRealtime(0.25f);
        }
    }
    //AJUSTA A LINHA QUE REPRESENTA O TEMPO DO VIDEO CONFORME O MESMO SE PASSA
    IEnumerator setvideoTime()
    {
        while (!video.isPrepared)
        {
            yield return new WaitForEndOfFrame();
        }
        video.Play();
        StartCoroutine(checkPause());
        videoTime = GetComponentInChildren<Slider>();
        videoTime.maxValue = System.Convert.ToSingle(video.length);
        while (true)
        {
            videoTime.value = System.Convert.ToSingle(video.time);
            yield return new WaitForSecondsRealtime(1);
        }
    }

    //MOSTRA O COMANDO DE AVANÇO BLOQUEADO DESDE O INICIO QUANDO O VÍDEO TERMINAR DA PRIMEIRA LICÃO
    IEnumerator checkEnd()
    {
        video.loopPointReached += EndReached;
        while (!endVideo)
        {
            yield return new WaitForFixedUpdate();
        }
        thisAnime.enabled=true;
        thisAnime.SetTrigger("end");
        GeneralScript general = GeneralScript.instance;
        general.LiberarAvanco(true);
        yield return new WaitForSecondsRealtime(1);

        RectTransform rectVideo = thisAnime.gameObject.GetComponent<RectTransform>();
        Vector2 rect = rectVideo.anchoredPosition;
        yield return new WaitForEndOfFrame();
        rectVideo.anchoredPosition = rect;
        yield return new WaitForEndOfFrame();
        video.Stop();
    }


    void EndReached(VideoPlayer vp)
    {
        endVideo = true;
    }

    // PAUSA OU RETOMA O PLAY DO VIDEO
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

    //FAZER VÍDEO ADIANTAR QUANDO ARRASTAR A LINHA
    public void changeValue()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (video.canSetTime)
            {
                video.time = videoTime.value;
            }
        }
    }

    //FAZ SUMIR E APARECER A LINHA E O BOTÃO PLAY E PAUSE
    public void ShowHide()
    {
        bool show = thisAnime.GetBool("show");
        thisAnime.SetBool("show", !show);
    }
    
    // COROTINA PARA FAZER A REQUISIÇÃO DA URL DIRETA DO VÍDEO COM A CHAVE DE ACESSO
     public IEnumerator GetVimeoVideoUrl(string videoId, System.Action<string> onVideoUrlReceived)
    {
        // URL da API do Vimeo para acessar os detalhes do vídeo
        string vimeoApiUrl = (ReadingFile.instance.iplocal ? ReadingFile.route : "https://api.vimeo.com") + videoId;

        // Criando a requisição com o cabeçalho de autenticação
        UnityWebRequest www = UnityWebRequest.Get(vimeoApiUrl);

        // Adicionando o token no cabeçalho Authorization
        www.SetRequestHeader("Authorization", "Bearer " + vimeoAccessToken);

        yield return www.SendWebRequest();

        if (www.isNetworkError || www.isHttpError)
        {
            Debug.LogError($"[com.privalor.AppClass] - Erro ao acessar a API do Vimeo: {www.error}");
            onVideoUrlReceived.Invoke(null);
        }
        else
        {
            string jsonResponse = www.downloadHandler.text;
            Debug.Log($"[com.privalor.AppClass] - Resposta da API do Vimeo: {jsonResponse}");

            string directVideoUrl = ExtractDirectVideoUrlFromJson(jsonResponse);
            onVideoUrlReceived.Invoke(directVideoUrl);
        }
    }

    // MÉTODO AUXILIAR: Extrai o link do vídeo do JSON
    private string ExtractDirectVideoUrlFromJson(string jsonResponse)
    {
        // Deserializando o JSON em um objeto
        var response = JsonUtility.FromJson<VimeoResponse>(jsonResponse);
        string link=(response != null && response.files != null && response.files.Length > 0 && response.files[0]?.link != null) ? response.files[0].link : null;
        Debug.Log($"[com.privalor.AppClass] - Link recebido pelo Vimeo: {link}");
        return link;
    }

    
    // COROTINA PARA Tenta reproduzir o vídeo diretamente do link
    private void PlayVideoFromURL(string videoUrl)
    {
        VideoPlayer video = GetComponent<VideoPlayer>();

        //Inicia a reprodução direta do servidor
        byPlay = true;
        Debug.Log($"[com.privalor.AppClass] - Iniciando reprodução do vídeo diretamente do link: {videoUrl}");
        video.source = VideoSource.Url;
        video.url = videoUrl; // URL do vídeo
        video.Prepare();

        video.prepareCompleted += (vp) =>
        {
            Debug.Log("[com.privalor.AppClass] - Vídeo preparado. Reproduzindo...");
            vp.Play();
            StartCoroutine(setvideoTime());
            StartCoroutine(checkEnd());
        };

        video.errorReceived += (vp, message) =>
        {
            Debug.LogError($"[com.privalor.AppClass] - Erro ao reproduzir o vídeo: {message}");
            
            // Alternativa: Baixar o vídeo antes de reproduzir
            if (!byDownload) StartCoroutine(DownloadAndPlayVideo(videoUrl));
        };
    }


    // COROTINA PARA BAIXAR O VÍDEO E CARREGAR NO VIDEOPLAYER LOCALMENTE (ALTERNATIVA DE REPRODUÇÃO)
    private IEnumerator DownloadAndPlayVideo(string videoUrl)
    {
        Debug.Log($"[com.privalor.AppClass] - Tentando iniciar download do vídeo: {videoUrl}");
        byDownload = true;
        string tempFilePath = Path.Combine(Application.temporaryCachePath, "tempVideo.mp4");

        using (UnityWebRequest www = UnityWebRequest.Get(videoUrl))
        {
            www.downloadHandler = new DownloadHandlerFile(tempFilePath);

            Debug.Log($"[com.privalor.AppClass] - Iniciando download: {videoUrl}");
            yield return www.SendWebRequest();

            if (www.isHttpError || www.isNetworkError)
            {
                Debug.LogError($"[com.privalor.AppClass] - Erro ao baixar o vídeo: {www.error}");
                PlayVideoFromURL(videoUrl);// Tenta reproducir diretamente da URL 
            }
            else
            {
                Debug.Log($"[com.privalor.AppClass] - Vídeo baixado com sucesso: {tempFilePath}");
                PlayVideo(tempFilePath, videoUrl);
            }
        }
    }

    // MÉTODO AUXILIAR PARA REPRODUZIR O VÍDEO CARREGADO DO CACHE LOCAL
    private void PlayVideo(string filePath,string url)
    {
        VideoPlayer video = GetComponent<VideoPlayer>();
        video.url = new System.Uri(filePath).AbsoluteUri;
        video.Prepare();

        video.prepareCompleted += (vp) =>
        {
            Debug.Log("[com.privalor.AppClass] - Vídeo preparado. Reproduzindo...");
            vp.Play();
            StartCoroutine(setvideoTime());
            StartCoroutine(checkEnd());
        };

        video.errorReceived += (vp, message) =>
        {
            Debug.LogError($"[com.privalor.AppClass] - Erro no VideoPlayer: {message}");
            // Caso a URL local falhe, tenta reproduzir diretamente da URL
            if (!byPlay) PlayVideoFromURL(url);
            
        };
    }   
}

[System.Serializable]
public class VimeoResponse
{
    public VimeoFile[] files;
}

[System.Serializable]
public class VimeoFile
{
    public string link;
}
