// The game's two scenes, built in code as the editor would hold them, in build order: every field that a
// script reads is set as the inspector would set it. The art is missing: sprites and textures are blank
// placeholders. UI objects sit around y = 1000, apart from the world, so that UI rays hit only UI.
using UnityEngine;

public static class Scenes {
    public static void Register() {
        if (Host.scenes.Count > 0) return;
        Host.scenes.Add(("ManuScene", Menu));
        Host.scenes.Add(("Level 1", Level));
    }

    static GameObject Make(string name, Transform parent, Vector3 position, string tag = "Untagged") {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent;
        g.transform.position = position;
        return g;
    }

    /// <summary>Where a UI camera at (0, 1000, -10) shows screen point (x, y).</summary>
    static Vector3 Ui(float x, float y) { return new Vector3((x - 400) / 48, 1000 + (y - 240) / 48, 0); }

    static GameObject Box(string name, Transform parent, Vector3 position, Vector3 size, string tag = "Untagged", bool trigger = false) {
        GameObject g = Make(name, parent, position, tag);
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return g;
    }

    static GameObject Button(string name, Transform parent, float x, float y, string tag = "Untagged") {
        GameObject g = Box(name, parent, Ui(x, y), new Vector3(1.5f, 1.5f, 0.2f), tag);
        g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        return g;
    }

    static TextMesh Text(string name, Transform parent, float x, float y) {
        return Make(name, parent, Ui(x, y)).AddComponent<TextMesh>();
    }

    static GameObject Panel(string name, params string[] buttons) {
        GameObject panel = Make(name, null, Ui(400, 240));
        for (int i = 0; i < buttons.Length; i++) Button(buttons[i], panel.transform, 400 + (i - (buttons.Length - 1) / 2f) * 120, 200);
        panel.SetActive(false);
        return panel;
    }

    static Camera Cam(string name, Transform parent, Vector3 position, bool active = true, string tag = "Untagged") {
        GameObject g = Make(name, parent, position, tag);
        g.SetActive(active);
        return g.AddComponent<Camera>();
    }

    static void Menu() {
        Cam("Main Camera", null, new Vector3(0, 1000, -10), true, "MainCamera");
        GameObject music = Make("Music", null, new Vector3(0, 0, 0));
        music.AddComponent<AudioSource>().loop = true;
        music.AddComponent<Forever>();

        GameObject menu = Make("LevelSelect", null, Ui(400, 240));
        LevelsScript levels = menu.AddComponent<LevelsScript>();
        Make("bg", menu.transform, Ui(400, 240));
        Make("loading", menu.transform, Ui(400, 240)).SetActive(false);
        levels.levels = new GameObject[10];
        for (int i = 0; i < 10; i++) {
            GameObject level = Button((i + 1).ToString(), menu.transform, 160 + i % 5 * 120, 300 - i / 5 * 120, "levels");
            level.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0.6f);
            level.GetComponent<BoxCollider>().enabled = false;
            levels.levels[i] = level;
        }
        Button("back", menu.transform, 60, 430);
    }

    static void Level() {
        // Game screen: the controller, the HUD and its panels.
        Camera uicam = Cam("UICamera", null, new Vector3(0, 1000, -10));
        GameObject controller = Make("GameController", null, new Vector3(0, 0, 0));
        GAMEStates states = controller.AddComponent<GAMEStates>();
        controller.AddComponent<ButtonsRaycasting>().uicam = uicam;
        timerscript timer = controller.AddComponent<timerscript>();

        GameObject hud = Make("butttons", null, Ui(400, 240));
        GameObject truckControls = Make("truckcontrols", hud.transform, Ui(400, 240));
        GameObject gas = Button("GasPad", truckControls.transform, 720, 90);
        GameObject brake = Button("BreakPad", truckControls.transform, 600, 90);
        GameObject gear = Button("GearPad", truckControls.transform, 480, 90);
        GameObject heliControls = Make("helecontrols", hud.transform, Ui(400, 240));
        heliControls.SetActive(false);
        Button("pause", hud.transform, 760, 440);
        Button("fire", hud.transform, 720, 220);
        states.killedenemytext = Text("killed", hud.transform, 340, 450);
        states.totalenemytext = Text("total", hud.transform, 420, 450);
        timer.timetext = Text("time", hud.transform, 560, 450);
        Transform healthBar = Make("healthbar", hud.transform, Ui(150, 450)).transform;
        states.butttons = hud;
        states.pause = Panel("pausemenu", "resume", "restart", "manu");
        states.failed = Panel("failed", "restart", "manu", "rate");
        states.complete = Panel("complete", "next", "restart", "manu", "rate");
        states.loading = Make("loading", null, Ui(400, 240));
        states.loading.SetActive(false);

        // Prefabs.
        GameObject explosion = Host.Prefab("explosion");
        GameObject fire = Host.Prefab("fire");
        GameObject bullet = Bullet("bullet");
        destroybullet hits = bullet.AddComponent<destroybullet>();
        hits.explosion = explosion.transform;
        hits.fire2 = fire.transform;
        GameObject enemyBullet = Bullet("enemybullet");
        enemyBullet.AddComponent<enemyattack>().explosion = explosion;
        GameObject friendBullet = Bullet("friendbullet");
        friendBullet.AddComponent<friendattack>().explosion = explosion;

        // The player tank.
        GameObject player = Make("Player", null, new Vector3(0, 0, 0), "Player");
        player.AddComponent<Rigidbody>().mass = 1500;
        Box("hull", player.transform, new Vector3(0, 0, 0), new Vector3(3, 2, 5));
        CarController car = player.AddComponent<CarController>();
        car.wheels = new Transform[4];
        car.tyre = new Transform[4];
        for (int i = 0; i < 4; i++) {
            var at = new Vector3(i % 2 == 0 ? -1.5f : 1.5f, -0.5f, i < 2 ? 1.8f : -1.8f);
            car.wheels[i] = Make("wheel" + i, player.transform, at).transform;
            car.wheels[i].gameObject.AddComponent<WheelCollider>();
            car.tyre[i] = Make("tyre" + i, player.transform, at).transform;
        }
        car.frdisks = new[] { Make("disk0", player.transform, new Vector3(-1.5f, -0.5f, 1.8f)).transform, Make("disk1", player.transform, new Vector3(1.5f, -0.5f, 1.8f)).transform };
        car.enginePower = 15;
        car.GasPad = gas;
        car.BreakPad = brake;
        car.GearPad = gear;
        car.gearForward = gear.GetComponent<SpriteRenderer>().sprite = new Sprite { name = "gear forward" };
        car.gearReverse = new Sprite { name = "gear reverse" };
        car.hcamera = uicam;
        Rotation wheel = player.AddComponent<Rotation>();
        wheel.texture_steering = new Texture2D(128, 128) { name = "steering" };
        wheel.Buttons = hud;
        TruckPark park = player.AddComponent<TruckPark>();
        park.states = states;
        playerhealth health = player.AddComponent<playerhealth>();
        health.states = states;
        health.helthtxt = healthBar;
        player.AddComponent<AudioSource>();
        testfire gun = player.AddComponent<testfire>();
        gun.uicamera = uicam;
        gun.bullet = bullet.rigidbody;
        gun.fire = new AudioClip { name = "fire" };
        Cam("tankcam", player.transform, new Vector3(0, 4, -10));

        // Enemy and friend tanks, one of each placed in the scene, and their spawners.
        GameObject enemy = Unit(Host.Prefab("insenemytank"), enemyBullet, true);
        Unit(Make("insenemytank", null, new Vector3(0, 0, 100), "Enemy"), enemyBullet, true);
        GameObject friend = Unit(Host.Prefab("insPlayerfriend"), friendBullet, false);
        Unit(Make("insPlayerfriend", null, new Vector3(10, 0, 10), "PlayerFriend"), friendBullet, false);
        randomenemies enemies = Make("enemyspawner", null, new Vector3(0, 0, 0)).AddComponent<randomenemies>();
        enemies.GO_Enemy = enemy;
        enemies.targit = Make("enemybase", null, new Vector3(0, 0, 100)).transform;
        enemies.delaytime = 3;
        enemies.maxenemies = 3;
        randofriends friends = Make("friendspawner", null, new Vector3(0, 0, 0)).AddComponent<randofriends>();
        friends.GO_Enemy = friend;
        friends.player = player.transform;
        friends.delaytime = 3;
        friends.maxenemies = 2;

        // The battlefield: walls that stop bullets, a death zone and a power zone.
        Box("wallN", null, new Vector3(0, 0, 150), new Vector3(300, 10, 1), "destroy");
        Box("wallS", null, new Vector3(0, 0, -150), new Vector3(300, 10, 1), "destroy");
        Box("wallE", null, new Vector3(150, 0, 0), new Vector3(1, 10, 300), "destroy");
        Box("wallW", null, new Vector3(-150, 0, 0), new Vector3(1, 10, 300), "destroy");
        Box("water", null, new Vector3(-60, 0, 0), new Vector3(10, 4, 10), "dethzone", true);
        Box("ramp", null, new Vector3(60, 0, 0), new Vector3(8, 4, 8), "forc");

        // The transport mission: the tank drives to its park, then the helicopter lands on its pad.
        GameObject truckPark = Box("TruckPark", null, new Vector3(0, 0, 60), new Vector3(8, 4, 8), "Park", true);
        truckPark.SetActive(false);
        Box("Terrain", null, new Vector3(300, -1, 0), new Vector3(100, 2, 100), "dethzone");
        GameObject helipad = Box("halipad", null, new Vector3(300, 0.5f, 40), new Vector3(10, 1, 10), "helipad");
        helipad.SetActive(false);
        Box("helipark", null, new Vector3(300, 6, 40), new Vector3(10, 6, 10), "Park", true);
        Box("way", null, new Vector3(300, 10, 60), new Vector3(10, 10, 1), "way", true);
        Box("wayclose", null, new Vector3(300, 10, 90), new Vector3(10, 10, 1), "wayclose", true);
        Box("helizone", null, new Vector3(300, 10, -20), new Vector3(10, 10, 2), "helicollider", true);
        Box("dropzone", null, new Vector3(300, 10, 0), new Vector3(10, 10, 2), "helicollider2", true);
        Box("hidezone", null, new Vector3(300, 10, -30), new Vector3(10, 10, 2), "hide", true);
        Box("showtankcube", null, new Vector3(300, 10, 10), new Vector3(10, 10, 2), "Untagged", true);

        GameObject heli = Box("helicopter", null, new Vector3(300, 10, -40), new Vector3(4, 2, 8), "helecopter");
        heli.AddComponent<Rigidbody>().isKinematic = true;
        GameObject cargo = Make("cargo", heli.transform, new Vector3(300, 8, -40));
        new1 tweens = heli.AddComponent<new1>();
        tweens.heli = Rotor("rotor1", heli.transform, new Vector3(300, 11, -40));
        tweens.heli2 = Rotor("rotor2", heli.transform, new Vector3(300, 11, -44));
        tweens.parntnull = cargo;
        heli.AddComponent<hidetank>().HideTank = cargo;
        Camera helicam = Cam("helicam", heli.transform, new Vector3(300, 14, -52), false);
        heliraycast heliRays = heli.AddComponent<heliraycast>();
        heliRays.states = states;
        heliRays.cam1 = Cam("cam1", null, new Vector3(300, 30, 0), false).gameObject;
        heliRays.halicam = helicam.gameObject;

        GameManiger manager = Make("GameManager", null, new Vector3(0, 0, 0)).AddComponent<GameManiger>();
        manager.transports = new[] { player, heli };
        manager.camras = new[] { player.transform.FindChild("tankcam").gameObject, helicam.gameObject };
        manager.parks = new[] { truckPark, helipad };
        manager.helecontorls = heliControls;
        manager.truckcontrols = truckControls;
        manager.states = states;
        park.gamemanager = heliRays.gamemanager = manager;

        // Scenery, away from the battlefield.
        GameObject bunker = Make("bunker", null, new Vector3(-300, 0, 0));
        gunmovemnt elevation = bunker.AddComponent<gunmovemnt>();
        elevation.other = player.transform;
        elevation.gun = Make("gun", bunker.transform, new Vector3(-300, 1, 0));
        elevation.gun.transform.localEulerAngles = new Vector3(10, 0, 0);
        lookplayer turret = Make("turret", null, new Vector3(-300, 0, 20)).AddComponent<lookplayer>();
        turret.target = player.transform;
        turret.speed = 1;
        Make("orbiter", null, new Vector3(-280, 0, 0)).AddComponent<RotateRound>().baseobject = bunker.transform;

        ExampleClass walker = Make("walker", null, new Vector3(-350, 0, 0)).AddComponent<ExampleClass>();
        walker.maincam1 = Cam("maincam1", null, new Vector3(-350, 5, -10), false).gameObject;
        walker.c2 = Cam("c2", null, new Vector3(-340, 5, -10)).gameObject;
        Box("c2hardel", null, new Vector3(-350, 0, 30), new Vector3(4, 1, 1), "c2hardel");
        Box("bond", null, new Vector3(-350, 1, 50), new Vector3(4, 1, 1), "bond");
        Traffic("car1", new Vector3(-400, 0, 0), 180).AddComponent<ExampleClass1>();
        Box("bond", null, new Vector3(-400, 1, -30), new Vector3(4, 1, 1), "bond");
        Traffic("car2", new Vector3(-450, 0, -100), 270).AddComponent<Exampleclass2>();
        Box("bond", null, new Vector3(-480, 1, -100), new Vector3(1, 1, 4), "bond");
        Traffic("car3", new Vector3(-450, 0, -150), 90).AddComponent<Exampleclass3>();
        Box("bond", null, new Vector3(-420, 1, -150), new Vector3(1, 1, 4), "bond");
    }

    static GameObject Bullet(string name) {
        GameObject bullet = Host.Prefab(name);
        bullet.AddComponent<Rigidbody>();
        bullet.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
        return bullet;
    }

    /// <summary>A tank with its collider, its muzzle "cube", its hidden "blast" and its destruction, not yet enabled.</summary>
    static GameObject Unit(GameObject tank, GameObject bullet, bool enemy) {
        tank.AddComponent<BoxCollider>().size = new Vector3(3, 2, 5);
        tank.AddComponent<enmyAI>().enabled = false;
        Transform cube = Make("cube", tank.transform, tank.transform.position + new Vector3(0, 0.5f, 3.5f)).transform;
        Make("blast", tank.transform, tank.transform.position).SetActive(false);
        if (enemy) {
            enemymove e = tank.AddComponent<enemymove>();
            e.cube = cube; e.bullet = bullet; e.moveSpeed = 3; e.rotationSpeed = 2; e.maxDistance = 80; e.mindist = 20; e.delay = 4;
        } else {
            friendmove f = tank.AddComponent<friendmove>();
            f.cube = cube; f.bullet = bullet; f.moveSpeed = 3; f.rotationSpeed = 2; f.maxDistance = 80; f.mindist = 20; f.delay = 4;
        }
        return tank;
    }

    static GameObject Rotor(string name, Transform heli, Vector3 position) {
        GameObject rotor = Make(name, heli, position);
        TweenRotation spin = rotor.AddComponent<TweenRotation>();
        spin.to = new Vector3(0, 360, 0);
        spin.enabled = false;
        TweenRotation1 land = rotor.AddComponent<TweenRotation1>();
        land.from = new Vector3(0, 360, 0);
        land.enabled = false;
        return rotor;
    }

    static GameObject Traffic(string name, Vector3 position, float heading) {
        GameObject car = Make(name, null, position);
        car.transform.localEulerAngles = new Vector3(0, heading, 0);
        car.AddComponent<Animator>().SetFloat("speed", 1);
        return car;
    }
}
