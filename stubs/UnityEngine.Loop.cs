// Stand-in for the Unity engine's run time: the frame loop that the host drives (Awake, Start,
// Update, coroutines, clips and sounds advancing, destruction, level loading), Time, Input,
// Application, PlayerPrefs and Animation. Not the engine: only the members the scripts call,
// plus the few a host needs to drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The scene and its frame loop, driven by the host.</summary>
    public static class Scene
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int frame { get; private set; }
        /// <summary>Set by Application.LoadLevel; the host builds the scene anew.</summary>
        public static bool loadRequested;
        public static bool quitRequested => Application.quitRequested;

        /// <summary>Every object of the scene, active or not.</summary>
        public static IEnumerable<GameObject> Objects => objects.Where(g => !g.destroyed);
        internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed && g.activeInHierarchy);

        internal static void Register(Component c) { if (c is MonoBehaviour mb) scripts.Add(mb); }

        /// <summary>Empties the scene, before the host builds it again.</summary>
        public static void Clear()
        {
            foreach (var g in objects) g.destroyed = true;
            objects.Clear(); scripts.Clear(); coroutines.Clear(); pendingDestroy.Clear();
            loadRequested = Application.quitRequested = false;
            Time.timeScale = 1;
        }

        internal static void Awaken(GameObject root)
        {
            foreach (var mb in scripts.ToList())
                if (!mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy && (root is null || IsUnder(mb.transform, root.transform)))
                {
                    mb.awoken = true;
                    Call(mb, "Awake");
                }
        }

        static bool IsUnder(Transform t, Transform root) { for (; t != null; t = t.parent) if (t == root) return true; return false; }

        static void Call(MonoBehaviour mb, string name)
        {
            var key = (mb.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
            {
                m = null;
                for (Type t = mb.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = m;
            }
            m?.Invoke(mb, null);
        }

        static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;

        /// <summary>One frame of the given length in seconds, scaled by Time.timeScale.</summary>
        public static void Step(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Awaken(null);
            foreach (var mb in scripts.ToList())
                if (Runs(mb) && !mb.started) { mb.started = true; Call(mb, "Start"); }
            foreach (var mb in scripts.ToList())
                if (Runs(mb) && mb.started) Call(mb, "Update");
            foreach (var co in coroutines.ToList())
            {
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
                if (co.startFrame < frame && Time.time >= co.resumeAt - 1e-6) Resume(co);
            }
            foreach (var g in Live().ToList())
                foreach (var c in g.components)
                {
                    if (c is Animation a && a.enabled) a.Advance(Time.deltaTime);
                    if (c is AudioSource s) s.Advance(seconds);
                }
            foreach (var o in pendingDestroy.ToList()) DestroyNow(o);
            pendingDestroy.Clear();
        }

        static void DestroyNow(Object o)
        {
            if (o is GameObject g)
            {
                foreach (var child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
                g.transform.parent = null;
                objects.Remove(g);
                scripts.RemoveAll(s => s.gameObject == g);
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour mb) scripts.Remove(mb);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine, startFrame = frame };
            coroutines.Add(co);
            Resume(co);
            return co;
        }

        static void Resume(Coroutine co)
        {
            if (!co.routine.MoveNext()) { coroutines.Remove(co); return; }
            co.startFrame = frame;
            // Only WaitForSeconds delays here. Any other yielded value, a nested coroutine
            // included, resumes next frame, while Unity waits for a yielded coroutine to finish.
            co.resumeAt = Time.time + (co.routine.Current is WaitForSeconds w ? w.seconds : 0);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static double time;
    }

    public struct Touch
    {
        public Vector2 position;
    }

    /// <summary>Touches and the mouse, fed by the host.</summary>
    public static class Input
    {
        public static Vector2[] touches = new Vector2[0];
        public static bool mouseDown;
        public static Vector3 mousePosition;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => new Touch { position = touches[index] };
        /// <summary>
        /// Only button 0 can be down in this stub; Unity also reports the other buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseDown;
    }

    public static class Application
    {
        /// <summary>
        /// Always iPhone in this stub, whatever the machine.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.IPhonePlayer;
        internal static bool quitRequested;
        /// <summary>
        /// Always 0 in this stub, unlike Unity, which gives the index of the loaded level.
        /// </summary>
        public static int loadedLevel => 0;
        public static void Quit() { quitRequested = true; }
        /// <summary>Asks the host to build the scene anew after this frame.</summary>
        public static void LoadLevel(int index) { Scene.loadRequested = true; }
    }

    /// <summary>Integer settings kept in a plain text file of key=value lines.</summary>
    public static class PlayerPrefs
    {
        static string file = "playerprefs.txt";
        static Dictionary<string, int> values;

        /// <summary>The file the settings are kept in; set by the host before a run.</summary>
        public static string path
        {
            get => file;
            set { file = value; values = null; }
        }

        static Dictionary<string, int> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, int>();
            if (File.Exists(file))
                foreach (var line in File.ReadAllLines(file))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) values[line.Substring(0, eq)] = v;
                }
            return values;
        }

        public static int GetInt(string key) => Values().TryGetValue(key, out int v) ? v : 0;

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            // Writes the file at once on every SetInt, whereas Unity keeps changes in memory until
            // PlayerPrefs.Save or quitting.
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class AnimationState
    {
        public int layer;
        public WrapMode wrapMode;
        public AnimationBlendMode blendMode;
        public float speed = 1, weight = 1, time, length = 1;
        public bool enabled;
        public float normalizedTime { get => time / length; set => time = value * length; }
        /// <summary>
        /// Does nothing in this stub; in Unity it limits the state to that transform's hierarchy.
        /// </summary>
        public void AddMixingTransform(Transform mix) { }
    }

    /// <summary>Clips are blank placeholders with a plain length; a playing state advances with time.</summary>
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string defaultClip;

        /// <summary>Adds a placeholder clip of the given length; the first one is the default.</summary>
        public void AddClip(string name, float length)
        {
            states[name] = new AnimationState { length = length };
            defaultClip ??= name;
        }

        /// <summary>
        /// A missing name throws here; Unity returns null.
        /// </summary>
        public AnimationState this[string name] => states[name];

        public void Play() => Play(defaultClip);
        public void Play(string name) => Play(name, PlayMode.StopSameLayer);
        public void Play(string name, PlayMode mode)
        {
            // Playing a clip that was never added throws here, where Unity logs an error and
            // returns false.
            var s = states[name];
            foreach (var other in states.Values)
                if (other != s && (mode == PlayMode.StopAll || other.layer == s.layer)) Rewind(other);
            s.enabled = true;
            s.weight = 1;
        }
        /// <summary>
        /// Ignores fadeLength and switches at once, with no blend as Unity would do.
        /// </summary>
        public void CrossFade(string name, float fadeLength) => Play(name);
        public void Stop() { foreach (var s in states.Values) Rewind(s); }
        public void Stop(string name) => Rewind(states[name]);
        static void Rewind(AnimationState s) { s.enabled = false; s.time = 0; }

        internal void Advance(float dt)
        {
            foreach (var s in states.Values)
            {
                if (!s.enabled) continue;
                s.time += dt * s.speed;
                if (s.time < s.length) continue;
                // PingPong, and any mode besides Loop and ClampForever, stops and rewinds at the
                // clip end; Unity plays PingPong back and forth.
                if (s.wrapMode == WrapMode.Loop) s.time %= s.length;
                else if (s.wrapMode == WrapMode.ClampForever) s.time = s.length;
                else Rewind(s);
            }
        }

        internal override Component CloneFor(GameObject owner)
        {
            var a = (Animation)base.CloneFor(owner);
            a.states = states.ToDictionary(p => p.Key, p => new AnimationState { layer = p.Value.layer, wrapMode = p.Value.wrapMode,
                blendMode = p.Value.blendMode, speed = p.Value.speed, weight = p.Value.weight, time = p.Value.time, length = p.Value.length, enabled = p.Value.enabled });
            return a;
        }
    }

}
