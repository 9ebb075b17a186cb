/*
 * Plays the remaining mini-games and some shared helpers (joysticks, the FPS and cache labels,
 * bundle loading) through GameTest. The engine's input and physics do not drive these objects
 * here, so tests call the handlers directly: pointer callbacks, trigger callbacks and EventTrigger
 * methods. Some objects are built with Scenes.Obj, and private fields or methods are reached
 * through reflection. Control.gameCreate holds the current game's root, which Find searches from.
 * EngineHost.Until polls a condition with a timeout for steps whose timing is not fixed, such as
 * server downloads or walking.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.UI;
using Xunit;

public class Games6Tests : GameTest
{
    /// <summary>
    /// Returns the trigger set of the Animator on c's own GameObject.
    /// </summary>
    static HashSet<string> Triggers(Component c) { return c.GetComponent<Animator>().triggers; }
    /// <summary>
    /// Paths are taken from the current game's root, so they leave out the root's name.
    /// Transform.Find returns null for a missing path, and the following call then throws.
    /// </summary>
    T Find<T>(string path) { return control.gameCreate.transform.Find(path).GetComponent<T>(); }

    // Holds the joystick toward the zone until Zoe stands on it, lets go, and sends the trigger that
    // the physics would.
    static void WalkTo(Maze_Answer zone)
    {
        Joystick joy = GameObject.Find("Joystick").GetComponent<Joystick>();
        Transform zoe = GameObject.Find("Player").transform;
        // The press point is fixed. The pull is 100 units along x, toward whichever side of Zoe
        // the zone is on.
        Vector2 at = new Vector2(-600, -300), pull = new Vector2(zone.transform.position.x > zoe.position.x ? 100 : -100, 0);
        joy.OnPointerDown(new PointerEventData { position = at });
        joy.OnDrag(new PointerEventData { position = at + pull });
        // A 100-unit pull is expected to give a full-length direction of ±1 on x.
        Assert.Equal(pull / 100, joy.Direction);
        // Walking waits up to 5 seconds, until Zoe is within 0.05 of the zone on x.
        Assert.True(EngineHost.Until(() => Mathf.Abs(zoe.position.x - zone.transform.position.x) < 0.05f, 5));
        joy.OnPointerUp(new PointerEventData());
        // Releasing the joystick and running a frame stops Zoe before the trigger is sent.
        EngineHost.Frame();
        zone.OnTriggerEnter2D(zoe.GetComponent<Collider2D>());
    }

    [Fact]
    public void G55_Maze_ZoeWalksByJoystick_WrongAnswerRestartsTheLevel_RightLoadsTheNextLevelAndFinishes()
    {
        GameObject game = StartGame("Maze");
        Maze_Manager maze = game.GetComponent<Maze_Manager>();
        Text title = Find<Text>("TitleText"), feedback = Find<Text>("FeedbackText");
        // 5.1 seconds let the presentation finish before the title is read.
        EngineHost.Seconds(5.1f);
        Assert.Equal("Go to the animal that says meow", title.text);
        Assert.Contains("ByePresentation", Triggers(maze));
        Maze_Answer[] zones = GameObject.Find("Level").GetComponentsInChildren<Maze_Answer>();
        Assert.Equal(new[] { "cat", "dog" }, zones.Select(z => z.GetComponentInChildren<Text>().text));
        Transform enemy = GameObject.Find("Level/Enemy0").transform;

        maze.StartStage(); // the animation event after ByePresentation
        // The dog zone is wrong for meow.
        WalkTo(zones[1]);
        // A wrong answer sets the enemy moving down from its starting height of 4.
        Assert.True(enemy.position.y < 3.5f);
        Assert.Equal("Try again", feedback.text);
        EngineHost.Seconds(3.1f);
        // About three seconds later the level resets: the enemy is back at its start and Zoe is at
        // the origin.
        Assert.Equal((new Vector3(0, 4, 0), Vector3.zero), (enemy.position, GameObject.Find("Player").transform.position));

        // The stage has to be started again after the reset.
        maze.StartStage();
        WalkTo(zones[0]);
        zones[0].OnTriggerEnter2D(GameObject.Find("Player").GetComponent<Collider2D>()); // Zoe steps on it again
        // The second trigger does not advance again, so the title is the second level's question.
        Assert.Equal(("Correct! Next Question", "Go to the animal that barks"), (feedback.text, title.text));
        EngineHost.Seconds(5.1f);
        // The next level replaces the old one, so the old enemy has been destroyed.
        Assert.False(enemy);
        zones = GameObject.Find("Level").GetComponentsInChildren<Maze_Answer>();
        // The new level's zones put the dog first, so index 0 is the right one.
        Assert.Equal(new[] { "dog", "bird" }, zones.Select(z => z.GetComponentInChildren<Text>().text));
        maze.StartStage();
        WalkTo(zones[0]);
        Won(5);
    }

    [Fact]
    public void G55_Joysticks_FloatingBaseShowsWherePressed_ExamplePushesItsBodyByTheVariableOne()
    {
        // Creates a child named Background and writes it into Joystick's private background field,
        // which these components use as their base.
        RectTransform Base(Joystick j)
        {
            RectTransform b = (RectTransform)Scenes.Obj("Background", j.transform).transform;
            typeof(Joystick).GetField("background", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(j, b);
            return b;
        }
        FloatingJoystick floating = Scenes.Obj("Floating", null, typeof(FloatingJoystick)).GetComponent<FloatingJoystick>();
        RectTransform floatingBase = Base(floating);
        JoystickPlayerExample example = Scenes.Obj("Example", null, typeof(Rigidbody), typeof(JoystickPlayerExample)).GetComponent<JoystickPlayerExample>();
        example.variableJoystick = Scenes.Obj("Variable", null, typeof(VariableJoystick)).GetComponent<VariableJoystick>();
        Base(example.variableJoystick);
        example.rb = example.GetComponent<Rigidbody>();
        example.speed = 10;
        EngineHost.Frame();
        // The floating joystick's base is hidden until the joystick is pressed.
        Assert.False(floatingBase.gameObject.activeSelf);

        floating.OnPointerDown(new PointerEventData { position = new Vector2(300, 200) });
        floating.OnDrag(new PointerEventData { position = new Vector2(300, 400) });
        Assert.True(floatingBase.gameObject.activeSelf);
        // The base moves to the press point. A 200-unit upward drag is capped to a direction of
        // (0, 1).
        Assert.Equal((new Vector2(300, 200), new Vector2(0, 1)), (floatingBase.anchoredPosition, floating.Direction));
        floating.OnPointerUp(new PointerEventData());
        // Letting go hides the base again.
        Assert.False(floatingBase.gameObject.activeSelf);

        example.variableJoystick.OnDrag(new PointerEventData { position = new Vector2(0, 50) });
        for (int i = 0; i < 5; i++) EngineHost.Frame();
        // After a few frames, the joystick's vertical input moves the example's rigidbody along z.
        Assert.Equal(new Vector3(0, 0, 1), example.rb.velocity);
    }

    static MemoryButtonBehaviour Card(GameObject game, int id, bool picture)
    {
        // The id pairs a picture card with its word card. Picture cards have a sprite on their
        // second Image, and word cards do not.
        return game.GetComponentsInChildren<MemoryButtonBehaviour>().First(c => c.id == id && (c.GetComponentsInChildren<Image>()[1].sprite != null) == picture);
    }

    [Fact]
    public void G56_Memory_PicturesFromTheServer_LockedAtFirst_WrongPairFlipsBack_AllPairsWin_AgainAfterAWin()
    {
        GameObject game = StartGame("MEMO");
        MemoryManager memory = game.GetComponent<MemoryManager>();
        // The cards are built after the server download, so the test waits up to 10 seconds for
        // all six (three pairs).
        Assert.True(EngineHost.Until(() => game.GetComponentsInChildren<MemoryButtonBehaviour>().Length == 6, 10));
        Assert.Equal("MEMO/cat", Card(game, 0, true).GetComponentsInChildren<Image>()[1].sprite.name);
        Assert.Equal("cat", Card(game, 0, false).GetComponentInChildren<Text>().text);
        Click(Card(game, 0, true));
        // A click before play is allowed sets no trigger.
        Assert.Empty(Triggers(Card(game, 0, true)));
        // Play opens later, so the test waits up to 12 seconds.
        Assert.True(EngineHost.Until(() => memory.canPlay, 12));

        Click(Card(game, 0, true));
        Click(Card(game, 1, false));
        EngineHost.Seconds(1);
        Assert.Contains("Unflip", Triggers(Card(game, 1, false)));
        // Picture 0 and word 1 do not match, so after a second the word card unflips and can be
        // clicked again.
        Assert.True(Card(game, 1, false).GetComponent<Button>().interactable);
        for (int id = 0; id < 3; id++)
        {
            Button picture = Card(game, id, true).GetComponent<Button>();
            Animator word = Card(game, id, false).GetComponent<Animator>();
            Click(picture);
            Click(word);
            Assert.Contains("Flip", word.triggers);
            EngineHost.Seconds(1);
            // A match flips the word card, then after a second sends the pair away with Bye and
            // disables the picture.
            Assert.Contains("Bye", word.triggers);
            Assert.False(picture.interactable);
            // After two of the three pairs the game is still going.
            if (id == 1) Assert.False(control.finishedGame);
        }
        Assert.Contains("Success", memory.finishAnim.triggers);
        Won(5);
        Noted();

        PressStart(); // again on the card: its start clears the end of the game before
        // The new start creates a new game root, so the reference is read again.
        game = control.gameCreate;
        // The second round's download and opening take longer, so the wait is up to 20 seconds.
        Assert.True(EngineHost.Until(() => game.GetComponent<MemoryManager>().canPlay, 20));
        for (int id = 0; id < 3; id++) { Click(Card(game, id, true)); Click(Card(game, id, false)); EngineHost.Seconds(1); }
        Won(5);
        Noted(2);
    }

    [Fact]
    public void G56_Memory_TimerRunsOutAfter31Seconds_GameOverLoses()
    {
        GameObject game = StartGame("MEMO");
        MemoryManager memory = game.GetComponent<MemoryManager>();
        Assert.True(EngineHost.Until(() => memory.canPlay, 20));
        EngineHost.Seconds(15.05f);
        // Halfway, at about 15 seconds, the slider reads 0.5.
        Assert.Equal(0.5f, Find<Slider>("Timer/TimeSlider").value, 3);
        EngineHost.Seconds(15.5f);
        Assert.True(memory.canPlay);
        // Play is still on at 30.55 seconds and stops within the next second, so time runs out
        // between 30.55 and 31.55 seconds.
        Assert.True(EngineHost.Until(() => !memory.canPlay, 1));
        Assert.Contains("GameOver", memory.finishAnim.triggers);
        Lost();
        Noted();
    }

    [Fact]
    public void G57_DialogueQuiz_AnswersAfterTheDialogue_WrongIsMarked_RightGoesOnAndFinishes()
    {
        GameObject game = StartGame("NCQ");
        EngineHost.Frame();
        Button next = Find<Button>("Button");
        Text question = Find<Text>("Enunciado");
        Text[] options = Enumerable.Range(1, 3).Select(i => Find<Text>("Op" + i + "/TextOp" + i)).ToArray();
        Assert.Equal("Zoe: Hi! How are you?", question.text);
        // The next button stays disabled while the dialogue plays.
        Assert.False(next.interactable);
        EngineHost.Seconds(1.5f);
        Assert.Equal("Games/NCQ/Tom", Find<AudioSource>("DialogueAudio").clip.name);
        // At 1.5 seconds Tom's line is playing, and the button is enabled within another second.
        Assert.True(EngineHost.Until(() => next.interactable, 1));

        Click(options[0]);
        // A wrong option replaces its own label with Wrong in white.
        Assert.Equal(("Wrong", Color.white), (options[0].text, options[0].color));
        Assert.Equal("Sounds/wrong", Find<AudioSource>("FeedbackAudio").clip.name);
        Click(options[1]);
        Assert.Equal("Zoe: What's your name?", question.text);
        Assert.Equal(new[] { "I'm fine.", "Goodbye.", "My name is Tom." }, options.Select(o => o.text));
        // The right answer loads the next question, refreshes all three labels, and sets the
        // colour back to black.
        Assert.Equal(Color.black, options[0].color);
        Assert.Equal("Sounds/correct", Find<AudioSource>("FeedbackAudio").clip.name);
        // Question 2's audio starts along with the new question.
        Assert.True(Find<AudioSource>("QuestionAudio").isPlaying);
        Assert.Equal("Games/NCQ/question 2", Find<AudioSource>("QuestionAudio").clip.name);
        Click(options[2]);
        EngineHost.Seconds(2.4f);
        // Finishing takes longer than 2.4 seconds after the last right answer.
        Assert.False(control.finishedGame);
        Won(5);
    }

    [Fact]
    public void G58_NumberRows_ReadTheNumberAndTheWordEachRowStopsOn()
    {
        GameObject game = StartGame("NUM");
        Numbers numbers = Find<Numbers>("NumberRow"), words = Find<Numbers>("WordRow");
        EngineHost.Frame();
        // In their starting positions the rows stop on 4 and Four.
        Assert.Equal(("4", "Four"), (numbers.stoppedRow, words.stoppedRow));
        numbers.transform.position = new Vector3(-200, 2.8f, 0); // the user scrolls the rows
        words.transform.position = new Vector3(200, -3.16f, 0);
        EngineHost.Frame();
        // The stopped entry follows each row's position after a frame: y 2.8 gives 60 and y -3.16
        // gives Seven.
        Assert.Equal(("60", "Seven"), (numbers.stoppedRow, words.stoppedRow));
        words.transform.position = new Vector3(200, 4.13f, 0);
        EngineHost.Frame();
        Assert.Equal("One hundred", words.stoppedRow);
    }

    [Fact]
    public void G59_OpenTheDoor_EachDoorOpensItsQuestion_WrongAnswerSoundsAndIsDisabled_AllRightFinish()
    {
        GameObject game = StartGame("OD");
        Button[] doors = Find<Transform>("DoorOrganizer").GetComponentsInChildren<Button>();
        Button[] answers = Find<Transform>("AnswerOrganizer").GetComponentsInChildren<Button>();
        AudioSource sounds = game.GetComponentInChildren<A10D1AudioSystem>().GetComponent<AudioSource>();
        Click(doors[1]);
        Assert.Equal("How many legs has a dog?", Find<Text>("QuestionTxt").text);
        // An opened door shows the open sprite and is disabled, so it cannot be opened again.
        Assert.Equal(("Games/OD/open door", false), (doors[1].image.sprite.name, doors[1].interactable));
        // The ShowQuestion trigger is set on the game root's animator.
        Assert.Contains("ShowQuestion", Triggers(game.transform));
        Click(answers[0]);
        Assert.False(answers[0].interactable);
        Assert.True(sounds.isPlaying);
        // A wrong answer plays a sound and disables that button, but does not set Correct.
        Assert.DoesNotContain("Correct", Triggers(game.transform));
        Click(answers[1]);
        Assert.Contains("Correct", Triggers(game.transform));

        Click(doors[0]);
        // Opening the next door refreshes the answers and enables the one disabled earlier.
        Assert.Equal(("blue", true), (answers[0].GetComponentInChildren<Text>().text, answers[0].interactable));
        Click(answers[0]);
        Click(doors[2]);
        Click(answers[2]);
        Won(5);
    }

    // The object's EventTrigger: Drag follows the pointer, EndDrag drops it.
    static void Drop(ProfGame_DragNDrop thing, Vector3 at)
    {
        // The drop position is set through Input.mousePosition, which FollowMouse reads.
        Input.mousePosition = at;
        thing.FollowMouse();
        thing.GoBackToPosition();
    }

    [Fact]
    public void G60_Professions_WrongObjectGoesBack_RightOneShowsTheWorker_AfterTheLastTheGameEnds()
    {
        GameObject game = StartGame("ProfGame");
        Image worker = Find<Image>("ImgBase");
        // Each row pairs a profession with the object that matches it, for questions 0 and 1.
        string[,] data = { { "Doctor", "stethoscope" }, { "Teacher", "chalk" } };
        for (int q = 0; q < 2; q++)
        {
            Assert.Equal((data[q, 0], "Games/ProfGame/someone"), (Find<Text>("TxtNome").text, worker.sprite.name));
            ProfGame_DragNDrop[] things = game.GetComponentsInChildren<ProfGame_DragNDrop>();
            // Exactly one object per question is the right one.
            ProfGame_DragNDrop right = things.Single(t => t.rightOne);
            Assert.Equal("Games/ProfGame/" + data[q, 1], right.GetComponent<Image>().sprite.name);
            // The four objects all have different sprites.
            Assert.Equal(4, things.Select(t => t.GetComponent<Image>().sprite).Distinct().Count());
            Drop(things.First(t => !t.rightOne), worker.transform.position);
            // A wrong object goes back to its local origin at unit scale.
            Assert.Equal((Vector3.zero, Vector3.one), (things.First(t => !t.rightOne).transform.localPosition, things.First(t => !t.rightOne).transform.localScale));
            Drop(right, worker.transform.position);
            Assert.Equal("Games/ProfGame/" + data[q, 0].ToLower(), worker.sprite.name);
            Assert.Contains("right", Triggers(game.transform));
            // The right object swaps the worker picture for the profession's sprite, sets the
            // right trigger, and plays the game's audio.
            Assert.True(game.GetComponent<AudioSource>().isPlaying);
            // StartAQuestion is not public, so reflection is used to call it and load the next
            // question.
            typeof(ProfGame_GameController).GetMethod("StartAQuestion", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(game.GetComponent<ProfGame_GameController>(), null); // the "right" clip's animation event
        }
        Won(5);
    }

    static void Pick(QFP_QuestionObject card, int answer) { Click(card.answersHolder.GetChild(answer).GetComponent<Button>()); }

    [Fact]
    public void G61_ScrollingQuiz_CheckRevealsTheAnswersAndTheScore_MoreThanHalfRightFinishes()
    {
        GameObject game = StartGame("QFP");
        QFP_QuestionObject[] cards = game.GetComponentsInChildren<QFP_QuestionObject>();
        // Three cards are created, and the scroll content's height is set to 3600.
        Assert.Equal((3, 3600f), (cards.Length, ((RectTransform)Find<Transform>("Scroll/Content")).sizeDelta.y));
        Assert.Equal(("Games/QFP/a bus", "a car"), (cards[1].imageHolder.sprite.name, cards[1].answersHolder.GetChild(1).GetComponentInChildren<Text>().text));
        Pick(cards[0], 1);
        Pick(cards[0], 0);
        // Picking a second answer on the same card moves the blue highlight to it, so only the
        // last pick counts.
        Assert.Equal((Color.clear, new Color(0.3f, 0.6f, 1f)), (cards[0].answersHolder.GetChild(1).GetComponent<QFP_AnswerObject>().blueImage.color, cards[0].answersHolder.GetChild(0).GetComponent<QFP_AnswerObject>().blueImage.color));
        Pick(cards[1], 0);
        // The final picks are 0, 0 and 2. Cards 0 and 1 are right and card 2 is wrong, which gives
        // 2/3.
        Pick(cards[2], 2);
        Button end = game.GetComponentInChildren<QFP_EndButton>().GetComponent<Button>();
        Click(end);
        // The first click on the end button checks the answers, shows the total, and relabels the
        // button End Game.
        Assert.Equal(("2/3", 1f, "End Game"), (Find<Text>("Total/Text").text, Find<CanvasGroup>("Total").alpha, end.GetComponentInChildren<Text>().text));
        // Each card shows the right answer next to the player's pick.
        Assert.Equal(("red", "pink", 1f), (cards[2].correctAnswerText.text, cards[2].playerAnswerText.text, cards[2].answerPanel.alpha));
        // After checking, the answer buttons are locked.
        Assert.False(cards[2].answersHolder.GetChild(0).GetComponent<Button>().interactable);
        Assert.False(control.finishedGame);
        Click(end);
        // 2 of 3 is more than half, so the second click wins.
        Won(5);
    }

    [Fact]
    public void G61_ScrollingQuiz_HalfOrFewerRightFails()
    {
        GameObject game = StartGame("QFP");
        QFP_QuestionObject[] cards = game.GetComponentsInChildren<QFP_QuestionObject>();
        Pick(cards[0], 0);
        // Card 2 is left unanswered, so its pick shows empty, and only card 0 is right.
        Pick(cards[1], 2);
        Button end = game.GetComponentInChildren<QFP_EndButton>().GetComponent<Button>();
        Click(end);
        Assert.Equal(("1/3", ""), (Find<Text>("Total/Text").text, cards[2].playerAnswerText.text));
        Click(end);
        // 1 of 3 is not more than half, so the game is lost.
        Lost();
    }

    [Fact]
    public void G62_PictureReveal_WrongCostsATipAndABlocker_RightScoresTheTipsLeftAndMovesOn()
    {
        GameObject game = StartGame("R2S");
        R2S_QuestionManager quiz = game.GetComponent<R2S_QuestionManager>();
        Button[] buttons = quiz.buttons.Select(b => b.GetComponent<Button>()).ToArray();
        // Counts the blockers that have been cleared to transparent.
        int Open() { return quiz.blockers.Count(b => b.color == Color.clear); }
        // A question starts at 300 points with one blocker already open.
        Assert.Equal(("Games/R2S/an elephant", "300", "0", 1), (quiz.questionImage.sprite.name, quiz.cQScoreTxt.text, quiz.pScoreTxt.text, Open()));
        Click(buttons[2]);
        // A wrong pick costs 100 points, opens another blocker, and disables that button.
        Assert.Equal(("200", 2, false), (quiz.cQScoreTxt.text, Open(), buttons[2].interactable));
        Assert.Contains("Wrong", Triggers(quiz));
        Click(buttons[0]);
        // The right pick adds the points left on the question, here 200, to the player's score.
        Assert.Equal("200", quiz.pScoreTxt.text);
        Assert.Contains("Correct", Triggers(quiz));
        EngineHost.Seconds(1.1f);
        // After 1.1 seconds the next question starts again at 300 points with one blocker open,
        // and every button is enabled.
        Assert.Equal(("Games/R2S/a lion", "300", 1, true), (quiz.questionImage.sprite.name, quiz.cQScoreTxt.text, Open(), buttons[2].interactable));
        Assert.False(control.finishedGame);
        Click(buttons[0]);
        // Right on the first try adds the full 300, for a total of 500.
        Assert.Equal("500", quiz.pScoreTxt.text);
        Won(5);
    }

    [Fact]
    public void G63_QuestionsAnswers_WrongBoxRefusesTheAnswer_EachRightDropFillsItsBox_AllFinish()
    {
        GameObject game = StartGame("RQNA");
        RQNA_Dropper[] boxes = game.GetComponentsInChildren<RQNA_Dropper>();
        RQNA_Dragger[] tiles = game.GetComponentsInChildren<RQNA_Dragger>();
        RQNA_Dropper BoxOf(RQNA_Dragger t) { return boxes.Single(b => b.index == t.index); }
        Assert.Equal((3, 3), (boxes.Length, tiles.Length));
        // Any box whose index differs from the tile's is a wrong target.
        RQNA_Dropper wrong = boxes.First(b => b.index != tiles[0].index);
        ExecuteEvents.Drag(tiles[0].gameObject, wrong.gameObject);
        Assert.Contains("WrongAnswer", Triggers(wrong));
        Assert.Equal(("", tiles[0].thisAnswer.answerStr, tiles[0].transform), (wrong.transform.Find("AnswerPart/Text").GetComponent<Text>().text, tiles[0].GetComponentInChildren<Text>().text, tiles[0].GetComponentInChildren<Text>().transform.parent));
        // A wrong drop sets WrongAnswer on the box, leaves its answer empty, keeps the tile's text
        // on the tile, and clears the Dragging flag.
        Assert.False(tiles[0].GetComponent<Animator>().GetBool("Dragging"));

        foreach (RQNA_Dragger tile in tiles)
        {
            Assert.False(control.finishedGame);
            ExecuteEvents.Drag(tile.gameObject, BoxOf(tile).gameObject);
            // The second drop changes nothing, and the game ends only after all three tiles are
            // placed.
            ExecuteEvents.Drag(tile.gameObject, BoxOf(tile).gameObject); // again: counted once
            Assert.Contains("CorrectAnswer", Triggers(BoxOf(tile)));
            // An accepted tile gives up its text to the box.
            Assert.Equal("", tile.GetComponentInChildren<Text>().text);
        }
        Assert.Equal("I am ten.", boxes.Single(b => b.transform.Find("QuestionPart/Text").GetComponent<Text>().text == "How old are you?").transform.Find("AnswerPart/Text").GetComponent<Text>().text);
        Won(5);
    }

    [Fact]
    public void G63_QuestionsAnswers_EachBoxCountsItsOwnQuestionsAnswers()
    {
        // Only the card is opened; the game is instantiated by hand from the prefab below.
        OpenGameCard("RQNA");
        GameObject template = Resources.Load<GameObject>("Games/RQNA/Game");
        // A second answer is added to question 1 on the prefab, so every instance below starts
        // with it.
        template.GetComponent<RQNA_Manager>().questions[1].answer.Add(new RQNA_AnswerClass { answerStr = "Ten." });
        for (int k = 0; k < 10; k++)
        {
            // Each pass checks a fresh instance, then destroys it and runs a frame so it is gone
            // before the next pass.
            GameObject game = UnityEngine.Object.Instantiate(template);
            // There are four tiles: the three answers plus the added one.
            Assert.Equal(4, game.GetComponentsInChildren<RQNA_Dragger>().Length); // "Ten." too
            foreach (RQNA_Dropper box in game.GetComponentsInChildren<RQNA_Dropper>())
                Assert.Equal(box.index == 1 ? 2 : 1, box.nAnswers);
            UnityEngine.Object.Destroy(game);
            EngineHost.Frame();
        }
    }

    [Fact]
    public void G64_DrawANumber_EachDrawnQuestionOnce_WrongAndRightAnswers_PointsAtTheEnd()
    {
        GameObject game = StartGame("RWA");
        Button pick = Find<Button>("PickBtn");
        Text question = Find<Text>("QuestionObject/QuestionText");
        Button[] answers = Find<Transform>("AnswerOrganizer").GetComponentsInChildren<Button>();
        string[] questions = { "How many legs has a spider?", "How many days are in a week?" };
        int[] right = { 1, 0 };

        Click(pick);
        // Drawing hides the pick button until the answer is given.
        Assert.False(pick.gameObject.activeSelf);
        // The question appears within 3 seconds of the draw.
        Assert.True(EngineHost.Until(() => question.text != "", 3));
        int first = Array.IndexOf(questions, question.text);
        // The number shown is the drawn question's index.
        Assert.Equal(first.ToString(), Find<Text>("NumberText").text);
        Assert.Contains("GoToQuestion", Triggers(game.transform));
        // (right + 1) % 3 always lands on a wrong answer: for right 1 it clicks button 2, and for
        // right 0 it clicks button 1.
        Click(answers[(right[first] + 1) % 3]);
        Assert.Contains("Wrong", Triggers(game.transform));
        Assert.True(pick.gameObject.activeSelf);
        // Any answer, wrong or right, locks the answers and brings back the pick button.
        Assert.False(answers.Any(a => a.interactable));
        EngineHost.Seconds(1.1f);
        // About a second later the game goes back to the numbers view.
        Assert.Contains("Numbers", Triggers(game.transform));

        Click(pick);
        // The second draw gives the other question, so no question is drawn twice.
        Assert.True(EngineHost.Until(() => question.text == questions[1 - first], 3));
        Click(answers[right[1 - first]]);
        Assert.Contains("Correct", Triggers(game.transform));
        // One right answer out of two gives Points : 1.
        Assert.Equal("Points : 1", Find<Text>("PointsText").text);
        Won(5);
    }

    // The chip's EventTrigger (BeginDrag, Drag, EndDrag) around the drop that the EventSystem sends.
    static void DragChip(GameObject chip, GameObject day)
    {
        SchGame_DragControl drag = chip.GetComponent<SchGame_DragControl>();
        drag.StartDragging();
        // The pointer is placed on the day, so FollowMouse moves the chip there.
        Input.mousePosition = day.transform.position;
        drag.FollowMouse();
        ExecuteEvents.Drag(chip, day);
        drag.EndDragging();
        // Four seconds pass so each drop is settled before the next step.
        EngineHost.Seconds(4);
    }

    [Fact]
    public void G65_SchoolSchedule_EachSubjectDroppedOnADayFillsTheBubble_FiveDaysShowTheFinish()
    {
        GameObject game = StartGame("SchGame");
        EngineHost.Frame();
        Text bubble = Find<Text>("Speach");
        Transform days = Find<Transform>("OptionsDrop"), options = Find<Transform>("Options");
        // The finish object is not in the scene until the week is filled.
        Assert.Null(GameObject.Find("FinishClass"));
        GameObject art = options.Find("art").gameObject;
        DragChip(art, days.Find("Monday").gameObject);
        // Art on Monday fills the first blank. The other blanks stay as underscores.
        Assert.Equal("On Monday I have Art , on Tuesday I have _____ . Wednesday is when I have _____ , Thursday, _____  and on Friday I have _____ .", bubble.text);
        // An accepted chip becomes a child of the day and snaps to that day's InLine point.
        Assert.Equal((days.Find("Monday"), days.Find("Monday/InLine").position), (art.transform.parent, art.transform.position));

        GameObject math = options.Find("math").gameObject;
        Vector3 home = math.transform.position;
        DragChip(math, days.Find("Monday").gameObject);
        // A second chip dropped on a day that is already filled goes back to the options at its
        // original position.
        Assert.Equal((options, home), (math.transform.parent, math.transform.position));

        // The remaining pairs are listed as day followed by subject.
        string[] rest = { "Tuesday", "math", "Wednesday", "music", "Thursday", "english", "Friday", "history" };
        for (int i = 0; i < rest.Length; i += 2)
            DragChip(options.Find(rest[i + 1]).gameObject, days.Find(rest[i]).gameObject);
        Assert.Equal("On Monday I have Art , on Tuesday I have Math . Wednesday is when I have Music , Thursday, English  and on Friday I have History .", bubble.text);
        // With all five days filled, the days panel fades out and the character's head is shown.
        Assert.Equal((0f, 1f), (days.GetComponent<CanvasGroup>().alpha, Find<Image>("CharacterHead").color.a));
        Assert.False(control.finishedGame);
        Click("BtnFinish");
        Won(5);
    }

    [Fact]
    public void G66_Intro_TitlesPulseIn_HoldFiveSeconds_ThenThePanelsFade()
    {
        GameObject game = StartGame("INTRO");
        Transform title = Find<Transform>("Start/Title"), title2 = Find<Transform>("Start2/Title");
        CanvasGroup panel = Find<CanvasGroup>("Start"), panel2 = Find<CanvasGroup>("Start2");
        Assert.DoesNotContain("Exception", Log(EngineHost.Frame)); // the page's StartedGame, through lib__Internal
        // Both titles start at scale 0.1.
        Assert.Equal((0.1f, 0.1f), (title.localScale.x, title2.localScale.x));
        EngineHost.Seconds(1);
        // After one second both titles have grown to 0.8, with both panels fully visible.
        Assert.Equal((0.8f, 0.8f, 1f, 1f), (title.localScale.x, title2.localScale.x, panel.alpha, panel2.alpha));
        EngineHost.Seconds(4);
        // The panels are still fully visible at five seconds.
        Assert.Equal((1f, 1f), (panel.alpha, panel2.alpha));
        EngineHost.Seconds(0.5f);
        // By 5.5 seconds both panels have faded out.
        Assert.True(panel.alpha <= 0 && panel2.alpha <= 0);
    }

    [Fact]
    public void G67_StPatrick_RunButtonSetsTheRunTrigger()
    {
        GameObject game = StartGame("STP");
        // The path is searched from the scene root, since Click takes the object's full name.
        Click("Run");
        Assert.Contains("Run", Triggers(Find<Transform>("Player")));
    }

    [Fact]
    public void G68_Helpers_TutorialTypesAndCloses_FpsAndCacheLabels_BundleLoadedFromTheServer()
    {
        OpenGameCard("STP");
        Click("StartGame");
        GameObject tutorial = GameObject.Find("Tutorial(Clone)");
        Text story = tutorial.transform.Find("Text").GetComponent<Text>();
        EngineHost.Frame();
        // The tutorial starts with empty text over a light blue background.
        Assert.Equal(("", new Color(0.5f, 0.8f, 1f)), (story.text, tutorial.GetComponent<exit>().imgBG.color));
        story.GetComponent<TypeWritterEffect>().PlayWriting(); // the opening clip's animation event
        EngineHost.Seconds(0.3f);
        // After 0.3 seconds the typing has shown Tap.
        Assert.Equal("Tap", story.text);
        Click(tutorial.transform.Find("Close").GetComponent<Button>());
        // Close only sets the close trigger; the tutorial is removed by the clip's event below.
        Assert.Contains("close", Triggers(tutorial.transform));
        tutorial.GetComponent<exit>().exitTutorial(); // the close clip's animation event
        EngineHost.Frame();
        // After exitTutorial and a frame, the tutorial object is gone.
        Assert.Null(GameObject.Find("Tutorial(Clone)"));

        Text fps = Scenes.Obj("FPS", null, typeof(Text), typeof(FPS)).GetComponent<Text>();
        Text cache = Scenes.Obj("Cache", null, typeof(Text), typeof(CachingTest)).GetComponent<Text>();
        BAManager bundles = Scenes.Obj("Bundles", null, typeof(BAManager)).GetComponent<BAManager>();
        // URL 0 points to a path that does not exist, and URL 1 points to the real bundle on the
        // same host.
        bundles.assetURLs.Add("http://" + ReadingFile.iploc + "/nowhere/words.bundle");
        bundles.assetURLs.Add("http://" + ReadingFile.iploc + "/ixnenoGamesResources/words.bundle");
        // EngineHost.Prefab sets what the bundle's Word asset resolves to, so the loaded object
        // can be compared by reference.
        GameObject word = EngineHost.Prefab("words.bundle/Word", () => Scenes.Obj("Word"));
        EngineHost.Seconds(1.1f);
        // After 1.1 seconds the FPS label reads between 48 and 52.
        Assert.InRange(int.Parse(fps.text), 48, 52);
        Assert.Equal("0", cache.text);
        Assert.Contains("Error fetching asset bundle!", Log(() => { bundles.LoadFromInternet(0, "Word"); EngineHost.Seconds(0.1f); }));
        // A failed fetch logs the error and leaves loadedObject null.
        Assert.Null(bundles.loadedObject);
        bundles.LoadFromInternet(1, "Word");
        Assert.True(EngineHost.Until(() => bundles.loadedObject != null, 5));
        // The working URL loads the exact object set up above.
        Assert.Same(word, bundles.loadedObject);

        UnityWebRequest request = UnityWebRequest.Get(bundles.assetURLs[1]);
        request.certificateHandler = new BypassCertificateHandler();
        request.SendWebRequest();
        Assert.True(EngineHost.Until(() => request.isDone, 5));
        // A plain GET to the bundle URL, with the certificate handler attached, completes within 5
        // seconds with status 200.
        Assert.Equal(200, request.responseCode);
    }
}
