// The game's scenes, built in code as Unity's scene loader would load them: the objects, their
// scripts and the values that the inspector holds.
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each of the game's scenes in code by making its GameObjects, attaching their components
/// and filling the scripts' fields as the inspector would. Register maps scene names to builder
/// methods in Engine.Scenes, and Open registers them, loads one scene and steps its first frame.
/// Prefab objects are taken back out of Engine.Objects, so they get no frames and stay out of the
/// listing. Private serialized fields are set by reflection, and the three play scenes share the
/// Race builder.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.Scenes["Scenes/Intro"] = Intro;
        Engine.Scenes["Scenes/MainMenu"] = MainMenu;
        Engine.Scenes["Scenes/MainSelectoin"] = StageMap;
        Engine.Scenes["Scenes/play0"] = Race;
        Engine.Scenes["Scenes/play1"] = Race;
        Engine.Scenes["Scenes/play2"] = Race;
    }

    // Opens a scene as the start does: builds it, then runs its first frame.
    public static void Open(string scene)
    {
        Register();
        Engine.Load(scene);
        // The step runs each active script's Start and first Update, then loads any scene that
        // frame asked for.
        Engine.Step();
    }

    static GameObject Prefab(string name, params Component[] components)
    {
        var prefab = new GameObject(name, components);
        // The GameObject constructor always adds to Engine.Objects; removing the prefab keeps it
        // out of frames, Find and the listing, while its components still point at it.
        Engine.Objects.Remove(prefab);
        return prefab;
    }

    static GameObject Sound(string name)
    {
        return Prefab(name, new SoundScript());
    }

    static Button Click(UnityAction call)
    {
        var button = new Button();
        button.onClick.AddListener(call);
        return button;
    }

    static Text Label(string name, string text)
    {
        var label = new Text { text = text };
        // The object isn't returned; it stays reachable through label.gameObject and
        // Engine.Objects.
        new GameObject(name, label);
        return label;
    }

    // A private [SerializeField] field, set as Unity's scene loader sets it.
    static void Serialized(object script, string field, object value)
    {
        // GetField with NonPublic alone finds only non-public fields, so a public or misspelled
        // name gives null and SetValue throws.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }

    static void Intro()
    {
        // The Renderer's material starts with no mainTexture, so the listing shows "movie playing"
        // only once a playing MovieTexture is put there.
        new GameObject("Screen", new Renderer(), new switchSceneToMainMenu { toMainMenu = new MovieTexture() });
        var skip = new SkipVideo();
        new GameObject("Skip", skip, Click(skip.Skip));
    }

    static void MainMenu()
    {
        var menu = new btnMainSelection();
        new GameObject("Canvas", menu);
        new GameObject("Play1", Click(menu.ClickPlay1Btn));
        new GameObject("Play2", Click(menu.ClickPlay2Btn));
        new GameObject("Main", Click(menu.ClickMainBtn));
    }

    static void StageMap()
    {
        var stage = new StageMovement { EnterText = new GameObject("EnterText", new Text { text = "Press Space" }) };
        // There are thirteen stops, each named for a public StageMovement field; a name with no
        // such field makes SetValue throw.
        var stops = "zero flag01 flag02 flag03 island01 flag04 flag05 flag06 island02 flag07 flag08 flag09 island03".Split(' ');
        for (int i = 0; i < stops.Length; i++)
        {
            var stop = new GameObject(stops[i]);
            // Stops lie 3 apart on x: zero at 0, flag01 at 3 and island03 at 36.
            stop.transform.position = new Vector3(i * 3, 0, 0);
            typeof(StageMovement).GetField(stops[i]).SetValue(stage, stop);
        }
        for (int n = 1; n <= 9; n++)
        {
            typeof(StageMovement).GetField("play" + n + "Audio").SetValue(stage, Sound("play" + n + "Audio"));
        }
        new GameObject("Camera", stage);
    }

    static ArmAnim Arm(string name)
    {
        var anim = new ArmAnim();
        // A z scale of 250 makes the listing print "scale (1, 1, 250)" for each arm.
        new GameObject(name, new Animator(), anim, new ArmScale()).transform.localScale = new Vector3(1, 1, 250);
        return anim;
    }

    static void Race()
    {
        var life = Label("Life", "x 3");
        var combo = Label("Combo", "");
        var result = Label("Result", "");
        var hint = Label("Hint", "Hold, then let go in time!");
        var gameOver = Label("GameOverText", "");
        var start = Label("StartText", "");
        var rText = Label("RText", "J");
        var lText = Label("LText", "F");
        new GameObject("Mask", new Image { color = new Color(0, 0, 0, 0) });
        new GameObject("Progress", new Scrollbar());
        var player = new GameObject("Player", new Bounce1(), new Bounce(), new DropDown());
        var rArm = Arm("R_Arm");
        var lArm = Arm("L_Arm");
        new GameObject("RadialProgressBar", new LRController { RText = rText, LText = lText, RArm = rArm, LArm = lArm });
        // The loop builds one bar per arm, R first; each bar gets its own sound prefabs, but both
        // share the player and the result and hint labels.
        foreach (var anim in new[] { rArm, lArm })
        {
            var bar = new RPBController
            {
                player = player, textInd = result, textInd2 = hint, arm = anim.GetComponent<ArmScale>(), anim = anim,
                original = Color.white, SuccessSound = Sound("SuccessSound"), FailSound = Sound("FailSound"),
            };
            // The fill starts empty, unlike Image's default of 1.
            var fill = new Image { fillAmount = 0 };
            Serialized(bar, "fillImage", fill);
            Serialized(bar, "requiredHoldTime", 1f);
            new GameObject(anim == rArm ? "R_RadialProgressBar" : "L_RadialProgressBar", fill, bar);
        }

        // Props and its three children start inactive, and a child counts as active only while
        // Props is active too.
        var rocket = new GameObject("Prop_Rocket") { activeSelf = false };
        var invincibility = new GameObject("Prop_Invincibility") { activeSelf = false };
        var save = new GameObject("Prop_Save") { activeSelf = false };
        var props = new GameObject("Props", new PropScript
        {
            player = player, Prop_Rocket = rocket, Prop_Invincibility = invincibility,
            InvincibilityEffect = Prefab("InvincibilityEffect", new TimeCounter()), life = life, RocketSound = Sound("RocketSound"),
        }) { activeSelf = false };
        rocket.parent = invincibility.parent = save.parent = props;

        // Menu starts hidden, and Resume, Back and Exit are its children, so GameObject.Find and
        // the host's click reach them only while Menu is active.
        var menu = new GameObject("Menu") { activeSelf = false };
        new GameObject("GameObject", new gamerule
        {
            Prop_Rocket = rocket, Prop_Invincibility = invincibility, Prop_Save = save,
            gameover = new Color(0, 0, 0, 0), finish = new Color(1, 1, 1, 0), gameoverText = gameOver,
            WoodNumber = 20, TotalWoodNumber = 20, life = life, combo = combo,
            RArm = rArm.gameObject, LArm = lArm.gameObject, Ranim = rArm, Lanim = lArm,
            showup = Sound("ShowUpSound"), win = Sound("WinSound"), dead = Sound("DeadSound"), save = Sound("SaveSound"),
        }, new GameMenu { menu = menu });
        // The digits 3, 2 and 1 are prefabs outside Engine.Objects, and prop is the inactive Props
        // object.
        new GameObject("Countdown", new countdown
        {
            num3 = Prefab("3", new numberscript()), num2 = Prefab("2", new numberscript()), num1 = Prefab("1", new numberscript()),
            prop = props, startText = start,
        });
        new GameObject("Spawner", new RNGscript { BlockPrefab = Prefab("Block") }).transform.position = new Vector3(0, 0, 300);
        // MenuButton sits outside Menu, so it stays findable while Menu is hidden; only Back gets
        // a Scene.
        new GameObject("MenuButton", new Button(), new ButtonFunction { option = 3 });
        new GameObject("Resume", new Button(), new ButtonFunction { option = 0 }) { parent = menu };
        new GameObject("Back", new Button(), new ButtonFunction { option = 1, Scene = "Scenes/MainSelectoin" }) { parent = menu };
        new GameObject("Exit", new Button(), new ButtonFunction { option = 2 }) { parent = menu };
    }
}
