/*
 * Drives the scripts through the same engine calls the start uses and checks what they leave
 * behind. Load resets the shared static state and builds a scene by build index, Run steps frames
 * of 1/30 s, and Scenes.Click, Scenes.Touch and Engine.heldKey feed input between steps. The
 * asserts then read transforms, prefs, Button and collider state, console output or engine flags.
 * A script's Start runs on the first Step after Load, so anything it should read, such as a saved
 * pref, must be set before the first Run.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine is static state: the tests run one at a time, each from a freshly loaded scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
    /// <summary>
    /// Prefs, the held key and the quit flag are static and would carry over from the previous
    /// test; Time is not reset here, so Time.time keeps adding up across tests.
    /// </summary>
    static void Load(int index)
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        Engine.heldKey = KeyCode.None;
        Engine.quit = false;
        Application.LoadLevel(index);
    }

    /// <summary>
    /// Thirty frames make one second of Time.time while Time.timeScale is 1.
    /// </summary>
    static void Run(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Step(1f / 30);
    }

    /// <summary>
    /// Find skips inactive objects, so this throws on a hidden or missing name.
    /// </summary>
    static Transform T(string name) => GameObject.Find(name).transform;

    /// <summary>
    /// Compares each axis to three decimal places, which absorbs float drift from tweens and
    /// trigonometry.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }

    /// <summary>
    /// Captures whatever the action prints, such as the TsAdsManager lines, by swapping Console.Out
    /// for the length of the call.
    /// </summary>
    static string Output(Action action)
    {
        var was = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        action();
        Console.SetOut(was);
        return output.ToString();
    }

    [Fact]
    public void MenuSlidesIn()
    {
        // The opposite values are set first, so the asserts show the menu's Start changing them.
        AudioListener.pause = true;
        Screen.orientation = ScreenOrientation.Portrait;
        Load(0);
        Run(16);
        Assert.False(AudioListener.pause);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Near(new Vector3(1.1f, 1.1f, 1), T("Play").localScale);
        Run(15);
        Assert.Equal(1, T("logo").localPosition.y, 3);
        Near(new Vector3(2.9f, -1.6f, 0), T("Play").localPosition);
        Near(new Vector3(1, 1, 1), T("Play").localScale);
        Run(30);
        Near(new Vector3(-2.9f, -1.6f, 0), T("rateus").localPosition);
    }

    [Fact]
    public void EscapeShowsTheQuitPromptAndYesQuits()
    {
        Load(0);
        // Sixty-one frames let the whole slide-in finish before Escape is held for exactly one
        // frame.
        Run(61);
        Engine.heldKey = KeyCode.Escape;
        Run(1);
        Engine.heldKey = KeyCode.None;
        Run(46);
        Assert.Equal(1.6f, T("AfterExit").localPosition.y, 3);
        Near(new Vector3(7, 0, 0), T("Play").localPosition);
        Near(new Vector3(-7, 0, 0), T("rateus").localPosition);
        Assert.Equal(5, T("logo").localPosition.y, 3);
        Scenes.Click("Yes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void NoWhileEscapeTweensRunBringsTheMenuBackWhereStartPutIt()
    {
        Load(0);
        Run(61);
        Engine.heldKey = KeyCode.Escape;
        Run(10);
        Engine.heldKey = KeyCode.None;
        // No is clicked while the Escape tweens are still running; a newer MoveTo replaces the
        // running one of the same kind, so the menu still ends where Start put it.
        Scenes.Click("No");
        Run(61);
        Assert.Equal(8, T("AfterExit").localPosition.y, 3);
        Assert.Equal(1, T("logo").localPosition.y, 3);
        Near(new Vector3(2.9f, -1.6f, 0), T("Play").localPosition);
        Near(new Vector3(-2.9f, -1.6f, 0), T("rateus").localPosition);
    }

    [Fact]
    public void PlayLoadsTheLevelSelect()
    {
        Load(0);
        Scenes.Click("Play");
        // No Run comes between the click and the Find, so Play must load the scene at once rather
        // than asynchronously.
        Assert.NotNull(GameObject.Find("LevelManager"));
    }

    [Fact]
    public void RateUsOpensTheStore()
    {
        Load(0);
        Assert.Contains("rating page", Output(() => Scenes.Click("rateus")));
    }

    [Fact]
    public void SavedUnlocksOpenTheirLevelsAndPulseTheHighest()
    {
        Load(1);
        PlayerPrefs.SetInt("Level2Unlock", 1);
        PlayerPrefs.SetInt("Level5Unlock", 1);
        Time.timeScale = 0;
        AudioListener.pause = true;
        Run(16);
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.Null(GameObject.Find("Lock2"));
        Assert.NotNull(GameObject.Find("Lock3"));
        Assert.NotNull(GameObject.Find("Lock4"));
        Assert.Null(GameObject.Find("Lock5"));
        Assert.True(GameObject.Find("Level2").GetComponent<Button>().enabled);
        Assert.True(GameObject.Find("Level5").GetComponent<Button>().enabled);
        Near(new Vector3(1.4f, 1.4f, 1), T("Level5").localScale);
        Near(new Vector3(1, 1, 1), T("Level1").localScale);
        // Level3's Button stays disabled, so the click does nothing and GetInt returns 0 for the
        // key that was never set.
        Scenes.Click("Level3");
        Assert.Equal(0, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void WithNothingSavedOnlyLevelOneIsOpenAndPulses()
    {
        Load(1);
        Run(16);
        Assert.False(GameObject.Find("Level2").GetComponent<Button>().enabled);
        Assert.NotNull(GameObject.Find("Lock2"));
        Near(new Vector3(1.4f, 1.4f, 1), T("Level1").localScale);
    }

    [Fact]
    public void ChoosingALevelSavesItAndShowsTheLoadingPanel()
    {
        Load(1);
        // One frame first, so the LevelManager's Start has run before the click.
        Run(1);
        Assert.Contains("interstitial", Output(() => Scenes.Click("Level1")));
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        // Find misses inactive objects, so a null here means the canvas was hidden.
        Assert.Null(GameObject.Find("canvas"));
        Assert.NotNull(GameObject.Find("loadingpanel"));
    }

    [Fact]
    public void TheCycleFollowsTheLoadProgressAndTheRideLoadsAtTheEnd()
    {
        Load(1);
        Run(1);
        Scenes.Click("Level1");
        var load = GameObject.Find("LevelManager").GetComponent<LevelManager>().redbar;
        // Each Step adds 1/30 to the load's progress, so 12 frames give about 0.4 and the Cycle at
        // x = 0.4 * 5 - 2 = 0; the bar runs from -2 at 0 to 3 at 1.
        Run(12);
        Assert.True(load.progress > 0);
        Near(new Vector3(load.progress * 5 - 2, -0.8f, 0), T("Cycle").position);
        // With the earlier 12, this makes 32 frames, past the 30 the progress needs to reach 1.
        Run(20);
        Assert.True(load.isDone);
        Assert.NotNull(GameObject.Find("bicycle"));
    }

    [Fact]
    public void HomeLoadsTheMenu()
    {
        Load(1);
        Scenes.Click("Home");
        Assert.NotNull(GameObject.Find("MainManue"));
    }

    [Fact]
    public void CameraDriftsRightWhileLookingAtTheBicycle()
    {
        Load(2);
        Run(1);
        var camera = T("camera");
        var start = camera.position;
        var right = camera.right;
        Run(1);
        // A move of 0.1 in one 1/30 s frame is 3 units a second along camera.right.
        Near(start + right * 0.1f, camera.position);
        Near((T("bicycle").position - camera.position).normalized, camera.forward);
    }

    [Fact]
    public void PedalTurnsAtTheBikeSpeed()
    {
        Load(2);
        Run(1);
        var pedal = T("pedal");
        var start = pedal.eulerAngles.x;
        Run(30);
        // One second at BikeControl.speed 90, set in the Ride scene, adds 90 degrees.
        Assert.Equal(start + 90, pedal.eulerAngles.x, 2);
    }

    [Fact]
    public void WithoutBikeControlThePedalKeepsItsSpeed()
    {
        Load(2);
        var pedal = new GameObject("bare pedal");
        new GameObject("bare bicycle").AddComponent<bicycle_p_control>().pedal = pedal;
        Run(1);
        // After the first frame the pedal carries a LoopRotate_X; with no BikeControl on the
        // bicycle, the 45 set here is not overwritten.
        pedal.GetComponent<LoopRotate_X>().speed = 45;
        Run(1);
        Assert.Equal(45, pedal.GetComponent<LoopRotate_X>().speed);
    }

    [Fact]
    public void TextureScrollsWhileTheRendererIsEnabled()
    {
        Load(2);
        Run(5);
        var road = GameObject.Find("road").GetComponent<Renderer>();
        // Compared with Time.time itself, because Time.time has also grown during earlier tests.
        Assert.Equal(-Time.time * 0.5f, road.material.GetTextureOffset("_MainTex").x, 4);
        road.enabled = false;
        var offset = road.material.GetTextureOffset("_MainTex");
        Run(5);
        Assert.Equal(offset, road.material.GetTextureOffset("_MainTex"));
    }

    [Fact]
    public void OnlyAnObjectNamedLikeFingerssCancelsItsTrigger()
    {
        Load(2);
        var fingers = GameObject.Find("Fingerss").GetComponent<BoxCollider>();
        // Touch sends both OnTriggerEnter and OnTriggerStay, so either handler may be the one that
        // clears the flag.
        Scenes.Touch("zone", "bicycle");
        Assert.True(fingers.isTrigger);
        Scenes.Touch("zone", "Fingerss");
        Assert.False(fingers.isTrigger);
    }
}
