// Stand-in for the Unity engine: only the members that src calls, and the frame loop (Engine)
// that Unity would run, which example/ and the tests drive. No rendering, sound or physics
// beyond the trigger boxes of Collider2D; rotation does not move children or colliders.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The rotation argument is ignored and the original must be a GameObject; Unity
            // applies the rotation and clones any Object.
            GameObject copy = ((GameObject)original).Copy();
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            if (copy.active) copy.Broadcast("OnEnable", null);
            return copy;
        }

        public static void Destroy(Object obj) { Engine.destroying.Add((GameObject)obj); }

        public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).kept = true; }
    }

    public class GameObject : Object
    {
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool active = true, inScene = true, kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>
        /// A name with slashes is matched as a plain name, where Unity reads it as a path down the
        /// hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.objects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (inScene && was != activeInHierarchy) Broadcast(value ? "OnEnable" : "OnDisable", null);
        }

        /// <summary>
        /// Only OnEnable is sent on adding; this stub never sends Awake, which Unity calls on each
        /// new component first.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (inScene && activeInHierarchy) component.Call("OnEnable", null);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return null;
        }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Receive(methodName, value) && options == SendMessageOptions.RequireReceiver) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName)
        {
            if (!Broadcast(methodName, null)) Debug.Log("BroadcastMessage " + methodName + " has no receiver!");
        }

        bool Receive(string methodName, object value)
        {
            bool received = false;
            foreach (Component c in components.ToArray()) received |= c.Call(methodName, value);
            return received;
        }

        // Calls the method on this object's components and on its active children's.
        internal bool Broadcast(string methodName, object value)
        {
            bool received = Receive(methodName, value);
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.active) received |= child.gameObject.Broadcast(methodName, value);
            return received;
        }

        internal GameObject Copy()
        {
            GameObject go = new GameObject(name) { active = active };
            go.transform.eulerAngles = transform.eulerAngles;
            foreach (Component c in components) go.components.Add(c.CopyTo(go));
            foreach (Transform child in transform.children)
            {
                Transform copy = child.gameObject.Copy().transform;
                copy.Attach(go.transform);
                copy.localPosition = child.localPosition;
            }
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool started;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        // Calls a method by name, private ones included, as Unity's messages do.
        internal bool Call(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return false;
            object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
            // An exception thrown by the method leaves through Step and cuts the frame short,
            // where Unity logs it and goes on with the other components.
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            return true;
        }

        internal Component CopyTo(GameObject go)
        {
            // The copy is shallow: a field that points into the copied hierarchy still points at
            // the original's objects, where Unity's Instantiate points it at the copies.
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = go;
            copy.started = false;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Engine.time + time)); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        internal Vector3 localPosition;
        internal Transform up;
        internal List<Transform> children = new List<Transform>();

        public Vector3 eulerAngles { get; set; }
        public Vector3 position
        {
            get { return up == null ? localPosition : up.position + localPosition; }
            set { localPosition = up == null ? value : value - up.position; }
        }
        public Transform parent
        {
            get { return up; }
            set { Vector3 world = position; Attach(value); position = world; }
        }
        public Transform root { get { return up == null ? this : up.root; } }

        // Moves along the object's own axes, turned by its z rotation.
        public void Translate(Vector3 move)
        {
            float angle = eulerAngles.z * Mathf.PI / 180, cos = Mathf.Cos(angle), sin = Mathf.Sin(angle);
            position = position + new Vector3(move.x * cos - move.y * sin, move.x * sin + move.y * cos, move.z);
        }

        internal void Attach(Transform newParent)
        {
            if (up != null) up.children.Remove(this);
            up = newParent;
            if (up != null) up.children.Add(this);
        }
    }

    // The engine's own part: the scenes, and one frame at a time.
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static List<GameObject> destroying = new List<GameObject>();
        internal static List<System.Action> nextFrame = new List<System.Action>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static List<(string name, System.Action build)> scenes = new List<(string, System.Action)>();
        internal static float time;
        internal static int loaded = -1;

        public static void AddScene(string name, System.Action build) { scenes.Add((name, build)); }

        // Takes the object out of the scene, as an asset: it gets no frames and is found by no Find.
        public static GameObject Prefab(GameObject go)
        {
            go.inScene = false;
            objects.Remove(go);
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        public static void Step()
        {
            time += Time.deltaTime;
            List<System.Action> answers = nextFrame;
            nextFrame = new List<System.Action>();
            Flush();
            // Components added during Start are not started yet, so one list serves both passes.
            List<Component> live = Live();
            foreach (Component c in live)
                if (!c.started && Alive(c)) { c.started = true; c.Call("Start", null); }
            foreach (Component c in live)
                if (c.started && Alive(c)) c.Call("Update", null);
            foreach (var due in invokes.ToArray())
                if (due.due <= time) { invokes.Remove(due); if (due.target.gameObject.inScene) due.target.Call(due.method, null); }
            foreach (System.Action answer in answers) answer();
            // Triggers are found after Update, from the positions at the frame's end, where Unity
            // runs its physics step before Update.
            Collide();
            Flush();
            Input.wasHeld = Input.mouseHeld;
        }

        static void Collide()
        {
            List<Collider2D> boxes = new List<Collider2D>();
            foreach (Component c in Live()) if (c is Collider2D box) boxes.Add(box);
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            List<(Collider2D a, Collider2D b)> entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    if (!boxes[i].Touches(boxes[j])) continue;
                    now.Add((boxes[i], boxes[j]));
                    if (!touching.Contains((boxes[i], boxes[j]))) entered.Add((boxes[i], boxes[j]));
                }
            touching = now;
            foreach (var pair in entered)
            {
                // Any two overlapping boxes raise the message, where Unity needs a Rigidbody2D and
                // a trigger among them; no exit or stay message is ever sent.
                if (Alive(pair.a) && Alive(pair.b)) pair.a.gameObject.SendMessage("OnTriggerEnter2D", pair.b, SendMessageOptions.DontRequireReceiver);
                if (Alive(pair.a) && Alive(pair.b)) pair.b.gameObject.SendMessage("OnTriggerEnter2D", pair.a, SendMessageOptions.DontRequireReceiver);
            }
        }

        static List<Component> Live()
        {
            List<Component> live = new List<Component>();
            foreach (GameObject go in objects) if (go.activeInHierarchy) live.AddRange(go.components);
            return live;
        }

        static bool Alive(Component c) { return c.gameObject.inScene && c.gameObject.activeInHierarchy; }

        static void Flush()
        {
            foreach (GameObject go in destroying.ToArray())
                if (go.inScene) { Unload(go); go.transform.Attach(null); }
            destroying.Clear();
        }

        static void Unload(GameObject go)
        {
            // Only OnDisable is sent; Unity follows it with OnDestroy, which this stub never
            // calls.
            if (go.activeInHierarchy) go.Broadcast("OnDisable", null);
            Prefab(go);
        }

        // Unloads the scene's root objects with their children, all of them or those not kept across loads.
        static void UnloadRoots(bool keepKept)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.inScene && go.transform.parent == null && !(keepKept && go.kept)) Unload(go);
        }

        internal static void Load(int index)
        {
            UnloadRoots(true);
            loaded = index;
            scenes[index].build();
        }

        internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.name == name); }

        // An empty scene, as at the program's start: for the tests, which share this static state.
        public static void Reset()
        {
            UnloadRoots(false);
            invokes.Clear(); destroying.Clear(); nextFrame.Clear(); touching.Clear(); scenes.Clear();
            time = 0;
            loaded = -1;
            PlayerPrefs.prefs.Clear();
            Debug.lines.Clear();
            Application.urls.Clear();
            Application.quitCalled = false;
            Input.mouseHeld = Input.wasHeld = false;
            UnityEngine.Advertisements.Advertisement.isInitialized = false;
            GoogleIAB.pays = AmazonIAP.pays = false;
            GoogleIAB.owned.Clear();
        }
    }

    public static class Application
    {
        public static List<string> urls = new List<string>();
        public static bool quitCalled;

        public static int loadedLevel { get { return Engine.loaded; } }

        public static void LoadLevel(int index) { Engine.Load(index); }

        public static void LoadLevel(string name)
        {
            int index = Engine.SceneIndex(name);
            if (index < 0) Debug.Log("Level '" + name + "' couldn't be loaded: it is not in the build");
            else Engine.Load(index);
        }

        /// <summary>
        /// Only a flag is set; frames go on until the driver checks it, where a Unity player
        /// closes.
        /// </summary>
        public static void Quit() { quitCalled = true; Debug.Log("Application.Quit"); }

        public static void OpenURL(string url) { urls.Add(url); Debug.Log("OpenURL " + url); }
    }

    public static class Debug
    {
        public static List<string> lines = new List<string>();

        public static void Log(object message)
        {
            string line = message == null ? "Null" : message.ToString();
            lines.Add(line);
            System.Console.WriteLine(line);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory only and lost when the program ends, where Unity saves them to disk.
        /// </summary>
        internal static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static string GetString(string key) { return prefs.TryGetValue(key, out object value) && value is string s ? s : ""; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static int GetInt(string key) { return prefs.TryGetValue(key, out object value) && value is int i ? i : 0; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 s, so 50 frames make a second; Unity measures each frame's duration.
        /// </summary>
        public static readonly float deltaTime = 0.02f;
    }

    // The mouse, set by whoever drives the frames; there is no keyboard, so no key is ever down.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        internal static bool wasHeld;

        /// <summary>
        /// The button index is ignored; true only on the first frame held, since Step copies
        /// mouseHeld into wasHeld at its end.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return mouseHeld && !wasHeld; }
        public static bool GetMouseButton(int button) { return mouseHeld; }
        public static bool GetKeyDown(KeyCode key) { return false; }
    }

    public enum KeyCode { Escape }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static int Range(int min, int max) { return generator.Next(min, max); }
    }

    public static class Mathf
    {
        public const float PI = (float)System.Math.PI;

        public static float Abs(float f) { return System.Math.Abs(f); }
        public static float Cos(float f) { return (float)System.Math.Cos(f); }
        public static float Sin(float f) { return (float)System.Math.Sin(f); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white { get { return new Color(1, 1, 1); } }
    }

    // An orthographic camera over a fixed screen of 480 x 800 pixels.
    public class Camera : Component
    {
        public float orthographicSize = 5;

        /// <summary>
        /// The first active object with a Camera is returned, where Unity looks for a camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                    if (go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            float unit = 2 * orthographicSize / 800;
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (screen.x - 240) * unit, eye.y + (screen.y - 400) * unit, eye.z + screen.z);
        }
    }

    // A trigger box of the given size around its transform.
    public class Collider2D : Component
    {
        public Vector3 size = new Vector3(1, 1, 0);

        internal bool Touches(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Mathf.Abs(a.x - b.x) * 2 < size.x + other.size.x && Mathf.Abs(a.y - b.y) * 2 < size.y + other.size.y;
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip, float volumeScale) { Debug.Log("sound: " + clip.name); }
    }

    public class TextMesh : Component { }

    public struct Ray { }

    public struct RaycastHit { }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
    }
}
