// What the scenes and prefabs would hold, built in code: scene 0 (menu), scene 1 ("DoingClass") and
// the prefabs the class flow loads. Buttons hold persistent calls, as a scene's buttons do.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the two scenes and the class's prefabs in code, object by object, so that the scripts
/// find the names, children and references they look up. Register binds scene 0 to Menu and scene 1
/// to Class. Class first registers the prefab paths the class flow loads, then builds the class
/// canvas, its steps overview and a separate leave canvas. Obj is the base of every builder: Txt
/// and Btn put a text or a button on top of it, and the builders wire fields by hand where an
/// inspector would. Names and child order are kept as the flow reads them; for example, a class
/// tile's name text comes before its description.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Copied onto the ReadingFile object each time the menu scene is built, so a change here takes
    /// effect only on the next load of scene 0.
    /// </summary>
    public static bool iplocal = true;

    public static GameObject Obj(string name, Transform parent = null, params Type[] components)
    {
        // Every object starts with a RectTransform, as objects in a canvas have, whether or not it
        // holds a UI component.
        GameObject go = new GameObject(name, typeof(RectTransform));
        // False keeps the new object's local position, rotation and scale instead of adjusting
        // them to keep its world placement under the parent.
        if (parent != null) go.transform.SetParent(parent, false);
        // Components are added in the order the caller lists them.
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    public static Text Txt(string name, Transform parent, string text = "")
    {
        Text t = Obj(name, parent, typeof(Text)).GetComponent<Text>();
        t.text = text;
        return t;
    }

    public static Button Btn(string name, Transform parent, UnityEngine.Object target, string method, params object[] args)
    {
        // The Image is added with the Button, as a scene's button has one for its graphic.
        Button b = Obj(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
        // A null target leaves the button with no call on click. Otherwise the args are stored
        // with the call and passed to the method on each click, as ChangeCourse gets -1 or 1.
        if (target != null) b.onClick.AddPersistentListener(target, method, args);
        return b;
    }

    static void Camera()
    {
        GameObject cam = Obj("Main Camera", null, typeof(Camera));
        // The tag lets Camera.main find this camera.
        cam.tag = "MainCamera";
    }

    public static void Register()
    {
        // Each scene index is bound to a name and to the builder that fills that scene.
        EngineHost.Scene(0, "Menu", Menu);
        EngineHost.Scene(1, "DoingClass", Class);
        Games.Register();
    }

    // Scene 0: login and the menu of courses and classes.
    public static void Menu()
    {
        Camera();
        Obj("ReadingFile", null, typeof(ReadingFile)).GetComponent<ReadingFile>().iplocal = iplocal;
        GameObject menu = Obj("Menu", null, typeof(MenuController), typeof(APIMenu), typeof(CacheController));
        MenuController mc = menu.GetComponent<MenuController>();
        mc.colorsGroup = new List<MenuController.ColorGroup>
        {
            new MenuController.ColorGroup { clara = new Color(1f, 0.8f, 0.4f), escura = new Color(0.8f, 0.5f, 0.1f), contrastColor = Color.white },
            new MenuController.ColorGroup { clara = new Color(0.5f, 0.8f, 1f), escura = new Color(0.1f, 0.4f, 0.7f), contrastColor = Color.white },
        };
        mc.prefabClass = ClassTile();

        Transform canvas = Obj("Canvas", null, typeof(Canvas)).transform;
        Obj("ControlAnime", canvas, typeof(Animator), typeof(AnimeMenuSupport));
        Txt("txtClass", canvas);
        // ChangeCourse gets -1 from Left and 1 from Right. The example clicks Right and then Left,
        // so it ends on the course it began with.
        Btn("Left", canvas, mc, "ChangeCourse", -1);
        Btn("Right", canvas, mc, "ChangeCourse", 1);
        Btn("Scroll", canvas, mc, "Scroll");
        // Holds the class tiles. The example waits until it has children before reading the menu,
        // then reads each tile's lock and texts from here.
        Obj("Content Aulas", canvas, typeof(HorizontalLayoutGroup));
        Obj("ImgDistance", canvas);
        Obj("ImgChangeScene", canvas, typeof(Image));
        Txt("HideText", canvas);
    }

    // The class tile that MenuController.PreencherCursos lays out, one per class.
    static GameObject ClassTile()
    {
        // A null path gives a prefab that is registered under no resource path and is reached only
        // through prefabClass.
        return EngineHost.Prefab(null, () =>
        {
            GameObject tile = Obj("Class", null, typeof(ClassControl));
            // Group must be the tile's first child: the example looks for Cadeado under child 0,
            // and a tile where it is absent counts as open.
            Transform group = Obj("Group", tile.transform, typeof(Image)).transform;
            Obj("Cadeado", group, typeof(Image));
            Transform mask = Obj("Mask", group, typeof(Image)).transform;
            Menu_CreateItens items = Obj("Items", mask, typeof(CanvasGroup), typeof(Menu_CreateItens)).GetComponent<Menu_CreateItens>();
            items.objModel = EngineHost.Prefab(null, () => Obj("Item", null, typeof(Image), typeof(Menu_Item)));
            items.sprites = new List<Sprite> { Resources.Load<Sprite>("Menu/Item") };
            Obj("Fundo", group, typeof(Image));
            // Name is added before Description, and the tile holds no other Text, so the tile's
            // texts give the name at index 0 and the description at index 1.
            Txt("Name", group);
            Txt("Description", group);
            Transform thumb = Obj("Thumb Mask", tile.transform, typeof(Image)).transform;
            Obj("Thumb", thumb, typeof(Image));
            // BtnEnter calls the tile's own ClassControl.enterClass; the example clicks it on the
            // first open tile.
            Btn("BtnEnter", tile.transform, tile.GetComponent<ClassControl>(), "enterClass");
            return tile;
        });
    }

    // Scene 1: the class, its steps overview and the prefabs its steps load.
    public static void Class()
    {
        // The prefab paths are registered before any object of the scene is built.
        ClassPrefabs();
        Camera();
        Obj("GameControl", null, typeof(GameControl));
        GameObject canvas = Obj("Canvas", null, typeof(Canvas), typeof(CanvasGroup), typeof(Animator));
        Transform c = canvas.transform;
        GameObject cls = Obj("Class", c, typeof(Animator), typeof(GeneralScript), typeof(ApiClass), typeof(APICustomize));
        GeneralScript general = cls.GetComponent<GeneralScript>();
        general.colorsGroups = new List<GeneralScript.GroupColors> { new GeneralScript.GroupColors { clara = new Color(0.5f, 0.8f, 1f), escura = new Color(0.1f, 0.4f, 0.7f) } };
        Obj("Load", cls.transform);
        // Named 2, the name the flow gives the step on screen, so the start screen counts as the
        // current step until the first Avancar brings in the next one.
        GameObject start = Obj("2", cls.transform, typeof(StartControl));
        Txt("ClassName", start.transform);
        Txt("ClassDesc", start.transform);
        Txt("NomeAula", c);
        Txt("Descricao", c);
        Obj("SliderProgress", c, typeof(Slider));
        // Avancar calls GeneralScript.Avancar. Between steps, the example waits until this button
        // can be found.
        Btn("Avancar", c, general, "Avancar");
        Obj("RightRect", c); Obj("MiddleRect", c); Obj("LeftRect", c);
        // Alpha 0 keeps the connection warning invisible while it stays in the scene.
        Obj("WarningConnection", c, typeof(CanvasGroup)).GetComponent<CanvasGroup>().alpha = 0;
        StepsOverview(c);
        // leaving stays at hand while a game hides the class canvas
        Transform goOutCanvas = Obj("Canvas - GoOut", null, typeof(Canvas)).transform;
        // Sair calls SairDaAula, and the Yes and No buttons below call ConfirmSair with true and
        // with false.
        Btn("Sair", goOutCanvas, general, "SairDaAula");
        SpeechSteps.Mics(general, goOutCanvas);
        GameObject goOut = Obj("GoOutScreen", goOutCanvas);
        Txt("Question", goOut.transform, "Leave the class?");
        Btn("Yes", goOut.transform, general, "ConfirmSair", true);
        Btn("No", goOut.transform, general, "ConfirmSair", false);
    }

    // The game step's card (GamePage): its two texts first, as fakeStart and EndGame take them in order.
    static GameObject GameCard()
    {
        GameObject card = Obj("GameLoad", null, typeof(Animator), typeof(GamePage));
        GamePage page = card.GetComponent<GamePage>();
        Txt("Nome", card.transform);
        Txt("Desc", card.transform);
        Btn("StartGame", card.transform, page, "StartGame");
        Obj("Fundo", card.transform, typeof(Image)).GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
        Obj("WinParticles", card.transform, typeof(ParticleSystem));
        Obj("WinParticlesLoop", card.transform, typeof(ParticleSystem));
        // circle and particles are set as fields here, while the two win particle objects are left
        // unwired.
        page.circle = Obj("Circle", card.transform, typeof(Image)).GetComponent<Image>();
        page.particles = Obj("Particles", card.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        return card;
    }

    static void StepsOverview(Transform canvas)
    {
        GameObject show = Obj("StepsShow", canvas, typeof(Image), typeof(StepsShow_Control));
        StepsShow_Control steps = show.GetComponent<StepsShow_Control>();
        // BtnSkipSteps calls SkipStep on the overview's StepsShow_Control.
        Btn("BtnSkipSteps", show.transform, steps, "SkipStep");
        Txt("NomeAulaSteps", show.transform);
        Txt("Description", show.transform);
        // The example waits until ContentSteps holds one child per entry of the class's etapa
        // before it shows the overview.
        Obj("ContentSteps", show.transform, typeof(HorizontalLayoutGroup));
        GameObject player = Obj("Player", show.transform, typeof(Animator), typeof(Step_Player));
        Obj("Logo", player.transform, typeof(Image));
        Txt("YouHere", player.transform, "You are here");
        Txt("Click", player.transform, "Click to start");
        // BtnStart calls Step_Player.StartClass, which the example clicks to begin the class.
        Btn("BtnStart", player.transform, player.GetComponent<Step_Player>(), "StartClass");
        // The cast holds because Obj gives every object a RectTransform.
        steps.objPlayer = (RectTransform)player.transform;
        steps.standardType = new StepsShow_Control.ClassTypes { nameOnBank = "", nameToShow = "Activity" };
        // Pairs a type's name as stored on the bank with the name shown; for example, a Mídia step
        // is shown as Video.
        steps.classTypes = new List<StepsShow_Control.ClassTypes>
        {
            new StepsShow_Control.ClassTypes { nameOnBank = "Jogo", nameToShow = "Game" },
            new StepsShow_Control.ClassTypes { nameOnBank = "Exercício", nameToShow = "Exercise" },
            new StepsShow_Control.ClassTypes { nameOnBank = "Mídia", nameToShow = "Video" },
            new StepsShow_Control.ClassTypes { nameOnBank = "Slide", nameToShow = "Slide" },
        };
        steps.modelSteps = EngineHost.Prefab(null, () =>
        {
            GameObject step = Obj("Step", null, typeof(Step_Control));
            Txt("Name", step.transform);
            Txt("Type", step.transform);
            Obj("Step", step.transform, typeof(Image));
            // Each step tile's BtnSelectThis calls SelectThis on that tile's own Step_Control.
            Btn("BtnSelectThis", step.transform, step.GetComponent<Step_Control>(), "SelectThis");
            Obj("Logo", step.transform, typeof(Image));
            return step;
        });
    }

    static void ClassPrefabs()
    {
        SpeechSteps.Register();
        LessonSteps.Register();
        EngineHost.Prefab("Class/GameLoad", GameCard);
        EngineHost.Prefab("Class/ReturningToMenu", () =>
        {
            GameObject r = Obj("ReturningToMenu");
            Txt("Text", r.transform, "Going back to the menu...");
            return r;
        });
        EngineHost.Prefab("Teacher/CanvasTeacher", () => Obj("CanvasTeacher", null, typeof(Canvas)));
        EngineHost.Prefab("Teacher/Canvas_Marca", () => Obj("Canvas_Marca", null, typeof(Canvas)));
        // A foreach variable is new on each pass, so each lambda keeps its own p, and each
        // particle prefab is named after its own path, such as Ending/ParticleWin 2.
        foreach (string p in new[] { "Ending/ParticleWin", "Ending/ParticleWin 2", "Ending/ParticelStars" })
            EngineHost.Prefab(p, () => Obj(p, null, typeof(ParticleSystem)));
        EngineHost.Prefab("Class/Ending", () =>
        {
            // Named Ending, so its copy in the scene is Ending(Clone), the name on which the
            // example's step loop stops.
            GameObject end = Obj("Ending", null, typeof(Animator), typeof(MitsukuFace), typeof(EndingClassControl), typeof(EndingClassFace));
            Txt("Title", end.transform, "Class completed!");
            // The face is nested as Rosto, Left_Eye, then Right_Eye holding Bochecha_Right, with
            // Bochecha beside Right_Eye, the same shape as Zoe's face in the speech steps.
            Transform eye = Obj("Left_Eye", Obj("Rosto", end.transform).transform, typeof(Image)).transform;
            Obj("Bochecha_Right", Obj("Right_Eye", eye, typeof(Image)).transform, typeof(Image));
            Obj("Bochecha", eye, typeof(Image));
            GameObject image = Obj("Image", end.transform, typeof(Image), typeof(AudioSource));
            MitsukuFace face = end.GetComponent<MitsukuFace>();
            // MitsukuFace gets its image and its audio source from the same child.
            face.img = image.GetComponent<Image>();
            face.audio = image.GetComponent<AudioSource>();
            // BtnMenu calls EndingClassControl.End; the example clicks it to go back to the menu.
            Btn("BtnMenu", end.transform, end.GetComponent<EndingClassControl>(), "End");
            return end;
        });
        EngineHost.Prefab("Class/SkipEtapa", () =>
        {
            GameObject skip = Obj("SkipEtapa", null, typeof(Animator), typeof(StepSkipController));
            StepSkipController s = skip.GetComponent<StepSkipController>();
            s.inputPassword = Obj("Password", skip.transform, typeof(InputField)).GetComponent<InputField>();
            // BtnPassword calls EnterPassword, which sits next to the Password field wired as
            // inputPassword.
            Btn("BtnPassword", skip.transform, s, "EnterPassword");
            s.txtNbr = Txt("Nbr", skip.transform);
            s.txtNomeEtapa = Txt("NomeEtapa", skip.transform);
            s.txtTipo = Txt("Tipo", skip.transform);
            // AddValue gets -1 from BtnLess and 1 from BtnMore.
            Btn("BtnLess", skip.transform, s, "AddValue", -1);
            Btn("BtnMore", skip.transform, s, "AddValue", 1);
            Btn("BtnSkip", skip.transform, s, "SkipProgress");
            Btn("BtnCancel", skip.transform, s, "CancelNQuit");
            return skip;
        });
    }
}
