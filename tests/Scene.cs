// Shared builders: what a scene or prefab would hold, made in code. Tests never run in parallel
// (the engine stand-in is one global world).
using System;
using System.IO;
using UnityEngine;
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
