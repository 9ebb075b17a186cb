// The game prefabs of G1-G11 (see Games.cs).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Games
{
    static partial void Group1()
    {
        Game("A10G", "Picture quiz", "Look at the picture and choose its name", GameInfo.Music.sunny, PictureQuiz, Tutorial("Tap the name of the picture"));
    }

    // G3: a picture, its question and two answer buttons.
    static GameObject PictureQuiz()
    {
        GameObject root = Scenes.Obj("A10G", null, typeof(Canvas), typeof(Animator), typeof(A10GQuestionManager));
        A10GQuestionManager quiz = root.GetComponent<A10GQuestionManager>();
        Sounds(root.transform);
        quiz.questionText = Scenes.Txt("Question", root.transform);
        quiz.questionImage = Scenes.Obj("Picture", root.transform, typeof(Image)).GetComponent<Image>();
        for (int i = 0; i < 2; i++)
        {
            Button b = Scenes.Btn("Answer" + i, root.transform, null, null);
            Scenes.Txt("Text", b.transform);
            quiz.answerButtons.Add(b.gameObject.AddComponent<A10GAnswerButton>());
        }
        string[,] data = { { "What is it?", "a cat", "a dog" }, { "And this one?", "a bird", "a fish" } };
        for (int q = 0; q < data.GetLength(0); q++)
        {
            A10GQuestionClass question = new A10GQuestionClass { question = data[q, 0], qImage = Picture("A10G/" + data[q, 1]) };
            question.answers.Add(new A10GAnswerClass { answer = data[q, 1], isCorrect = true });
            question.answers.Add(new A10GAnswerClass { answer = data[q, 2], isCorrect = false });
            quiz.questions.Add(question);
        }
        return root;
    }
}
