// Scene 1's level panel (GK_map), leaderboard (map_paixingbang), achievements (ZhanJi) and right-hand
// sign-in panel (youbian), with the data the scene holds: the level table and the achievement tasks.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>A button whose label Text sits on the button's own object, as GK_map and ZhanJi read it.</summary>
    static Button LabelButton(Component parent, string name)
    {
        Button b = Child<Button>(parent, name);
        b.gameObject.AddComponent<Text>();
        return b;
    }

    static ZhanJi_renwu Task(string name, string suo, string neirong, int leixing, int shu, int jl_leixing, int jiangli, Color yanse)
    {
        return new ZhanJi_renwu
        {
            name = name, suo_name = suo, neirong = neirong, leixing = leixing, renwushu = shu,
            jiangli_leixing = jl_leixing, jiangli = jiangli, yanse = yanse, tu = Blank()
        };
    }

    static Sprite Blank() { return Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero); }

    /// <summary>The achievement tasks of the scene (ZhanJi.zj_rw).</summary>
    public static List<ZhanJi_renwu> Tasks()
    {
        return new List<ZhanJi_renwu>
        {
            Task("初出茅庐", "", "击败100个怪物", 1, 100, 1, 200, Color.white),
            Task("百战老兵", "初出茅庐", "击败1000个怪物", 1, 1000, 2, 20, Color.yellow),
            Task("首充", "", "充值880金币", 4, 880, 2, 100, Color.red),
            Task("摘星", "", "获得3颗星星", 6, 3, 1, 300, Color.green),
            Task("科学家", "", "升级10次科技", 7, 10, 1, 500, Color.cyan),
        };
    }

    /// <summary>Scene 1's level panel and leaderboard; the achievements in the lower menu's window; the right panel's membership and date.</summary>
    static void MenuLevels(GameStart g)
    {
        TD_static.static_gk = Levels();

        GK_map m = Child<GK_map>(g, "GK_map");
        var xing = new List<Image>();
        var renwu = new List<Text>();
        for (int i = 0; i < 3; i++)
        {
            xing.Add(Child<Image>(m, "xing_" + i));
            renwu.Add(Child<Text>(m, "renwu_" + i));
        }
        Inspector(m, "xing", xing);
        Inspector(m, "renwu", renwu);
        Inspector(m, "dg", LabelButton(m, "dg"));
        Inspector(m, "dg_ND", LabelButton(m, "dg_ND"));
        Fill(m);
        var dd = (Dropdown)typeof(GK_map).GetField("Dropdown_nandu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m);
        dd.AddOptions(new List<string> { "简单", "普通", "困难" });
        dd.onValueChanged.AddListener(v => m.xz_nandu());
        foreach (string nd in new[] { "pt", "kn" })
            ((Button)typeof(GK_map).GetField(nd, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m)).interactable = false;
        Fill(Child<ui_map_yincangxing>(m, "yincang")).text.SetActive(false); // the hidden-info label, shown on hover
        Child<Button>(m, "kaishi").onClick.AddListener(() => Object.FindObjectOfType<GameLoad>().New_Game(m.Get_gk.map, m.Get_nandu));

        g.pxb = Fill(Child<map_paixingbang>(g, "pxb"));
        g.pxb.lj.SetActive(false);
        g.pxb.gameObject.SetActive(false);

        ZhanJi z = Child<ZhanJi>(g, "zhanji");
        GameObject cell = Engine.Prefab("zhanji_renwu_ui");
        Fill(cell.AddComponent<zhanjirenwu>());
        cell.transform.Find("biaoji").gameObject.SetActive(false); // the claimable marker, shown by the cell when met
        GameObject win = g.GetComponentInChildren<StartUi_Dow>(true).zj_win;
        Inspector(z, "zhanji_windows", win);
        Inspector(z, "zhanji_renwu_ui", cell);
        Inspector(z, "lujing", Child<RectTransform>(win.transform, "lujing"));
        Inspector(z, "button_you", LabelButton(win.transform, "button_you"));
        Inspector(z, "yinbi", Blank());
        Inspector(z, "jinbi", Blank());
        z.zj_rw = Tasks();
        Fill(z);
        g.zhanji = z;

        youbian y = g.youbian;
        Inspector(y, "hy", y.gameObject.AddComponent<huiyuan>());
        foreach (string f in new[] { "qiandao", "hy_qiandao", "kan_gg_jb", "sb_k" })
            ((GameObject)typeof(youbian).GetField(f, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(y)).SetActive(false);
        g.nowtime = Child<Nowtime>(g, "nowtime");
    }
}
