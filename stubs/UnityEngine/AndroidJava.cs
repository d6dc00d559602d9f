// Stand-in for the Unity engine's AndroidJavaClass and AndroidJavaObject: a Java class is the C#
// class of the same full name in stubs/Android, and its static methods and fields are reached by
// name and argument count.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message)
            : base(message)
        {
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        readonly string _className;

        public AndroidJavaObject(string className, params object[] args)
        {
            // The arguments are ignored and no Java object is created; only the class name is
            // kept, unlike Unity, which constructs the Java object.
            _className = className;
        }

        public override string ToString()
        {
            return _className;
        }

        /// <summary>
        /// Releases nothing in this stub, unlike Unity, which frees the Java reference.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly Type _type;

        public AndroidJavaClass(string className)
            : base(className)
        {
            _type = typeof(AndroidJavaClass).Assembly.GetType(className);
            if (_type == null)
            {
                throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
            }
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Invoke(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)Invoke(methodName, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            FieldInfo field = _type.GetField(fieldName, BindingFlags.Public | BindingFlags.Static);
            if (field == null)
            {
                throw new AndroidJavaException("java.lang.NoSuchFieldError: " + fieldName);
            }
            return (T)field.GetValue(null);
        }

        object Invoke(string methodName, object[] args)
        {
            foreach (MethodInfo m in _type.GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                // The first public static method with this name and argument count is taken,
                // whatever the argument types, unlike Unity, which builds a signature from those
                // types.
                if (m.Name == methodName && m.GetParameters().Length == args.Length)
                {
                    try
                    {
                        return m.Invoke(null, args);
                    }
                    catch (TargetInvocationException e)
                    {
                        throw new AndroidJavaException(e.InnerException.Message);
                    }
                }
            }
            throw new AndroidJavaException("java.lang.NoSuchMethodError: " + methodName);
        }
    }
}
