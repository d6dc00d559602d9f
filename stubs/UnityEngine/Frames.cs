// Stand-in for the Unity engine's own part that calls scripts: Awake, Start, Update, coroutines,
// the application's focus and pause, and OnDestroy, on a frame clock that a run advances with
// Frames.Update. Time passes only with frames; nothing sleeps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Frames
    {
        /// <summary>
        /// Seconds of the frame clock that pass with each frame.
        /// </summary>
        public const float deltaTime = 0.02f;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static KeyCode pressedKey = KeyCode.None;
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        public static int frameCount { get; private set; }

        public static float time
        {
            get { return frameCount * deltaTime; }
        }

        /// <summary>
        /// Runs frames: Start where it is due, Update, the coroutines whose wait is over, then the
        /// destructions the frame asked for.
        /// </summary>
        public static void Update(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                frameCount++;
                List<MonoBehaviour> live = Live();
                foreach (MonoBehaviour b in live)
                {
                    if (!b.started && b.gameObject.activeInHierarchy)
                    {
                        b.started = true;
                        IEnumerator routine = Call(b, "Start") as IEnumerator;
                        if (routine != null)
                        {
                            b.StartCoroutine(routine);
                        }
                    }
                }
                foreach (MonoBehaviour b in live)
                {
                    if (b.started && b.gameObject.activeInHierarchy)
                    {
                        Call(b, "Update");
                    }
                }
                foreach (Coroutine c in coroutines.ToArray())
                {
                    if (c.owner == null || !c.owner.gameObject.activeInHierarchy)
                    {
                        c.done = true;
                    }
                    if (!c.done && (c.waitFor != null ? c.waitFor.done : frameCount >= c.resumeFrame && time >= c.resumeTime))
                    {
                        Step(c);
                    }
                }
                coroutines.RemoveAll(c => c.done);
                foreach (Object o in destroyQueue.ToArray())
                {
                    o.DestroyNow();
                }
                destroyQueue.Clear();
                pressedKey = KeyCode.None;
            }
        }

        /// <summary>
        /// The application gains or loses focus: OnApplicationFocus on every live script.
        /// </summary>
        public static void Focus(bool focus)
        {
            foreach (MonoBehaviour b in Live())
            {
                Call(b, "OnApplicationFocus", focus);
            }
        }

        public static void Pause(bool pause)
        {
            foreach (MonoBehaviour b in Live())
            {
                Call(b, "OnApplicationPause", pause);
            }
        }

        /// <summary>
        /// The key counts as pressed down during the next frame.
        /// </summary>
        public static void Press(KeyCode key)
        {
            pressedKey = key;
        }

        /// <summary>
        /// Destroys every object and starts the clock again, as loading an empty scene would.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray())
            {
                root.DestroyNow();
            }
            coroutines.Clear();
            destroyQueue.Clear();
            frameCount = 0;
            pressedKey = KeyCode.None;
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject root in roots.ToArray())
            {
                foreach (MonoBehaviour b in root.GetComponentsInChildren<MonoBehaviour>(false))
                {
                    if (b.awoken)
                    {
                        live.Add(b);
                    }
                }
            }
            return live;
        }

        internal static void Awaken(GameObject go)
        {
            foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(false))
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            }
        }

        internal static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                c.done = true;
                return;
            }
            object yielded = c.routine.Current;
            WaitForSeconds wait = yielded as WaitForSeconds;
            c.waitFor = yielded as Coroutine;
            c.resumeFrame = frameCount + 1;
            c.resumeTime = wait != null ? time + wait.seconds : 0;
        }

        /// <summary>
        /// The method of that name and argument count on the most derived class that has one,
        /// private ones included, as Unity finds a script's messages.
        /// </summary>
        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            string key = type.FullName + "." + name + "/" + argc;
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == argc)
                    {
                        found = m;
                        break;
                    }
                }
            }
            methods[key] = found;
            return found;
        }

        internal static object Call(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo m = FindMethod(b.GetType(), name, args.Length);
            return m == null ? null : Invoke(b, m, args);
        }

        /// <summary>
        /// As in Unity, an exception in a script is logged and the frame goes on.
        /// </summary>
        internal static object Invoke(object target, MethodInfo m, params object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }
    }
}
