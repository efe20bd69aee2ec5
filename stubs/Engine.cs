// Stand-in for the Unity engine's player loop, its clock, its input and its coroutines. The host
// (example/) calls Engine.NewScene, builds its objects, sets the input and calls Engine.Frame.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        private static List<Routine> routines = new List<Routine>();
        private static int frame;

        /// <summary>An empty world at time 0, with no input and full volume.</summary>
        public static void NewScene()
        {
            objects.Clear();
            routines.Clear();
            frame = 0;
            Time.time = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            Input.Release();
            Input.Reset();
        }

        /// <summary>
        /// One frame: the clock moves on by seconds times timeScale, then Start on behaviours that
        /// have not started, Update on enabled ones of active objects, the coroutines that are due,
        /// and those that wait for the end of the frame.
        /// </summary>
        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;

            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject obj in objects.ToArray())
            {
                if (obj.activeInHierarchy)
                {
                    live.AddRange(obj.GetComponents<MonoBehaviour>());
                }
            }
            foreach (MonoBehaviour behaviour in live)
            {
                if (!behaviour.started && behaviour.Runs())
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in live)
            {
                if (behaviour.started && behaviour.Runs())
                {
                    Call(behaviour, "Update");
                }
            }

            foreach (Routine routine in routines.ToArray())
            {
                if (!routine.endOfFrame && routine.steppedIn < frame && Time.time >= routine.resumeAt)
                {
                    Step(routine);
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.endOfFrame)
                {
                    Step(routine);
                }
            }
            Input.Reset();
        }

        internal static void Start(IEnumerator body)
        {
            Routine routine = new Routine();
            routine.body = body;
            routines.Add(routine);
            Step(routine);
        }

        private static void Step(Routine routine)
        {
            routine.steppedIn = frame;
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
            routine.endOfFrame = routine.body.Current is WaitForEndOfFrame;
        }

        /// <summary>The engine calls the message methods whatever their access.</summary>
        internal static void Call(Component target, string method, params object[] args)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info != null)
            {
                info.Invoke(target, args);
            }
        }

        private class Routine
        {
            public IEnumerator body;
            public float resumeAt;
            public bool endOfFrame;
            public int steppedIn;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    /// <summary>Waits in scaled time, so it stalls while timeScale is 0.</summary>
    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public enum KeyCode { C, S }

    /// <summary>
    /// The mouse (or one finger) and the keys. The host sets them before a frame; the down and up
    /// flags and the keys hold for that one frame.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        private static bool held;
        private static bool down;
        private static bool up;
        private static HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

        public static void Press(float x, float y)
        {
            held = true;
            down = true;
            mousePosition = new Vector3(x, y, 0);
        }

        public static void Release()
        {
            held = false;
            up = true;
        }

        public static void PressKey(KeyCode key)
        {
            keys.Add(key);
        }

        internal static void Reset()
        {
            down = false;
            up = false;
            keys.Clear();
        }
    }
}
