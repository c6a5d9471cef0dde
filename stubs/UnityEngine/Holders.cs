// Part of the stand-in for the Unity engine: sound, animation, particles, sprites, meshes and screen settings as plain holders.
using System;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public static class AudioListener { public static float volume = 1f; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        /// <summary>
        /// Play, Stop and both PlayOneShot overloads do nothing here, while Unity plays or stops
        /// the sound.
        /// </summary>
        public void Play() { }
        public void Stop() { }
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
    }

    public class Animation : Behaviour
    {
        public bool Play() { return true; }
        public bool Play(string animation) { return true; }
    }

    public class Animator : Behaviour { public float speed = 1f; }

    public class ParticleSystem : Component
    {
        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color color) { this.color = color; }
        }
        // like Unity's, the module is a view on its particle system: setting startColor sets the system's
        public struct MainModule
        {
            internal ParticleSystem ps;
            public MinMaxGradient startColor { get { return ps.startColorValue; } set { ps.startColorValue = value; } }
        }
        internal MinMaxGradient startColorValue = new MinMaxGradient(Color.white);
        public MainModule main { get { return new MainModule { ps = this }; } }
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    // a blank sprite stands for missing art
    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material() { }
        public Material(Material source) { color = source.color; name = source.name; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] sharedMaterials = new Material[0];
        [NonSerialized] bool own;
        // like Unity, the first use of materials gives this renderer its own copies of the shared materials
        public Material[] materials
        {
            get
            {
                if (!own) { sharedMaterials = sharedMaterials.Length == 0 ? new[] { new Material() } : Array.ConvertAll(sharedMaterials, m => m ? new Material(m) : null); own = true; }
                return sharedMaterials;
            }
            set { sharedMaterials = value; own = true; }
        }
        public Material material { get { return materials[0]; } set { materials = new[] { value }; } }
    }
    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Mesh : Object { }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        /// <summary>
        /// The mesh getter returns the shared mesh itself; Unity gives the filter its own copy on
        /// first access.
        /// </summary>
        public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
    }

    public class TerrainData : Object { }
    public class Terrain : Behaviour { public TerrainData terrainData; }

    public static class GUI
    {
        public delegate void WindowFunction(int id);
        public static void Label(Rect position, string text) { }
        /// <summary>
        /// Button always returns false, because no click can reach it; Label draws nothing.
        /// </summary>
        public static bool Button(Rect position, string text) { return false; }
        /// <summary>
        /// ModalWindow never calls func and returns clientRect unchanged; Unity calls func to draw
        /// the window's contents.
        /// </summary>
        public static Rect ModalWindow(int id, Rect clientRect, WindowFunction func, string text) { return clientRect; }
    }

    public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 1920 by 1080, whatever display is present, unlike Unity,
        /// which reports the real screen.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class QualitySettings
    {
        static int level = 5;
        public static void SetQualityLevel(int index) { level = index; }
        public static int GetQualityLevel() { return level; }
    }

    public class AssetBundle : Object { public static void UnloadAllAssetBundles(bool unloadAllObjects) { } }
}

namespace UnityEngine.Android
{
    public struct Permission
    {
        public const string Camera = "android.permission.CAMERA";
        public static void RequestUserPermission(string permission) { }
    }
}
