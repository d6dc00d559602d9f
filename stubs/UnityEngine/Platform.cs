// Stand-in for the Unity engine's platform services: Application, Screen, Input, Debug, Random,
// LayerMask, Handheld and the RequireComponent attribute. A run sets the platform, the data folder
// and the screen size; a key is pressed through Frames.Press.
using System;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16
    }

    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        public static event Action quitting;

        /// <summary>
        /// Settable in this stub so that a run can choose the platform, unlike Unity, where it is
        /// read-only.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

        public static string persistentDataPath { get; set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "unity-persistent-data");

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            if (quitting != null)
            {
                quitting();
            }
        }

        internal static void Log(object message, string stackTrace, LogType type)
        {
            Console.WriteLine((type == LogType.Log ? "" : type + ": ") + message);
            if (logMessageReceived != null)
            {
                logMessageReceived(message == null ? "Null" : message.ToString(), stackTrace, type);
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Application.Log(message, "", LogType.Log);
        }

        public static void LogWarning(object message)
        {
            Application.Log(message, "", LogType.Warning);
        }

        public static void LogError(object message)
        {
            Application.Log(message, "", LogType.Error);
        }

        public static void LogException(Exception exception)
        {
            Application.Log(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception);
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// Width and height are settable in this stub and start at fixed values, unlike Unity,
        /// where they are read-only and come from the display.
        /// </summary>
        public static int width { get; set; } = 1080;

        public static int height { get; set; } = 1920;

        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    /// <summary>
    /// Holds only two of Unity's key codes.
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return key != KeyCode.None && Frames.pressedKey == key;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// A whole number from min up to but not including max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max > min ? random.Next(min, max) : min;
        }
    }

    public static class LayerMask
    {
        static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public static int NameToLayer(string layerName)
        {
            return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(layers, layerName);
        }
    }

    public enum FullScreenMovieControlMode
    {
        Full = 0,
        Minimal = 1,
        CancelOnInput = 2,
        Hidden = 3
    }

    public static class Handheld
    {
        /// <summary>
        /// No movie is shown here; the request is logged.
        /// </summary>
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Debug.Log("PlayFullScreenMovie " + path + " " + controlMode);
            return true;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }
}
