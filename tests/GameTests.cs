using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : EngineTest
{
    static GameControl GameHost()
    {
        GameControl control = Scenes.Obj("GameControl", null, typeof(GameControl)).GetComponent<GameControl>();
        GameObject audio = Scenes.Obj("AudioSystem", null, typeof(AudioSource), typeof(A10D1AudioSystem));
        A10D1AudioSystem sounds = audio.GetComponent<A10D1AudioSystem>();
        sounds.correct = AudioClip.Create("correct", 22050, 1, 44100, false);
        sounds.wrong = AudioClip.Create("wrong", 22050, 1, 44100, false);
        return control;
    }

    [Fact]
    public void G3_PictureQuiz_RightAnswersAdvanceAndFinishTheGame()
    {
        GameControl control = null;
        A10GQuestionManager quiz = null;
        List<Button> buttons = new List<Button>();
        EngineHost.Build(() =>
        {
            control = GameHost();
            GameObject root = Scenes.Obj("A10G", null, typeof(Animator), typeof(A10GQuestionManager));
            quiz = root.GetComponent<A10GQuestionManager>();
            quiz.questionText = Scenes.Txt("Question", root.transform);
            quiz.questionImage = Scenes.Obj("Picture", root.transform, typeof(Image)).GetComponent<Image>();
            for (int i = 0; i < 2; i++)
            {
                Button b = Scenes.Btn("Answer" + i, root.transform, null, null);
                Scenes.Txt("Text", b.transform);
                b.gameObject.AddComponent<A10GAnswerButton>();
                buttons.Add(b);
                quiz.answerButtons.Add(b.GetComponent<A10GAnswerButton>());
            }
            foreach (string q in new[] { "What is it?", "And this one?" })
            {
                A10GQuestionClass question = new A10GQuestionClass { question = q };
                question.answers.Add(new A10GAnswerClass { answer = "a cat", isCorrect = q == "What is it?" });
                question.answers.Add(new A10GAnswerClass { answer = "a dog", isCorrect = q != "What is it?" });
                quiz.questions.Add(question);
            }
        });

        Assert.Equal("What is it?", quiz.questionText.text);
        Assert.Equal("a dog", buttons[1].GetComponentInChildren<Text>().text);
        Click(buttons[1]);
        Assert.False(buttons[1].interactable);
        Assert.Contains("Wrong", quiz.GetComponent<Animator>().triggers);
        Click(buttons[1]);
        EngineHost.Seconds(1);
        Assert.Equal("What is it?", quiz.questionText.text);

        Click(buttons[0]);
        EngineHost.Seconds(2.5f);
        Assert.Equal("And this one?", quiz.questionText.text);
        Assert.True(buttons[1].interactable);
        Assert.False(control.finishedGame);

        Click(buttons[1]);
        Assert.True(EngineHost.Until(() => control.finishedGame, 5));
        Assert.False(control.failedGame);
    }
}
