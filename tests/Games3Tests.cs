// The games of G23-G34 (example/Games3.cs), each reached from its step in class 303.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class Games3Tests : GameTest
{
    /// <summary>
    /// Reads the public correctForm field by reflection, so any piece type that has such a
    /// GameObject field works, and returns that shape's world position. A type without the field
    /// throws.
    /// </summary>
    static Vector3 Shape(Component piece) { return ((GameObject)piece.GetType().GetField("correctForm").GetValue(piece)).transform.position; }
    /// <summary>
    /// Finds an active object by name and returns its component of type T. If no such object
    /// exists, the call throws.
    /// </summary>
    static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    [Fact]
    public void G23_WorldMap_EachCountrySnapsOntoItsShape_TheNextAppears_TheLastWins()
    {
        // The true argument includes inactive countries, since only one is shown at a time. Array
        // order follows the hierarchy.
        MoveSystemW[] countries = StartGame("WRLD").GetComponentsInChildren<MoveSystemW>(true);
        EngineHost.Frame();
        Vector3 start = countries[0].transform.position;
        // Dropping country 0 onto country 1's shape sends it back to where it started.
        MouseDrag(countries[0], Shape(countries[1]));
        Assert.Equal(start, countries[0].transform.position);

        for (int i = 0; i < countries.Length; i++)
        {
            Assert.True(countries[i].gameObject.activeSelf);
            // Each country is active in turn and snaps onto its shape when dropped within (2, -2)
            // of it.
            MouseDrag(countries[i], Shape(countries[i]) + new Vector3(2, -2, 0));
            Assert.Equal(Shape(countries[i]), countries[i].transform.position);
            if (i == countries.Length - 1) break;
            MouseDrag(countries[i], Shape(countries[i])); // clicked again while it waits: no second point
            Assert.False(control.finishedGame);
            // About two seconds later both the country and its shape are hidden, and the next
            // country is active.
            EngineHost.Seconds(2.1f);
            Assert.False(countries[i].gameObject.activeSelf || countries[i].correctForm.activeSelf);
        }
        // Placing the last country finishes the game at once, as a win.
        Assert.True(control.finishedGame);
        Assert.False(control.failedGame);
    }

    [Fact]
    public void G24_SchoolMaterials_DownloadedSuppliesInThreeStages_BagsAppear_SlotsSnap_WinButtonEnds()
    {
        GameObject game = StartGame("MATE");
        // MATE waits for its downloaded sprites: gameReady on GamesResourcesFinder must become
        // true within 20 seconds.
        Assert.True(EngineHost.Until(() => game.GetComponent<GamesResourcesFinder>().gameReady, 20));
        EngineHost.Seconds(0.5f);
        CheckWinMaterials check = game.GetComponentInChildren<CheckWinMaterials>();
        // The true argument includes pieces of the later stages, which are still inactive.
        MoveSystemMaterials[] pieces = game.GetComponentsInChildren<MoveSystemMaterials>(true);
        Text title = Find<Text>("TxtStage");
        Assert.Equal("MATE/Book", pieces[0].GetComponent<SpriteRenderer>().sprite.name);
        // At first the bag, stages 2 and 3 and the win button are all hidden, and the tutorial has
        // played DoAnime.
        Assert.False(check.bag1.activeSelf || check.stage2.activeSelf || check.stage3.activeSelf || check.buttonWin.activeSelf);
        Assert.Contains("DoAnime", Find<Animator>("Tutorial").triggers);

        // A drop onto another piece's shape leaves the piece in play.
        MouseDrag(pieces[0], Shape(pieces[1]));
        Assert.True(pieces[0].gameObject.activeSelf);
        for (int i = 0; i < pieces.Length; i++)
        {
            Assert.True(pieces[i].gameObject.activeInHierarchy, pieces[i].name);
            // Each piece dropped exactly on its shape is hidden within a frame. The seventh piece
            // (i == 6) shows stage 2 and its title, and the last piece brings stage 3.
            MouseDrag(pieces[i], Shape(pieces[i]));
            EngineHost.Frame();
            Assert.False(pieces[i].gameObject.activeSelf);
            if (i == 6) Assert.Equal((2, "MATCH THE SCHOOL SUPPLIES: Pencil, Pen, Sharpener, Stapler, Ruler, Eraser, Glue and Scissors"), (CheckWinMaterials.stage, title.text));
        }
        Assert.Equal((3, "My school Supplies"), (CheckWinMaterials.stage, title.text));

        // Each entry is a dragged path and a target path split at "|". Both the tutorial hand and
        // the pencils must land at anchored position (300, -200).
        foreach (string slot in new[] { "Tutorial/Hand|Tutorial/HandSlot", "Stage3/Pencils|Stage3/PencilSlot" })
        {
            RectTransform item = (RectTransform)game.transform.Find(slot.Split('|')[0]);
            ExecuteEvents.Drag(item.gameObject, game.transform.Find(slot.Split('|')[1]).gameObject);
            Assert.Equal(new Vector2(300, -200), item.anchoredPosition);
        }
        // The win button ends the game at once.
        Click(check.buttonWin.GetComponent<Button>());
        Assert.True(control.finishedGame);
    }

    [Fact]
    public void G25_AnimalWords_EachAnimalScoresAndGoes_OtherWordsNothing_FourthWinsFourSecondsLater()
    {
        // CheckWIn counts points. Clicking Ok removes the instructions, which are gone a frame
        // later.
        CheckWIn check = StartGame("CWIN").GetComponent<CheckWIn>();
        Click("Ok");
        EngineHost.Frame();
        Assert.Null(GameObject.Find("Instructions"));
        // Table is not an animal and scores nothing.
        Click("Table");
        Assert.Equal(0, check.currentPoints);
        // Each of the four animals scores one point and is removed.
        foreach (string animal in new[] { "Cat", "Dog", "Bird", "Fish" }) Click(animal);
        Assert.Equal(4, check.currentPoints);
        Assert.Null(GameObject.Find("Cat"));
        // The win comes about four seconds after the fourth point: not yet at 3.9 seconds, but
        // within half a second more.
        EngineHost.Seconds(3.9f);
        Assert.False(control.finishedGame);
        Assert.True(EngineHost.Until(() => control.finishedGame, 0.5f));
    }

    [Fact]
    public void G26_LivesQuiz_WrongCostsALife_RightAdvances_LastRightWins()
    {
        // CQ starts with three lives, shown as "03", and the sky question.
        StartGame("CQ");
        EngineHost.Frame();
        Text lives = Find<Text>("Lifes");
        Assert.Equal(("What colour is the sky?", "03"), (Find<Text>("Enunciado").text, lives.text));
        // A wrong option costs a life and its label turns to Wrong. The right option moves to
        // question two and sets Etapa to 1.
        Click("Op1");
        Assert.Equal(("Wrong", "02"), (Find<Text>("TextOp1").text, lives.text));
        Click("Op2");
        Assert.Equal(("How much is two plus two?", "Ten", 1), (Find<Text>("Enunciado").text, Find<Text>("TextOp1").text, Find<Animator>("MainAnimation").GetInteger("Etapa")));
        // Op3 is right for the second and last question, so the win panel's done is set.
        Click("Op3");
        Assert.True(Find<Animator>("YouWinPanel").GetBool("done"));
        Won();
        Noted();
    }

    [Fact]
    public void G26_LivesQuiz_LastLifeShowsGameOver_TakesNoMoreAnswers()
    {
        StartGame("CQ");
        EngineHost.Frame();
        // Three wrong answers spend all three lives, showing "00" and the game-over panel.
        foreach (string wrong in new[] { "Op1", "Op3", "Op1" }) Click(wrong);
        Assert.Equal("00", Find<Text>("Lifes").text);
        Assert.True(Find<Animator>("GameOverPanel").GetBool("done"));
        // A right option after that is ignored: Etapa stays 0 and the win panel stays off.
        Click("Op2");
        Assert.Equal(0, Find<Animator>("MainAnimation").GetInteger("Etapa"));
        Assert.False(Find<Animator>("YouWinPanel").GetBool("done")); // the card's end: F13's loss test
    }

    /// <summary>
    /// The same test runs for CQ1 and for CQA, which must behave alike.
    /// </summary>
    [Theory]
    [InlineData("CQ1")]
    [InlineData("CQA")]
    public void G27_SoundsQuiz_WrongTurnsTheOptionRed_RightPlaysItsSoundAndAdvances_LastWins(string tag)
    {
        AudioSource audio = StartGame(tag).GetComponent<AudioSource>();
        EngineHost.Frame();
        Text op1 = Find<Text>("TextOp1");
        Click("Op1");
        // A wrong pick plays Sounds/wrong on the game's AudioSource, writes Wrong in white and
        // tints the option's image.
        Assert.Equal(("Sounds/wrong", true), (audio.clip.name, audio.isPlaying));
        Assert.Equal(("Wrong", Color.white, new Color(0.9245283f, 0.2660199f, 0.2660199f, 1f)), (op1.text, op1.color, Find<Image>("Op1").color));
        // The right pick plays Sounds/correct and moves to question two with Etapa at 1. The first
        // option then reads Running again in black on white.
        Click("Op2");
        Assert.Equal("Sounds/correct", audio.clip.name);
        Assert.Equal(("Running", Color.black, Color.white), (op1.text, op1.color, Find<Image>("Op1").color));
        Assert.Equal(("What is the dog doing?", 1), (Find<Text>("Enunciado").text, Find<Animator>("MainAnimation").GetInteger("Etapa")));
        // Op2 is also right for the second and last question. The game ends between 2.4 and 2.9
        // seconds later.
        Click("Op2");
        EngineHost.Seconds(2.4f);
        Assert.False(control.finishedGame);
        Assert.True(EngineHost.Until(() => control.finishedGame, 0.5f));
    }

    [Fact]
    public void G28_Quiz274_WrongCostsALife_RightAdvances_TheLastRightWins()
    {
        // MainAnime is the animator held by the quiz component, and Etapa is read from it.
        Animator anime = StartGame("CQ274").GetComponent<ControlQuestions_274>().MainAnime;
        EngineHost.Frame();
        Text lives = Find<Text>("Lifes"), op1 = Find<Text>("TextOp1");
        // This quiz starts with two lives.
        Assert.Equal(("I am", "02"), (op1.text, lives.text));
        // The wrong Op2 costs a life, and the right Op1 moves on to question two.
        Click("Op2");
        Assert.Equal(("Wrong", "01"), (Find<Text>("TextOp2").text, lives.text));
        Click("Op1");
        Assert.Equal(("They was", 1), (op1.text, anime.GetInteger("Etapa")));
        // Op2 wins. A later click changes neither the option text nor the lives.
        Click("Op2");
        Assert.True(Find<Animator>("YouWinPanel").GetBool("done"));
        Click("Op1");
        Assert.Equal(("They was", "01"), (op1.text, lives.text));
        Won();
        Noted();
    }

    [Fact]
    public void G28_Quiz274_NoLivesLeftShowsGameOver_TakesNoMoreAnswers_LosesTheGame()
    {
        StartGame("CQ274");
        EngineHost.Frame();
        // Two wrong answers use both lives. A right answer after that is ignored, and Etapa stays
        // 0.
        Click("Op2");
        Click("Op3");
        Assert.Equal("00", Find<Text>("Lifes").text);
        Assert.True(Find<Animator>("GameOverPanel").GetBool("done"));
        Click("Op1");
        Assert.Equal(("I am", 0), (Find<Text>("TextOp1").text, Find<Animator>("MainAnimation").GetInteger("Etapa")));
        Lost();
        Noted();
    }

    [Fact]
    public void G29_Stages271_RightShowsNext_WrongTurnsRedAndStops_TheFourthNextWins()
    {
        // There are four stages, and each holds options flagged wrong, correct or nextStage.
        Controller271 game = StartGame("C271").GetComponent<Controller271>();
        for (int i = 0; i < 4; i++)
        {
            // The true argument includes the next button, which is hidden until the right answer.
            btnController271[] options = game.stages[i].GetComponentsInChildren<btnController271>(true);
            GameObject next = options.First(o => o.nextStage).gameObject;
            Assert.True(game.stages[i].activeSelf);
            Assert.False(next.activeSelf);
            if (i == 0)
            {
                // Only the first stage tries the wrong option: it turns red and sets the wrong
                // sound. Two seconds later its btnController271 is gone, and next is still hidden.
                Button wrong = options.First(o => o.wrong).GetComponent<Button>();
                Click(wrong);
                Assert.Equal(("Sounds/wrong", new Color(255, 0, 0)), (wrong.GetComponent<AudioSource>().clip.name, wrong.image.color));
                EngineHost.Seconds(2.1f);
                Assert.Null(wrong.GetComponent<btnController271>());
                Assert.False(next.activeSelf);
            }
            // The right option turns green and sets the correct sound. After two seconds, next
            // leaves the stage, except on the fourth, whose stage stays active while the game ends
            // within a second.
            Button right = options.First(o => o.correct).GetComponent<Button>();
            Click(right);
            Assert.Equal(("Sounds/correct", new Color(0, 255, 0)), (right.GetComponent<AudioSource>().clip.name, right.image.color));
            EngineHost.Seconds(2.1f);
            Click(next.GetComponent<Button>());
            Assert.Equal(i == 3, game.stages[i].activeSelf);
            // Leaving the second stage hides btn1, shows btn2 and plays Audiobtn2.
            if (i == 1) Assert.True(!game.btn1.activeSelf && game.btn2.activeSelf && game.Audiobtn2.isPlaying);
        }
        Assert.True(EngineHost.Until(() => control.finishedGame, 1));
    }

    [Fact]
    public void G30_TimedQuiz_TheAnimationRevealsEachQuestion_AWrongOptionGoes_TheLastRightWins()
    {
        // CQT reveals its questions through its animator's index. SetQuestion fills the texts, so
        // the test calls it where the reveal's event would.
        GameObject game = StartGame("CQT");
        ControllerQuestions quiz = game.GetComponent<ControllerQuestions>();
        Animator anime = game.GetComponent<Animator>();
        EngineHost.Frame();
        Assert.Equal(1, anime.GetInteger("index"));
        Assert.Null(GameObject.Find("Q1"));
        quiz.SetQuestion(); // the reveal's animation event
        Assert.Equal(("What animal says moo?", "A cow"), (Find<Text>("Enunciado").text, Find<Text>("q2").text));
        // The wrong option Q1 is removed. Q2 is right and moves index to 2.
        Click("Q1");
        Assert.Null(GameObject.Find("Q1"));
        Click("Q2");
        Assert.Equal(2, anime.GetInteger("index"));
        quiz.SetQuestion();
        Assert.Equal("Yellow", Find<Text>("q4").text);

        TimerScript timer = Find<TimerScript>("Counter");
        game.GetComponent<TimerSpy>().PauseTimer(); // animation events, as the reveal holds the clock
        // limitTime holds still while the timer is paused and falls again after it resumes. A
        // restart brings the display back to "000 30".
        float left = timer.limitTime;
        EngineHost.Seconds(1);
        Assert.Equal(left, timer.limitTime);
        game.GetComponent<TimerSpy>().ResumeTimer();
        EngineHost.Frame();
        Assert.True(timer.limitTime < left);
        EngineHost.Seconds(2);
        game.GetComponent<TimerSpy>().RestartTimer();
        EngineHost.Frame();
        Assert.Equal("000 30", timer.display.text);

        // Q4 answers the last question, and the win panel's done is set.
        Click("Q4");
        Assert.True(Find<Animator>("YouWinPanel").GetBool("done"));
        Won(1);
        Noted();
    }

    [Fact]
    public void G30_TimedQuiz_TimeRunningOutShowsGameOver_CallsThePage_TakesNoMoreAnswers_LosesTheGame()
    {
        GameObject game = StartGame("CQT");
        EngineHost.Frame();
        // Without any answer, the timer runs out and fails the game within 31 seconds, with no
        // exception logged.
        game.GetComponent<ControllerQuestions>().SetQuestion();
        Assert.DoesNotContain("Exception", Log(() => Assert.True(EngineHost.Until(() => control.failedGame, 31)))); // FailedGame is found in lib__Internal
        Assert.True(Find<Animator>("GameOverPanel").GetBool("done"));
        // An answer after the loss is ignored: index stays 1.
        Click("Q2");
        Assert.Equal(1, game.GetComponent<Animator>().GetInteger("index"));
        Lost();
        Noted();
    }

    /// <summary>
    /// Clicks the arrow, one frame per click, until the reel shows to, giving up after seven
    /// clicks, and then asserts the text. A wanted value must therefore be at most seven steps
    /// away.
    /// </summary>
    static void Turn(string arrow, Text reel, string to)
    {
        for (int i = 0; i < 7 && reel.text != to; i++) { Click(arrow); EngineHost.Frame(); }
        Assert.Equal(to, reel.text);
    }

    [Fact]
    public void G31_SlotMachine_ReelsTurnedToTheNumberAndItsWord_SevenStagesWin()
    {
        GameObject game = StartGame("CSNO");
        EngineHost.Seconds(1.1f);
        Text number = Find<Text>("Number"), word = Find<Text>("Extense");
        AudioSource sound = Find<AudioSource>("CheckButton");
        // Four with Seven is a mismatch, so the check plays the wrong sound and pulls the lever.
        Turn("NumberUp", number, "4");
        Turn("WordDown", word, "Seven");
        Click("CheckButton");
        Assert.Equal("Sounds/wrong", sound.clip.name);
        Assert.Contains("alavanca", Find<Animator>("alavanca").triggers);

        // Stage i wants numbers[i] with words[i]. The number reel is turned up on even stages and
        // down on odd ones.
        string[] numbers = { "4", "7", "9", "13", "25", "60", "100" }, words = { "Four", "Seven", "Nine", "Thirteen", "Twenty-Five", "Sixty", "One hundred" };
        for (int i = 0; i < 7; i++)
        {
            Assert.True(game.transform.Find("Stage" + (i + 1)).gameObject.activeSelf);
            Turn(i % 2 == 0 ? "NumberUp" : "NumberDown", number, numbers[i]);
            Turn("WordUp", word, words[i]);
            Click("CheckButton");
            if (i == 0) Click("CheckButton"); // twice: still one stage on
            Assert.Equal("Sounds/correct", sound.clip.name);
            if (i == 6) break;
            // About a second after a right check, the stage hides. After the seventh stage the
            // game ends within a second.
            EngineHost.Seconds(1.1f);
            Assert.False(game.transform.Find("Stage" + (i + 1)).gameObject.activeSelf);
        }
        Assert.True(EngineHost.Until(() => control.finishedGame, 1));
    }

    [Fact]
    public void G32_SnackBar_TheOrderIsPriced_PlayingItEndsTheGame()
    {
        AudioSource audio = StartGame("SNACK").GetComponent<AudioSource>();
        EngineHost.Frame();
        Text price = Find<Text>("Price");
        // A hot dog prices the order at $7 and coffee makes it $9. Orange juice in its place sets
        // the drink and makes $10.75. PlayAudio is absent after the food alone.
        Click("A Hot Dog");
        EngineHost.Frame();
        Assert.Equal("$7", price.text);
        Assert.Null(GameObject.Find("PlayAudio"));
        Click("Coffee");
        EngineHost.Frame();
        Assert.Equal("$9", price.text);
        Click("Orange Juice");
        EngineHost.Frame();
        Assert.Equal(("Orange Juice", "$10.75"), (Find<Text>("Drink").text, price.text));
        // Playing the order runs the order clip and then thanks within six seconds, and the game
        // ends within six more.
        Click("PlayAudio");
        EngineHost.Frame();
        Assert.Equal(("Games/SNACK/order", true), (audio.clip.name, audio.isPlaying));
        Assert.True(EngineHost.Until(() => audio.clip.name == "Games/SNACK/thanks", 6));
        Assert.False(control.finishedGame);
        Assert.True(EngineHost.Until(() => control.finishedGame, 6));
    }

    [Fact]
    public void G33_Shadows_TheRightNameRevealsThePicture_TheNextRoundComes_TheFifthWins()
    {
        // stage is a static field on ControllerShadows, and round 2 is still hidden at the start.
        ControllerShadows game = StartGame("SHDW").GetComponent<ControllerShadows>();
        EngineHost.Seconds(0.6f);
        Assert.Null(GameObject.Find("Round2"));
        // Mouse is a wrong name: stage stays 1 and image1 stays black.
        Click("Mouse");
        Assert.Equal((1, Color.black), (ControllerShadows.stage, game.image1.color));
        string[] names = { "Elephant", "Giraffe", "Rabbit", "Bicycle", "Umbrella" };
        for (int i = 0; i < names.Length; i++)
        {
            Image picture = Find<Image>("Round" + (i + 1) + "/Picture");
            // The right name turns the round's picture to full colour. Two seconds later stage has
            // moved on and the picture is inactive, and the fifth name finishes the game.
            Click(names[i]);
            if (i == 0) Click(names[i]); // twice: still one round on
            Assert.Equal(new Color(255, 255, 255), picture.color);
            EngineHost.Seconds(2.1f);
            if (i < 4) Assert.Equal((i + 2, false), (ControllerShadows.stage, picture.gameObject.activeInHierarchy));
        }
        Assert.True(control.finishedGame);
    }

    /// <summary>
    /// Returns the text naming what to chop, picked by the static ControllerSpwanStage.stage, which
    /// runs from 0 to 2.
    /// </summary>
    static string Target() { return Find<Text>(new[] { "Text", "TextStage2", "TextStage3" }[ControllerSpwanStage.stage]).text; }

    // The blade goes to the fruit; when it is moving fast enough its collider meets the fruit's.
    static void Slice(Fruit fruit, Collider2D blade)
    {
        // Moving the mouse to the fruit and running a frame brings the blade there. The trigger is
        // sent only if the fruit still exists and the blade is enabled.
        Input.mousePosition = fruit.transform.position;
        EngineHost.Frame();
        if (fruit && blade.enabled) Send(fruit, "OnTriggerEnter2D", blade);
    }

    [Fact]
    public void G34_FruitChop_TheBladeScoresTheNamedOne_ThreeStagesWin_AReplayStartsAtZero()
    {
        GameObject game = StartGame("CHOP");
        EngineHost.Frame();
        Collider2D blade = game.transform.Find("Blade").GetComponent<CircleCollider2D>();
        // Holding the button turns cutting on. A 20-unit move in one frame enables the blade, and
        // a frame without motion disables it.
        Input.mousePosition = new Vector3(0, 200, 0);
        Input.SetMouseButton(0, true);
        EngineHost.Frame();
        Assert.True(blade.GetComponent<Mouse>().iscut);
        Input.mousePosition = new Vector3(20, 200, 0); // a cut of 20 units in a frame
        EngineHost.Frame();
        Assert.True(blade.enabled);
        EngineHost.Frame(); // the pointer held still
        Assert.False(blade.enabled);

        Fruit other = null;
        // Waits up to ten seconds for a spawned fruit not named as the target, and assigns it to
        // other inside the condition.
        Assert.True(EngineHost.Until(() => (other = UnityEngine.Object.FindObjectsOfType<Fruit>().FirstOrDefault(f => f.name != Target())) != null, 10));
        string name = other.name;
        // Slicing a fruit that is not named scores nothing, but still leaves its halves.
        Slice(other, blade);
        Assert.Equal(0, Fruit.score);
        Assert.NotNull(GameObject.Find(name + " halves(Clone)"));

        Text title = Find<Text>("TextChop");
        // Each stage needs ten more points. Named fruits are sliced until the score reaches 10, 20
        // and 30, with up to 60 seconds each. The stage must then advance, or the game finish,
        // within three seconds.
        foreach (int points in new[] { 10, 20, 30 })
        {
            Assert.True(EngineHost.Until(() =>
            {
                foreach (Fruit f in UnityEngine.Object.FindObjectsOfType<Fruit>()) if (Fruit.score < points && f && f.name == Target()) Slice(f, blade);
                return Fruit.score >= points;
            }, 60));
            Assert.True(EngineHost.Until(() => ControllerSpwanStage.stage == points / 10 || control.finishedGame, 3));
            if (points < 30) Assert.Equal(points == 10 ? "CHOP VEGETABLES" : "CHOP FRUITS AND VEGETABLES", title.text);
        }
        Assert.True(control.finishedGame);
        Input.SetMouseButton(0, false);

        // After the win the card leaves the game within two seconds. Starting again resets the
        // static score to 0 and clears finishedGame.
        Assert.True(EngineHost.Until(() => !control.inGame, 2));
        PressStart();
        EngineHost.Seconds(0.5f);
        Assert.Equal(0, Fruit.score);
        Assert.False(control.finishedGame);
    }
}
