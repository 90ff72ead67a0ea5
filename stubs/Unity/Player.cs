// Stand-in host API: the program that plays the engine's part steps frames, presses keys and resets.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        public static bool IsQuitting { get; internal set; }

        public static event Action Quitting;

        // Root objects in creation order, alive ones only.
        public static IEnumerable<GameObject> Roots
        {
            get { return Scene.Roots(); }
        }

        // Advances game time, then runs one frame: pending Start calls, Update calls, due Invoke calls,
        // coroutine steps.
        public static void Step(float deltaTime)
        {
            if (deltaTime < 0f || float.IsNaN(deltaTime))
            {
                deltaTime = 0f;
            }
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.realtimeSinceStartup = Time.time;
            Input.BeginFrame();
            try
            {
                Scene.RunFrame();
            }
            finally
            {
                Input.EndFrame();
            }
        }

        // GetKeyDown(key) and GetKey(key) are true during the next Step only.
        public static void PressKey(KeyCode key)
        {
            Input.s_Pending.Add(key);
        }

        // Forgets every object (no callbacks) and puts every static of the stand-in back to its start.
        public static void Reset()
        {
            Scene.Clear();
            Messenger.Cleanup();
            Input.s_Pending.Clear();
            Input.s_Down.Clear();
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.realtimeSinceStartup = 0f;
            IsQuitting = false;
            PlayerPrefs.DropCache();
            QualitySettings.s_Level = 0;
            Screen.fullScreen = false;
            Camera.s_Main = null;
            UICamera.ResetStatics();
            UIToggle.ResetStatics();
            UIProgressBar.current = null;
            UITweener.current = null;
            NGUITools.soundVolume = 1f;
        }

        // Prints an exception as the engine logs it: type, message, stack trace.
        public static void ReportException(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null)
            {
                e = e.InnerException;
            }
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
            foreach (string line in (e.StackTrace ?? "").Split('\n'))
            {
                // Frames of the reflection call that delivered the message are noise, not script code.
                if (line.Trim().Length > 0 && !line.Contains(" System.Reflection.") && !line.Contains(" System.RuntimeType.")
                    && !line.Contains("InvokeStub_"))
                {
                    Console.WriteLine(line.TrimEnd('\r'));
                }
            }
        }

        internal static void RaiseQuitting()
        {
            Action handler = Quitting;
            if (handler != null)
            {
                handler();
            }
        }
    }
}
