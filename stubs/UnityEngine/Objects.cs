// A plain stand-in for the Unity engine's objects, components and assets (not Unity): only the
// members that the scripts in src/ call, plus what a host reads back. No rendering, sound output,
// collisions or editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        internal IEnumerable<Component> Components => components;

        // Awake is sent at once, as Unity does.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.Send(behaviour, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        Quaternion rotation_ = Quaternion.identity;

        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Quaternion rotation
        {
            get => rotation_;
            set => rotation_ = value.normalized;
        }

        public Vector3 eulerAngles => rotation_.eulerAngles;

        public void Rotate(Vector3 eulers) => rotation = rotation_ * Quaternion.Euler(eulers);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(routine);

        public static void print(object message) => Console.WriteLine(message);
    }

    public class Texture : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
        public Texture mainTexture => textures.TryGetValue("_MainTex", out Texture t) ? t : null;

        public void SetTexture(string name, Texture value) => textures[name] = value;
    }

    public class Renderer : Component
    {
        Material material_;

        /// <summary>
        /// A renderer starts disabled here, unlike Unity, where a new Renderer is enabled.
        /// </summary>
        public bool enabled { get; set; }

        public Material material
        {
            get => material_ ??= new Material { name = gameObject.name };
            set => material_ = value;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true once set, since no sound ever plays out, unlike Unity, where it
        /// turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = clip != null;
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }

    // A body of mass 1: a force changes the velocity, and each fixed step moves the transform by it.
    public class Rigidbody : Component
    {
        /// <summary>
        /// Gravity is never added to the velocity here, unlike Unity, where a Rigidbody falls under
        /// Physics.gravity by default.
        /// </summary>
        public Vector3 velocity { get; set; }

        public void AddForce(Vector3 force) => velocity += force * Engine.FixedStep;
    }

    public class Camera : Component
    {
        public float orthographicSize { get; set; } = 5f;

        public static Camera main => Engine.All<Camera>().FirstOrDefault();
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForFixedUpdate { }
    public class WaitForEndOfFrame { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditModeAttribute : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
