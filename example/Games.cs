// The games as Unity's Resources would hold them: Games/<tag>/Info (GameInfo: name, description, music,
// tutorial) and Games/<tag>/Game (the game's hierarchy), one builder per game, grouped in the files
// beside this one (Games1.cs ...), each group registered here.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Games
{
    public static void Register()
    {
        Group1();
        Group2();
        Group3();
        Group4();
        Group5();
        Group6();
    }

    static partial void Group1();
    static partial void Group2();
    static partial void Group3();
    static partial void Group4();
    static partial void Group5();
    static partial void Group6();

    public static void Game(string tag, string name, string desc, GameInfo.Music music, Func<GameObject> build, GameObject tutorial = null)
    {
        EngineHost.Prefab("Games/" + tag + "/Info", () =>
        {
            GameInfo info = Scenes.Obj("Info", null, typeof(GameInfo)).GetComponent<GameInfo>();
            info.gameName = name;
            info.gameDesc = desc;
            info.music = music;
            info.tutorial = tutorial;
            return info.gameObject;
        });
        EngineHost.Prefab("Games/" + tag + "/Game", build);
    }

    // A tutorial screen that GameControl shows before the game until the user taps.
    public static GameObject Tutorial(string text)
    {
        return EngineHost.Prefab(null, () =>
        {
            GameObject tutorial = Scenes.Obj("Tutorial", null, typeof(Canvas));
            Scenes.Txt("Text", tutorial.transform, text);
            return tutorial;
        });
    }

    // The right/wrong sounds that the games play through A10D1AudioSystem.
    public static void Sounds(Transform parent)
    {
        A10D1AudioSystem sounds = Scenes.Obj("AudioSystem", parent, typeof(AudioSource), typeof(A10D1AudioSystem)).GetComponent<A10D1AudioSystem>();
        sounds.correct = Resources.Load<AudioClip>("Sounds/correct");
        sounds.wrong = Resources.Load<AudioClip>("Sounds/wrong");
    }

    public static Sprite Picture(string name) { return Resources.Load<Sprite>("Games/" + name); }
    public static AudioClip Clip(string name) { return Resources.Load<AudioClip>("Games/" + name); }
}
