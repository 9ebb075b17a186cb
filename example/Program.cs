// The start: does what Unity and the scenes would do, and no more. Starts the server stand-in, builds
// the menu scene, runs the frame loop and prints what the screen shows as the user logs in, looks at
// the courses, enters a class, goes through its steps and comes back to the menu.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using StubServer;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Video;

public static class Program
{
    static void Screen(string title)
    {
        Console.WriteLine("==== " + title);
        foreach (GameObject root in new[] { "Canvas", "Ending(Clone)", "Tutorial(Clone)", "Game" }.Select(GameObject.Find).Where(g => g != null))
            foreach (Text t in root.GetComponentsInChildren<Text>())
                if (t.text.Trim() != "" && t.GetComponentInParent<ClassControl>() == null) Console.WriteLine("  " + t.text.Replace("\n", " "));
        foreach (TMPro.TMP_Text t in UnityEngine.Object.FindObjectsOfType<TMPro.TMP_Text>()) Console.WriteLine("  " + t.text.Replace("\n", " "));
        GameObject content = GameObject.Find("Content Aulas");
        if (content == null) return;
        foreach (Transform tile in content.transform)
        {
            Text[] texts = tile.GetComponentsInChildren<Text>();
            bool locked = tile.GetChild(0).Find("Cadeado") != null;
            if (!texts[1].text.Contains("not available")) Console.WriteLine("  [" + (locked ? "locked" : "open  ") + "] " + texts[0].text + " - " + texts[1].text);
        }
    }

    static void Click(string name) { ExecuteEvents.Click(GameObject.Find(name)); }

    // What the user does on the step shown ("2"), until Avancar comes back.
    static void Play()
    {
        GameObject step = GameObject.Find("2");
        if (step.GetComponent<GamePage>() != null) PlayGame(step.GetComponent<GamePage>().tagGame);
        else if (step.GetComponent<Conversation>() != null) Talk(step);
        else if (step.GetComponent<ChConversations_Controller>() != null) Dialogue();
        else if (step.GetComponent<ListenRepeat_Control>() != null) ListenRepeat(step);
        else if (step.GetComponent<QuestionsController>() != null) PlayExercise();
        else if (step.GetComponent<VideoController>() != null) PlayVideo(step.GetComponent<VideoController>());
        else if (step.GetComponent<SlideController>() != null) PlaySlides(step.GetComponent<SlideController>());
        else if (step.GetComponent<AnimeControl>() != null) PlayAnimation(step.GetComponent<AnimeControl>());
        else if (step.GetComponent<endController>() != null) PronunciationResults(step);
    }

    // What the engine does for a press on an object with a collider.
    static void Mouse(Component c, string message) { c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null); }

    // Zoe has answered (Seq) and said her line: the microphone is back and takes a recording.
    static bool Listening(Conversation cv, int seq)
    {
        return cv.CorpoRequisicao.Seq > seq && GameObject.Find("Micro") != null && (bool)typeof(Conversation).GetField("cansendAudio", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(cv);
    }

    // Zoe's conversation (or her pronunciation exercise): after each of her lines the user holds the
    // microphone and answers (the first time in silence, and she asks again), until she ends it and the
    // class goes on by itself.
    static void Talk(GameObject face)
    {
        Speak(face, () => GameObject.Find("2") != face);
        if (GameObject.Find("2") == face) return;
        Changed();
        Screen("Class: step " + (GeneralScript.instance.minExercises + 1) + " of " + GeneralScript.instance.maxExercises);
        Play();
    }

    static void Speak(GameObject face, Func<bool> over)
    {
        Conversation cv = face.GetComponent<Conversation>();
        Click micro = face.GetComponentInChildren<Click>(true);
        string device = Microphone.devices[ReadingFile.micro];
        int seq = 0;
        while (EngineHost.Until(() => over() || Listening(cv, seq), 30) && !over())
        {
            Screen("Zoe talks");
            if (seq == 0) Microphone.heard.Remove(device);
            else Microphone.heard[device] = new[] { 0.5f, -0.5f };
            Console.WriteLine("  (the user holds the microphone and " + (Microphone.heard.ContainsKey(device) ? "answers)" : "says nothing)"));
            seq = cv.CorpoRequisicao.Seq;
            Mouse(micro, "OnMouseDown");
            EngineHost.Seconds(1.5f);
            Mouse(micro, "OnMouseUp");
        }
    }

    // The pronunciation's results: "Concluir" goes on at once.
    static void PronunciationResults(GameObject results)
    {
        EngineHost.Seconds(2);
        Screen("Pronunciation results");
        Click("Concluir");
        EngineHost.Until(() => GameObject.Find("2") != results, 10);
        Changed();
        Screen("Class: step " + (GeneralScript.instance.minExercises + 1) + " of " + GeneralScript.instance.maxExercises);
        Play();
    }

    // The dialogue: each line typed in the balloon while its audio plays; a tap goes on.
    static void Dialogue()
    {
        for (int line = 0; line < 20 && !EngineHost.Until(() => GameObject.Find("Avancar") != null, 6); line++)
        {
            Screen("Dialogue");
            Input.SetMouseButton(0, true);
            EngineHost.Frame();
            Input.SetMouseButton(0, false);
        }
        Screen("Dialogue over");
    }

    // Listen and repeat: each phrase tapped and heard, then it asks to repeat.
    static void ListenRepeat(GameObject canvas)
    {
        EngineHost.Seconds(1);
        Screen("Listen and repeat");
        foreach (ListenRepeat_Option option in canvas.GetComponentsInChildren<ListenRepeat_Option>())
        {
            ExecuteEvents.Click(option.transform.Find("BtnListen").gameObject);
            EngineHost.Until(() => option.txtRepeat.text == "Repeat", 10);
        }
        Screen("Listen and repeat, all heard");
    }

    // The new step slides in; the "change" animation's event destroys the one before ("1").
    static void Changed()
    {
        EngineHost.Seconds(1);
        GeneralScript.instance.destroyNbrOne();
        EngineHost.Frame();
    }

    // One option clicked: the class's first answer is wrong, the others right.
    static int answers;
    static void Answer(GameObject question, TypesClass.Questions q)
    {
        QuestOptionControl[] options = question.GetComponentsInChildren<QuestOptionControl>();
        bool right = answers++ > 0;
        QuestOptionControl option = options[right ? q.rightQuestion - 1 : q.rightQuestion % options.Length];
        ExecuteEvents.Click(option.gameObject);
        EngineHost.Seconds(0.5f);
        Screen("Answered \"" + option.GetComponentInChildren<Text>().text + "\": " + (right ? "right, green" : "wrong, red"));
    }

    // An exercise: each question answered, then its results screen, its review list and the next step.
    static void PlayExercise()
    {
        GeneralScript general = GeneralScript.instance;
        for (int i = 0; GameObject.Find("2").GetComponent<QuestionsController>() != null; i++)
        {
            EngineHost.Seconds(1.5f); // the options, and their pictures
            Screen("Exercise, question " + (i + 1) + " of " + general.questions.Count);
            Answer(GameObject.Find("2"), general.questions[i]);
            Click("Avancar");
            Changed();
        }
        EngineHost.Seconds(1.5f);
        Screen("Exercise results");
        Click("Concluir");
        Screen("Exercise results, reviewed");
        GameObject results = GameObject.Find("2");
        Click("Concluir");
        EngineHost.Until(() => GameObject.Find("2") != results, 10);
        Changed();
        Screen("Class: step " + (general.minExercises + 1) + " of " + general.maxExercises + ", progress " + general.sliderProgress.value);
        Play();
    }

    // A video, watched to its end.
    static void PlayVideo(VideoController video)
    {
        VideoPlayer player = video.GetComponent<VideoPlayer>();
        EngineHost.Until(() => player.isPlaying, 10);
        Screen("Video playing: " + player.url);
        Input.SetMouseButton(0, true);
        video.videoTime.value = video.videoTime.maxValue / 2; // dragged to the middle of the line
        Input.SetMouseButton(0, false);
        Screen("Video seeked to " + player.time.ToString("0.0") + " s");
        EngineHost.Until(() => video.endVideo, 10);
        Screen("Video ended at " + player.time.ToString("0.0") + " s");
    }

    // The slides, forward to the last one.
    static void PlaySlides(SlideController slides)
    {
        EngineHost.Seconds(1);
        Transform strip = slides.transform.GetChild(0).GetChild(0);
        for (int i = 1; slides.canForw; i++)
        {
            Screen("Slide " + i + " of " + strip.childCount);
            Click("BtnForward");
            EngineHost.Until(() => slides.canMove, 5);
        }
        Screen("Slide " + strip.childCount + " of " + strip.childCount);
    }

    // An animation, stopped at its exercises and its conversation with Zoe, played to its end.
    static void PlayAnimation(AnimeControl anime)
    {
        VideoPlayer player = anime.GetComponent<VideoPlayer>();
        while (EngineHost.Until(() => anime.endVideo || GameObject.Find("actualQuestion") != null, 20) && !anime.endVideo)
        {
            EngineHost.Seconds(1);
            GameObject overlay = GameObject.Find("actualQuestion");
            bool face = overlay.GetComponent<Conversation>() != null;
            Screen("Animation stopped at " + player.time.ToString("0.0") + " s for its " + (face ? "conversation" : "exercise"));
            if (face) Speak(overlay, () => anime.GetComponent<Animator>().GetInteger("Question") == 2);
            else Answer(overlay, anime.questions[0]);
            anime.DestroyQuestion(); // the question's closing animation's event
            EngineHost.Frame();
        }
        Screen("Animation ended");
    }

    // The game card's Start, a tap through the tutorial, the game played with right answers.
    static void PlayGame(string tag)
    {
        Click("StartGame");
        EngineHost.Seconds(1);
        Screen("Game tutorial");
        Input.SetMouseButton(0, true);
        EngineHost.Until(() => GameControl.instance.gameCreate != null, 10);
        Input.SetMouseButton(0, false);
        Screen("Game " + tag);
        if (tag == "A10G")
            for (int question = 0; question < 2; question++)
            {
                ExecuteEvents.Click(GameControl.instance.gameCreate.GetComponent<A10GQuestionManager>().answerButtons[0].gameObject);
                EngineHost.Seconds(2.5f);
                if (GameControl.instance.gameCreate != null) Screen("Game " + tag);
            }
        EngineHost.Until(() => GameObject.Find("Avancar") != null, 10);
        Screen("Game step");
    }

    public static void Main()
    {
        using ApiServer server = ApiServer.Start();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "program-example");
        Scenes.Register();
        EngineHost.LoadScene(0);

        EngineHost.Until(() => MenuController.instance.listedCourses && GameObject.Find("Content Aulas").transform.childCount > 0);
        EngineHost.Seconds(1);
        Screen("Menu");
        Click("Right");
        EngineHost.Seconds(1);
        Screen("Menu, next course");
        Click("Left");
        EngineHost.Seconds(1);
        Screen("Menu, back");

        ClassControl open = GameObject.Find("Content Aulas").GetComponentsInChildren<ClassControl>().First(c => c.transform.GetChild(0).Find("Cadeado") == null);
        ExecuteEvents.Click(open.transform.Find("BtnEnter").gameObject);
        AnimeMenuSupport.instance.ChangeScene(); // the "enterClass" animation's event
        EngineHost.Until(() => GeneralScript.instance != null && GeneralScript.instance.etapa != null && GameObject.Find("ContentSteps").transform.childCount == GeneralScript.instance.etapa.Length);
        Screen("Class: steps overview");

        GeneralScript general = GeneralScript.instance;
        general.DownloadImageSprs(); // the class's opening animation's event
        Click("BtnStart");
        EngineHost.Seconds(1);
        while (GameObject.Find("Ending(Clone)") == null && EngineHost.Until(() => GameObject.Find("Avancar") != null, 10))
        {
            Click("Avancar");
            Changed();
            Screen("Class: step " + (general.minExercises + 1) + " of " + general.maxExercises + ", progress " + general.sliderProgress.value);
            Play();
        }
        EngineHost.Until(() => general.doneLaunchingnotes, 10);
        Screen("End of class");
        Click("BtnMenu");
        EngineHost.Until(() => MenuController.instance != null && MenuController.instance.listedCourses, 30);
        EngineHost.Seconds(2);
        Screen("Back in the menu");
    }
}
