// The host: plays Unity's part. It builds the menu and game scenes in code from the game's scripts, registers blank
// placeholder assets, runs frames (50 a second) and feeds the touches, axes and keys read from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// The three world scene names. start registers each of them, plus "freestyle", as a game
    /// scene, and buildMenu places one FreeWorldIconScript button per world at x = -4, 0 and 4.
    /// </summary>
    static readonly string[] worlds = { "forest", "winter", "mountains" };
    /// <summary>
    /// Each name is registered as an AudioClip under "Sounds/&lt;name&gt;", the same paths
    /// SoundEffects loads, so every clip field there gets a placeholder.
    /// </summary>
    static readonly string[] sounds = { "buttonClick", "buttonClick2", "buttonClickFail", "carChangeSound", "winSound", "deathSound", "checkPointSound" };
    /// <summary>
    /// buildMenu lays out these ten names as a five-column, two-row grid of
    /// "MoreAppsMenu_&lt;name&gt;" buttons.
    /// </summary>
    static readonly string[] apps = { "MissionSniper", "GunCamera3D", "Offroad", "SniperCamera3D", "Moto", "Flight", "CitySniper", "Hunt", "Tank", "Truck" };

    /// <summary>
    /// Builds and starts the menu once, then runs one command per input line until input ends or a
    /// line reads "quit", ignoring surrounding spaces.
    /// </summary>
    public static void Main()
    {
        // Registering assets and scenes and loading the menu must happen before any command,
        // because commands look up objects in the current scene.
        start();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            execute(line);
        }
    }

    public static void start()
    {
        // One inactive car template is built for each vehicle name and registered under
        // "Vehicles/<name>".
        foreach (var name in Vehicles.instance.getVehicleNames())
        {
            var car = new GameObject(name);
            car.SetActive(false);
            // Engine.triggers only pairs triggers with non-trigger colliders on the Player layer,
            // and CheckpointScript checks that same layer name.
            car.layer = LayerMask.NameToLayer("Player");
            car.AddComponent<EVP.VehicleController>();
            car.AddComponent<EVP.VehicleAudio>();
            car.AddComponent<EVP.VehicleDamage>();
            car.AddComponent<BoxCollider>().size = new Vector3(2, 2, 4);
            Resources.register("Vehicles/" + name, car);
        }
        foreach (var weather in new[] { "Snow", "SnowWind", "Rain" })
        {
            Resources.register("Weather/" + weather, new GameObject(weather));
        }
        foreach (var sound in sounds)
        {
            Resources.register("Sounds/" + sound, new AudioClip { name = sound });
        }
        // Every world and "freestyle" share buildGame, so game scenes differ only in the name
        // recorded in Engine.sceneName.
        Engine.scenes["menu"] = buildMenu;
        foreach (var scene in worlds.Append("freestyle"))
        {
            Engine.scenes[scene] = buildGame;
        }
        Engine.loadScene("menu");
        // This first step runs Start on every menu behaviour, so the first command works on a menu
        // that has already started.
        Engine.step();
    }

    public static void execute(string line)
    {
        // Words are split on spaces with empty entries dropped, so extra spaces don't matter. A
        // command missing its arguments throws IndexOutOfRangeException, which is not caught here.
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank line yields null from FirstOrDefault and is skipped by case null.
        switch (words.FirstOrDefault())
        {
            case "tap":
                // A tap is a single frame with one Ended touch at the object's screen point and
                // zero movement.
                touch(words[1], TouchPhase.Ended, new Vector2(0, 0));
                break;
            case "swipe":
                // The total delta is spread over five frames of Moved touches; for example, "swipe
                // Pad -10 0" gives five frames of (-2, 0).
                for (int i = 0; i < 5; i++)
                {
                    touch(words[1], TouchPhase.Moved, new Vector2(number(words[2]) / 5, number(words[3]) / 5));
                }
                break;
            case "press":
                // First throws InvalidOperationException when the current scene has no
                // GameUIEventController, which is true of the menu.
                var hud = Engine.objects.Select(o => o.GetComponent<GameUIEventController>()).First(c => c != null);
                // The public method named by the second word is called with no arguments. An
                // unknown name makes GetMethod return null, and the Invoke then throws
                // NullReferenceException.
                typeof(GameUIEventController).GetMethod(words[1]).Invoke(hud, null);
                // A stationary finger is kept down for the requested number of frames and removed
                // afterwards.
                Input.fingers.Add(new Touch { phase = TouchPhase.Stationary });
                run(int.Parse(words[2]));
                Input.fingers.Clear();
                break;
            case "axis":
                // Axis values persist across frames until set again, unlike keys and touches,
                // which are cleared after one frame.
                Input.axes[words[1]] = number(words[2]);
                break;
            case "key":
                // The key counts as down for exactly one frame. Enum.Parse throws on a name that
                // is not a KeyCode.
                Input.keysDown.Add(Enum.Parse<KeyCode>(words[1]));
                Engine.step();
                Input.keysDown.Clear();
                break;
            case "run":
                run(int.Parse(words[1]));
                break;
            case "load":
                Engine.loadScene(words[1]);
                // Stepping once runs Start in the new scene. An unknown name leaves the current
                // scene loaded, because loadScene only logs an error.
                Engine.step();
                break;
            case "show":
                show();
                break;
            case null:
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    static float number(string text)
    {
        // Invariant culture makes "0.5" parse the same way whatever the machine's locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static void run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.step();
        }
    }

    static void touch(string name, TouchPhase phase, Vector2 delta)
    {
        // When no object is found, a message is printed and no frame runs.
        var target = GameObject.Find(name);
        if (target == null)
        {
            Console.WriteLine("nothing named " + name + " is shown");
            return;
        }
        // The object's world position is projected through the main camera, so the touch lands
        // where the object appears on screen.
        var point = Camera.main.WorldToScreenPoint(target.transform.position);
        Input.fingers.Add(new Touch { position = new Vector2(point.x, point.y), deltaPosition = delta, phase = phase });
        Engine.step();
        Input.fingers.Clear();
    }

    /// <summary>
    /// Prints a snapshot of the scene. This includes each active TextMesh as parent/name: text, the
    /// stars of the active missions, the selected vehicle with total stars, the state of the
    /// current level, and the position and speed of the first vehicle controller found, if there is
    /// one.
    /// </summary>
    static void show()
    {
        var game = GameManager.instance;
        var level = game.getCurrentLevel();
        Console.WriteLine("scene: " + Engine.sceneName);
        foreach (var o in Engine.objects.Where(o => o.activeInHierarchy && o.GetComponent<TextMesh>() != null))
        {
            // Root objects print as "/name", because a null parent name concatenates as empty.
            // Newlines are shown as " | ".
            Console.WriteLine("  " + o.transform.parent?.name + "/" + o.name + ": " + o.GetComponent<TextMesh>().text.Trim().Replace("\n", " | "));
        }
        foreach (var mission in Engine.objects.Select(o => o.GetComponent<MissionObjectScript>()).Where(m => m != null && m.stars != null && m.gameObject.activeInHierarchy))
        {
            // Only stars whose own active flag is set are counted.
            Console.WriteLine("  mission " + mission.name + " stars: " + mission.stars.Count(star => star.activeSelf));
        }
        Console.WriteLine("vehicle: " + Registry.getSelectedVehicle() + ", points: " + PlayerModel.instance.getTotalStars());
        // A null gameInfo prints as nothing after "info: ".
        Console.WriteLine("level: " + level.id + " " + level.gameType + " " + level.scene + ", finished: " + game.isGameFinished + ", win: " + game.isWin
            + ", failure: " + game.failureReason + ", time left: " + game.timerTime.ToString("F1", CultureInfo.InvariantCulture) + ", info: " + game.gameInfo?.Trim().Replace("\n", " | "));
        var car = Engine.objects.Select(o => o.GetComponent<EVP.VehicleController>()).FirstOrDefault(c => c != null);
        if (car != null)
        {
            Console.WriteLine("vehicle position: " + car.transform.position + ", speed: " + car.speed.ToString("F1", CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// A null parent leaves the object at the scene root; z defaults to 0.
    /// </summary>
    static GameObject make(string name, GameObject parent, float x, float y, float z = 0)
    {
        var o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    static T add<T>(string name, GameObject parent, float x, float y) where T : Component, new()
    {
        return make(name, parent, x, y).AddComponent<T>();
    }

    /// <summary>
    /// Adds a default box collider before the element, so the object can be hit by touches.
    /// </summary>
    static GameObject button<T>(string name, GameObject parent, float x, float y) where T : UIElement, new()
    {
        var o = make(name, parent, x, y);
        o.AddComponent<BoxCollider>();
        o.AddComponent<T>();
        return o;
    }

    /// <summary>
    /// Points the MenuButton's notifyObject at the given element.
    /// </summary>
    static GameObject button(string name, GameObject parent, float x, float y, UIElement notify)
    {
        var o = button<MenuButton>(name, parent, x, y);
        o.GetComponent<MenuButton>().notifyObject = notify;
        return o;
    }

    /// <summary>
    /// The object starts inactive; with no parent it sits at the root.
    /// </summary>
    static GameObject hidden(string name, GameObject parent = null)
    {
        var o = make(name, parent, 0, 0);
        o.SetActive(false);
        return o;
    }

    /// <summary>
    /// Engine.loadScene runs this while its building flag is set and only wakes the root trees
    /// afterwards, so every reference assigned here is already in place when Awake and OnEnable
    /// run.
    /// </summary>
    static void buildMenu()
    {
        // The camera is tagged MainCamera, the tag Unity's Camera.main looks for; touch() projects
        // object positions through it.
        make("Main Camera", null, 0, 0, -10).AddComponent<Camera>().gameObject.tag = "MainCamera";
        make("MenuInput", null, 0, 0).AddComponent<MenuInputManager>();
        make("Music", null, 0, 0).AddComponent<AudioSource>().gameObject.AddComponent<MusicScript>();
        make("PaymentManager", null, 0, 0).AddComponent<PaymentManager>();
        var pages = add<MenuPageManager>("MenuPages", null, 0, 0);
        pages.totalStarsText = add<TextMesh>("TotalStars", null, 0, 4.5f);

        var cars = pages.carsPage = make("CarsPage", null, 0, 0);
        var carousel = add<Menu3DObjectSelectorController>("Carousel", cars, 0, 1);
        carousel.title = add<TextMesh>("Title", cars, 0, 3.5f);
        carousel.lockedImage = make("Locked", cars, 0, 1);
        carousel.brandContainer = make("Brands", cars, -6, 3.5f);
        foreach (var name in Vehicles.instance.getVehicleNames())
        {
            // One inactive MenuSlideEffect per vehicle, in table order, under the carousel.
            add<MenuSlideEffect>(name, carousel.gameObject, 0, 0).gameObject.SetActive(false);
        }
        // One inactive object per distinct brand. Ford, Nissan and Land Rover each appear twice,
        // so fifteen vehicles give twelve brand objects.
        foreach (var brand in Vehicles.instance.getVehicleNames().Select(name => Vehicles.instance.getByName(name).brand).Distinct())
        {
            make(brand, carousel.brandContainer, 0, 0).SetActive(false);
        }
        var pad = button<SlidePadScript>("Pad", cars, 0, 0.5f).GetComponent<SlidePadScript>();
        pad.GetComponent<BoxCollider>().size = new Vector3(8, 3, 1);
        // The pad is moved to z = 1 after creation, behind the Prev and Next buttons, and its 8x3
        // collider covers the area between them.
        pad.transform.localPosition = new Vector3(0, 0.5f, 1);
        pad.notifyObject = carousel;
        // Prev and Next notify the carousel, and the pad also holds them as its left and right
        // buttons.
        pad.leftButton = button("Prev", cars, -5, 0.5f, carousel);
        pad.rightButton = button("Next", cars, 5, 0.5f, carousel);
        // Page-switching buttons notify the page manager rather than the carousel.
        carousel.nextButton = button("NextToLevels", cars, 6, -3.5f, pages);
        button("FreeModeStart", cars, 3, -3.5f, pages);
        button("MoreAppsButton", cars, -6, -3.5f, pages);
        var parameters = add<ObjectParameterManager>("Parameters", cars, -7, 0);
        parameters.engineProgress = add<ProgressBarScript>("Engine", parameters.gameObject, 0, 1.5f);
        parameters.speedProgress = add<ProgressBarScript>("Speed", parameters.gameObject, 0, 0.5f);
        parameters.brakesProgress = add<ProgressBarScript>("Brakes", parameters.gameObject, 0, -0.5f);
        parameters.controlsProgress = add<ProgressBarScript>("Controls", parameters.gameObject, 0, -1.5f);
        var removeAds = add<RemoveAdsWidget>("RemoveAds", cars, -3, -3.5f);
        removeAds.removeAdsButton = button("RemoveAdsButton", removeAds.gameObject, 0, 0, removeAds);
        removeAds.adsRemovedView = add<TextMesh>("AdsRemoved", removeAds.gameObject, 0, 0).gameObject;
        removeAds.adsRemovedView.GetComponent<TextMesh>().text = "No ads";
        add<MenuWheelScript>("Wheel", cars, 7, 3.5f);
        add<RotateScript>("Showcase", cars, 0, -1.5f);
        add<SizeChangeAnimationScript>("Pulse", cars, 0, -3.5f);
        add<PositionAnimationScript>("Marker", cars, 7, -2);

        // Every page other than CarsPage starts hidden, at the root.
        var levels = pages.levelsPage = hidden("LevelsPage");
        button("BackToCars", levels, -7, -4, pages);
        add<TextMesh>("SelectedTitle", levels, 0, 4).gameObject.AddComponent<SelectedTitleScript>();
        var list = add<ScrollerScript>("Missions", levels, 0, 3);
        list.gameObject.AddComponent<LevelManager>();
        for (int i = 0; i < 6; i++)
        {
            // Rows are stacked 1.2 units apart, so row i sits at y = -1.2i; row 5 is at -6.
            var mission = add<MissionObjectScript>(i.ToString(), list.gameObject, 0, -1.2f * i);
            mission.iconTitle = add<TextMesh>("Title", mission.gameObject, 1, 0);
            // Three stars are placed 0.3 units apart to the right of each row.
            mission.stars = new[] { make("Star1", mission.gameObject, 3, 0), make("Star2", mission.gameObject, 3.3f, 0), make("Star3", mission.gameObject, 3.6f, 0) };
            mission.raceIcon = hidden("RaceIcon", mission.gameObject);
            mission.offroadIcon = hidden("OffroadIcon", mission.gameObject);
            mission.checkpointsIcon = hidden("CheckpointsIcon", mission.gameObject);
            mission.jumpIcon = hidden("JumpIcon", mission.gameObject);
            mission.lockIcon = hidden("LockIcon", mission.gameObject);
            var background = button<MissionBackgroundScript>("Background", mission.gameObject, 0, 0);
            background.AddComponent<MeshRenderer>();
            // A 6x1 collider lets a touch anywhere on the row hit the background.
            background.GetComponent<BoxCollider>().size = new Vector3(6, 1, 1);
        }

        var free = pages.freeModePage = hidden("FreeModePage");
        button("BackToCars", free, -7, -4, pages);
        for (int i = 0; i < worlds.Length; i++)
        {
            button<FreeWorldIconScript>(worlds[i], free, -4 + 4 * i, 0);
        }
        button("FreestyleModeStart", free, 0, -3, pages);

        var moreApps = pages.moreAppsPage = hidden("MoreAppsPage");
        button("BackToCars", moreApps, -7, -4, pages);
        var appsMenu = add<MoreAppsMenuScript>("MoreAppsMenu", moreApps, 0, 0);
        for (int i = 0; i < apps.Length; i++)
        {
            // Column i % 5 sets x = -6 + 3·column, and row i / 5 sets y = 2 - 3·row. For example,
            // i = 7 gives column 2 and row 1, so (0, -1).
            button("MoreAppsMenu_" + apps[i], moreApps, -6 + 3 * (i % 5), 2 - 3 * (i / 5), appsMenu);
        }

        var loading = pages.loadingPage = hidden("LoadingPage");
        // The loading texts are assigned to the page manager rather than to the loading page.
        pages.loadingInnerTitle = add<TextMesh>("LoadingTitle", loading, 0, 2);
        pages.loadingDescription = add<TextMesh>("LoadingDescription", loading, 0, 0);
        pages.loadingHint1 = add<TextMesh>("Hint1", loading, 0, -2);
        pages.loadingHint2 = add<TextMesh>("Hint2", loading, 0, -3);
    }

    /// <summary>
    /// Creates a trigger box of the given size. Engine.triggers checks it against Player-layer
    /// colliders and sends OnTriggerEnter to T.
    /// </summary>
    static void trigger<T>(string name, GameObject parent, Vector3 position, Vector3 size) where T : MonoBehaviour, new()
    {
        var o = make(name, parent, position.x, position.y, position.z);
        var box = o.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = size;
        o.AddComponent<T>();
    }

    static void buildGame()
    {
        var camera = make("Main Camera", null, 0, 3, -8);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        make("StartPosition", null, 0, 0).tag = "StartPosition";
        foreach (var name in Vehicles.instance.getVehicleNames())
        {
            // For each vehicle, an inactive "Missions" object is placed under "Levels<name>" and
            // gets a level manager not meant for the menu.
            var missions = make("Missions", make("Levels" + name, null, 0, 0), 0, 0);
            missions.SetActive(false);
            missions.AddComponent<LevelManager>().isForMenu = false;
            // i <= 6 makes seven levels, 0 to 6, matching the seven entries of the Levels table;
            // the menu builds only six rows.
            for (int i = 0; i <= 6; i++)
            {
                var level = add<MissionObjectScript>(i.ToString(), missions, 0, 0).gameObject;
                // The finish is at z = 100, beyond checkpoints 1 to 3 at z = 25, 50 and 75.
                trigger<FinishPositionScript>("Finish", level, new Vector3(0, 0, 100), new Vector3(20, 10, 2));
                for (int k = 1; k <= 3; k++)
                {
                    trigger<CheckpointScript>("Checkpoint" + k, level, new Vector3(0, 0, 25 * k), new Vector3(20, 10, 2));
                }
                // The water box, 200 long, runs alongside the track at x = 30.
                trigger<WaterScript>("Water", level, new Vector3(30, 0, 50), new Vector3(20, 10, 200));
            }
        }
        var hud = make("HUD", null, 0, 0);
        hud.AddComponent<InputManager>();
        // The two pedals sit at x = ±0.5 under the HUD, which also drives InputManager.
        add<GameUIEventController>("GasPedal", hud, 0.5f, -0.4f);
        add<GameUIEventController>("ReversePedal", hud, -0.5f, -0.4f);
        add<TextMesh>("CheckpointsInfo", hud, 0, 0.45f).gameObject.AddComponent<CheckpointsInfoScript>();
        var speedometer = add<SpeedometerScript>("Speedometer", hud, 0.4f, 0.4f);
        // The dials are given no parent, so they sit hidden at the root rather than under the HUD.
        speedometer.speedometer1 = hidden("Dial1");
        speedometer.speedometer2 = hidden("Dial2");
        speedometer.speedometer3 = hidden("Dial3");
        speedometer.speedometer4 = hidden("Dial4");
        add<GameUIAnchor>("RightPanel", hud, 0, 0).right = true;
        // The camera controller is added to the camera object and handed to GameScript in the same
        // statement.
        add<GameScript>("Game", null, 0, 0).cameraController = camera.AddComponent<EVP.VehicleCameraController>();
    }
}
