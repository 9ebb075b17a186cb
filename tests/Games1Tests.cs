/*
 * Plays each kind of game through its own pieces: clicks on buttons, drags through
 * ExecuteEvents.Drag, and animation events called by hand where a clip would call them. Most tests
 * give a wrong answer and check how it is marked. They then give the right ones and check that the
 * game moves to its next question and finally sets control.finishedGame. That often happens a
 * little after the last answer, which is why those checks wait with EngineHost.Until.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class Games1Tests : GameTest
{
    /// <summary>
    /// Text of the first Text component in c's children, such as a button's label.
    /// </summary>
    static string Txt(Component c) { return c.GetComponentInChildren<Text>().text; }

    [Fact]
    public void G1_Clock_DigitsClamp_WrongTimeIsMarked_RightTimesSwapTheHandsAndFinish()
    {
        GameObject game = StartGame("A10Clocks");
        A10ClocksQuestionManager quiz = game.GetComponent<A10ClocksQuestionManager>();
        Transform digits = game.transform.Find("Player/InnerNumbers");
        // Sends a time by clicking each digit's Up as many times as that digit, counting from the
        // digits' current values. For example, "03:15" becomes 0315, so Digit0 gets no click,
        // Digit1 three, Digit2 one and Digit3 five.
        void Send(string time)
        {
            for (int i = 0; i < 4; i++)
                for (int n = 0; n < time.Replace(":", "")[i] - '0'; n++) Click(digits.Find("Digit" + i + "/Up"));
            Click(game.transform.Find("Player/Send"));
        }
        Assert.False(digits.GetComponent<HorizontalLayoutGroup>().childControlWidth);
        // A Down and then two Ups leave Digit0 at 1, not the 2 that a plain count gives. The wrong
        // time keeps the digits as they are and sets no transition text.
        Click(digits.Find("Digit0/Down"));
        Send("20:00");
        Assert.Equal("1", Txt(digits.Find("Digit0")));
        Assert.Contains("Wrong", game.GetComponent<Animator>().triggers);
        Assert.Equal("", quiz.transitionText.text);

        // Digit0 goes back to 0 and the other digits are still 0, so the next Send builds exactly
        // 03:15.
        Click(digits.Find("Digit0/Down"));
        Send("03:15");
        // The right time shows its spaced text and plays its clip. 2.1 seconds later the digits
        // read 0000 again, and the top clock holds only the hands of the next time, 10:30.
        Assert.Equal(("03 : 15", "Games/A10Clocks/03:15"), (quiz.transitionText.text, A10ClocksAudioPlayer.instance.cacheClip.name));
        Assert.Contains("Correct", game.GetComponent<Animator>().triggers);
        EngineHost.Seconds(2.1f);
        Assert.Equal("0000", string.Concat(digits.GetComponentsInChildren<Text>().Select(t => t.text)));
        Assert.Equal((1, "Hands 10:30(Clone)"), (quiz.topClock.childCount, quiz.topClock.GetChild(0).name));

        Send("10:30");
        // The last right time finishes the game, but not at once.
        Assert.False(control.finishedGame);
        Assert.True(EngineHost.Until(() => control.finishedGame, 3));
    }

    [Fact]
    public void G2_Dialogue_WrongWordLeavesTheBlank_RightWordsFillItAndFinish()
    {
        GameObject game = StartGame("A10D");
        A10D1DialogManager dialog = game.GetComponent<A10D1DialogManager>();
        // Answer buttons are taken with inactive ones included, because they stay hidden until a
        // blank is asked.
        Button[] answers = game.GetComponentsInChildren<A10D1AnswerButton>(true).Select(a => a.GetComponent<Button>()).ToArray();
        // Bubble texts, in the order the bubbles sit under the content transform.
        string[] Bubbles() { return dialog.contentTransform.GetComponentsInChildren<A10DSpeakBehaviour>().Select(b => b.chatText.text).ToArray(); }
        // Ann speaks on the left and Bob on the right, with Next hidden; the answers appear once
        // the line with the blank is shown.
        Assert.Equal(("Ann", "Bob", false), (dialog.leftTxt.text, dialog.rightTxt.text, dialog.nextButton.activeSelf));
        Assert.True(EngineHost.Until(() => answers[0].gameObject.activeSelf, 10));
        Assert.Equal(new[] { "Welcome to the cafe!", "Hello, Bob! How are you?", "I am _blank_, thank you." }, Bubbles());
        A10DSpeakBehaviour bob = dialog.contentTransform.GetChild(2).GetComponent<A10DSpeakBehaviour>();
        // Bob's bubble shows only its right arrow, the side he speaks from.
        Assert.Equal((false, true), (bob.leftArrow.activeSelf, bob.rightArrow.activeSelf));
        Assert.Equal(("five", "fine", false), (Txt(answers[0]), Txt(answers[1]), answers[2].gameObject.activeSelf));

        // A wrong word leaves the blank and its button. The right one fills the blank, hides its
        // button and fires ChangeRight.
        Click(answers[0]);
        Assert.Equal(("I am _blank_, thank you.", true), (Bubbles()[2], answers[0].gameObject.activeSelf));
        Click(answers[1]);
        Assert.Equal(("I am fine, thank you.", false), (Bubbles()[2], answers[1].gameObject.activeSelf));
        Assert.Contains("ChangeRight", game.GetComponent<Animator>().triggers);
        dialog.AnimateCharChange(); // the ChangeRight clip's animation event
        // Calling it by hand swaps the right speaker to Carl, with his name and picture.
        Assert.Equal(("Carl", "Games/A10D/Carl"), (dialog.rightTxt.text, dialog.rightImg.sprite.name));

        // Carl's line needs one more answer, and that one finishes the game at once.
        Assert.True(EngineHost.Until(() => answers[0].gameObject.activeSelf, 10));
        Assert.False(control.finishedGame);
        Click(answers[0]);
        Assert.Equal("Hi! My name is Carl.", Bubbles()[3]);
        Assert.True(control.finishedGame);
    }

    [Fact]
    public void G4_WordsOnPicture_WrongWordIsMarked_RightWordsSayCorrect_NextPictureThenFinish()
    {
        A11G6QuestionManager quiz = StartGame("A11G6").GetComponent<A11G6QuestionManager>();
        // The word draggers stay the same objects for the next picture; only their texts change.
        A11G6Dragger[] words = quiz.answerOrganizer.GetComponentsInChildren<A11G6Dragger>();
        GameObject picture = quiz.questionD.gameObject;
        Animator anim = quiz.GetComponent<Animator>();
        Assert.Equal(("In the kitchen", "Games/A11G6/In the kitchen"), (quiz.questionText.text, picture.GetComponent<Image>().sprite.name));
        Assert.Equal(new[] { "fridge", "car", "table" }, words.Select(w => w.thisText.text));

        // A wrong word keeps its text and stays a raycast target, so it can be dragged again. A
        // right word's text turns into Correct! and leaves the other words unchanged.
        ExecuteEvents.Drag(words[1].gameObject, picture);
        Assert.Equal(("car", true), (words[1].thisText.text, words[1].thisText.raycastTarget));
        Assert.Contains("Wrong", anim.triggers);
        ExecuteEvents.Drag(words[0].gameObject, picture);
        Assert.Equal("Correct!", words[0].thisText.text);
        Assert.DoesNotContain("Correct", words.Select(w => w.thisText.text).Skip(1));
        ExecuteEvents.Drag(words[2].gameObject, picture);
        // After the second right word, the Correct trigger is set and the next picture follows
        // within 4 seconds.
        Assert.Contains("Correct", anim.triggers);

        Assert.True(EngineHost.Until(() => quiz.questionText.text == "In the bedroom", 4));
        Assert.Equal(new[] { "bed", "lamp", "bus" }, words.Select(w => w.thisText.text));
        // Bed and lamp are the right words here; the game finishes some time after the last of
        // them.
        ExecuteEvents.Drag(words[0].gameObject, picture);
        ExecuteEvents.Drag(words[1].gameObject, picture);
        Assert.False(control.finishedGame);
        Assert.True(EngineHost.Until(() => control.finishedGame, 4));
    }

    [Fact]
    public void G5_SentenceOrder_WordInTheWrongSlotIsMarked_RightOrderShowsTheSentence_NextThenFinish()
    {
        Transform canvas = StartGame("A13D").transform.Find("Game Canvas");
        // Words and slots are looked up on each call because the next sentence brings new ones:
        // three of each for the first sentence, four for the second.
        A13DDragger[] Words() { return canvas.Find("Words").GetComponentsInChildren<A13DDragger>(); }
        A13DDropper[] Slots() { return canvas.Find("Slots").GetComponentsInChildren<A13DDropper>(); }
        A13DDragger[] words = Words();
        A13DDropper[] slots = Slots();
        Assert.Equal(new[] { "like", "apples", "I" }, words.Select(Txt));

        // A word dropped on the wrong slot stays where it was, unanswered, and the slot stays
        // empty. Dropped on its own slot, the word's text moves into the slot, so "I" on slot 0
        // empties the word and fills the slot.
        ExecuteEvents.Drag(words[0].gameObject, slots[0].gameObject);
        Assert.Contains("Wrong", canvas.parent.GetComponent<Animator>().triggers);
        Assert.Equal(("like", "", false), (Txt(words[0]), slots[0].GetComponent<Text>().text, words[0].isAnswered));
        ExecuteEvents.Drag(words[2].gameObject, slots[0].gameObject);
        Assert.Equal(("", "I"), (Txt(words[2]), slots[0].GetComponent<Text>().text));
        ExecuteEvents.Drag(words[0].gameObject, slots[1].gameObject);
        ExecuteEvents.Drag(words[1].gameObject, slots[2].gameObject);
        Assert.Equal("I like apples", string.Join(" ", slots.Select(s => s.GetComponent<Text>().text)));
        Assert.Contains("Correct", canvas.parent.GetComponent<Animator>().triggers);

        Assert.True(EngineHost.Until(() => Words().Length == 4 && Slots().Length == 4, 3));
        Assert.Equal(new[] { "has", "a", "cat", "She" }, Words().Select(Txt));
        // Each word goes to the slot at its answer's position, filling the four-word sentence; the
        // finish comes within 3 seconds, not at once.
        foreach (A13DDragger w in Words()) ExecuteEvents.Drag(w.gameObject, Slots()[w.thisAnswer.position].gameObject);
        Assert.False(control.finishedGame);
        Assert.True(EngineHost.Until(() => control.finishedGame, 3));
    }

    [Fact]
    public void G6_Ladder_RightAnswersClimb_WrongOnesGoDownOrAskAgain_TheTopFinishes()
    {
        GameObject game = StartGame("A14L");
        A14LQuestionManager quiz = game.GetComponent<A14LQuestionManager>();
        A14LGameManager ladder = game.GetComponent<A14LGameManager>();
        // Waits until the question group takes input and shows two answers, then clicks the answer
        // with the given text. It checks that input is blocked right after the click and returns
        // the question that was answered.
        string Answer(string text)
        {
            Assert.True(EngineHost.Until(() => quiz.questionGroup.interactable && quiz.answerOrganizer.childCount == 2, 6));
            string question = quiz.questionTxt.text;
            Click(quiz.answerOrganizer.GetComponentsInChildren<Button>().First(b => Txt(b) == text));
            Assert.False(quiz.questionGroup.interactable);
            return question;
        }
        Assert.Equal("What colour\nis the sky?", Answer("green")); // wrong on the bottom rung: asked again
        Assert.Contains("Wrong", quiz.anim.triggers);
        Assert.Equal("What colour\nis the sky?", Answer("blue"));
        Assert.Equal("How many legs\nhas a cat?", Answer("two")); // wrong: one rung down
        // After the drop, currentIndex is 1, the player's y lies between 190 and 200 and the
        // camera's between 150 and 200; the sky question is then asked again.
        Assert.Equal(1, ladder.currentIndex);
        Assert.InRange(ladder.player.position.y, 190f, 200f);
        Assert.InRange(game.transform.Find("Camera").position.y, 150f, 200f);
        Assert.Equal("What colour\nis the sky?", Answer("blue"));
        Assert.Equal("How many legs\nhas a cat?", Answer("four"));
        Assert.Equal("What do\nbees make?", Answer("honey"));
        // The honey question carries its own picture; its right answer is the last, and the finish
        // comes within 3 seconds.
        Assert.Equal("Games/A14L/honey", quiz.questionImg.sprite.name);
        Assert.False(control.finishedGame);
        Assert.True(EngineHost.Until(() => control.finishedGame, 3));
    }

    [Fact]
    public void G7_MapQuiz_EachPointAsksItsQuestion_TheFifthRightAnswerFinishes()
    {
        GameObject game = StartGame("A19M");
        A19M_Questionmanager quiz = game.GetComponent<A19M_Questionmanager>();
        Animator anim = game.GetComponent<Animator>();
        // The answer buttons are read once; every map point reuses them with its own question's
        // answers.
        Button[] answers = quiz.questionCG.GetComponentsInChildren<Button>();
        foreach (A19M_MapPoints point in game.GetComponentsInChildren<A19M_MapPoints>())
        {
            Assert.False(control.finishedGame);
            // Clicking a point shows its question, disables the point and fires its Dissapear
            // trigger.
            Click(point);
            Assert.Equal((point.question.questionString, false), (quiz.questionString.text, point.GetComponent<Button>().interactable));
            Assert.Contains("Dissapear", point.GetComponent<Animator>().triggers);
            string right = point.question.answers.First(a => a.isCorrect).answerString;
            // A wrong answer is tried only on Point0: it sets Wrong but not Hide, so the question
            // stays open, and the right answer then sets Hide.
            if (point.name == "Point0")
            {
                Assert.Equal(("You keep your money here.", "the bank the school the hospital"), (quiz.questionString.text, string.Join(" ", answers.Select(Txt))));
                Click(answers.First(b => Txt(b) != right));
                Assert.Equal((true, false), (anim.triggers.Contains("Wrong"), anim.triggers.Contains("Hide")));
            }
            Click(answers.First(b => Txt(b) == right));
            Assert.Contains("Hide", anim.triggers);
        }
        // The game finishes on the last point's right answer, with no wait.
        Assert.True(control.finishedGame);
    }

    [Fact]
    public void G8_ListenAndChoose_WrongAnswerIsDisabled_RightAnswersPlayTheNextAndFinish()
    {
        A1M2QuestionManager quiz = StartGame("A1M2").GetComponent<A1M2QuestionManager>();
        Button[] buttons = quiz.answerOrganizer.GetComponentsInChildren<Button>();
        // The background is named after the question text, and the audio plays from the start.
        Assert.Equal(("What number do you hear?", "Games/A1M2/What number do you hear?", true), (quiz.questionTxt.text, quiz.bgImage.sprite.name, quiz.thisAS.isPlaying));
        Assert.Equal("three five eight", string.Join(" ", buttons.Select(Txt)));

        // A wrong answer disables its button. The right one fires Correct, and 1.1 seconds later
        // it brings the next question with its audio, new labels and the disabled button enabled
        // again.
        Click(buttons[1]);
        Assert.False(buttons[1].interactable);
        Assert.Contains("Wrong", quiz.GetComponent<Animator>().triggers);
        Click(buttons[0]);
        Assert.Contains("Correct", quiz.GetComponent<Animator>().triggers);
        EngineHost.Seconds(1.1f);
        Assert.Equal(("What colour do you hear?", "green", true, true), (quiz.questionTxt.text, Txt(buttons[1]), buttons[1].interactable, quiz.thisAS.isPlaying));
        Assert.False(control.finishedGame);
        // The last right answer finishes the game at once.
        Click(buttons[1]);
        Assert.True(control.finishedGame);
    }

    [Fact]
    public void G9_Plane_WobblesAndPulsesWithTime_AndNeverEnds()
    {
        Transform plane = StartGame("A20WT").transform.Find("Plane");
        float x = plane.position.x;
        // One frame moves x by minus sin(time) times deltaTime and sets the scale to 1 + sin on x
        // and y, with z at 0.
        EngineHost.Frame();
        float sin = Mathf.Sin(Time.time);
        Assert.Equal(x - sin * Time.deltaTime, plane.position.x, 4);
        Assert.Equal(new Vector3(1 + sin, 1 + sin, 0), plane.localScale);
        // Summed over frames, the steps of -sin(t)·dt come to cos(t) minus its starting value,
        // which is never more than 2 in size, hence the bound of 2.1 around the start after ten
        // seconds.
        EngineHost.Seconds(10);
        Assert.InRange(plane.position.x, x - 2.1f, x + 2.1f); // sways about a point, does not drift
        Assert.False(control.finishedGame || control.failedGame);
    }

    [Fact]
    public void G10_FamilyTree_CardOnTheWrongPlaceGoesBack_EveryCardInPlaceFinishes()
    {
        GameObject game = StartGame("A3FT");
        // Each card's index names its slot, and the card's text is that slot's answer.
        A3FT_Dragger[] cards = game.GetComponentsInChildren<A3FT_Dragger>();
        A3FT_Dropper[] slots = game.GetComponentsInChildren<A3FT_Dropper>();
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, cards.Select(c => c.index).OrderBy(i => i));
        Assert.All(cards, c => Assert.Equal((c.index, slots[c.index].thisQuestion.thisAnswer.answer), (slots[c.index].index, c.toMove.GetComponent<Text>().text)));

        // Slot (index + 1) mod 5 is always another slot; for example, card 4 goes to slot 0. After
        // the wrong drop, the moved text is back under the card and the card stays active.
        ExecuteEvents.Drag(cards[0].gameObject, slots[(cards[0].index + 1) % 5].gameObject);
        Assert.Equal((cards[0].transform, true), (cards[0].toMove.parent, cards[0].gameObject.activeSelf));
        foreach (A3FT_Dragger card in cards)
        {
            Assert.False(control.finishedGame);
            // Each right drop moves the card's text under its slot and deactivates the card; the
            // fifth card finishes the game at once.
            ExecuteEvents.Drag(card.gameObject, slots[card.index].gameObject);
            Assert.Equal((slots[card.index].transform, false), (card.toMove.parent, card.gameObject.activeSelf));
        }
        Assert.True(control.finishedGame);
    }

    [Fact]
    public void G10_FamilyTree_QuestionManagerAwakeBeforeTheCards_StillNamesEachCard()
    {
        // Putting QuestionManager first in the loaded prefab puts it before the cards in the
        // started copy. The test checks that each card still gets its index and a non-empty text.
        Resources.Load<GameObject>("Games/A3FT/Game").transform.Find("QuestionManager").SetSiblingIndex(0); // Unity's Awake order is not given
        A3FT_Dragger[] cards = StartGame("A3FT").GetComponentsInChildren<A3FT_Dragger>();
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, cards.Select(c => c.index).OrderBy(i => i));
        Assert.DoesNotContain(cards, c => c.toMove.GetComponent<Text>().text == "");
    }

    [Fact]
    public void G11_WordToPicture_WrongWordIsIgnored_RightWordsChangeThePictureAndFinish()
    {
        GameObject game = StartGame("A3LA");
        A3LA_QuestionManager quiz = game.GetComponentInChildren<A3LA_QuestionManager>();
        A3LA_QuestionDropper picture = game.GetComponentInChildren<A3LA_QuestionDropper>();
        A3LA_AnswerDragger[] words = game.GetComponentsInChildren<A3LA_AnswerDragger>();
        // The first question, apple, is set within a second of the start.
        Assert.True(EngineHost.Until(() => picture.questionName == "apple", 1));
        Assert.Equal(("Games/A3LA/apple", "apple banana orange"), (picture.thisImage.sprite.name, string.Join(" ", words.Select(w => w.thisText.text))));

        // Banana on the apple picture is ignored: the word stays unanswered with its text still
        // under it, and no Correct trigger fires.
        ExecuteEvents.Drag(words[1].gameObject, picture.gameObject);
        Assert.Equal((false, false, words[1].transform), (words[1].isAnswered, quiz.anim.triggers.Contains("Correct"), words[1].toMove.parent));
        // The right word fires Correct and plays Sounds/correct. 1.1 seconds later the picture is
        // dog, and the same three words read cat dog bird.
        ExecuteEvents.Drag(words[0].gameObject, picture.gameObject);
        AudioSource sound = quiz.GetComponent<AudioSource>();
        Assert.Equal((true, "Sounds/correct", true), (quiz.anim.triggers.Contains("Correct"), sound.clip.name, sound.isPlaying));
        EngineHost.Seconds(1.1f);
        Assert.Equal(("dog", "Games/A3LA/dog", "cat dog bird"), (picture.questionName, picture.thisImage.sprite.name, string.Join(" ", words.Select(w => w.thisText.text))));
        Assert.False(control.finishedGame);
        // words[1] now reads dog, so this right drop ends the game at once.
        ExecuteEvents.Drag(words[1].gameObject, picture.gameObject);
        Assert.True(control.finishedGame);
    }
}
