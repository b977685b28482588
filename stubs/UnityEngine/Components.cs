// A plain stand-in for the Unity engine (not Unity's code): the components that the game's scripts use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        Transform parentTransform;
        internal readonly List<Transform> children = new();

        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];

        /// <summary>Moves in the object's own space.</summary>
        public void Translate(Vector3 translation) => position += rotation * translation;
    }

    /// <summary>A plain push: AddForce moves the body at once, with no lasting velocity.</summary>
    public class Rigidbody : Component
    {
        public float mass = 1;
        public void AddForce(Vector3 force) => transform.position += force * (Time.deltaTime * Time.deltaTime / mass);
    }

    /// <summary>A sphere around its object's position.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Collision
    {
        internal Collision(GameObject other) => gameObject = other;
        public GameObject gameObject { get; }
    }

    /// <summary>Plays no sound; it counts how often it was asked to.</summary>
    public class AudioSource : Behaviour
    {
        public int timesPlayed;
        public void Play() => timesPlayed++;
    }

    /// <summary>A perspective camera on a screen of 800 by 600 pixels.</summary>
    public class Camera : Behaviour
    {
        const float Width = 800, Height = 600;

        // A pixel's size at a distance of 1, for a vertical field of view of 60 degrees.
        static readonly float pixel = MathF.Tan(60 * MathF.PI / 360) / (Height / 2);

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera");

        public Ray ScreenPointToRay(Vector3 position) =>
            new(transform.position, transform.rotation * new Vector3((position.x - Width / 2) * pixel, (position.y - Height / 2) * pixel, 1));

        /// <summary>Screen pixels, and in z the distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(Width / 2 + local.x / local.z / pixel, Height / 2 + local.y / local.z / pixel, local.z);
        }
    }

    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour { }

    public class Image : Behaviour
    {
        float fill = 1;

        /// <summary>Kept within 0..1.</summary>
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }
}

// Named in the scripts' usings only.
namespace UnityEngine.AI { }
