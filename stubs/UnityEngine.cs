// Stand-in for the Unity engine (UnityEngine and its AI, SceneManagement, UI, EventSystems and
// Events parts): only the types and members that the game's scripts use, math on System.Numerics,
// and the engine's part that a host drives (Engine: the scene's objects, the frame loop, coroutines,
// scene loads). Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Num = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        internal Vector3(Num.Vector3 v) : this(v.X, v.Y, v.Z) { }
        internal Num.Vector3 N => new Num.Vector3(x, y, z);
        public static Vector3 zero => default;
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 right => new Vector3(1, 0, 0);
        public float magnitude => N.Length();
        /// <summary>
        /// Only a length of exactly zero gives zero here. Unity also returns zero for lengths up to
        /// 1e-5, which this stub still normalizes.
        /// </summary>
        public Vector3 normalized => magnitude == 0 ? zero : new Vector3(Num.Vector3.Normalize(N));
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.N + b.N);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.N - b.N);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.N);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.N * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Quaternion
    {
        const float Deg = MathF.PI / 180;
        public float x, y, z, w;
        internal Quaternion(Num.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
        Num.Quaternion N => new Num.Quaternion(x, y, z, w);
        public static Quaternion identity => new Quaternion(Num.Quaternion.Identity);
        // Unity turns about z, then x, then y: the order of yaw, pitch and roll.
        public static Quaternion Euler(float x, float y, float z) => new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg));
        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
        public static Quaternion AngleAxis(float angle, Vector3 axis) => new Quaternion(Num.Quaternion.CreateFromAxisAngle(axis.normalized.N, angle * Deg));
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(Num.Quaternion.Slerp(a.N, b.N, Math.Clamp(t, 0, 1)));
        public static Quaternion LookRotation(Vector3 forward)
        {
            if (forward.magnitude == 0) return identity;
            Num.Vector3 f = forward.normalized.N, r = Num.Vector3.Normalize(Num.Vector3.Cross(Num.Vector3.UnitY, f)), u = Num.Vector3.Cross(f, r);
            return new Quaternion(Num.Quaternion.CreateFromRotationMatrix(new Num.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
        }
        internal Quaternion Inverse() => new Quaternion(Num.Quaternion.Inverse(N));
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.N * b.N);
        public static Vector3 operator *(Quaternion q, Vector3 v) => new Vector3(Num.Vector3.Transform(v.N, q.N));
        public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###}, {w:0.###})";
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
    }

    public enum Space { World, Self }
    public enum RuntimePlatform { LinuxPlayer, WindowsEditor, Android, IPhonePlayer }
    [Flags] public enum RigidbodyConstraints { FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112 }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static T Instantiate<T>(T original) where T : Object => Engine.Clone(original);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            T clone = Engine.Clone(original);
            Transform transform = Engine.Owner(clone).transform;
            transform.position = position;
            transform.rotation = rotation;
            transform.SetParent(parent);
            return clone;
        }

        public static void Destroy(Object obj, float t = 0) => Engine.doomed.Add((obj, Time.time + t));
        public static void DontDestroyOnLoad(Object target) => Engine.kept.Add(Engine.Owner(target));
        public static T FindObjectOfType<T>() where T : Object => Engine.Live<T>().FirstOrDefault();
        internal Object Copy() => (Object)MemberwiseClone();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Deactivating sends nothing here, unlike Unity, which calls OnDisable on the object's
        /// enabled behaviours. Activating sends OnEnable, and Awake where needed, through
        /// Engine.Wake to the object and its children.
        /// </summary>
        public void SetActive(bool value)
        {
            bool activated = value && !active;
            active = value;
            if (activated) Engine.Wake(this, true);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// Unity runs Awake and OnEnable inside AddComponent on an active object. Here the new
        /// component wakes only at the next Engine.Wake, on the next Frame at the latest.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// The name is matched whole. A path such as "Parent/Child", which Unity's Find follows
        /// through the hierarchy, finds nothing here unless an object has that exact name.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        /// <summary>
        /// A tag that was never defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : parent.rotation.Inverse() * value;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;
        // In 0-360: pitch and yaw from the forward axis, roll from the heights of the right and up axes.
        public Vector3 eulerAngles => new Vector3(Degrees(MathF.Asin(Math.Clamp(-forward.y, -1, 1))), Degrees(MathF.Atan2(forward.x, forward.z)), Degrees(MathF.Atan2(right.y, up.y)));
        static float Degrees(float radians) => (radians * 180 / MathF.PI + 360) % 360;

        // The child keeps its place in the world, and follows its parent from then on.
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = worldPosition;
            rotation = worldRotation;
        }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) =>
            rotation = relativeTo == Space.Self ? rotation * Quaternion.Euler(eulers) : Quaternion.Euler(eulers) * rotation;

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started;

        public bool enabled
        {
            get => isEnabled;
            // Disabling sends nothing here, where Unity calls OnDisable. Enabling sends OnEnable
            // only once the behaviour has woken and its object is active.
            set
            {
                bool wasEnabled = isEnabled;
                isEnabled = value;
                if (value && !wasEnabled && awoken && gameObject.activeInHierarchy) Engine.Send(this, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Unity refuses to start a coroutine on an inactive object. This stub starts it and runs
        /// its first step, and Engine.Frame then drops it because its owner is not live.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine) => Engine.coroutines.Remove(routine);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        float resumeAt;

        internal void Step()
        {
            if (Time.time < resumeAt) return;
            // Only WaitForSeconds delays the routine. Any other yielded value resumes it on the
            // next frame, including a Coroutine that Unity would wait for.
            if (!Engine.Run(owner, routine.MoveNext)) Engine.coroutines.Remove(this);
            else if (routine.Current is WaitForSeconds wait) resumeAt = Time.time + wait.seconds;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The engine's part that the host drives.</summary>
    public static class Engine
    {
        /// <summary>The length of one frame in unscaled seconds.</summary>
        public const float frameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static readonly List<(Object target, float time)> doomed = new List<(Object, float)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static List<Action> answers = new List<Action>();
        static bool loading;

        /// <summary>The builder that makes the named scene's objects and sets their fields, as the Inspector would.</summary>
        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>An object kept out of the scene, to be cloned with Instantiate.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        /// <summary>All the scene's objects, active or not.</summary>
        public static IEnumerable<GameObject> Objects => objects.ToList();

        /// <summary>Drops every object and all state, as a new start of the player would.</summary>
        public static void Reset()
        {
            objects.Clear(); kept.Clear(); doomed.Clear(); coroutines.Clear(); answers.Clear();
            Time.timeScale = 1; Time.time = Time.deltaTime = 0;
            Input.mouseHeld = false; Input.mouseX = Input.mouseY = 0; Input.EndFrame();
            AudioListener.volume = 1;
            PlayerPrefs.values.Clear();
            SceneManagement.SceneManager.Reset();
            Advertisements.Advertisement.Reset();
            MaxSdk.Reset();
            Unity.Advertisement.IosSupport.ATTrackingStatusBinding.Reset();
        }

        /// <summary>Runs one frame: answers due, Awake / OnEnable, Start, FixedUpdate, Update, coroutines, then what is destroyed.</summary>
        public static void Frame()
        {
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            List<Action> due = answers;
            answers = new List<Action>();
            due.ForEach(answer => answer());
            foreach (GameObject o in Objects) Wake(o);
            foreach (Behaviour b in Live<Behaviour>().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            // Unity runs FixedUpdate on its own fixed step, zero or more times per frame. Here it
            // runs once per frame while timeScale is above 0.
            if (Time.timeScale > 0)
                foreach (Behaviour b in Live<Behaviour>()) Send(b, "FixedUpdate");
            foreach (Behaviour b in Live<Behaviour>()) Send(b, "Update");
            foreach (Coroutine c in coroutines.ToList())
                if (coroutines.Contains(c) && IsLive(c.owner)) c.Step();
                else coroutines.Remove(c);
            foreach (var (target, time) in doomed.Where(d => d.time <= Time.time).ToList())
            {
                doomed.Remove((target, time));
                if (target is GameObject o) Remove(o);
                else if (target is Component component) { component.gameObject.components.Remove(component); component.destroyed = true; }
            }
            Input.EndFrame();
        }

        internal static void LoadScene(string name)
        {
            foreach (GameObject o in objects.Where(o => !kept.Contains(Root(o))).ToList()) Remove(o);
            loading = true;
            scenes[name]();
            loading = false;
            foreach (GameObject o in Objects) Wake(o);
        }

        /// <summary>An answer of an outside service, given on the next frame.</summary>
        internal static void Later(Action answer) => answers.Add(answer);

        internal static IEnumerable<T> Live<T>() => Objects.SelectMany(o => o.components.ToList()).OfType<T>()
            .Where(c => c is Component component && IsLive(component) && (!(c is Behaviour b) || (b.enabled && b.awoken)));

        static bool IsLive(Component c) => !c.destroyed && c.gameObject.activeInHierarchy;
        static GameObject Root(GameObject o) => o.transform.parent == null ? o : Root(o.transform.parent.gameObject);
        internal static GameObject Owner(Object obj) => obj as GameObject ?? ((Component)obj).gameObject;

        // Awake for what has not woken, and OnEnable with it or on activation, through the object and its children.
        internal static void Wake(GameObject o, bool activated = false)
        {
            if (loading || !o.activeInHierarchy) return;
            foreach (Behaviour b in o.components.OfType<Behaviour>().ToList())
            {
                bool first = !b.awoken;
                b.awoken = true;
                if (first) Send(b, "Awake");
                if (b.enabled && (first || activated)) Send(b, "OnEnable");
            }
            foreach (Transform child in o.transform.children.ToList()) Wake(child.gameObject, activated);
        }

        static void Remove(GameObject o)
        {
            objects.Remove(o);
            o.transform.parent?.children.Remove(o.transform);
            o.destroyed = true;
            o.components.ForEach(c => c.destroyed = true);
            foreach (Transform child in o.transform.children.ToList()) Remove(child.gameObject);
        }

        internal static T Clone<T>(T original) where T : Object
        {
            GameObject source = Owner(original);
            var clone = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer, active = source.active };
            clone.transform.position = source.transform.position;
            clone.transform.rotation = source.transform.rotation;
            foreach (Component c in source.components.Skip(1))
            {
                var copy = (Component)c.Copy();
                copy.gameObject = clone;
                if (copy is Behaviour b) b.awoken = b.started = false;
                clone.components.Add(copy);
            }
            Wake(clone);
            return original is GameObject ? (T)(Object)clone : (T)(Object)clone.components[source.components.IndexOf((Component)(Object)original)];
        }

        internal static void Send(Behaviour b, string message)
        {
            MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (method != null) Run(b, () => { method.Invoke(b, null); return true; });
        }

        // As in the engine, what a script throws is logged and the frame goes on.
        internal static bool Run(Behaviour b, Func<bool> step)
        {
            try { return step(); }
            catch (Exception e)
            {
                Debug.LogError($"{b.GetType().Name}: {(e as TargetInvocationException)?.InnerException ?? e}");
                return false;
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Always frameTime times timeScale here, so 0.02 s at scale 1 and 0.01 s at scale 0.5,
        /// where Unity measures the real frame.
        /// </summary>
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Input
    {
        /// <summary>Set by the host: the mouse, its left button and the Mouse X / Mouse Y axes for this frame.</summary>
        public static Vector3 mousePosition { get; set; }
        public static bool mouseHeld;
        public static float mouseX, mouseY;
        static bool wasHeld;

        /// <summary>
        /// Only the left button is modelled, so buttons 1 and 2 are always false here. A press
        /// counts as Down on the first frame it is held, because EndFrame keeps the last state.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseHeld && !wasHeld;
        /// <summary>
        /// An axis other than Mouse X or Mouse Y gives 0 here, unlike Unity, which throws for an
        /// axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0;
        internal static void EndFrame() => wasHeld = mouseHeld;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
    }

    public static class Application
    {
        /// <summary>Set by the host.</summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        /// <summary>
        /// Both only print a line here, where Unity opens the page or ends the player.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        public static void Quit() => Console.WriteLine("Quit");
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only and cleared by Engine.Reset, where Unity stores the values on disk
        /// across runs.
        /// </summary>
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        public AudioClip clip;
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true from then on, because no clip ever ends in this stub.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            Console.WriteLine($"{gameObject.name} plays {clip?.name} at pitch {pitch:0.##}");
        }
    }

    public class Animator : Behaviour
    {
        public readonly HashSet<string> triggers = new HashSet<string>();
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
    }

    public class Light : Behaviour { }

    /// <summary>A box of the given size around its object's position.</summary>
    public class Collider : Component
    {
        public Vector3 size = Vector3.one;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        /// <summary>
        /// The mask ~0 hits every layer. Unity's overload uses DefaultRaycastLayers instead, which
        /// leaves out the Ignore Raycast layer.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, ~0);

        // The nearest box of an active object on a layer of the mask that the ray enters within
        // maxDistance; a box that holds the origin is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
            float nearest = maxDistance;
            foreach (Collider c in Engine.Live<Collider>().Where(c => (layerMask >> c.gameObject.layer & 1) != 0))
            {
                Vector3 p = c.transform.position, h = c.size * 0.5f;
                float[] low = { p.x - h.x, p.y - h.y, p.z - h.z }, high = { p.x + h.x, p.y + h.y, p.z + h.z };
                float near = 0, far = nearest;
                int face = -1;
                for (int i = 0; i < 3; i++)
                {
                    if (dir[i] == 0)
                    {
                        if (o[i] < low[i] || o[i] > high[i]) far = -1;
                        continue;
                    }
                    float t1 = (low[i] - o[i]) / dir[i], t2 = (high[i] - o[i]) / dir[i];
                    if (Math.Min(t1, t2) > near) { near = Math.Min(t1, t2); face = i; }
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (face < 0 || near > far) continue;
                float[] n = new float[3];
                n[face] = -Math.Sign(dir[face]);
                nearest = near;
                hitInfo = new RaycastHit { point = origin + d * near, normal = new Vector3(n[0], n[1], n[2]), distance = near, collider = c };
            }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        const float width = 800, height = 600;

        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>A ray from the camera through a point of the 800 x 600 screen, (0, 0) at the bottom left.</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float tan = MathF.Tan(fieldOfView * MathF.PI / 360);
            var local = new Vector3((2 * pos.x / width - 1) * tan * width / height, (2 * pos.y / height - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        static Scene active;
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static Scene GetActiveScene() => active;

        // The scene's objects go, but those kept with DontDestroyOnLoad; the host's builder makes
        // the new ones, which wake before sceneLoaded is raised.
        public static void LoadScene(string sceneName)
        {
            if (!Engine.scenes.ContainsKey(sceneName))
            {
                Debug.LogError($"Scene '{sceneName}' couldn't be loaded: it is not registered");
                return;
            }
            active = new Scene { name = sceneName };
            // The load finishes within this call, so the old objects are gone and the new ones are
            // awake on return. Unity finishes LoadScene on the next frame.
            Engine.LoadScene(sceneName);
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            sceneLoaded = null;
            active = default;
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks its object straight toward the destination at its speed.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination;
        bool hasPath;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return hasPath = true;
        }

        void Update()
        {
            if (!hasPath) return;
            Vector3 way = destination - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = way.magnitude <= step ? destination : transform.position + way.normalized * step;
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        event Action calls;
        public void AddListener(Action call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
}
