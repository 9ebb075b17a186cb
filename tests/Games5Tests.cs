/*
 * Plays several quiz-style mini-games from start to finish. Each test calls StartGame to get the
 * game's root object, then acts on it with Click or the local Drag helper, advances engine time
 * with EngineHost, and checks the texts, sprites, animator triggers and sounds each step leaves
 * behind. Animator clips do not run on their own here, so each test calls their animation-event
 * methods directly, in the order the clips would call them. Some tests change a prefab loaded
 * through Resources, or the server's stored stages, before starting, so the new game instance
 * starts with that change. Each test ends through GameTest's Won, Lost or Noted helpers.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class Games5Tests : GameTest
{
    /// <summary>
    /// Gathers the text of each active Text under t, including t itself, in hierarchy order. This
    /// lets one assertion cover a whole panel, with labels and values interleaved as they appear,
    /// for example Blue, 0, Red, 0.
    /// </summary>
    static string[] Texts(Transform t) { return t.GetComponentsInChildren<Text>().Select(x => x.text).ToArray(); }
    /// <summary>
    /// Passes the GameObjects of both components to ExecuteEvents.Drag, so tests can hand in
    /// dragger and dropper components directly.
    /// </summary>
    static void Drag(Component dragged, Component target) { ExecuteEvents.Drag(dragged.gameObject, target.gameObject); }

    [Fact]
    public void G46_PictureAnswers_WrongPictureIsMarked_RightOnesAdvance_LastOneWins()
    {
        // The question manager sits on the game's root, and its animator on the same object takes
        // the Wrong and Correct triggers.
        ImgA_QuestionManager quiz = StartGame("ImgA").GetComponent<ImgA_QuestionManager>();
        Button[] answers = quiz.answerOrganizer.GetComponentsInChildren<Button>();
        Animator anim = quiz.GetComponent<Animator>();
        Assert.Equal("Which one is a cat?", quiz.questionTxt.text);
        // The three picture buttons come in this order, so index 1 is the cat and index 2 is the
        // bird used for the second question.
        Assert.Equal(new[] { "Games/ImgA/dog", "Games/ImgA/cat", "Games/ImgA/bird" }, answers.Select(b => b.image.sprite.name));

        Click(answers[0]);
        // A wrong pick disables only the button that was clicked.
        Assert.Equal((false, true), (answers[0].interactable, anim.triggers.Contains("Wrong")));
        Click(answers[1]);
        Assert.Contains("Correct", anim.triggers);
        quiz.SetupQuestion(); // the "Correct" clip's animation event
        Assert.Equal("Which one can fly?", quiz.questionTxt.text);
        // Setting up the next question re-enables the button the wrong pick disabled.
        Assert.True(answers[0].interactable);
        // One question is still open, so the game is not over yet.
        Assert.False(control.finishedGame);

        // The bird is the right answer to the second and last question, so this click ends the
        // game.
        Click(answers[2]);
        Assert.Contains("Success", quiz.finishAnim.triggers);
        Won();
    }

    [Fact]
    public void G47_TeamQuizBoard_TeamsMadeAndNamed_QuestionsChosenAnswered_PointsAndTurns_LastQuestionWins()
    {
        GameObject game = StartGame("JPB");
        JPB_StepsManager steps = game.GetComponent<JPB_StepsManager>();
        // The team controller is read through its static instance, not through the game object.
        JPB_TeamController teams = JPB_TeamController.instance;
        Assert.Equal("Games/JPB/theme", SoundPlayer.instance.thisAS.clip.name);
        // The advance button stays hidden until the start clip's ToggleAdvButton event shows it.
        Assert.False(steps.advanceButton.gameObject.activeSelf);

        Click("Game/Start/Play");
        Assert.Contains("StartGame", steps.anim.triggers);
        steps.DoFadeOut(); steps.DoFadeIn(); steps.ToggleAdvButton(); // the "StartGame" clip's events
        // After the fade events, step 0 (the start screen) is hidden and step 1 (team setup) is
        // shown.
        Assert.Equal((0f, 1f), (steps.steps[0].alpha, steps.steps[1].alpha));
        Click("Game/Board/Animals0"); // the board is faded out: the click does not get through
        // The board cell is still interactable, which shows the click did not choose a question.
        Assert.True(game.transform.Find("Board/Animals0").GetComponent<Button>().interactable);
        Click("Game/Teams/Add");
        Click("Game/Advance");
        // With only one team, Advance sets the Alert trigger and does not move on.
        Assert.Contains("Alert", steps.anim.triggers); // one team is not enough
        Assert.DoesNotContain("Advance", steps.anim.triggers);
        // Three adds and one remove, on top of the earlier add, leave two teams.
        Click("Game/Teams/Add"); Click("Game/Teams/Add"); Click("Game/Teams/Remove");
        // One frame runs so the removed team's entry is gone before the count and panels are read.
        EngineHost.Frame();
        Assert.Equal("2", teams.countTeams.text);
        // New teams get default names and zero scores, listed in team order.
        Assert.Equal(new[] { "Blue", "0", "Red", "0" }, Texts(teams.parentPanel.transform));

        Click("Game/Advance");
        Assert.Contains("Advance", steps.anim.triggers);
        steps.DoFadeOut(); steps.DoFadeIn(); steps.InitializeTEC(); // the "Advance" clip's events
        // Step 2 shows one name field per team.
        InputField[] names = steps.steps[2].GetComponentsInChildren<InputField>();
        Assert.Equal(2, names.Length);
        // The colour swatch next to the second name field matches that team's colour.
        Assert.Equal(Color.red, names[1].transform.parent.Find("Colour").GetComponent<Image>().color);
        // Editing the field updates both the team's stored name and the score panel, with no frame
        // in between.
        names[0].text = "Lions";
        Assert.Equal("Lions", teams.teams[0].teamName);
        Assert.Equal(new[] { "Lions", "0", "Red", "0" }, Texts(teams.parentPanel.transform));
        Click("Game/Advance");
        steps.DoFadeOut(); steps.DoFadeIn(); steps.ToggleAdvButton();

        Click("Game/Board/Animals0");
        steps.DoFadeOut(); steps.DoFadeIn();
        // Once a cell's question is chosen, its board button is disabled so the question cannot be
        // picked again.
        Assert.False(game.transform.Find("Board/Animals0").GetComponent<Button>().interactable);
        // The question panel shows the question text followed by its category.
        Assert.Equal(new[] { "Which animal says moo?", "Animals" }, Texts(steps.steps[4].GetComponent<JPB_QuestionManager>().questionPresentation.transform));
        Assert.Equal("Games/JPB/cow", steps.steps[4].transform.Find("Picture").GetComponent<Image>().sprite.name);
        Transform answers = steps.steps[4].transform.Find("AnswersOrganizer");
        // Each answer child holds a letter and its text, so the texts alternate. Child 1 is B, A
        // cow.
        Assert.Equal(new[] { "A", "A cat", "B", "A cow", "C", "A dog", "D", "A duck" }, Texts(answers));
        Click(answers.GetChild(1).GetComponent<Button>());
        // A right answer turns the board cell green.
        Assert.Equal(Color.green, game.transform.Find("Board/Animals0").GetComponent<Image>().color);
        // The step goes back to the board (3) as soon as the answer is given.
        Assert.Equal(3, steps.currentStep);
        steps.DoFadeIn(); // the "Advance" clip back to the board
        // Step 4 (the question) is now hidden and step 3 (the board) is shown.
        Assert.Equal((0f, 1f), (steps.steps[4].alpha, steps.steps[3].alpha));
        EngineHost.Frame();
        // After a frame the answer buttons are cleared out, ready for the next question.
        Assert.Equal(0, answers.childCount);

        Click("Game/CorrectPanel/Point");
        // Point adds one to the playing team's score, and the panel's second text names that team.
        Assert.Equal(("1", "1 Point to Lions Team !"), (teams.teams[0].score.text, Texts(game.transform.Find("CorrectPanel"))[1]));
        Click("Game/CorrectPanel/NextTeam");
        // NextTeam moves play from team 0 to team 1 and moves the Playing flag to the new team's
        // animator.
        Assert.Equal((1, true, false), (teams.currentlyPlayingTeam, teams.teams[1].anim.GetBool("Playing"), teams.teams[0].anim.GetBool("Playing")));
        Assert.False(control.finishedGame);

        Click("Game/Board/Colours0");
        steps.DoFadeOut(); steps.DoFadeIn();
        Assert.Equal("What colour is the sky?", steps.steps[4].GetComponentInChildren<Text>().text);
        // This question has no picture, so its picture image is cleared to a transparent colour.
        Assert.Equal(Color.clear, steps.steps[4].transform.Find("Picture").GetComponent<Image>().color);
        Click(answers.GetChild(2).GetComponent<Button>());
        // Child 2 (C) is a wrong answer, so the cell turns red.
        Assert.Equal(Color.red, game.transform.Find("Board/Colours0").GetComponent<Image>().color);
        // This was the last question on the board, so the game ends even though the answer was
        // wrong.
        Assert.Contains("Ended", steps.anim.triggers);
        Won();
    }

    [Fact]
    public void G47_TeamQuizBoard_BothMuteButtonsToggleTheMusic_ReplayLoadsSceneZero()
    {
        GameObject game = StartGame("JPB");
        AudioSource music = SoundPlayer.instance.thisAS;
        Click("Game/Start/Mute");
        // Muting drops the music to zero and fades the start screen's mute button to half alpha.
        Assert.Equal((0f, 0.5f), (music.volume, game.transform.Find("Start/Mute").GetComponent<Image>().color.a));
        SoundPlayer.instance.PlaySong(1); // the music change the winner's call makes
        EngineHost.Seconds(2.5f);
        // After the song change, the new clip plays and the volume is still zero.
        Assert.Equal(("Games/JPB/winner", 0f), (music.clip.name, music.volume));
        Click("Game/Sound");
        // The in-game Sound button unmutes the music to volume 0.5 and restores full alpha.
        Assert.Equal((0.5f, 1f), (music.volume, game.transform.Find("Sound").GetComponent<Image>().color.a));
        Click("Game/Replay");
        // Replay loads the scene with build index 0. Loading does not finish at once, so the test
        // waits up to 5 seconds.
        Assert.True(EngineHost.Until(() => SceneManager.GetActiveScene().buildIndex == 0, 5));
    }

    [Fact]
    public void G48_PlaneDestinations_WrongLabelCostsALife_RightOnesBringTheNextPlane_LastOneWins()
    {
        GameObject game = StartGame("L20");
        L20Plane_Controller plane = game.GetComponent<L20Plane_Controller>();
        STARTENDING intro = game.GetComponent<STARTENDING>();
        EngineHost.Frame();
        // One frame after the start, the first plane and its label have their Appear flag set.
        Assert.True(plane.Anime1.GetBool("Appear") && plane.AnimeA1.GetBool("Appear"));
        EngineHost.Seconds(6);
        // Six seconds are enough for the intro panel to fade out.
        Assert.True(intro.Fundo.alpha <= 0);

        Click("Game/Option2");
        // Option 2 is wrong for the first plane. The label turns into a smaller red warning and
        // the lives drop to 04; with 00 after five misses in the next test, this means five lives,
        // one lost per miss.
        Assert.Equal(("Check your answer", Color.red, 18, "04"), (plane.Btn2.text, plane.Btn2.color, plane.Btn2.fontSize, plane.Vidas.text));
        Click("Game/Option1");
        EngineHost.Frame();
        // The right answer destroys the first plane's animators, and a destroyed Unity object
        // compares as false.
        Assert.False(plane.Anime1 || plane.AnimeA1);
        Assert.True(plane.Anime2.GetBool("Appear") && plane.AnimeA2.GetBool("Appear"));
        Assert.Equal(new[] { "Canada", "Egipt", "EUA" }, new[] { plane.Btn1.text, plane.Btn2.text, plane.Btn3.text });
        // The next plane's labels are back in black at size 36.
        Assert.Equal((Color.black, 36), (plane.Btn2.color, plane.Btn2.fontSize));
        Click("Game/Option3");
        // Option 3 is right for the second plane, and the third plane shows Madagascar.
        Assert.Equal("Madagascar", plane.Btn2.text);
        Click("Game/Option2");
        Assert.Equal("Indonesia", plane.Btn2.text);
        // Option 2 is right for the third plane, which brings in the fourth plane.
        Assert.True(plane.Anime4.GetBool("Appear"));
        // Option 2 is the right answer for the fourth and last plane.
        Click("Game/Option2");
        Won();
        Noted();
    }

    [Fact]
    public void G48_PlaneDestinations_FifthWrongAnswerLoses()
    {
        GameObject game = StartGame("L20");
        L20Plane_Controller plane = game.GetComponent<L20Plane_Controller>();
        EngineHost.Frame();
        // Option 3 is wrong for the first plane. Five misses use up all five lives.
        for (int i = 0; i < 5; i++) Click("Game/Option3");
        Assert.Equal("00", plane.Vidas.text);
        Lost();
        Noted();
    }

    [Fact]
    public void G49_DialogueChoices_DialoguePlaysInTurn_WrongOptionSaysWrong_RightOnesAdvance_LastOneWins()
    {
        GameObject game = StartGame("L9");
        L9Ctrl ctrl = game.GetComponent<L9Ctrl>();
        // GameObject.Find searches the whole scene by name.
        Text prompt = GameObject.Find("Enunciado").GetComponent<Text>();
        Text op1 = GameObject.Find("TextOp1").GetComponent<Text>();
        // The prompt is shown in a yellow tint (1, 0.9, 0.2).
        Assert.Equal(("What does Anna want?", new Color(1f, 0.9f, 0.2f, 1f)), (prompt.text, prompt.color));
        Assert.Equal(new[] { "A sandwich", "A juice", "A salad", "A cake" }, Enumerable.Range(1, 4).Select(i => GameObject.Find("TextOp" + i).GetComponent<Text>().text));
        EngineHost.Frame();
        Assert.Equal(("Games/L9/anna", true), (ctrl.audioCompleto.clip.name, ctrl.audioCompleto.isPlaying));
        EngineHost.Seconds(1.1f);
        // The dialogue clips play in turn: Anna after one frame, Tom about 1.1 seconds later.
        Assert.Equal(("Games/L9/tom", true), (ctrl.audioCompleto.clip.name, ctrl.audioCompleto.isPlaying));
        EngineHost.Seconds(1.1f);
        // After about 2.2 seconds the dialogue has finished and nothing is playing.
        Assert.False(ctrl.audioCompleto.isPlaying);
        Click("Game/Listen");
        EngineHost.Frame();
        // Listen replays the dialogue from its first clip.
        Assert.Equal(("Games/L9/anna", true), (ctrl.audioCompleto.clip.name, ctrl.audioCompleto.isPlaying));

        Click("Game/Op1");
        // A wrong option replaces its own label with Wrong in white and plays the wrong sound.
        Assert.Equal(("Wrong", Color.white, "Sounds/wrong"), (op1.text, op1.color, ctrl.audioAcertos.clip.name));
        Click("Game/Op2");
        // The right option moves to the next question, refreshes the labels in black, and plays
        // the correct sound.
        Assert.Equal(("Where is Tom going?", "To school", Color.black, "Sounds/correct"), (prompt.text, op1.text, op1.color, ctrl.audioAcertos.clip.name));
        Click("Game/Op3");
        EngineHost.Seconds(0.5f);
        // The last right answer does not end the game within half a second; Won is checked after
        // that.
        Assert.False(control.finishedGame);
        Won();
    }

    [Fact]
    public void G49_DialogueChoices_SentenceVariant_ShowsTheEnding_HidesListen_WinsAtOnce()
    {
        // Setting the flag on the prefab loaded from Resources means the instance StartGame
        // creates starts in the sentence variant.
        Resources.Load<GameObject>("Games/L9/Game").GetComponent<L9Ctrl>().Game11 = true;
        StartGame("L9");
        Text prompt = GameObject.Find("Enunciado").GetComponent<Text>(), end = GameObject.Find("Final").GetComponent<Text>();
        // In this variant the prompt shows who is speaking, and the Final text shows the question.
        Assert.Equal(("Anna says:", "What does Anna want?"), (prompt.text, end.text));
        // In this variant the Listen button is not in the scene.
        Assert.Null(GameObject.Find("Game/Listen"));
        Click("Game/Op2");
        Assert.Equal(("Where is Tom going?", "Tom says:"), (prompt.text, end.text));
        Click("Game/Op3");
        // Unlike the dialogue variant, the game is finished right after the last answer, with no
        // wait.
        Assert.True(control.finishedGame);
    }

    [Fact]
    public void G50_FillTheGap_WrongWordIsRefused_RightWordsFillTheGaps_LastSentenceWins_MuteToggles()
    {
        GameObject game = StartGame("LGB");
        LGB_QuestionManager quiz = game.GetComponent<LGB_QuestionManager>();
        // The sentence is split into text pieces around the gap.
        Assert.Equal(new[] { "I ", " a student." }, Texts(quiz.questionHolder));
        LGB_QuestionDropper[] gaps = quiz.questionHolder.GetComponentsInChildren<LGB_QuestionDropper>();
        LGB_AnswerDragger[] words = quiz.answersHolder.GetComponentsInChildren<LGB_AnswerDragger>();
        // The first question has a single gap, with order 1.
        Assert.Equal(1, gaps.Single().order);
        Assert.Equal(new[] { "is", "am" }, Texts(quiz.answersHolder));

        Drag(words[0], gaps[0]);
        // The wrong word is refused: its text stays under its own transform and it is not marked
        // answered.
        Assert.Equal((words[0].transform, false), (words[0].ttTransform.parent, words[0].isAnswered));
        Drag(words[1], gaps[0]);
        // The right word's text moves under the gap's text transform and is marked answered.
        Assert.Equal((gaps[0].txtTransform, true), (words[1].ttTransform.parent, words[1].isAnswered));
        Assert.Contains("IsCorrect", quiz.GetComponent<Animator>().triggers);
        quiz.ChangeQuestion(); // the "IsCorrect" clip's animation event
        EngineHost.Frame();
        // The second question has two gaps, so it is split into three pieces.
        Assert.Equal(new[] { "She ", " from Brazil.\nThey ", " from Peru." }, Texts(quiz.questionHolder));
        gaps = quiz.questionHolder.GetComponentsInChildren<LGB_QuestionDropper>();
        words = quiz.answersHolder.GetComponentsInChildren<LGB_AnswerDragger>();
        Drag(words[0], gaps[0]); // "are" belongs in the second gap
        Drag(words[1], gaps[0]);
        Drag(words[1], gaps[0]); // again: one gap is still empty
        EngineHost.Seconds(0.5f);
        // With one gap still empty, the game is not over half a second later.
        Assert.False(control.finishedGame);

        AudioSource music = LGB_SoundPlayer.instance.GetComponent<AudioSource>();
        Click("Game/SoundPlayer/Mute");
        // Muting sets the music volume to zero and switches the button to the muted sprite.
        Assert.Equal((0f, "Games/LGB/muted"), (music.volume, GameObject.Find("Game/SoundPlayer/Mute").GetComponent<Image>().sprite.name));
        Click("Game/SoundPlayer/Mute");
        // Pressing it again restores volume 0.5 and the sound sprite.
        Assert.Equal((0.5f, "Games/LGB/sound"), (music.volume, GameObject.Find("Game/SoundPlayer/Mute").GetComponent<Image>().sprite.name));

        // The remaining word goes into the second gap. This fills the last sentence and wins.
        Drag(words[0], gaps[1]);
        Won();
    }

    [Fact]
    public void G50_FillTheGap_EndsWhenAnotherGameOfTheClassEndedBefore()
    {
        // Only stages with order 2 to 4 of class 305 are removed, so the class runs ImgA and then
        // LGB straight after.
        server.Store.Etapas.RemoveAll(e => e.idclasses == 305 && e.ordem > 1 && e.ordem < 5); // ImgA, then LGB
        ImgA_QuestionManager first = StartGame("ImgA").GetComponent<ImgA_QuestionManager>();
        // These are the same winning moves as in the picture test: child 1, then the next
        // question, then child 2.
        Click(first.answerOrganizer.GetChild(1).GetComponent<Button>());
        first.SetupQuestion();
        Click(first.answerOrganizer.GetChild(2).GetComponent<Button>());
        Won();
        // NextGame moves on to LGB after the ImgA win, so this game plays with a game of the class
        // already ended.
        LGB_QuestionManager quiz = NextGame("LGB").GetComponent<LGB_QuestionManager>();
        // Child 1 holds the right word for the single gap of the first sentence.
        Drag(quiz.answersHolder.GetChild(1), quiz.questionHolder.GetComponentInChildren<LGB_QuestionDropper>());
        quiz.ChangeQuestion();
        EngineHost.Frame();
        LGB_QuestionDropper[] gaps = quiz.questionHolder.GetComponentsInChildren<LGB_QuestionDropper>();
        Drag(quiz.answersHolder.GetChild(1), gaps[0]);
        // Child 1 goes into the first gap and child 0 into the second, which completes the last
        // sentence.
        Drag(quiz.answersHolder.GetChild(0), gaps[1]);
        Won();
    }

    [Fact]
    public void G51_MatchChips_WrongChipIsRefused_RightChipsCompleteTheSentences_AllMatchedWins()
    {
        M2A1G3_QuestionManager quiz = StartGame("M2A1").GetComponent<M2A1G3_QuestionManager>();
        M2A1G3_Dropper[] sentences = quiz.questionOrganizer.GetComponentsInChildren<M2A1G3_Dropper>();
        M2A1G3_Dragger[] chips = quiz.answerOrganizer.GetComponentsInChildren<M2A1G3_Dragger>();
        // Both lists are sorted before comparing, so the checks do not depend on layout order.
        Assert.Equal(new[] { "are you from?", "is your name?", "old are you?" }, sentences.Select(s => s.thisQuestion).OrderBy(s => s));
        Assert.Equal(new[] { "How", "What", "Where" }, chips.Select(c => c.thisTxt.text).OrderBy(s => s));
        M2A1G3_Dropper name = sentences.First(s => s.thisQuestion == "is your name?");
        // Chips are found by their answer string, not their display text, because a matched chip's
        // text is blanked.
        M2A1G3_Dragger Chip(string a) { return chips.First(c => c.thisAnswer.answerStr == a); }

        Drag(Chip("Where"), name);
        // A wrong chip leaves the sentence, the tick and the chip's text unchanged.
        Assert.Equal(("is your name?", false, "Where"), (name.GetComponentInChildren<Text>().text, name.greenTick.activeSelf, Chip("Where").thisTxt.text));
        Drag(Chip("What"), name);
        // The right chip is written in front of the sentence, shows the green tick, and empties
        // the chip's label.
        Assert.Equal(("What is your name?", true, ""), (name.GetComponentInChildren<Text>().text, name.greenTick.activeSelf, Chip("What").thisTxt.text));
        Drag(Chip("What"), name); // again: counted once
        Drag(Chip("Where"), sentences.First(s => s.thisQuestion == "are you from?"));
        // Two of the three sentences are matched, so the game is not over.
        Assert.False(control.finishedGame);
        Drag(Chip("How"), sentences.First(s => s.thisQuestion == "old are you?"));
        Won();
    }

    [Fact]
    public void G52_TextQuiz_WrongAnswerIsDisabled_RightOneShowsTheNextQuestion_LastOneWins()
    {
        M2A2G4_Questionmanager quiz = StartGame("M2A2").GetComponent<M2A2G4_Questionmanager>();
        Button[] buttons = quiz.answersContainer.GetComponentsInChildren<Button>();
        Animator anim = quiz.GetComponent<Animator>();
        // The first question has a picture, so its image is shown at full white.
        Assert.Equal(("What is this?", "Games/M2A2/apple", Color.white), (quiz.questionTxt.text, quiz.questionImg.sprite.name, quiz.questionImg.color));
        Assert.Equal(new[] { "A banana", "An apple", "A pear", "A grape" }, Texts(quiz.answersContainer));

        Click(buttons[0]);
        // A wrong pick disables that button and sets the Wrong trigger.
        Assert.Equal((false, true), (buttons[0].interactable, anim.triggers.Contains("Wrong")));
        Click(buttons[1]);
        Assert.Contains("Correct", anim.triggers);
        EngineHost.Seconds(1.1f);
        // After 1.1 seconds the next question appears. It has no picture, so the image is cleared,
        // and the disabled button is enabled again.
        Assert.Equal(("How do you say \"obrigado\"?", Color.clear, true), (quiz.questionTxt.text, quiz.questionImg.color, buttons[0].interactable));
        Assert.Equal(new[] { "Please", "Sorry", "Hello", "Thank you" }, Texts(quiz.answersContainer));

        // Thank you (index 3) is the right answer to the last question.
        Click(buttons[3]);
        EngineHost.Seconds(1);
        // One second after the last answer the game is still not over; Won is checked after that.
        Assert.False(control.finishedGame);
        Won();
        Assert.False(control.failedGame);
    }

    [Fact]
    public void G53_Untangle_WordsOutOfOrderAreRefused_InOrderTheyTypeTheSentence_LastSentenceWins()
    {
        UntangleManager manager = StartGame("M2A5").GetComponent<UntangleManager>();
        Text sentence = manager.dropTrans.GetComponent<Text>();
        UntangleDrag Word(string w) { return manager.answerOrganizer.GetComponentsInChildren<UntangleDrag>().First(d => d.thisAnswer.answer == w); }
        Assert.Equal(new[] { "I", "apples", "green", "like" }, Texts(manager.answerOrganizer).OrderBy(s => s, System.StringComparer.Ordinal));

        Drag(Word("like"), manager.dropTrans);
        // Dropping a word out of order is refused: the index stays 0 and the word is not answered.
        Assert.Equal((0, false), (manager.dropTrans.currentIndex, Word("like").isAnswered));
        // The words are dropped in sentence order, with 0.3 seconds between drops.
        foreach (string w in new[] { "I", "like", "green", "apples" }) { Drag(Word(w), manager.dropTrans); EngineHost.Seconds(0.3f); }
        EngineHost.Seconds(1);
        // Each accepted word is added with a leading space, and the dragged word's label is
        // blanked.
        Assert.Equal((" I like green apples", ""), (sentence.text, Word("like").thisTxt.text));
        EngineHost.Seconds(1);
        Assert.Contains("Correct", manager.anim.triggers);
        EngineHost.Frame();
        // The next question clears the sentence and brings in four new words.
        Assert.Equal(("", 4), (sentence.text, manager.answerOrganizer.childCount));

        // One frame between drops is enough for each word to be taken.
        foreach (string w in new[] { "Where", "do", "you", "live?" }) { Drag(Word(w), manager.dropTrans); EngineHost.Frame(); }
        EngineHost.Seconds(1.5f);
        Assert.Equal(" Where do you live?", sentence.text);
        // The last sentence is complete, but the game is not finished yet at this point.
        Assert.False(control.finishedGame);
        Won();
    }

    [Fact]
    public void G53_Untangle_ClickModeTakesTheWordsByTap()
    {
        // Game mode 1 on the prefab makes words get placed by tapping instead of dragging.
        Resources.Load<GameObject>("Games/M2A5/Game").GetComponent<UntangleManager>().gameMode = 1;
        UntangleManager manager = StartGame("M2A5").GetComponent<UntangleManager>();
        UntangleDrag[] words = manager.answerOrganizer.GetComponentsInChildren<UntangleDrag>();
        UntangleDrag Word(string w) { return words.First(d => d.thisAnswer.answer == w); }
        Click(Word("like"));
        // Tapping a word out of order leaves the index at 0 and keeps the word's label.
        Assert.Equal((0, "like"), (manager.dropTrans.currentIndex, Word("like").thisTxt.text));
        Click(Word("I"));
        // Tapping the right word advances the index, blanks the word, and stops its text from
        // catching further taps.
        Assert.Equal((1, "", false), (manager.dropTrans.currentIndex, Word("I").thisTxt.text, Word("I").thisTxt.raycastTarget));
    }

    [Fact]
    public void G54_WordOntoPicture_WrongWordIsRefused_RightWordIsWrittenUnderItsPicture_AllPlacedWins()
    {
        M2A7_QuestionManager quiz = StartGame("M2A7").GetComponent<M2A7_QuestionManager>();
        M2A7_Dropper[] pictures = quiz.topOrganizer.GetComponentsInChildren<M2A7_Dropper>();
        M2A7_Dragger[] words = quiz.bottomOrganizer.GetComponentsInChildren<M2A7_Dragger>();
        // Pictures are found by sprite name, and words by answer string, because their labels
        // change during play.
        M2A7_Dropper Picture(string w) { return pictures.First(p => p.thisImg.sprite.name == "Games/M2A7/" + w); }
        M2A7_Dragger Word(string w) { return words.First(d => d.thisAnswer.answer == w); }
        Assert.Equal(3, pictures.Length);
        Assert.Equal(new[] { "cat", "dog", "fish" }, Texts(quiz.bottomOrganizer).OrderBy(s => s));

        Drag(Word("cat"), Picture("dog"));
        // A word dropped on the wrong picture writes nothing and stays unanswered.
        Assert.Equal(("", false), (Picture("dog").thisTxt.text, Word("cat").isAnswered));
        Drag(Word("dog"), Picture("dog"));
        EngineHost.Seconds(0.5f);
        // The right word is written under its picture, its own label is cleared, and the picture's
        // animator gets Correct.
        Assert.Equal(("dog", "", true), (Picture("dog").thisTxt.text, Word("dog").GetComponentInChildren<Text>().text, Picture("dog").GetComponent<Animator>().triggers.Contains("Correct")));
        Drag(Word("cat"), Picture("cat"));
        Drag(Word("fish"), Picture("fish"));
        EngineHost.Seconds(1.5f);
        // With all three pictures labelled, the game is still not over 1.5 seconds later.
        Assert.False(control.finishedGame);
        Won();
        Assert.Contains("Success", quiz.finishAnim.triggers);
    }
}
