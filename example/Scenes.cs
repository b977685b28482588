// The scenes that the scripts load, laid out from the game's classes with the values a scene would set.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Maps each scene name to a builder; calling it again replaces the builders, and it must run
    /// before the first LoadScene, which ignores unknown names.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register("Startmenu", () =>
        {
            // AddComponent runs the new behaviour's Awake before the lines below fill its fields,
            // so the menu can see quitMenu and the buttons only from Start on.
            var menu = Add<StartMenu>("StartMenu");
            menu.quitMenu = Add<Canvas>("QuitMenu");
            menu.startText = Add<Button>("StartButton");
            menu.exitText = Add<Button>("ExitButton");
            Add<Quit>("Quit");
        });
        // The three levels share one builder and so are laid out the same.
        foreach (var level in new[] { "lvl_00", "lvl_01", "lvl_02" }) SceneManager.Register(level, Level);
        SceneManager.Register("GameOver", () => Add<clickende>("GameOver"));
        SceneManager.Register("GameOverGood", () =>
        {
            Add<click>("GameOverGood");
            var menu = Add<MenuScript>("Menu");
            menu.quitMenu = Add<Canvas>("QuitMenu");
            menu.startText = Add<Button>("StartButton");
            menu.exitText = Add<Button>("ExitButton");
            // At timeScale 1 a frame is 0.02 s, so an endtimer of 5 lasts 250 frames.
            Add<AutoStart>("AutoStart").endtimer = 5;
        });
        SceneManager.Register("credits", () => Add<Autostart2>("Credits").endtimer = 5);
    }

    /// <summary>The player starts at the origin; the camera looks down at it from behind.</summary>
    static void Level()
    {
        Add<GameManager>("GameManager").dehbewegung = 5;

        var player = new GameObject("Player") { tag = "Player" };
        var body = player.AddComponent<Rigidbody>();
        player.AddComponent<AudioSource>();
        player.AddComponent<Collider>();
        // Set after Movement's Awake has run, like every field assigned in this method.
        player.AddComponent<Movement>().player = body;
        player.AddComponent<LookAtMouse>();
        player.AddComponent<PlayerDeath>();

        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 30, -10);
        // The camera looks along (0, -30, 10): no turn about y and a tilt of asin(30 / 31.62),
        // about 71.6 degrees, down toward the origin.
        camera.transform.rotation = Quaternion.LookRotation(-camera.transform.position);

        AddPatient("Patient 1", new Vector3(-6, 0, 4));
        AddPatient("Patient 2", new Vector3(0, 0, 6));
        AddPatient("Patient 3", new Vector3(6, 0, 4));

        var doctor = new GameObject("Arzt") { tag = "Arzt" };
        doctor.transform.position = new Vector3(0, 0, -15);
        doctor.AddComponent<Collider>();
        doctor.AddComponent<Arzt>();

        foreach (var (name, x) in new[] { ("Beacon 1", -8f), ("Beacon 2", 8f) })
        {
            var beacon = new GameObject(name) { tag = "Beacon" };
            beacon.transform.position = new Vector3(x, 0, -6);
            beacon.AddComponent<Collider>();
            beacon.AddComponent<BeaconScript>();
        }

        var patientBar = Add<PatientenBar>("PatientenBar");
        patientBar.blut = Add<Image>("Blut");
        // Images start at 1, so each bar is emptied for the start of a level.
        patientBar.blut.fillAmount = 0;
        var alarmBar = Add<TrasmitterBar>("TrasmitterBar");
        alarmBar.transmitting = Add<Image>("Transmitting");
        alarmBar.transmitting.fillAmount = 0;

        var pause = Add<Pause>("Pause");
        pause.Canvas = new GameObject("PauseMenu");
        pause.Camera = new GameObject("PauseCamera");
    }

    /// <summary>Facing the player's start, a solid body inside a wider trigger; the first child is the infected look, the second carries the sound.</summary>
    static void AddPatient(string name, Vector3 position)
    {
        var patient = new GameObject(name);
        patient.transform.position = position;
        // Faces the origin: for Patient 2 at (0, 0, 6) the forward is (0, 0, -6), a turn of 180
        // degrees about y.
        patient.transform.rotation = Quaternion.LookRotation(-position);
        patient.AddComponent<Rigidbody>();
        patient.AddComponent<Collider>();
        // The solid collider keeps the default radius 0.5; against the player's 0.5, a body
        // contact needs centres closer than 1, and the trigger fires from closer than 3.5.
        var trigger = patient.AddComponent<Collider>();
        trigger.isTrigger = true;
        trigger.radius = 3;
        // These two lines must stay in this order: it sets which child is index 0 and which is 1.
        new GameObject(name + " look").transform.parent = patient.transform;
        Add<AudioSource>(name + " sound").transform.parent = patient.transform;
        patient.AddComponent<Patient>();
        patient.AddComponent<InfectedScript>();
    }

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
}
