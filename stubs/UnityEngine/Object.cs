// Stand-in for the Unity engine's UnityEngine.Object: a name, destruction at the end of the frame,
// and Unity's comparison in which a destroyed object equals null.
namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// As in Unity, the object goes at the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Frames.destroyQueue.Add(obj);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj != null)
            {
                obj.DestroyNow();
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject root in Frames.roots.ToArray())
            {
                T found = root.GetComponentInChildren<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        internal virtual void DestroyNow()
        {
            destroyed = true;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null || x.destroyed;
            bool yNull = (object)y == null || y.destroyed;
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }
    }
}
