// The game prefabs of G12-G22 (see Games.cs).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Games
{
    /// <summary>
    /// These registrations go through the same Game helper as Group1, so each tag gets its Info and
    /// Game resources. The calls without a Tutorial argument leave the tutorial null.
    /// </summary>
    static partial void Group2()
    {
        Game("A8C", "Colours", "Read the colour and tap its swatch", GameInfo.Music.sunny, Colours, Tutorial("Tap the colour you read"));
        Game("A9G", "Fill the gaps", "Drag the words into the gaps", GameInfo.Music.jazzy, FillTheGaps, Tutorial("Drag each word to its gap"));
        Game("Aula3", "Choose the alternative", "Look at the picture and choose", GameInfo.Music.clearDay, ChooseAlternative);
        Game("Aula5", "Restaurant chat", "Answer the waiter", GameInfo.Music.jazz, RestaurantChat);
        Game("la5", "Choose the food", "Tap the food you read", GameInfo.Music.ukelele, ChooseFood, Tutorial("Tap the bubble with the food"));
        Game("MENU", "Restaurant menu", "Choose a food and a drink", GameInfo.Music.goodday, RestaurantMenu);
        Game("Check", "Tap and listen", "Tap every picture and listen", GameInfo.Music.nenhuma, TapAndListen);
        Game("CckW", "Dress the mannequin", "Drag the clothes onto the mannequin", GameInfo.Music.retroSoul, DressMannequin);
        Game("GameAudio", "Listen and drag", "Drag each piece to its slot", GameInfo.Music.nenhuma, ThreeSlotAudio);
        Game("QM", "Timed picture quiz", "Answer before the time runs out", GameInfo.Music.eletro, TimedPictureQuiz, Tutorial("Choose the name of the picture"));
        Game("AudioPlay", "Listen", "Listen to the words", GameInfo.Music.nenhuma, AudioSlideshow);
    }

    /// <summary>
    /// ClipOf adds the "Games/" prefix: ClipOf("A9G/correct") loads "Games/A9G/correct".
    /// </summary>
    static AudioClip ClipOf(string name) { return Resources.Load<AudioClip>("Games/" + name); }

    // The game's own camera: the class's Main Camera is off while a game plays.
    static void GameCamera(Transform parent)
    {
        // Tagging the camera MainCamera makes it the one Unity's Camera.main returns, as long as
        // it is the enabled camera with that tag.
        Scenes.Obj("Camera", parent, typeof(Camera)).tag = "MainCamera";
    }

    // BtnOption, BtnOption 2..4, each calling target.AnswerQuestion(i), with a Text.
    static void ChooseButtons(Transform parent, Object target)
    {
        // The index i sent to AnswerQuestion runs from 0 to 3, matching the zero-based ops and
        // rightOne of the questions. rightOne 1 therefore belongs to the second button, named
        // "BtnOption 2".
        for (int i = 0; i < 4; i++)
            Scenes.Txt("Text", Scenes.Btn(i == 0 ? "BtnOption" : "BtnOption " + (i + 1), parent, target, "AnswerQuestion", i).transform);
    }

    /// <summary>
    /// At sets the local position with z fixed at 0 and returns the same object, so creation and
    /// placement fit in one expression.
    /// </summary>
    static GameObject At(GameObject go, float x, float y) { go.transform.localPosition = new Vector3(x, y, 0); return go; }

    // G12: a colour name and a swatch per colour.
    static GameObject Colours()
    {
        GameObject root = Scenes.Obj("A8C", null, typeof(Canvas), typeof(Animator), typeof(A8CQuestionManager));
        A8CQuestionManager quiz = root.GetComponent<A8CQuestionManager>();
        quiz.questionTitle = Scenes.Txt("Title", root.transform);
        quiz.answersOrganizer = Scenes.Obj("Answers", root.transform).transform;
        string[] names = { "Red", "Blue", "Green" };
        Color[] colors = { Color.red, Color.blue, Color.green };
        // names and colors are parallel arrays. Index i gives both the question title and the
        // swatch's colour, so each question's answer has the same colour as the question.
        for (int i = 0; i < names.Length; i++)
        {
            // The swatches have no Text; only the title shows the colour's name.
            Scenes.Obj("Swatch" + i, quiz.answersOrganizer, typeof(Image), typeof(Button), typeof(Animator), typeof(A8CAnswerButton));
            quiz.questions.Add(new A8CQuestionClass { questionTitle = names[i], qColor = colors[i], thisAnswer = new A8CAnswerClass { image = Picture("A8C/" + names[i]), color = colors[i] } });
        }
        return root;
    }

    // G13: a sentence of words (the gaps take the dragged words) and the word chips.
    static GameObject FillTheGaps()
    {
        GameObject root = Scenes.Obj("A9G", null, typeof(Animator), typeof(A9GQuestionManager));
        A9GQuestionManager quiz = root.GetComponent<A9GQuestionManager>();
        Transform canvas = Scenes.Obj("CanvasA9", root.transform, typeof(Canvas)).transform;
        // This game has its own audio component and its own clips under Games/A9G rather than the
        // shared Sounds helper.
        A9GAudioSystem sounds = Scenes.Obj("AudioSystem", root.transform, typeof(AudioSource), typeof(A9GAudioSystem)).GetComponent<A9GAudioSystem>();
        sounds.correct = ClipOf("A9G/correct");
        sounds.wrong = ClipOf("A9G/wrong");
        quiz.questionOrganizer = Scenes.Obj("Sentence", canvas).transform;
        // Six word slots are created under Sentence; the first sentence splits on spaces into
        // exactly six tokens.
        for (int i = 0; i < 6; i++) Scenes.Obj("Word" + i, quiz.questionOrganizer, typeof(Text), typeof(A9GDrop));
        quiz.answerOrganizer = Scenes.Obj("Words", canvas).transform;
        for (int i = 0; i < 3; i++) Scenes.Txt("Text", Scenes.Obj("Chip" + i, quiz.answerOrganizer, typeof(Image), typeof(A9GDrag)).transform);
        string[,] data = { { "The cat _ on the _", "sits", "mat", "blue" }, { "I _ a red _", "have", "car", "runs" } };
        for (int q = 0; q < data.GetLength(0); q++)
        {
            A9GQuestionClass question = new A9GQuestionClass { question = data[q, 0] };
            // The two right words carry indexToSet 0 and 1, one for each '_' in order. The third
            // word is the wrong one and leaves indexToSet unset.
            question.answers.Add(new A9GAnswerClass { answer = data[q, 1], isCorrect = true, indexToSet = 0 });
            question.answers.Add(new A9GAnswerClass { answer = data[q, 2], isCorrect = true, indexToSet = 1 });
            question.answers.Add(new A9GAnswerClass { answer = data[q, 3], isCorrect = false });
            quiz.questions.Add(question);
        }
        return root;
    }

    // G14: a picture and four options.
    static GameObject ChooseAlternative()
    {
        // Aula3 brings its own camera and has no Animator. Its four buttons call AnswerQuestion on
        // the control component.
        GameObject root = Scenes.Obj("Aula3", null, typeof(Canvas), typeof(Aula3_ChooseAlt_Control));
        Aula3_ChooseAlt_Control quiz = root.GetComponent<Aula3_ChooseAlt_Control>();
        GameCamera(root.transform);
        Scenes.Obj("ImgShowing", root.transform, typeof(Image));
        Scenes.Obj("ImgShowing Full", root.transform, typeof(Image));
        ChooseButtons(root.transform, quiz);
        quiz.cameraColor = Color.cyan;
        // padrao, acerto and erro are set to white, green and red.
        quiz.padrao = Color.white; quiz.acerto = Color.green; quiz.erro = Color.red;
        quiz.btnSprite = Picture("Aula3/button");
        // rightOne is zero-based into ops: "school" is at index 1 and "bakery" at index 0.
        quiz.questions = new List<Aula3_ChooseAlt_Control.Question>
        {
            new Aula3_ChooseAlt_Control.Question { enunciadoImg = Picture("Aula3/school"), ops = new List<string> { "hospital", "school", "bank", "park" }, rightOne = 1 },
            new Aula3_ChooseAlt_Control.Question { enunciadoImg = Picture("Aula3/bakery"), ops = new List<string> { "bakery", "zoo", "beach", "church" }, rightOne = 0 },
        };
        return root;
    }

    // G15: the chat's bubbles and four replies.
    static GameObject RestaurantChat()
    {
        GameObject root = Scenes.Obj("Aula5", null, typeof(Canvas), typeof(Aula5_RestaurantChat_Controller));
        Aula5_RestaurantChat_Controller chat = root.GetComponent<Aula5_RestaurantChat_Controller>();
        Scenes.Obj("AllignerFalas", root.transform);
        ChooseButtons(root.transform, chat);
        chat.padrao = Color.white; chat.acerto = Color.green; chat.erro = Color.red;
        chat.btnSprite = Picture("Aula5/button");
        // The two speech prefabs differ only in name. Each is an Image with Aula5_RestaurantSpeach
        // and a Text child, assigned to othertalks and playertalks.
        chat.othertalks = EngineHost.Prefab(null, () => { GameObject b = Scenes.Obj("OtherTalks", null, typeof(Image), typeof(Aula5_RestaurantSpeach)); Scenes.Txt("Text", b.transform); return b; });
        chat.playertalks = EngineHost.Prefab(null, () => { GameObject b = Scenes.Obj("PlayerTalks", null, typeof(Image), typeof(Aula5_RestaurantSpeach)); Scenes.Txt("Text", b.transform); return b; });
        // Each rightOne indexes the same four ops that ChooseButtons wires as indices 0 to 3;
        // "Orange juice, please." is index 2.
        chat.questions = new List<Aula5_RestaurantChat_Controller.Question>
        {
            new Aula5_RestaurantChat_Controller.Question { textoOther = "Good evening! What would you like to eat?", ops = new List<string> { "A blue car.", "I'd like a pizza, please.", "Good night!", "I am ten." }, rightOne = 1 },
            new Aula5_RestaurantChat_Controller.Question { textoOther = "And to drink?", ops = new List<string> { "Yes, I do.", "On Monday.", "Orange juice, please.", "It's red." }, rightOne = 2 },
            new Aula5_RestaurantChat_Controller.Question { textoOther = "Here you are. Enjoy your meal!", ops = new List<string> { "", "", "", "" } },
        };
        return root;
    }

    // G16: the food bubbles, with pictures that GamesResourcesFinder downloads.
    static GameObject ChooseFood()
    {
        // GamesResourcesFinder sits on the root, while the food control and its Canvas sit on the
        // Control child.
        GameObject root = Scenes.Obj("la5", null, typeof(GamesResourcesFinder));
        la5ChooseFood_Control food = Scenes.Obj("Control", root.transform, typeof(Canvas), typeof(Animator), typeof(la5ChooseFood_Control)).GetComponent<la5ChooseFood_Control>();
        Scenes.Txt("lblFood", food.transform);
        // idFood indexes strsFood, so "Bread" with idFood 1 refers to "la5/bread".
        food.strsFood = new List<string> { "la5/apple", "la5/bread", "la5/cheese" };
        food.questions = new List<la5ChooseFood_Control.Question>
        {
            new la5ChooseFood_Control.Question { nameFood = "Bread", idFood = 1 },
            new la5ChooseFood_Control.Question { nameFood = "Apple", idFood = 0 },
            new la5ChooseFood_Control.Question { nameFood = "Cheese", idFood = 2 },
        };
        food.bubbleModel = EngineHost.Prefab(null, () =>
        {
            // The bubble is a 2D physics body with a circle collider. Its food picture is a
            // separate SpriteRenderer child.
            GameObject bubble = Scenes.Obj("Bubble", null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Aula5ChooseFood_Bolha));
            Scenes.Obj("Picture", bubble.transform, typeof(SpriteRenderer));
            // The explosion is its own prefab, nested inside the bubble prefab's builder.
            bubble.GetComponent<Aula5ChooseFood_Bolha>().objExplode = EngineHost.Prefab(null, () => Scenes.Obj("Explode", null, typeof(ParticleSystem)));
            return bubble;
        });
        return root;
    }

    // G17: the order's two labels and the menu's buttons.
    static GameObject RestaurantMenu()
    {
        GameObject root = Scenes.Obj("MENU", null, typeof(Canvas));
        Scenes.Txt("Food", root.transform);
        Scenes.Txt("Drink", root.transform);
        foreach (string item in new[] { "Pizza", "Salad", "Juice", "Water" })
        {
            Button b = Scenes.Btn(item, root.transform, null, null);
            Scenes.Txt("Text", b.transform, item);
            ButtonsMENU menu = b.gameObject.AddComponent<ButtonsMENU>();
            // Pizza and Salad are marked as food and Juice and Water as drinks; foodDrink keeps
            // the item's name.
            menu.isfood = item == "Pizza" || item == "Salad";
            menu.foodDrink = item;
            // The click is wired to ButtonAction on the button's own ButtonsMENU, by method name.
            b.onClick.AddPersistentListener(menu, "ButtonAction");
        }
        return root;
    }

    // G18: pictures that open a panel with a listen button, the checker and its skip question.
    static GameObject TapAndListen()
    {
        GameObject root = Scenes.Obj("Check", null, typeof(Canvas), typeof(AudioSource), typeof(Check));
        Check check = root.GetComponent<Check>();
        check.audioSource = root.GetComponent<AudioSource>();
        // The checker's clips are in this order: listen, then tap.
        check.audioClips = new[] { ClipOf("Check/listen"), ClipOf("Check/tap") };
        Scenes.Obj("YouWinPanel", root.transform, typeof(Animator));
        check.objects = Scenes.Obj("Pictures", root.transform);
        foreach (string word in new[] { "dog", "cat" })
        {
            Button picture = Scenes.Btn(word, check.objects.transform, null, null);
            // Each picture gets its own controller and AudioSource. Its panel, with a Listen
            // button calling soundLiberate, is a child of that picture.
            Buttons_Controller item = picture.gameObject.AddComponent<Buttons_Controller>();
            picture.gameObject.AddComponent<AudioSource>();
            picture.onClick.AddPersistentListener(item, "buttonAction");
            item.obj_go = Scenes.Obj("Panel", picture.transform, typeof(Image), typeof(Animator));
            item.anim = item.obj_go.GetComponent<Animator>();
            Scenes.Btn("Listen", item.obj_go.transform, item, "soundLiberate");
            item.audioClips = new[] { ClipOf("Check/" + word) };
        }
        Scenes.Btn("Replay", root.transform, check, "ButtonAction");
        check.tutorial = Scenes.Obj("Tutorial", root.transform, typeof(Image));
        Scenes.Btn("Close", check.tutorial.transform, check, "ExitTutorialQuestions");
        check.passar = Scenes.Btn("Pass", root.transform, check, "Pass").gameObject;
        check.msg_quit = Scenes.Obj("QuitMessage", root.transform);
        Scenes.Btn("PassYes", check.msg_quit.transform, check, "Yes_iwantPass");
        Scenes.Btn("PassNo", check.msg_quit.transform, check, "Quit_msg");
        // The quit message starts inactive, and its PassYes and PassNo buttons are already wired
        // to the checker.
        check.msg_quit.SetActive(false);
        return root;
    }

    // G19: five stages of two clothes each and the places they fit on the mannequin.
    static GameObject DressMannequin()
    {
        GameObject root = Scenes.Obj("CckW", null, typeof(CckW));
        CckW cck = root.GetComponent<CckW>();
        GameCamera(root.transform);
        // The mannequin sprite and an AudioSource share the Imagem object.
        Scenes.Obj("Imagem", root.transform, typeof(SpriteRenderer), typeof(AudioSource)).GetComponent<SpriteRenderer>().sprite = Picture("CckW/mannequin");
        Scenes.Txt("Enunciado", Scenes.Obj("UI", root.transform, typeof(Canvas)).transform, "Dress the shirt and the trousers");
        cck.correct = ClipOf("CckW/correct");
        cck.wrong = ClipOf("CckW/wrong");
        cck.nomes = new List<CckW.Nomes>();
        // The first prompt is written straight onto Enunciado; nomes gets the four "Now ..."
        // prompts in order.
        foreach (string s in new[] { "Now the shoes and the socks", "Now the jacket and the cap", "Now the scarf and the gloves", "Now the bag and the glasses" }) cck.nomes.Add(new CckW.Nomes { Roupa = s });
        cck.sprites = new List<CckW.Sprites> { new CckW.Sprites { Maneqq = Picture("CckW/mannequin dressed") } };
        GameObject[] stages = new GameObject[5];
        for (int s = 0; s < 5; s++)
        {
            stages[s] = Scenes.Obj("Stage" + (s + 1), root.transform);
            for (int i = 0; i < 2; i++)
            {
                // In each stage the places sit at x 0 and the clothes at x -10, at y 0 and 4.
                // Every piece of clothing points to the place at its own height as correctForm.
                GameObject form = At(Scenes.Obj("Place" + i, stages[s].transform, typeof(SpriteRenderer)), 0, 4 * i);
                At(Scenes.Obj("Clothes" + i, stages[s].transform, typeof(SpriteRenderer), typeof(PolygonCollider2D), typeof(CtrlMSRoupas)), -10, 4 * i).GetComponent<CtrlMSRoupas>().correctForm = form;
            }
            // Only Stage1 starts active; stages 2 to 5 are built but hidden.
            stages[s].SetActive(s == 0);
        }
        cck.stage1 = stages[0]; cck.stage2 = stages[1]; cck.stage3 = stages[2]; cck.stage4 = stages[3]; cck.stage5 = stages[4];
        return root;
    }

    // G20: three stages of one piece each, the slot it fits in, and the spoken prompt.
    static GameObject ThreeSlotAudio()
    {
        GameObject root = Scenes.Obj("GameAudio", null);
        GameCamera(root.transform);
        CheckGameAudio check = Scenes.Obj("Check", root.transform, typeof(CheckGameAudio), typeof(AudioSource)).GetComponent<CheckGameAudio>();
        check.audio = check.GetComponent<AudioSource>();
        // With playOnAwake off, the prompt clip is not played automatically when the object
        // becomes active.
        check.audio.playOnAwake = false;
        check.audio.clip = ClipOf("GameAudio/prompt");
        check.tutorial = Scenes.Btn("Tutorial", root.transform, check, "ExitTutorial").gameObject;
        GameObject[] stages = new GameObject[3];
        for (int s = 0; s < 3; s++)
        {
            stages[s] = Scenes.Obj("Stage" + (s + 1), root.transform);
            // In each stage the slot sits at x 6 and its piece at x -6, and the piece's
            // correctForm is that stage's slot.
            GameObject slot = At(Scenes.Obj("Slot", stages[s].transform, typeof(SpriteRenderer)), 6, 0);
            At(Scenes.Obj("Piece", stages[s].transform, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(MoveSystemGameAudio)), -6, 0).GetComponent<MoveSystemGameAudio>().correctForm = slot;
        }
        check.stage1 = stages[0]; check.stage2 = stages[1]; check.stage3 = stages[2];
        return root;
    }

    // G21: a picture, three answer buttons, the counter and the game over panel.
    static GameObject TimedPictureQuiz()
    {
        GameObject root = Scenes.Obj("QM", null, typeof(Canvas), typeof(Animator), typeof(QuestionManager));
        QuestionManager quiz = root.GetComponent<QuestionManager>();
        quiz.questionImage = Scenes.Obj("Picture", root.transform, typeof(Image)).GetComponent<Image>();
        GameObject container = Scenes.Obj("ButtonContainer", root.transform, typeof(CanvasGroup));
        quiz.buttons = new List<GameObject>();
        for (int i = 0; i < 3; i++)
        {
            Button b = Scenes.Btn("Answer" + i, container.transform, null, null);
            ButtonBehaviour answer = b.gameObject.AddComponent<ButtonBehaviour>();
            answer.thisText = Scenes.Txt("Text", b.transform);
            // Each button calls TestAnswer on its own ButtonBehaviour, and buttons lists the three
            // in creation order.
            b.onClick.AddPersistentListener(answer, "TestAnswer");
            quiz.buttons.Add(b.gameObject);
        }
        TimerScript timer = Scenes.Obj("Counter", root.transform, typeof(TimerScript)).GetComponent<TimerScript>();
        // The timer's limit is 30 seconds. Its Time text and Circle image are children of the
        // Counter object.
        timer.limitTime = 30f;
        timer.display = Scenes.Txt("Time", timer.transform);
        timer.circleLoader = Scenes.Obj("Circle", timer.transform, typeof(Image)).GetComponent<Image>();
        Scenes.Obj("GameOverPanel", root.transform, typeof(Animator));
        // correctAnswer is zero-based into answers: "apple" is at 1 and "lemon" at 0.
        quiz.questions = new List<Question>
        {
            new Question { thisQuestionSprite = Picture("QM/apple"), answers = new List<string> { "banana", "apple", "grape" }, correctAnswer = 1 },
            new Question { thisQuestionSprite = Picture("QM/lemon"), answers = new List<string> { "lemon", "pear", "melon" }, correctAnswer = 0 },
        };
        return root;
    }

    // G22: a caption and a picture that follow the clips, and a replay button.
    static GameObject AudioSlideshow()
    {
        GameObject root = Scenes.Obj("AudioPlay", null, typeof(Canvas), typeof(AudioSource), typeof(AudioPlay));
        AudioPlay play = root.GetComponent<AudioPlay>();
        play.audioSource = root.GetComponent<AudioSource>();
        play.text = Scenes.Txt("Caption", root.transform);
        play.slotimagem = Scenes.Obj("Slot", root.transform, typeof(Image)).GetComponent<Image>();
        // texts, audioClips and images are parallel arrays of three. Index i loads
        // "Games/AudioPlay/" plus texts[i], so "one" gives both the clip and the picture named
        // one.
        play.texts = new[] { "one", "two", "three" };
        play.audioClips = new AudioClip[3];
        play.images = new Sprite[3];
        for (int i = 0; i < 3; i++) { play.audioClips[i] = ClipOf("AudioPlay/" + play.texts[i]); play.images[i] = Picture("AudioPlay/" + play.texts[i]); }
        // Replay calls ButtonAction on the AudioPlay component on the root.
        Scenes.Btn("Replay", root.transform, play, "ButtonAction");
        return root;
    }
}
