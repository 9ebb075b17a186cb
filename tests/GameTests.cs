/*
 * Checks how a game step runs inside a class. Opening a game card and pressing start hides the
 * class canvas and camera while the game runs. Finishing brings them back, rewrites the card and
 * posts one note to the server. Tests end a game through its own UI, through the Sair dialog, or
 * by calling FinishGame on the control directly. One test registers a game of its own to check
 * resource downloads.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests : GameTest
{
    /// <summary>
    /// The first two Text components under the card object "2", which the asserts read as the
    /// card's title and message.
    /// </summary>
    static string[] CardTexts() { return GameObject.Find("2").GetComponentsInChildren<Text>().Take(2).Select(t => t.text).ToArray(); }

    [Fact]
    public void F13_GameStep_CardStartsTheGame_WinRestoresTheClass_PostsTheNote_UnlocksAvancar()
    {
        OpenGameCard("A10G");
        Assert.Equal(new[] { "Picture quiz", "Look at the picture and choose its name" }, CardTexts());
        // Avancar is absent until the game has been won.
        Assert.Null(GameObject.Find("Avancar"));

        PressStart();
        Assert.Equal("Game", control.gameCreate.name);
        // While the game runs, the class canvas is at alpha 0, there is no Main Camera, and no
        // tutorial is spawned.
        Assert.Equal(0f, GameObject.Find("Canvas").GetComponent<CanvasGroup>().alpha);
        Assert.Null(GameObject.Find("Main Camera"));
        Assert.Null(GameObject.Find("Tutorial(Clone)"));

        GameObject game = control.gameCreate;
        // A successful finish destroys the game, so the kept reference tests false, as a destroyed
        // Unity object does. It also restores the canvas and camera and posts one note: game 10,
        // user 1001, class 101, note 1.
        control.FinishGame();
        Assert.True(EngineHost.Until(() => CardTexts()[0] == "Congratulations!", 5));
        Assert.False(game);
        Assert.Equal(1f, GameObject.Find("Canvas").GetComponent<CanvasGroup>().alpha);
        Assert.NotNull(GameObject.Find("Main Camera"));
        Assert.Equal("You completed the game  Picture quiz", CardTexts()[1]);
        Assert.NotNull(GameObject.Find("Avancar"));
        Assert.True(EngineHost.Until(() => server.Store.NotasDeJogos.Count > 0, 5));
        Assert.Equal((10, 1001, 101, 1), (server.Store.NotasDeJogos[0].idgames, server.Store.NotasDeJogos[0].idusers, server.Store.NotasDeJogos[0].idclasses, server.Store.NotasDeJogos[0].note));
    }

    [Fact]
    public void F13_GameStep_LostGameSaysTooBad()
    {
        StartGame("CQ");
        EngineHost.Frame();
        foreach (string wrong in new[] { "Op1", "Op3", "Op1" }) Click(wrong); // the quiz's last life
        Assert.True(EngineHost.Until(() => CardTexts()[0] == "Too bad", 5));
        Assert.Equal("Better luck next time", CardTexts()[1]);
        Noted();
    }

    [Fact]
    public void F13_GameStep_FinishedAsFailed_IsALossAlone()
    {
        StartGame("A10G");
        // FinishGame(true) ends the game as failed: the card shows the loss and one note is
        // posted. A further second brings no second note.
        control.FinishGame(true);
        Lost();
        Noted();
        EngineHost.Seconds(1);
        Assert.Single(server.Store.NotasDeJogos);
    }

    [Fact]
    public void F13_GameStep_LeavingDuringAGameGoesToTheMenu()
    {
        StartGame("A10G");
        // Leaving mid-game goes back to build index 0 without posting any game note.
        Click("Sair");
        Click("Yes");
        Assert.True(EngineHost.Until(() => SceneManager.GetActiveScene().buildIndex == 0, 10));
        Assert.Empty(server.Store.NotasDeJogos);
    }

    [Fact]
    public void F13_GameResources_DownloadImageAndAudioGetThem_FinishedAudioEndsTheGame()
    {
        GamesResourcesFinder.instance = null; // a fresh app's: no game's finder yet
        // Registers a game RES whose builder makes a root holding the finder, pictures on the root
        // and on a child, and a sound child. The Etapa row below lists it in class 105 with its
        // code in brackets.
        Games.Game("RES", "Sounds and pictures", "Listen", GameInfo.Music.nenhuma, () =>
        {
            GameObject root = Scenes.Obj("RES", null, typeof(SpriteRenderer), typeof(DownloadImage), typeof(GamesResourcesFinder), typeof(FinishedAudio));
            root.GetComponent<DownloadImage>().namesresources = "RES/picture"; // awakes before the finder
            GamesResourcesFinder finder = root.GetComponent<GamesResourcesFinder>();
            finder.archives.Add(new GamesResourcesFinder.ArchiveDownload { resource = "RES/picture", isImg = true });
            finder.archives.Add(new GamesResourcesFinder.ArchiveDownload { resource = "RES/sound", isImg = false });
            Scenes.Obj("Picture", root.transform, typeof(SpriteRenderer), typeof(DownloadImage)).GetComponent<DownloadImage>().namesresources = "RES/picture";
            DownloadImage sound = Scenes.Obj("Sound", root.transform, typeof(AudioSource), typeof(DownloadImage)).GetComponent<DownloadImage>();
            sound.audio = true;
            sound.namesresources = "RES/sound";
            return root;
        });
        server.Store.Etapas.Add(new StubServer.Etapa { idclassescontent = 999, idclasses = 105, ordem = 9, enabled = 1, idexercises = 99, type = "Jogo", description = "<<RES>> Sounds and pictures" });

        GameObject game = StartGame("RES");
        // gameReady is awaited before the sprites and clip are read; each sprite and the clip are
        // named after their resource path, and the clip lasts half a second.
        Assert.True(EngineHost.Until(() => game.GetComponent<GamesResourcesFinder>().gameReady, 10));
        EngineHost.Seconds(1);
        Assert.Equal("RES/picture", game.transform.Find("Picture").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("RES/picture", game.GetComponent<SpriteRenderer>().sprite.name);
        AudioSource sound = game.transform.Find("Sound").GetComponent<AudioSource>();
        Assert.Equal(("RES/sound", 0.5f), (sound.clip.name, sound.clip.length));
        Assert.True(sound.isPlaying);

        game.GetComponent<FinishedAudio>().win(); // the sound's animation event
        // Calling win ends the game as a win, so the card turns to Congratulations.
        Assert.True(EngineHost.Until(() => CardTexts()[0] == "Congratulations!", 5));
    }

    [Fact]
    public void G3_PictureQuiz_WrongAnswerIsMarked_RightAnswersAdvanceAndFinishTheGame()
    {
        A10GQuestionManager quiz = StartGame("A10G").GetComponent<A10GQuestionManager>();
        // The answer buttons are read once and stay the same objects across questions.
        Button[] buttons = quiz.answerButtons.Select(b => b.GetComponent<Button>()).ToArray();

        Assert.Equal("What is it?", quiz.questionText.text);
        Assert.Equal("Games/A10G/a cat", quiz.questionImage.sprite.name);
        Assert.Equal("a dog", buttons[1].GetComponentInChildren<Text>().text);
        // A wrong answer disables only that button and fires Wrong; after 2.5 seconds the same
        // question is still shown.
        Click(buttons[1]);
        Assert.False(buttons[1].interactable);
        Assert.Contains("Wrong", quiz.GetComponent<Animator>().triggers);
        EngineHost.Seconds(2.5f);
        Assert.Equal("What is it?", quiz.questionText.text);

        // The right answer brings the next question after 2.5 seconds and enables the disabled
        // button again. The second right answer finishes the game without failing it.
        Click(buttons[0]);
        EngineHost.Seconds(2.5f);
        Assert.Equal("And this one?", quiz.questionText.text);
        Assert.True(buttons[1].interactable);
        Assert.False(control.finishedGame);

        Click(buttons[0]);
        Assert.True(EngineHost.Until(() => control.finishedGame, 5));
        Assert.False(control.failedGame);
    }
}
