// Stand-in for the game's own server (the KHD/ endpoints the game asks for): one small HttpListener
// program on 127.0.0.1. It serves the files in www/ and keeps what it is sent in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public class GameServer
{
    readonly HttpListener listener = new HttpListener();
    readonly string www = Path.Combine(AppContext.BaseDirectory, "www");
    // uid -> (save, time it was stored); uid -> device bound to it
    public readonly Dictionary<string, string[]> saves = new Dictionary<string, string[]>();
    public readonly Dictionary<string, string> bindings = new Dictionary<string, string>();
    // the double-reward window [start, end): none unless set
    public DateTime shuangbei_start, shuangbei_end;

    public GameServer(int port)
    {
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(() => { while (listener.IsListening) { try { Serve(listener.GetContext()); } catch (Exception) { } } }) { IsBackground = true }.Start();
    }

    public void Stop() { listener.Close(); }

    void Serve(HttpListenerContext c)
    {
        var form = new Dictionary<string, string>();
        string body = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd();
        foreach (string q in new[] { c.Request.Url.Query.TrimStart('?'), body })
            foreach (string kv in q.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int i = kv.IndexOf('=');
                form[WebUtility.UrlDecode(i < 0 ? kv : kv.Substring(0, i))] = i < 0 ? "" : WebUtility.UrlDecode(kv.Substring(i + 1));
            }
        string answer;
        int status = 200;
        lock (this) answer = Answer(c.Request.Url.AbsolutePath, form);
        if (answer == null) { status = 404; answer = "not found"; }
        byte[] b = Encoding.UTF8.GetBytes(answer);
        c.Response.StatusCode = status;
        c.Response.ContentType = "text/plain; charset=utf-8";
        c.Response.OutputStream.Write(b, 0, b.Length);
        c.Response.Close();
    }

    string Answer(string path, Dictionary<string, string> f)
    {
        string uid = f.GetValueOrDefault("uid", "");
        switch (path)
        {
            case "/KHD/gamesave.php":
                switch (f.GetValueOrDefault("lei"))
                {
                    case "1": return saves.TryGetValue(uid, out var t) ? t[1] : "null";
                    case "2": return saves.TryGetValue(uid, out var s) ? s[0] : "null";
                    case "3":
                        saves[uid] = new[] { f.GetValueOrDefault("save", ""), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
                        return "save_ok";
                }
                return "lei?";
            case "/KHD/data/ShuangBei_time/ShuangBei.php":
                return DateTime.Now >= shuangbei_start && DateTime.Now < shuangbei_end ? "1" : "0";
            case "/KHD/onebiaojicz.php":
                bindings[uid] = f.GetValueOrDefault("sbm", "");
                return "OK";
        }
        // files: KHD/<name>, and the announcements KHD/gg/<version>/qui/<name> (one set for every version)
        string[] parts = path.Trim('/').Split('/');
        string file = parts.Length == 2 && parts[0] == "KHD" ? parts[1]
            : parts.Length == 5 && parts[0] == "KHD" && parts[1] == "gg" && parts[3] == "qui" ? Path.Combine("gg", parts[4]) : null;
        if (file == null || file.Contains("..") || !File.Exists(Path.Combine(www, file))) return null;
        return File.ReadAllText(Path.Combine(www, file));
    }

    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8808;
        new GameServer(port);
        Console.WriteLine("game server stand-in on http://127.0.0.1:" + port + "/");
        Thread.Sleep(Timeout.Infinite);
    }
}
