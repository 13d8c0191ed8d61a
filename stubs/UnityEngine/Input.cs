// Stand-in for the engine: input that the driver presses and releases, the clock that the frame
// loop sets, the console log and the quit request. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Tab,
        Escape,
        Space,
        A,
        C,
        D,
        J,
        L,
        X,
        RightArrow,
        LeftArrow,
        LeftControl
    }

    /// <summary>
    /// Down and Up last the one frame in which the driver pressed or released.
    /// </summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static readonly HashSet<int> buttons = new HashSet<int>();
        private static readonly HashSet<int> buttonsDown = new HashSet<int>();
        private static readonly HashSet<int> buttonsUp = new HashSet<int>();

        /// <summary>
        /// Settable here so the driver can place the pointer, unlike Unity, where mousePosition is
        /// read-only and follows the real pointer.
        /// </summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetMouseButton(int button) { return buttons.Contains(button); }
        public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
        public static bool GetMouseButtonUp(int button) { return buttonsUp.Contains(button); }

        /// <summary>
        /// Only the Horizontal axis is set up: -1, 0 or 1 from the held arrows or A/D, unsmoothed.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            if (axisName != "Horizontal")
            {
                throw new ArgumentException("Input Axis " + axisName + " is not setup");
            }
            float axis = 0f;
            if (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D))
            {
                axis += 1f;
            }
            if (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A))
            {
                axis -= 1f;
            }
            return axis;
        }

        public static void Press(KeyCode key)
        {
            if (keys.Add(key))
            {
                keysDown.Add(key);
            }
        }

        public static void Release(KeyCode key)
        {
            keys.Remove(key);
        }

        public static void PressMouse(int button)
        {
            if (buttons.Add(button))
            {
                buttonsDown.Add(button);
            }
        }

        public static void ReleaseMouse(int button)
        {
            if (buttons.Remove(button))
            {
                buttonsUp.Add(button);
            }
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
            buttonsDown.Clear();
            buttonsUp.Clear();
        }

        internal static void Clear()
        {
            EndFrame();
            keys.Clear();
            buttons.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }

        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which draws the ray as a line in the Scene
        /// view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }

        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which draws a wireframe sphere in the Scene
        /// view while gizmos are drawn.
        /// </summary>
        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }

    public static class Application
    {
        /// <summary>
        /// Ends the frame loop after the current frame.
        /// </summary>
        public static void Quit()
        {
            FrameLoop.quitting = true;
        }
    }
}
