// The game prefabs of G35-G45 (see Games.cs).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public static partial class Games
{
    /// <summary>
    /// Registers games G35 to G45 in this order. Each call passes a code, a title, a subtitle, a
    /// music and the builder method as a method group. No builder runs here; each runs only when
    /// the delegate that Game receives is invoked.
    /// </summary>
    static partial void Group4()
    {
        // Games that take a Tutorial pass its line as the sixth argument. GLOBE, CROSS, IMA9,
        // SPO7, WEATH and HANG pass none, and Globe builds its own tutorial inside its prefab
        // instead.
        Game("SALAD", "Fruit salad", "Pick four fruits and chop them", GameInfo.Music.ukelele, FruitSalad, Tutorial("Tap a fruit, then chop it"));
        Game("GLOBE", "Where are you from?", "Turn the globe and visit the countries", GameInfo.Music.goodday, Globe);
        Game("CROSS", "Word search", "Find the words in the grid", GameInfo.Music.jazzy, WordSearch);
        Game("C292", "Choose the word", "Complete the sentence", GameInfo.Music.sunny, Quiz292, Tutorial("Tap the word that completes the sentence"));
        Game("ESTA", "Seasons", "What do you wear?", GameInfo.Music.clearDay, Seasons, Tutorial("Tap what the person wears"));
        Game("IMA9", "Picture words", "Choose the name of the picture", GameInfo.Music.guitar2, PictureWords);
        Game("SPO7", "Sports", "Choose the sport of the picture", GameInfo.Music.drums, Sports);
        Game("WEATH", "Weather", "Choose the weather and check", GameInfo.Music.jazz, Weather);
        Game("CLO9", "Clothes", "Listen and tap the clothes", GameInfo.Music.nenhuma, Clothes, Tutorial("Listen, then tap the clothes they talk about"));
        Game("HANG", "Hangman", "Spell the word of the picture", GameInfo.Music.retroSoul, Hangman);
        Game("EASTER", "Easter run", "Jump over the spikes and pick up the eggs", GameInfo.Music.eletro, EasterRun, Tutorial("Tap Jump to jump"));
    }

    // An answer button whose onClick hands its own text to the quiz's VerificaResposta.
    static Text Answer(Transform parent, string button, string text, Component quiz, string answer = "")
    {
        // Btn gets no target and no method here, so the button's only call is the one added below.
        // text names the label's child object, and answer is passed to Txt as the label's starting
        // string, as in the other Txt calls that set a text.
        Button b = Scenes.Btn(button, parent, null, null);
        Text t = Scenes.Txt(text, b.transform, answer);
        // The Text component itself is bound as the argument, not a copy of its string. The call
        // therefore receives the label as it is at the moment of the click, even if the quiz has
        // rewritten it for a later question.
        b.onClick.AddPersistentListener(quiz, "VerificaResposta", t);
        return t;
    }

    // G35: nine ingredient buttons on two pages, each spawning its fruit to chop; the win button.
    static GameObject FruitSalad()
    {
        // The root carries both the Canvas and the salad controller. Every object below hangs off
        // root.transform, and the controller's fields are filled from those children as they are
        // made.
        GameObject root = Scenes.Obj("SALAD", null, typeof(Canvas), typeof(ControllerButtonsMakeSalad));
        ControllerButtonsMakeSalad menu = root.GetComponent<ControllerButtonsMakeSalad>();
        // end_Anim is the Animator of a separate End child, not of the root, so the controller
        // drives an animator on another object.
        menu.end_Anim = Scenes.Obj("End", root.transform, typeof(Animator)).GetComponent<Animator>();
        Scenes.Obj("Chops", root.transform, typeof(Text), typeof(Animator)).GetComponent<Text>().text = "Chop!";
        // The win button is made before the fruit loop because every CreateFruitMakeSalad gets it
        // as buttonWin. Its own click calls EndGame on the menu.
        GameObject win = Scenes.Btn("btnwin", root.transform, menu, "EndGame").gameObject;
        // Nine fruit names, each used three ways: "kiwi" gives the button btnkiwi, the menu field
        // btnkiwi and the sprite path SALAD/kiwi.
        foreach (string fruit in new[] { "banana", "water", "kiwi", "orange", "mamao", "apple", "lemon", "morang", "pera" })
        {
            GameObject b = Scenes.Btn("btn" + fruit, root.transform, null, null).gameObject;
            CreateFruitMakeSalad create = b.AddComponent<CreateFruitMakeSalad>();
            create.buttonWin = win;
            // The fruit prefab is a builder closure that captures the loop variable. C# gives each
            // foreach pass its own variable, so each button's builder keeps its own fruit name
            // rather than the last one, "pera".
            create.fruitprefab = EngineHost.Prefab(null, () =>
            {
                // The whole fruit carries the physics (Rigidbody2D and BoxCollider2D) and
                // FrutasMakeSalad on its root. Its picture sits on the child Inteira, which is
                // what gameFObject points to.
                GameObject f = Scenes.Obj(fruit, null, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(FrutasMakeSalad));
                FrutasMakeSalad whole = f.GetComponent<FrutasMakeSalad>();
                whole.gameFObject = Scenes.Obj("Inteira", f.transform, typeof(SpriteRenderer));
                whole.gameFObject.GetComponent<SpriteRenderer>().sprite = Picture("SALAD/" + fruit);
                // SlicedFruit is a second prefab, nested inside the first, for the cut pieces. It
                // has its own Rigidbody2D and FrutasCortadasMakeSalad, and no sprite is set on it
                // here.
                whole.SlicedFruit = EngineHost.Prefab(null, () => Scenes.Obj(fruit + " slice", null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(FrutasCortadasMakeSalad)));
                return f;
            });
            // A click calls ButtonAction on the button's own CreateFruitMakeSalad, the component
            // that holds both the fruit prefab and the win button.
            b.GetComponent<Button>().onClick.AddPersistentListener(create, "ButtonAction");
            // Type.GetField with only a name finds public fields only. The controller must
            // therefore declare a public field named btn plus each of the nine fruits, of a type
            // that accepts a GameObject. Otherwise GetField returns null and SetValue throws.
            typeof(ControllerButtonsMakeSalad).GetField("btn" + fruit).SetValue(menu, b); // the menu's field of that name
        }
        // The page buttons are both stored on the menu's fields and wired to its btnAvancar and
        // btnVoltar handlers, so the menu holds the objects as well as receiving their clicks.
        menu.btnavancar = Scenes.Btn("btnavancar", root.transform, menu, "btnAvancar").gameObject;
        menu.btnvoltar = Scenes.Btn("btnvoltar", root.transform, menu, "btnVoltar").gameObject;
        // Mesa and Blade are told apart by tag. Unity throws when a tag that is not defined in the
        // project is assigned, so these strings, like Player and Ground further down, must exist
        // in the tag list.
        Scenes.Obj("Mesa", root.transform, typeof(BoxCollider2D)).tag = "Mesa";
        Scenes.Obj("Blade", root.transform, typeof(CircleCollider2D)).tag = "Blade";
        return root;
    }

    // G36: the globe with its country points, the focus, the two panels, the video, the end button and
    // the globe's own tutorial.
    static GameObject Globe()
    {
        // GamesResourcesFinder sits on the root next to the controller. The loop below fills it
        // with one download entry per country.
        GameObject root = Scenes.Obj("GLOBE", null, typeof(Controller_Game_Globe), typeof(GamesResourcesFinder));
        Transform r = root.transform;
        Controller_Game_Globe globe = root.GetComponent<Controller_Game_Globe>();
        // The globe scene brings its own camera, placed at (0, 1, -10).
        Scenes.Obj("Main Camera", r, typeof(Camera)).transform.position = new Vector3(0, 1, -10);
        Scenes.Obj("Pivot", r, typeof(RotateGlobo));
        // The country points are made as children of Sphere, so they keep their place on it
        // wherever Sphere moves or turns.
        Transform sphere = Scenes.Obj("Sphere", r, typeof(MeshRenderer)).transform;
        Scenes.Obj("Focus", r, typeof(BoxCollider), typeof(FocusObject)).GetComponent<FocusObject>().blue = new Material { name = "Blue", color = Color.blue };
        // CanvasGame holds the children Bandeira, NomePais and BtnSelect, and BtnSelect calls
        // SelectCountry on the controller. The Questions canvas offers WatchVideo and
        // GoBackToWorld.
        Transform game = Scenes.Obj("CanvasGame", r, typeof(Canvas), typeof(Animator)).transform;
        Scenes.Obj("Bandeira", game, typeof(Image));
        Scenes.Txt("NomePais", game);
        Scenes.Btn("BtnSelect", game, globe, "SelectCountry");
        Transform questions = Scenes.Obj("Canvas - Questions", r, typeof(Canvas), typeof(Animator)).transform;
        Scenes.Txt("VisitarTxt", questions);
        Scenes.Btn("BtnWatch", questions, globe, "WatchVideo");
        // GoBackToWorld starts non-interactable, so its clicks do nothing until code sets
        // interactable back to true.
        Scenes.Btn("BtnGoBack", questions, globe, "GoBackToWorld").interactable = false;
        GameObject video = Scenes.Obj("Video", r, typeof(VideoPlayer), typeof(Video_Controller));
        // The video object starts at zero scale with playOnAwake off, so on load it neither shows
        // nor plays. With the source set to Url, the player plays from its url field, which is not
        // set here.
        video.transform.localScale = Vector3.zero;
        video.GetComponent<VideoPlayer>().playOnAwake = false;
        video.GetComponent<VideoPlayer>().source = VideoSource.Url;
        // the end button that EndBtnControl shows once every country is watched; its click ends the game
        // through FinishedAudio.win, the generic ender (PointLookAt.win is private: no button reaches it)
        GameObject end = Scenes.Obj("EndBtn", r, typeof(Image), typeof(Button), typeof(Animator), typeof(EndBtnControl), typeof(FinishedAudio));
        end.GetComponent<Button>().onClick.AddPersistentListener(end.GetComponent<FinishedAudio>(), "win");
        // points gets a new list before the loop adds each PointLookAt. EndBtnControl therefore
        // sees exactly the countries made here, two with this array.
        end.GetComponent<EndBtnControl>().points = new List<PointLookAt>();
        string[] countries = { "Brazil", "Japan" };
        for (int i = 0; i < countries.Length; i++)
        {
            // NameToLayer returns -1 for a layer name the project does not define, and Unity
            // rejects -1 as a layer. The PointCountry layer must therefore exist.
            GameObject p = Scenes.Obj(countries[i], sphere, typeof(MeshRenderer), typeof(BoxCollider), typeof(PointLookAt));
            p.layer = LayerMask.NameToLayer("PointCountry");
            // The points are one unit apart along x and one unit in front in the sphere's local
            // space: Brazil at (0, 0, -1), Japan at (1, 0, -1).
            p.transform.localPosition = new Vector3(i, 0, -1);
            PointLookAt point = p.GetComponent<PointLookAt>();
            point.nome = countries[i];
            // The flag and the movie share one path, GLOBE/ plus the country name, for example
            // GLOBE/Japan for both.
            point.bandeira = point.movie = "GLOBE/" + countries[i];
            // thisRot's y angle is 40 + 100 * i degrees: 40 for Brazil and 140 for Japan, so each
            // country gets a different angle.
            point.thisRot = new Vector3(0, 40 + 100 * i, 0);
            // Only the flag path is queued, as an image (isImg true). The movie path, although
            // equal, gets no entry of its own.
            root.GetComponent<GamesResourcesFinder>().archives.Add(new GamesResourcesFinder.ArchiveDownload { resource = point.bandeira, isImg = true });
            end.GetComponent<EndBtnControl>().points.Add(point);
        }
        // The tutorial is a child object with its own canvas and animator. BtnPlay calls
        // Start_Tutorial and BtnClose calls DestroyTutorial, both on tutorial_Globo, which is also
        // given its Animator and its own GameObject.
        GameObject tutorial = Scenes.Obj("Tutorial", r, typeof(Canvas), typeof(Animator), typeof(tutorial_Globo));
        tutorial_Globo tuto = tutorial.GetComponent<tutorial_Globo>();
        Scenes.Txt("Text", tutorial.transform, "Turn the globe, choose a country and watch its video");
        tuto.anim_tuto = tutorial.GetComponent<Animator>();
        tuto.tutorial = tutorial;
        tuto.btnstart = Scenes.Btn("BtnPlay", tutorial.transform, tuto, "Start_Tutorial").gameObject;
        Scenes.Btn("BtnClose", tutorial.transform, tuto, "DestroyTutorial");
        return root;
    }

    // G37: a grid of 21 x 10 letter cells, the words to hide and their list, the drag over the grid.
    static GameObject WordSearch()
    {
        GameObject root = Scenes.Obj("CROSS", null, typeof(Canvas), typeof(CrosswordManager), typeof(CrosswordDrag));
        CrosswordManager grid = root.GetComponent<CrosswordManager>();
        grid.lettersOrganizer = Scenes.Obj("Letters", root.transform).transform;
        // The count 21 * 10 = 210 makes one cell per grid slot under lettersOrganizer. Each cell
        // gets CrosswordLetter first and a Text second, on the same object.
        for (int i = 0; i < 21 * 10; i++) Scenes.Obj("Cell", grid.lettersOrganizer, typeof(CrosswordLetter)).AddComponent<Text>();
        grid.textsOrganizer = Scenes.Obj("Words", root.transform).transform;
        // textPrefab builds a single unparented Word text. textsOrganizer is kept as the separate
        // parent for the listed words.
        grid.textPrefab = EngineHost.Prefab(null, () => Scenes.Txt("Word", null).gameObject);
        // All four words are upper case. The longest, HOUSE, has five letters, which fits along
        // the ten-cell side of the grid.
        grid.phrases = new List<string> { "CAT", "HOUSE", "TREE", "BALL" };
        return root;
    }

    // G38: a statement and three options.
    static GameObject Quiz292()
    {
        GameObject root = Scenes.Obj("C292", null, typeof(Canvas), typeof(AudioSource), typeof(Ctrl292));
        Ctrl292 quiz = root.GetComponent<Ctrl292>();
        // The quiz is given the root's own AudioSource, next to the correct and wrong clips it is
        // handed.
        quiz.audio = root.GetComponent<AudioSource>();
        quiz.correct = Clip("correct");
        quiz.wrong = Clip("wrong");
        Scenes.Txt("Enunciado", root.transform);
        // Three buttons Op1 to Op3 with labels TextOp1 to TextOp3, each wired to VerificaResposta
        // through Answer. No answer string is passed here, unlike in Seasons.
        for (int i = 1; i <= 3; i++) Answer(root.transform, "Op" + i, "TextOp" + i, quiz);
        // Each certo repeats one of its three options word for word: "is" is OP2 in the first
        // question and "are" is OP1 in the second. In each enunciado, ___ marks the gap.
        quiz.Questoes = new List<Ctrl292.Opcao>
        {
            new Ctrl292.Opcao { enunciado = "She ___ a teacher.", OP1 = "are", OP2 = "is", OP3 = "am", certo = "is" },
            new Ctrl292.Opcao { enunciado = "They ___ friends.", OP1 = "are", OP2 = "is", OP3 = "be", certo = "are" },
        };
        return root;
    }

    // G39: a person and a background per season, the sentence, the season's title, a stage of answers
    // per question.
    static GameObject Seasons()
    {
        GameObject root = Scenes.Obj("ESTA", null, typeof(Canvas), typeof(CtrlEstacoes));
        CtrlEstacoes quiz = root.GetComponent<CtrlEstacoes>();
        Transform r = root.transform;
        // bg and People1 are plain named children. The per-question sprites and clips in Questoes
        // are not put on them here.
        Scenes.Obj("bg", r, typeof(Image));
        Scenes.Obj("People1", r, typeof(Image), typeof(AudioSource));
        // Both texts start with placeholders, a blank sentence and the title Winter, which is the
        // weather of the first question.
        Scenes.Txt("Enunciado", r, "I wear ___________");
        Scenes.Txt("Enunciados", r, "Winter");
        quiz.correct = Clip("correct");
        quiz.wrong = Clip("wrong");
        // Row s holds the three answers of stage s + 1: row 0 contains "a coat", the first Certo,
        // and row 1 contains "a swimsuit", the second.
        string[,] stages = { { "a coat", "shorts", "sandals" }, { "a scarf", "a swimsuit", "boots" } };
        quiz.stage1 = Scenes.Obj("stage1", r);
        quiz.stage2 = Scenes.Obj("stage2", r);
        // Only stage1 is active at the start, and stage2 waits hidden. Each stage stays a plain
        // object whose children are the answer buttons.
        quiz.stage2.SetActive(false);
        GameObject[] stage = { quiz.stage1, quiz.stage2 };
        for (int s = 0; s < 2; s++)
            for (int i = 0; i < 3; i++) Answer(stage[s].transform, "Answer" + i, "Text", quiz, stages[s, i]);
        // The Certo of question k lies in row k of stages. The question list and the array must
        // stay in step if either is edited.
        quiz.Questoes = new List<CtrlEstacoes.Opcao>
        {
            new CtrlEstacoes.Opcao { Enunciado = "I wear a coat.", Certo = "a coat", weather = "Winter", person = Picture("ESTA/girl"), bg = Picture("ESTA/snow"), audio = Clip("ESTA/coat") },
            new CtrlEstacoes.Opcao { Enunciado = "I wear a swimsuit.", Certo = "a swimsuit", weather = "Summer", person = Picture("ESTA/boy"), bg = Picture("ESTA/beach"), audio = Clip("ESTA/swimsuit") },
        };
        return root;
    }

    // G40: a picture and four words.
    static GameObject PictureWords()
    {
        GameObject root = Scenes.Obj("IMA9", null, typeof(Canvas), typeof(AudioSource), typeof(CtrlImagesA9));
        CtrlImagesA9 quiz = root.GetComponent<CtrlImagesA9>();
        quiz.audio = root.GetComponent<AudioSource>();
        quiz.correct = Clip("correct");
        quiz.wrong = Clip("wrong");
        // Certo repeats one of OP1 to OP4: hat is OP2 and jacket is OP3. Each sprite is loaded
        // from IMA9/ plus the right word.
        quiz.Questoes = new List<CtrlImagesA9.Opcao>
        {
            new CtrlImagesA9.Opcao { OP1 = "shirt", OP2 = "hat", OP3 = "shoes", OP4 = "dress", Certo = "hat", sprite = Picture("IMA9/hat") },
            new CtrlImagesA9.Opcao { OP1 = "skirt", OP2 = "socks", OP3 = "jacket", OP4 = "cap", Certo = "jacket", sprite = Picture("IMA9/jacket") },
        };
        // The Image starts with the first question's sprite. Questoes must be filled before this
        // line, and indexing [0] needs at least one question.
        Scenes.Obj("Image", root.transform, typeof(Image)).GetComponent<Image>().sprite = quiz.Questoes[0].sprite;
        // Four buttons Op1 to Op4, one for each OP field of a question.
        for (int i = 1; i <= 4; i++) Answer(root.transform, "Op" + i, "TextOp" + i, quiz);
        return root;
    }

    // G41: a sport's picture and three names; each sport's name is spoken.
    static GameObject Sports()
    {
        GameObject root = Scenes.Obj("SPO7", null, typeof(Canvas), typeof(AudioSource), typeof(CtrlSports7));
        CtrlSports7 quiz = root.GetComponent<CtrlSports7>();
        quiz.audio = root.GetComponent<AudioSource>();
        quiz.correct = Clip("correct");
        quiz.wrong = Clip("wrong");
        // Each question pairs a picture and a clip of its right sport, both loaded from SPO7/ plus
        // certo: soccer, then basketball, which is OP2 in the second question.
        quiz.Questoes = new List<CtrlSports7.Opcao>
        {
            new CtrlSports7.Opcao { OP1 = "soccer", OP2 = "tennis", OP3 = "swimming", certo = "soccer", sprite = Picture("SPO7/soccer"), sportA = Clip("SPO7/soccer") },
            new CtrlSports7.Opcao { OP1 = "volleyball", OP2 = "basketball", OP3 = "running", certo = "basketball", sprite = Picture("SPO7/basketball"), sportA = Clip("SPO7/basketball") },
        };
        // As in PictureWords, the first sprite is shown before any answer is given, so Questoes is
        // assigned first.
        Scenes.Obj("ImageSport", root.transform, typeof(Image)).GetComponent<Image>().sprite = quiz.Questoes[0].sprite;
        // Three buttons, matching OP1 to OP3.
        for (int i = 1; i <= 3; i++) Answer(root.transform, "Op" + i, "TextOp" + i, quiz);
        return root;
    }

    // G42: a sentence, a dropdown of weathers, the check button that hands over the dropdown's label,
    // and the green flash.
    static GameObject Weather()
    {
        GameObject root = Scenes.Obj("WEATH", null, typeof(Canvas), typeof(AudioSource), typeof(CtrlWeather));
        CtrlWeather quiz = root.GetComponent<CtrlWeather>();
        quiz.audio = root.GetComponent<AudioSource>();
        quiz.correct = Clip("correct");
        quiz.wrong = Clip("wrong");
        Scenes.Txt("Enunciado", root.transform);
        quiz.dropAnswers = Scenes.Obj("Dropdown", root.transform, typeof(Image), typeof(Dropdown)).GetComponent<Dropdown>();
        // Four options are appended in this order: an empty label first, then sunny, rainy and
        // snowy. Each certo below is spelled like one of these option texts.
        foreach (string w in new[] { "", "sunny", "rainy", "snowy" }) quiz.dropAnswers.options.Add(new Dropdown.OptionData { text = w });
        // captionText is set to the Label child, the Text into which a Dropdown writes the text of
        // the chosen option.
        quiz.dropAnswers.captionText = Scenes.Txt("Label", quiz.dropAnswers.transform);
        // BtnCheck passes that caption Text, so the call receives the label of the current choice.
        // After rainy is picked, the label reads "rainy".
        Scenes.Btn("BtnCheck", root.transform, quiz, "VerificaResposta", quiz.dropAnswers.captionText);
        // CanvasWait, with its Flash image, starts inactive and covers nothing until something
        // activates it.
        quiz.objCanvasWait = Scenes.Obj("CanvasWait", root.transform, typeof(Canvas));
        Scenes.Obj("Flash", quiz.objCanvasWait.transform, typeof(Image));
        quiz.objCanvasWait.SetActive(false);
        // Both certo values, rainy and sunny, are options of the dropdown above.
        quiz.Questoes = new List<CtrlWeather.Opcao>
        {
            new CtrlWeather.Opcao { enunciado = "Take your umbrella. It is ___.", certo = "rainy" },
            new CtrlWeather.Opcao { enunciado = "Let's go to the beach. It is ___.", certo = "sunny" },
        };
        return root;
    }

    // G43: two dialogues, the clothes of both people and the hit counters.
    static GameObject Clothes()
    {
        GameObject root = Scenes.Obj("CLO9", null, typeof(Canvas), typeof(Animator), typeof(GameClothe09));
        GameClothe09 game = root.GetComponent<GameClothe09>();
        Transform r = root.transform;
        game.Enunciado = Scenes.Txt("Enunciado", r, "What do they wear?");
        game.audioAcertos = Scenes.Obj("AudioAcertos", r, typeof(AudioSource)).GetComponent<AudioSource>();
        game.audioEnun = Scenes.Obj("AudioEnun", r, typeof(AudioSource)).GetComponent<AudioSource>();
        // Each person gets an array of two clips: Anna's go in audiosDialogo and Tom's in
        // dialogo2, all loaded from CLO9/.
        game.audiosDialogo = new[] { Clip("CLO9/anna1"), Clip("CLO9/anna2") };
        game.dialogo2 = new[] { Clip("CLO9/tom1"), Clip("CLO9/tom2") };
        game.correct = Clip("correct");
        game.wrong = Clip("wrong");
        // Two questions, one per person, whose Certo strings equal the cloth.text values given to
        // the buttons below.
        game.Questoes = new List<GameClothe09.Opcao> { new GameClothe09.Opcao { Certo = "Anna" }, new GameClothe09.Opcao { Certo = "Tom" } };
        // The counters start at 0 / 6 and 0 / 5, matching the six Anna buttons and the five Tom
        // buttons below.
        Scenes.Txt("Acertos 1", r, "0 / 6");
        Scenes.Txt("Acertos 2", r, "0 / 5");
        Scenes.Btn("BtnReplay", r, game, "ButtonReplay");
        Scenes.Btn("BtnNext", r, game, "ChangeEtapa");
        // Eleven cloth buttons. i from 0 to 5 gives Anna0 to Anna5, and i from 6 to 10 gives Tom6
        // to Tom10, because the index is not reset for Tom.
        for (int i = 0; i < 11; i++)
        {
            Button b = Scenes.Btn((i < 6 ? "Anna" : "Tom") + i, r, null, null);
            GameClothe09Objs cloth = b.gameObject.AddComponent<GameClothe09Objs>();
            // text is the owner's name, the same string as that person's Certo.
            cloth.text = i < 6 ? "Anna" : "Tom";
            // Each click calls ChooseThis on the button's own GameClothe09Objs.
            b.onClick.AddPersistentListener(cloth, "ChooseThis");
        }
        return root;
    }

    // G44: the picture, the answer slots, the letter tiles and their models; the pictures are downloaded.
    static GameObject Hangman()
    {
        // The root has no components. The camera, the canvas and the controller are siblings under
        // it.
        GameObject root = Scenes.Obj("HANG", null);
        Scenes.Obj("CameraHangMan", root.transform, typeof(Camera));
        Transform canvas = Scenes.Obj("Canvas - HangMan", root.transform, typeof(Canvas), typeof(Animator)).transform;
        Scenes.Obj("ImgShow", canvas, typeof(Image));
        Scenes.Txt("SubtitleText", canvas);
        Scenes.Txt("TxtInfo", canvas);
        GameObject controller = Scenes.Obj("ControllerHangMan", root.transform, typeof(GamesResourcesFinder), typeof(GameHangManModel));
        GameHangManModel model = controller.GetComponent<GameHangManModel>();
        // Color with three arguments sets alpha to 1, so cameraColor is the opaque RGB (0.4, 0.7,
        // 1).
        model.cameraColor = new Color(0.4f, 0.7f, 1f);
        // The model is given two layout parents on the canvas, allignRight and allignQuest, next
        // to the slot and tile templates built below.
        model.allignRight = Scenes.Obj("AllignRight", canvas).transform;
        model.allignQuest = Scenes.Obj("AllignQuest", canvas).transform;
        model.modelRight = EngineHost.Prefab(null, () =>
        {
            GameObject slot = Scenes.Obj("Right", null, typeof(Image), typeof(GameHangManRight));
            Scenes.Txt("txtLetter", slot.transform);
            return slot;
        });
        model.modelLetter = EngineHost.Prefab(null, () =>
        {
            // Each tile is a button whose click calls ChooseLetter on the GameHangManLetter added
            // to that same tile. Its letter shows in the child txtLetter.
            Button tile = Scenes.Btn("Letter", null, null, null);
            tile.onClick.AddPersistentListener(tile.gameObject.AddComponent<GameHangManLetter>(), "ChooseLetter");
            Scenes.Txt("txtLetter", tile.transform);
            return tile.gameObject;
        });
        // imgShow holds a path string rather than a sprite, unlike the quizzes above that load
        // pictures through Picture. "ice cream" contains a space, and letrasSobressalentes is
        // Poucas for the first question and Media for the second.
        model.questoes = new List<GameHangManModel.Question>
        {
            new GameHangManModel.Question { imgShow = "HANG/cat", wordCorrect = "cat", subtitle = "A pet", letrasSobressalentes = GameHangManModel.Question.myEnum.Poucas },
            new GameHangManModel.Question { imgShow = "HANG/icecream", wordCorrect = "ice cream", subtitle = "Cold and sweet", letrasSobressalentes = GameHangManModel.Question.myEnum.Media },
        };
        return root;
    }

    // G45: the runner, its camera, two chunks of ground with eggs and a spike, the chunk recycler, a
    // parallax layer and the HUD with the start and jump buttons.
    static GameObject EasterRun()
    {
        GameObject root = Scenes.Obj("EASTER", null);
        Transform r = root.transform;
        GameObject player = Scenes.Obj("Player", r, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Animator), typeof(EasterRun_Player));
        player.tag = "Player";
        // The runner starts at x = -8. TheSleeper later sits twelve units behind it.
        player.transform.position = new Vector3(-8, 0, 0);
        // Pew is an empty child marker, 0.05 above the player's origin.
        Scenes.Obj("Pew", player.transform).transform.localPosition = new Vector3(0, 0.05f, 0);
        Scenes.Obj("Sprite", player.transform, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().sprite = Picture("EASTER/bunny");
        // The camera's EasterRun_CameraFollow gets the player's transform as toFollow.
        Scenes.Obj("Camera", r, typeof(Camera), typeof(EasterRun_CameraFollow)).GetComponent<EasterRun_CameraFollow>().toFollow = player.transform;
        Scenes.Obj("Particle System", r, typeof(ParticleSystem));
        GameObject bg = Scenes.Obj("Background", r, typeof(SpriteRenderer), typeof(EasterRun_ParalaxBackground));
        // The background sprite comes from a new 1000 x 500 texture pivoted at its centre. No
        // image is loaded into it.
        bg.GetComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(1000, 500), new Rect(0, 0, 1000, 500), new Vector2(0.5f, 0.5f));
        // GetField with Instance | NonPublic finds only non-public instance fields.
        // parallaxEffectMultiplier must keep that exact name and stay non-public, or GetField
        // returns null and SetValue throws.
        typeof(EasterRun_ParalaxBackground).GetField("parallaxEffectMultiplier", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(bg.GetComponent<EasterRun_ParalaxBackground>(), new Vector2(0.5f, 0)); // its editor value
        EasterRun_ChunkMaster master = Scenes.Obj("Chunks", r, typeof(EasterRun_ChunkMaster)).GetComponent<EasterRun_ChunkMaster>();
        // Two chunks are built the same way and differ only in name, Chunk0 and Chunk1. Both are
        // added to master.chunks, which is only added to and so must already exist.
        for (int c = 0; c < 2; c++)
        {
            GameObject chunk = Scenes.Obj("Chunk" + c, master.transform, typeof(EasterRun_Chunk));
            GameObject ground = Scenes.Obj("Ground", chunk.transform, typeof(SpriteRenderer), typeof(BoxCollider2D));
            ground.tag = "Ground";
            ground.layer = LayerMask.NameToLayer("Ground");
            // Ground is one unit high (a 100-pixel sprite at Sprite.Create's default 100 pixels
            // per unit), stretched to 20 units wide and centred at y = -0.5. Its top edge is
            // therefore at y = 0 in the chunk.
            ground.transform.localPosition = new Vector3(0, -0.5f, 0);
            ground.transform.localScale = new Vector3(20, 1, 1);
            ground.GetComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f));
            for (int e = 0; e < 3; e++)
            {
                GameObject egg = Scenes.Obj("Egg" + e, chunk.transform, typeof(SpriteRenderer), typeof(Animator), typeof(CircleCollider2D), typeof(EasterRun_Coin));
                // Eggs sit at x = -4 + 3e, that is -4, -1 and 2, one unit up. Each is given the
                // blue and the pink egg sprites.
                egg.transform.localPosition = new Vector3(-4 + 3 * e, 1, 0);
                egg.GetComponent<EasterRun_Coin>().eggs = new List<Sprite> { Picture("EASTER/egg blue"), Picture("EASTER/egg pink") };
            }
            // One spike per chunk at x = 6, half a unit up, past the last egg at x = 2.
            Scenes.Obj("Spike", chunk.transform, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(EasterRun_Spike)).transform.localPosition = new Vector3(6, 0.5f, 0);
            master.chunks.Add(chunk);
        }
        // TheSleeper stands alone at x = -20, outside any chunk and twelve units behind the
        // runner's start.
        Scenes.Obj("TheSleeper", r, typeof(BoxCollider2D), typeof(EasterRun_TheSleeper)).transform.position = new Vector3(-20, 0, 0);
        GameObject hud = Scenes.Obj("HUD", r, typeof(Canvas), typeof(Animator), typeof(EasterRun_Manager));
        EasterRun_Manager manager = hud.GetComponent<EasterRun_Manager>();
        // eggTxt starts as five zeros. The Lives and OldLives texts start with no string given.
        manager.eggTxt = Scenes.Txt("Eggs", hud.transform, "00000");
        manager.livesTxt = Scenes.Txt("Lives", hud.transform);
        manager.oldTxt = Scenes.Txt("OldLives", hud.transform);
        // BtnGo calls GameStart on the manager. JumpBtn gets no Button here, only an Image and
        // EasterRun_JumpBtn.
        Scenes.Btn("BtnGo", hud.transform, manager, "GameStart");
        Scenes.Obj("JumpBtn", hud.transform, typeof(Image), typeof(EasterRun_JumpBtn));
        return root;
    }
}
