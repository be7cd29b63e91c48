/*
 * Registers scene builders by name in EngineHost.scenes, and each builder creates GameObjects and
 * fills in the public fields of the game's scripts that use them. AddRacingGame and AddWeaponsKit
 * each register their own scene set. A builder runs when that level loads, after the old objects
 * are destroyed. Create is the base every object goes through: it parents the object, sets its
 * local position and its active state. Widget adds a RectTransform for UI objects, and Sound gives
 * each clip its own object. The order of AddComponent calls matters, since the engine host sends
 * Awake, Start and Update in object order and then in component order.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects as the scene would hold them and sets the fields the inspector
/// would set. Art is left out: the objects have no mesh or texture.
/// </summary>
static class Scenes
{
    public static void AddRacingGame()
    {
        // Scene names are matched without regard to case, and registering a name again replaces
        // its builder.
        EngineHost.scenes["Menu"] = Menu;
        EngineHost.scenes["ModeSelection"] = ModeSelection;
        // Both pickers are built by LevelPicker; only the script type differs.
        EngineHost.scenes["ObjectiveMode"] = () => LevelPicker(typeof(InputMAnagerScriptObjectiveMood));
        EngineHost.scenes["TimeTrial"] = () => LevelPicker(typeof(InputMAnagerScriptTimeTrialMood));
        // The Help scene holds only its manager object.
        EngineHost.scenes["Help"] = () => Create("HelpManager").AddComponent<InputManagerHelpMenu>();
        EngineHost.scenes["CCPPlayScene1"] = PlayScene;
    }

    public static void AddWeaponsKit()
    {
        EngineHost.scenes["Menu"] = KitMenu;
        EngineHost.scenes["Demo"] = Demo;
    }

    static GameObject Create(string name, Vector3 position = default, GameObject parent = null, bool active = true, bool ui = false)
    {
        var gameObject = new GameObject(name);
        // The RectTransform is added first, so a UI object has it before any widget component.
        if (ui) gameObject.AddComponent<RectTransform>();
        if (parent != null) gameObject.transform.parent = parent.transform;
        // The position is set after parenting, so it is relative to the parent. A track start at
        // local z -450 under a track at z 500 sits at world z 50.
        gameObject.transform.localPosition = position;
        // Active state is set last, so inactive objects still get their parent and position.
        gameObject.SetActive(active);
        return gameObject;
    }

    static T Widget<T>(string name, Vector3 position = default, GameObject parent = null, bool active = true) where T : Component =>
        Create(name, position, parent, active, ui: true).AddComponent<T>();

    static AudioSource Sound(string name) => Create(name).AddComponent<AudioSource>();

    static void Menu()
    {
        var menu = Create("MenuManager").AddComponent<InputMAnagerScriptMenu>();
        menu.Button_Play = Widget<Button>("Button_Play");
        menu.Image_MenuBG = Widget<Image>("Image_MenuBG");
        // A gravity scale of 0 keeps the background and its buttons from falling.
        menu.Image_MenuBG.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
        // The seven buttons are children of the background, so they move with it.
        menu.MenuButtons = new[] { "Shop", "Achievements", "Help", "Share", "Setting", "More", "Power" }.Select(name =>
        {
            var button = Widget<Button>("Button_" + name, parent: menu.Image_MenuBG.gameObject);
            button.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
            return button;
        }).ToArray();
        // These two start inactive, so GameObject.Find and the typed commands cannot reach them
        // until a script shows them.
        menu.Image_Quit = Widget<Image>("Image_Quit", active: false);
        menu.toggle_Sound = Widget<Toggle>("toggle_Sound");
        // The listener ignores the new value; SoundOn runs on every change.
        menu.toggle_Sound.onValueChanged.AddListener(on => menu.SoundOn());
        menu.Sound_Click = Sound("Sound_Click");
        menu.Sound_Drag = Sound("Sound_Drag");
        menu.Sound_clckwise = Sound("Sound_clckwise");
        menu.Sound_anticlckwise = Sound("Sound_anticlckwise");
        menu.UserName = Widget<InputField>("UserName", active: false);
        menu.Image_Logo = Widget<Image>("Image_Logo");
        menu.Image_Help = Widget<Image>("Image_Help");
    }

    static void ModeSelection()
    {
        var modes = Create("ModeManager").AddComponent<InputManagerModeSelection>();
        // The buttons drop in from above and stop at y -310.
        modes.MenuButtons = new[] { "Objective", "TimeTrial", "Endless" }.Select((name, i) =>
        {
            // The three buttons start side by side at x -200, 0 and 200.
            var button = Widget<Button>("Button_" + name, new Vector3(-200 + 200 * i, 0, 0));
            // The high gravity scale makes the drop fast.
            button.gameObject.AddComponent<Rigidbody2D>().gravityScale = 50;
            return button;
        }).ToArray();
        modes.Text_Progress = Widget<Text>("Text_Progress");
        modes.Sound_Click = Sound("Sound_Click");
        modes.Sound_Drag = Sound("Sound_Drag");
    }

    /// <summary>The objective and time-trial pickers hold the same fields.</summary>
    static void LevelPicker(Type pickerType)
    {
        // Picker fields are set by name at run time, so a field missing from either script type
        // only fails when that scene is built.
        dynamic picker = Create("LevelManager").AddComponent(pickerType);
        // The cast relies on a widget's transform being the RectTransform that Create added.
        picker.Bg = (RectTransform)Widget<Image>("Bg").transform;
        picker.ClickSound = Sound("ClickSound");
        Image message = Widget<Image>("ImageMsg");
        picker.ImageMsg = message;
        // The text is a child of the message image, so hiding the image hides it too.
        picker.Objectivemsg = Widget<Text>("Objectivemsg", parent: message.gameObject);
        picker.Lock2 = Widget<Button>("Lock2");
        picker.Lock3 = Widget<Button>("Lock3");
        picker.Lock4 = Widget<Button>("Lock4");
        picker.back_Button = Widget<Button>("back_Button");
        picker.Text_Loading = Widget<Text>("Text_Loading");
    }

    /// <summary>The manager comes before the car, so the car's Start sets the run's bullets last.</summary>
    static void PlayScene()
    {
        var manager = Create("PlaySceneManager");
        var scene = manager.AddComponent<PlaySceneManagerScript>();
        var ender = manager.AddComponent<ObjectiveMoodeLevelEnderScript>();
        var input = manager.AddComponent<InputManagerPlayScene1Script>();
        var message = Widget<Text>("Text_Msg");
        // The level ender and PlayerHealth write to the same Text_Msg.
        ender.Text_Msg = message;
        // Both enemy cars start inactive, 150 ahead of the player car on the z axis.
        scene.EnemyCar = Create("EnemyCar", new Vector3(62, 0.5f, 150), active: false);
        scene.EnemyCarWithGun = Create("EnemyCarWithGun", new Vector3(62, 0.5f, 150), active: false);
        scene.TimeRemaining = Widget<Text>("TimeRemaining");
        scene.Image_DestroydEnemy = Widget<Image>("Image_DestroydEnemy");
        scene.EnemyDestroyed = Widget<Text>("EnemyDestroyed", parent: scene.Image_DestroydEnemy.gameObject);

        var car = Create("PoliceCar", new Vector3(60, 0.1f, 0));
        // AITrafficMove finds the player car by this tag in its Start.
        car.tag = "PlayerCar";
        scene.PlayerCar11 = car;
        car.AddComponent<Collider>().size = new Vector3(2, 1.5f, 4);
        car.AddComponent<Renderer>();
        car.AddComponent<Animation>();
        car.AddComponent<AudioSource>();
        car.AddComponent<PlaySound>();
        var driving = car.AddComponent<SpawnTraffic>();
        // The three traffic prefabs are worth 1, 2 and 3 points.
        driving.trafficprefabs = new[] { TrafficCar("Sedan", 1), TrafficCar("Van", 2), TrafficCar("Bus", 3) };
        driving.BulletEarnedImage = Widget<Image>("BulletEarnedImage").gameObject;
        driving.CarBody = Create("CarBody", parent: car);
        driving.CarBody.AddComponent<Renderer>();
        driving.BrakeLights = Create("BrakeLights", parent: car);
        driving.BrakeLights.AddComponent<Renderer>();
        // The brake lights start off, and the input script holds them rather than SpawnTraffic.
        input.BrakeLightLeft = Create("BrakeLightLeft", parent: car, active: false);
        input.BrakeLightRight = Create("BrakeLightRight", parent: car, active: false);
        // This is a prefab kept out of the scene, separate from the scene's inactive EnemyCar
        // object.
        driving.EnemyCar = EngineHost.Prefab("EnemyCar");
        driving.EnemyCar.tag = "Enemy";
        driving.Bushes_Trees = new[] { EngineHost.Prefab("Bush"), EngineHost.Prefab("Tree") };
        driving.Collision_Sound = Sound("Collision_Sound");
        var health = car.AddComponent<PlayerHealth>();
        health.Text_Msg = message;
        health.HealthBar = Widget<Image>("HealthBar");
        health.destroyEffect = EngineHost.Prefab("DestroyEffect");

        // The camera starts 3 above and 11 behind the car.
        var camera = Create("Main Camera", new Vector3(60, 3, -11));
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<MyCameraFollow>();
        // Each piece is 1000 long; entering one moves the other 1000 ahead of it.
        Track("Track7", 500, typeof(trackenddetect2));
        // The two pieces are centred at z 500 and 1500, so their start triggers sit at z 50 and
        // 1050.
        Track("Track8", 1500, typeof(trackenddetector));
        var station = Create("PoliceStation", new Vector3(-100, 0, 0));
        station.AddComponent<Collider>();
        station.AddComponent<OnClickScript>().name = "Police Station";
    }

    static GameObject TrafficCar(string name, int points)
    {
        // Prefab takes the car out of the scene list, so each traffic car on the road is a copy.
        var car = EngineHost.Prefab(name);
        car.tag = "Traffic";
        var body = car.AddComponent<Collider>();
        body.size = new Vector3(2, 2, 4);
        // As a trigger, the body reports the player car through AITrafficMove's OnTriggerEnter
        // instead of blocking it.
        body.isTrigger = true;
        car.AddComponent<Renderer>();
        car.AddComponent<AITrafficMove>().points = points;
        return car;
    }

    static void Track(string name, float z, Type detector)
    {
        // x 62.5 is the same line AITrafficMove uses to choose between x 70 and 55 when a car
        // gives way.
        var track = Create(name, new Vector3(62.5f, 0, z));
        var start = Create(name + "Start", new Vector3(0, 0, -450), track);
        var trigger = start.AddComponent<Collider>();
        // The trigger spans 40 across and 10 high but only 2 along the track, so the car crosses
        // it in a frame or two.
        trigger.size = new Vector3(40, 10, 2);
        trigger.isTrigger = true;
        // The two pieces take different detector scripts.
        start.AddComponent(detector);
    }

    static void KitMenu()
    {
        var menu = Create("MenuGui").AddComponent<MenuGui>();
        // With the 800 by 480 screen, 0.5 and 0.8 put this texture at pixel 400, 384. Each focus
        // and unfocus pair shares one spot.
        menu.ProWeapons = Texture("ProWeapons", 0.5f, 0.8f);
        menu.demoUnfocus = Texture("demoUnfocus", 0.3f, 0.4f);
        menu.demoFocus = Texture("demoFocus", 0.3f, 0.4f);
        menu.downloadUnfocus = Texture("downloadUnfocus", 0.7f, 0.4f);
        menu.downloadFocus = Texture("downloadFocus", 0.7f, 0.4f);
    }

    /// <summary>x and y are fractions of the screen.</summary>
    static GUITexture Texture(string name, float x, float y) => Create(name, new Vector3(x, y, 0)).AddComponent<GUITexture>();

    static readonly string[] WeaponNames =
        { "Minigun", "Homing Missile Launcher", "Assault Rifle", "Impact Grenade Launcher", "Timed Grenade Launcher", "Shotgun", "Weapon 7", "Rocket Launcher" };

    static void Demo()
    {
        var player = Create("Player");
        player.tag = "Player";
        // Each weapon is a child object of the player, and only the first, the Minigun, starts
        // active.
        player.AddComponent<WeaponController>().weapons = WeaponNames.Select((name, i) => Create(name, parent: player, active: i == 0)).ToArray();
        var camera = Create("Main Camera", new Vector3(0, 1.6f, 0));
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>().fieldOfView = 60;
        var gui = Create("DemoGui").AddComponent<DemoGui>();
        gui.weapon = Create("WeaponText", new Vector3(0.05f, 0.95f, 0)).AddComponent<GUIText>();
        gui.description = Create("DescriptionText", new Vector3(0.05f, 0.9f, 0)).AddComponent<GUIText>();
        gui.animText = Create("AnimText", new Vector3(0.05f, 0.1f, 0)).AddComponent<GUIText>();

        var bot = Create("Bot", new Vector3(0, 8, 20));
        bot.AddComponent<Rigidbody>().drag = 3;
        var hover = bot.AddComponent<Bot>();
        hover.thrusterStrength = 400;
        hover.thrusterDistance = 5;
        hover.parachuteHeight = 5;
        // Four thrusters sit under the bot's corners, at x and z of ±0.5 and y -0.5, with x
        // varying slowest.
        hover.thrusters = new[] { -0.5f, 0.5f }.SelectMany(x => new[] { -0.5f, 0.5f }.Select(z => Create("Thruster", new Vector3(x, -0.5f, z), bot).transform)).ToArray();
        // The ground is centred 0.5 down with a height of 1, so its top is at y 0, under the bot
        // that starts 8 up.
        Create("Ground", new Vector3(0, -0.5f, 20)).AddComponent<Collider>().size = new Vector3(50, 1, 50);
        Create("Explosion", new Vector3(0, 0, 10)).AddComponent<DieTimer>().dieTime = 3;
    }
}
