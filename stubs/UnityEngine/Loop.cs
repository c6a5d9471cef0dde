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
        public static float maximumDeltaTime = 0.3333333f;
        public static int frameCount { get; private set; }
        public static float time { get { return (float)(Engine.inFixed ? fixedT : t); } }
        public static float deltaTime { get { return Engine.inFixed ? fixedDeltaTime : dt; } }
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float fixedTime { get { return (float)fixedT; } }
        public static float unscaledDeltaTime { get { return Step; } }
        public static float unscaledTime { get { return (float)unscaled; } }
        public static float realtimeSinceStartup { get { return (float)unscaled; } }
        public static float timeSinceLevelLoad { get { return (float)(t - SceneManagement.SceneManager.loadTime); } }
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
    public sealed class WaitForSecondsRealtime : YieldInstruction { internal float seconds; public WaitForSecondsRealtime(float time) { seconds = time; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public abstract class CustomYieldInstruction : System.Collections.IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> f; public WaitUntil(Func<bool> predicate) { f = predicate; }
        public override bool keepWaiting { get { return !f(); } }
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> f; public WaitWhile(Func<bool> predicate) { f = predicate; }
        public override bool keepWaiting { get { return f(); } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarning(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogException(Exception e) { Engine.LogException(e); }
        public static void DrawLine(Vector3 a, Vector3 b) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
        public static void DrawRay(Vector3 a, Vector3 d) { }
        public static void DrawRay(Vector3 a, Vector3 d, Color c) { }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition, rawPosition;
        public float deltaTime;
        public int tapCount;
        public TouchPhase phase;
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow, F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, Mouse0 = 323, Mouse1, Mouse2, Menu = 319
    }

    public static class Input
    {
        internal static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();
        internal static bool held, pendingDown, pendingUp, down, up;
        public static Vector3 mousePosition;
        public static Vector2 mouseScrollDelta { get { return Vector2.zero; } }
        public static bool multiTouchEnabled = true;
        public static int touchCount { get { return 0; } }
        public static Touch[] touches { get { return new Touch[0]; } }
        public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
        public static bool anyKey { get { return keys.Count > 0 || held; } }
        public static bool anyKeyDown { get { return keys.Count > 0 || down; } }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static float GetAxis(string axisName) { return 0f; }
        public static float GetAxisRaw(string axisName) { return 0f; }
        public static bool GetButtonDown(string buttonName) { return false; }
        internal static void BeginFrame()
        {
            keys = pendingKeys; pendingKeys = new HashSet<KeyCode>();
            down = pendingDown; up = pendingUp; pendingDown = pendingUp = false;
        }
        internal static void EndFrame() { keys.Clear(); down = up = false; }
        internal static void ResetState()
        {
            pendingKeys.Clear(); keys.Clear(); held = pendingDown = pendingUp = down = up = false; mousePosition = Vector3.zero;
        }
    }
}
