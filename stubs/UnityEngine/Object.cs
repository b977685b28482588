// A plain stand-in for the Unity engine (not Unity's code): objects, components and behaviours,
// with only the members that the game's scripts and its start call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.doomed.Add(obj);

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        /// <summary>The components of type T on active objects.</summary>
        public static T[] FindObjectsOfType<T>() =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

        /// <summary>As in the engine, a destroyed object compares equal to null.</summary>
        public static bool operator ==(Object a, Object b) =>
            ReferenceEquals(a, b) || (a is null ? b.destroyed : b is null && a.destroyed);

        public static bool operator !=(Object a, Object b) => !(a == b);
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal bool activeSelf = true, kept;
        internal readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeInHierarchy =>
            activeSelf && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.Call(behaviour, "Awake");
            return component;
        }

        /// <summary>The first active object of that name, or null.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the routine up to its first yield; the frame loop goes on with it.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
    }

    /// <summary>Counted in scaled time.</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
