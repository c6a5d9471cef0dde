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
        OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
    }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            get
            {
                // The platform comes from the GAME_PLATFORM environment variable, and LinuxPlayer
                // is used when it is unset or is not an enum name. Unity instead reports the
                // platform it actually runs on.
                var s = Environment.GetEnvironmentVariable("GAME_PLATFORM");
                return !string.IsNullOrEmpty(s) && Enum.TryParse(s, out RuntimePlatform p) ? p : RuntimePlatform.LinuxPlayer;
            }
        }
        public static string persistentDataPath
        {
            get
            {
                var s = Environment.GetEnvironmentVariable("GAME_DATA");
                // The folder is GAME_DATA, or "gamedata" under the working directory, and it is
                // created on first read. Unity gives a fixed per-platform folder.
                var dir = Path.GetFullPath(string.IsNullOrEmpty(s) ? "gamedata" : s);
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
        public static int targetFrameRate = -1;
        public static void Quit() { Engine.QuitRequested = true; }
        /// <summary>
        /// Only prints the URL to the console, where Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                // The value is a SHA-1 of the machine name, so two machines with the same name get
                // the same identifier.
                using (var sha = System.Security.Cryptography.SHA1.Create())
                    return Convert.ToHexString(sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
            }
        }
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
            // Every Set call writes the whole file at once, where Unity keeps changes in memory
            // until Save or quit.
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
        internal byte[] data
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

        public string error { get; private set; }
        public byte[] bytes { get; private set; } = new byte[0];
        public string text { get; private set; } = "";
        public bool isDone { get { return true; } }

        public WWW(string url) { Run(url, null); }
        public WWW(string url, WWWForm form) { Run(url, form); }

        void Run(string u, WWWForm post)
        {
            try
            {
                int scheme = u.IndexOf("://", StringComparison.Ordinal);
                string lower = u.ToLowerInvariant();
                if (lower.StartsWith("http://") || lower.StartsWith("https://"))
                {
                    var server = Server;
                    // Any http or https host is replaced by GAME_SERVER, keeping only the path and
                    // query. With GAME_SERVER unset, the request fails with this error and nothing
                    // is sent.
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

        void Http(string address, WWWForm post)
        {
            var req = new HttpRequestMessage(post == null ? HttpMethod.Get : HttpMethod.Post, address);
            if (post != null)
            {
                req.Content = new ByteArrayContent(post.data);
                req.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded") { CharSet = "utf-8" };
            }
            using (var resp = client.Send(req))
            {
                var body = resp.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                SetBody(body);
                if (!resp.IsSuccessStatusCode) error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
            }
        }

        void SetBody(byte[] body)
        {
            bytes = body;
            using (var r = new StreamReader(new MemoryStream(body), Encoding.UTF8, true)) text = r.ReadToEnd();
        }

        /// <summary>
        /// Does nothing here, where Unity's Dispose aborts the request and frees it.
        /// </summary>
        public void Dispose() { }
    }
}
