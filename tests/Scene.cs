// Shared builders: what a scene or prefab would hold, made in code. Tests never run in parallel
// (the engine stand-in is one global world).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest : IDisposable
{
    protected EngineTest()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "program-tests", GetType().Name);
        EngineHost.Reset();
    }

    public virtual void Dispose() { EngineHost.Reset(); }

    public static void Click(Component c) { UnityEngine.EventSystems.ExecuteEvents.Click(c.gameObject); }
    public static void Click(string name) { UnityEngine.EventSystems.ExecuteEvents.Click(GameObject.Find(name)); }

    // What the console shows while the action runs.
    protected static string Log(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { action(); } finally { Console.SetOut(console); }
        return log.ToString();
    }

    // A message the engine sends (OnMouseDown, OnTriggerEnter2D...), called as the engine would.
    protected static void Send(Component c, string message, params object[] args)
    {
        c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(c, args);
    }
}

// A test against the server stand-in, with the scenes of the start registered.
public abstract class ServerTest : EngineTest
{
    protected readonly StubServer.ApiServer server = StubServer.ApiServer.Start();
    protected ServerTest() { Scenes.Register(); }
    public override void Dispose() { base.Dispose(); server.Dispose(); }

    // The robot that logs in ("Unsupported Platform" off Android) belongs to this user.
    protected void RobotOf(int idusers) { server.Store.Robos[0].idusers = idusers; }

    // Logs in through the menu scene, then opens the class scene as the menu would, and waits for
    // the steps overview.
    protected static GeneralScript EnterClass(int idClass, bool licaoDeCasa = true)
    {
        EngineHost.LoadScene(0);
        Assert.True(EngineHost.Until(() => PlayerPrefs.GetString("token") != "" && ReadingFile.instance.canGo, 30));
        PlayerPrefs.SetString("NomeAula", "Class " + idClass);
        PlayerPrefs.SetInt("idClass", idClass);
        APIMenu.licaodecasa = licaoDeCasa;
        EngineHost.LoadScene(1);
        GeneralScript general = UnityEngine.Object.FindObjectOfType<GeneralScript>();
        Assert.True(EngineHost.Until(() => general.etapa != null && GameObject.Find("ContentSteps").transform.childCount == general.etapa.Length, 30));
        return general;
    }
}

// A game as a user reaches it: the class that holds its step, resumed at that step, the step's game
// card, its Start button, the tutorial tapped through.
public abstract class GameTest : ServerTest
{
    protected GameControl control;

    protected GamePage OpenGameCard(string tag)
    {
        StubServer.Etapa step = server.Store.Etapas.First(e => e.enabled == 1 && e.description.Contains("<<" + tag + ">>"));
        int index = server.Store.Etapas.Count(e => e.idclasses == step.idclasses && e.enabled == 1 && e.ordem < step.ordem);
        server.Store.StepClasses.RemoveAll(s => s.idusers == 1001 && s.idclasses == step.idclasses);
        server.Store.StepClasses.Add(new StubServer.StepClassRegistro { idstepclass = 90, idusers = 1001, idclasses = step.idclasses, idunits = 1, actualExercise = index, continueClass = 1 });
        EnterClass(step.idclasses);
        Click("BtnStart");
        Click("Avancar");
        Assert.True(EngineHost.Until(() => GameObject.Find("2") != null && GameObject.Find("2").GetComponent<GamePage>() != null, 30));
        control = GameControl.instance;
        return GameObject.Find("2").GetComponent<GamePage>();
    }

    protected void PressStart()
    {
        Click("StartGame");
        Input.SetMouseButton(0, true);
        Assert.True(EngineHost.Until(() => GameObject.Find("GameLoad") != null || control.gameCreate != null, 30));
        Input.SetMouseButton(0, false);
        Assert.True(EngineHost.Until(() => control.gameCreate != null, 5));
    }

    // The mouse presses on a piece, drags it to a point for a frame and lets go there.
    protected static void MouseDrag(Component piece, Vector3 to)
    {
        Input.mousePosition = piece.transform.position;
        Input.SetMouseButton(0, true);
        Send(piece, "OnMouseDown");
        Input.mousePosition = to;
        EngineHost.Frame();
        Input.SetMouseButton(0, false);
        Send(piece, "OnMouseUp");
        EngineHost.Frame();
    }

    // The card's title: the game's name, then what its end says.
    protected static string CardTitle() { return GameObject.Find("2").GetComponentInChildren<Text>().text; }

    // GameControl took the game down and the card says it was won.
    protected void Won(float cap = 10)
    {
        Assert.True(EngineHost.Until(() => control.gameCreate == null && CardTitle() == "Congratulations!", cap));
        Assert.False(control.failedGame);
    }

    // The card says the game was lost.
    protected static void Lost() { Assert.True(EngineHost.Until(() => CardTitle() == "Too bad", 5)); }

    // After the end on the card: Avancar is back and the server has the game's notes.
    protected void Noted(int notes = 1) { Assert.NotNull(GameObject.Find("Avancar")); Assert.True(EngineHost.Until(() => server.Store.NotasDeJogos.Count == notes, 5)); }

    // From a game's end, Avancar to the next step's game and its Start; the step change's animation event as the host.
    protected GameObject NextGame(string tag)
    {
        GeneralScript.instance.destroyNbrOne();
        Click("Avancar");
        Assert.True(EngineHost.Until(() => GameObject.Find("2")?.GetComponent<GamePage>()?.tagGame == tag, 10));
        GeneralScript.instance.destroyNbrOne();
        EngineHost.Frame();
        PressStart();
        return control.gameCreate;
    }

    protected GameObject StartGame(string tag)
    {
        OpenGameCard(tag);
        PressStart();
        return control.gameCreate;
    }
}
