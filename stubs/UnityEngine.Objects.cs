// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, Camera, Renderer, Material, textures, BoxCollider, AudioSource,
// AudioListener. Not the engine: nothing is drawn or heard; only the members the scripts call,
// plus the few a host needs to build a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string ownName;
        public virtual string name { get => ownName; set => ownName = value; }

        static bool Dead(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object o) => o is Object other ? this == other : o is null && Dead(this);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Destroys a GameObject (with its children) or a component at the end of the frame.</summary>
        public static void Destroy(Object obj) { if (obj) Scene.pendingDestroy.Add(obj); }

        /// <summary>A deep copy of a GameObject's hierarchy; references inside the copy point at the copy.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = source.Clone(null, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Value is MonoBehaviour mb) Remap(mb, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.activeInHierarchy) Scene.Awaken(copy);
            return original is Component oc ? map[oc] : copy;
        }

        static void Remap(MonoBehaviour mb, Dictionary<Object, Object> map)
        {
            for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(mb);
                    if (v is Object o && map.TryGetValue(o, out var n)) f.SetValue(mb, n);
                    else if (v is Object[] arr && arr.Any(e => e is not null && map.ContainsKey(e)))
                    {
                        var copy = (Object[])arr.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy[i] is not null && map.TryGetValue(copy[i], out var m)) copy[i] = m;
                        f.SetValue(mb, copy);
                    }
                }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        bool ownActive = true;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name) : this(name, null) { }
        public GameObject(string name, Transform parent)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (parent != null) transform.parent = parent;
            Scene.objects.Add(this);
        }

        public bool active { get => ownActive; set => ownActive = value; }
        public bool activeInHierarchy => ownActive && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        /// <summary>
        /// Only types named UnityEngine plus the given name in this assembly are found; any other
        /// name gives a null type and CreateInstance throws, while Unity also resolves script
        /// classes by name.
        /// </summary>
        public Component AddComponent(string className) => AddComponent(typeof(GameObject).Assembly.GetType("UnityEngine." + className));
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Scene.Register(c);
            return c;
        }

        public Renderer renderer => GetComponent<Renderer>();
        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();

        /// <summary>Calls the named method on every script of this object and its children.</summary>
        public void BroadcastMessage(string methodName)
        {
            // Only parameterless methods are called, and an object without the method is skipped
            // silently; Unity's default options log an error when nothing receives the message.
            foreach (var c in components.OfType<MonoBehaviour>().ToList())
                c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(c, null);
            foreach (var child in transform.children.ToList())
                if (child.gameObject.activeInHierarchy) child.gameObject.BroadcastMessage(methodName);
        }

        public static GameObject Find(string name) => Scene.Live().FirstOrDefault(g => g.name == name);
        /// <summary>
        /// A tag that is not defined gives null here, and an empty array below, unlike Unity, which
        /// throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Scene.Live().FirstOrDefault(g => g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Scene.Live().Where(g => g.tag == tag).ToArray();

        internal GameObject Clone(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name, parent) { tag = tag, layer = layer, ownActive = ownActive };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.CopyLocal(transform);
            foreach (var c in components)
            {
                if (c is Transform || c.destroyed) continue;
                var n = c.CloneFor(copy);
                copy.components.Add(n);
                Scene.Register(n);
                map[c] = n;
            }
            foreach (var child in transform.children) child.gameObject.Clone(copy.transform, map);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Renderer renderer => gameObject.renderer;
        public Animation animation => gameObject.animation;
        public AudioSource audio => gameObject.audio;
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public Component GetComponent(string type) => gameObject.GetComponent(type);

        internal virtual Component CloneFor(GameObject owner)
        {
            // MemberwiseClone copies every field, private and non-serialized ones included,
            // whereas Unity's Instantiate copies only serialized fields and leaves the rest at
            // their initial values.
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Scene.StartCoroutine(this, routine);
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => Scene.StartCoroutine(this, routine);
        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(this, null));

        internal override Component CloneFor(GameObject owner)
        {
            var c = (MonoBehaviour)base.CloneFor(owner);
            c.awoken = c.started = false;
            return c;
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                // Only the link changes: local position, rotation and scale stay, so the world
                // pose moves with the new parent, whereas Unity's parent setter keeps the world
                // pose.
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        internal void CopyLocal(Transform t) { localPosition = t.localPosition; localRotation = t.localRotation; localScale = t.localScale; }

        public Vector3 TransformPoint(Vector3 p)
        {
            var local = localPosition + localRotation * new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
            return parent is null ? local : parent.TransformPoint(local);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var inParent = parent is null ? p : parent.InverseTransformPoint(p);
            var v = localRotation.Inverse * (inParent - localPosition);
            return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
        }

        public Vector3 position
        {
            get => parent is null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent is null ? value : parent.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parent is null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent is null ? value : parent.rotation.Inverse * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        /// <summary>Moves in the object's own space (its rotation, not its scale), or in world space.</summary>
        public void Translate(float x, float y, float z, Space relativeTo = Space.Self) => Translate(new Vector3(x, y, z), relativeTo);
        public void Translate(Vector3 delta, Space relativeTo = Space.Self) =>
            position = position + (relativeTo == Space.Self ? rotation * delta : delta);
        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);

        /// <summary>Finds a descendant by a path of child names ("a/b"), active or not.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part && !c.gameObject.destroyed);
                if (t is null) return null;
            }
            return t;
        }
    }

    public class Texture : Object
    {
        public Texture(string name) { this.name = name; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(string name) : base(name) { }
    }

    public class Material
    {
        public Texture mainTexture;
        public Color color = new Color(1, 1, 1, 1);
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        internal override Component CloneFor(GameObject owner)
        {
            var r = (Renderer)base.CloneFor(owner);
            r.material = new Material { mainTexture = material.mainTexture, color = material.color, mainTextureOffset = material.mainTextureOffset };
            return r;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public Vector3 center;

        /// <summary>Distance along the ray to this box, or -1 when the ray misses it.</summary>
        internal float Intersect(Ray ray)
        {
            Vector3 o = transform.InverseTransformPoint(ray.origin);
            Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z };
            float[] lo = { center.x - size.x / 2, center.y - size.y / 2, center.z - size.z / 2 };
            float[] hi = { center.x + size.x / 2, center.y + size.y / 2, center.z + size.z / 2 };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-9f) { if (os[i] < Math.Min(lo[i], hi[i]) || os[i] > Math.Max(lo[i], hi[i])) return -1; continue; }
                float t1 = (lo[i] - os[i]) / ds[i], t2 = (hi[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            // A ray starting inside the box hits it at distance 0 here, while Unity's raycasts
            // don't detect colliders that contain the ray's origin.
            return near <= far && far >= 0 ? Math.Max(near, 0) : -1;
        }
    }

    public static class Physics
    {
        /// <summary>The nearest BoxCollider of an active object on the mask's layers along the ray.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
        {
            hit = default;
            float best = float.PositiveInfinity;
            // Only BoxColliders are tested, while Unity's Raycast checks every collider type.
            foreach (var box in Scene.Live().SelectMany(g => g.components.OfType<BoxCollider>()))
            {
                if (!box.enabled || box.destroyed || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
                float t = box.Intersect(ray);
                if (t >= 0 && t <= distance && t < best) { best = t; hit = new RaycastHit { transform = box.transform, distance = t }; }
            }
            return hit.transform is not null;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        /// <summary>
        /// Set once from Screen when the camera is made, so later Screen changes don't reach it,
        /// while Unity's aspect follows the screen until assigned.
        /// </summary>
        public float aspect = (float)Screen.width / Screen.height;
        float Tan => (float)Math.Tan(fieldOfView * Math.PI / 360);

        /// <summary>Viewport x and y run 0 to 1 across the screen; z is the depth in front of the camera.</summary>
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.rotation.Inverse * (p - transform.position);
            return new Vector3(0.5f + c.x / (c.z * Tan * aspect) / 2, 0.5f + c.y / (c.z * Tan) / 2, c.z);
        }

        public Ray ScreenPointToRay(Vector3 screen)
        {
            var d = new Vector3((screen.x / Screen.width * 2 - 1) * Tan * aspect, (screen.y / Screen.height * 2 - 1) * Tan, 1);
            return new Ray(transform.position, transform.rotation * d);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed and writable here; Unity's Screen reports the real display size and can't be
        /// assigned.
        /// </summary>
        public static int width = 960, height = 640;
    }

    public class AudioListener : Behaviour { }

    public class AudioSource : Behaviour
    {
        public float volume = 1, pitch = 1;
        public bool loop;
        /// <summary>The placeholder clip's length in seconds.</summary>
        public float clipLength = 0.5f;
        bool playing;
        float playTime;

        public bool isPlaying => playing;
        public void Play() { playing = true; playTime = 0; }
        public void Stop() { playing = false; }
        internal void Advance(float dt)
        {
            if (!playing || loop) return;
            // Pitch is ignored, so playback lasts clipLength seconds at any pitch, while Unity
            // plays faster at a higher pitch.
            playTime += dt;
            if (playTime >= clipLength) playing = false;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int startFrame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
