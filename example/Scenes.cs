// The start's scenes: the objects of MainMenu, Selection and Scene1, named and tagged as the scripts
// find them and with every public field wired, as the Unity editor would hold them. No art: blank
// objects.
using System;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// The parent is any component, so a control or a transform both work. x, y and z are local, so
    /// they are offsets from the parent.
    /// </summary>
    static GameObject Obj(string name, Component parent = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// A hidden control fails OnScreen for itself and every child, so Buttons under a hidden panel
    /// are unreachable until the panel shows.
    /// </summary>
    static T Ui<T>(string name, Component parent, bool visible = true) where T : dfControl, new()
    {
        T control = Obj(name, parent).AddComponent<T>();
        control.IsVisible = visible;
        return control;
    }

    /// <summary>
    /// The buttons carry no scripts. Click sends OnClick upward, so scripts on the panels or the
    /// GUI root above them handle these clicks.
    /// </summary>
    static void Buttons(Component parent, params string[] names)
    {
        foreach (string name in names) Ui<dfButton>(name, parent);
    }

    public static void MainMenu()
    {
        Obj("SoundManager").AddComponent<AudioSource>();
        Transform root = Obj("GUI").transform;
        dfPanel menu = Ui<dfPanel>("MainMenuPanel", root);
        Buttons(menu, "PlayButton", "SettingsButton", "MoreGamesButton", "RateUsButton", "ExitButton");

        dfPanel select = Ui<dfPanel>("SelectMissionPanel", root, false);
        Buttons(select, "ButtonPlay");
        dfPanel levels = Ui<dfPanel>("LevelButtons", select);
        for (int i = 1; i <= 9; i++) Buttons(levels, "LevelButton" + i);
        // The nine level buttons sit under this panel, so their clicks reach LevelButtonEvents.
        LevelButtonEvents levelEvents = levels.gameObject.AddComponent<LevelButtonEvents>();
        levelEvents.loadingLabel = Ui<dfLabel>("LoadingLabel", select, false);
        levelEvents.loadingLabel.Text = "Loading...";
        levelEvents.percentageBar = Ui<dfProgressBar>("PercentageBar", select);

        dfPanel settings = Ui<dfPanel>("SettingsPanel", root, false);
        dfProgressBar volume = Ui<dfProgressBar>("VolumeSlider", settings);
        // Set before any script exists on the bar or above it, so this change from 0 to 1 reaches
        // no OnValueChanged handler.
        volume.Value = 1f;
        volume.gameObject.AddComponent<ProgressBarEvents>();

        dfPanel exit = Ui<dfPanel>("ExitPanel", root, false);
        Buttons(exit, "YesButton", "NoButton", "RateUsButton");
        QuitPanelEvents quit = exit.gameObject.AddComponent<QuitPanelEvents>();
        quit.MenuPanel = menu;
        quit.QuitPanel = exit;

        // On the GUI root, every menu button's click reaches both scripts. Both hold the same four
        // panels.
        MenuButtons buttons = root.gameObject.AddComponent<MenuButtons>();
        EscapeHandler escape = root.gameObject.AddComponent<EscapeHandler>();
        buttons.MainMenuPanel = escape.MainMenuPanel = menu;
        buttons.SelectMissionPanel = escape.SelectMissionPanel = select;
        buttons.SettingsPanel = escape.SettingsPanel = settings;
        buttons.ExitPanel = escape.ExitPanel = exit;
    }

    public static void Selection()
    {
        Obj("SoundManager").AddComponent<AudioSource>();
        // Nine Mission items sit in the coverflow; "slide MissionCoverflow n" picks one.
        dfCoverflow flow = Ui<dfCoverflow>("MissionCoverflow", Obj("GUI").transform);
        for (int i = 1; i <= 9; i++) Ui<dfTextureSprite>("Mission" + i, flow);
        // Playbutton is a child of the coverflow, so its click rises to ScrollScript and
        // SelectionPlay there.
        flow.gameObject.AddComponent<ScrollScript>().plyButton = Ui<dfButton>("Playbutton", flow);
        flow.gameObject.AddComponent<SelectionPlay>().scroll = flow;
    }

    public static void Scene1()
    {
        Obj("SoundManager").AddComponent<AudioSource>();
        GameObject manager = Obj("GameManager");
        MISSITIONMANAGER missions = manager.AddComponent<MISSITIONMANAGER>();
        TimeEvents time = manager.AddComponent<TimeEvents>();
        GunHanddle gun = manager.AddComponent<GunHanddle>();
        LevelPlayEvents play = manager.AddComponent<LevelPlayEvents>();
        Obj("Terrain", manager.transform).AddComponent<deattachparrents>();

        Transform gui = Obj("GUI", manager.transform).transform;
        play.briefPanel = Ui<dfPanel>("BriefPanel", gui);
        // No field points to this label; it carries the Brief tag instead.
        Ui<dfLabel>("BriefLabel", play.briefPanel).gameObject.tag = "Brief";
        Buttons(play.briefPanel, "Play2Button");

        // One hidden HUD panel is shared by the fields of three scripts.
        dfPanel hud = play.HUDPanel = missions.mainpanel = time.HUDPanel = Ui<dfPanel>("HUDPanel", gui, false);
        time.timeLabel = Ui<dfLabel>("TimeLabel", hud);
        time.clockSprite = Ui<dfTextureSprite>("ClockSprite", hud);
        missions.bulletNum = Ui<dfLabel>("BulletLabel", hud);
        missions.soldiersKilled = Ui<dfLabel>("KillLabel", hud);
        dfProgressBar health = Ui<dfProgressBar>("HealthBar", hud);
        Gamemanager healthEvents = health.gameObject.AddComponent<Gamemanager>();
        healthEvents.healthBar = health;
        healthEvents.heartSprite = Ui<dfTextureSprite>("HeartSprite", hud);
        dfProgressBar heliHealth = Ui<dfProgressBar>("HeliHealthBar", hud);
        heliHealth.gameObject.AddComponent<ManagerForHeli>().hBar = heliHealth;
        dfPanel controls = Ui<dfPanel>("Controls", hud);
        // Fire and Zoom clicks rise to FireEvents on Controls, which holds the GunHanddle built
        // above.
        Buttons(controls, "Fire", "Zoom");
        controls.gameObject.AddComponent<FireEvents>().gunHandle = gun;
        PauseButtonEvents pause = Ui<dfButton>("PauseButton", hud).gameObject.AddComponent<PauseButtonEvents>();

        // MenuButton and RestartButton here repeat names in PassedPanel, so a click picks
        // whichever panel is showing first in scene order.
        dfPanel pausePanel = pause.pausePanel = Ui<dfPanel>("PausePanel", gui, false);
        pause.HUDPanel = hud;
        Buttons(pausePanel, "MenuButton", "ResumeButton", "RestartButton", "ButtonPlay");
        PausePanelEvents pauseEvents = pausePanel.gameObject.AddComponent<PausePanelEvents>();
        pauseEvents.pausePanel = pausePanel;
        pauseEvents.HUDPanel = hud;
        pauseEvents.health = health;

        dfPanel passed = missions.PassedPanel = Ui<dfPanel>("PassedPanel", gui, false);
        missions.menuButton = Ui<dfButton>("MenuButton", passed);
        missions.restartButton = Ui<dfButton>("RestartButton", passed);
        missions.nextButton = Ui<dfButton>("NextButton", passed);
        passed.gameObject.AddComponent<PassedPanelEvents>().health = health;

        dfPanel failed = missions.FailedPanel = time.FailedPanel = Ui<dfPanel>("FailedPanel", gui, false);
        Buttons(failed, "Menu1Button", "RestartButton");
        failed.gameObject.AddComponent<FailedPanelEvents>().health = health;

        // The player stands 20 back from the origin. Its camera, 1.6 above it and tagged
        // MainCamera, is what Camera.main finds, and GunHanddle shoots from it.
        GameObject player = missions.player = Obj("Player", null, 0, 0, -20);
        player.tag = "Player";
        GameObject view = Obj("MainCamera", player.transform, 0, 1.6f, 0);
        view.tag = "MainCamera";
        view.AddComponent<Camera>();
        missions.playerpositions = new[] { Obj("PlayerPosition", null, 0, 10, 0) };

        gun.bullet = PlayerBullet();
        // A single gunfire prefab is shared as the bullet of every soldier.
        GameObject fire = Gunfire();
        // Level 1 has two soldiers, the second running TestingEnemy. In level 3 the first soldier
        // is named commander.
        missions.enemieslevel1 = new[] { Soldier(1, 1, "idel", fire), Soldier(1, 2, "TestingEnemy", fire) };
        missions.enemieslevel2 = Soldiers(2, 2, "idel", fire);
        missions.enemieslevel3 = new[] { Soldier(3, 1, "petrol", fire, "commander"), Soldier(3, 2, "petrol", fire), Soldier(3, 3, "petrol", fire) };
        missions.enemieslevel4 = new[] { Soldier(4, 1, "petrol", fire), Soldier(4, 2, "relaxedpetrol", fire) };
        missions.enemieslevel5 = Soldiers(5, 3, "holdingcaptive", fire);
        missions.enemieslevel6 = Soldiers(6, 2, "EnemyAi", fire);
        missions.enemieslevel7 = Soldiers(7, 3, "idel", fire);
        missions.enemieslevel8 = Soldiers(8, 4, "changeingposition", fire);
        missions.enemieslevel9 = Soldiers(9, 2, "idel", fire);
        missions.enemieslevel10 = Soldiers(10, 1, "idel", fire);

        // With its box disabled, physics skips the truck, so bullets pass through it until
        // something enables the box.
        GameObject truck = Obj("Truck", null, -20, 0, 45);
        truck.tag = "Truck";
        truck.AddComponent<Hit_Body1>().enabled = false;
        BoxCollider truckBox = truck.AddComponent<BoxCollider>();
        truckBox.enabled = false;
        truckBox.center = new Vector3(0, 1.5f, 0);
        // The box spans y 0 to 3 around a center 1.5 up, and is 3 wide and 6 long.
        truckBox.size = new Vector3(3, 3, 6);

        GameObject helicopter = missions.level9helicopter = Obj("Helicopter", null, 0, 15, 70);
        for (int i = 1; i <= 4; i++)
        {
            // Troopers sit at x -4.5, -1.5, 1.5 and 4.5, and at y 1 in world space.
            GameObject trooper = Obj("Paratrooper" + i, helicopter.transform, i * 3 - 7.5f, -14, 0);
            trooper.AddComponent<Animation>();
            trooper.AddComponent<BoxCollider>().size = new Vector3(0.6f, 1.6f, 0.6f);
            trooper.AddComponent<Hit_Body1>();
        }
        // While inactive, the helicopter and its troopers are missing from Engine.Objects and from
        // physics. Their scripts wait to wake until it is activated.
        helicopter.SetActive(false);
    }

    static GameObject[] Soldiers(int level, int count, string kind, GameObject fire)
    {
        var soldiers = new GameObject[count];
        // Indices run from 1, so three soldiers are numbered 1, 2 and 3.
        for (int i = 0; i < count; i++) soldiers[i] = Soldier(level, i + 1, kind, fire);
        return soldiers;
    }

    /// <summary>A soldier under a root of its own that also holds its hiding point and three patrol
    /// points. kind is a NWEEMENYAI status, or EnemyAi, or TestingEnemy.</summary>
    static GameObject Soldier(int level, int index, string kind, GameObject fire, string name = null)
    {
        // Groups sit 10 apart on x at z 50: index 1 at x 0, 2 at 10, 3 at 20. Soldiers of
        // different levels with the same index share a position.
        GameObject group = Obj($"Level{level}Group{index}", null, (index - 1) * 10, 0, 50);
        GameObject hiding = Obj("hidingpoint", group.transform, 0, 0, 6);
        // Relative to the group: patrol points 4 left, 4 right and 4 back; the hiding point 6
        // forward.
        GameObject[] points = { Obj("Point1", group.transform, -4, 0, 0), Obj("Point2", group.transform, 4, 0, 0), Obj("Point3", group.transform, 0, 0, -4) };
        GameObject soldier = Obj(name ?? $"Level{level}Soldier{index}", group.transform);
        soldier.AddComponent<Animation>();
        BoxCollider box = soldier.AddComponent<BoxCollider>();
        // The box spans y from -0.04 to 1.58, so aim targets a point 0.77 up.
        box.center = new Vector3(0.11f, 0.77f, 0.02f);
        box.size = new Vector3(0.52f, 1.62f, 0.36f);
        soldier.AddComponent<NavMeshAgent>();
        soldier.AddComponent<Hit_Body1>();
        // The muzzle is a child at no offset, so it starts at the aim point, 1.4 up and 0.3
        // forward.
        GameObject aim = Obj("FiringPositionMain", soldier.transform, 0, 1.4f, 0.3f);
        GameObject muzzle = Obj("FiringPosition", aim.transform);
        if (kind == "TestingEnemy")
            soldier.AddComponent<TestingEnemy>();
        else if (kind == "EnemyAi")
        {
            EnemyAi ai = soldier.AddComponent<EnemyAi>();
            ai.petrolpoints = points;
            ai.firingpositionmain = aim;
            ai.firingposition = muzzle;
            ai.bullet = fire;
            ai.firingrate = 2f;
            ai.accuracy = 2f;
        }
        else
        {
            NWEEMENYAI ai = soldier.AddComponent<NWEEMENYAI>();
            // Enum.Parse is case-sensitive and throws on an unknown name, so kind must be spelled
            // as a Status member.
            ai.cruttentStatus = Enum.Parse<NWEEMENYAI.Status>(kind);
            ai.targettag = "Player";
            ai.petrolpoints = points;
            ai.hidingpoint = hiding;
            ai.standwhilepetroltime = 3f;
            ai.firingpositionmain = aim;
            ai.firingposition = muzzle;
            ai.bullet = fire;
            ai.accuracy = 2f;
        }
        return soldier;
    }

    /// <summary>The player's bullet prefab: a mesh child first, then the bullet camera.</summary>
    static GameObject PlayerBullet()
    {
        GameObject bullet = Obj("PlayerBullet");
        // Hit_Body1 counts only colliders whose object has a Bullet component.
        bullet.tag = "Bullet";
        bullet.AddComponent<Rigidbody>();
        Bullet script = bullet.AddComponent<Bullet>();
        // Fast enough to cross the range in one physics step, so the shot and its kill count in one frame.
        script.force = 500000f;
        Obj("BulletMesh", bullet.transform);
        script.camera = Obj("BulletCamera", bullet.transform, 0, 0.5f, -2);
        script.camera.AddComponent<Camera>();
        script.camera.AddComponent<actioncamera>();
        script.camera.AddComponent<bulletcamrotate>();
        // Asset marks only children attached at the time of the call, so it comes after the mesh
        // and camera are added.
        Engine.Asset(bullet);
        return bullet;
    }

    /// <summary>The soldiers' gunfire effect prefab: particles, a flash and a shot sound.</summary>
    static GameObject Gunfire()
    {
        GameObject fire = Obj("GunFire");
        fire.AddComponent<ParticleSystem>().duration = 0.5f;
        fire.AddComponent<Light>().enabled = false;
        // At pitch 1 the shot sound reports playing for 0.6 seconds, just past the 0.5-second
        // particles.
        fire.AddComponent<AudioSource>().clip = new AudioClip { length = 0.6f };
        fire.AddComponent<Particle_Control_CS>();
        Engine.Asset(fire);
        return fire;
    }
}
