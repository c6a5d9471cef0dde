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

    /// <summary>Scene 1: the main menu: GameStart with its tip window, announcement, right panel, name entry and tips;
    /// the lower menu (StartUi_Dow with GameLoad) with its windows (shop, gift codes, achievements) and loading overlay.</summary>
    public static void Menu()
    {
        T Window<T>(Component parent, string name) where T : Component { T c = Fill(Child<T>(parent, name)); c.gameObject.SetActive(false); return c; }
        GameObject Panel(Component parent, string name) { var go = new GameObject(name); go.transform.SetParent(parent.transform, false); go.SetActive(false); return go; }

        GameStart g = Root<GameStart>("GameStart");
        g.shezhi = g.gameObject.AddComponent<Start_shezhi>();
        g.tishi = Window<tishi_win>(g, "tishi");
        Inspector(g, "gg", Window<Gonggaoban>(g, "gg"));
        g.shengyin_1 = g.shengyin_2 = g.shengyin_3 = g.shengyin_4 = g.shengyin_5 = g.gameObject.AddComponent<AudioSource>();
        // texts that the code finds by name
        Child<Text>(g, "test_jiqima_text");
        g.banben_text = Child<Text>(g, "游戏版本_Text");
        g.youbian = Fill(Child<youbian>(g, "youbian"));
        Inspector(g, "luru_name", Window<user_luru>(g, "luru_name").gameObject);
        Fill(Child<user_name_text>(g, "user_name"));
        Fill(Child<XiaoTiShi>(g, "xiaotishi")).XH_TIME = 5;

        // lower menu: its buttons open the windows; GameLoad shares its object
        StartUi_Dow dow = Child<StartUi_Dow>(g, "dow");
        dow.zj_win = Panel(dow, "zj_win");
        Fill(dow);
        dow.gameObject.AddComponent<GameLoad>();
        dow.loading_wawa.SetActive(false);
        // the shop runs on the menu (its badges show there, its recharge poll keeps going); its window holds the device id
        g.shangdian = Child<Shangdian>(dow, "Shangdian");
        g.shangdian.is_ty_pay = true;
        Inspector(g.shangdian, "dow", dow);
        GameObject shop = Panel(dow, "shangdian_win");
        Inspector(g.shangdian, "jiqima_zs", Child<InputField>(shop.transform, "jiqima_zs"));
        Inspector(g.shangdian, "huifu_win", Panel(dow, "huifu_win"));
        Fill(g.shangdian);
        LiBao libao = Window<LiBao>(dow, "libao");
        foreach (GameObject win in new[] { shop, libao.gameObject, dow.zj_win })
        {
            Button b = Child<Button>(dow, "button_" + win.name);
            b.onClick.AddListener(() => dow.click_windows_open(win));
            dow.windows.Add(win);
            dow.buttons.Add(b);
        }

        MenuLevels(g);
        ZuheJieshao(dow);
        Fill(g);
        g.exit_win.SetActive(false);
        g.jiqinglianjie_ui.SetActive(false);
        g.gameObject.SetActive(true);
    }
}
