// The engine's part of the start: the scenes that the code names, each built from the src classes
// with the inspector values and event wiring that the scene would hold.
using MadLevelManager;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Each scene is an Action kept in Engine.scenes. Engine.Step runs it after destroying the root
/// objects not marked to keep, so everything built here is new on each load.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Must run before any load, because Engine.Load logs an error and queues nothing for a
        // name missing from this table.
        Engine.scenes["MainMenu"] = MainMenuScene;
        // The level-manager asset's own screen; its tap is MadLevel.LoadLevelByName.
        Engine.scenes["LevelSelection"] = () => { };
        Engine.scenes["LevelIntro"] = LevelIntro;
        Engine.scenes["MainScene"] = MainScene;
        // Clears first because the list is static and FlowTests calls Register in each test's
        // constructor. Without it the levels would repeat as 1, 2, 1, 2, and the next level after
        // "2" would be a second "1".
        MadLevel.levels.Clear();
        // Both levels load the same LevelIntro scene; MadLevel.currentLevelName is what differs
        // between them.
        MadLevel.levels.Add(("1", "LevelIntro"));
        MadLevel.levels.Add(("2", "LevelIntro"));
    }

    // Runs frames of a tenth of a second for the given time, as the engine's loop would.
    public static void Run(float seconds)
    {
        // Rounding keeps float error from changing the frame count: 2.5f gives 25 frames and 0.1f
        // gives one. Each frame adds 0.1 s times Time.timeScale to game time.
        for (int i = 0; i < System.Math.Round(seconds * 10); i++)
        {
            Engine.Step(0.1f);
        }
    }

    static void MainMenuScene()
    {
        GameObject music = new GameObject("MusicManager");
        music.AddComponent<musicManager>();
        Image volumeImage = new GameObject("Volume Button").AddComponent<Image>();
        Button volume = volumeImage.gameObject.AddComponent<Button>();
        volume.image = volumeImage;
        MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        menu.RateLink = "https://example.com/rate";
        menu.MoreLink = "https://example.com/more";
        menu.OnC = new Sprite { name = "Sound On" };
        menu.offC = new Sprite { name = "Sound Off" };
        // Starts on the on sprite; the tests expect the first VolumeSet to switch it to offC with
        // volume 0.
        volumeImage.sprite = menu.OnC;
        menu.VButton = volume;
        menu.IsTrigv = true;
        menu.MusicSource = music.AddComponent<AudioSource>();
    }

    static void LevelIntro()
    {
        LoadScene intro = new GameObject("LoadScene").AddComponent<LoadScene>();
        // Each instruction set starts inactive, so GameObject.Find misses it until it is
        // activated.
        intro.InsLevels = new[] { Inactive("Level 0 Instructions"), Inactive("Level 1 Instructions"), Inactive("Level 2 Instructions") };
    }

    static void MainScene()
    {
        GameControllerC game = new GameObject("GameController").AddComponent<GameControllerC>();
        game.RateLink = "https://example.com/rate";
        game.UI_Invector = new GameObject("UI Invector").AddComponent<Canvas>();
        game.UI_Car = new GameObject("UI Car").AddComponent<Canvas>();
        GameObject pausePanel = Inactive("Pause Panel");
        // These listeners take the place of the scene's inspector wiring. The events are not null
        // because AddComponent fills every null public UnityEvent field.
        game.onPause.AddListener(() => pausePanel.SetActive(true));
        game.OnSuccess.AddListener(game.MarkLevelCompleted);
        game.Levels = new[] { Inactive("Level 0"), Level1(), Inactive("Level 2") };
    }

    // Level 1: the mom walks to the car and hands it over; the player parks it.
    static GameObject Level1()
    {
        // The other parts are made as active roots, so their scripts' Awake runs at AddComponent.
        // Parenting them under this inactive root then hides them, and Start waits until Level 1
        // is activated.
        GameObject level = Inactive("Level 1");
        GameObject fade = Inactive("Fade Canvas");
        Canvas rcc = new GameObject("RCC Canvas").AddComponent<Canvas>();
        rcc.enabled = false;
        GameObject car = new GameObject("Car");
        car.AddComponent<Rigidbody>().isKinematic = true;
        ParkCar park = car.AddComponent<ParkCar>();
        park.IsCmpleteLevel = true;
        park.DealyTime = 2;
        park.OnColideCar.AddListener(() => rcc.enabled = false);
        GameObject spot = new GameObject("Parking Spot");
        spot.tag = "Park";
        spot.AddComponent<MeshRenderer>();
        spot.AddComponent<Collider>();
        GameObject way = new GameObject("Mom Way");
        way.transform.position = new Vector3(4, 0, 6);
        way.AddComponent<Collider>();
        GameObject mom = new GameObject("Mom");
        mom.AddComponent<NavMeshAgent>();
        mom.AddComponent<Animator>();
        MomWalk walk = mom.AddComponent<MomWalk>();
        walk.Way = way.transform;
        walk.Car = car;
        walk.RCC = rcc;
        walk.FadCanvas = fade;
        LevelSetting setting = new GameObject("Level Setting").AddComponent<LevelSetting>();
        setting.TimeDelay = 2;
        setting.onStartGame.AddListener(() => walk.WalkStand(true));
        // Parenting lets one SetActive or Destroy on the level reach every part, since
        // activeInHierarchy and Engine.Destroy follow children.
        foreach (GameObject part in new[] { fade, rcc.gameObject, car, spot, way, mom, setting.gameObject })
        {
            part.transform.SetParent(level.transform);
        }
        return level;
    }

    static GameObject Inactive(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }
}
