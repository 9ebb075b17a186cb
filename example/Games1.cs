// The game prefabs of G1-G11 (see Games.cs).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Games
{
    /// <summary>
    /// Each call registers a game's two resources under the tag's folder: for "A10G" the GameInfo
    /// builder goes to "Games/A10G/Info" and the PictureQuiz method goes, as a
    /// Func&lt;GameObject&gt;, to "Games/A10G/Game". The Tutorial(...) argument is evaluated right
    /// here, while registering, and what it returns is stored in the Info's tutorial field.
    /// </summary>
    static partial void Group1()
    {
        Game("A10G", "Picture quiz", "Look at the picture and choose its name", GameInfo.Music.sunny, PictureQuiz, Tutorial("Tap the name of the picture"));
        Game("A10Clocks", "Clocks", "Set your clock to the time shown", GameInfo.Music.jazzy, Clocks, Tutorial("Tap + and - to set the time, then send it"));
        Game("A10D", "Dialogue", "Listen to the dialogue and fill in the blanks", GameInfo.Music.clearDay, Dialogue, Tutorial("Tap the word that fills the blank"));
        Game("A11G6", "Words on the picture", "Drag the words that go with the picture", GameInfo.Music.retroSoul, WordsOnPicture, Tutorial("Drag each word that goes with the picture onto it"));
        Game("A13D", "Sentence order", "Put the words of the sentence in order", GameInfo.Music.xmas, SentenceOrder, Tutorial("Drag each word to its place in the sentence"));
        Game("A14L", "Ladder quiz", "Answer right to climb the ladder", GameInfo.Music.kazoo, Ladder, Tutorial("A right answer climbs a rung, a wrong one goes down"));
        Game("A19M", "Map quiz", "Tap a place on the map and say what it is", GameInfo.Music.guitar2, MapQuiz, Tutorial("Tap a point on the map, then its answer"));
        Game("A1M2", "Listen and choose", "Listen and tap the right answer", GameInfo.Music.ukelele, ListenAndChoose, Tutorial("Listen, then tap the answer"));
        // Plane passes no tutorial, so the optional parameter stays null and its GameInfo.tutorial
        // is null.
        Game("A20WT", "Plane", "Watch the plane fly", GameInfo.Music.goodday, Plane);
        Game("A3FT", "Family tree", "Drag each name to its place in the family tree", GameInfo.Music.jazz, FamilyTree, Tutorial("Drag the names onto the family tree"));
        Game("A3LA", "Word to picture", "Drag the word that names the picture", GameInfo.Music.drums, WordToPicture, Tutorial("Drag the right word onto the picture"));
    }

    // G3: a picture, its question and two answer buttons.
    static GameObject PictureQuiz()
    {
        // The root carries the Canvas, the Animator and the question manager together, and every
        // other object is parented under it. That way the single returned GameObject holds the
        // whole game.
        GameObject root = Scenes.Obj("A10G", null, typeof(Canvas), typeof(Animator), typeof(A10GQuestionManager));
        A10GQuestionManager quiz = root.GetComponent<A10GQuestionManager>();
        // Sounds adds an AudioSystem child with the shared correct and wrong clips from
        // Sounds/correct and Sounds/wrong.
        Sounds(root.transform);
        quiz.questionText = Scenes.Txt("Question", root.transform);
        quiz.questionImage = Scenes.Obj("Picture", root.transform, typeof(Image)).GetComponent<Image>();
        // There are exactly two buttons because each question below is given exactly two answers.
        // Each button gets a Text child and an A10GAnswerButton, which is registered in
        // answerButtons in the same order the buttons are created.
        for (int i = 0; i < 2; i++)
        {
            Button b = Scenes.Btn("Answer" + i, root.transform, null, null);
            Scenes.Txt("Text", b.transform);
            quiz.answerButtons.Add(b.gameObject.AddComponent<A10GAnswerButton>());
        }
        string[,] data = { { "What is it?", "a cat", "a dog" }, { "And this one?", "a bird", "a fish" } };
        for (int q = 0; q < data.GetLength(0); q++)
        {
            // The picture is looked up by the right answer's text, so the first question loads
            // "Games/A10G/a cat".
            A10GQuestionClass question = new A10GQuestionClass { question = data[q, 0], qImage = Picture("A10G/" + data[q, 1]) };
            // Column 1 of the data is always added first and marked correct; column 2 is added
            // second as the wrong one. Nothing in this builder reorders them.
            question.answers.Add(new A10GAnswerClass { answer = data[q, 1], isCorrect = true });
            question.answers.Add(new A10GAnswerClass { answer = data[q, 2], isCorrect = false });
            quiz.questions.Add(question);
        }
        return root;
    }

    // G1: the clock on top (its hands), the player's four digits (H H : M M) with + and - buttons, Send.
    static GameObject Clocks()
    {
        GameObject root = Scenes.Obj("A10Clocks", null, typeof(Canvas), typeof(Animator), typeof(A10ClocksQuestionManager));
        A10ClocksQuestionManager quiz = root.GetComponent<A10ClocksQuestionManager>();
        // Clocks uses its own A10ClocksAudioPlayer (fields correctAC and wrongAC) rather than the
        // shared Sounds helper. It still loads the same two clips.
        A10ClocksAudioPlayer sounds = Scenes.Obj("AudioPlayer", root.transform, typeof(AudioSource), typeof(A10ClocksAudioPlayer)).GetComponent<A10ClocksAudioPlayer>();
        sounds.correctAC = Resources.Load<AudioClip>("Sounds/correct");
        sounds.wrongAC = Resources.Load<AudioClip>("Sounds/wrong");
        quiz.topClock = Scenes.Obj("TopClock", root.transform, typeof(Image)).transform;
        quiz.transitionText = Scenes.Txt("Transition", root.transform);
        A10ClocksPlayer player = Scenes.Obj("Player", root.transform, typeof(A10ClocksPlayer)).GetComponent<A10ClocksPlayer>();
        Transform numbers = Scenes.Obj("InnerNumbers", player.transform, typeof(HorizontalLayoutGroup)).transform;
        // With childControlWidth set, the layout group sizes the width of each of the four digit
        // columns instead of leaving each child's own width.
        numbers.GetComponent<HorizontalLayoutGroup>().childControlWidth = true;
        // clockNumbers and clockTexts are parallel: index i holds digit i's value and the Text
        // that shows it. Both start at 0 and "0" for all four digits.
        player.clockNumbers = new List<int> { 0, 0, 0, 0 };
        player.clockTexts = new List<Text>();
        for (int i = 0; i < 4; i++)
        {
            Transform digit = Scenes.Obj("Digit" + i, numbers).transform;
            // The Up and Down buttons pass the digit's index i to the player's AddToNumber or
            // RemoveFromNumber. That index is how one player component knows which of the four
            // digits to change.
            Scenes.Btn("Up", digit, player, "AddToNumber", i);
            player.clockTexts.Add(Scenes.Txt("Text", digit, "0"));
            Scenes.Btn("Down", digit, player, "RemoveFromNumber", i);
        }
        Scenes.Btn("Send", player.transform, player, "SendAnswer");
        foreach (string time in new[] { "03:15", "10:30" })
        {
            // The question's audio is loaded under the time string itself, for example
            // "Games/A10Clocks/03:15".
            A10ClocksQuestionClass question = new A10ClocksQuestionClass { questionAudioClip = Resources.Load<AudioClip>("Games/A10Clocks/" + time) };
            // The colon is dropped and each character becomes its digit: "03:15" gives "0315",
            // then 0, 3, 1, 5 (the char '3' minus '0' is 3). That yields four numbers, one per
            // digit column of the player.
            foreach (char c in time.Replace(":", "")) question.questionHour.Add(c - '0');
            // The lambda captures the foreach variable time. Since C# 5 a foreach variable is
            // fresh on each pass, so each question's hands prefab is named for its own time
            // ("Hands 03:15", "Hands 10:30").
            question.handsPosition = EngineHost.Prefab(null, () => Scenes.Obj("Hands " + time, null, typeof(Image)));
            quiz.questions.Add(question);
        }
        // A hands object named for the first time is also placed directly under the top clock, so
        // the clock already shows hands before any question is applied.
        Scenes.Obj("Hands 03:15", quiz.topClock, typeof(Image));
        return root;
    }

    // G2: two portraits with their names, the chat's content, the bubble prefab, the answer buttons
    // (the Next button last among them). A line's answers: the right one marked with "*".
    static GameObject Dialogue()
    {
        GameObject root = Scenes.Obj("A10D", null, typeof(Canvas), typeof(Animator), typeof(A10D1DialogManager), typeof(A10D1QuestionManager));
        A10D1DialogManager dialog = root.GetComponent<A10D1DialogManager>();
        Sounds(root.transform);
        // This lookup must come after Sounds(root.transform). GetComponentInChildren searches the
        // root and its children and returns null if no A10D1AudioSystem exists yet.
        dialog.thisAS = root.GetComponentInChildren<A10D1AudioSystem>();
        dialog.leftImg = Scenes.Obj("LeftChar", root.transform, typeof(Image)).GetComponent<Image>();
        dialog.leftTxt = Scenes.Txt("Name", dialog.leftImg.transform);
        dialog.rightImg = Scenes.Obj("RightChar", root.transform, typeof(Image)).GetComponent<Image>();
        dialog.rightTxt = Scenes.Txt("Name", dialog.rightImg.transform);
        // The explicit cast needs the new object to carry a RectTransform; a plain Transform would
        // make it throw InvalidCastException.
        dialog.contentTransform = (RectTransform)Scenes.Obj("Content", root.transform).transform;
        // The bubble prefab is built once and stored. Its chatText and its two arrow objects are
        // children of the bubble itself, so they stay with it wherever the bubble is placed.
        dialog.speakPrefab = EngineHost.Prefab(null, () =>
        {
            A10DSpeakBehaviour speak = Scenes.Obj("Speak", null, typeof(Image), typeof(A10DSpeakBehaviour)).GetComponent<A10DSpeakBehaviour>();
            speak.chatText = Scenes.Txt("Text", speak.transform);
            speak.leftArrow = Scenes.Obj("LeftArrow", speak.transform, typeof(Image));
            speak.rightArrow = Scenes.Obj("RightArrow", speak.transform, typeof(Image));
            return speak.gameObject;
        });
        Transform answers = Scenes.Obj("Answers", root.transform).transform;
        // The answer buttons are found through answerOrganizer: the three buttons below get no
        // field assignments, only the A10D1AnswerButton component under this parent.
        root.GetComponent<A10D1QuestionManager>().answerOrganizer = answers;
        for (int i = 0; i < 3; i++)
        {
            Button b = Scenes.Btn("Answer" + i, answers, null, null);
            Scenes.Txt("Text", b.transform);
            b.gameObject.AddComponent<A10D1AnswerButton>();
        }
        // Next is created after the loop, so under Answers its sibling index is 3, after Answer0
        // through Answer2.
        dialog.nextButton = Scenes.Btn("Next", answers, null, null).gameObject;
        foreach (string name in new[] { "Ann", "Bob", "Carl" })
            dialog.chars.Add(new A10D1CharacterClass { charName = name, charImg = Picture("A10D/" + name), orgLeft = name == "Ann" });
        (string text, int who, string answers)[] lines =
        {
            ("Welcome to the cafe!", -1, ""),
            ("Hello, Bob! How are you?", 0, ""),
            ("I am _blank_, thank you.", 1, "five *fine"),
            ("Hi! My _blank_ is Carl.", 2, "*name game same"),
        };
        // Each tuple holds the line's text, who says it (-1 for the announcer, otherwise an index
        // into chars) and its space-separated answer words. A line with "" gets no answers.
        foreach ((string text, int who, string words) in lines)
        {
            A10D1QuestionClass question = new A10D1QuestionClass();
            // RemoveEmptyEntries turns "" into no entries at all, so lines without a blank get an
            // empty answers list. "five *fine" gives "five" as wrong and "fine" as right, with the
            // '*' stripped from the stored text.
            foreach (string w in words.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
                question.answers.Add(new A10D1AnswerClass { answer = w.TrimStart('*'), isCorrect = w.StartsWith("*") });
            // With who = -1 the line is marked as the announcer, charId is clamped to 0 and
            // leftTalking is false. With who = 0 it is Ann speaking on the left; with who = 1 it
            // is Bob on the right. The audio index is dialogs.Count read before the Add, so the
            // lines load line0, line1, line2, line3 in order.
            dialog.dialogs.Add(new A10D1DialogClass { dialogSubtitle = text, isAnnouncer = who < 0, charId = System.Math.Max(who, 0), leftTalking = who == 0,
                dialogAudio = Resources.Load<AudioClip>("Games/A10D/line" + dialog.dialogs.Count), question = question });
        }
        return root;
    }

    // G4: the picture (drop target), its title and the word chips.
    static GameObject WordsOnPicture()
    {
        GameObject root = Scenes.Obj("A11G6", null, typeof(Canvas), typeof(Animator), typeof(A11G6QuestionManager));
        A11G6QuestionManager quiz = root.GetComponent<A11G6QuestionManager>();
        Sounds(root.transform);
        quiz.questionText = Scenes.Txt("Title", root.transform);
        // The picture object holds both the Image and the A11G6Droper, so the drop target is the
        // picture itself.
        quiz.questionD = Scenes.Obj("Picture", root.transform, typeof(Image), typeof(A11G6Droper)).GetComponent<A11G6Droper>();
        quiz.answerOrganizer = Scenes.Obj("Words", root.transform).transform;
        // Three word chips are created once and reused; each question below also has three words.
        for (int i = 0; i < 3; i++) Scenes.Txt("Text", Scenes.Obj("Word" + i, quiz.answerOrganizer, typeof(Image), typeof(A11G6Dragger)).transform);
        // The first entry of each array is the title, and it is also used to find the picture, for
        // example "Games/A11G6/In the kitchen". The remaining entries are words, and a leading '*'
        // marks the ones that fit.
        foreach (string[] q in new[] { new[] { "In the kitchen", "*fridge", "car", "*table" }, new[] { "In the bedroom", "*bed", "*lamp", "bus" } })
        {
            A11G6QuestionClass question = new A11G6QuestionClass { questionTitle = q[0], questionImage = Picture("A11G6/" + q[0]) };
            foreach (string w in q.Skip(1)) question.answers.Add(new A11G6AnswerClass { answerText = w.TrimStart('*'), isCorrect = w.StartsWith("*") });
            quiz.questions.Add(question);
        }
        return root;
    }

    // G5: "Game Canvas" (where a dragged word goes) with the sentence's slots and the word chips.
    static GameObject SentenceOrder()
    {
        // This root has no Canvas of its own; the UI sits under the "Game Canvas" child.
        GameObject root = Scenes.Obj("A13D", null, typeof(Animator), typeof(A13DQuestionManager));
        A13DQuestionManager quiz = root.GetComponent<A13DQuestionManager>();
        Sounds(root.transform);
        Transform canvas = Scenes.Obj("Game Canvas", root.transform, typeof(Canvas)).transform;
        quiz.questionsOrganizer = Scenes.Obj("Slots", canvas, typeof(HorizontalLayoutGroup)).transform;
        quiz.answersOrganizer = Scenes.Obj("Words", canvas, typeof(HorizontalLayoutGroup)).transform;
        // The slot and word prefabs are stored, not placed. Questions only carry strings, so the
        // slots and chips for a sentence come from these prefabs.
        quiz.questionPrefab = EngineHost.Prefab(null, () => Scenes.Obj("Slot", null, typeof(Text), typeof(A13DDropper)));
        quiz.answerPrefab = EngineHost.Prefab(null, () =>
        {
            GameObject word = Scenes.Obj("Word", null, typeof(Image), typeof(A13DDragger));
            Scenes.Txt("Text", word.transform);
            return word;
        });
        foreach (string sentence in new[] { "I like apples", "She has a cat" })
        {
            A13DQuestionClass question = new A13DQuestionClass { questionStr = sentence };
            // Splitting on single spaces means each word of the sentence becomes one answer.
            string[] words = sentence.Split(' ');
            for (int i = 0; i < words.Length; i++) question.answers.Add(new A13DAnswerClass { answerStr = words[(i + 1) % words.Length], position = (i + 1) % words.Length });
            quiz.questions.Add(question);
        }
        return root;
    }

    // G6: the question panel (CanvasGroup), the ladder's rungs, the player on the bottom rung, the camera.
    static GameObject Ladder()
    {
        // Both managers sit on the root: the question manager runs the quiz and A14LGameManager
        // holds the rungs and the player.
        GameObject root = Scenes.Obj("A14L", null, typeof(Canvas), typeof(Animator), typeof(A14LQuestionManager), typeof(A14LGameManager));
        A14LQuestionManager quiz = root.GetComponent<A14LQuestionManager>();
        A14LGameManager ladder = root.GetComponent<A14LGameManager>();
        Sounds(root.transform);
        // anim is set explicitly to the root's own Animator.
        quiz.anim = root.GetComponent<Animator>();
        quiz.questionGroup = Scenes.Obj("Question", root.transform, typeof(CanvasGroup)).GetComponent<CanvasGroup>();
        quiz.questionTxt = Scenes.Txt("Text", quiz.questionGroup.transform);
        quiz.questionImg = Scenes.Obj("Picture", quiz.questionGroup.transform, typeof(Image)).GetComponent<Image>();
        quiz.answerOrganizer = Scenes.Obj("Answers", quiz.questionGroup.transform).transform;
        quiz.answerPrefab = EngineHost.Prefab(null, () =>
        {
            Button b = Scenes.Btn("Answer", null, null, null);
            Scenes.Txt("Text", b.transform);
            return b.gameObject.AddComponent<A14LAnswerButton>().gameObject;
        });
        Transform rungs = Scenes.Obj("Ladder", root.transform).transform;
        ladder.player = Scenes.Obj("Player", root.transform, typeof(Image)).transform;
        // The player starts at index 0, which is Rung0 at the bottom (y 0).
        ladder.currentIndex = 0;
        // The question texts keep their '*' as written; this builder only splits the data into the
        // question, the right answer (column 1) and the wrong one (column 2).
        string[,] data = { { "What colour*is the sky?", "blue", "green" }, { "How many legs*has a cat?", "four", "two" }, { "What do*bees make?", "honey", "milk" } };
        for (int q = 0; q < data.GetLength(0); q++)
        {
            Transform rung = Scenes.Obj("Rung" + q, rungs).transform;
            // The rungs are spaced 200 units apart on y: 0, 200, 400. positions lists them bottom
            // to top, in the same order as the questions.
            rung.localPosition = new Vector3(0, 200 * q, 0);
            ladder.positions.Add(rung);
            A14LQuestionClass question = new A14LQuestionClass { questionName = data[q, 0], questionImage = Picture("A14L/" + data[q, 1]) };
            question.answers.Add(new A14LAnswerClass { answerString = data[q, 1], isCorrect = true });
            question.answers.Add(new A14LAnswerClass { answerString = data[q, 2], isCorrect = false });
            quiz.questions.Add(question);
        }
        // The camera is created last and given the player's transform as its target, which also
        // ties it to the rung positions above.
        Scenes.Obj("Camera", root.transform, typeof(Camera), typeof(A14LCameraFollow)).GetComponent<A14LCameraFollow>().toFollow = ladder.player;
        return root;
    }

    // G7: five points on the map, each holding its question, and the question panel with three answers.
    static GameObject MapQuiz()
    {
        GameObject root = Scenes.Obj("A19M", null, typeof(Canvas), typeof(Animator), typeof(A19M_Questionmanager));
        A19M_Questionmanager quiz = root.GetComponent<A19M_Questionmanager>();
        Sounds(root.transform);
        Transform map = Scenes.Obj("Map", root.transform, typeof(Image)).transform;
        // questionCG holds the GameObject returned by Scenes.Obj, not its CanvasGroup component.
        quiz.questionCG = Scenes.Obj("Question", root.transform, typeof(CanvasGroup));
        quiz.questionString = Scenes.Txt("Text", quiz.questionCG.transform);
        for (int i = 0; i < 3; i++)
        {
            Button b = Scenes.Btn("Answer" + i, quiz.questionCG.transform, null, null);
            Scenes.Txt("Text", b.transform);
            b.gameObject.AddComponent<A19M_AnswerButton>();
        }
        string[] places = { "bank", "school", "hospital", "park", "library" };
        string[] clues = { "You keep your money here.", "Children learn here.", "You see a doctor here.", "You play football here.", "You borrow books here." };
        for (int i = 0; i < places.Length; i++)
        {
            // Each map point is a button with its own Animator. A19M_MapPoints carries the
            // question, so the question travels with the point that was tapped.
            GameObject point = Scenes.Btn("Point" + i, map, null, null).gameObject;
            point.AddComponent<Animator>();
            A19M_QuestionClass question = new A19M_QuestionClass { questionString = clues[i] };
            // The correct answer sits at slot i % 3, and when a equals i % 3 the index reduces to
            // i, which is the point's own place. The other two slots take the neighbouring places,
            // wrapped with mod 5. For i = 4 (library), i % 3 is 1, giving park, library (right)
            // and bank. For i = 0 it gives bank (right), school and hospital.
            for (int a = 0; a < 3; a++) question.answers.Add(new A19M_AnswerClass { answerString = "the " + places[(i + a - i % 3 + 5) % 5], isCorrect = a == i % 3 });
            point.AddComponent<A19M_MapPoints>().question = question;
        }
        return root;
    }

    // G8: the background, the question, its voice and three answer buttons.
    static GameObject ListenAndChoose()
    {
        GameObject root = Scenes.Obj("A1M2", null, typeof(Canvas), typeof(Animator), typeof(A1M2QuestionManager));
        A1M2QuestionManager quiz = root.GetComponent<A1M2QuestionManager>();
        Sounds(root.transform);
        quiz.bgImage = Scenes.Obj("Background", root.transform, typeof(Image)).GetComponent<Image>();
        quiz.thisAS = Scenes.Obj("Voice", root.transform, typeof(AudioSource)).GetComponent<AudioSource>();
        quiz.questionTxt = Scenes.Txt("Question", root.transform);
        quiz.answerOrganizer = Scenes.Obj("Answers", root.transform).transform;
        for (int i = 0; i < 3; i++)
        {
            Button b = Scenes.Btn("Answer" + i, quiz.answerOrganizer, null, null);
            Scenes.Txt("Text", b.transform);
            b.gameObject.AddComponent<A1M2AnswerButton>();
        }
        // The questions list is replaced with a new one before the loop, so only the two questions
        // below are in it.
        quiz.questions = new List<A1M2QuestionClass>();
        foreach (string[] q in new[] { new[] { "What number do you hear?", "*three", "five", "eight" }, new[] { "What colour do you hear?", "red", "*green", "blue" } })
        {
            // The whole question sentence is the resource name for both the voice and the
            // background, for example "Games/A1M2/What number do you hear?".
            A1M2QuestionClass question = new A1M2QuestionClass { questionString = q[0], questionAC = Resources.Load<AudioClip>("Games/A1M2/" + q[0]), background = Picture("A1M2/" + q[0]) };
            foreach (string w in q.Skip(1)) question.answers.Add(new A1M2AnswerClass { answerString = w.TrimStart('*'), isCorrect = w.StartsWith("*") });
            quiz.questions.Add(question);
        }
        return root;
    }

    // G9: the plane (its question and answer scripts are empty).
    static GameObject Plane()
    {
        // This root has no Animator, unlike most games here, only the Canvas and
        // A20WTQuestionManager.
        GameObject root = Scenes.Obj("A20WT", null, typeof(Canvas), typeof(A20WTQuestionManager));
        Scenes.Obj("Plane", root.transform, typeof(SpriteRenderer), typeof(A20WTPlaneController)).GetComponent<SpriteRenderer>().sprite = Picture("A20WT/plane");
        return root;
    }

    // G10: A3FTCanvas with the family tree's slots (each holding its answer) and the answer panel's name
    // cards, then the QuestionManager (its questions list empty: Awake fills it).
    static GameObject FamilyTree()
    {
        // The root is a bare object. The Canvas and Animator are on the A3FTCanvas child, and the
        // question manager is on its own child.
        GameObject root = Scenes.Obj("A3FT");
        Transform canvas = Scenes.Obj("A3FTCanvas", root.transform, typeof(Canvas), typeof(Animator)).transform;
        Transform tree = Scenes.Obj("FamilyTree", canvas, typeof(Image)).transform;
        Transform panel = Scenes.Obj("AnswerPanel", canvas).transform;
        foreach (string member in new[] { "grandfather", "grandmother", "father", "mother", "sister" })
        {
            // Each slot is named for its family member and shows that member's picture, for
            // example "Games/A3FT/father".
            A3FT_Dropper slot = Scenes.Obj(member, tree, typeof(Image), typeof(A3FT_Dropper)).GetComponent<A3FT_Dropper>();
            slot.GetComponent<Image>().sprite = Picture("A3FT/" + member);
            // The question and its answer carry the same word, so a card matches a slot when its
            // text equals the slot's name.
            slot.thisQuestion = new A3FT_Question { questionName = member, thisAnswer = new A3FT_Answer { answer = member } };
            // Each loop pass adds one card to the panel, giving five cards for five slots; their
            // Text is left empty here.
            Scenes.Txt("Text", Scenes.Obj("Card", panel, typeof(Image), typeof(A3FT_Dragger)).transform);
        }
        Scenes.Obj("QuestionManager", root.transform, typeof(A3FT_QuestionManager)).GetComponent<A3FT_QuestionManager>().questions = new List<A3FT_Dropper>();
        return root;
    }

    // G11: the QuestionManager (sound, Animator), the picture in QuestionContainer and the words in AnswerContainer.
    static GameObject WordToPicture()
    {
        GameObject root = Scenes.Obj("A3LA", null, typeof(Canvas));
        // In this game the manager lives on a child object that has its own AudioSource and
        // Animator, and anim is bound to that child's Animator.
        A3LA_QuestionManager quiz = Scenes.Obj("QuestionManager", root.transform, typeof(AudioSource), typeof(Animator), typeof(A3LA_QuestionManager)).GetComponent<A3LA_QuestionManager>();
        quiz.anim = quiz.GetComponent<Animator>();
        // Only the correct clip is assigned here.
        quiz.correct = Resources.Load<AudioClip>("Sounds/correct");
        Transform panel = Scenes.Obj("Panel", root.transform).transform;
        // The picture is nested inside QuestionContainer, and it is the object that carries the
        // drop component.
        Scenes.Obj("Picture", Scenes.Obj("QuestionContainer", panel).transform, typeof(Image), typeof(A3LA_QuestionDropper));
        Transform words = Scenes.Obj("AnswerContainer", panel).transform;
        for (int i = 0; i < 3; i++) Scenes.Txt("Text", Scenes.Obj("Word" + i, words, typeof(A3LA_AnswerDragger)).transform);
        quiz.questions = new List<A3LA_Question>();
        // The first entry of each array is the question's name and picture ("Games/A3LA/apple").
        // The rest are the three words for the three Word objects, and a '*' marks the right one.
        foreach (string[] q in new[] { new[] { "apple", "*apple", "banana", "orange" }, new[] { "dog", "cat", "*dog", "bird" } })
        {
            A3LA_Question question = new A3LA_Question { name = q[0], sprite = Picture("A3LA/" + q[0]), spriteResources = "", answers = new List<A3LA_Answer>() };
            foreach (string w in q.Skip(1)) question.answers.Add(new A3LA_Answer { answer = w.TrimStart('*'), isCorrect = w.StartsWith("*") });
            quiz.questions.Add(question);
        }
        return root;
    }
}
