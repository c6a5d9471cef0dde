// Stand-in for the game's own server (the KHD/ endpoints the game asks for): one small HttpListener
// program on 127.0.0.1. It serves the files in www/ and keeps what it is sent in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

public class GameServer
{
    readonly HttpListener listener = new HttpListener();
    readonly string www = Path.Combine(AppContext.BaseDirectory, "www");
    // uid -> (save, time it was stored); uid -> device bound to it
    public readonly Dictionary<string, string[]> saves = new Dictionary<string, string[]>();
    public readonly Dictionary<string, string> bindings = new Dictionary<string, string>();
    // leaderboard records uploaded through PHBSC.php (the query fields sbm, uid, mz, map, nd, bo, sg, DG, BB)
    public readonly List<Dictionary<string, string>> phb = new List<Dictionary<string, string>>();
    // the server's date (yyyy-MM-dd; null: today) and the ads settings (GuangGao/BI.html, GuangGao/)
    public string date;
    public int gg_bi = 1, gg_shu = 3;
    // devices reported by HMD/hm.php; uid -> recharges (id, money); gift code -> its reply "ok|gold|silver|sb|ssb|text[|category]";
    // channel id (QDID) -> the RE/ answer ("1": pay through the SDK). All empty until a caller stores a record.
    public readonly HashSet<string> blacklist = new HashSet<string>();
    public readonly Dictionary<string, List<int[]>> recharges = new Dictionary<string, List<int[]>>();
    public readonly Dictionary<string, string> giftcodes = new Dictionary<string, string>();
    public readonly Dictionary<string, string> re = new Dictionary<string, string>();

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
            case "/KHD/onebiaojicz.php":
                bindings[uid] = f.GetValueOrDefault("sbm", "");
                return "OK";
            case "/KHD/PHBSC.php":
                phb.Add(f);
                return "ok";
            case "/KHD/PHB.php":
            case "/KHD/PHB_DG.php":
                return Leaderboard(f, path.EndsWith("_DG.php") ? f.GetValueOrDefault("DuoGuai", "0") : "0");
            case "/KHD/time.php":
                return date ?? DateTime.Now.ToString("yyyy-MM-dd");
            case "/KHD/GuangGao/BI.html":
                return gg_bi.ToString();
            case "/KHD/GuangGao/":
                return gg_shu.ToString();
            case "/KHD/HMD/hm.php":
                blacklist.Add(f.GetValueOrDefault("sbm", ""));
                return "ok";
            case "/KHD/HMD/":
                return blacklist.Contains(f.GetValueOrDefault("sbm", "")) ? "1" : "0";
            case "/KHD/GET_JB.php":
            case "/KHD/GET_JBP.php":
                return recharges.TryGetValue(uid, out var r) && r.Count > 0 ? string.Join("|", r.Select(x => x[0] + "|" + x[1])) : "null";
            case "/KHD/check_cz1.php":
                return (recharges.TryGetValue(uid, out var c) ? c.Sum(x => x[1]) : 0).ToString();
            case "/KHD/RE/":
                return re.GetValueOrDefault(f.GetValueOrDefault("QDID", ""), "0");
            case "/KHD/LIBAO/":
                // lei=1 checks a code (the reply is AES-encrypted with the game's key), lei=2 marks it used
                string jhm = f.GetValueOrDefault("jhm", "");
                if (f.GetValueOrDefault("lei") == "2") return giftcodes.Remove(jhm) ? "ok" : "null";
                if (!giftcodes.TryGetValue(jhm, out var lb)) return "null";
                using (Aes aes = Aes.Create())
                {
                    aes.Key = Encoding.UTF8.GetBytes("REPLACE_WITH_32_CHAR_SECRET_KEY_");
                    return Convert.ToBase64String(aes.EncryptEcb(Encoding.UTF8.GetBytes(lb), PaddingMode.PKCS7));
                }
            case "/KHD/tishi/data.html":
                return File.ReadAllText(Path.Combine(www, "tishi", "data.html"));
        }
        // files: KHD/<name>, and the announcements KHD/gg/<version>/qui/<name> (one set for every version)
        string[] parts = path.Trim('/').Split('/');
        string file = parts.Length == 2 && parts[0] == "KHD" ? parts[1]
            : parts.Length == 5 && parts[0] == "KHD" && parts[1] == "gg" && parts[3] == "qui" ? Path.Combine("gg", parts[4]) : null;
        if (file == null || file.Contains("..") || !File.Exists(Path.Combine(www, file))) return null;
        return File.ReadAllText(Path.Combine(www, file));
    }

    // the best record of each player on that map, difficulty and multi-monster level (BB=0: every version),
    // by waves then kills; lines joined by the two characters \n, as the game's panel expects
    string Leaderboard(Dictionary<string, string> f, string dg)
    {
        string bb = f.GetValueOrDefault("BB", "0");
        var best = new Dictionary<string, Dictionary<string, string>>();
        foreach (var r in phb)
        {
            if (r.GetValueOrDefault("map") != f.GetValueOrDefault("map") || r.GetValueOrDefault("nd") != f.GetValueOrDefault("nd")
                || r.GetValueOrDefault("DG", "0") != dg || (bb != "0" && r.GetValueOrDefault("BB") != bb)) continue;
            string who = r.GetValueOrDefault("uid", "");
            if (!best.TryGetValue(who, out var b) || Score(r) > Score(b)) best[who] = r;
        }
        var list = new List<Dictionary<string, string>>(best.Values);
        list.Sort((a, b) => Score(b).CompareTo(Score(a)));
        var sb = new StringBuilder();
        for (int i = 0; i < list.Count && i < 10; i++)
            sb.Append(i + 1).Append(". ").Append(list[i].GetValueOrDefault("mz", "")).Append("  第").Append(list[i].GetValueOrDefault("bo"))
              .Append("波  杀怪").Append(list[i].GetValueOrDefault("sg")).Append("\\n");
        return list.Count == 0 ? "暂无记录" : sb.ToString();
    }

    static long Score(Dictionary<string, string> r)
    {
        long.TryParse(r.GetValueOrDefault("bo"), out long bo);
        long.TryParse(r.GetValueOrDefault("sg"), out long sg);
        return bo * 1000000 + sg;
    }

    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8808;
        new GameServer(port);
        Console.WriteLine("game server stand-in on http://127.0.0.1:" + port + "/");
        Thread.Sleep(Timeout.Infinite);
    }
}
