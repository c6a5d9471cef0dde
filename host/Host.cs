// The start: does what Unity and the scene files would. It registers the scenes, loads scene 0,
// then runs frames and the typed commands of shared/DESIGN.md (frames, call, set, show, tap, key, scene, quit),
// and touch X Z DX DZ [X2 Z2 DX2 DZ2]: one frame with fingers moved from (X, Z) by (DX, DZ) on the screen.
// A Type in call, set and show may be NAME:Type, the one on the object of that name, or N:Type, the Nth active one.
// press NAME clicks the active object of that name as a tap would; pointer enter|exit|down|up NAME sends that event.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    static bool registered;

    /// <summary>Registers the scene table, forgets every object and loads scene 0.</summary>
    public static void Start()
    {
        if (!registered)
        {
            SceneManager.Register(0, "landing", Scenes.Landing);
            SceneManager.Register(1, "GameStart", Scenes.Menu);
            SceneManager.Register(Scenes.GridMap, "map" + Scenes.GridMap, Scenes.GridBattle);
            SceneManager.Register(Scenes.DiyMapId, "map" + Scenes.DiyMapId, Scenes.DiyBattle);
            registered = true;
        }
        Engine.Reset();
        SceneManager.LoadScene(0);
    }

    /// <summary>Runs one command line; returns what it prints, or null for quit.</summary>
    public static string Run(string line)
    {
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return "";
        string rest = w.Length > 2 ? string.Join(" ", w.Skip(2)) : "";
        switch (w[0])
        {
            case "frames":
                for (int i = int.Parse(w[1]); i > 0 && !Engine.QuitRequested; i--) Engine.Frame();
                return "";
            case "call": return Call(w[1], w.Skip(2).ToArray());
            case "set": Set(w[1], rest); return "";
            case "show": return Show(w.Length > 1 ? w[1] : null);
            case "tap":
                Engine.SetPointer(Num(w[1]), Num(w[2]), true); Engine.Frame();
                Engine.SetPointer(Num(w[1]), Num(w[2]), false); Engine.Frame();
                return "";
            case "touch":
                var fingers = new Touch[(w.Length - 1) / 4];
                for (int i = 0; i < fingers.Length; i++)
                {
                    var d = new Vector2(Num(w[4 * i + 3]), Num(w[4 * i + 4]));
                    fingers[i] = new Touch { position = new Vector2(Num(w[4 * i + 1]), Num(w[4 * i + 2])) + d, deltaPosition = d, phase = d == Vector2.zero ? TouchPhase.Stationary : TouchPhase.Moved };
                }
                Engine.SetTouches(fingers); Engine.Frame();
                Engine.SetTouches(); return "";
            case "press": return Pointer("click", w[1]);
            case "pointer": return Pointer(w[1], w[2]);
            case "key": Engine.PressKey(Enum.Parse<KeyCode>(w[1])); Engine.Frame(); return "";
            case "scene": SceneManager.LoadScene(int.Parse(w[1])); return "";
            case "quit": return null;
        }
        return "unknown command: " + w[0] + "\n";
    }

    public static int Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        Start();
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        string line;
        while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
        {
            string output;
            try { output = Run(line); }
            catch (Exception e) { output = "error: " + (e.InnerException ?? e).Message + "\n"; }
            if (output == null) break;
            Console.Write(output);
        }
        return 0;
    }

    static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>The active, enabled component of that type (by class name), or of NAME:Type on the object of that name,
    /// or of N:Type the Nth of them; for a call, else a closed panel of it, as its button reaches it.</summary>
    public static Component Find(string type, bool closed = false)
    {
        string[] on = type.Split(':');
        bool nth = int.TryParse(on[0], out int n);
        int i = nth ? n - 1 : 0;
        var all = Engine.Objects().SelectMany(g => g.GetComponents<Component>())
            .Where(c => c.GetType().Name == on[on.Length - 1] && (on.Length == 1 || nth || c.name == on[0])).ToList();
        var live = all.Where(c => c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled));
        return live.ElementAtOrDefault(i) ?? (closed ? all.ElementAtOrDefault(i) : null) ?? throw new ArgumentException("no active " + type);
    }

    /// <summary>Sends a pointer event (enter, exit, down, up, click) to the enabled handlers on the active object of that name.</summary>
    static string Pointer(string e, string name)
    {
        GameObject go = GameObject.Find(name);
        foreach (Behaviour c in go ? go.GetComponents<Behaviour>() : new Behaviour[0])
            if (c.enabled) c.GetType().GetInterface("IPointer" + char.ToUpper(e[0]) + e.Substring(1) + "Handler")?.GetMethods()[0].Invoke(c, new object[] { new PointerEventData(EventSystem.current) });
        return "";
    }

    static string Call(string target, string[] args)
    {
        int dot = target.LastIndexOf('.');
        Component c = Find(target.Substring(0, dot), true);
        MethodInfo m = c.GetType().GetMethods().First(x => x.Name == target.Substring(dot + 1) && x.GetParameters().Length == args.Length);
        object[] values = m.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
        object r = m.Invoke(c, values);
        if (r is IEnumerator e) { ((MonoBehaviour)c).StartCoroutine(e); return ""; }
        return m.ReturnType == typeof(void) ? "" : r + "\n";
    }

    static void Set(string path, string value)
    {
        string[] p = path.Split('.');
        object o = Find(p[0]);
        for (int i = 1; i < p.Length - 1; i++) o = Member(o.GetType(), p[i]).get(o);
        var last = Member(o.GetType(), p[p.Length - 1]);
        last.set(o, Convert(value, last.type));
    }

    static (Type type, Func<object, object> get, Action<object, object> set) Member(Type t, string name)
    {
        const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        for (; t != null; t = t.BaseType)
        {
            PropertyInfo pi = t.GetProperty(name, all | BindingFlags.DeclaredOnly);
            if (pi != null) return (pi.PropertyType, pi.GetValue, pi.SetValue);
            FieldInfo fi = t.GetField(name, all | BindingFlags.DeclaredOnly);
            if (fi != null) return (fi.FieldType, fi.GetValue, fi.SetValue);
        }
        throw new ArgumentException("no member " + name);
    }

    static object Convert(string s, Type t)
    {
        if (t == typeof(string)) return s;
        if (t.IsEnum) return Enum.Parse(t, s);
        if (t == typeof(GK)) return TD_static.static_gk.Find(g => g.map == int.Parse(s)); // a map button of the level table
        if (t == typeof(GameObject)) return Engine.Objects().First(g => g.name == s); // an object of the scene, by name
        return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
    }

    static string Show(string type)
    {
        var sb = new StringBuilder();
        var texts = type == null
            ? Engine.Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Text>())
            : Find(type).GetComponentsInChildren<Text>();
        foreach (Text t in texts)
            if (t.gameObject.activeInHierarchy) sb.Append(t.name).Append(": ").Append(t.text).Append('\n');
        return sb.ToString();
    }
}
