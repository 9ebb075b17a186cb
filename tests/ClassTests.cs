/*
 * Runs the class scene against the server for user 1001. Each test seeds or reads the server's
 * store under its lock, enters a class, and drives the UI by clicks and by advancing the engine
 * host. It then checks both the scene and what the server stored or received. Progress and Coins
 * read the stored results. InProgress seeds a half-finished class before EnterClass so that the
 * scene resumes it.
 */
using System.Linq;
using StubServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ClassTests : ServerTest
{
    /// <summary>
    /// Reads user 1001's stored progress row for the class, taking the store's lock as every store
    /// access in these tests does.
    /// </summary>
    StepClassRegistro Progress(int idClass) { lock (server.Store) return server.Store.StepClass(1001, idClass); }
    int Coins() { lock (server.Store) return server.Store.Usuario(1001).coins; }

    /// <summary>
    /// Seeds a progress row for the scene to resume, and must run before EnterClass: actualExercise
    /// is the step to start at, and answers is a comma-separated list, so "11,12" comes back as the
    /// two answers "11" and "12".
    /// </summary>
    void InProgress(int idClass, int step, string answers)
    {
        lock (server.Store)
            server.Store.StepClasses.Add(new StepClassRegistro { idstepclass = 50, idusers = 1001, idclasses = idClass, idunits = 1, actualExercise = step, continueClass = 1, answersdb = answers });
    }

    /// <summary>
    /// The reached flag of each step card under ContentSteps, in hierarchy order.
    /// </summary>
    static bool[] Reached() { return GameObject.Find("ContentSteps").GetComponentsInChildren<Step_Control>().Select(s => s.reached).ToArray(); }

    [Fact]
    public void F3_ClassFlow_NewClassInsertsProgress_AvancarRunsTheSteps_ProgressAndCoinsReachTheServer()
    {
        // Coins are read before entering, so the final check measures only what this run earned:
        // 30.
        int coins = Coins();
        GeneralScript general = EnterClass(105);
        Assert.NotNull(Progress(105));
        Assert.Equal("Class 105", GameObject.Find("NomeAula").GetComponent<Text>().text);

        Click("BtnStart");
        Click("Avancar");
        // Waits up to 30 seconds for doneLaunchingnotes; the minExercises, slider, stored-row and
        // coin checks below depend on it.
        Assert.True(EngineHost.Until(() => general.doneLaunchingnotes, 30));
        Assert.Equal(2, general.minExercises);
        EngineHost.Seconds(1);
        // The slider stands at 2 of 3, matching the stored row's actualExercise 2 with
        // completedClass 1.
        Assert.Equal(2f, general.sliderProgress.value);
        Assert.Equal(3f, general.sliderProgress.maxValue);
        Assert.Equal((1, 2), (Progress(105).completedClass, Progress(105).actualExercise));
        Assert.Equal(coins + 30, Coins());
        Assert.Contains(server.Store.Received, r => r.Path.Contains("isLastClass"));
    }

    [Fact]
    public void F3_ClassFlow_ResumesAtItsStepWithItsAnswers_LeavingSavesAndGoesToTheMenu()
    {
        InProgress(201, 1, "11,12");
        // With the row seeded at step 1, the scene starts at exercise 1 and splits the stored
        // answers into the step update's list.
        GeneralScript general = EnterClass(201);
        Assert.Equal(1, general.minExercises);
        Assert.Equal(new[] { "11", "12" }, general.api.updateStep.answersdb);

        // Leaving takes Sair and then the Yes confirmation. Afterwards the row must still hold
        // step 1, the same answers and completedClass 0, so leaving saves without completing the
        // class.
        Click("Sair");
        Click("Yes");
        Assert.True(EngineHost.Until(() => SceneManager.GetActiveScene().buildIndex == 0, 10));
        Assert.Equal((1, "11,12", 0), (Progress(201).actualExercise, Progress(201).answersdb, Progress(201).completedClass));
    }

    [Fact]
    public void F3_ClassFlow_TeacherGetsTheTeacherCanvasAndSavesNoProgress()
    {
        // The class is entered as user 2001, which is expected to get the teacher and marking
        // canvases and to send no insertStepClass request.
        RobotOf(2001);
        EnterClass(105);
        Assert.NotNull(GameObject.Find("CanvasTeacher(Clone)"));
        Assert.NotNull(GameObject.Find("Canvas_Marca(Clone)"));
        Assert.DoesNotContain(server.Store.Received, r => r.Path.Contains("insertStepClass"));
    }

    [Fact]
    public void F3_ClassFlow_ReplayedStepsGiveNoCoins()
    {
        // With progress already at step 2, the first step is a replay: it is picked through its
        // BtnSelectThis before starting, and the coin total must not change.
        InProgress(105, 2, "");
        int coins = Coins();
        GeneralScript general = EnterClass(105);
        Click(GameObject.Find("ContentSteps").transform.GetChild(0).Find("BtnSelectThis"));
        Click("BtnStart");
        Click("Avancar");
        Assert.True(EngineHost.Until(() => general.doneLaunchingnotes, 30));
        Assert.Equal(coins, Coins());
    }

    [Fact]
    public void F4_StepsOverview_ListsTheSteps_MarksReachedOnes_StartsFromTheChosenStep()
    {
        // At actualExercise 1, the first two steps are reached and the third is not. So the third
        // has no BtnSelectThis, and the Player marker starts under the second step.
        InProgress(105, 1, "");
        GeneralScript general = EnterClass(105);
        Step_Control[] steps = GameObject.Find("ContentSteps").GetComponentsInChildren<Step_Control>();
        Assert.Equal(new[] { "Food quiz", "Food colours", "Food memory" }, steps.Select(s => s.transform.Find("Name").GetComponent<Text>().text));
        Assert.Equal("Game", steps[0].transform.Find("Type").GetComponent<Text>().text);
        Assert.Equal(new[] { true, true, false }, Reached());
        Assert.Null(steps[2].transform.Find("BtnSelectThis"));
        Assert.Equal(steps[1].transform, GameObject.Find("Player").transform.parent);

        // Choosing the first step moves the Player under it. Starting from there sets minExercises
        // to 0 and fires closeStep on the Canvas animator.
        Click(steps[0].transform.Find("BtnSelectThis"));
        Assert.Equal(steps[0].transform, GameObject.Find("Player").transform.parent);
        Click("BtnStart");
        Assert.Equal(0, general.minExercises);
        Assert.Contains("closeStep", GameObject.Find("Canvas").GetComponent<Animator>().triggers);
    }

    [Fact]
    public void F5_StepSkip_WrongCodeIsRefused_RightCodeJumpsSavesAndReloads()
    {
        GeneralScript general = EnterClass(105, false);

        // A wrong code closes the skip popup after one frame, so the popup is opened again and
        // looked up afresh before the right code is tried.
        Click("BtnSkipSteps");
        GameObject skip = GameObject.Find("SkipEtapa(Clone)");
        skip.GetComponentInChildren<InputField>().text = "000000";
        Click("BtnPassword");
        EngineHost.Frame();
        Assert.Null(GameObject.Find("SkipEtapa(Clone)"));

        Click("BtnSkipSteps");
        skip = GameObject.Find("SkipEtapa(Clone)");
        skip.GetComponentInChildren<InputField>().text = "151613";
        Click("BtnPassword");
        // The right code shows the step chooser with Nbr at 1; three BtnMore clicks reach the step
        // named Food memory, whose shown name keeps its bracketed code.
        Assert.Equal("1", skip.transform.Find("Nbr").GetComponent<Text>().text);
        Click("BtnMore");
        Click("BtnMore");
        Click("BtnMore");
        Assert.Equal("<<A5FM>> Food memory", skip.transform.Find("NomeEtapa").GetComponent<Text>().text);
        Click("BtnSkip");
        // Skipping reloads the scene. The test waits for a new GeneralScript and checks the stored
        // step is 2. It then waits until the new script has its etapa and a non-zero completed
        // before reading minExercises.
        Assert.True(EngineHost.Until(() => Object.FindObjectOfType<GeneralScript>() != general, 10));
        Assert.Equal(2, Progress(105).actualExercise);
        general = Object.FindObjectOfType<GeneralScript>();
        Assert.True(EngineHost.Until(() => general.etapa != null && general.completed != 0, 10));
        Assert.Equal(2, general.minExercises);
    }

    [Fact]
    public void F14_EndOfClass_ShowsZoesFace_AndReturnsToTheMenuOnceNotesAreSent()
    {
        GeneralScript general = EnterClass(105);
        general.DownloadImageSprs(); // the class's opening animation's event
        // EndClass called before any step has run still leaves the scene at build index 1 after a
        // frame.
        general.EndClass();
        EngineHost.Frame();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);

        Click("BtnStart");
        Click("Avancar");
        Assert.True(EngineHost.Until(() => general.doneLaunchingnotes && general.hasdownloadedIitens, 30));
        EngineHost.Seconds(1);
        // Once the notes are sent and the items downloaded, the left eye shows the sprite fetched
        // from the eyes_2.png resource, while the cheek under it stays empty.
        Transform eye = general.transform.Find("2/Rosto/Left_Eye");
        Assert.NotNull(eye.GetComponent<Image>().sprite);
        Assert.Null(eye.Find("Bochecha").GetComponent<Image>().sprite);
        Assert.Contains(server.Store.Received, r => r.Path == "/zoeGamesResources/CustomizeZoe/eyes_2.png");

        // After BtnMenu the scene is still 1 five seconds later and reaches 0 only within the
        // following ten.
        Click("BtnMenu");
        EngineHost.Seconds(5);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.True(EngineHost.Until(() => SceneManager.GetActiveScene().buildIndex == 0, 10));
    }
}
