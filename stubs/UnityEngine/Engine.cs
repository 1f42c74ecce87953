// Stand-in for the Unity engine: the frame loop, scenes, coroutines, time, input, stored settings
// and the application calls. Engine itself is not Unity's: it is the few calls through which the
// host that plays Unity's part registers scenes, runs frames and gives input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        private const float FrameTime = 1f / 60f;
        private const float FixedStep = 0.02f;
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static List<MonoBehaviour> waking;
        internal static bool makingPrefab;
        internal static string scene;
        private static string pendingLoad;
        private static AsyncOperation pendingAsync;
        internal static double clock;
        private static double fixedTime;
        private static int frameCount;
        internal static Touch[] touches = new Touch[0];
        private static Touch[] nextTouches = new Touch[0];
        internal static readonly HashSet<string> keys = new HashSet<string>();
        public static bool quit;

        public static void Register(string sceneName, Action build)
        {
            builders[sceneName] = build;
        }

        // A prefab: made outside the scene, so nothing wakes, finds, updates or hits it.
        public static GameObject Prefab(string name, params Type[] components)
        {
            makingPrefab = true;
            try
            {
                return new GameObject(name, components);
            }
            finally
            {
                makingPrefab = false;
            }
        }

        // Clears the world: every object, coroutine and scene, and every setting unless a relaunch
        // keeps them.
        public static void Reset(bool keepSettings = false)
        {
            foreach (GameObject go in objects.ToArray())
                Destroy(go);
            builders.Clear();
            coroutines.Clear();
            Physics.contacts.Clear();
            if (!keepSettings)
                PlayerPrefs.DeleteAll();
            // The fixed seed makes every run after Reset draw the same numbers, while Unity seeds
            // its generator differently on each start.
            Random.source = new System.Random(0);
            Time.timeScale = 1;
            AudioListener.volume = 1;
            scene = pendingLoad = null;
            pendingAsync = null;
            clock = fixedTime = 0;
            frameCount = 0;
            touches = nextTouches = new Touch[0];
            keys.Clear();
            quit = false;
        }

        public static void Load(string sceneName)
        {
            Action build = Builder(sceneName);
            foreach (GameObject go in objects.ToArray())
                if (!go.kept && !go.destroyed)
                    Destroy(go);
            scene = sceneName;
            BuildThenWake(build);
        }

        // Runs the frames that fill the given seconds of real time.
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !quit; i--)
                Frame();
        }

        // Touches the screen at a point for the next frame; a finger held at another point comes
        // first.
        public static void Touch(Vector2 position, Vector2? held = null)
        {
            nextTouches = new[] { new Touch { phase = TouchPhase.Began, position = position } };
            if (held != null)
                nextTouches = new[] { new Touch { phase = TouchPhase.Stationary, position = held.Value }, nextTouches[0] };
        }

        public static void HoldKey(string key, bool held)
        {
            if (held)
                keys.Add(key);
            else
                keys.Remove(key);
        }

        public static void Frame()
        {
            frameCount++;
            // Every frame lasts exactly 1/60 s before scaling, so deltaTime is 1/60 at timeScale 1
            // and 1/120 at 0.5. In Unity it follows the real time each frame took.
            Time.deltaTime = FrameTime * Time.timeScale;
            clock += Time.deltaTime;
            touches = nextTouches;
            nextTouches = new Touch[0];
            if (pendingAsync != null && pendingAsync.frame < frameCount)
                pendingAsync.progress = Math.Min(1, pendingAsync.progress + 0.5f);
            bool startedAny;
            do
            {
                startedAny = false;
                foreach (MonoBehaviour mb in behaviours.ToArray())
                    if (!mb.started && !mb.destroyed && mb.enabled)
                    {
                        mb.started = startedAny = true;
                        Call(mb, "Start");
                    }
            }
            while (startedAny);
            fixedTime += Time.deltaTime;
            float frameDelta = Time.deltaTime;
            while (fixedTime >= FixedStep - 1e-6)
            {
                fixedTime -= FixedStep;
                Time.deltaTime = FixedStep;
                ForEachRunning("FixedUpdate");
                Physics.Step(FixedStep);
            }
            Time.deltaTime = frameDelta;
            ForEachRunning("Update");
            foreach (Coroutine co in coroutines.ToArray())
                if (co.owner.destroyed)
                    coroutines.Remove(co);
                else if (co.frame < frameCount && clock >= co.resumeAt - 1e-6 && coroutines.Contains(co))
                    Advance(co);
            touches = new Touch[0];
            if (pendingAsync != null && pendingAsync.progress >= 1)
            {
                pendingLoad = pendingAsync.sceneName;
                pendingAsync = null;
            }
            if (pendingLoad != null)
            {
                string next = pendingLoad;
                pendingLoad = null;
                Load(next);
            }
        }

        private static void ForEachRunning(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && !mb.destroyed && mb.enabled)
                    Call(mb, message);
        }

        internal static void LoadAtEndOfFrame(string sceneName)
        {
            Builder(sceneName);
            pendingLoad = sceneName;
        }

        // An unknown scene name is an error.
        private static Action Builder(string sceneName)
        {
            if (!builders.TryGetValue(sceneName, out Action build))
                throw new ArgumentException("no scene named " + sceneName);
            return build;
        }

        internal static AsyncOperation LoadLater(string sceneName)
        {
            Builder(sceneName);
            return pendingAsync = new AsyncOperation { sceneName = sceneName, frame = frameCount };
        }

        // Calls a script's message method, if its class has one; exceptions pass as thrown.
        internal static void Call(Component target, string message, object argument = null)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return;
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                // Unity logs an exception thrown by a script message and goes on with the other
                // scripts; here it ends the frame and reaches the caller.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        // Wakes the behaviours made while building once all are built and wired.
        private static void BuildThenWake(Action build)
        {
            List<MonoBehaviour> outer = waking;
            var list = waking = new List<MonoBehaviour>();
            try
            {
                build();
            }
            finally
            {
                waking = outer;
            }
            foreach (MonoBehaviour mb in list)
                if (!mb.destroyed)
                    Call(mb, "Awake");
        }

        internal static void Added(Component c)
        {
            if (!c.gameObject.inScene || !(c is MonoBehaviour mb))
                return;
            behaviours.Add(mb);
            // Only Awake is sent here, never OnEnable, whereas Unity follows Awake with OnEnable
            // on each enabled script.
            if (waking != null)
                waking.Add(mb);
            else
                Call(mb, "Awake");
        }

        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = null;
            BuildThenWake(() =>
            {
                clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
                // Only the object's own components are copied, not its children, whereas Unity's
                // Instantiate copies the whole hierarchy.
                foreach (Component c in original.components)
                    if (!(c is Transform))
                    {
                        Component copy = c.Copy();
                        copy.gameObject = clone;
                        if (copy is MonoBehaviour mb)
                            mb.started = false;
                        clone.components.Add(copy);
                        Added(copy);
                    }
                foreach (Component copy in clone.components)
                    for (Type t = copy.GetType(); t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
                        foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            object value = field.GetValue(copy);
                            if (ReferenceEquals(value, original))
                                field.SetValue(copy, clone);
                            else if (value is Component own && ReferenceEquals(own.gameObject, original))
                                field.SetValue(copy, clone.components[original.components.IndexOf(own)]);
                        }
                clone.transform.position = position;
                clone.transform.rotation = rotation;
            });
            return clone;
        }

        internal static void Destroy(Object obj)
        {
            var go = obj as GameObject ?? ((Component)obj).gameObject;
            if (go.destroyed)
                return;
            // Destruction takes effect at once and sends no OnDestroy. In Unity, an object
            // destroyed with Object.Destroy lasts until the end of the frame and then gets
            // OnDestroy.
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour mb)
                    behaviours.Remove(mb);
            }
            foreach (Transform child in go.transform.children)
                Destroy(child.gameObject);
        }

        internal static void Keep(Transform t)
        {
            t.gameObject.kept = true;
            foreach (Transform child in t.children)
                Keep(child);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        // Runs a coroutine to its next yield and notes when it may go on: a wait counts scaled
        // seconds, anything else waits for the next frame.
        private static void Advance(Coroutine co)
        {
            if (!co.routine.MoveNext())
            {
                coroutines.Remove(co);
                return;
            }
            co.frame = frameCount;
            // Yielding another Coroutine waits just one frame here, whereas Unity waits until that
            // coroutine ends.
            co.resumeAt = clock + (co.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int frame;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum TouchPhase
    {
        Began,
        Stationary
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static Touch[] touches
        {
            get { return Engine.touches; }
        }

        public static bool GetKey(string name)
        {
            return Engine.keys.Contains(name);
        }
    }

    // Loads two frames after it is asked for, showing half its progress in between.
    public sealed class AsyncOperation
    {
        internal string sceneName;
        internal int frame;

        public float progress { get; internal set; }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            Engine.LoadAtEndOfFrame(name);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            return Engine.LoadLater(name);
        }

        public static void OpenURL(string url)
        {
            // Only prints the URL, where Unity would open it.
            Console.WriteLine("open: " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("quit");
            // Only sets the flag that Run and the host's loop check, and Frame still runs; Unity's
            // Application.Quit shuts the player down.
            Engine.quit = true;
        }
    }

    // Kept in memory only; a missing key reads 0.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public static int GetInt(string key)
        {
            // Every value is held as a float, so a large int can come back changed: 16777217 reads
            // back as 16777216. Unity stores ints exactly.
            return (int)GetFloat(key);
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static float GetFloat(string key)
        {
            return values.TryGetValue(key, out float value) ? value : 0;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
