/*
 * Plays the game's scenes headlessly through the host's Engine and Scenes, stepping frames and
 * asserting on what named scene objects show. Engine, Time and StageMovement keep static state
 * across scene loads, so Load resets what it can, tests that need a saved stage reset it
 * themselves, and the assembly runs tests one at a time. Helpers turn seconds into frames at 60 a
 * second, wrap key presses around single frames, and read texts, bar fills and the gamerule
 * component by object name. Most round tests begin with Race, then act on whichever hand
 * LRController marks active.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads a scene through the host's builders and plays it with frames, keys, clicks and pointers.
public class GameTests
{
    const string RightBar = "R_RadialProgressBar";

    static void Load(string scene)
    {
        // Resets state that outlives a scene: a time scale a pause may have left at zero, keys
        // still held, and the quit flag an Exit click sets.
        Time.timeScale = 1;
        Engine.Held.Clear();
        Engine.Quit = false;
        Scenes.Open(scene);
    }

    static void Race()
    {
        Load("Scenes/play0");
        // Five seconds is the length of the countdown that the Countdown test steps through, so
        // rounds start from play.
        Wait(5);
    }

    static void Wait(float seconds)
    {
        // Rounds to the nearest frame: 0.7 s is 42 frames, 85.9 s is 5154 frames.
        for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
        {
            Engine.Step();
        }
    }

    static void StepUntil(Func<bool> done)
    {
        // Caps the wait at 1200 frames (20 s); the assert below then fails the test instead of
        // looping forever.
        for (int frame = 0; frame < 1200 && !done(); frame++)
        {
            Engine.Step();
        }
        Assert.True(done());
    }

    static void Tap(KeyCode key)
    {
        // The key is down for one frame and up for the next, so scripts that react to a press and
        // to a release each get a frame.
        Engine.Press(key);
        Engine.Step();
        Engine.Release(key);
        Engine.Step();
    }

    static void Click(string name)
    {
        // Invokes onClick directly rather than through pointer input, then runs one frame so the
        // handler's effects can be read.
        GameObject.Find(name).GetComponent<Button>().onClick.Invoke();
        Engine.Step();
    }

    static string Shown(string name) => GameObject.Find(name).GetComponent<Text>().text;
    static float Fill(string bar) => GameObject.Find(bar).GetComponent<Image>().fillAmount;
    /// <summary>
    /// Looked up on every use, so it follows the instance in whichever scene is loaded now.
    /// </summary>
    static gamerule Rule => GameObject.Find("GameObject").GetComponent<gamerule>();
    static Vector3 PlayerAt => GameObject.Find("Player").transform.position;
    /// <summary>
    /// The right hand is active when ControllRight is 2; ActiveKey pairs J with the right bar and F
    /// with the left.
    /// </summary>
    static bool RightActive => GameObject.Find("RadialProgressBar").GetComponent<LRController>().ControllRight == 2;
    static KeyCode ActiveKey => RightActive ? KeyCode.J : KeyCode.F;

    // Holds the active hand's key until its bar is in the window, then lets go.
    static void Hit()
    {
        var bar = RightActive ? RightBar : "L_RadialProgressBar";
        var key = ActiveKey;
        Engine.Press(key);
        // Holding raises the fill; letting go once it passes 0.75 is what the round tests read as
        // a success.
        StepUntil(() => Fill(bar) > 0.75f);
        Engine.Release(key);
        Engine.Step();
    }

    /// <summary>
    /// One frame of pressing leaves the fill near empty, which the round tests read as a failure.
    /// </summary>
    static void Miss() => Tap(ActiveKey);

    [Fact]
    public void Intro_PlaysTheMovie_LoadsTheMainMenuAfter86Seconds_OrAtOnceOnSkip()
    {
        Load("Scenes/Intro");
        var screen = GameObject.Find("Screen");
        var movie = screen.GetComponent<switchSceneToMainMenu>().toMainMenu;
        Assert.True(movie.isPlaying);
        Assert.Same(movie, screen.GetComponent<Renderer>().material.mainTexture);
        // 85.9 s still shows the intro; 0.2 s more (12 frames) crosses 86 s and loads the menu.
        Wait(85.9f);
        Assert.Equal("Scenes/Intro", Engine.Scene);
        Wait(0.2f);
        Assert.Equal("Scenes/MainMenu", Engine.Scene);

        Load("Scenes/Intro");
        Click("Skip");
        Assert.Equal("Scenes/MainMenu", Engine.Scene);
    }

    [Theory]
    [InlineData("Play1", "Scenes/play1", "Load scene 'play1' ")]
    [InlineData("Play2", "Scenes/play2", "Load scene 'play2' ")]
    [InlineData("Main", "Scenes/MainSelectoin", "Load scene 'Main' ")]
    public void MainMenu_ButtonLoadsItsSceneAndLogsIt(string button, string scene, string log)
    {
        Load("Scenes/MainMenu");
        var console = Console.Out;
        var output = new StringWriter();
        // Captures the log; the finally restores the console even if Click throws, so later output
        // is not lost.
        Console.SetOut(output);
        try
        {
            Click(button);
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Equal(scene, Engine.Scene);
        Assert.Contains(log, output.ToString());
    }

    static void Walk(int stops)
    {
        for (int stop = 0; stop < stops; stop++)
        {
            Tap(KeyCode.W);
            Wait(0.7f);
        }
    }

    [Fact]
    public void StageMap_WalksStopByStop_EntersTheFlagsStage_AndReopensOnIt()
    {
        // saveStage is static and survives scene loads, so it is reset here for the walk to start
        // from the beginning.
        StageMovement.saveStage = 0;
        foreach (var (stops, stage, scene) in new[] { (1, 1, "Scenes/play0"), (4, 4, "Scenes/play1"), (4, 7, "Scenes/play2") })
        {
            // Each pass reloads the map, which places the camera by the saved stage, so the stops
            // are walked from the previous flag.
            Load("Scenes/MainSelectoin");
            Walk(stops);
            Assert.Equal(GameObject.Find("flag0" + stage).transform.position.x, GameObject.Find("Camera").transform.position.x);
            Assert.NotNull(GameObject.Find("EnterText"));
            Tap(KeyCode.Space);
            Assert.Equal(scene, Engine.Scene);
            Assert.Equal(stage, StageMovement.saveStage);
        }
        Load("Scenes/MainSelectoin");
        // Reopening after the last pass puts the camera at the saved flag's spot.
        Assert.Equal(new Vector3(27, 1.5f, 0), GameObject.Find("Camera").transform.position);
    }

    [Fact]
    public void StageMap_SpaceOffAFlagEntersNothing_AndSAtTheStartGoesNowhere()
    {
        StageMovement.saveStage = 0;
        Load("Scenes/MainSelectoin");
        // S at the first stop leaves the camera on the object named "zero".
        Tap(KeyCode.S);
        Wait(1);
        Assert.Equal(GameObject.Find("zero").transform.position, GameObject.Find("Camera").transform.position);
        Walk(4);
        // Four stops from the start end on an island, not a flag, so Space below loads nothing and
        // no EnterText appears.
        Assert.Equal(GameObject.Find("island01").transform.position.x, GameObject.Find("Camera").transform.position.x);
        Tap(KeyCode.Space);
        Assert.Equal("Scenes/MainSelectoin", Engine.Scene);
        Assert.Null(GameObject.Find("EnterText"));
    }

    [Fact]
    public void Countdown_ShowsThreeTwoOne_ThenStartsWithTheRightHand()
    {
        Load("Scenes/play0");
        // The countdown digits change at about 1, 2.05, 3.05 and 4.05 s; "Game Start!" shows next,
        // and play is on by 5.05 s.
        Wait(1);
        Assert.NotNull(GameObject.Find("3(Clone)"));
        Assert.Null(GameObject.Find("2(Clone)"));
        Wait(1.05f);
        Assert.Null(GameObject.Find("3(Clone)"));
        Assert.NotNull(GameObject.Find("2(Clone)"));
        Wait(1);
        Assert.Null(GameObject.Find("2(Clone)"));
        Assert.NotNull(GameObject.Find("1(Clone)"));
        Wait(1);
        Assert.Null(GameObject.Find("1(Clone)"));
        Assert.Equal("Game Start!", Shown("StartText"));
        Assert.Null(GameObject.Find("Props"));
        Assert.False(Rule.play);
        Wait(1);
        Assert.Equal("", Shown("StartText"));
        Assert.Equal("Press!", Shown("RText"));
        Assert.Equal("F", Shown("LText"));
        Assert.NotNull(GameObject.Find("Props"));
        Assert.True(Rule.play);
    }

    [Fact]
    public void Round_ByKeyboard_SuccessHopsAndPassesTheHand_MissCostsALife()
    {
        Race();
        Engine.Press(KeyCode.J);
        Wait(0.2f);
        Assert.InRange(Fill(RightBar), 0.001f, 0.5f);
        // Holding stretches the arm; after 12 frames its z scale is above 250 while the fill is
        // still under half.
        Assert.True(GameObject.Find("R_Arm").transform.localScale.z > 250);
        StepUntil(() => Fill(RightBar) > 0.75f);
        Engine.Release(KeyCode.J);
        Engine.Step();
        Assert.Equal("Success!", Shown("Result"));
        Wait(0.2f);
        // A success hops the player 45 along z into the lane at x = 25; the next hop, in the Rules
        // test, lands at x = -25, z = 90.
        Assert.Equal(new Vector3(25, 0, 45), PlayerAt);
        Assert.Equal(19, Rule.WoodNumber);
        Assert.Equal("J", Shown("RText"));
        Assert.Equal("Press!", Shown("LText"));

        Tap(KeyCode.F);
        // The right hand's success passed the turn to the left, so tapping F here is a miss and
        // costs one of the lives.
        Assert.Equal("Fail...", Shown("Result"));
        Assert.Equal("x 2", Shown("Life"));
        Assert.True(PlayerAt.y < 0);
    }

    [Fact]
    public void Round_PastFull_RestartsYellowThenRed_AndAThirdFullFails()
    {
        Race();
        var bar = GameObject.Find(RightBar).GetComponent<Image>();
        Engine.Press(KeyCode.J);
        StepUntil(() => bar.color.Equals(Color.yellow));
        // Holding past full restarts the bar near empty in yellow, then again in red; the result
        // stays empty until the third full.
        Assert.True(bar.fillAmount < 0.1f);
        StepUntil(() => bar.color.Equals(Color.red));
        Assert.Equal("", Shown("Result"));
        StepUntil(() => Shown("Result") == "Fail...");
        Assert.Equal("x 2", Shown("Life"));
    }

    [Fact]
    public void Round_ByPointer_DownAndUpInTheWindowSucceeds()
    {
        Race();
        var bar = GameObject.Find(RightBar);
        bar.GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData());
        StepUntil(() => Fill(RightBar) > 0.75f);
        bar.GetComponent<IPointerUpHandler>().OnPointerUp(new PointerEventData());
        Engine.Step();
        Assert.Equal("Success!", Shown("Result"));
        Assert.Equal(19, Rule.WoodNumber);
    }

    [Fact]
    public void Rules_ProgressAndCombosCount_HopsAlternateLanes_AndNoWoodsLeftWins()
    {
        Race();
        Hit();
        Hit();
        Wait(0.2f);
        Assert.Equal("2 Combos", Shown("Combo"));
        Assert.Equal(0.1f, GameObject.Find("Progress").GetComponent<Scrollbar>().value, 3);
        Assert.Equal(new Vector3(-25, 0, 90), PlayerAt);
        // One wood left means the next hit leaves none, which ends the game in a win.
        Rule.WoodNumber = 1;
        Hit();
        Engine.Step();
        Assert.Equal("You win!", Shown("GameOverText"));
        Assert.False(Rule.play);
    }

    [Fact]
    public void Rules_FiveSecondsWithNoPressFails_AndThePlayerDrops()
    {
        Race();
        Wait(4.5f);
        Assert.Equal("", Shown("GameOverText"));
        Wait(3);
        Assert.Equal("You fail!", Shown("GameOverText"));
        var y = PlayerAt.y;
        Wait(0.5f);
        Assert.True(PlayerAt.y < y && y < 0);
    }

    [Fact]
    public void Rules_NoLivesLeftFails_UnlessTheSavePropIsHeld()
    {
        Race();
        // With the save prop held, the third miss shows the save text and uses up the prop instead
        // of ending the game; the fourth ends it.
        Rule.Prop_Save.SetActive(true);
        Miss();
        Miss();
        Miss();
        Assert.Equal("免死一次", Shown("Life"));
        Assert.False(Rule.Prop_Save.activeSelf);
        Assert.Equal("", Shown("GameOverText"));
        Miss();
        Assert.Equal("You fail!", Shown("GameOverText"));
        var y = PlayerAt.y;
        Wait(0.5f);
        Assert.True(PlayerAt.y < y);
    }

    static bool AnyProp => Rule.Prop_Rocket.activeSelf || Rule.Prop_Invincibility.activeSelf || Rule.Prop_Save.activeSelf;

    [Fact]
    public void Props_ShowOnlyFromFiveCombos()
    {
        Race();
        // A large wood count keeps a win from ending the race during up to 40 hits.
        Rule.WoodNumber = 1000;
        for (int hit = 1; hit <= 4; hit++)
        {
            Hit();
            Assert.False(AnyProp);
        }
        // From the fifth combo a prop may show at any hit, so the loop stops at the first one or
        // after 40 hits.
        for (int hit = 5; hit <= 40 && !AnyProp; hit++)
        {
            Hit();
        }
        Assert.True(AnyProp);
    }

    [Fact]
    public void Props_RocketCarriesFourWoods_OrTheRestAndWins()
    {
        Race();
        Rule.Prop_Rocket.SetActive(true);
        // Key 1 fires the rocket: four hops of 45 give z = 180; with only 3 woods left it carries
        // 3 hops, from 180 to 315, and wins.
        Tap(KeyCode.Alpha1);
        Wait(0.5f);
        Assert.Equal(16, Rule.WoodNumber);
        Assert.Equal(180, PlayerAt.z);
        Assert.False(Rule.Prop_Rocket.activeSelf);

        Rule.WoodNumber = 3;
        Rule.Prop_Rocket.SetActive(true);
        Tap(KeyCode.Alpha1);
        Wait(0.5f);
        Assert.Equal(315, PlayerAt.z);
        Assert.Equal("You win!", Shown("GameOverText"));
    }

    [Fact]
    public void Props_InvincibilitySparesLivesForFiveSeconds()
    {
        Race();
        Rule.Prop_Invincibility.SetActive(true);
        // Key 2 starts invincibility; a miss during it keeps the life text, and after five seconds
        // the lives and effect return to normal.
        Tap(KeyCode.Alpha2);
        Assert.Equal("無敵", Shown("Life"));
        Miss();
        Assert.Equal("無敵", Shown("Life"));
        Wait(5);
        Assert.Equal("x 3", Shown("Life"));
        Assert.Null(GameObject.Find("InvincibilityEffect(Clone)"));
        Miss();
        Assert.Equal("x 2", Shown("Life"));
    }

    [Fact]
    public void Menu_PausesAndIgnoresKeys_ResumeGoesOn_BackLoadsTheMap_ExitQuits()
    {
        Race();
        Miss();
        Click("MenuButton");
        // Pausing sets the time scale to zero, so holding J changes nothing and the earlier
        // "Fail..." stays.
        Assert.Equal(0, Time.timeScale);
        Engine.Press(KeyCode.J);
        Wait(0.5f);
        Assert.Equal("Fail...", Shown("Result"));
        Engine.Release(KeyCode.J);
        Click("Resume");
        Assert.Null(GameObject.Find("Menu"));
        Engine.Press(KeyCode.J);
        Wait(0.2f);
        Assert.True(Fill(RightBar) > 0);
        Engine.Release(KeyCode.J);
        Click("MenuButton");
        Click("Exit");
        // Exit only raises the quit flag; the scene stays until Back loads the map and sets the
        // time scale back to 1.
        Assert.True(Engine.Quit);
        Click("Back");
        Assert.Equal("Scenes/MainSelectoin", Engine.Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Spawner_DropsABlockEverySecond_InFourLanes_NeverTheSameTwiceRunning()
    {
        Load("Scenes/play0");
        Wait(10.1f);
        var lanes = Engine.Objects.Where(o => o.name == "Block(Clone)").Select(o => o.transform.position.x).ToList();
        Assert.Equal(10, lanes.Count);
        Assert.All(lanes, x => Assert.Contains(x, new[] { -15f, -5f, 5f, 15f }));
        // Zip pairs each block's lane with the one dropped before it, so no lane repeats twice in
        // a row.
        Assert.All(lanes.Skip(1).Zip(lanes), pair => Assert.NotEqual(pair.First, pair.Second));
    }

    [Fact]
    public void Sounds_RemoveThemselvesAfterTwoSeconds()
    {
        Race();
        Miss();
        Assert.NotNull(GameObject.Find("FailSound(Clone)"));
        // At 1.9 s the sound object is still there; by 2.1 s it has removed itself.
        Wait(1.9f);
        Assert.NotNull(GameObject.Find("FailSound(Clone)"));
        Wait(0.2f);
        Assert.Null(GameObject.Find("FailSound(Clone)"));
    }
}
