using System.Linq;
using StubServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : ServerTest
{
    [Fact]
    public void F1_DeviceLogin_KnownRobotSetsTheRouteAndUser_UnknownRobotStaysOut()
    {
        // The store's robot gets microphone 1, so the micro value asserted below has to come from
        // that robot.
        server.Store.Robos[0].micro = 1;
        ReadingFile rf = null;
        EngineHost.Build(() => { rf = Scenes.Obj("ReadingFile", null, typeof(ReadingFile)).GetComponent<ReadingFile>(); rf.iplocal = true; });
        Assert.True(EngineHost.Until(() => rf.canGo, 10));
        Assert.Equal("http://localhost:3337", ReadingFile.route);
        Assert.Equal("localhost:3337", ReadingFile.iploc);
        Assert.Equal(("1001", "escola_centro", "1", "ana123", 1), (ReadingFile.idmatricula, ReadingFile.banco, ReadingFile.idUnit, ReadingFile.senha, ReadingFile.micro));
        Assert.Equal(ReadingFile.UserType.IxnenoStudent, rf.userType);

        // With the store's robots cleared, a fresh ReadingFile runs for three seconds and canGo
        // must still be false.
        server.Store.Robos.Clear();
        EngineHost.Build(() => { rf = Scenes.Obj("ReadingFile", null, typeof(ReadingFile)).GetComponent<ReadingFile>(); rf.iplocal = true; });
        EngineHost.Seconds(3);
        Assert.False(rf.canGo);
    }

    static MenuController OpenMenu()
    {
        EngineHost.LoadScene(0);
        MenuController menu = Object.FindObjectOfType<MenuController>();
        // Both conditions are needed: listedCourses alone can hold before any tile exists under
        // Content Aulas.
        Assert.True(EngineHost.Until(() => menu.listedCourses && GameObject.Find("Content Aulas").transform.childCount > 0, 30));
        EngineHost.Seconds(1);
        return menu;
    }

    // name -> (description, padlock shown) of the tiles that hold a class, first tile of a name
    static System.Collections.Generic.Dictionary<string, (string, bool)> Tiles()
    {
        // A tile counts only while its sibling index is below its class's infos.Count. In the
        // first menu test, that keeps five names out of 20 children. The first Text of a tile is
        // its key and the second is its description.
        return GameObject.Find("Content Aulas").GetComponentsInChildren<ClassControl>()
            .Where(c => c.thisClasInfo.infos.Count > c.transform.GetSiblingIndex())
            .GroupBy(c => c.GetComponentsInChildren<Text>()[0].text)
            .ToDictionary(g => g.Key, g => (g.First().GetComponentsInChildren<Text>()[1].text, g.First().transform.GetChild(0).Find("Cadeado") != null));
    }

    [Fact]
    public void F2_Menu_StudentSeesItsCoursesAsTiles_SwitchesCourse_EntersAClass()
    {
        // Scene 1 is registered empty under the name DoingClass, so entering a class loads a scene
        // with nothing to build.
        EngineHost.Scene(1, "DoingClass", () => { });
        OpenMenu();
        // The token the login stored must map to user 1001 in the store.
        Assert.Equal(1001, server.Store.UsuarioDoToken(PlayerPrefs.GetString("token")).idusers);
        Assert.Equal("English Start 1", GameObject.Find("txtClass").GetComponent<Text>().text);
        var tiles = Tiles();
        Assert.Equal(new[] { "Lesson 1", "Lesson 2", "Lesson 3", "Lesson 4", "Lesson 5" }, tiles.Keys);
        Assert.Equal(("Colours", false), tiles["Lesson 3"]);
        Assert.True(tiles["Lesson 1"].Item2);   // demo class
        Assert.True(tiles["Lesson 4"].Item2);   // disabled
        Assert.True(tiles["Lesson 5"].Item2);   // past the attendance count
        // Twenty children, yet only five names survive the filter in Tiles.
        Assert.Equal(20, GameObject.Find("Content Aulas").transform.childCount);

        // Right moves to the next course and Left moves back; one second passes before each read.
        Click("Right");
        EngineHost.Seconds(1);
        Assert.Equal("English Start 2", GameObject.Find("txtClass").GetComponent<Text>().text);
        Assert.Equal(new[] { "Lesson 1", "Lesson 2", "Lesson 3" }, Tiles().Keys);
        Click("Left");
        EngineHost.Seconds(1);
        Assert.Equal("English Start 1", GameObject.Find("txtClass").GetComponent<Text>().text);

        // Index 2 is Lesson 3, the open tile with the Colours description.
        ClassControl lesson3 = GameObject.Find("Content Aulas").GetComponentsInChildren<ClassControl>()[2];
        Click(lesson3.transform.Find("BtnEnter"));
        // The click only fires the enterClass trigger. ChangeScene is called by hand in place of
        // the animation's event, and one frame lets the load happen.
        Assert.Contains("enterClass", AnimeMenuSupport.instance.GetComponent<Animator>().triggers);
        AnimeMenuSupport.instance.ChangeScene();
        EngineHost.Frame();
        // 103 is the store's id for Lesson 3.
        Assert.Equal(("Lesson 3", "Colours", 103), (PlayerPrefs.GetString("NomeAula"), PlayerPrefs.GetString("Desc"), PlayerPrefs.GetInt("idClass")));
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void F2_Menu_PadlockFollowsUserType()
    {
        RobotOf(9001); // admin: every class of the course is open
        OpenMenu();
        Assert.All(Tiles().Values, t => Assert.False(t.Item2));

        RobotOf(3001); // demo: only the demo classes that are not disabled
        var tiles = OpenMenuTiles();
        Assert.False(tiles["Lesson 1"].Item2);
        Assert.Equal(new[] { "Lesson 1", "Lesson 2" }, tiles.Keys); // the demo classes alone, once each
    }

    static System.Collections.Generic.Dictionary<string, (string, bool)> OpenMenuTiles() { OpenMenu(); return Tiles(); }

    [Fact]
    public void F2_Menu_WrongPasswordGetsNoTokenAndNoClasses()
    {
        // A changed password makes authUser answer 401.
        server.Store.Robos[0].password = "old-password";
        EngineHost.LoadScene(0);
        // A fixed wait is used, since no success condition exists to poll.
        EngineHost.Seconds(10);
        Assert.Equal("", PlayerPrefs.GetString("token"));
        Assert.False(Object.FindObjectOfType<MenuController>().listedCourses);
        Assert.Equal(0, GameObject.Find("Content Aulas").transform.childCount);
        Assert.Contains(server.Store.Received, r => r.Path.EndsWith("authUser") && r.Status == 401);
    }
}
