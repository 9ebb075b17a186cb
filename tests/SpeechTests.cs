using System.IO;
using System.Linq;
using System.Reflection;
using StubServer;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class SpeechTests : ServerTest
{
    /// <summary>
    /// Set by Reach; the microphone test reads its chosen and not-chosen sprites.
    /// </summary>
    GeneralScript general;
    /// <summary>
    /// Two non-zero samples, so a recording holds sound.
    /// </summary>
    static readonly float[] Voice = { 0.5f, -0.5f };

    // no files of an earlier run: each step writes its own
    public SpeechTests() { foreach (string f in Directory.GetFiles(Application.persistentDataPath).Where(f => !f.EndsWith(".json"))) File.Delete(f); }

    // Class 103 resumed at the step, entered through the menu, Start and Avancar: the step as GeneralScript joins it.
    GameObject Reach(int idclassescontent)
    {
        Etapa step = server.Store.Etapas.First(e => e.idclassescontent == idclassescontent);
        int index = server.Store.Etapas.Count(e => e.idclasses == 103 && e.enabled == 1 && e.ordem < step.ordem);
        server.Store.StepClasses.Add(new StepClassRegistro { idstepclass = 80, idusers = 1001, idclasses = 103, idunits = 1, actualExercise = index, continueClass = 1 });
        general = EnterClass(103);
        Click("BtnStart");
        Click("Avancar");
        // "2" first holds the start page; once StartControl is gone, the step has taken its place.
        Assert.True(EngineHost.Until(() => GameObject.Find("2").GetComponent<StartControl>() == null, 30));
        Assert.Equal(index, general.minExercises);
        return GameObject.Find("2");
    }

    // Zoe has answered (Seq) and said her line: the microphone is back and takes a recording.
    static bool Listening(Conversation cv, int seq)
    {
        // Seq must pass the number of answers already given, the Micro object must exist, and the
        // private cansendAudio flag must be true.
        return cv.CorpoRequisicao.Seq > seq && GameObject.Find("Micro") != null && (bool)typeof(Conversation).GetField("cansendAudio", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(cv);
    }

    // The microphone button held for a second and a half (OnMouseDown/Up, as on an object with a collider).
    static void HoldMicro(GameObject face)
    {
        // Click here is the component type of that name on the face, not the Click helper of the
        // base class.
        Click micro = face.GetComponentInChildren<Click>();
        Send(micro, "OnMouseDown");
        EngineHost.Seconds(1.5f);
        Send(micro, "OnMouseUp");
    }

    /// <summary>
    /// Last throws if no recognizeAudio request has arrived yet.
    /// </summary>
    Received LastRecognized() { return server.Store.ReceivedAt("/api/chattime/recognizeAudio").Last(); }

    [Fact]
    public void F10_Conversation_ZoeSpeaks_AnswerIsSavedAndSent_SilenceGetsTheRetry_TheEndGoesOn()
    {
        GameObject face = Reach(120);
        Conversation cv = face.GetComponent<Conversation>();
        Animator anim = face.GetComponent<Animator>();
        Text subtitle = face.transform.Find("txtError").GetComponent<Text>();
        Assert.True(EngineHost.Until(() => anim.GetBool("Talking"), 10));
        Assert.Equal("Hello! I am Zoe. What is your name?", subtitle.text);
        // The reply clip is named Answer and lasts half a second.
        Assert.Equal(("Answer", 0.5f), (cv.clip.name, cv.clip.length));
        Received first = LastRecognized();
        // The opening request sends the tree's text with Modo 1 and the ids of the chat, class and
        // exercise.
        Assert.Equal(("HelloZoe", "1", "120", "103", "120"), (first.Form["Mensagem"], first.Form["Modo"], first.Form["ChatTimeID"], first.Form["IDAula"], first.Form["IDExercicio"]));
        Assert.Single(server.Store.ReceivedAt("/api/alexa/getFirstIntentofTree/120"));

        // The first hold has nothing in heard, so Zoe repeats her question with the retry prefix
        // and Vezes and Ordem both become 1.
        Assert.True(EngineHost.Until(() => Listening(cv, 0), 10));
        HoldMicro(face);
        Assert.True(EngineHost.Until(() => Listening(cv, 1), 10));
        Assert.Equal("Sorry, I did not understand. Hello! I am Zoe. What is your name?", subtitle.text);
        Assert.Equal((1, 1), (cv.CorpoRequisicao.Vezes, cv.CorpoRequisicao.Ordem));

        // With a voice heard, Mensagem goes empty and the saved tempAudio.wav travels as Arquivo.
        Microphone.heard["Microphone"] = Voice;
        HoldMicro(face);
        Assert.True(EngineHost.Until(() => Listening(cv, 2), 10));
        Received spoken = LastRecognized();
        Assert.Equal("", spoken.Form["Mensagem"]);
        Assert.Equal(File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "tempAudio.wav")), spoken.Files["Arquivo"]);
        Assert.Equal("Nice to meet you! What is your favourite colour?", subtitle.text);
        Assert.Equal("My name is Ana.", cv.respostaZoe.ZoeEntendeu);
        Assert.True(anim.GetBool("img"));
        Assert.NotNull(GameObject.Find("ImgQuestion").GetComponent<Image>().sprite);
        // The reply's audio is fetched from the chattime resources, named after the chat and the
        // answer's order.
        Assert.Contains(server.Store.ReceivedAt("/ixnenoGamesResources/chattime/"), r => r.Path.EndsWith("/120_2.wav"));

        // The third hold ends the conversation. The face is replaced by the dialogue step, and
        // ImgShow is gone from it.
        HoldMicro(face);
        Assert.True(EngineHost.Until(() => GameObject.Find("2") != face, 10));
        Assert.Equal("Blue is a beautiful colour. Goodbye!", subtitle.text);
        Assert.Null(face.transform.Find("ImgShow"));
        Assert.NotNull(GameObject.Find("2").GetComponent<ChConversations_Controller>());
    }

    [Fact]
    public void F10_Conversation_UploadFails_TheRecordedAnswerIsSentAgainWhenTheServerIsBack()
    {
        GameObject face = Reach(120);
        Conversation cv = face.GetComponent<Conversation>();
        // The private route is swapped through reflection to make the upload fail, then restored.
        FieldInfo route = typeof(Conversation).GetField("route", BindingFlags.Instance | BindingFlags.NonPublic);
        Assert.True(EngineHost.Until(() => Listening(cv, 0), 10));
        string api = (string)route.GetValue(cv);
        route.SetValue(cv, "http://127.0.0.1:1"); // no server there: the upload fails
        Microphone.heard["Microphone"] = Voice;
        HoldMicro(face);
        Assert.True(EngineHost.Until(() => face.transform.Find("txtError").GetComponent<Text>().text == "Reconnecting to server...", 20));
        route.SetValue(cv, api);
        Assert.True(EngineHost.Until(() => Listening(cv, 1), 20));
        Assert.Equal("My name is Ana.", cv.respostaZoe.ZoeEntendeu);
    }

    [Fact]
    public void F10_MergeClips_PlaysBothClipsWhole()
    {
        AudioSource source = null;
        EngineHost.Build(() =>
        {
            MergeClips merge = Scenes.Obj("Merge", null, typeof(AudioSource), typeof(MergeClips)).GetComponent<MergeClips>();
            // 66150 frames at 44100 Hz last 1.5 s, so the merged clip must last 3 s.
            merge.clip01 = AudioClip.Create("one", 66150, 2, 44100, false);
            merge.clip02 = AudioClip.Create("two", 66150, 2, 44100, false);
            // This is the last sample of clip two's two channels. It must end up as the last
            // sample of the merged data, at index 66150*4-1, so clip two is appended whole after
            // clip one.
            merge.clip02.data[66150 * 2 - 1] = 0.5f;
            source = merge.GetComponent<AudioSource>();
        });
        EngineHost.Frame();
        Assert.Equal((2, 44100, 3f, 0.5f), (source.clip.channels, source.clip.frequency, source.clip.length, source.clip.data[66150 * 4 - 1]));
    }

    [Fact]
    public void F10_Conversation_NoAnswerForSevenSeconds_ZoeSaysItAgain_ThenShowsAnExample()
    {
        GameObject face = Reach(120);
        Conversation cv = face.GetComponent<Conversation>();
        Animator anim = face.GetComponent<Animator>();
        Assert.True(EngineHost.Until(() => Listening(cv, 0), 10));
        // Six seconds without an answer: Zoe is still silent. Within two more seconds she talks
        // again.
        EngineHost.Seconds(6);
        Assert.False(anim.GetBool("Talking"));
        Assert.True(EngineHost.Until(() => anim.GetBool("Talking"), 2));
        // After the repeat, the example answer appears. Only the opening recognizeAudio was ever
        // sent, so no recording was uploaded.
        Assert.True(EngineHost.Until(() => face.transform.Find("txtError").GetComponent<Text>().text == "My name is Ana.", 20));
        Assert.Single(server.Store.ReceivedAt("/api/chattime/recognizeAudio"));
    }

    [Fact]
    public void F10_ConversationThenChatTime_TheSecondFaceShowsItsOwnLines()
    {
        // With step 121 disabled, the chat-time step follows step 120 directly.
        server.Store.Etapas.First(e => e.idclassescontent == 121).enabled = 0; // the dialogue between them
        GameObject face = Reach(120);
        Conversation cv = face.GetComponent<Conversation>();
        Microphone.heard["Microphone"] = Voice;
        Assert.True(EngineHost.Until(() => Listening(cv, 0), 10));
        HoldMicro(face);
        Assert.True(EngineHost.Until(() => Listening(cv, 1), 10));
        HoldMicro(face);
        Assert.True(EngineHost.Until(() => GameObject.Find("2") != face, 10));
        Transform chat = GameObject.Find("2").transform;
        // The new face shows its own opening line, while the old face keeps its last line.
        Assert.True(EngineHost.Until(() => chat.Find("txtError").GetComponent<Text>().text == "Let's chat! What colour is the sky?", 10));
        Assert.Equal("Blue is a beautiful colour. Goodbye!", face.transform.Find("txtError").GetComponent<Text>().text);
    }

    [Fact]
    public void F10_Pronunciation_PhrasesSentInTurn_SilenceNotValidated_EndsOnItsResults()
    {
        QuestionsController.QAcertos = QuestionsController.QTotal = 0; // a fresh app's score
        GameObject face = Reach(124);
        Conversation cv = face.GetComponent<Conversation>();
        Text phrase = face.transform.Find("txtError").GetComponent<Text>();
        Assert.True(EngineHost.Until(() => Listening(cv, 0), 10));
        Received first = LastRecognized();
        // Pronunciation uses Modo 3, sends the phrase itself and exercise 704, and has no chat id.
        Assert.Equal(("3", "Red and blue.", "704", "0"), (first.Form["Modo"], first.Form["Mensagem"], first.Form["IDExercicio"], first.Form["ChatTimeID"]));
        Assert.Equal("Red and blue.", phrase.text);

        // A recording without sound is not validated: the phrase stays and Vezes and Ordem become
        // 1.
        HoldMicro(face);
        Assert.True(EngineHost.Until(() => Listening(cv, 1), 10));
        Assert.Equal((false, 1, 1), (cv.respostaZoe.Validou, cv.CorpoRequisicao.Vezes, cv.CorpoRequisicao.Ordem));
        Assert.Equal("Red and blue.", phrase.text);

        // With a voice, the answer is sent with Ordem 1 and validated, and the next phrase is
        // shown.
        Microphone.heard["Microphone"] = Voice;
        HoldMicro(face);
        Assert.True(EngineHost.Until(() => Listening(cv, 2), 10));
        Assert.Equal(("", "1"), (LastRecognized().Form["Mensagem"], LastRecognized().Form["Ordem"]));
        Assert.Equal((true, 2), (cv.respostaZoe.Validou, cv.CorpoRequisicao.Ordem));
        Assert.Equal("Yellow and green.", phrase.text);

        // The last phrase goes with Ordem 2, and the step ends on an endController marked as
        // pronunciation.
        HoldMicro(face);
        Assert.True(EngineHost.Until(() => GameObject.Find("2") != face, 10));
        Assert.Equal("2", LastRecognized().Form["Ordem"]);
        Assert.True(GameObject.Find("2").GetComponent<endController>().pronuncia);
        EngineHost.Seconds(2);
        // The score reads 2/2 because QAcertos and QTotal were reset at the start.
        Assert.Equal("You got 2/2", GameObject.Find("txtAcertos").GetComponent<Text>().text);
        Click("Concluir");
        Assert.True(EngineHost.Until(() => GameObject.Find("2").GetComponent<GamePage>() != null, 10));
    }

    [Fact]
    public void F10_AnimationConversationPoint_FaceOpensOverTheAnimation_AnimationResumesAfterIt()
    {
        server.Store.PontosDeAnimacao.RemoveAll(p => p.type == "Exercício"); // F9's
        AnimeControl anime = Reach(104).GetComponent<AnimeControl>();
        VideoPlayer player = anime.GetComponent<VideoPlayer>();
        Animator anim = anime.GetComponent<Animator>();
        // The face is created as actualQuestion under the animation object. The animator's Face
        // flag is set and the video pauses.
        Assert.True(EngineHost.Until(() => GameObject.Find("actualQuestion") != null, 10));
        GameObject face = GameObject.Find("actualQuestion");
        Conversation cv = face.GetComponent<Conversation>();
        Assert.Equal((anime.transform, true, false), (face.transform.parent, anim.GetBool("Face"), player.isPlaying));
        Assert.True(EngineHost.Until(() => Listening(cv, 0), 10));
        Assert.Equal(("PaintWithZoe", "125"), (LastRecognized().Form["Mensagem"], LastRecognized().Form["ChatTimeID"]));
        Assert.Equal("What colour should I paint the sun?", face.transform.Find("txtError").GetComponent<Text>().text);

        Microphone.heard["Microphone"] = Voice;
        HoldMicro(face);
        // Question 2 follows the answer, yet the video stays paused until DestroyQuestion runs.
        Assert.True(EngineHost.Until(() => anim.GetInteger("Question") == 2, 10));
        Assert.False(player.isPlaying);
        anime.DestroyQuestion(); // the face's closing animation's event
        EngineHost.Frame();
        Assert.Null(GameObject.Find("actualQuestion"));
        Assert.True(player.isPlaying);
        Assert.True(EngineHost.Until(() => GameObject.Find("Avancar") != null, 5));
    }

    [Fact]
    public void F11_Dialogue_DownloadsItsFiles_ShowsTheCharactersFeelings_GoesLineByLine_UnlocksAvancar()
    {
        GameObject step = Reach(121);
        ChConversations_Controller cc = step.GetComponent<ChConversations_Controller>();
        Text balloon = step.transform.Find("Balao/Mensagem").GetComponent<Text>();
        VideoPlayer fundo = step.transform.Find("FundoVideo").GetComponent<VideoPlayer>();
        // Portrait looks up a sprite by caller, and Tap holds the mouse for one frame.
        Sprite Portrait(string caller) { return cc.images.First(i => i.caller == caller).sprite; }
        void Tap() { Input.SetMouseButton(0, true); EngineHost.Frame(); Input.SetMouseButton(0, false); }

        Assert.True(EngineHost.Until(() => balloon.text == "Look at the rainbow, Leo!", 20));
        // The dialogue's background, image and audio files are saved in persistentDataPath before
        // the first line shows.
        Assert.All(new[] { "fundo.mp4", "FileImage_Bl-3.png", "FileAudio_0.mp3", "FileAudio_3.mp3" }, f => Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, f))));
        Assert.Equal(Application.persistentDataPath + "/fundo.mp4", fundo.url);
        Assert.Equal((Portrait("Ch-1_1"), Portrait("Ch-2_1")), (cc.playerChar1.sprite, cc.playerChar2.sprite));
        // The balloon's x scale tells which character speaks: -1 for the first line and 1 for the
        // second.
        Assert.Equal(-1f, balloon.transform.parent.localScale.x);
        Assert.Equal(("FileAudio_0.mp3", 1f), (cc.source.clip.name, cc.source.clip.length));
        Assert.Null(GameObject.Find("Avancar"));

        Tap();
        Assert.True(EngineHost.Until(() => balloon.text == "Wow! It has seven colours.", 10));
        Assert.Equal((Portrait("Ch-1_1"), Portrait("Ch-2_2")), (cc.playerChar1.sprite, cc.playerChar2.sprite));
        Assert.Equal(1f, balloon.transform.parent.localScale.x);
        Tap();
        // The second tap switches the background to the Ts-7 video file. The third tap, two
        // seconds later, brings back fundo.mp4.
        Assert.True(EngineHost.Until(() => fundo.url.EndsWith("Ts-7.mp4"), 5));
        Assert.True(File.Exists(fundo.url));
        EngineHost.Seconds(2);
        Tap();
        Assert.True(EngineHost.Until(() => balloon.text == "Now it is raining again.", 10));
        Assert.EndsWith("fundo.mp4", fundo.url);
        Assert.Equal((Portrait("Ch-1_3"), "FileAudio_3.mp3"), (cc.playerChar1.sprite, cc.source.clip.name));
        Assert.Null(GameObject.Find("Avancar"));
        // Avancar stays hidden until the tap after the last line, which also fires end.
        Tap();
        Assert.True(EngineHost.Until(() => GameObject.Find("Avancar") != null, 5));
        Assert.Contains("end", step.GetComponent<Animator>().triggers);

        // A direct call to getBackgroundVideo adds a video named Bg whose file exists on disk.
        ApiClass.instance.StartCoroutine(ApiClass.instance.getBackgroundVideo(1, "Bg"));
        Assert.True(EngineHost.Until(() => cc.videos.Any(v => v.nameCaller == "Bg"), 5));
        Assert.True(File.Exists(cc.videos.Last().path));
    }

    [Fact]
    public void F12_ListenRepeat_OneOptionPerPhrase_EachPlaysItsAudioThenSaysRepeat_EndsAfterTheLast()
    {
        GameObject step = Reach(123);
        Assert.True(EngineHost.Until(() => step.GetComponentsInChildren<ListenRepeat_Option>().Length == 3, 10));
        ListenRepeat_Option[] options = step.GetComponentsInChildren<ListenRepeat_Option>();
        Assert.Equal(new[] { "The sky is blue.", "The grass is green.", "The sun is yellow." }, options.Select(o => o.transform.Find("Phrase").GetComponent<Text>().text));
        AudioSource audio = step.GetComponentInChildren<CreateDialog>().audioSource;
        Animator control = step.GetComponent<Animator>();

        // Each option in turn: BtnListen plays that phrase's clip with listen set, then shows
        // Repeat with listen cleared. end must not fire before the third option.
        for (int i = 0; i < 3; i++)
        {
            Assert.DoesNotContain("end", control.triggers);
            Click(options[i].transform.Find("BtnListen"));
            Assert.Equal("Listen", options[i].txtRepeat.text);
            Assert.True(EngineHost.Until(() => audio.isPlaying, 5));
            // Clip names are the step id followed by the phrase's position, 1 to 3.
            Assert.Equal("123" + (i + 1), audio.clip.name);
            Assert.True(options[i].GetComponent<Animator>().GetBool("listen"));
            Assert.True(EngineHost.Until(() => options[i].txtRepeat.text == "Repeat", 5));
            Assert.False(options[i].GetComponent<Animator>().GetBool("listen"));
        }
        Assert.Contains("end", control.triggers);
        Assert.NotNull(GameObject.Find("Avancar"));
    }

    [Fact]
    public void F16_MicChoice_TwoMicsListed_ChoosingTheSecondMarksStoresAndPostsIt_TheNextRecordingUsesIt()
    {
        // Only the USB device hears a voice.
        Microphone.devices = new[] { "Built-in", "USB" };
        Microphone.heard["USB"] = Voice;
        GameObject face = Reach(120);
        MicChooseController[] mics = GameObject.Find("ContentMics").GetComponentsInChildren<MicChooseController>();
        // The list labels each microphone by its index.
        Assert.Equal(new[] { "0", "1" }, mics.Select(m => m.transform.Find("TxtMic").GetComponent<Text>().text));

        // Two clicks make two posts to updatezoerobotmicro. The last choice, 1, ends up in
        // ReadingFile.micro, micro.txt and the store.
        Click(mics[0]);
        Click(mics[1]);
        Assert.Equal((general.micNotChosenOne, general.micChosenOne), (mics[0].GetComponent<Image>().sprite, mics[1].GetComponent<Image>().sprite));
        Assert.Equal(1, ReadingFile.micro);
        Assert.Equal("1", File.ReadAllText(Path.Combine(Application.persistentDataPath, "micro.txt")));
        Assert.True(EngineHost.Until(() => server.Store.ReceivedAt("/api/users/updatezoerobotmicro").Count == 2, 5));
        Assert.Equal(1, server.Store.Robos[0].micro);

        Conversation cv = face.GetComponent<Conversation>();
        Assert.True(EngineHost.Until(() => Listening(cv, 0), 10));
        HoldMicro(face);
        Assert.True(EngineHost.Until(() => Listening(cv, 1), 10));
        // One hold reaching Ordem 2 means the recording came from USB, the only device with
        // samples.
        Assert.Equal(2, cv.CorpoRequisicao.Ordem);
    }

    [Fact]
    public void F16_RobotRegistration_TheNextLoginFindsTheRegisteredRobot()
    {
        // With the only robot removed, the login never sets canGo.
        server.Store.Robos.RemoveAt(0);
        ReadingFile rf = null;
        void Login() { EngineHost.Build(() => { rf = Scenes.Obj("ReadingFile", null, typeof(ReadingFile)).GetComponent<ReadingFile>(); rf.iplocal = true; }); }
        Login();
        EngineHost.Seconds(2);
        Assert.False(rf.canGo);

        // The registration posts to loginzoerobot. The next login then finds user 1002 with its
        // password, microphone and user type.
        rf.StartCoroutine(RobotData.RegisterRobotLogin(1002, 1, 4, "bruno123", "escola_centro", 1));
        Assert.True(EngineHost.Until(() => server.Store.ReceivedAt("/api/users/loginzoerobot").Count == 1, 5));
        Login();
        Assert.True(EngineHost.Until(() => rf.canGo, 10));
        Assert.Equal(("1002", "bruno123", 1, ReadingFile.UserType.PrivaLorStudent), (ReadingFile.idmatricula, ReadingFile.senha, ReadingFile.micro, rf.userType));
    }
}
