// Part of the stand-in for the Unity engine: scenes by build index, from the table that the host fills.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal int sceneIndex;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
    }

    public static partial class SceneManager
    {
        static readonly Dictionary<int, KeyValuePair<string, Action>> table = new Dictionary<int, KeyValuePair<string, Action>>();
        static readonly List<AsyncOperation> ops = new List<AsyncOperation>();
        static Scene active = new Scene { buildIndex = -1, name = "" };
        static int pending = -1;

        public static void Register(int buildIndex, string name, Action build) { table[buildIndex] = new KeyValuePair<string, Action>(name, build); }

        public static Scene GetActiveScene() { return active; }

        static bool Known(int index)
        {
            if (table.ContainsKey(index)) return true;
            Debug.LogError("Scene with build index: " + index + " couldn't be loaded because it has not been added to the build settings.");
            return false;
        }

        // called during a frame, the load takes effect at the end of that frame; called by the host, at once
        public static void LoadScene(int sceneBuildIndex)
        {
            if (!Known(sceneBuildIndex)) return;
            if (Engine.inFrame) pending = sceneBuildIndex; else Load(sceneBuildIndex);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single); }
        /// <summary>
        /// The mode is ignored, so Additive replaces the current scene as Single does. Unity keeps
        /// the loaded scenes for Additive.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
        {
            if (!Known(sceneBuildIndex)) return null;
            var op = new AsyncOperation { sceneIndex = sceneBuildIndex };
            ops.Add(op);
            return op;
        }

        static void Load(int index)
        {
            var entry = table[index];
            active = new Scene { buildIndex = index, name = entry.Key };
            Engine.SwitchScene(entry.Value);
        }

        internal static void EndOfFrame()
        {
            foreach (var op in ops.ToList())
            {
                // Progress climbs by 0.1 at each end of frame rather than with real loading. It
                // reaches 0.9 on the ninth call and loads in that same call when activation is
                // allowed.
                if (op.progress < 0.9f) op.progress = Math.Min(0.9f, (float)Math.Round(op.progress + 0.1f, 1));
                if (op.progress >= 0.9f && op.allowSceneActivation)
                {
                    ops.Remove(op);
                    Load(op.sceneIndex);
                    op.progress = 1f;
                    op.isDone = true;
                }
            }
            if (pending >= 0) { int i = pending; pending = -1; Load(i); }
        }

        internal static void ResetState()
        {
            ops.Clear();
            pending = -1;
            active = new Scene { buildIndex = -1, name = "" };
        }
    }
}
