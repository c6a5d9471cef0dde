// Part of the stand-in for the Unity engine: Application, SystemInfo, PlayerPrefs, WWW and WWWForm.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            get
            {
                var s = Environment.GetEnvironmentVariable("GAME_PLATFORM");
                return !string.IsNullOrEmpty(s) && Enum.TryParse(s, out RuntimePlatform p) ? p : RuntimePlatform.LinuxPlayer;
            }
        }
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static string persistentDataPath
        {
            get
            {
                var s = Environment.GetEnvironmentVariable("GAME_DATA");
                var dir = Path.GetFullPath(string.IsNullOrEmpty(s) ? "gamedata" : s);
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
        public static string version { get { return "1.0"; } }
        public static string productName { get { return "Game"; } }
        public static string identifier { get { return "com.game"; } }
        public static int targetFrameRate = -1;
        public static bool runInBackground;
        public static NetworkReachability internetReachability
        {
            get { return string.IsNullOrEmpty(WWW.Server) ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
        }
        public static void Quit() { Engine.QuitRequested = true; }
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                using (var sha = System.Security.Cryptography.SHA1.Create())
                    return Convert.ToHexString(sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
            }
        }
        public static string deviceModel { get { return "PC"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string[]> data;
        static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        internal static void Load()
        {
            data = new Dictionary<string, string[]>();
            try { if (System.IO.File.Exists(File)) data = JsonSerializer.Deserialize<Dictionary<string, string[]>>(System.IO.File.ReadAllText(File)) ?? data; }
            catch (Exception e) { Debug.LogError("PlayerPrefs: " + e.Message); }
        }
        static Dictionary<string, string[]> D { get { if (data == null) Load(); return data; } }
        static void Put(string key, string type, string value)
        {
            D[key] = new[] { type, value };
            Save();
        }
        static string Get(string key, string type) { return D.TryGetValue(key, out var v) && v[0] == type ? v[1] : null; }

        public static void SetInt(string key, int value) { Put(key, "i", value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Put(key, "f", value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Put(key, "s", value ?? ""); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { var s = Get(key, "i"); return s == null ? defaultValue : int.Parse(s, CultureInfo.InvariantCulture); }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { var s = Get(key, "f"); return s == null ? defaultValue : float.Parse(s, CultureInfo.InvariantCulture); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, "s") ?? defaultValue; }
        public static bool HasKey(string key) { return D.ContainsKey(key); }
        public static void DeleteKey(string key) { if (D.Remove(key)) Save(); }
        public static void DeleteAll() { D.Clear(); Save(); }
        public static void Save()
        {
            var tmp = File + ".tmp";
            System.IO.File.WriteAllText(tmp, JsonSerializer.Serialize(D));
            System.IO.File.Move(tmp, File, true);
        }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString(CultureInfo.InvariantCulture)); }
        public Dictionary<string, string> headers { get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; } }
        public byte[] data
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var f in fields)
                {
                    if (sb.Length > 0) sb.Append('&');
                    sb.Append(WebUtility.UrlEncode(f.Key)).Append('=').Append(WebUtility.UrlEncode(f.Value));
                }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
    }

    // Requests run synchronously when the WWW is made, so isDone is true at once.
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        internal static string Server { get { return Environment.GetEnvironmentVariable("GAME_SERVER"); } }

        public string url { get; private set; }
        public string error { get; private set; }
        public byte[] bytes { get; private set; } = new byte[0];
        public string text { get; private set; } = "";
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        public Dictionary<string, string> responseHeaders { get; private set; } = new Dictionary<string, string>();

        public WWW(string url) { Run(url, null); }
        public WWW(string url, WWWForm form) { Run(url, form); }
        public WWW(string url, byte[] postData) { Run(url, postData); }

        void Run(string u, object post)
        {
            url = u;
            try
            {
                int scheme = u.IndexOf("://", StringComparison.Ordinal);
                string lower = u.ToLowerInvariant();
                if (lower.StartsWith("http://") || lower.StartsWith("https://"))
                {
                    var server = Server;
                    if (string.IsNullOrEmpty(server)) { error = "Cannot resolve destination host"; return; }
                    int slash = u.IndexOf('/', scheme + 3);
                    string rest = slash < 0 ? "/" : u.Substring(slash);
                    Http(server.TrimEnd('/') + rest, post);
                }
                else
                {
                    string path = u;
                    if (lower.StartsWith("jar:")) path = path.Substring(4);
                    if (path.ToLowerInvariant().StartsWith("file://")) path = Uri.UnescapeDataString(path.Substring(7));
                    if (!File.Exists(path)) { error = "Cannot open file " + path; return; }
                    SetBody(File.ReadAllBytes(path));
                }
            }
            catch (Exception e)
            {
                error = e is System.Threading.Tasks.TaskCanceledException ? "Request timeout" : "Cannot connect to destination host";
                text = "";
            }
        }

        void Http(string address, object post)
        {
            var req = new HttpRequestMessage(post == null ? HttpMethod.Get : HttpMethod.Post, address);
            if (post is WWWForm f) req.Content = new ByteArrayContent(f.data);
            else if (post is byte[] b) req.Content = new ByteArrayContent(b);
            if (req.Content != null) req.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded") { CharSet = "utf-8" };
            using (var resp = client.Send(req))
            {
                var body = resp.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                foreach (var h in resp.Headers) responseHeaders[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                responseHeaders["STATUS"] = "HTTP/1.1 " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
                SetBody(body);
                if (!resp.IsSuccessStatusCode) error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
            }
        }

        void SetBody(byte[] body)
        {
            bytes = body;
            using (var r = new StreamReader(new MemoryStream(body), Encoding.UTF8, true)) text = r.ReadToEnd();
        }

        public void Dispose() { }
    }

}
