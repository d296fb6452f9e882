// A plain stand-in for what the Unity engine itself plays (not Unity): the scene's objects, the
// frame loop, messages found by name, coroutines, time and input. Engine is the host's handle on
// it; the other classes carry the members that the scripts in src/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer = 13, Android = 11 }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
    }

    public static class Input
    {
        internal static int buttonDown = -1;
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 acceleration { get; set; }

        public static bool GetMouseButtonDown(int button) => button == buttonDown;
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

        // For a host: the axis keeps this value until it is set again.
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
    }

    public static class Engine
    {
        public const float FixedStep = 0.02f;

        // The scene's objects in creation order.
        public static readonly List<GameObject> objects = new List<GameObject>();

        class Routine
        {
            public IEnumerator body;
            public object wait;
            public int frame, fixedStep;
            public double until;
        }

        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static int frame, fixedSteps;
        static double clock, fixedClock;
        static GameObject mouseDown, mouseDrag, mouseUp;

        // An empty scene at time 0, with input and settings as at launch.
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            frame = fixedSteps = 0;
            clock = fixedClock = 0;
            Time.deltaTime = 0f;
            Input.buttonDown = -1;
            Input.axes.Clear();
            Input.acceleration = default;
            Application.targetFrameRate = -1;
            Application.platform = RuntimePlatform.LinuxPlayer;
            Screen.width = 1080;
            Screen.height = 1920;
            mouseDown = mouseDrag = mouseUp = null;
        }

        public static GameObject Find(string name) => objects.Find(o => o.name == name);

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        // A left click: a press frame, then a release frame over the same object.
        public static void Click(GameObject target) => Drag(target, 0);

        // A press on the object, held for the given frames, then released over it.
        public static void Drag(GameObject target, int frames)
        {
            Input.buttonDown = 0;
            mouseDown = target;
            Frame();
            for (int i = 0; i < frames; i++)
            {
                mouseDrag = target;
                Frame();
            }
            mouseUp = target;
            Frame();
        }

        // A press of a mouse button over no object, for one frame.
        public static void Press(int button)
        {
            Input.buttonDown = button;
            Frame();
        }

        // One frame, in Unity's order: Start, fixed steps, mouse messages, Update, coroutines, end of frame.
        public static void Frame()
        {
            frame++;
            double length = 1.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);

            foreach (MonoBehaviour behaviour in All<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }

            for (fixedClock += length; fixedClock >= FixedStep; fixedClock -= FixedStep)
            {
                Time.deltaTime = FixedStep;
                Broadcast("FixedUpdate");
                foreach (Rigidbody body in All<Rigidbody>())
                    body.transform.position += body.velocity * FixedStep;
                fixedSteps++;
                Resume(r => r.wait is WaitForFixedUpdate && r.fixedStep < fixedSteps);
            }

            clock += length;
            Time.deltaTime = (float)length;

            SendAll(mouseDown, "OnMouseDown");
            SendAll(mouseDrag, "OnMouseDrag");
            SendAll(mouseUp, "OnMouseUpAsButton");

            Broadcast("Update");
            Resume(r => r.frame < frame && (r.wait is WaitForSeconds
                ? clock >= r.until
                : !(r.wait is WaitForFixedUpdate || r.wait is WaitForEndOfFrame)));
            Resume(r => r.wait is WaitForEndOfFrame);

            Input.buttonDown = -1;
            mouseDown = mouseDrag = mouseUp = null;
        }

        internal static List<T> All<T>() => objects.ToList().SelectMany(o => o.Components).OfType<T>().ToList();

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour behaviour in All<MonoBehaviour>().Where(b => b.started))
                Send(behaviour, message);
        }

        static void SendAll(GameObject target, string message)
        {
            if (target == null) return;
            foreach (MonoBehaviour behaviour in target.Components.OfType<MonoBehaviour>().ToList())
                Send(behaviour, message);
        }

        // Finds the message by name whatever its access, as Unity does; an exception is logged and the frame goes on.
        internal static void Send(MonoBehaviour behaviour, string message)
        {
            (Type, string) key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
                messages[key] = method = key.Item1.GetMethod(message,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            try
            {
                method?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        internal static void StartCoroutine(IEnumerator body) => Step(new Routine { body = body });

        static void Step(Routine routine)
        {
            routines.Remove(routine);
            try
            {
                if (!routine.body.MoveNext()) return;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return;
            }
            routine.wait = routine.body.Current;
            routine.frame = frame;
            routine.fixedStep = fixedSteps;
            routine.until = clock + ((routine.wait as WaitForSeconds)?.seconds ?? 0f);
            routines.Add(routine);
        }

        static void Resume(Predicate<Routine> ready)
        {
            foreach (Routine routine in routines.FindAll(ready)) Step(routine);
        }
    }
}
