// Part of the stand-in for the Unity engine: sound, animation, particles, sprites, meshes, materials and screen
// settings are plain holders that keep what is set and play or draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { public float length { get { return 0f; } } }

    public static class AudioListener
    {
        public static float volume = 1f;
        public static bool pause;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, time;
        public bool loop, mute, playOnAwake = true;
        public bool isPlaying { get; private set; }
        public AudioClip lastOneShot;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void UnPause() { isPlaying = true; }
        public void PlayOneShot(AudioClip c) { lastOneShot = c; }
        public void PlayOneShot(AudioClip c, float volumeScale) { lastOneShot = c; }
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public bool playAutomatically = true;
        public string lastPlayed;
        public bool isPlaying { get { return false; } }
        public bool IsPlaying(string name) { return false; }
        public bool Play() { lastPlayed = clip ? clip.name : ""; return true; }
        public bool Play(string animation) { lastPlayed = animation; return true; }
        public void CrossFade(string animation) { lastPlayed = animation; }
        public void Stop() { }
        public void Stop(string name) { }
    }
    public class AnimationClip : Object { public float length { get { return 0f; } } }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public string lastPlayed;
        public void Play(string stateName) { lastPlayed = stateName; }
        public void Play(string stateName, int layer) { lastPlayed = stateName; }
        public void SetTrigger(string name) { parameters[name] = true; }
        public void ResetTrigger(string name) { parameters[name] = false; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out var v) && v is bool b && b; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out var v) && v is int i ? i : 0; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out var v) && v is float f ? f : 0f; }
    }

    public class ParticleSystem : Component
    {
        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color color) { this.color = color; }
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
        }
        public struct MainModule
        {
            internal ParticleSystem ps;
            public MinMaxGradient startColor { get { return ps.startColorValue; } set { ps.startColorValue = value; } }
            public bool loop { get { return ps.loopValue; } set { ps.loopValue = value; } }
        }
        internal MinMaxGradient startColorValue = new MinMaxGradient(Color.white);
        internal bool loopValue = true;
        public MainModule main { get { return new MainModule { ps = this }; } }
        public bool isPlaying { get; private set; }
        public bool isStopped { get { return !isPlaying; } }
        public void Play() { isPlaying = true; }
        public void Play(bool withChildren) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Stop(bool withChildren) { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void Clear() { }
    }

    public class Texture : Object
    {
        public int width, height;
    }
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, pivot = pivot }; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return Create(texture, rect, pivot); }
    }

    public class Shader : Object { public static Shader Find(string name) { return new Shader { name = name }; } }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Shader shader;
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { color = source.color; mainTexture = source.mainTexture; shader = source.shader; name = source.name; }
        public void SetColor(string name, Color value) { if (name == "_Color") color = value; else colors[name] = value; }
        public Color GetColor(string name) { return name == "_Color" ? color : colors.TryGetValue(name, out var c) ? c : Color.clear; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public Material[] sharedMaterials = new Material[0];
        [NonSerialized] bool own;
        // like Unity, the first use of material(s) gives this renderer its own copies of the shared materials
        public Material[] materials
        {
            get
            {
                if (!own) { sharedMaterials = sharedMaterials.Length == 0 ? new[] { new Material((Shader)null) } : Array.ConvertAll(sharedMaterials, m => m ? new Material(m) : null); own = true; }
                return sharedMaterials;
            }
            set { sharedMaterials = value; own = true; }
        }
        public Material material { get { return materials[0]; } set { materials = new[] { value }; } }
        public Material sharedMaterial { get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; } set { sharedMaterials = new[] { value }; own = false; } }
        public bool isVisible { get { return enabled && go.Live; } }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
        public Vector2 size = Vector2.one;
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public class Font : Object { }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize;
        public float characterSize = 1f;
        public TextAnchor anchor;
        public FontStyle fontStyle;
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];
        public Bounds bounds;
        public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; }
        public void RecalculateNormals() { }
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            Vector3 a = vertices[0], b = vertices[0];
            foreach (var v in vertices) { a = Vector3.Min(a, v); b = Vector3.Max(b, v); }
            bounds = new Bounds((a + b) * 0.5f, b - a);
        }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
    }

    public class TerrainData : Object { public Vector3 size; }
    public class Terrain : Behaviour { public TerrainData terrainData; }

    public class Canvas : Behaviour { public int sortingOrder; }

    public static class GUI
    {
        public delegate void WindowFunction(int id);
        public static void Label(Rect position, string text) { }
        public static bool Button(Rect position, string text) { return false; }
        public static Rect ModalWindow(int id, Rect clientRect, WindowFunction func, string text) { return clientRect; }
    }

    public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

    public static class Screen
    {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
        public static float dpi { get { return 96f; } }
        public static int sleepTimeout = SleepTimeout.SystemSetting;
        public static bool fullScreen;
    }

    public static class QualitySettings
    {
        static int level = 5;
        public static void SetQualityLevel(int index) { level = index; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
        public static int GetQualityLevel() { return level; }
    }

    public class AssetBundle : Object
    {
        public static void UnloadAllAssetBundles(bool unloadAllObjects) { }
        public void Unload(bool unloadAllLoadedObjects) { }
    }
}

namespace UnityEngine.Android
{
    public struct Permission
    {
        public const string Camera = "android.permission.CAMERA", Microphone = "android.permission.RECORD_AUDIO",
            FineLocation = "android.permission.ACCESS_FINE_LOCATION", ExternalStorageWrite = "android.permission.WRITE_EXTERNAL_STORAGE";
        static readonly HashSet<string> granted = new HashSet<string>();
        public static bool HasUserAuthorizedPermission(string permission) { return granted.Contains(permission); }
        public static void RequestUserPermission(string permission) { granted.Add(permission); }
    }
}
