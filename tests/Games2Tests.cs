/*
 * Plays games G12 to G22 from start to end through the GameTest base. Each test starts a game by
 * its tag with StartGame, or wins the game before it and moves on with NextGame. It then lets time
 * pass with EngineHost, feeds clicks, drags and sent messages, and checks texts, sprite names,
 * colours, animator triggers and the control flags finishedGame and failedGame. The Options helper
 * finds the four answer buttons by their scene names, so it only works once the game holding them
 * exists.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class Games2Tests : GameTest
{
    /// <summary>
    /// Returns the Image of each of the four answer buttons, in the order of the names, so index 1
    /// is the second button. GameObject.Find returns null for an absent or inactive object, and
    /// calling GetComponent on that null throws.
    /// </summary>
    static Image[] Options() { return new[] { "BtnOption", "BtnOption 2", "BtnOption 3", "BtnOption 4" }.Select(n => GameObject.Find(n).GetComponent<Image>()).ToArray(); }

    [Fact]
    public void G12_Colours_WrongSwatchIsShaken_EachColourFoundWinsTheGame()
    {
        // The question manager sits on the root of the started game, so its children hold the
        // swatch buttons.
        A8CQuestionManager quiz = StartGame("A8C").GetComponent<A8CQuestionManager>();
        A8CAnswerButton[] swatches = quiz.GetComponentsInChildren<A8CAnswerButton>();
        // A swatch is named by its sprite, whose name carries the resource path, for example
        // "Games/A8C/Red".
        string Swatch(A8CAnswerButton s) => s.GetComponent<Image>().sprite.name;
        // Sorting the names makes the check independent of hierarchy order. Exactly these three
        // swatches must exist.
        Assert.Equal(new[] { "Games/A8C/Blue", "Games/A8C/Green", "Games/A8C/Red" }, swatches.Select(Swatch).OrderBy(n => n));
        // There are three rounds, one per colour, and each must be won with the right swatch
        // before the next title comes.
        for (int round = 0; round < 3; round++)
        {
            EngineHost.Seconds(4.5f); // the title flickers, then settles on the colour to find, in that colour
            string title = quiz.questionTitle.text;
            // The title's colour must equal the qColor of the question whose questionTitle matches
            // the shown text. First throws if no question matches, which fails the test.
            Assert.Equal(quiz.questions.First(q => q.questionTitle == title).qColor, quiz.questionTitle.color);
            // The title text also ends the sprite path, so the title "Red" picks the swatch whose
            // sprite is Games/A8C/Red.
            A8CAnswerButton right = swatches.First(s => Swatch(s) == "Games/A8C/" + title);
            // Only the first round tries a wrong swatch. It must play Wrong, stay clickable and
            // leave the game unfinished.
            if (round == 0)
            {
                A8CAnswerButton wrong = swatches.First(s => s != right);
                Click(wrong);
                Assert.Contains("Wrong", wrong.GetComponent<Animator>().triggers);
                Assert.True(wrong.GetComponent<Button>().interactable);
                Assert.False(control.finishedGame);
            }
            Click(right);
            Assert.Contains("Correct", right.GetComponent<Animator>().triggers);
            // A found colour's button is disabled, so it cannot be clicked again in a later round.
            Assert.False(right.GetComponent<Button>().interactable);
        }
        // The third right click finishes the game with no further time passing, and the quiz plays
        // Win. The card then reads "Congratulations!" within five seconds.
        Assert.True(control.finishedGame);
        Assert.Contains("Win", quiz.GetComponent<Animator>().triggers);
        Assert.True(EngineHost.Until(() => CardTitle() == "Congratulations!", 5));
    }

    [Fact]
    public void G13_FillTheGaps_AWordFillsOnlyItsOwnGap_TwoSentencesFinish()
    {
        // A9G shows a sentence row that holds one Text per word, with each gap shown as "_".
        GameObject game = StartGame("A9G");
        Transform sentence = game.transform.Find("CanvasA9/Sentence");
        A9GDrag[] chips = game.GetComponentsInChildren<A9GDrag>();
        // Joins every word of the row, so the first sentence reads "The cat _ on the _", with its
        // gaps at child indexes 2 and 5.
        string Words() => string.Join(" ", sentence.GetComponentsInChildren<Text>().Select(t => t.text));
        // Drops the chip that shows the given word onto the sentence child at index at. First
        // throws if no chip shows that word.
        void Drop(string word, int at) => ExecuteEvents.Drag(chips.First(c => c.dragTxt.text == word).gameObject, sentence.GetChild(at).gameObject);
        Assert.Equal("The cat _ on the _", Words());
        Assert.Equal(new[] { "blue", "mat", "sits" }, chips.Select(c => c.dragTxt.text).OrderBy(w => w));

        Drop("blue", 2); // a wrong word
        Drop("mat", 2);  // a right word in the other gap
        // Neither drop changes the sentence, because a gap takes only its own word.
        Assert.Equal("The cat _ on the _", Words());
        // The missed drops start the game's audio source.
        Assert.True(game.GetComponentInChildren<A9GAudioSystem>().GetComponent<AudioSource>().isPlaying);
        // Every chip still has its own Text as a direct child with a non-empty word, so a missed
        // drop leaves the word on its chip.
        Assert.Equal(chips.Length, chips.Count(c => c.dragTxt.transform.parent == c.transform && c.dragTxt.text != ""));

        // These are the right words: sits goes into gap 2 and mat into gap 5.
        Drop("sits", 2);
        Drop("mat", 5);
        Assert.Equal("The cat sits on the mat", Words());
        // A used chip's text is emptied, which leaves only the unused word blue.
        Assert.Equal(new[] { "", "", "blue" }, chips.Select(c => c.dragTxt.text).OrderBy(w => w));
        // A finished sentence plays Correct on the game. After 1.5 seconds the second sentence, "I
        // _ a red _", appears with its gaps at indexes 1 and 4.
        Assert.Contains("Correct", game.GetComponent<Animator>().triggers);
        EngineHost.Seconds(1.5f);
        Assert.Equal("I _ a red _", Words());
        Drop("have", 1);
        Drop("car", 4);
        // Filling the second sentence ends the game within five seconds, and the game is not
        // marked as failed.
        Assert.True(EngineHost.Until(() => control.finishedGame, 5));
        Assert.False(control.failedGame);
    }

    [Fact]
    public void G14_ChooseTheAlternative_AfterFillTheGaps_WrongTurnsRed_RightTurnsGreenAndShowsTheNext_LastWins()
    {
        GameObject gaps = StartGame("A9G"); // the step before it in class 302, played to its end
        Transform sentence = gaps.transform.Find("CanvasA9/Sentence");
        // Wins A9G: sits and mat finish sentence one, and the 1.5-second wait after mat lets
        // sentence two appear before have and car fill it.
        foreach ((string word, int at) in new[] { ("sits", 2), ("mat", 5), ("have", 1), ("car", 4) })
        {
            ExecuteEvents.Drag(gaps.GetComponentsInChildren<A9GDrag>().First(c => c.dragTxt.text == word).gameObject, sentence.GetChild(at).gameObject);
            if (word == "mat") EngineHost.Seconds(1.5f);
        }
        // After the win, NextGame moves on to Aula3. One frame lets it set up before its objects
        // are looked up.
        Won();
        NextGame("Aula3");
        EngineHost.Frame();
        Image picture = GameObject.Find("ImgShowing").GetComponent<Image>();
        Image[] options = Options();
        // Only the normal picture is shown, not ImgShowing Full, and the camera background is
        // cyan.
        Assert.Null(GameObject.Find("ImgShowing Full"));
        Assert.Equal(Color.cyan, Camera.main.backgroundColor);
        Assert.Equal("Games/Aula3/school", picture.sprite.name);
        Assert.Equal("school", options[1].GetComponentInChildren<Text>().text);

        // A wrong option turns red. For school the right option is index 1, and it turns green.
        Click(options[0]);
        Assert.Equal(Color.red, options[0].color);
        Click(options[1]);
        Assert.Equal(Color.green, options[1].color);
        // After 2.1 seconds the bakery picture comes, the colours are back to white, and the game
        // is not yet finished.
        EngineHost.Seconds(2.1f);
        Assert.Equal("Games/Aula3/bakery", picture.sprite.name);
        Assert.Equal(Color.white, options[0].color);
        Assert.False(control.finishedGame);
        // For bakery the right option is index 0. It is the last picture, so the game is won.
        Click(options[0]);
        Won();
        // The 2 matches the two games won in this test, as G21 passes 2 after its second win.
        Noted(2);
    }

    [Fact]
    public void G15_RestaurantChat_RightRepliesJoinTheChat_TheWaitersLastLineEndsIt()
    {
        // The chat lines live under AllignerFalas, one Text per line in order, and Lines reads
        // them all.
        Transform chat = StartGame("Aula5").transform.Find("AllignerFalas");
        string[] Lines() => chat.GetComponentsInChildren<Text>().Select(t => t.text).ToArray();
        // After 1.5 seconds only the waiter's first line is shown and the options are ready.
        EngineHost.Seconds(1.5f);
        Image[] options = Options();
        Assert.Equal(new[] { "Good evening! What would you like to eat?" }, Lines());
        Assert.Equal("I'd like a pizza, please.", options[1].GetComponentInChildren<Text>().text);

        // A wrong reply turns red and adds nothing to the chat.
        Click(options[0]);
        Assert.Equal(Color.red, options[0].color);
        Assert.Single(Lines());
        // The right reply joins the chat, and within three seconds the waiter asks the next
        // question.
        Click(options[1]);
        EngineHost.Seconds(3);
        Assert.Equal(new[] { "Good evening! What would you like to eat?", "I'd like a pizza, please.", "And to drink?" }, Lines());
        // For the drink the right reply is the third option. The waiter's closing line then comes
        // last, option 0 is hidden, and the game ends within five more seconds rather than at
        // once.
        Click(options[2]);
        EngineHost.Seconds(3);
        Assert.Equal("Here you are. Enjoy your meal!", Lines().Last());
        Assert.False(options[0].gameObject.activeSelf);
        Assert.False(control.finishedGame);
        Assert.True(EngineHost.Until(() => control.finishedGame, 5));
    }

    [Fact]
    public void G16_ChooseFood_DownloadedPicturesInBubbles_WrongShakes_RightBursts()
    {
        // game is assigned inside the logged block, so it is declared first, as null, for Bubble
        // to capture.
        GameObject game = null;
        // Finds a bubble by its thisIndex, not by its position. Index 1 holds bread.
        Aula5ChooseFood_Bolha Bubble(int food) => game.GetComponentsInChildren<Aula5ChooseFood_Bolha>().First(b => b.thisIndex == food);
        // StartGame runs inside Log, so any exception logged while the pictures download fails the
        // test. The three bubbles get up to ten seconds to appear.
        Assert.DoesNotContain("Exception", Log(() => // the bubbles wait for the downloaded pictures
        {
            game = StartGame("la5");
            Assert.True(EngineHost.Until(() => game.GetComponentsInChildren<Aula5ChooseFood_Bolha>().Length == 3, 10));
        }));
        // lblFood names the food to pick, and the animator on its parent canvas plays the wrong
        // trigger.
        Text label = GameObject.Find("lblFood").GetComponent<Text>();
        Animator canvas = label.GetComponentInParent<Animator>();
        Assert.Equal("Bread", label.text);
        Assert.Equal("la5/bread", Bubble(1).transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);

        // OnMouseDown is sent to the bubble directly. Bubble 0 is not bread, so it only plays
        // wrong and the label stays.
        Send(Bubble(0), "OnMouseDown");
        Assert.Contains("wrong", canvas.triggers);
        Assert.Equal("Bread", label.text);
        // The right bubble moves the label to Apple at once. One frame later that bubble is gone,
        // two are left, and an Explode clone is playing its particles.
        Send(Bubble(1), "OnMouseDown");
        Assert.Equal("Apple", label.text);
        EngineHost.Frame();
        Assert.Equal(2, game.GetComponentsInChildren<Aula5ChooseFood_Bolha>().Length);
        Assert.True(GameObject.Find("Explode(Clone)").GetComponent<ParticleSystem>().isPlaying);
        // Bubble 0 is now the apple and bubble 2 the cheese. The third right pick finishes the
        // game at once.
        Send(Bubble(0), "OnMouseDown");
        Assert.Equal("Cheese", label.text);
        Assert.False(control.finishedGame);
        Send(Bubble(2), "OnMouseDown");
        Assert.True(control.finishedGame);
    }

    [Fact]
    public void G17_RestaurantMenu_FoodAndDrinkButtonsFillTheOrder()
    {
        // MENU writes the chosen food and drink into two Text objects.
        GameObject game = StartGame("MENU");
        EngineHost.Frame();
        Text food = GameObject.Find("Food").GetComponent<Text>(), drink = GameObject.Find("Drink").GetComponent<Text>();
        Click(game.transform.Find("Pizza"));
        Click(game.transform.Find("Juice"));
        Assert.Equal(("Pizza", "Juice"), (food.text, drink.text));
        // A second food replaces the first while the drink stays as it was.
        Click(game.transform.Find("Salad"));
        Assert.Equal(("Salad", "Juice"), (food.text, drink.text));
        EngineHost.Seconds(1);
        Assert.False(control.finishedGame); // the menu has no end of its own
    }

    [Fact]
    public void G18_TapAndListen_AfterChooseTheFood_OnePanelAtATime_EveryPictureHeardWins()
    {
        GameObject food = StartGame("la5"); // the step before it in class 302, played to its end
        Assert.True(EngineHost.Until(() => food.GetComponentsInChildren<Aula5ChooseFood_Bolha>().Length == 3, 10));
        // Picks bread, apple and cheese by thisIndex 1, 0 and 2, as in G16, to win la5 before
        // Check.
        foreach (int bubble in new[] { 1, 0, 2 }) Send(food.GetComponentsInChildren<Aula5ChooseFood_Bolha>().First(b => b.thisIndex == bubble), "OnMouseDown");
        Won();
        GameObject game = NextGame("Check");
        AudioSource voice = game.GetComponent<AudioSource>();
        Transform dog = game.transform.Find("Pictures/dog"), cat = game.transform.Find("Pictures/cat");
        EngineHost.Frame();
        // Check starts by playing its listen clip.
        Assert.Equal("Games/Check/listen", voice.clip.name);
        Assert.True(voice.isPlaying);
        Click(game.transform.Find("Replay")); // while it plays: listen and tap again, once
        // After 2.5 seconds the prompt, replayed once, has stopped.
        EngineHost.Seconds(2.5f);
        Assert.False(voice.isPlaying);

        // Only one picture panel opens at a time: with dog's panel open, tapping cat opens
        // nothing.
        Click(dog);
        Click(cat);
        Assert.True(dog.Find("Panel").gameObject.activeSelf);
        Assert.False(cat.Find("Panel").gameObject.activeSelf);
        // Listen plays Anim_ok on the panel, and two seconds later the dog's own clip plays. Four
        // seconds after that the panel closes and the dog is marked as listened.
        Click(dog.Find("Panel/Listen"));
        Assert.Contains("Anim_ok", dog.Find("Panel").GetComponent<Animator>().triggers);
        EngineHost.Seconds(2);
        Assert.Equal("Games/Check/dog", dog.GetComponent<AudioSource>().clip.name);
        Assert.True(dog.GetComponent<AudioSource>().isPlaying);
        EngineHost.Seconds(4);
        Assert.False(dog.Find("Panel").gameObject.activeSelf);
        Assert.True(dog.GetComponent<Buttons_Controller>().listen);
        Assert.False(control.finishedGame);

        // Hearing the last picture, the cat, wins the game. Noted(2) covers la5 and Check.
        Click(cat);
        Click(cat.Find("Panel/Listen"));
        Won();
        Noted(2);
    }

    [Fact]
    public void G18_TapAndListen_PassAsksFirst_YesEndsTheGame()
    {
        // Pass opens the QuitMessage question. PassNo closes it and play goes on, while PassYes
        // finishes the game at once.
        GameObject game = StartGame("Check");
        GameObject question = game.transform.Find("QuitMessage").gameObject;
        Click(game.transform.Find("Pass"));
        Assert.True(question.activeSelf);
        Click(question.transform.Find("PassNo"));
        Assert.False(question.activeSelf);
        EngineHost.Seconds(1);
        Assert.False(control.finishedGame);
        Click(game.transform.Find("Pass"));
        Click(question.transform.Find("PassYes"));
        Assert.True(control.finishedGame);
    }

    [Fact]
    public void G19_DressTheMannequin_MissedClothesGoBack_FiveStagesOfTwoWin()
    {
        // CckW dresses a mannequin over five stages, each a separate object referenced from the
        // CckW component.
        GameObject game = StartGame("CckW");
        EngineHost.Frame();
        CckW cck = game.GetComponent<CckW>();
        AudioSource sound = GameObject.Find("Imagem").GetComponent<AudioSource>();
        Text prompt = GameObject.Find("Enunciado").GetComponent<Text>();
        GameObject[] stages = { cck.stage1, cck.stage2, cck.stage3, cck.stage4, cck.stage5 };

        // A shirt dropped away from its shape goes back to local position (-10, 0, 0), and the
        // wrong sound is set.
        CtrlMSRoupas shirt = stages[0].GetComponentInChildren<CtrlMSRoupas>();
        MouseDrag(shirt, new Vector3(0, 20, 0));
        Assert.Equal(new Vector3(-10, 0, 0), shirt.transform.localPosition);
        Assert.Equal("Games/CckW/wrong", sound.clip.name);
        for (int s = 0; s < 5; s++)
        {
            foreach (CtrlMSRoupas clothes in stages[s].GetComponentsInChildren<CtrlMSRoupas>())
            {
                // Dropped within (2, -2) of its correctForm, each piece snaps exactly onto the
                // shape's position and the correct sound is set.
                MouseDrag(clothes, clothes.correctForm.transform.position + new Vector3(2, -2, 0));
                Assert.Equal(clothes.correctForm.transform.position, clothes.transform.position);
                Assert.Equal("Games/CckW/correct", sound.clip.name);
            }
            // The fifth stage is the last, so there is no next stage to check.
            if (s == 4) break;
            EngineHost.Seconds(2.1f);
            // About two seconds after a stage's clothes are all placed, the stage reads as false,
            // as a destroyed Unity object does. The next stage is then active, and the prompt
            // shows nomes[s].Roupa for the stage just finished.
            Assert.False(stages[s]);
            Assert.True(stages[s + 1].activeSelf);
            Assert.Equal(cck.nomes[s].Roupa, prompt.text);
        }
        // The dressed mannequin sprite is shown, and the game ends within one second.
        Assert.Equal("Games/CckW/mannequin dressed", GameObject.Find("Imagem").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(EngineHost.Until(() => control.finishedGame, 1));
    }

    [Fact]
    public void G20_ThreeSlotAudio_TutorialPlaysThePrompt_EachPieceInItsSlotOpensTheNextStage()
    {
        // GameAudio keeps its three stages on CheckGameAudio. Its prompt audio plays only once the
        // tutorial is clicked.
        GameObject game = StartGame("GameAudio");
        EngineHost.Frame();
        CheckGameAudio check = game.GetComponentInChildren<CheckGameAudio>();
        GameObject[] stages = { check.stage1, check.stage2, check.stage3 };
        Assert.False(check.audio.isPlaying);
        Click(check.tutorial.transform);
        Assert.True(check.audio.isPlaying);

        MoveSystemGameAudio piece = stages[0].GetComponentInChildren<MoveSystemGameAudio>();
        // A piece dropped off target returns to local position (-6, 0, 0), and its stage stays
        // shown.
        MouseDrag(piece, new Vector3(0, 5, 0));
        Assert.Equal(new Vector3(-6, 0, 0), piece.transform.localPosition);
        Assert.True(stages[0].activeSelf);
        for (int s = 0; s < 3; s++)
        {
            piece = stages[s].GetComponentInChildren<MoveSystemGameAudio>();
            // Dropped within (2, 2) of its slot, the piece snaps onto the slot. That stage then
            // hides and the next shows at once, and after the third stage the game is finished.
            MouseDrag(piece, piece.correctForm.transform.position + new Vector3(2, 2, 0));
            Assert.Equal(piece.correctForm.transform.position, piece.transform.position);
            if (s < 2) Assert.Equal((false, true), (stages[s].activeSelf, stages[s + 1].activeSelf));
        }
        Assert.True(control.finishedGame);
    }

    [Fact]
    public void G21_TimedPictureQuiz_WrongDoesNothing_RightAnswersWinInTime_StartAgainWinsAgain()
    {
        // QM's QuestionManager holds the answer buttons and the picture. Answered and Finished are
        // bools on its animator.
        QuestionManager quiz = StartGame("QM").GetComponent<QuestionManager>();
        Button[] answers = quiz.buttons.Select(b => b.GetComponent<Button>()).ToArray();
        Animator anim = quiz.GetComponent<Animator>();
        Assert.Equal("Games/QM/apple", quiz.questionImage.sprite.name);
        Assert.Equal("apple", answers[1].GetComponentInChildren<Text>().text);

        // A wrong answer sets nothing, and the right one sets Answered. After 2.5 seconds the
        // lemon question comes, where option 0 is right.
        Click(answers[0]);
        Assert.False(anim.GetBool("Answered"));
        Click(answers[1]);
        Assert.True(anim.GetBool("Answered"));
        EngineHost.Seconds(2.5f);
        Assert.Equal("Games/QM/lemon", quiz.questionImage.sprite.name);
        Assert.Equal("lemon", answers[0].GetComponentInChildren<Text>().text);
        Click(answers[0]);
        Assert.True(anim.GetBool("Finished"));
        Won();
        Noted();

        // PressStart plays the game again. The buttons are read from the new instance in
        // control.gameCreate, because the old array belongs to the first run.
        PressStart();
        answers = control.gameCreate.GetComponent<QuestionManager>().buttons.Select(b => b.GetComponent<Button>()).ToArray();
        Click(answers[1]);
        EngineHost.Seconds(2.5f);
        Click(answers[0]);
        Won();
        Noted(2);
    }

    [Fact]
    public void G21_TimedPictureQuiz_TimeRunningOutLosesTheGame()
    {
        // Both flags are static, so their values outlive a game instance and carry into the next
        // StartGame.
        QuestionManager.finishedGame = ControllerQuestions.ended = true; // as a won run of this quiz and an ended timer leave them
        GameObject game = StartGame("QM");
        TimerScript timer = game.GetComponentInChildren<TimerScript>();
        // Ten seconds in, the timer shows "000 20" and the game has not failed yet. It fails
        // within 25 more seconds, and the game-over panel's done bool is set.
        EngineHost.Seconds(10);
        Assert.Equal("000 20", timer.display.text);
        Assert.False(control.failedGame);
        Assert.True(EngineHost.Until(() => control.failedGame, 25));
        Assert.True(game.transform.Find("GameOverPanel").GetComponent<Animator>().GetBool("done"));
        Lost();
        Noted();
    }

    [Fact]
    public void G22_AudioSlideshow_CaptionAndPictureFollowTheClips_ReplayStartsOver()
    {
        // AudioPlay shows a caption and a picture for each clip in turn.
        GameObject game = StartGame("AudioPlay");
        AudioPlay play = game.GetComponent<AudioPlay>();
        (string, string, string) Showing() => (play.text.text, play.slotimagem.sprite.name, play.audioSource.clip.name);
        EngineHost.Seconds(0.1f);
        Assert.Equal(("one", "Games/AudioPlay/one", "Games/AudioPlay/one"), Showing());
        // At 1.1 seconds clip two is shown. At 3.1 seconds the third caption is up and nothing is
        // playing.
        EngineHost.Seconds(1);
        Assert.Equal(("two", "Games/AudioPlay/two", "Games/AudioPlay/two"), Showing());
        EngineHost.Seconds(2);
        Assert.Equal("three", play.text.text);
        Assert.False(play.audioSource.isPlaying);

        // Replay starts the slideshow over at "one" within a frame, and audio plays again.
        Click(game.transform.Find("Replay"));
        EngineHost.Frame();
        Assert.Equal("one", play.text.text);
        Assert.True(play.audioSource.isPlaying);
        EngineHost.Seconds(1);
        Click(game.transform.Find("Replay")); // while "two" plays: "one" and "two" again, in turn
        EngineHost.Seconds(1.5f);
        Assert.Equal("two", play.text.text);
        Assert.False(control.finishedGame); // the slideshow has no end of its own
    }
}
