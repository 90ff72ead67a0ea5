// Stand-in for the static UnityEngine services the game scripts call (time, input, application, log, ...).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Supplies fixed or console-only versions of engine services: time moves only when Player.Step
    /// is called, the screen is always 1024 by 768, the platform is always LinuxPlayer, OpenURL
    /// only prints the link, and GetKey is true only in the one frame a key was pressed, not for as
    /// long as it is held as in Unity.
    /// </summary>
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    // Keys are pressed by the host (Player.PressKey) for one frame; the mouse is never pressed.
    public static class Input
    {
        internal static HashSet<KeyCode> s_Pending = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

        public static Vector3 mousePosition
        {
            get { return Vector3.zero; }
        }

        public static bool GetKey(KeyCode key)
        {
            return s_Down.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_Down.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return false;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return false;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return false;
        }

        internal static void BeginFrame()
        {
            s_Down = s_Pending;
            s_Pending = new HashSet<KeyCode>();
        }

        internal static void EndFrame()
        {
            s_Down.Clear();
        }
    }

    public static class Application
    {
        private static string s_DataPath;

        // A 1x1 PNG holding one fully transparent pixel.
        private const string BlankPng =
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR42mNgAAIAAAUAAen63NgAAAAASUVORK5CYII=";

        public static string dataPath
        {
            get { return s_DataPath ?? Environment.CurrentDirectory; }
            set { s_DataPath = value; }
        }

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }

        // Runs OnApplicationQuit, then tells the host; the host ends its own loop.
        public static void Quit()
        {
            if (Player.IsQuitting)
            {
                return;
            }
            Scene.OnQuit();
            Player.IsQuitting = true;
            Player.RaiseQuitting();
        }

        /// <summary>
        /// Writes a blank 1x1 image at once instead of the rendered screen that Unity saves.
        /// </summary>
        public static void CaptureScreenshot(string filename)
        {
            try
            {
                string path = Path.GetFullPath(filename);
                string dir = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                File.WriteAllBytes(path, Convert.FromBase64String(BlankPng));
            }
            catch (Exception e)
            {
                Debug.LogError("CaptureScreenshot failed: " + e.Message);
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(Text(message));
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + Text(message));
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + Text(message));
        }

        private static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }
    }

    public static class QualitySettings
    {
        internal static int s_Level;

        public static void SetQualityLevel(int index)
        {
            s_Level = index;
        }

        public static int GetQualityLevel()
        {
            return s_Level;
        }
    }

    public static class Random
    {
        private static System.Random s_Random = new System.Random();

        // Both ends inclusive.
        public static float Range(float min, float max)
        {
            return min + (float)s_Random.NextDouble() * (max - min);
        }

        // max exclusive; returns min when max <= min.
        public static int Range(int min, int max)
        {
            return max <= min ? min : s_Random.Next(min, max);
        }
    }

    public static class Screen
    {
        public static int width
        {
            get { return 1024; }
        }

        public static int height
        {
            get { return 768; }
        }

        public static bool fullScreen { get; set; }
    }

    // Nothing is drawn, so nothing is ever hit.
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            return false;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }

    // Text assets only: <dataPath>/Resources/<path>.txt.
    public static class Resources
    {
        public static Object Load(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            string file = Path.Combine(Application.dataPath, "Resources", path + ".txt");
            if (!File.Exists(file))
            {
                return null;
            }
            TextAsset asset = new TextAsset(File.ReadAllText(file, System.Text.Encoding.UTF8));
            asset.name = Path.GetFileName(path);
            return asset;
        }
    }
}
