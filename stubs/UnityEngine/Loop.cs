// Part of the stand-in for the Unity engine: game time, coroutine yields, input and the log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        const float Step = 0.02f;
        internal static double t, fixedT, unscaled;
        static float dt = Step, scale = 1f;
        public static float fixedDeltaTime = Step;
        public static int frameCount { get; private set; }
        public static float time { get { return (float)(Engine.inFixed ? fixedT : t); } }
        public static float deltaTime { get { return Engine.inFixed ? fixedDeltaTime : dt; } }
        /// <summary>
        /// Always the fixed 0.02 step here, whereas Unity reports the real unscaled time since the
        /// last frame.
        /// </summary>
        public static float unscaledDeltaTime { get { return Step; } }
        public static float realtimeSinceStartup { get { return (float)unscaled; } }
        public static float timeScale
        {
            get { return scale; }
            set { if (value < 0) Debug.LogError("Time.timeScale is out of range."); else scale = value; }
        }
        internal static void Advance()
        {
            frameCount++;
            dt = Step * scale;
            t += dt;
            unscaled += Step;
        }
        internal static void ResetState()
        {
            t = fixedT = unscaled = 0; frameCount = 0; scale = 1; dt = Step; fixedDeltaTime = Step;
        }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction { internal Routine routine; }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message ?? "Null"); }
        public static void LogWarning(object message) { Console.WriteLine(message ?? "Null"); }
        public static void LogError(object message) { Console.Error.WriteLine(message ?? "Null"); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public enum KeyCode
    {
        None = 0, Return = 13, Escape = 27, Space = 32, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276
    }

    public static class Input
    {
        internal static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();
        internal static bool held, pendingDown, pendingUp, down, up;
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Always zero in this stub, so the scroll wheel never moves anything; Unity reports the
        /// wheel's movement.
        /// </summary>
        public static Vector2 mouseScrollDelta { get { return Vector2.zero; } }
        internal static Touch[] touches = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= touches.Length) throw new ArgumentException("Index out of bounds.");
            return touches[index];
        }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        /// <summary>
        /// Reads the same set as GetKeyDown, and EndFrame empties it each frame, so a key counts as
        /// held for one frame only; Unity keeps GetKey true while the key is down.
        /// </summary>
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        /// <summary>
        /// Only button 0 is tracked, unlike Unity, which also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        /// <summary>The arrow keys, as the default Horizontal and Vertical axes (no smoothing).</summary>
        public static float GetAxis(string axisName)
        {
            if (axisName == "Horizontal") return (keys.Contains(KeyCode.RightArrow) ? 1f : 0f) - (keys.Contains(KeyCode.LeftArrow) ? 1f : 0f);
            if (axisName == "Vertical") return (keys.Contains(KeyCode.UpArrow) ? 1f : 0f) - (keys.Contains(KeyCode.DownArrow) ? 1f : 0f);
            return 0f;
        }
        internal static void BeginFrame()
        {
            keys = pendingKeys; pendingKeys = new HashSet<KeyCode>();
            down = pendingDown; up = pendingUp; pendingDown = pendingUp = false;
        }
        internal static void EndFrame() { keys.Clear(); down = up = false; }
        internal static void ResetState()
        {
            touches = new Touch[0];
            pendingKeys.Clear(); keys.Clear(); held = pendingDown = pendingUp = down = up = false; mousePosition = Vector3.zero;
        }
    }
}
