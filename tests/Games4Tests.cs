/*
 * Exercises a batch of mini-games, one xUnit fact per game or game rule, each loading a game by
 * its key with StartGame from the GameTest base. The tests drive the game through that base's
 * clicks, Send messages to MonoBehaviour methods, simulated mouse input and EngineHost frames,
 * seconds or bounded waits. They then assert on Unity components found by name in the game's
 * hierarchy. Some tests set static or shared state (a click counter, control.ended, a prefab's
 * word list) before the first frame, so those lines must stay ahead of the frame they precede.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

/// <summary>
/// Every lookup goes through Child, so a renamed or missing scene object fails with an exception at
/// that lookup rather than at an assertion.
/// </summary>
public class Games4Tests : GameTest
{
    /// <summary>
    /// Passing true to GetComponentsInChildren includes inactive objects, so buttons hidden at that
    /// moment are still found; First returns the first match and throws when no descendant has the
    /// name.
    /// </summary>
    static Transform Child(GameObject game, string name) { return game.GetComponentsInChildren<Transform>(true).First(t => t.name == name); }
    /// <summary>
    /// Reads the label of a named UI Text; an object without a Text component fails here rather
    /// than returning an empty string.
    /// </summary>
    static string TextOf(GameObject game, string name) { return Child(game, name).GetComponent<Text>().text; }

    [Fact]
    public void G35_FruitSalad_AFruitIsChopped_FourFruitsShowTheWinButton_ItEndsTheGame()
    {
        CreateFruitMakeSalad.clickados = 5; // what an earlier round of the salad leaves
        GameObject game = StartGame("SALAD");
        EngineHost.Frame();
        GameObject win = Child(game, "btnwin").gameObject;
        // Even with the leftover count of 5 in place, the first frame must leave both the win
        // button and the apple button hidden.
        Assert.False(win.activeSelf || Child(game, "btnapple").gameObject.activeSelf);

        Click(Child(game, "btnbanana"));
        FrutasMakeSalad fruit = GameObject.Find("banana(Clone)").GetComponent<FrutasMakeSalad>();
        EngineHost.Frame();
        // Entering the table's trigger must fire the Chop trigger on the Chops animator before any
        // cutting is counted.
        Send(fruit, "OnTriggerEnter2D", Child(game, "Mesa").GetComponent<Collider2D>());
        Assert.Contains("Chop", GameObject.Find("Chops").GetComponent<Animator>().triggers);
        // Five blade exits in a row are the cuts; after the next frame the fruit's gameFObject
        // flag is false and a slice has been spawned.
        for (int cut = 0; cut < 5; cut++) Send(fruit, "OnTriggerExit2D", Child(game, "Blade").GetComponent<Collider2D>());
        EngineHost.Frame();
        Assert.False(fruit.gameFObject);
        Assert.Equal(new Vector2(-3, 10), GameObject.Find("banana slice(Clone)").GetComponent<Rigidbody2D>().velocity);

        // Advancing hides the button of the fruit just used, so each fruit can be picked once.
        Click(Child(game, "btnavancar"));
        Assert.False(Child(game, "btnbanana").gameObject.activeSelf);
        // With banana done, these three make four fruits, and the next frame must show the win
        // button.
        foreach (string f in new[] { "btnapple", "btnlemon", "btnmorang" }) Click(Child(game, f));
        EngineHost.Frame();
        Assert.True(win.activeSelf);
        Click(win.transform);
        Assert.Contains("Endgame", Child(game, "End").GetComponent<Animator>().triggers);
        EngineHost.Seconds(3.5f);
        // Even 3.5 seconds after the Endgame trigger, finishedGame is still false at the point Won
        // is called.
        Assert.False(control.finishedGame);
        Won();
    }

    [Fact]
    public void G36_Globe_DragTurnsTheGlobe_EachCountrysVideoPlaysAndIsMarkedWatched_EndButtonEndsTheGame()
    {
        GameObject game = StartGame("GLOBE");
        Click(Child(game, "BtnPlay"));
        Assert.Contains("Animated", Child(game, "Tutorial").GetComponent<Animator>().triggers);
        Click(Child(game, "BtnClose"));
        // Until returns false if gameReady is not set within the limit of 10, which fails the test
        // instead of letting it hang.
        Assert.True(EngineHost.Until(() => game.GetComponent<GamesResourcesFinder>().gameReady, 10));

        Transform sphere = Child(game, "Sphere"), camera = Child(game, "Main Camera"), video = Child(game, "Video");
        // Pressing at x 500 and releasing after a frame at x 440 is a 60-pixel drag to the left;
        // here it ends with the sphere at 10 degrees of yaw.
        Input.mousePosition = new Vector3(500, 300, 0);
        Input.SetMouseButton(0, true);
        EngineHost.Frame();
        Input.mousePosition = new Vector3(440, 300, 0);
        EngineHost.Frame();
        Input.SetMouseButton(0, false);
        EngineHost.Frame();
        // The yaw is rounded to two decimals to absorb float error, and the sphere must still be
        // parented to the game root after the drag.
        Assert.Equal((10f, game.transform), ((float)System.Math.Round(sphere.eulerAngles.y, 2), sphere.parent));

        Animator canvasGame = Child(game, "CanvasGame").GetComponent<Animator>(), endBtn = Child(game, "EndBtn").GetComponent<Animator>();
        FocusObject focus = game.GetComponentInChildren<FocusObject>();
        // Each point is visited in full (focus, select, watch, back out) before the next, and the
        // end button must stay hidden until the last one is done.
        foreach (PointLookAt point in game.GetComponentsInChildren<PointLookAt>())
        {
            Assert.False(endBtn.GetBool("show"));
            // Entering the focus trigger with a point's collider must show that point's name and
            // the flag sprite named GLOBE/ plus the same name.
            Send(focus, "OnTriggerEnter", point.GetComponent<Collider>());
            Assert.Equal((point.nome, "GLOBE/" + point.nome), (TextOf(game, "NomePais"), Child(game, "Bandeira").GetComponent<Image>().sprite.name));
            Assert.True(EngineHost.Until(() => canvasGame.GetBool("point"), 5));
            // The globe turns to face the point; its yaw must land within 2 degrees either side of
            // point.thisRot.y.
            Assert.InRange(sphere.eulerAngles.y, point.thisRot.y - 2, point.thisRot.y + 2);

            Click(Child(game, "BtnSelect"));
            Assert.True(EngineHost.Until(() => Child(game, "BtnGoBack").GetComponent<Button>().interactable, 5));
            // Selecting moves the camera to (-3.5, 1, -10); the back button only becomes
            // interactable once that move has finished.
            Assert.Equal((new Vector3(-3.5f, 1, -10), "Where are you from?"), (camera.position, TextOf(game, "VisitarTxt")));
            Click(Child(game, "BtnWatch"));
            EngineHost.Frame();
            Assert.Equal((true, Vector3.one), (Video_Controller.playingVideo, video.localScale));
            // The video URL must end in the GLOBE folder of the downloaded resources with the
            // point's name and .mp4 appended.
            Assert.EndsWith("/ixnenoGamesResources/GLOBE/" + point.nome + ".mp4", video.GetComponent<VideoPlayer>().url);
            Click(Child(game, "BtnGoBack"));
            Assert.True(EngineHost.Until(() => !Video_Controller.playingVideo, 5));
            // The first back click only closes the video: the point is marked watched, its
            // material turns Blue, the prompt changes, and the camera stays at the select
            // position.
            Assert.Equal((true, "Blue", "Visit country again"), (point.watchedThis, point.GetComponent<MeshRenderer>().material.name, TextOf(game, "VisitarTxt")));
            Assert.Equal((Vector3.zero, new Vector3(-3.5f, 1, -10)), (video.localScale, camera.position));

            // The second back click starts the camera's return; selecting again at once must send
            // it back to the select position rather than leave it mid-move.
            Click(Child(game, "BtnGoBack"));
            EngineHost.Frame();
            Click(Child(game, "BtnSelect")); // chosen again while the camera goes back
            Assert.True(EngineHost.Until(() => camera.position == new Vector3(-3.5f, 1, -10), 5));
            Click(Child(game, "BtnGoBack"));
            // Only the third back click returns to the globe: canMove is set again and the camera
            // rests at (0, 1, -10).
            Assert.True(EngineHost.Until(() => Controller_Game_Globe.canMove, 5));
            Assert.Equal(new Vector3(0, 1, -10), camera.position);
            // Leaving the trigger clears the focus so the next point can be entered fresh.
            Send(focus, "OnTriggerExit", point.GetComponent<Collider>());
            EngineHost.Frame();
        }
        EngineHost.Frame();
        Assert.True(endBtn.GetBool("show"));
        Click(Child(game, "EndBtn"));
        Won();
    }

    [Fact]
    public void G37_WordSearch_HidesEachWordInRed_AWrongDragFindsNothing_EachWordDraggedIsFound_AllFoundWins()
    {
        GameObject game = StartGame("CROSS");
        EngineHost.Seconds(1);
        Text[] cells = Child(game, "Letters").GetComponentsInChildren<Text>();
        // The grid is 210 cells in row-major order, 21 columns A to U by 10 rows: index 20 is U01
        // (end of row 1) and 21 is A02 (start of row 2).
        Assert.Equal(("A01", "U01", "A02", "U10"), (cells[0].name, cells[20].name, cells[21].name, cells[209].name));
        Assert.All(cells, c => Assert.Matches("^[A-Z]$", c.text));
        string[] words = { "CAT", "HOUSE", "TREE", "BALL" };
        Text[] list = Child(game, "Words").GetComponentsInChildren<Text>();
        // The word list shows each word with a bullet prefix, in the same order as the array.
        Assert.Equal(words.Select(w => "• " + w), list.Select(t => t.text));

        // Turns a line into a string in which red cells keep their letter and all others are dots,
        // e.g. ".CAT......" for a row with CAT hidden at its second cell.
        string Reds(Text[] line) { return string.Concat(line.Select(c => c.color == Color.red ? c.text : ".")); }
        // Ten rows of 21 cells followed by 21 columns of 10 cells, where index i belongs to column
        // i % 21; only forward horizontal and vertical placements can be matched.
        List<Text[]> lines = Enumerable.Range(0, 10).Select(y => cells.Skip(21 * y).Take(21).ToArray())
            .Concat(Enumerable.Range(0, 21).Select(x => cells.Where((c, i) => i % 21 == x).ToArray())).ToList();
        // For each word, take the first line whose red string contains it and cut out its cells
        // from that index; First throws if a word is not hidden forward in any row or column.
        Text[][] placed = words.Select(w => lines.Where(l => Reds(l).Contains(w)).Select(l => l.Skip(Reds(l).IndexOf(w)).Take(w.Length).ToArray()).First()).ToArray();

        // Dragging across only C and A of CAT must find nothing.
        ExecuteEvents.Drag(placed[0][0].gameObject, placed[0][1].gameObject);
        EngineHost.Frame();
        // 16 red cells equal 3 + 5 + 4 + 4 letters, which also shows that no two words share a
        // cell.
        Assert.Equal(words.Sum(w => w.Length), cells.Count(c => c.color == Color.red));
        Assert.DoesNotContain(list, t => t.color == Color.green);
        for (int w = 0; w < words.Length; w++)
        {
            // A drag from a word's first cell to its last finds it, turning those cells and the
            // list entry green.
            ExecuteEvents.Drag(placed[w][0].gameObject, placed[w].Last().gameObject);
            EngineHost.Frame();
            Assert.All(placed[w].Append(list[w]), t => Assert.Equal(Color.green, t.color));
            // finishedGame must stay false until the fourth word, and become true exactly then.
            Assert.Equal(w == words.Length - 1, control.finishedGame);
        }
        Won();
        Noted();
    }

    [Fact]
    public void G37_WordSearch_TenLetterWordsFitOnlyInARow_EachIsHidden()
    {
        string[] words = { "MOTORCYCLE", "BASKETBALL", "STRAWBERRY", "TELEVISION", "WATERMELON", "PLAYGROUND" };
        // The list is set on the loaded prefab before StartGame, so the new instance hides these
        // six words instead of the usual ones.
        Resources.Load<GameObject>("Games/CROSS/Game").GetComponent<CrosswordManager>().phrases = words.ToList();
        Text[] cells = Child(StartGame("CROSS"), "Letters").GetComponentsInChildren<Text>();
        // 60 red cells are six words of ten letters with no shared cells; the wait allows up to 10
        // for placement.
        Assert.True(EngineHost.Until(() => cells.Count(c => c.color == Color.red) == 60, 10));
    }

    [Fact]
    public void G38_Quiz292_WrongOptionSaysWrong_RightOnesAdvance_LastEndsTheGame_AfterAnEarlierGameToo()
    {
        GameObject game = StartGame("C292");
        control.ended = true; // as a game played earlier in the same class leaves GameControl
        EngineHost.Frame();
        AudioSource audio = game.GetComponent<AudioSource>();
        Assert.Equal(("She ___ a teacher.", "are"), (TextOf(game, "Enunciado"), TextOf(game, "TextOp1")));
        Click(Child(game, "Op1"));
        // A wrong option replaces its own label with Wrong and plays the wrong clip without
        // advancing.
        Assert.Equal(("Wrong", "Games/wrong"), (TextOf(game, "TextOp1"), audio.clip.name));
        Click(Child(game, "Op2"));
        // A right option advances at once to the next sentence and plays the correct clip.
        Assert.Equal(("They ___ friends.", "are", "Games/correct"), (TextOf(game, "Enunciado"), TextOf(game, "TextOp1"), audio.clip.name));
        Click(Child(game, "Op1"));
        EngineHost.Seconds(1.5f);
        // After the last right answer and 1.5 seconds, finishedGame is still false when Won is
        // called.
        Assert.False(control.finishedGame);
        Won();
    }

    [Fact]
    public void G39_Seasons_WrongClothesSoundWrong_RightOnesSayTheSentenceAndOpenTheNextSeason_LastEndsTheGame()
    {
        GameObject game = StartGame("ESTA");
        EngineHost.Frame();
        AudioSource people = Child(game, "People1").GetComponent<AudioSource>();
        Image bg = Child(game, "bg").GetComponent<Image>();
        Transform stage1 = Child(game, "stage1"), stage2 = Child(game, "stage2");
        // The first stage pairs the snow background with the girl.
        Assert.Equal(("Games/ESTA/snow", "Games/ESTA/girl"), (bg.sprite.name, people.GetComponent<Image>().sprite.name));
        Click(stage1.GetChild(1));
        // Clothing that doesn't fit the season leaves the sentence blank and plays the wrong clip
        // from People1.
        Assert.Equal(("I wear ___________", "Games/wrong"), (TextOf(game, "Enunciado"), people.clip.name));
        Click(stage1.GetChild(0));
        // The right clothing fills in the sentence, marks its button Respondido and plays the
        // correct clip.
        Assert.Equal(("I wear a coat.", "Respondido", "Games/correct"), (TextOf(game, "Enunciado"), stage1.GetChild(0).GetComponentInChildren<Text>().text, people.clip.name));
        EngineHost.Seconds(1.1f);
        // About a second later, the clip switches to the spoken word for the chosen item.
        Assert.Equal("Games/ESTA/coat", people.clip.name);
        EngineHost.Seconds(3);
        // After 3 more seconds, the Summer stage replaces the first one: blank sentence again,
        // beach background and the boy.
        Assert.Equal(("I wear ___________", "Summer", "Games/ESTA/beach", "Games/ESTA/boy"), (TextOf(game, "Enunciado"), TextOf(game, "Enunciados"), bg.sprite.name, people.GetComponent<Image>().sprite.name));
        Assert.Equal((false, true), (stage1.gameObject.activeSelf, stage2.gameObject.activeSelf));
        Click(stage2.GetChild(1));
        Assert.Equal("I wear a swimsuit.", TextOf(game, "Enunciado"));
        Won();
    }

    [Fact]
    public void G40_PictureWords_WrongWordSaysWrong_RightOneShowsTheNextPicture_LastEndsTheGame_AfterAnEarlierGameToo()
    {
        GameObject game = StartGame("IMA9");
        control.ended = true; // as a game played earlier in the same class leaves GameControl
        EngineHost.Frame();
        AudioSource audio = game.GetComponent<AudioSource>();
        Image picture = Child(game, "Image").GetComponent<Image>();
        // The first picture is the hat, and the fourth option reads dress.
        Assert.Equal(("Games/IMA9/hat", "dress"), (picture.sprite.name, TextOf(game, "TextOp4")));
        Click(Child(game, "Op1"));
        Assert.Equal(("Wrong", "Games/wrong"), (TextOf(game, "TextOp1"), audio.clip.name));
        Click(Child(game, "Op2"));
        // The right answer reloads all option labels and the picture for the next item.
        Assert.Equal(("skirt", "cap", "Games/IMA9/jacket", "Games/correct"), (TextOf(game, "TextOp1"), TextOf(game, "TextOp4"), picture.sprite.name, audio.clip.name));
        Click(Child(game, "Op3"));
        Won();
    }

    [Fact]
    public void G41_Sports_WrongSportSaysWrong_RightOneIsSpokenAndShowsTheNext_LastEndsTheGame()
    {
        GameObject game = StartGame("SPO7");
        AudioSource audio = game.GetComponent<AudioSource>();
        Assert.Equal(("soccer", "swimming"), (TextOf(game, "TextOp1"), TextOf(game, "TextOp3")));
        Click(Child(game, "Op2"));
        Assert.Equal(("Wrong", "Games/wrong"), (TextOf(game, "TextOp2"), audio.clip.name));
        Click(Child(game, "Op1"));
        // The right answer at once shows the next option labels and image while the correct clip
        // plays.
        Assert.Equal(("volleyball", "basketball", "Games/SPO7/basketball", "Games/correct"), (TextOf(game, "TextOp1"), TextOf(game, "TextOp2"), Child(game, "ImageSport").GetComponent<Image>().sprite.name, audio.clip.name));
        EngineHost.Seconds(1.1f);
        // 1.1 seconds later, the clip becomes the name of the sport just answered (soccer), not
        // the new one.
        Assert.Equal("Games/SPO7/soccer", audio.clip.name);
        Click(Child(game, "Op2"));
        Won();
    }

    [Fact]
    public void G42_Weather_NothingChosenIsIgnored_WrongWeatherSoundsWrong_RightOneFlashesAndResets_LastEndsTheGame()
    {
        GameObject game = StartGame("WEATH");
        CtrlWeather quiz = game.GetComponent<CtrlWeather>();
        AudioSource audio = game.GetComponent<AudioSource>();
        Assert.Equal("Take your umbrella. It is ___.", TextOf(game, "Enunciado"));
        Click(Child(game, "BtnCheck"));
        // With the dropdown at value 0, checking does nothing: no clip is assigned.
        Assert.Null(audio.clip);
        quiz.dropAnswers.value = 1; // the user picks a weather in the list
        Click(Child(game, "BtnCheck"));
        Assert.Equal(("sunny", "Games/wrong"), (TextOf(game, "Label"), audio.clip.name));
        quiz.dropAnswers.value = 2;
        Click(Child(game, "BtnCheck"));
        // A right answer moves to the next sentence at once and shows the wait canvas.
        Assert.Equal(("Let's go to the beach. It is ___.", "Games/correct", true), (TextOf(game, "Enunciado"), audio.clip.name, quiz.objCanvasWait.activeSelf));
        Assert.True(EngineHost.Until(() => !quiz.objCanvasWait.activeSelf, 3));
        // Once the wait canvas closes within 3, the dropdown is reset to value 0, whose label is
        // empty.
        Assert.Equal((0, ""), (quiz.dropAnswers.value, TextOf(game, "Label")));
        quiz.dropAnswers.value = 1;
        Click(Child(game, "BtnCheck"));
        Won();
    }

    [Fact]
    public void G43_Clothes_DialoguesPlayInTurn_WrongClothesFlash_RightOnesCountPerStage_ElevenEndTheGame()
    {
        GameObject game = StartGame("CLO9");
        AudioSource dialogue = Child(game, "AudioEnun").GetComponent<AudioSource>(), hits = Child(game, "AudioAcertos").GetComponent<AudioSource>();
        EngineHost.Frame();
        Assert.Equal("Games/CLO9/anna1", dialogue.clip.name);
        EngineHost.Seconds(1.1f);
        // The intro dialogue plays in turn: anna1 first, anna2 about 1.1 seconds later.
        Assert.Equal("Games/CLO9/anna2", dialogue.clip.name);

        Image tom = Child(game, "Tom6").GetComponent<Image>();
        Click(tom);
        EngineHost.Frame();
        Assert.Equal("Games/wrong", hits.clip.name);
        // A wrong piece flashes a colour other than white and returns to white after a second.
        Assert.NotEqual(Color.white, tom.color);
        EngineHost.Seconds(1);
        Assert.Equal(Color.white, tom.color);
        for (int i = 0; i < 6; i++) Click(Child(game, "Anna" + i));
        // All six right pieces of stage one give 6 / 6; each right piece turns black and stops
        // being clickable.
        Assert.Equal(("6 / 6", "Games/correct", Color.black, false), (TextOf(game, "Acertos 1"), hits.clip.name, Child(game, "Anna0").GetComponent<Image>().color, Child(game, "Anna0").GetComponent<Button>().interactable));

        Click(Child(game, "BtnNext"));
        EngineHost.Frame();
        Assert.Equal((1, "Games/CLO9/tom1"), (game.GetComponent<Animator>().GetInteger("etapa"), dialogue.clip.name));
        // The replay plays tom1 and tom2 once; the existing comment is the expected behaviour,
        // checked by the clip having stopped 2.5 seconds later.
        Click(Child(game, "BtnReplay")); // while it plays: tom1 and tom2 again, once
        EngineHost.Seconds(2.5f);
        Assert.False(dialogue.isPlaying);
        for (int i = 6; i < 10; i++) Click(Child(game, "Tom" + i));
        // Four of the five stage-two pieces give 4 / 5; the fifth, Tom10, is the eleventh right
        // piece overall (6 + 5) and must end the game.
        Assert.Equal("4 / 5", TextOf(game, "Acertos 2"));
        Assert.False(control.finishedGame);
        Click(Child(game, "Tom10"));
        Won();
    }

    [Fact]
    public void G44_Hangman_DownloadedPicture_WrongLetterTurnsRed_RightLettersFillTheSlots_EachWordWon_LastEndsTheGame()
    {
        GameObject game = StartGame("HANG");
        Transform slots = Child(game, "AllignRight"), tiles = Child(game, "AllignQuest");
        Image picture = Child(game, "ImgShow").GetComponent<Image>();
        // The picture is downloaded, so the test waits up to 10 for both the sprite and the 12
        // letter tiles.
        Assert.True(EngineHost.Until(() => picture.sprite != null && tiles.childCount == 12, 10));
        Assert.Equal(("HANG/cat", 3, "A pet"), (picture.sprite.name, slots.childCount, TextOf(game, "SubtitleText")));

        GameHangManLetter Tile(System.Func<string, bool> letter)
        {
            // Picks the first tile that still holds a child with matching text; a used tile loses
            // that child (as the wrong tile shows), so it is skipped.
            return tiles.GetComponentsInChildren<GameHangManLetter>().First(t => t.transform.childCount > 0 && letter(t.GetComponentInChildren<Text>().text));
        }
        // Letters are uppercased and each click gets a frame so the game handles it before the
        // next one.
        void Spell(string word) { foreach (char c in word.ToUpper()) { Click(Tile(l => l == c.ToString())); EngineHost.Frame(); } }
        GameHangManLetter wrong = Tile(l => !"CAT".Contains(l));
        Click(wrong);
        EngineHost.Frame();
        // A wrong letter loses its child and is tinted red (1, 0.22, 0.28).
        Assert.Equal((0, new Color(1f, 0.22f, 0.28f, 1f)), (wrong.transform.childCount, wrong.GetComponent<Image>().color));
        Spell("ca");
        // Slots fill in word order and the slot for T is still empty; the tile count stays at 12.
        Assert.Equal(new[] { "C", "A", "" }, slots.GetComponentsInChildren<Text>().Select(t => t.text));
        Assert.Equal(12, tiles.childCount);
        Spell("t");
        Assert.NotEqual("", TextOf(game, "TxtInfo"));
        Assert.Contains("won", Child(game, "Canvas - HangMan").GetComponent<Animator>().triggers);

        // The next word loads after the win: the test waits up to 10 for its slot and tile counts.
        Assert.True(EngineHost.Until(() => slots.childCount == 9 && tiles.childCount == 20, 10));
        Assert.Equal(("HANG/icecream", "Cold and sweet"), (picture.sprite.name, TextOf(game, "SubtitleText")));
        Spell("icecream");
        Won();
    }

    [Fact]
    public void G45_EasterRun_RunsFromStart_EggsCount_JumpHasACooldown_SpikesCostLives_SleeperRecycles_LastLifeEndsTheGame()
    {
        GameObject game = StartGame("EASTER");
        Transform player = Child(game, "Player"), camera = Child(game, "Camera"), bg = Child(game, "Background");
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        EasterRun_Manager manager = game.GetComponentInChildren<EasterRun_Manager>();
        EngineHost.Seconds(0.5f);
        // Before Go, the player waits at x -8 with three lives shown as 03X.
        Assert.Equal((-8f, "03X"), (player.position.x, manager.livesTxt.text));
        Click(Child(game, "BtnGo"));
        EngineHost.Seconds(1);
        // In the first second after Go, the player reaches x 6.5 to 7.5.
        Assert.InRange(player.position.x, 6.5f, 7.5f);
        // The camera follows at a fixed offset of (5.7, 6.1, -10) from the player, within 0.01.
        Assert.True((player.position + new Vector3(5.7f, 6.1f, -10) - camera.position).magnitude < 0.01f);
        // The background moves at about half the camera's x, lagging by no more than 0.5.
        Assert.InRange(bg.position.x, camera.position.x / 2 - 0.5f, camera.position.x / 2);

        EasterRun_Coin egg = Child(game, "Chunk0").GetComponentInChildren<EasterRun_Coin>();
        egg.OnTriggerEnter2D(player.GetComponent<Collider2D>());
        // Picking up an egg makes the counter read 00001, hides the egg and plays the particles.
        Assert.Equal(("00001", false, true), (manager.eggTxt.text, egg.gameObject.activeSelf, Child(game, "Particle System").GetComponent<ParticleSystem>().isPlaying));
        Assert.Contains("AddEgg", manager.GetComponent<Animator>().triggers);
        Click(Child(game, "JumpBtn"));
        Click(Child(game, "JumpBtn"));
        // Two clicks in a row give one jump: the vertical speed is 25, not more.
        Assert.Equal(25f, body.velocity.y, 3);
        Assert.Contains("Jump", player.GetComponent<Animator>().triggers);
        EngineHost.Seconds(0.4f);
        Click(Child(game, "JumpBtn")); // in the air after the cooldown: no second jump
        Assert.Equal(25f, body.velocity.y, 3);

        EasterRun_Spike spike = Child(game, "Chunk0").GetComponentInChildren<EasterRun_Spike>();
        spike.OnTriggerEnter2D(player.GetComponent<Collider2D>());
        EngineHost.Frame();
        Vector3 stopped = camera.position;
        EngineHost.Frame();
        // A spike stops the player and the camera at once; oldTxt still holds 03X until the text
        // is updated.
        Assert.Equal((Vector2.zero, "03X", stopped), (body.velocity, manager.oldTxt.text, camera.position));
        Assert.Contains("Death", manager.GetComponent<Animator>().triggers);
        EngineHost.Seconds(1.1f);
        // After 1.1 seconds, the player is back at (-8, 0, 0), the egg is active again, and
        // running has not yet resumed.
        Assert.Equal((new Vector3(-8, 0, 0), true, false), (player.position, egg.gameObject.activeSelf, player.GetComponent<EasterRun_Player>().canGo));
        manager.UpdateTxt(); // the Death animation's event
        Assert.Equal(("02X", "03X"), (manager.livesTxt.text, manager.oldTxt.text));
        EngineHost.Seconds(1);
        Assert.True(player.GetComponent<EasterRun_Player>().canGo);
        player.position += Vector3.up; // off the ground's edge: a jump in its coyote time, one only
        EngineHost.Frame();
        Click(Child(game, "JumpBtn"));
        EngineHost.Seconds(0.4f);
        Click(Child(game, "JumpBtn"));
        Assert.Equal(25f, body.velocity.y, 3);

        GameObject chunk0 = Child(game, "Chunk0").gameObject;
        Child(game, "TheSleeper").GetComponent<EasterRun_TheSleeper>().OnTriggerEnter2D(chunk0.transform.Find("Ground").GetComponent<Collider2D>());
        // The sleeper recycles a chunk by moving it to x 40 while it stays active.
        Assert.Equal((true, 40f), (chunk0.activeSelf, chunk0.transform.position.x));

        for (int death = 2; death <= 4; death++)
        {
            Assert.False(control.finishedGame);
            spike.OnTriggerEnter2D(player.GetComponent<Collider2D>());
            // 2.1 seconds covers the 1.1 seconds to respawn plus the further second before canGo,
            // as seen after the first death.
            EngineHost.Seconds(2.1f);
        }
        Won();
    }
}
