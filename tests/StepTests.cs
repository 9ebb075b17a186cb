/*
 * Runs the steps of class 103 end to end against a stub server. Each test seeds the server store,
 * enters the class at one step, clicks through the scene, and checks what the app fetched, showed
 * and posted. StartStep sets where the class resumes and returns the step's component on the
 * object named "2". Step and Next fire the "change" animation's event by hand once a new step
 * object is in place. Tests share QuestionsController's static score. Every read or write of
 * server.Store in this class takes a lock on it, except the ReceivedAt calls in the pronunciation
 * test.
 */
using System.IO;
using System.Linq;
using StubServer;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

// The lesson steps of class 103 (ordem 10-14), each reached as GeneralScript joins it: the class resumed at
// the step, its overview's Start, Avancar.
public class StepTests : ServerTest
{
    /// <summary>
    /// The GeneralScript returned by EnterClass. Next fires its event through it, and the tests
    /// read the answers pending in its api.
    /// </summary>
    GeneralScript general;

    /// <summary>
    /// Both counters are static, so without this reset answers from an earlier test would carry
    /// into the "You got" text.
    /// </summary>
    public StepTests() { QuestionsController.QAcertos = QuestionsController.QTotal = 0; } // a fresh app's score

    /// <summary>
    /// Resumes class 103 at the step whose ordem is given. It stores a step record for user 1001
    /// with continueClass = 1, enters the class, clicks BtnStart and then Avancar, and waits for
    /// the step's T component.
    /// </summary>
    T StartStep<T>(int ordem) where T : Component
    {
        lock (server.Store)
        {
            // The resume index is the number of enabled steps of class 103 that come earlier. For
            // example, if enabled steps have ordem 10 to 14, ordem 12 gives index 2.
            int index = server.Store.Etapas.Count(e => e.idclasses == 103 && e.enabled == 1 && e.ordem < ordem);
            server.Store.StepClasses.Add(new StepClassRegistro { idstepclass = 70, idusers = 1001, idclasses = 103, idunits = 1, actualExercise = index, continueClass = 1 });
        }
        general = EnterClass(103);
        Click("BtnStart");
        Click("Avancar");
        return Step<T>();
    }

    static T Step<T>() where T : Component
    {
        // Fails the test if object "2" with a T component does not appear within the limit of 30
        // given to Until.
        Assert.True(EngineHost.Until(() => GameObject.Find("2") != null && GameObject.Find("2").GetComponent<T>() != null, 30));
        EngineHost.Seconds(1.5f); // options, pictures, slides come in
        // Step is static, so it reaches GeneralScript through its static instance rather than the
        // general field.
        GeneralScript.instance.destroyNbrOne(); // the "change" animation's event
        // Unity destroys objects at the end of a frame. Letting one pass keeps the Find below from
        // returning the old step object that is also named "2".
        EngineHost.Frame();
        return GameObject.Find("2").GetComponent<T>();
    }

    // A click that brings a new step object in, and the "change" animation's event.
    void Next(string button)
    {
        Click(button);
        EngineHost.Seconds(0.5f);
        general.destroyNbrOne();
        EngineHost.Frame();
    }

    /// <summary>
    /// True only for a request to exactly this path that was answered with status 200.
    /// </summary>
    bool Received(string path) { lock (server.Store) return server.Store.Received.Any(r => r.Path == path && r.Status == 200); }
    static QuestOptionControl[] Options() { return GameObject.Find("2").GetComponentsInChildren<QuestOptionControl>(); }
    static string[] Texts(Component[] cs) { return cs.Select(c => c.GetComponentInChildren<Text>().text).ToArray(); }
    static string Statement() { return GameObject.Find("2").GetComponentInChildren<TextMeshPro>().text; }
    /// <summary>
    /// The option's second child is its answer mark. Its active state and colour show whether and
    /// how the option was judged.
    /// </summary>
    static GameObject Border(QuestOptionControl o) { return o.transform.GetChild(1).gameObject; }
    static string Score() { return GameObject.Find("txtAcertos").GetComponent<Text>().text; }
    /// <summary>
    /// Content of the step's results list. Each reviewed question adds children here.
    /// </summary>
    static Transform Review() { return GameObject.Find("2").transform.Find("Scroll Questoes/Viewport/Content"); }

    [Fact]
    public void F6_Exercise_StatementAndOptions_AnswersColouredAndKept_GapFilled_ResultsListTheWrongOne()
    {
        StartStep<QuestionsController>(10);
        Assert.Equal("What colour is the sky? ", Statement());
        Assert.True(Received("/images/question_7011.jpg"));
        Assert.NotNull(GameObject.Find("2/ImgSentence").GetComponent<Image>().sprite);
        QuestOptionControl[] options = Options();
        Assert.Equal(new[] { "blue", "red", "green" }, Texts(options));
        // Avancar stays absent until an option has been answered.
        Assert.Null(GameObject.Find("Avancar"));

        // The wrong option is answered first. The second click is ignored because the question
        // already has an answer.
        Click(options[1]);
        Click(options[0]); // answered already
        // Only the chosen option is marked, in red. The untouched option's mark stays hidden, and
        // one answer is pending.
        Assert.Equal((true, Color.red), (Border(options[1]).activeSelf, Border(options[1]).GetComponent<Image>().color));
        Assert.False(Border(options[0]).activeSelf);
        Assert.Equal(new[] { "70112" }, general.api.updateStep.answersdb);

        Next("Avancar");
        Assert.Equal("The grass is ____.", Statement());
        options = Options();
        // Answering a gap question with the right option marks it green and writes the option's
        // text into the "____" gap.
        Click(options[1]);
        Assert.Equal(Color.green, Border(options[1]).GetComponent<Image>().color);
        Assert.Equal("The grass is green.", Statement());
        Assert.Equal(new[] { "70112", "70122" }, general.api.updateStep.answersdb);

        Next("Avancar");
        // One right out of two questions answered.
        Assert.Equal("You got 1/2", Score());
        EngineHost.Seconds(1.5f);
        Click("Concluir");
        Text[] lines = Review().GetComponentsInChildren<Text>();
        // Each line pairs a statement, with its gap shown as "~", with the right option's text.
        // Only the line answered wrongly carries the wrongOpt sprite.
        Assert.Equal(new[] { "What colour is the sky? - blue", "The grass is ~. - green" }, lines.Select(l => l.text));
        Assert.Equal(new[] { true, false }, lines.Select(l => l.GetComponentInChildren<Image>().sprite == GameObject.Find("2").GetComponent<endController>().wrongOpt));
        // Retrying is not available after this result.
        Assert.False(GameObject.Find("2/ReiniciarBtn").GetComponent<Button>().interactable);

        Next("Concluir");
        Assert.Equal("Which one is the cat?", Step<QuestionsController>().GetComponentInChildren<TextMeshPro>().text);
        // Concluir moves on to the next exercise step, and minExercises reads 1 afterwards.
        Assert.Equal(1, general.minExercises);
    }

    [Fact]
    public void F6_Exercise_PictureAnswers_RetryOnlyOnce_AnswersPostedAtTheEndOfTheClass()
    {
        // Removing the later steps of class 103 makes this exercise the last one, so Concluir ends
        // the class.
        lock (server.Store) server.Store.Etapas.RemoveAll(e => e.idclasses == 103 && e.ordem > 11);
        StartStep<QuestionsController>(11);
        QuestOptionControl[] options = Options();
        Assert.Equal(new[] { "dog", "cat" }, Texts(options));
        // Each picture option's image is fetched by its own path and shown in its Img child.
        Assert.True(Received("/images/ans_70211.jpg") && Received("/images/ans_70212.jpg"));
        Assert.All(options, o => Assert.NotNull(o.transform.Find("Img").GetComponent<Image>().sprite));

        Click(options[0]);
        Next("Avancar");
        Assert.Equal("You got 0/1", Score());
        EngineHost.Seconds(1.5f);
        // Retrying clears the answers pending from the first try.
        Next("ReiniciarBtn");
        Assert.Empty(general.api.updateStep.answersdb);
        Click(Options()[1]);
        Next("Avancar");
        Assert.Equal("You got 1/1", Score());
        // After one retry the button is dimmed to half alpha, and the results list holds one line.
        Assert.Equal(0.5f, GameObject.Find("2/ReiniciarBtn").GetComponent<Image>().color.a);
        Assert.Equal(1, Review().childCount);

        EngineHost.Seconds(1.5f);
        // Pressing retry again leaves the end screen in place.
        Next("ReiniciarBtn");
        Assert.NotNull(GameObject.Find("2").GetComponent<endController>());
        Click("Concluir");
        Assert.True(EngineHost.Until(() => general.doneLaunchingnotes, 30));
        // Only the answer from the retry reaches the server, once the class has finished and the
        // notes are launched.
        lock (server.Store) Assert.Equal(new[] { 70212 }, server.Store.RespostasDeUsuarios.Select(r => r.idexerciseanswers));
    }

    [Fact]
    public void F7_Video_LinkFromTheVideoHost_Downloaded_PlaysPausesSeeks_EndUnlocksAvancar()
    {
        VideoController video = StartStep<VideoController>(12);
        VideoPlayer player = video.GetComponent<VideoPlayer>();
        // The link comes from the video host at /videos/801, and the file is then downloaded and
        // played from the local cache.
        Assert.True(Received("/videos/801") && Received("/videos/files/801.mp4"));
        Assert.EndsWith("/cache/tempVideo.mp4", player.url);
        Assert.True(player.isPlaying);
        Assert.Equal(2f, video.videoTime.maxValue);

        // Pausing swaps the icon to unpause and holds the playback time across half a second.
        Click(video.buttonPause);
        Assert.Equal(video.unpause, video.buttonPause.sprite);
        double time = player.time;
        EngineHost.Seconds(0.5f);
        Assert.Equal((false, time, video.unpause), (player.isPlaying, player.time, video.buttonPause.sprite));
        Click(video.buttonPause);
        Assert.Equal((true, video.pause), (player.isPlaying, video.buttonPause.sprite));

        // Setting the slider while the mouse button is held counts as a seek. The player's time
        // follows to three decimals.
        Input.SetMouseButton(0, true);
        video.videoTime.value = 0.2f; // the press on the time slider
        Input.SetMouseButton(0, false);
        Assert.Equal(0.2, player.time, 3);
        // A click on the screen sets the Animator's "show" flag.
        Click(video.transform.Find("Screen"));
        Assert.True(video.GetComponent<Animator>().GetBool("show"));
        Assert.Null(GameObject.Find("Avancar"));
        // Avancar appears only once the video ends, within a limit of 5.
        Assert.True(EngineHost.Until(() => GameObject.Find("Avancar") != null, 5));
        Assert.True(video.endVideo);
        Assert.Contains("end", video.GetComponent<Animator>().triggers);
    }

    [Fact]
    public void F8_Slides_OneImagePerSlide_ButtonsAndSwipeMove_LastSlideUnlocksAvancar()
    {
        SlideController slides = StartStep<SlideController>(13);
        Transform strip = slides.transform.Find("Frame/Strip");
        // Three slides sit 400 apart on the strip, each with its own downloaded image. Back is
        // absent on the first slide.
        Assert.Equal(new float[] { 0, 400, 800 }, strip.Cast<Transform>().Select(t => ((RectTransform)t).anchoredPosition.x));
        Assert.True(Enumerable.Range(0, 3).All(i => Received("/images/slide_901_" + i + ".jpg")));
        Assert.All(strip.GetComponentsInChildren<Image>(), i => Assert.NotNull(i.sprite));
        Assert.Null(GameObject.Find("2/BtnBack"));

        // Forward moves the strip by one slide width, to -400, and brings Back in.
        Click("2/BtnForward");
        EngineHost.Seconds(1);
        Assert.Equal(-400f, ((RectTransform)strip).anchoredPosition.x);
        Assert.NotNull(GameObject.Find("2/BtnBack"));
        Assert.Null(GameObject.Find("Avancar"));

        // A drag from x 900 to x 500 (400 to the left) with the button held moves to the next
        // slide, at -800. On the last slide Forward is hidden and Avancar shows.
        Input.mousePosition = new Vector3(900, 500, 0);
        Input.SetMouseButton(0, true);
        slides.GetComponentInChildren<SlideDraging>().clickMouse(); // the frame's pointer-down event
        Input.mousePosition = new Vector3(500, 500, 0);
        EngineHost.Seconds(1);
        Input.SetMouseButton(0, false);
        Assert.Equal(-800f, ((RectTransform)strip).anchoredPosition.x);
        Assert.Null(GameObject.Find("2/BtnForward"));
        Assert.NotNull(GameObject.Find("Avancar"));

        Click("2/BtnBack");
        EngineHost.Seconds(1);
        Assert.Equal(-400f, ((RectTransform)strip).anchoredPosition.x);
        // Sorting makes the check independent of the order the triggers fired in. Both triggers
        // were fired.
        Assert.Equal(new[] { "forward", "back" }, slides.GetComponent<Animator>().triggers.OrderByDescending(t => t));
    }

    [Fact]
    public void F9_Animation_Downloaded_StopsForItsExercise_ResumesAfterIt_EndUnlocksAvancar()
    {
        lock (server.Store) server.Store.PontosDeAnimacao.RemoveAll(p => p.type == "Conversação"); // F10's (SpeechTests)
        QuestionsController.QAcertos = QuestionsController.QTotal = 0; // a fresh app's score
        AnimeControl anime = StartStep<AnimeControl>(14);
        VideoPlayer player = anime.GetComponent<VideoPlayer>();
        // The animation is saved under persistentDataPath, and the loading indicator is gone once
        // it is in.
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "anime_951.mp4")));
        Assert.True(Received("/api/animations/backAnimation/951") && Received("/api/animations/getAnimationExercises/951"));
        Assert.Null(anime.transform.Find("Screen/Loading"));

        // Waits for the exercise tied to the animation's point to show its two options.
        Assert.True(EngineHost.Until(() => anime.GetComponentsInChildren<QuestOptionControl>().Length == 2, 10));
        EngineHost.Frame();
        Assert.Equal("What colour is the banana?", anime.GetComponentInChildren<TextMeshPro>().text);
        // The question is placed under Screen/Effect. Playback stops between 1 and 1.1 seconds and
        // stays there.
        Assert.Equal(anime.transform.Find("Screen/Effect"), GameObject.Find("actualQuestion").transform.parent);
        double stoppedAt = player.time;
        EngineHost.Seconds(1);
        Assert.Equal((false, stoppedAt), (player.isPlaying, player.time));
        Assert.True(stoppedAt >= 1 && stoppedAt < 1.1);

        Click(anime.GetComponentsInChildren<QuestOptionControl>()[0]);
        // Answering sets the Animator's Question to 2 and leaves the answer pending, without
        // adding to QTotal.
        Assert.Equal(2, anime.GetComponent<Animator>().GetInteger("Question"));
        Assert.Contains("70311", general.api.updateStep.answersdb);
        Assert.Equal(0, QuestionsController.QTotal); // not counted in the next exercise's results
        anime.DestroyQuestion(); // the question's closing animation's event
        EngineHost.Frame();
        // Once the question is closed, playback resumes.
        Assert.Null(GameObject.Find("actualQuestion"));
        Assert.True(player.isPlaying);
        Input.SetMouseButton(0, true);
        anime.videoTime.value = 0.5f; // the press on the time slider (back to 0.5 s)
        Input.SetMouseButton(0, false);
        Click(anime.transform.Find("Screen"));
        // The seek lands exactly at 0.5, and the screen click sets "show".
        Assert.Equal((0.5, true), (player.time, anime.GetComponent<Animator>().GetBool("show")));
        Assert.Null(GameObject.Find("Avancar"));
        Assert.True(EngineHost.Until(() => GameObject.Find("Avancar") != null, 5));
        Assert.Contains("end", anime.GetComponent<Animator>().triggers);
    }

    [Fact]
    public void F9_Animation_PronunciationPointAfterAnExercise_SendsItsOwnExercise()
    {
        lock (server.Store)
        {
            server.Store.PontosDeAnimacao.RemoveAll(p => p.type == "Conversação");
            // Adds a second exercise point at 1 second, for exercise 704.
            server.Store.PontosDeAnimacao.Add(new PontoDeAnimacao { idanimationexercises = 9513, idanimations = 951, seconds = 1, idexercises = 704, type = "Exercício" });
        }
        AnimeControl anime = StartStep<AnimeControl>(14);
        Assert.True(EngineHost.Until(() => anime.GetComponentsInChildren<QuestOptionControl>().Length == 2, 10));
        Click(anime.GetComponentsInChildren<QuestOptionControl>()[0]);
        anime.DestroyQuestion();
        // After the first exercise closes, exactly one audio recognition request is posted. Its
        // form carries that point's exercise and message.
        Assert.True(EngineHost.Until(() => server.Store.ReceivedAt("/api/chattime/recognizeAudio").Count == 1, 10));
        StubServer.Received said = server.Store.ReceivedAt("/api/chattime/recognizeAudio")[0];
        Assert.Equal(("3", "704", "Red and blue."), (said.Form["Modo"], said.Form["IDExercicio"], said.Form["Mensagem"]));
    }

    [Fact]
    public void F15_Subtitles_EachLineShownInsideItsCue_HiddenAfter_ButtonWhenTheClipStops()
    {
        // Resources.folder is pointed at a folder under persistentDataPath and restored in the
        // finally block.
        string folder = Resources.folder;
        Resources.folder = Path.Combine(Application.persistentDataPath, "Resources");
        Directory.CreateDirectory(Resources.folder);
        // Two cues, from 1 to 2 seconds and from 2.8 to 4 seconds, with "/" between each cue's
        // start and end.
        File.WriteAllText(Path.Combine(Resources.folder, "song.txt"), "1\n00:00:01/00:00:02\nRed and blue\n\n2\n00:00:02.8/00:00:04\nGreen and yellow\n");
        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
        // Under pt-BR the decimal separator is a comma, so this checks that "00:00:02.8" is still
        // read as 2.8 seconds.
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("pt-BR"); // a device that writes 2,8
        try
        {
            Text line = null;
            GameObject button = null;
            EngineHost.Build(() =>
            {
                SubtitleSystem subs = Scenes.Obj("Subtitles", null, typeof(AudioSource), typeof(SubtitleSystem)).GetComponent<SubtitleSystem>();
                subs.aSource = subs.GetComponent<AudioSource>();
                // The clip lasts 5 seconds: 5 × 8000 samples at 8000 Hz.
                subs.aSource.clip = AudioClip.Create("song", 5 * 8000, 1, 8000, false);
                line = Scenes.Txt("Line", subs.transform);
                subs.subManager = line.gameObject.AddComponent<SubtitleManager>();
                subs.button = button = Scenes.Obj("Next", subs.transform);
                // Its text is empty, so any lines shown come from the song.txt written above under
                // the same name.
                subs.subtitleFile = new TextAsset("") { name = "song" };
            });
            // The waits add up to samples at 0.5, 1.5, 2.5, 3.5 and 4.5 seconds. These fall before
            // cue 1, inside it, between the cues, inside cue 2, and after it.
            string[] shown = new[] { 0.5f, 1, 1, 1, 1 }.Select(s => { EngineHost.Seconds(s); return line.text; }).ToArray();
            Assert.Equal(new[] { "", "Red and blue", "", "Green and yellow", "" }, shown);
            Assert.False(button.activeSelf);
            // At 5.5 seconds the 5-second clip has stopped, the line is blank, and the Next button
            // shows.
            EngineHost.Seconds(1);
            Assert.Equal("", line.text);
            Assert.True(button.activeSelf);
        }
        finally { Resources.folder = folder; System.Globalization.CultureInfo.CurrentCulture = culture; }
    }
}
