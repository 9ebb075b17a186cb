// The game prefabs of G46-G54 (see Games.cs).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Games
{
    /// <summary>
    /// Registers games G46 to G54 in this order. The codes passed to Game need not equal the root
    /// names the builders give: M2A1 builds a root named M2A1G3, and M2A2 builds M2A2G4.
    /// </summary>
    static partial void Group5()
    {
        Game("ImgA", "Picture answers", "Read the question and tap the right picture", GameInfo.Music.sunny, PictureAnswers, Tutorial("Tap the picture that answers the question"));
        Game("JPB", "Team quiz board", "Make the teams, pick a question on the board and answer it", GameInfo.Music.nenhuma, TeamQuizBoard);
        Game("L20", "Plane destinations", "Where are you travelling to?", GameInfo.Music.clearDay, PlaneDestinations, Tutorial("Tap the country of each suitcase"));
        Game("L9", "Dialogue choices", "Listen to the dialogue and answer", GameInfo.Music.jazzy, DialogueChoices, Tutorial("Listen, then tap the right answer"));
        Game("LGB", "Fill the gap", "Drag the words into the gaps", GameInfo.Music.nenhuma, FillTheGap, Tutorial("Drag each word into its gap"));
        Game("M2A1", "Match the sentences", "Drag each beginning to its sentence", GameInfo.Music.goodday, MatchSentences, Tutorial("Drag the words to the sentences"));
        Game("M2A2", "Text quiz", "Choose the right answer", GameInfo.Music.ukelele, TextQuiz, Tutorial("Tap the right answer"));
        Game("M2A5", "Untangle the sentence", "Put the words in order", GameInfo.Music.guitar2, UntangleSentence, Tutorial("Drag the words in the order of the sentence"));
        Game("M2A7", "Word onto picture", "Drag each word onto its picture", GameInfo.Music.kazoo, WordOntoPicture, Tutorial("Drag the words onto the pictures"));
    }

    /// <summary>
    /// Loads each name from Resources under Games/, keeping the given order. Resources.Load returns
    /// null for a missing asset and that null is still added, so each clip keeps the position of
    /// its name. An empty call gives an empty list.
    /// </summary>
    static List<AudioClip> Clips5(params string[] names)
    {
        List<AudioClip> clips = new List<AudioClip>();
        foreach (string n in names) clips.Add(Resources.Load<AudioClip>("Games/" + n));
        return clips;
    }

    // G46: a question and three picture buttons; the "Correct" clip's event calls SetupQuestion.
    static GameObject PictureAnswers()
    {
        GameObject root = Scenes.Obj("ImgA", null, typeof(Canvas), typeof(Animator), typeof(ImgA_QuestionManager));
        ImgA_QuestionManager quiz = root.GetComponent<ImgA_QuestionManager>();
        quiz.questionTxt = Scenes.Txt("Question", root.transform);
        quiz.answerOrganizer = Scenes.Obj("Answers", root.transform).transform;
        // Three answer buttons under answerOrganizer, each with an ImgA_AnswerBtn. No click
        // listener is added to them here.
        for (int i = 0; i < 3; i++) Scenes.Btn("Answer" + i, quiz.answerOrganizer, null, null).gameObject.AddComponent<ImgA_AnswerBtn>();
        quiz.finishAnim = Scenes.Obj("Finish", root.transform, typeof(Animator)).GetComponent<Animator>();
        // Each row holds the question, the name of the right picture, then the names of the three
        // picture options.
        string[,] data = { { "Which one is a cat?", "cat", "dog", "cat", "bird" }, { "Which one can fly?", "bird", "fish", "cat", "bird" } };
        // GetLength(0) counts the rows, two here, so adding a row adds a question without other
        // changes.
        for (int q = 0; q < data.GetLength(0); q++)
        {
            ImgA_Question question = new ImgA_Question { questionStr = data[q, 0] };
            // isCorrect compares each option with column 1. In row 0 the options dog, cat and bird
            // give false, true and false. Pictures load from ImgA/ plus the name. questions and
            // answers are only added to, so both lists must exist once their objects are created.
            for (int a = 2; a < 5; a++) question.answers.Add(new ImgA_AnswerClass { spr = Picture("ImgA/" + data[q, a]), isCorrect = data[q, a] == data[q, 1] });
            quiz.questions.Add(question);
        }
        return root;
    }

    // G47: five steps (start, teams, team names, board, question) that the Animator's clips fade in and
    // out, the teams bar, the correct panel (points and the next team), advance, mute and replay.
    static GameObject TeamQuizBoard()
    {
        GameObject root = Scenes.Obj("JPB", null, typeof(Canvas), typeof(Animator), typeof(JPB_StepsManager));
        Transform r = root.transform;
        JPB_StepsManager manager = root.GetComponent<JPB_StepsManager>();
        // The lists keep the order given: musics are theme then winner, and sfx are wrong, right,
        // drum, bell and click.
        SoundPlayer sound = Scenes.Obj("SoundPlayer", r, typeof(AudioSource), typeof(SoundPlayer)).GetComponent<SoundPlayer>();
        sound.musics = Clips5("JPB/theme", "JPB/winner");
        sound.sfx = Clips5("JPB/wrong", "JPB/right", "JPB/drum", "JPB/bell", "JPB/click");
        string[] names = { "Start", "Teams", "Names", "Board", "Question" };
        // steps is sized from names, five entries in the order Start, Teams, Names, Board,
        // Question. The indices used below (1 to 4) rely on that order.
        manager.steps = new CanvasGroup[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            CanvasGroup step = manager.steps[i] = Scenes.Obj(names[i], r, typeof(Image), typeof(CanvasGroup)).GetComponent<CanvasGroup>();
            // Only step 0 starts visible and clickable. For i = 0, alpha is 1 and interactable and
            // blocksRaycasts are true. For i = 3, alpha is 0 and both are false, so hidden steps
            // also stop catching clicks.
            step.alpha = i == 0 ? 1 : 0;
            step.interactable = step.blocksRaycasts = i == 0;
        }
        Transform start = manager.steps[0].transform, teamsStep = manager.steps[1].transform, board = manager.steps[3].transform;
        Scenes.Txt("Title", start, "Team quiz");
        // Play goes to the manager's startButton, with no listener wired here. Mute gets a
        // MuteButton component instead.
        manager.startButton = Scenes.Btn("Play", start, null, null);
        Scenes.Btn("Mute", start, null, null).gameObject.AddComponent<MuteButton>();

        // The team controller lives on the Teams step, but its TeamsBar parent is a child of the
        // root. Fading the step's CanvasGroup therefore does not hide the bar.
        JPB_TeamController teams = teamsStep.gameObject.AddComponent<JPB_TeamController>();
        teams.add = Scenes.Btn("Add", teamsStep, null, null);
        teams.remove = Scenes.Btn("Remove", teamsStep, null, null);
        teams.countTeams = Scenes.Txt("Count", teamsStep, "0");
        teams.parentPanel = Scenes.Obj("TeamsBar", r);
        // panelRef is the team panel template: an Image with an Animator, a Name text and a Score
        // text starting at "0".
        teams.panelRef = EngineHost.Prefab(null, () =>
        {
            GameObject panel = Scenes.Obj("Team", null, typeof(Image), typeof(Animator));
            Scenes.Txt("Name", panel.transform);
            Scenes.Txt("Score", panel.transform, "0");
            return panel;
        });
        // The Names step gets the editing controller. Its field template has a Colour image and an
        // InputField with a Text child.
        manager.steps[2].gameObject.AddComponent<JPB_TeamEditingController>().prefabEditingCamp = EngineHost.Prefab(null, () =>
        {
            GameObject field = Scenes.Obj("Field", null, typeof(Image), typeof(JPB_EditingFieldBehaviour));
            Scenes.Obj("Colour", field.transform, typeof(Image));
            Scenes.Txt("Text", Scenes.Obj("Input", field.transform, typeof(InputField)).transform);
            return field;
        });

        // The question manager sits on step 4, so its text, picture and answers fade with that
        // step. questionPresentation is made on the root instead.
        JPB_QuestionManager quiz = manager.steps[4].gameObject.AddComponent<JPB_QuestionManager>();
        Scenes.Txt("Text", quiz.transform);
        Scenes.Obj("Picture", quiz.transform, typeof(Image));
        quiz.answerParent = Scenes.Obj("AnswersOrganizer", quiz.transform).transform;
        quiz.answerPrefab = EngineHost.Prefab(null, () =>
        {
            Button answer = Scenes.Btn("Answer", null, null, null);
            answer.gameObject.AddComponent<JPB_AnswerButtonBehaviour>();
            Scenes.Txt("Letter", answer.transform);
            Scenes.Txt("Text", answer.transform);
            return answer.gameObject;
        });
        quiz.questionPresentation = Scenes.Obj("Presentation", r);
        Scenes.Txt("Question", quiz.questionPresentation.transform);
        Scenes.Txt("Category", quiz.questionPresentation.transform);
        // Two categories with one question each. Animals (id 0, green) has four answers, and "A
        // cow" is the one built with a second argument of true. Colours (id 1, blue) has three
        // answers, "Blue" built with true, and no picture.
        quiz.category = new[]
        {
            new JPB_QuestionCategoryBehaviour { categoryName = "Animals", categoryId = 0, categoryColor = Color.green, questions = new List<JPB_QuestionBehaviour>
                { new JPB_QuestionBehaviour { questionText = "Which animal says moo?", questionImage = Picture("JPB/cow"),
                    answers = new[] { new JPB_AnswerBehaviour("A cat"), new JPB_AnswerBehaviour("A cow", true), new JPB_AnswerBehaviour("A dog"), new JPB_AnswerBehaviour("A duck") } } } },
            new JPB_QuestionCategoryBehaviour { categoryName = "Colours", categoryId = 1, categoryColor = Color.blue, questions = new List<JPB_QuestionBehaviour>
                { new JPB_QuestionBehaviour { questionText = "What colour is the sky?",
                    answers = new[] { new JPB_AnswerBehaviour("Blue", true), new JPB_AnswerBehaviour("Red"), new JPB_AnswerBehaviour("Green") } } } },
        };
        // The board gets a header text per category and a button per question, named category plus
        // index, for example Animals0. The cell keeps the array index c, which equals categoryId
        // here only because the ids are 0 and 1 in array order.
        for (int c = 0; c < quiz.category.Length; c++)
        {
            Scenes.Txt("Category" + c, board, quiz.category[c].categoryName);
            for (int q = 0; q < quiz.category[c].questions.Count; q++)
            {
                JPB_QuestionButtonBehaviour cell = Scenes.Btn(quiz.category[c].categoryName + q, board, null, null).gameObject.AddComponent<JPB_QuestionButtonBehaviour>();
                cell.categoryId = c;
                cell.questionId = q;
            }
        }
        Scenes.Obj("Wheel", board, typeof(Image), typeof(JPB_SpiningWheelBehaviour));
        Scenes.Obj("Turn", board, typeof(JPB_TurnShowerBehaviour));

        GameObject correct = Scenes.Obj("CorrectPanel", r, typeof(Image));
        Scenes.Txt("Title", correct.transform, "Correct!");
        Scenes.Txt("Points", correct.transform);
        // The Point button carries two calls: AddScore with 1 on the team controller, then
        // SetupCorrectScreen with 1 on the question manager, in the order they are registered.
        Button point = Scenes.Btn("Point", correct.transform, teams, "AddScore", 1);
        point.onClick.AddPersistentListener(quiz, "SetupCorrectScreen", 1);
        // NextTeam calls PassChance on the team controller.
        Scenes.Btn("NextTeam", correct.transform, teams, "PassChance");

        manager.advanceButton = Scenes.Btn("Advance", r, null, null);
        // The Sound and Replay buttons get their behaviours as components. Advance is stored on
        // the manager, and none of the three has a listener wired here.
        Scenes.Btn("Sound", r, null, null).gameObject.AddComponent<JPB_MuteButton>();
        Scenes.Btn("Replay", r, null, null).gameObject.AddComponent<JPB_ReplayButton>();
        // winnersText is an array holding a single Winner text.
        manager.winnersText = new[] { Scenes.Txt("Winner", r) };
        return root;
    }

    // G48: the intro (STARTENDING), four suitcase and plane pairs, three answer labels, lives, win and
    // fail panels.
    static GameObject PlaneDestinations()
    {
        GameObject root = Scenes.Obj("L20", null, typeof(Canvas), typeof(L20Plane_Controller), typeof(STARTENDING));
        Transform r = root.transform;
        L20Plane_Controller plane = root.GetComponent<L20Plane_Controller>();
        // Four suitcase and plane pairs, numbered 1 to 4 to match Anime1 to Anime4 and AnimeA1 to
        // AnimeA4. suitcases[2] is Suitcase3 and goes to Anime3.
        Animator[] suitcases = new Animator[4], planes = new Animator[4];
        for (int i = 0; i < 4; i++)
        {
            suitcases[i] = Scenes.Obj("Suitcase" + (i + 1), r, typeof(Image), typeof(Animator)).GetComponent<Animator>();
            planes[i] = Scenes.Obj("Plane" + (i + 1), r, typeof(Image), typeof(Animator)).GetComponent<Animator>();
        }
        plane.Anime1 = suitcases[0]; plane.Anime2 = suitcases[1]; plane.Anime3 = suitcases[2]; plane.Anime4 = suitcases[3];
        plane.AnimeA1 = planes[0]; plane.AnimeA2 = planes[1]; plane.AnimeA3 = planes[2]; plane.AnimeA4 = planes[3];
        plane.Distancia = Scenes.Txt("Distancia", r, "Where are you travelling to?");
        string[] countries = { "Brazil", "Italy", "China" };
        Text[] labels = new Text[3];
        // Each option button calls Botao1 to Botao3 on the controller and carries a Text child
        // with a country. For i = 2 that is Option3, calling Botao3 and labelled China. The
        // controller keeps the Text labels, not the buttons.
        for (int i = 0; i < 3; i++) labels[i] = Scenes.Txt("Text", Scenes.Btn("Option" + (i + 1), r, plane, "Botao" + (i + 1)).transform, countries[i]);
        plane.Btn1 = labels[0]; plane.Btn2 = labels[1]; plane.Btn3 = labels[2];
        // Vidas starts as the two-digit text "05".
        plane.Vidas = Scenes.Txt("Vidas", r, "05");
        plane.Win = Scenes.Obj("Win", r, typeof(CanvasGroup)).GetComponent<CanvasGroup>();
        plane.Fail = Scenes.Obj("Fail", r, typeof(CanvasGroup)).GetComponent<CanvasGroup>();
        // Win and Fail start fully transparent, and each gets a child text named Text.
        plane.Win.alpha = plane.Fail.alpha = 0;
        Scenes.Txt("Text", plane.Win.transform, "Have a nice trip!");
        Scenes.Txt("Text", plane.Fail.transform, "Try again!");
        STARTENDING intro = root.GetComponent<STARTENDING>();
        // The intro's Fundo is a CanvasGroup on an Image child. Its Travelling title starts at
        // zero scale, so it shows nothing until it is scaled up.
        intro.Fundo = Scenes.Obj("Intro", r, typeof(Image), typeof(CanvasGroup)).GetComponent<CanvasGroup>();
        intro.texto = Scenes.Txt("Title", intro.Fundo.transform, "Travelling");
        intro.texto.transform.localScale = Vector3.zero;
        return root;
    }

    // G49: the dialogue's prompt, four options whose buttons call VerificaResposta with their label, the
    // replay button and the two audio sources.
    static GameObject DialogueChoices()
    {
        GameObject root = Scenes.Obj("L9", null, typeof(Canvas), typeof(L9Ctrl));
        L9Ctrl ctrl = root.GetComponent<L9Ctrl>();
        // The two AudioSources sit on their own children, Sounds and Dialogue.
        ctrl.audioAcertos = Scenes.Obj("Sounds", root.transform, typeof(AudioSource)).GetComponent<AudioSource>();
        ctrl.audioCompleto = Scenes.Obj("Dialogue", root.transform, typeof(AudioSource)).GetComponent<AudioSource>();
        // The dialogue clips come through Clips5 from Games/L9/, anna then tom, turned into an
        // array.
        ctrl.audiosDialogo = Clips5("L9/anna", "L9/tom").ToArray();
        // correct and wrong load from Sounds/ directly, not through Clips5, so they are not looked
        // up under Games/.
        ctrl.correct = Resources.Load<AudioClip>("Sounds/correct");
        ctrl.wrong = Resources.Load<AudioClip>("Sounds/wrong");
        Scenes.Txt("Enunciado", root.transform);
        Scenes.Txt("Final", root.transform);
        for (int i = 1; i <= 4; i++)
        {
            Button option = Scenes.Btn("Op" + i, root.transform, null, null);
            // Each option's click gets its own TextOp label as the argument, as Answer does in the
            // other group, but the listener is added here by hand.
            option.onClick.AddPersistentListener(ctrl, "VerificaResposta", Scenes.Txt("TextOp" + i, option.transform));
        }
        ctrl.btnaudio = Scenes.Btn("Listen", root.transform, ctrl, "Audio").gameObject;
        Color yellow = new Color(1f, 0.9f, 0.2f, 1f);
        // Certo repeats one option word for word: "A juice" is Op2 and "To the park" is Op3. Every
        // cenn is the same yellow (1, 0.9, 0.2).
        ctrl.Questoes = new List<L9Ctrl.Opcao>
        {
            new L9Ctrl.Opcao { Enunciado = "What does Anna want?", Op1 = "A sandwich", Op2 = "A juice", Op3 = "A salad", Op4 = "A cake", Certo = "A juice", cenn = yellow },
            new L9Ctrl.Opcao { Enunciado = "Where is Tom going?", Op1 = "To school", Op2 = "To the beach", Op3 = "To the park", Op4 = "Home", Certo = "To the park", cenn = yellow },
        };
        // Two prompts in the same order as the two dialogue clips, Anna then Tom, with the same
        // yellow.
        ctrl.enunciados2s = new List<L9Ctrl.Enunciados2>
        {
            new L9Ctrl.Enunciados2 { Enunciado2 = "Anna says:", cenun = yellow },
            new L9Ctrl.Enunciados2 { Enunciado2 = "Tom says:", cenun = yellow },
        };
        return root;
    }

    // G50: the sentence and word holders on "Canvas - LGB", the text, gap and word templates, the sound
    // player with its mute button.
    static GameObject FillTheGap()
    {
        // The root is not a canvas. Everything visible lives under the Canvas - LGB child, while
        // the root keeps the Animator and the manager.
        GameObject root = Scenes.Obj("LGB", null, typeof(Animator), typeof(LGB_QuestionManager));
        LGB_QuestionManager quiz = root.GetComponent<LGB_QuestionManager>();
        Transform canvas = Scenes.Obj("Canvas - LGB", root.transform, typeof(Canvas)).transform;
        quiz.questionHolder = Scenes.Obj("Sentence", canvas).transform;
        quiz.answersHolder = Scenes.Obj("Words", canvas).transform;
        quiz.textPrefab = EngineHost.Prefab(null, () => Scenes.Txt("Block", null).gameObject);
        // The gap template is an Image with LGB_QuestionDropper, whose txtTransform is its empty
        // Slot child.
        quiz.questionPrefab = EngineHost.Prefab(null, () =>
        {
            GameObject gap = Scenes.Obj("Gap", null, typeof(Image), typeof(LGB_QuestionDropper));
            gap.GetComponent<LGB_QuestionDropper>().txtTransform = Scenes.Obj("Slot", gap.transform).transform;
            return gap;
        });
        quiz.answerPrefab = EngineHost.Prefab(null, () =>
        {
            GameObject word = Scenes.Obj("Word", null, typeof(Image), typeof(LGB_AnswerDragger));
            Scenes.Txt("Text", word.transform);
            return word;
        });
        // Each question has one * per correct answer. The second has two *, a + between its
        // sentences, and multiAnswer set. There the list position and order differ: "are" is
        // listed first with order 2 and "is" second with order 1, and "is" fits the first gap.
        quiz.questions = new List<LGB_QuestionClass>
        {
            new LGB_QuestionClass { question = "I * a student.", answers = new List<LGB_AnswerClass>
                { new LGB_AnswerClass { answer = "is" }, new LGB_AnswerClass { answer = "am", isCorrect = true, order = 1 } } },
            new LGB_QuestionClass { question = "She * from Brazil.+They * from Peru.", multiAnswer = true, answers = new List<LGB_AnswerClass>
                { new LGB_AnswerClass { answer = "are", isCorrect = true, order = 2 }, new LGB_AnswerClass { answer = "is", isCorrect = true, order = 1 }, new LGB_AnswerClass { answer = "am" } } },
        };
        // sfxs keeps the order right, next, wrong. songs holds one track, buttonSprites holds
        // sound then muted, and the volume is set to 0.5.
        LGB_SoundPlayer sound = Scenes.Obj("SoundPlayer", root.transform, typeof(AudioSource), typeof(LGB_SoundPlayer)).GetComponent<LGB_SoundPlayer>();
        sound.sfxs = Clips5("LGB/right", "LGB/next", "LGB/wrong");
        sound.songs = Clips5("LGB/song");
        sound.buttonSprites = new List<Sprite> { Picture("LGB/sound"), Picture("LGB/muted") };
        sound.volume = 0.5f;
        // The Mute button is a child of the sound player, with no listener wired here.
        Scenes.Btn("Mute", sound.transform, null, null);
        // LGB_AdvanceScene is added to the root inside the call, and the Next button calls its
        // ChangeScene.
        Scenes.Btn("Next", root.transform, root.AddComponent<LGB_AdvanceScene>(), "ChangeScene");
        return root;
    }

    // G51: the sentences (one placed, the rest made from the template) and the chips (made from theirs).
    static GameObject MatchSentences()
    {
        GameObject root = Scenes.Obj("M2A1G3", null, typeof(Canvas), typeof(M2A1G3_QuestionManager));
        M2A1G3_QuestionManager quiz = root.GetComponent<M2A1G3_QuestionManager>();
        Sounds(root.transform);
        quiz.questionOrganizer = Scenes.Obj("Sentences", root.transform).transform;
        quiz.answerOrganizer = Scenes.Obj("Chips", root.transform).transform;
        // sentence builds one drop target: an Image with M2A1G3_Dropper, a Text, and a Tick image
        // that is stored as greenTick and starts inactive.
        System.Func<Transform, GameObject> sentence = parent =>
        {
            GameObject s = Scenes.Obj("Sentence", parent, typeof(Image), typeof(M2A1G3_Dropper));
            Scenes.Txt("Text", s.transform);
            GameObject tick = s.GetComponent<M2A1G3_Dropper>().greenTick = Scenes.Obj("Tick", s.transform, typeof(Image));
            tick.SetActive(false);
            return s;
        };
        // One sentence is placed now under Sentences. goDropper builds the others unparented from
        // the same lambda, so all sentences share one layout.
        sentence(quiz.questionOrganizer);
        quiz.goDropper = EngineHost.Prefab(null, () => sentence(null));
        quiz.goDragger = EngineHost.Prefab(null, () =>
        {
            GameObject chip = Scenes.Obj("Chip", null, typeof(M2A1G3_Dragger));
            Scenes.Txt("Text", chip.transform);
            return chip;
        });
        // Each row is a sentence ending and its one right opening word, giving "What is your
        // name?", "Where are you from?" and "How old are you?".
        string[,] data = { { "is your name?", "What" }, { "are you from?", "Where" }, { "old are you?", "How" } };
        for (int q = 0; q < data.GetLength(0); q++)
            quiz.questions.Add(new M2A1G3_QuestionClass { questionString = data[q, 0], thisAnswer = new List<M2A1G3_AnswerClass> { new M2A1G3_AnswerClass { answerStr = data[q, 1] } } });
        return root;
    }

    // G52: the question, its picture, four answer buttons under "AnswerOrganizer".
    static GameObject TextQuiz()
    {
        GameObject root = Scenes.Obj("M2A2G4", null, typeof(Canvas), typeof(Animator), typeof(M2A2G4_Questionmanager));
        M2A2G4_Questionmanager quiz = root.GetComponent<M2A2G4_Questionmanager>();
        Sounds(root.transform);
        quiz.questionTxt = Scenes.Txt("Question", root.transform);
        quiz.questionImg = Scenes.Obj("Picture", root.transform, typeof(Image)).GetComponent<Image>();
        quiz.answersContainer = Scenes.Obj("AnswerOrganizer", root.transform).transform;
        // Four buttons under AnswerOrganizer, each with M2A2G4_AnswerButton and a Text child. No
        // listener is wired here.
        for (int i = 0; i < 4; i++)
            Scenes.Txt("Text", Scenes.Btn("Answer" + i, quiz.answersContainer, null, null).gameObject.AddComponent<M2A2G4_AnswerButton>().transform);
        quiz.finishAnim = Scenes.Obj("Finish", root.transform, typeof(Animator)).GetComponent<Animator>();
        // The columns are the question, a picture name and four answers. right[q] is the right
        // answer of row q and must match one answer exactly, or no answer of that row is marked.
        string[,] data = { { "What is this?", "apple", "A banana", "An apple", "A pear", "A grape" }, { "How do you say \"obrigado\"?", "", "Please", "Sorry", "Hello", "Thank you" } };
        string[] right = { "An apple", "Thank you" };
        for (int q = 0; q < 2; q++)
        {
            // A row whose picture column is empty gets a null questionImage instead of a Picture
            // load. The second question is the one without a picture.
            M2A2G4_QuestionClass question = new M2A2G4_QuestionClass { questionStr = data[q, 0], questionImage = data[q, 1] == "" ? null : Picture("M2A2/" + data[q, 1]) };
            // For q = 0, a runs from 2 to 5 over A banana, An apple, A pear and A grape, and only
            // "An apple" gets isCorrect.
            for (int a = 2; a < 6; a++) question.answers.Add(new M2A2G4_AnswerClass { answerStr = data[q, a], isCorrect = data[q, a] == right[q] });
            quiz.questions.Add(question);
        }
        return root;
    }

    // G53: the sentence being typed (UntangleDrop) and the word chips on "GameCanvas".
    static GameObject UntangleSentence()
    {
        GameObject root = Scenes.Obj("M2A5", null, typeof(Animator), typeof(UntangleManager));
        UntangleManager manager = root.GetComponent<UntangleManager>();
        Sounds(root.transform);
        // Sounds runs first so that GetComponentInChildren can find an A10D1AudioSystem under the
        // root. With none, it returns null and setting custom throws. custom gets the clip loaded
        // from Sounds/pop.
        root.GetComponentInChildren<A10D1AudioSystem>().custom = Resources.Load<AudioClip>("Sounds/pop");
        Transform canvas = Scenes.Obj("GameCanvas", root.transform, typeof(Canvas)).transform;
        // The sentence target carries both a Text and an UntangleDrop on one object, and the
        // manager keeps the UntangleDrop.
        manager.dropTrans = Scenes.Obj("Sentence", canvas, typeof(Text), typeof(UntangleDrop)).GetComponent<UntangleDrop>();
        manager.answerOrganizer = Scenes.Obj("Words", canvas).transform;
        // The word template is an Image with UntangleDrag, whose thisTxt is the word's Text child.
        manager.answerPrefab = EngineHost.Prefab(null, () =>
        {
            GameObject word = Scenes.Obj("Word", null, typeof(Image), typeof(UntangleDrag));
            word.GetComponent<UntangleDrag>().thisTxt = Scenes.Txt("Text", word.transform);
            return word;
        });
        manager.anim = root.GetComponent<Animator>();
        // Each questionStr puts % between its words, four words in each. In the second, the
        // question mark stays attached to "live".
        manager.questions.Add(new UntangleQuestion { questionStr = "I%like%green%apples" });
        manager.questions.Add(new UntangleQuestion { questionStr = "Where%do%you%live?" });
        return root;
    }

    // G54: the pictures (top) and words (bottom) made from their templates on "GameCanvas".
    static GameObject WordOntoPicture()
    {
        GameObject root = Scenes.Obj("M2A7", null, typeof(Animator), typeof(M2A7_QuestionManager));
        M2A7_QuestionManager quiz = root.GetComponent<M2A7_QuestionManager>();
        Sounds(root.transform);
        Transform canvas = Scenes.Obj("GameCanvas", root.transform, typeof(Canvas)).transform;
        quiz.topOrganizer = Scenes.Obj("Pictures", canvas).transform;
        quiz.bottomOrganizer = Scenes.Obj("Words", canvas).transform;
        quiz.questionPrefab = EngineHost.Prefab(null, () =>
        {
            // The picture template carries an Animator and M2A7_Dropper, with its Image and its
            // Text as children stored on thisImg and thisTxt.
            M2A7_Dropper picture = Scenes.Obj("Picture", null, typeof(Animator), typeof(M2A7_Dropper)).GetComponent<M2A7_Dropper>();
            picture.thisImg = Scenes.Obj("Image", picture.transform, typeof(Image)).GetComponent<Image>();
            picture.thisTxt = Scenes.Txt("Text", picture.transform);
            return picture.gameObject;
        });
        quiz.answerPrefab = EngineHost.Prefab(null, () =>
        {
            GameObject word = Scenes.Obj("Word", null, typeof(M2A7_Dragger));
            Scenes.Txt("Text", word.transform);
            return word;
        });
        quiz.finishAnim = Scenes.Obj("Finish", root.transform, typeof(Animator)).GetComponent<Animator>();
        // questions is replaced with a new list before the three Adds, unlike the other managers
        // in this group, whose lists are only added to.
        quiz.questions = new List<M2A7_QuestionClass>();
        // Each word names both its picture (M2A7/dog) and its answer (dog), so each sprite and its
        // answer are paired by the same string.
        foreach (string w in new[] { "dog", "cat", "fish" })
            quiz.questions.Add(new M2A7_QuestionClass { questionSprite = Picture("M2A7/" + w), answer = new M2A7_AnswerClass { answer = w } });
        return root;
    }
}
