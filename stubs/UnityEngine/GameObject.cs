// Stand-in for the Unity engine's GameObject: components, activation, the hierarchy through its
// Transform, lookup by name and SendMessage, which the phone's native layer uses for its callbacks.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool _active = true;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform in this stub, unlike Unity, which gives a plain
            // Transform.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            Frames.roots.Add(this);
        }

        public Transform transform { get; private set; }

        public int layer { get; set; }

        public bool activeSelf
        {
            get { return _active; }
        }

        public bool activeInHierarchy
        {
            get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            _active = value;
            if (!was && activeInHierarchy)
            {
                Frames.Awaken(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds what the type's RequireComponent attributes ask for first; Awake runs at once on an
        /// active object, otherwise when it is activated.
        /// </summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(require.m_Type0) == null)
                {
                    AddComponent(require.m_Type0);
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy)
            {
                Frames.Awaken(this);
            }
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (!c.destroyed && c is T)
                {
                    found.Add((T)(object)c);
                }
            }
            return found.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>(false);
            return all.Length > 0 ? all[0] : default(T);
        }

        /// <summary>
        /// This object and its descendants, depth first; inactive ones only when asked for.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            found.AddRange(GetComponents<T>());
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Collect(found, includeInactive);
            }
        }

        /// <summary>
        /// The first active object with this name.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject root in Frames.roots.ToArray())
            {
                foreach (Transform t in root.GetComponentsInChildren<Transform>(false))
                {
                    // A name with slashes is compared whole in this stub, unlike Unity, which
                    // reads it as a path through the hierarchy.
                    if (t.name == name)
                    {
                        return t.gameObject;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Calls the method of that name, private ones included, on every script of this object.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
            {
                MethodInfo m = Frames.FindMethod(b.GetType(), methodName, 1);
                // An object with no such method gets no error in this stub, unlike Unity, whose
                // SendMessage requires a receiver by default and logs an error.
                if (m != null)
                {
                    Frames.Invoke(b, m, value);
                }
            }
        }

        internal override void DestroyNow()
        {
            if (destroyed)
            {
                return;
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.DestroyNow();
            }
            foreach (Component c in components.ToArray())
            {
                c.DestroyNow();
            }
            transform.Detach();
            Frames.roots.Remove(this);
            base.DestroyNow();
        }
    }
}
