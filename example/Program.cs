// The start: does the engine's part for the game's scripts. It loads the start menu, then reads one
// command a line and prints the game's state after each, until the input ends or the game quits.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

// Printed for any line that fits no case; the loop then reads on without printing the state.
const string Help = """
    commands:
      axis Horizontal|Vertical VALUE   hold an axis (-1 to 1; 0 lets go)
      mouse X Y                        move the mouse (the screen is 800 x 600)
      release Fire1|Fire2|Fire3        release a button
      press escape                     press a key
      click METHOD                     click a button: StartLevel, Options, ExitPress, NoPress, ExitGame, doquit, SkipLevel, MainMenu, Resume
      frames N                         run N frames of 0.02 s
    """;

// LoadScene only queues a registered name, and the Frame after it builds the scene at its end, so
// the first status shows the menu before any Start has run.
Scenes.Register();
SceneManager.LoadScene("Startmenu");
Engine.Frame();
Console.WriteLine(Status());
string line;
// Checked before each read, so a quitting command ends the loop right after its status; end of
// input ends it too.
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    // Empty entries are dropped, so extra spaces don't matter; each case needs its exact token
    // count, and "axis Horizontal" with no value falls to the help.
    switch (line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
    {
        case ["axis", ("Horizontal" or "Vertical") and var axis, var text] when float.TryParse(text, out var value):
            Input.SetAxis(axis, value);
            break;
        case ["mouse", var x, var y] when float.TryParse(x, out var mouseX) && float.TryParse(y, out var mouseY):
            Input.mousePosition = new Vector3(mouseX, mouseY, 0);
            break;
        case ["release", ("Fire1" or "Fire2" or "Fire3") and var button]:
            Input.ReleaseButton(button);
            break;
        case ["press", "escape"]:
            Input.PressKey("escape");
            break;
        case ["click", var method]:
            // The first enabled behaviour, in object and component order, whose own class declares
            // a public parameterless instance method of that name; DeclaredOnly leaves inherited
            // methods out.
            var target = Object.FindObjectsOfType<MonoBehaviour>()
                .Select(b => (behaviour: b, action: b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes)))
                .FirstOrDefault(t => t.behaviour.enabled && t.action != null);
            if (target.action == null)
            {
                Console.WriteLine($"no active behaviour in {SceneManager.activeScene} has {method}");
                continue;
            }
            // A button's click happens within a frame, so the frame runs on to its end.
            target.action.Invoke(target.behaviour, null);
            Engine.Frame();
            break;
        // Zero, negative or unparsable counts fail the guard and print the help.
        case ["frames", var text] when int.TryParse(text, out var count) && count > 0:
            for (int i = 0; i < count; i++) Engine.Frame();
            break;
        default:
            Console.WriteLine(Help);
            continue;
    }
    Console.WriteLine(Status());
}

// Each section appears only when its object exists, so a menu scene prints just the scene, time
// scale, cursor and sounds.
static string Status()
{
    var player = GameObject.Find("Player");
    var manager = GameManager.instance;
    var patientBar = Object.FindObjectsOfType<PatientenBar>().FirstOrDefault();
    var alarmBar = Object.FindObjectsOfType<TrasmitterBar>().FirstOrDefault();
    var camera = Camera.main;
    // Screen positions to aim the mouse at; the query is deferred, so the camera is used only when
    // the join below runs, which it doesn't for a null camera.
    var targets = Object.FindObjectsOfType<MonoBehaviour>().Where(b => b is Patient or Arzt or BeaconScript)
        .Select(b => (b.gameObject.name, at: camera.WorldToScreenPoint(b.transform.position))).Select(t => $"{t.name} {t.at.x:F0} {t.at.y:F0}");
    // For example "Patient 1 sound x2" for a source played twice.
    var sounds = Object.FindObjectsOfType<AudioSource>().Where(a => a.timesPlayed > 0).Select(a => $"{a.gameObject.name} x{a.timesPlayed}");
    return $"{SceneManager.activeScene} | timeScale {Time.timeScale} | cursor {(Cursor.visible ? "shown" : "hidden")}"
        + (player == null ? "" : $" | player {player.transform.position} facing {player.transform.forward}")
        + (manager == null ? "" : $" | strength {manager.infectionPower:F2} | alarm {manager.beaconamount:F2} from {manager.activebeacons} beacons"
            + $" | converted {manager.patientenkonvertiert}/{manager.maxpatienten} | speed {manager.moveSpeed}")
        + (patientBar == null ? "" : $" | bars {patientBar.blut.fillAmount:F2} {alarmBar.transmitting.fillAmount:F2}")
        + $" | sounds: {string.Join(", ", sounds)}"
        + (camera == null ? "" : $" | mouse over: {string.Join(", ", targets)}");
}
