// The prefabs that the class's lesson steps load (exercise and its results, video, slides, animation),
// built in code with the names, children and field values their scripts look up; blank sprites where
// art would be.
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public static class LessonSteps
{
    public static void Register()
    {
        EngineHost.Prefab("Class/Question", () => Question("Question"));
        EngineHost.Prefab("Class/Anime/QuestionAnime", () => Question("QuestionAnime"));
        EngineHost.Prefab("Questions/OptionNoImg", () => Option("OptionNoImg", false));
        EngineHost.Prefab("Questions/OptionNoImgAnime", () => Option("OptionNoImgAnime", false));
        EngineHost.Prefab("Questions/OptionImg", () => Option("OptionImg", true));
        EngineHost.Prefab("Questions/Anime/OptionImgAnime", () => Option("OptionImgAnime", true));
        EngineHost.Prefab("Class/ConcluiuExercicio", Results);
        EngineHost.Prefab("Class/Video", Video);
        EngineHost.Prefab("Class/Slides/Slide", Slides);
        EngineHost.Prefab("Class/Slides/ImgTeste", () => Scenes.Obj("ImgTeste", null, typeof(Image), typeof(ImgSlideControl)));
        EngineHost.Prefab("Class/Animacao", Animation);
    }

    // QuestionsController: the statement (Enunciado on a TextMeshPro), its picture, the aligner a statement
    // with a picture moves the options to, and the aligners of the options without and with pictures.
    static GameObject Question(string name)
    {
        GameObject q = Scenes.Obj(name, null, typeof(AudioSource), typeof(QuestionsController));
        QuestionsController qc = q.GetComponent<QuestionsController>();
        Scenes.Obj("Enunciado", q.transform, typeof(TextMeshPro), typeof(Enunciado));
        Scenes.Obj("ImgSentence", q.transform, typeof(Image));
        Scenes.Obj("AllignWhenTheresImage", q.transform).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -120);
        qc.allignerNoImg = Scenes.Obj("AllignOptions", q.transform, typeof(HorizontalLayoutGroup)).transform;
        qc.allignerImg = Scenes.Obj("AllignOptionsImg", q.transform, typeof(HorizontalLayoutGroup)).transform;
        return q;
    }

    // QuestOptionControl: its text (on its picture, when it has one) first, the border second.
    static GameObject Option(string name, bool picture)
    {
        GameObject o = Scenes.Obj(name, null, typeof(Image), typeof(Button), typeof(QuestOptionControl));
        o.GetComponent<Button>().onClick.AddPersistentListener(o.GetComponent<QuestOptionControl>(), "AnswerBtnVoid");
        Scenes.Txt("Text", picture ? Scenes.Obj("Img", o.transform, typeof(Image)).transform : o.transform);
        Scenes.Obj("Border", o.transform, typeof(Image));
        return o;
    }

    // endController: the score, the review list (a line per question, its Image marks a wrong one), retry, go on.
    static GameObject Results()
    {
        GameObject end = Scenes.Obj("ConcluiuExercicio", null, typeof(endController));
        endController ec = end.GetComponent<endController>();
        Scenes.Txt("txtAcertos", end.transform);
        Transform scroll = Scenes.Obj("Scroll Questoes", end.transform, typeof(ScrollRect)).transform;
        Scenes.Obj("Content", Scenes.Obj("Viewport", scroll).transform);
        Scenes.Btn("ReiniciarBtn", end.transform, ec, "resetar");
        Scenes.Btn("Concluir", end.transform, ec, "avancar");
        ec.objQuestion = EngineHost.Prefab(null, () =>
        {
            Text line = Scenes.Txt("Question", null);
            Scenes.Obj("Mark", line.transform, typeof(Image));
            return line.gameObject;
        });
        ec.wrongOpt = Resources.Load<Sprite>("Class/WrongOption");
        ec.colorWrong = new Color(0.9f, 0.2f, 0.2f);
        return end;
    }

    // VideoController: the player (the script prepares it), the time slider and the pause button, whose
    // sprite ChangeBtnImg swaps on a click (paused: the play icon, as checkPause shows it).
    static GameObject Video()
    {
        GameObject v = Scenes.Obj("Video", null, typeof(VideoPlayer), typeof(Animator), typeof(VideoController));
        VideoPlayer player = v.GetComponent<VideoPlayer>();
        player.playOnAwake = false;
        player.source = VideoSource.Url;
        VideoController vc = v.GetComponent<VideoController>();
        vc.pause = Resources.Load<Sprite>("Class/Video/Pause");
        vc.unpause = Resources.Load<Sprite>("Class/Video/Play");
        Scenes.Btn("Screen", v.transform, vc, "ShowHide");
        vc.videoTime = Scenes.Obj("VideoTime", v.transform, typeof(Slider)).GetComponent<Slider>();
        vc.videoTime.onValueChanged.AddPersistentListener(vc, "changeValue");
        Button pause = Scenes.Btn("BtnPause", v.transform, vc, "pauseVideo");
        ChangeBtnImg swap = pause.gameObject.AddComponent<ChangeBtnImg>();
        swap.pause = vc.unpause;
        swap.unpause = vc.pause;
        pause.onClick.AddPersistentListener(swap, "changeSprite");
        vc.buttonPause = pause.GetComponent<Image>();
        vc.buttonPause.sprite = vc.pause;
        return v;
    }

    // SlideController: child 0 frames the strip of images (its child 0) and takes the swipe (SlideDraging);
    // children 1 and 2 are the back and forward buttons, each with its "Effect".
    static GameObject Slides()
    {
        GameObject s = Scenes.Obj("Slide", null, typeof(Animator), typeof(SlideController));
        SlideController sc = s.GetComponent<SlideController>();
        Scenes.Obj("Strip", Scenes.Obj("Frame", s.transform, typeof(Image), typeof(SlideDraging)).transform);
        Scenes.Obj("Effect", Scenes.Btn("BtnBack", s.transform, sc, "GoBack").transform, typeof(Image));
        Scenes.Obj("Effect", Scenes.Btn("BtnForward", s.transform, sc, "GoForward").transform, typeof(Image));
        return s;
    }

    // AnimeControl: child 0 holds the time slider, the pause button (the second Image below the root), the
    // holder of the exercise overlays (its child 2) and, last, the loading image.
    static GameObject Animation()
    {
        GameObject a = Scenes.Obj("Animacao", null, typeof(VideoPlayer), typeof(Animator), typeof(AnimeControl));
        VideoPlayer player = a.GetComponent<VideoPlayer>();
        player.playOnAwake = false;
        player.source = VideoSource.Url;
        AnimeControl ac = a.GetComponent<AnimeControl>();
        Transform screen = Scenes.Btn("Screen", a.transform, ac, "ShowHide").transform;
        ac.videoTime = Scenes.Obj("VideoTime", screen, typeof(Slider)).GetComponent<Slider>();
        ac.videoTime.onValueChanged.AddPersistentListener(ac, "changeValue");
        Scenes.Btn("BtnPause", screen, ac, "pauseVideo");
        Scenes.Obj("Effect", screen);
        Scenes.Obj("Loading", screen, typeof(Image));
        ac.pause = Resources.Load<Sprite>("Class/Video/Pause");
        ac.unpause = Resources.Load<Sprite>("Class/Video/Play");
        ac.transformBase = (RectTransform)screen;
        return a;
    }
}
