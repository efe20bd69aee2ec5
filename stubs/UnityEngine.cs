// Stand-in for the Unity engine's objects, components, values and services that the game's scripts
// call. Plain: nothing is drawn or heard, there is no physics simulation, and the host delivers the
// contacts. The camera looks straight down, and a touch finds the topmost box under it.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>A copy of the name and tag at the given place; the effects have no parts.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The copy is active even when the original is inactive, and it gets no components or
            // children. In Unity, the clone keeps the original's active state and copies its
            // components and children.
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.transform.position = position;
            return copy;
        }

        /// <summary>Frees obj's native memory; a stand-in object holds none, so nothing is left to free.</summary>
        public static void Destroy(Object obj)
        {
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        private bool active = true;
        private List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake runs here when a component is added; Unity calls Awake at once on a
            // behaviour added to an active object.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            List<T> found = GetComponents<T>();
            return found.Count > 0 ? found[0] : default(T);
        }

        internal List<T> GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T one)
                {
                    found.Add(one);
                }
            }
            return found;
        }

        /// <summary>Calls the named method, whatever its access, on every component that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A method that no component has is skipped silently here, unlike Unity, which by
            // default logs an error when a message finds no receiver.
            foreach (Component component in components.ToArray())
            {
                Engine.Call(component, methodName, value);
            }
        }

        /// <summary>Only objects active in the hierarchy are found.</summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that was never defined gives an empty array here, unlike Unity, which throws.
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject obj in Engine.objects)
            {
                if (obj.tag == tag && obj.activeInHierarchy)
                {
                    found.Add(obj);
                }
            }
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        internal bool Runs()
        {
            return enabled && gameObject.activeInHierarchy;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the routine up to its first yield now; Engine.Frame resumes it.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Start(routine);
        }
    }

    /// <summary>Translation only: the world position is the parent's plus the local one.</summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 eulerAngles;
        public Transform parent { get; private set; }
        private List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>The world position stays.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent = newParent;
            // A null newParent throws here, unlike Unity, where SetParent(null) moves the object
            // to the root.
            newParent.children.Add(this);
            position = world;
        }

        public Transform Find(string childName)
        {
            // Matches only a direct child's exact name; Unity's Find also follows paths such as
            // "a/b" through nested children.
            foreach (Transform child in children)
            {
                if (child.name == childName)
                {
                    return child;
                }
            }
            return null;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            // Angles are added axis by axis, and % keeps the sign, so -30 stays -30. Unity
            // composes rotations and reports eulerAngles from 0 to 360.
            eulerAngles = new Vector3((eulerAngles.x + xAngle) % 360, (eulerAngles.y + yAngle) % 360, (eulerAngles.z + zAngle) % 360);
        }
    }

    /// <summary>
    /// Looks straight down: a screen pixel maps linearly onto world x and z, the screen's height
    /// spanning 2 * orthographicSize world units around the camera's position.
    /// </summary>
    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                foreach (GameObject obj in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera camera = obj.GetComponent<Camera>();
                    if (camera != null && camera.enabled)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 eye = transform.position;
            Vector3 origin = new Vector3(eye.x + (pos.x - Screen.width / 2f) * unit, eye.y, eye.z + (pos.y - Screen.height / 2f) * unit);
            return new Ray(origin, new Vector3(0, -1, 0));
        }
    }

    public class Light : Behaviour
    {
        public Color color = new Color(1, 1, 1);
    }

    /// <summary>Silent.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
        }
    }

    public class AudioClip : Object
    {
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
    }

    /// <summary>A box centred on its object; the only kind that a ray finds.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        public Collider collider;

        public Collision(Collider collider)
        {
            this.collider = collider;
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        /// <summary>The topmost active box under a downward ray, hit on its top face.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (GameObject obj in Engine.objects)
            {
                BoxCollider box = obj.GetComponent<BoxCollider>();
                if (box == null || !obj.activeInHierarchy)
                {
                    continue;
                }
                Vector3 centre = box.transform.position;
                float top = centre.y + box.size.y / 2;
                if (System.Math.Abs(ray.origin.x - centre.x) <= box.size.x / 2
                    && System.Math.Abs(ray.origin.z - centre.z) <= box.size.z / 2
                    && (!found || top > hitInfo.point.y))
                {
                    found = true;
                    hitInfo.collider = box;
                    hitInfo.point = new Vector3(ray.origin.x, top, ray.origin.z);
                }
            }
            return found;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public enum TextureFormat { RGB24 }

    /// <summary>No renderer stands behind it, so a texture holds its size and no pixels.</summary>
    public class Texture2D : Object
    {
        public int width;
        public int height;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
        }

        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void Apply()
        {
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 480 by 800 and writable here; in Unity these are read-only and report the real
        /// screen or window.
        /// </summary>
        public static int width = 480;
        public static int height = 800;
    }

    public enum RuntimePlatform { OSXEditor, IPhonePlayer, Android }

    public enum SystemLanguage { English, Spanish, Unknown }

    public static class Application
    {
        /// <summary>A phone game: Android unless the host sets another.</summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;

        /// <summary>From the LANG environment variable: es is Spanish, en English, any other Unknown.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = System.Environment.GetEnvironmentVariable("LANG") ?? "";
                if (lang.StartsWith("es"))
                {
                    return SystemLanguage.Spanish;
                }
                return lang.StartsWith("en") ? SystemLanguage.English : SystemLanguage.Unknown;
            }
        }

        public static void OpenURL(string url)
        {
            System.Console.WriteLine("Application.OpenURL: " + url);
        }

        /// <summary>No renderer: says what it would save.</summary>
        public static void CaptureScreenshot(string filename, int superSize)
        {
            System.Console.WriteLine("Application.CaptureScreenshot: " + filename + " at " + superSize + "x");
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public static class Random
    {
        private static System.Random source = new System.Random();

        public static void InitState(int seed)
        {
            source = new System.Random(seed);
        }

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max)
        {
            return source.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            // Max is never returned here, while Unity's float Range can return max.
            return min + (float)source.NextDouble() * (max - min);
        }
    }

    /// <summary>Kept in a file, read and written on each call, so values outlast a run.</summary>
    public static class PlayerPrefs
    {
        public static string path = "PlayerPrefs.txt";

        public static bool HasKey(string key) { return Load().ContainsKey(key); }

        public static int GetInt(string key)
        {
            int value;
            return int.TryParse(GetString(key), out value) ? value : 0;
        }

        public static string GetString(string key)
        {
            string value;
            return Load().TryGetValue(key, out value) ? value : "";
        }

        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

        public static void SetString(string key, string value)
        {
            Dictionary<string, string> prefs = Load();
            prefs[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pref in prefs)
            {
                lines.Add(pref.Key + "\t" + pref.Value);
            }
            File.WriteAllLines(path, lines);
        }

        private static Dictionary<string, string> Load()
        {
            Dictionary<string, string> prefs = new Dictionary<string, string>();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] pair = line.Split('\t', 2);
                    prefs[pair[0]] = pair.Length > 1 ? pair[1] : "";
                }
            }
            return prefs;
        }
    }
}
