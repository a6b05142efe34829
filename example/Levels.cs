/*
 * Builds the menu and game levels in code, giving each script the field values a scene would, and
 * plays time in fixed frames. Play builds whichever level Application.loadedLevelName names once
 * the previous root object is gone, then advances the clock one frame at a time. The static fields
 * hold the latest built components for the example and the tests. After a level unloads they still
 * point at its destroyed objects until that level is built again.
 */
using System;
using System.Linq;
using UnityEngine;

// The two levels that the scene files would hold: the scripts of src/ with their fields set as a scene sets them.
public static class Levels
{
    /// <summary>
    /// Frame length: 50 frames per second of game time.
    /// </summary>
    public const float Step = 0.02f;

    public static LoadBestScore best;
    public static ShopController shop;
    public static ControlsChooser chooser;
    public static OpenUrl site;
    public static CheckAspectRatio aspect;

    public static GameController game;
    public static GameUIController ui;
    public static AxisTouchButtonNGUI gas;
    public static AxisTouchButtonNGUI brake;
    public static Collider player;
    public static SFXScript sfx;
    public static CameraFollow2D view;
    public static Rudder rudder;

    /// <summary>
    /// LoadLevel destroys this root with the rest, and its false truth value triggers the next
    /// build.
    /// </summary>
    static GameObject level;

    // Plays the seconds frame by frame, one frame at least, and builds the level that Application.LoadLevel named
    // once the last one is unloaded.
    public static void Play(float seconds)
    {
        // Rounded, but never under one frame: Play(0f) and Play(0.01f) play 1, Play(0.5f) plays 25
        // and Play(1.1f) plays 55.
        for (int frame = Math.Max(1, (int)Math.Round(seconds / Step)); frame > 0; frame--)
        {
            // Built before Advance, so the new objects get Start and their first Update in this
            // same frame.
            if (!level)
            {
                level = new GameObject(Application.loadedLevelName);
                if (Application.loadedLevelName == "menu")
                {
                    BuildMenu();
                }
                else
                {
                    BuildGame();
                }
            }
            Time.Advance(Step);
        }
    }

    static void BuildMenu()
    {
        // Add wakes active components at once, so their Awake and OnEnable run before the fields
        // below are set; Start, in the next Advance, sees them set.
        Add<GameSettings>("GameSettings");
        sfx = AddSFX();
        best = Add<LoadBestScore>("BestScore");
        best.bestScore = Add<UILabel>("BestScoreLabel");

        shop = Add<ShopController>("Shop");
        shop.mainMenuContainer = Panel("MainMenu", true);
        shop.shopContainer = Panel("ShopPanel", false);
        shop.prevButton = Panel("PrevButton", true);
        shop.nextButton = Panel("NextButton", true);
        shop.buyButton = Panel("BuyButton", false);
        shop.itemPriceContainer = Panel("ItemPrice", false);
        shop.showControlsButton = Panel("ShowControlsButton", false);
        shop.itemObjects = Panel("Cars", true);
        shop.userCashLabel = Add<UILabel>("CashLabel");
        shop.itemPriceLabel = Add<UILabel>("PriceLabel");
        shop.items = new ShopItem[3];
        for (int i = 0; i < shop.items.Length; i++)
        {
            shop.items[i] = Add<ShopItem>("Car " + i);
            shop.items[i].itemIndex = i;
            // Prices are 0, 200 and 400; the three indexes match the three car models of the game
            // level.
            shop.items[i].price = 200 * i;
            shop.items[i].itemObject = Panel("CarModel " + i, false);
        }

        chooser = Add<ControlsChooser>("ControlsChooser");
        chooser.controlsContainer = Panel("ControlsPanel", false);
        site = Add<OpenUrl>("StoreButton");
        site.andoidURL = "market://details?id=com.example.cardriving";
        aspect = Add<CheckAspectRatio>("AspectRatio");
        aspect.CameraHD = Panel("CameraHD", false);
        aspect.CameraTablet = Panel("CameraTablet", false);
    }

    static void BuildGame()
    {
        Add<GameSettings>("GameSettings");
        Add<AdMob>("AdMob");
        sfx = AddSFX();
        // Keyed by file name without extension; the lookups below throw when engine_start or fuel
        // is missing from Resources/Sounds.
        var sounds = Resources.LoadAll("Sounds").Cast<AudioClip>().ToDictionary(clip => clip.name);

        ui = Add<GameUIController>("GameUI");
        ui.simpleControls = Panel("SimpleControls", false);
        ui.accelerometerControls = Panel("AccelerometerControls", false);
        ui.gearLabel = Add<UILabel>("GearLabel");
        ui.distanceLabel = Add<UILabel>("DistanceLabel");
        ui.speedometerSprite = Panel("SpeedometerNeedle", true).transform;
        gas = Pedal("GasPedal", 1f);
        brake = Pedal("BrakePedal", -1f);

        // Added inactive, so the car's scripts don't run until something activates it.
        var car = Add<CarController>("Car", false);
        car.gameObject.tag = "PlayerCol";
        player = car.gameObject.AddComponent<Collider>();

        game = Add<GameController>("GameController");
        game.carController = car;
        game.carDummy = car.gameObject;
        game.carModels = new[] { Panel("CarModel 0", false), Panel("CarModel 1", false), Panel("CarModel 2", false) };
        game.startEngine = sounds["engine_start"];
        game.fuelSound = sounds["fuel"];
        game.fuel = 1f;
        game.factor = 0.0025f;
        game.jerrycan = 0.3f;
        game.fuelFill = Add<UISprite>("FuelFill");
        // The template stays inactive, so FindObjectsOfType, which skips inactive objects, finds
        // only its copies. The Collider added to it goes with each copy and counts for
        // Physics.CheckSphere.
        game.jerrycanPrefab = Add<Fuel>("Jerrycan", false).gameObject;
        game.jerrycanPrefab.GetComponent<Fuel>().speed = 1f;
        game.jerrycanPrefab.AddComponent<Collider>();
        game.spawnPoints = new Transform[4];
        for (int i = 0; i < game.spawnPoints.Length; i++)
        {
            game.spawnPoints[i] = Panel("SpawnPoint " + i, true).transform;
            // Points at x = 100, 250, 400 and 550.
            game.spawnPoints[i].position = new Vector3(100f + 150f * i, 0f, 0f);
        }
        game.spawnDelay = 5f;
        game.score = Add<UILabel>("ScoreLabel");
        game.endGame = Panel("EndGamePanel", false);

        view = Add<CameraFollow2D>("Camera");
        view.target = car.transform;
        rudder = Add<Rudder>("Rudder");
        rudder.rudder = rudder.gameObject.AddComponent<UI2DSprite>();
        rudder.wheelRotation = car.transform;
        rudder.smooth = 5f;
    }

    static T Add<T>(string name, bool active = true) where T : Component, new()
    {
        // Components named by a RequireComponent attribute of T are added first.
        return Panel(name, active).AddComponent<T>();
    }

    static GameObject Panel(string name, bool active)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        return go;
    }

    static SFXScript AddSFX()
    {
        var script = Add<SFXScript>("SFX");
        // The one-shot source is whichever AudioSource the object already has after Add; loops get
        // a second source of their own.
        script.oneShotSoundsSource = script.audio;
        script.loopSoundSource = script.gameObject.AddComponent<AudioSource>();
        script.sources = new[] { script.oneShotSoundsSource, script.loopSoundSource };
        return script;
    }

    // The pedals' axis values are set before they are enabled, as a scene's fields are, so that the pair finds its centre.
    static AxisTouchButtonNGUI Pedal(string name, float value)
    {
        var pedal = Add<AxisTouchButtonNGUI>(name, false);
        pedal.axisValue = value;
        pedal.gameObject.SetActive(true);
        return pedal;
    }
}
