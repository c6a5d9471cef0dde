// The scenes of the game as the host builds them: the objects, the game's components and their inspector fields.
// Engine scenes and art are not written: UI fields still null get a fresh child object of that name.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static readonly System.Type[] ui = { typeof(Text), typeof(Button), typeof(Image), typeof(Toggle), typeof(InputField), typeof(Slider), typeof(Dropdown) };

    /// <summary>Fills each still-null field of a UI type (public, or marked SerializeField) with a child object of that name.</summary>
    public static T Fill<T>(T c) where T : Component
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
        {
            if (f.GetValue(c) as Object || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
            bool isUi = System.Array.IndexOf(ui, f.FieldType) >= 0;
            if (!isUi && f.FieldType != typeof(GameObject)) continue;
            var go = new GameObject(f.Name);
            go.transform.SetParent(c.transform, false);
            f.SetValue(c, isUi ? go.AddComponent(f.FieldType) : go);
        }
        return c;
    }

    static T Child<T>(Component parent, string name) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go.AddComponent<T>();
    }

    /// <summary>A scene's root object, kept inactive while it is built so Awake sees the fields set, as when a scene loads.</summary>
    static T Root<T>(string name) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    /// <summary>Scene 0: the launcher.</summary>
    public static void Landing()
    {
        EventHandle sdk = Root<EventHandle>("EventHandle");
        landing l = Root<landing>("landing");
        l.eventh = Fill(sdk);
        l.taxml = l.gameObject.AddComponent<TaData_xml>();
        l.DMxml = l.gameObject.AddComponent<load_DiyMap_JnZh>();
        l.gg = Fill(Child<Gonggaoban>(l, "gg"));
        l.gg.gameObject.SetActive(false);
        l.banben = "1";
        l.banben_shu = 1;
        Fill(l);
        l.siyinbaohu.onValueChanged.AddListener(on => { l.siyin_text(); l.setsiyin(); l.Button_Init(); });
        l.siyin_win.SetActive(false);
        l.exit_win.SetActive(false);
        l.win_jcdcl.SetActive(false);
        sdk.gameObject.SetActive(true);
        l.gameObject.SetActive(true);
    }

    /// <summary>Scene 1: the main menu (what GameStart needs to open).</summary>
    public static void Menu()
    {
        GameStart g = Root<GameStart>("GameStart");
        g.shezhi = g.gameObject.AddComponent<Start_shezhi>();
        g.tishi = Fill(Child<tishi_win>(g, "tishi"));
        Gonggaoban gg = Fill(Child<Gonggaoban>(g, "gg"));
        gg.gameObject.SetActive(false);
        typeof(GameStart).GetField("gg", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(g, gg);
        g.shengyin_1 = g.shengyin_2 = g.shengyin_3 = g.shengyin_4 = g.shengyin_5 = g.gameObject.AddComponent<AudioSource>();
        MenuLevels(g);
        Fill(g);
        g.gameObject.SetActive(true);
    }
}
