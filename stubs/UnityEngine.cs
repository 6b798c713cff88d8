// Stand-in for the Unity engine (UnityEngine), which no registry serves. It holds only the members
// that src/ calls: objects, components and their lifecycle, transforms, maths, time, input,
// resources, saved values and a simple physics of boxes, spheres, triggers and gravity.
// Engine.Frame runs one frame in Unity's order; the example and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public float magnitude => Mathf.Sqrt(x * x + y * y);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        /// <summary>
        /// Compares exactly here; Unity's Vector2 == treats vectors closer than about 1e-5 as
        /// equal.
        /// </summary>
        public static bool operator ==(Vector2 a, Vector2 b) => a.x == b.x && a.y == b.y;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override bool Equals(object o) => o is Vector2 v && v == this;
        public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() << 2;
        public override string ToString() => $"({x:F1}, {y:F1})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => Mathf.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        public static float Angle(Vector3 a, Vector3 b)
        {
            float d = a.magnitude * b.magnitude;
            return d < 1e-10f ? 0 : Mathf.Acos(Mathf.Clamp(Dot(a, b) / d, -1, 1)) * Mathf.Rad2Deg;
        }
        public static Vector3 MoveTowards(Vector3 from, Vector3 to, float step)
        {
            Vector3 d = to - from;
            return d.magnitude <= step ? to : from + d.normalized * step;
        }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public static Vector3 operator *(float f, Vector3 a) => a * f;
        public static Vector3 operator /(Vector3 a, float f) => new Vector3(a.x / f, a.y / f, a.z / f);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        /// <summary>
        /// Equals uses the approximate == here, unlike Unity, where Vector3.Equals compares the
        /// components exactly.
        /// </summary>
        public override bool Equals(object o) => o is Vector3 v && v == this;
        public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2;
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static implicit operator Vector4(Color c) => new Vector4(c.r, c.g, c.b, c.a);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            Vector3 n = axis.normalized * Mathf.Sin(angle * Mathf.Deg2Rad / 2);
            return new Quaternion(n.x, n.y, n.z, Mathf.Cos(angle * Mathf.Deg2Rad / 2));
        }
        public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward);
        /// <summary>Yaw and pitch that turn +z onto the direction (no roll).</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            if (forward.magnitude < 1e-6f) return identity;
            Vector3 f = forward.normalized;
            float yaw = Mathf.Atan2(f.x, f.z) * Mathf.Rad2Deg;
            float pitch = -Mathf.Asin(Mathf.Clamp(f.y, -1, 1)) * Mathf.Rad2Deg;
            return Euler(pitch, yaw, 0);
        }
        public Quaternion inverse => new Quaternion(-x, -y, -z, w);
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = 2 * Vector3.Cross(u, v);
            return v + q.w * t + Vector3.Cross(u, t);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
        public static Color red => new Color(1, 0, 0);
        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public static class ColorUtility
    {
        public static bool TryParseHtmlString(string html, out Color color)
        {
            color = default;
            // Only #RRGGBB and #RRGGBBAA parse in this stub; Unity also accepts #RGB, #RGBA and
            // colour names such as red.
            if (html == null || !html.StartsWith("#") || (html.Length != 7 && html.Length != 9)) return false;
            try
            {
                float C(int i) => Convert.ToInt32(html.Substring(i, 2), 16) / 255f;
                color = new Color(C(1), C(3), C(5), html.Length == 9 ? C(7) : 1);
                return true;
            }
            catch (FormatException) { return false; }
        }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public float xMin => Math.Min(x, x + width);
        public float xMax => Math.Max(x, x + width);
        public float yMin => Math.Min(y, y + height);
        public float yMax => Math.Max(y, y + height);
        public Vector2 center => new Vector2(x + width / 2, y + height / 2);
        /// <summary>
        /// allowInverse is ignored and a negative size always works through xMin and xMax, whereas
        /// Unity rejects every point for an inverted rect when allowInverse is false.
        /// </summary>
        public bool Contains(Vector2 p, bool allowInverse) => p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax;
    }

    public struct Bounds
    {
        public Vector3 min, max;
        public bool Intersects(Bounds o) => min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z;
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity, Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);
        public static float Sqrt(float f) => (float)Math.Sqrt(f);
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
        public static float Acos(float f) => (float)Math.Acos(f);
        public static float Asin(float f) => (float)Math.Asin(f);
        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
        public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
        public static float Clamp01(float v) => Clamp(v, 0, 1);
        public static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.ToEven);
        public static float PingPong(float t, float length) { float m = t % (2 * length); return m <= length ? m : 2 * length - m; }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with a fixed value, so every run draws the same sequence, unlike Unity, whose
        /// generator starts from a different seed each run.
        /// </summary>
        public static System.Random rng = new System.Random(7);
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v;
                do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.magnitude > 1);
                return v;
            }
        }
    }

    public static class Time
    {
        public static float time, deltaTime;
    }

    /// <summary>Mouse state; the host (example or test) sets it before each frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld, mouseReleased;
        /// <summary>
        /// The button argument is ignored, so all buttons share one held flag and one released
        /// flag, while Unity tracks each button separately.
        /// </summary>
        public static bool GetMouseButton(int button) => mouseHeld;
        public static bool GetMouseButtonUp(int button) => mouseReleased;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed portrait size in this stub; in Unity these report the current window or device
        /// resolution.
        /// </summary>
        public static int width = 720, height = 1280;
    }

    public enum Space { World, Self }

    public static class Debug
    {
        public static bool quiet;
        public static List<string> logs = new List<string>();
        public static void Log(object m) { logs.Add(m?.ToString()); if (!quiet) Console.WriteLine(m); }
        public static void LogWarning(object m) => Log("[warning] " + m);
        public static void LogError(object m) => Log("[error] " + m);
        /// <summary>
        /// Draws nothing here; in Unity the ray appears in the Scene view for one frame.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public struct LayerMask
    {
        /// <summary>The project's layer names (its tag manager): Unity's built-ins, then the project's own.</summary>
        static readonly string[] names = new[] { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Building", "DrivingCar", "Fall", "" }
            .Concat(Enumerable.Range(0, 20).Select(i => "Player" + i)).ToArray();
        public int value;
        public static int NameToLayer(string name) => Array.IndexOf(names, name);
        public static string LayerToName(int layer) => layer >= 0 && layer < names.Length ? names[layer] : "";
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
    }

    /// <summary>Values that survive a restart, kept as JSON in one file (PlayerPrefs.path).</summary>
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        static Dictionary<string, object> values;
        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                    values = (File.Exists(path) ? Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(path)) : null) ?? new Dictionary<string, object>();
                return values;
            }
        }
        public static void Reload() => values = null;
        /// <summary>
        /// Each Set writes the whole file at once, whereas Unity keeps changes in memory until
        /// PlayerPrefs.Save or a normal quit.
        /// </summary>
        static void Set(string key, object v) { Values[key] = v; File.WriteAllText(path, Newtonsoft.Json.JsonConvert.SerializeObject(values)); }
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => HasKey(key) ? Convert.ToInt32(Values[key]) : 0;
        public static float GetFloat(string key) => HasKey(key) ? Convert.ToSingle(Values[key]) : 0;
        public static string GetString(string key) => HasKey(key) ? Convert.ToString(Values[key]) : "";
        public static void SetInt(string key, int v) => Set(key, v);
        public static void SetFloat(string key, float v) => Set(key, v);
        public static void SetString(string key, string v) => Set(key, v);
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Uses Newtonsoft, which also fills properties and dictionaries; Unity's JsonUtility reads
        /// only serializable fields and no dictionaries.
        /// </summary>
        public static T FromJson<T>(string json) => Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
    }

    public class TextAsset : Object
    {
        public string text;
    }

    /// <summary>
    /// Loads from the Resources folder shipped beside src/ (copied next to the program): .json is a
    /// TextAsset, .mat a Material, .prefab a GameObject described as JSON (name, tag, components).
    /// </summary>
    public static class Resources
    {
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        class PrefabFile { public string name, tag; public Dictionary<string, Newtonsoft.Json.Linq.JObject> components; }

        public static T Load<T>(string path) where T : Object => Load(path) as T;
        public static Object Load(string path)
        {
            if (cache.TryGetValue(path, out Object found)) return found;
            string file = Directory.Exists(Path.GetDirectoryName(Path.Combine(root, path)))
                ? Directory.GetFiles(Path.GetDirectoryName(Path.Combine(root, path)), Path.GetFileName(path) + ".*").FirstOrDefault()
                : null;
            if (file == null) return null;
            string text = File.ReadAllText(file);
            Object result;
            switch (Path.GetExtension(file))
            {
                case ".mat":
                    // The .mat file's contents are not read, so the result is a white material
                    // named after the last part of the path, where Unity loads the saved
                    // properties.
                    result = new Material(Path.GetFileName(path));
                    break;
                case ".prefab":
                    PrefabFile p = Newtonsoft.Json.JsonConvert.DeserializeObject<PrefabFile>(text);
                    GameObject go = new GameObject(p.name) { tag = p.tag ?? "Untagged" };
                    go.SetActive(false);
                    go.isPrefab = true;
                    foreach (var c in p.components)
                        Newtonsoft.Json.JsonConvert.PopulateObject(c.Value.ToString(), go.AddComponent(typeof(GameObject).Assembly.GetType(c.Key, true)));
                    result = go;
                    break;
                default:
                    result = new TextAsset { text = text, name = Path.GetFileName(path) };
                    break;
            }
            cache[path] = result;
            return result;
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;

        public static void Destroy(Object o) { if (o != null) Engine.toDestroy.Add(o); }
        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
        public static Object Instantiate(Object original)
        {
            if (original is GameObject g) return g.Clone(null);
            // For a component this returns a shallow copy attached to no object; Unity's
            // Instantiate of a component clones its whole game object and returns the copy's
            // matching component.
            return original.Copy();
        }
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        internal Object Copy() => (Object)MemberwiseClone();
        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab;
        bool active = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && !isPrefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool before = activeInHierarchy;
            if (!value) Engine.Broadcast(this, "OnDisable", before);
            active = value;
            if (value && activeInHierarchy) Engine.Activate(this);
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            c.name = name;
            components.Add(c);
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            Engine.Serialize(c);
            Attach(c);
            if (activeInHierarchy) Engine.Wake(c);
            return c;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() =>
            GetComponents<T>().Concat(transform.children.Where(t => t.gameObject.activeSelf).SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, layer = layer, active = active || isPrefab };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            if (parent != null) copy.transform.SetParent(parent, false);
            foreach (Component c in components.Where(c => !(c is Transform)))
            {
                // Copied components are shallow, so fields that point at components or children of
                // the original still point there; Unity remaps such references into the new
                // hierarchy.
                Component n = (Component)c.Copy();
                n.awoken = n.started = false;
                if (n is MonoBehaviour mb) mb.coroutines = new List<IEnumerator>();
                copy.Attach(n);
            }
            foreach (Transform child in transform.children) child.gameObject.Clone(copy.transform);
            if (parent == null && copy.activeInHierarchy) Engine.Activate(copy);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        internal bool awoken, started;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awoken && gameObject.activeInHierarchy) Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
        /// <summary>The engine's own per-frame work for built-in components (agents, animators, trees).</summary>
        internal virtual void EngineUpdate() { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal List<IEnumerator> coroutines = new List<IEnumerator>();
        public static void print(object message) => Debug.Log(message);
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            if (Engine.Step(routine)) coroutines.Add(routine);
            return new Coroutine();
        }
        public void StopAllCoroutines() => coroutines.Clear();
    }

    public class Coroutine { }
    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal float until;
        /// <summary>
        /// The wait counts from construction, not from the yield; in Unity it is measured from when
        /// the coroutine yields it.
        /// </summary>
        public WaitForSeconds(float seconds) { until = Time.time + seconds; }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
            set
            {
                if (parent == null) { localPosition = value; return; }
                Vector3 s = parent.lossyScale, l = parent.rotation.inverse * (value - parent.position);
                localPosition = new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
            }
        }
        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : parent.rotation.inverse * value;
        }
        public Vector3 forward
        {
            get => rotation * Vector3.forward;
            set => rotation = Quaternion.LookRotation(value);
        }
        public int childCount => children.Count;
        public Transform GetChild(int i) => children[i];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            if (worldPositionStays) { position = pos; rotation = rot; }
        }
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public void Translate(Vector3 translation) => Translate(translation, Space.Self);
        public void Translate(Vector3 translation, Space space) => position += space == Space.World ? translation : rotation * translation;
        public void Rotate(Vector3 euler) => localRotation = localRotation * Quaternion.Euler(euler.x, euler.y, euler.z);
        public void LookAt(Transform target) => forward = target.position - position;
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public Material(string name) { this.name = name; }
        /// <summary>
        /// Copies only the name and colour, not the values set through SetFloat, SetVector or
        /// SetTexture; Unity's copy constructor copies every property.
        /// </summary>
        public Material(Material source) { name = source.name; color = source.color; }
        public void SetFloat(string key, float v) => properties[key] = v;
        public void SetVector(string key, Vector4 v) => properties[key] = v;
        public void SetTexture(string key, Texture t) => properties[key] = t;
    }

    public class Texture : Object { }
    public enum RenderTextureFormat { ARGB32 }
    public enum RenderTextureReadWrite { Linear }
    public class RenderTexture : Texture
    {
        public int width, height;
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite rw) { this.width = width; this.height = height; }
    }
    public class Sprite : Object { }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        /// <summary>As in Unity, reading material gives this renderer its own copy first.</summary>
        public Material material
        {
            get
            {
                if (sharedMaterial != null && !instanced) { sharedMaterial = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" }; instanced = true; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; instanced = true; }
        }
        bool instanced;
    }
    public class MeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public RenderTexture targetTexture;
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera");
        /// <summary>Pinhole projection of a world point to pixels, the camera looking along its forward.</summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = transform.rotation.inverse * (p - transform.position);
            float f = Screen.height / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return new Vector3(Screen.width / 2f + local.x / local.z * f, Screen.height / 2f + local.y / local.z * f, local.z);
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true, isKinematic;
        public Vector3 velocity, angularVelocity;
        bool sleeping;
        public void Sleep() { sleeping = true; velocity = Vector3.zero; }
        public void WakeUp() => sleeping = false;
        public bool IsSleeping() => sleeping;
        /// <summary>
        /// Awake bodies under gravity fall onto the city's ground at y = 0, which bodies on the holes'
        /// layers (Player0..19) pass through, as the project's layer collision matrix sets.
        /// </summary>
        internal void Integrate()
        {
            // A sleeping body stays still even after velocity is set, until WakeUp is called;
            // Unity wakes a body when its velocity changes. angularVelocity is never applied here.
            if (sleeping || isKinematic) return;
            if (useGravity) velocity += new Vector3(0, -9.81f, 0) * Time.deltaTime;
            Vector3 p = transform.position + velocity * Time.deltaTime;
            // Apart from this ground plane nothing stops a body: colliders only raise messages,
            // whereas Unity's solver pushes non-trigger colliders apart.
            if (p.y < 0 && transform.position.y >= -0.01f && !LayerMask.LayerToName(gameObject.layer).StartsWith("Player")) { p.y = 0; velocity = Vector3.zero; }
            transform.position = p;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public Vector3 center;
        public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();
        public virtual Bounds bounds => default;
    }
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public override Bounds bounds
        {
            get
            {
                // Rotation is ignored, so the box stays axis-aligned; Unity's bounds enclose the
                // rotated box.
                Vector3 c = transform.position + Vector3.Scale(transform.lossyScale, center), h = Vector3.Scale(transform.lossyScale, size) / 2;
                h = new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z));
                return new Bounds { min = c - h, max = c + h };
            }
        }
    }
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        public override Bounds bounds
        {
            get
            {
                Vector3 c = transform.position + Vector3.Scale(transform.lossyScale, center);
                // Scaled by x alone, where Unity uses the largest absolute axis of lossyScale;
                // every overlap test here also treats the sphere as its bounding cube.
                float r = radius * Math.Abs(transform.lossyScale.x);
                return new Bounds { min = c - Vector3.one * r, max = c + Vector3.one * r };
            }
        }
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Vector3 point;
    }

    public static class Physics
    {
        internal static IEnumerable<Collider> Live => Object.FindObjectsOfType<Collider>().Where(c => c.enabled);
        public static Collider[] OverlapSphere(Vector3 p, float radius, int mask) =>
            Live.Where(c => (mask & (1 << c.gameObject.layer)) != 0).Where(c =>
            {
                Bounds b = c.bounds;
                Vector3 q = new Vector3(Mathf.Clamp(p.x, b.min.x, b.max.x), Mathf.Clamp(p.y, b.min.y, b.max.y), Mathf.Clamp(p.z, b.min.z, b.max.z));
                return (q - p).magnitude <= radius;
            }).ToArray();
        /// <summary>Nearest non-trigger collider box that the ray enters within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            hit.distance = float.MaxValue;
            Vector3 d = direction.normalized;
            // Triggers are never hit and no layer mask applies, while Unity's default Raycast hits
            // triggers (queriesHitTriggers) and skips the Ignore Raycast layer.
            foreach (Collider c in Live.Where(c => !c.isTrigger))
            {
                Bounds b = c.bounds;
                if (b.min.x <= origin.x && origin.x <= b.max.x && b.min.y <= origin.y && origin.y <= b.max.y && b.min.z <= origin.z && origin.z <= b.max.z) continue;
                float tmin = 0, tmax = maxDistance;
                float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z }, lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
                for (int i = 0; i < 3 && tmin <= tmax; i++)
                {
                    if (Math.Abs(dir[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) tmin = tmax + 1; continue; }
                    float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
                    tmin = Math.Max(tmin, Math.Min(t1, t2));
                    tmax = Math.Min(tmax, Math.Max(t1, t2));
                }
                if (tmin <= tmax && tmin < hit.distance) hit = new RaycastHit { collider = c, distance = tmin, point = origin + d * tmin };
            }
            return hit.collider != null;
        }
    }

    public struct AnimatorStateInfo { }
    public class StateMachineBehaviour
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
    /// <summary>One animation state of stateLength seconds, entered when enabled, with its behaviours.</summary>
    public class Animator : Behaviour
    {
        public float stateLength;
        public List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        float elapsed;
        public void SetBool(string key, bool value) => bools[key] = value;
        public bool GetBool(string key) => bools.TryGetValue(key, out bool v) && v;
        void OnEnable() => elapsed = 0;
        internal override void EngineUpdate()
        {
            // SetBool values are stored but drive no transition; the single state only times out
            // after stateLength.
            if (stateLength <= 0 || elapsed > stateLength) return;
            elapsed += Time.deltaTime;
            if (elapsed > stateLength) foreach (StateMachineBehaviour b in behaviours) b.OnStateExit(this, default, 0);
        }
    }

    public class PropertyAttribute : Attribute { }
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class ExecuteInEditMode : Attribute { }
    public class DisallowMultipleComponent : Attribute { }
    public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string text) { } }
    public class SpaceAttribute : PropertyAttribute { public SpaceAttribute(float height) { } }

    /// <summary>
    /// The frame loop that Unity itself would run: Start, physics and triggers, Update, coroutines,
    /// tweens, LateUpdate, then destruction at the end of the frame.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        /// <summary>Work that a library stand-in adds to every frame after the coroutines (tweens).</summary>
        public static event Action AfterUpdate;

        /// <summary>Forgets the whole scene and the clock, as loading an empty scene would.</summary>
        public static void Reset()
        {
            toDestroy.AddRange(objects);
            DestroyQueued();
            Resources.cache.Clear();
            objects.Clear();
            toDestroy.Clear();
            touching.Clear();
            Time.time = Time.deltaTime = 0;
        }

        static MethodInfo Find(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out MethodInfo m)) return m;
            for (Type k = t; k != null && m == null; k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
            return methods[(t, name)] = m;
        }
        internal static void Send(Component c, string message, params object[] args)
        {
            MethodInfo m = Find(c.GetType(), message);
            if (m == null) return;
            try
            {
                object r = m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
                if (r is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Debug.LogError(c.name + "." + message + ": " + e.InnerException); }
        }

        /// <summary>Gives public and [SerializeField] lists, arrays and strings empty values, as Unity's serializer does.</summary>
        internal static void Serialize(object c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // Only strings, arrays and List<> fields are filled; Unity also gives null fields
                // of [Serializable] class types a fresh instance.
                if ((!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.IsNotSerialized || f.GetValue(c) != null) continue;
                if (f.FieldType == typeof(string)) f.SetValue(c, "");
                else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
            }
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
            if (c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy) Send(c, "OnEnable");
        }
        internal static void Activate(GameObject g)
        {
            foreach (Component c in g.components.ToList())
            {
                if (!g.activeInHierarchy) return;
                Wake(c);
            }
            foreach (Transform t in g.transform.children.ToList())
                if (t.gameObject.activeSelf && g.activeInHierarchy) Activate(t.gameObject);
        }
        internal static void Broadcast(GameObject g, string message, bool wasActive)
        {
            if (!wasActive) return;
            foreach (Component c in g.components.ToList()) if (c is Behaviour b && b.enabled && c.awoken) Send(c, message);
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>()) m.coroutines.Clear();
            foreach (Transform t in g.transform.children.ToList()) Broadcast(t.gameObject, message, t.gameObject.activeSelf);
        }

        /// <summary>Moves a coroutine on; false when it has finished.</summary>
        internal static bool Step(IEnumerator e)
        {
            if (e.Current is WaitForSeconds w && Time.time < w.until) return true;
            return e.MoveNext();
        }

        static IEnumerable<Behaviour> Running() =>
            objects.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>().ToList()).Where(b => b.enabled && b.gameObject.activeInHierarchy && !b.destroyed);

        /// <summary>Runs one frame of deltaTime seconds.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (Behaviour b in Running().Where(b => !b.started).ToList()) { b.started = true; Send(b, "Start"); }
            // Physics runs once per frame with the frame's deltaTime, where Unity steps it at a
            // fixed timestep, zero or more times per frame, before Update.
            PhysicsStep();
            foreach (Behaviour b in Running()) if (b.enabled && b.gameObject.activeInHierarchy) { Send(b, "Update"); b.EngineUpdate(); }
            foreach (MonoBehaviour m in Running().OfType<MonoBehaviour>())
                foreach (IEnumerator e in m.coroutines.ToList())
                    if (m.coroutines.Contains(e) && !Step(e)) m.coroutines.Remove(e);
            AfterUpdate?.Invoke();
            foreach (Behaviour b in Running()) if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "LateUpdate");
            DestroyQueued();
        }

        static void DestroyQueued()
        {
            for (int i = 0; i < toDestroy.Count; i++)
            {
                Object o = toDestroy[i];
                if (o.destroyed) continue;
                if (o is GameObject g)
                {
                    g.SetActive(false);
                    foreach (Transform t in g.transform.children.ToList()) toDestroy.Add(t.gameObject);
                    foreach (Component c in g.components) { if (c.awoken) Send(c, "OnDestroy"); c.destroyed = true; }
                    g.transform.parent?.children.Remove(g.transform);
                    objects.Remove(g);
                }
                else if (o is Component c)
                {
                    if (c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy) Send(c, "OnDisable");
                    Send(c, "OnDestroy");
                    c.gameObject.components.Remove(c);
                    if (c is MonoBehaviour mb) mb.coroutines.Clear();
                }
                o.destroyed = true;
            }
            toDestroy.Clear();
        }

        /// <summary>Gravity, then trigger and collision messages for every pair of overlapping boxes.</summary>
        static void PhysicsStep()
        {
            foreach (Rigidbody r in Object.FindObjectsOfType<Rigidbody>()) r.Integrate();
            Collider[] live = Physics.Live.ToArray();
            Bounds[] bounds = live.Select(c => c.bounds).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length; j++)
                {
                    Collider a = live[i], b = live[j];
                    if (a.gameObject == b.gameObject || (a.attachedRigidbody == null && b.attachedRigidbody == null) || !bounds[i].Intersects(bounds[j])) continue;
                    now.Add((a, b));
                    bool trigger = a.isTrigger || b.isTrigger, was = touching.Contains((a, b)) || touching.Contains((b, a));
                    if (trigger) Pair(a, b, was ? "OnTriggerStay" : "OnTriggerEnter");
                    else if (!was) { Pair(a, b, "OnCollisionEnter"); }
                }
            foreach ((Collider a, Collider b) in touching)
                if (!now.Contains((a, b)) && !now.Contains((b, a)) && (a.isTrigger || b.isTrigger) && a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
                    Pair(a, b, "OnTriggerExit");
            touching = now;
        }
        static void Pair(Collider a, Collider b, string message)
        {
            bool collision = message == "OnCollisionEnter";
            foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (m.enabled && a.enabled && b.enabled && a.gameObject.activeInHierarchy) Send(m, message, collision ? new Collision { collider = b } : (object)b);
            foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (m.enabled && a.enabled && b.enabled && b.gameObject.activeInHierarchy) Send(m, message, collision ? new Collision { collider = a } : (object)a);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }
    public static class SceneManager
    {
        public static string activeScene = "Main";
        public static Scene GetActiveScene() => new Scene { name = activeScene };
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks straight toward its destination at speed (no mesh: the city is open ground).</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, angularSpeed = 120;
        Vector3 target;
        bool hasPath;
        public Vector3 destination { get => target; set => SetDestination(value); }
        public bool SetDestination(Vector3 v) { target = new Vector3(v.x, transform.position.y, v.z); hasPath = true; return true; }
        /// <summary>
        /// Moves in a straight line at full speed, with no acceleration, avoidance or stopping
        /// distance, keeps its own height and turns instantly, ignoring angularSpeed. Unity's agent
        /// follows a NavMesh path, accelerates and turns at angularSpeed.
        /// </summary>
        internal override void EngineUpdate()
        {
            if (!hasPath) return;
            Vector3 d = target - transform.position;
            if (d.magnitude > 1e-3f) transform.rotation = Quaternion.LookRotation(d);
            transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        }
    }
}
