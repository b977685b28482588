// A plain stand-in for the Unity engine (not Unity's code): the frame loop, contacts, time, input and
// scene loading. The start and the tests drive it: they register scenes, set input and run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new();
        internal static readonly List<Object> doomed = new();
        static readonly List<Routine> routines = new();
        static HashSet<(Collider, Collider)> touching = new();

        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float wait;
        }

        /// <summary>Runs one frame: Start, then FixedUpdate and contacts unless paused, Update, coroutines,
        /// and at its end the destroys and a requested scene load.</summary>
        public static void Frame()
        {
            Input.NextFrame();
            foreach (var behaviour in Live())
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            if (Time.timeScale > 0)
            {
                foreach (var behaviour in Live()) Call(behaviour, "FixedUpdate");
                Contacts();
            }
            foreach (var behaviour in Live()) Call(behaviour, "Update");
            // Routines end here only when their owner is destroyed; in Unity, deactivating the
            // owner's GameObject also stops them.
            foreach (var routine in routines.ToArray())
                if (routine.owner.destroyed || (routine.wait -= Time.deltaTime) <= 0 && !Advance(routine))
                    routines.Remove(routine);
            Flush();
            SceneManager.LoadPending();
        }

        /// <summary>A fresh engine: no objects, timeScale 1, no input.</summary>
        public static void Reset()
        {
            foreach (var gameObject in objects.ToArray()) Kill(gameObject);
            doomed.Clear();
            routines.Clear();
            touching.Clear();
            SceneManager.Clear();
            Time.timeScale = 1;
            Input.Clear();
            Cursor.visible = true;
            Application.quitRequested = false;
        }

        static MonoBehaviour[] Live() => Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToArray();

        /// <summary>Calls the method that the behaviour declares under that name, private as it may be.</summary>
        internal static void Call(MonoBehaviour behaviour, string message, object argument = null)
        {
            // This stub sends no message to a disabled behaviour, contact messages included; Unity
            // still delivers collision and trigger messages to disabled MonoBehaviours.
            if (!behaviour.enabled || behaviour.destroyed || !behaviour.gameObject.activeInHierarchy) return;
            var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(behaviour, argument == null ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                // The engine logs a script's exception and goes on with the frame.
                Console.Error.WriteLine(e.InnerException);
            }
        }

        static void Send(GameObject target, string message, object argument)
        {
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToArray()) Call(behaviour, message, argument);
        }

        /// <summary>Two colliders of different objects touch while their centres are closer than their radii together.</summary>
        static void Contacts()
        {
            // Unlike Unity, this stub needs no Rigidbody on either object for contacts, and it
            // sends no OnTriggerStay, OnTriggerExit or OnCollisionExit.
            var colliders = Object.FindObjectsOfType<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy
                        || Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
                    now.Add((a, b));
                    bool begins = !touching.Contains((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        if (!begins) continue;
                        Send(a.gameObject, "OnTriggerEnter", b);
                        Send(b.gameObject, "OnTriggerEnter", a);
                    }
                    else
                    {
                        string message = begins ? "OnCollisionEnter" : "OnCollisionStay";
                        Send(a.gameObject, message, new Collision(b.gameObject));
                        Send(b.gameObject, message, new Collision(a.gameObject));
                    }
                }
            touching = now;
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps };
            if (Advance(routine)) routines.Add(routine);
        }

        static bool Advance(Routine routine)
        {
            if (!routine.steps.MoveNext()) return false;
            routine.wait = routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0;
            return true;
        }

        internal static void Flush()
        {
            foreach (var obj in doomed.ToArray()) Kill(obj);
            doomed.Clear();
        }

        /// <summary>Destroys at once; a GameObject takes its components and children with it.</summary>
        internal static void Kill(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component component) component.gameObject.components.Remove(component);
            if (obj is not GameObject gameObject) return;
            objects.Remove(gameObject);
            foreach (var part in gameObject.components) part.destroyed = true;
            foreach (var child in gameObject.transform.children.ToArray()) Kill(child.gameObject);
        }
    }

    /// <summary>
    /// Unlike Unity, where deltaTime in Update follows the real frame time, this stub has one fixed
    /// frame length.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>One fixed step of 0.02 s, scaled.</summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    /// <summary>A released button or a pressed key counts for the next frame only.</summary>
    public static class Input
    {
        static readonly Dictionary<string, float> axes = new();
        static HashSet<string> released = new(), pressed = new(), releasedNext = new(), pressedNext = new();

        public static Vector3 mousePosition { get; set; }

        /// <summary>
        /// Returns the set value at once, while Unity smooths keyboard axes over several frames.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButtonUp(string buttonName) => released.Contains(buttonName);
        public static bool GetKeyDown(string name) => pressed.Contains(name);

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void ReleaseButton(string buttonName) => releasedNext.Add(buttonName);
        public static void PressKey(string name) => pressedNext.Add(name);

        internal static void NextFrame()
        {
            (released, releasedNext) = (releasedNext, new HashSet<string>());
            (pressed, pressedNext) = (pressedNext, new HashSet<string>());
        }

        internal static void Clear()
        {
            axes.Clear();
            released.Clear();
            pressed.Clear();
            releasedNext.Clear();
            pressedNext.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Application
    {
        public static bool quitRequested { get; internal set; }
        /// <summary>
        /// Only sets a flag that the start's loop reads; Unity's Quit ends a built player.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new();
        static string requested;

        public static string activeScene { get; private set; }

        /// <summary>The start registers each scene under the exact name that the scripts load.</summary>
        public static void Register(string sceneName, Action build) => scenes[sceneName] = build;

        /// <summary>Loads at the end of the frame; a name with no scene changes nothing.</summary>
        public static void LoadScene(string sceneName)
        {
            if (scenes.ContainsKey(sceneName)) requested = sceneName;
            else Console.Error.WriteLine($"Scene '{sceneName}' couldn't be loaded because it has not been registered.");
        }

        internal static void LoadPending()
        {
            if (requested == null) return;
            activeScene = requested;
            requested = null;
            foreach (var root in Engine.objects.Where(g => !g.kept && g.transform.parent is null).ToArray()) Engine.Kill(root);
            scenes[activeScene]();
            Engine.Flush();
        }

        internal static void Clear() => activeScene = requested = null;
    }
}
