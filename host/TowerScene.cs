// What the battle scenes' prefabs hold for the towers: the status bar on each tower (Ta_CDtiao), the weapons a
// tower advances to, the bullets (ZIDAN, GameData.YJzidan by tower class), the effects the towers spawn
// (muzzle/arrow 0/1, command buff 18, meteor 34 with yunshi), and the icons of the skill and shortcut buttons.
// Blank placeholders, as the rest of the scene.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Wires the battle's tower prefabs, bullets, effects and upgrade panel, all read from gd. The
    /// upgrade links below treat gd.Ta as pairs of prefabs: index 2k and 2k+1 are one class.
    /// </summary>
    static void Towers(GameData gd)
    {
        for (int i = 0; i < gd.Ta.Length; i++)
        {
            TaData ta = gd.Ta[i].GetComponent<TaData>();
            ta.ta_lv = i % 2 + 1; // 两座一类: 第一座1阶, 第二座2阶
            // Fill runs right after AddComponent so the still-null UI fields of Ta_CDtiao get
            // child objects before the star lines below use them.
            Ta_CDtiao cd = Fill(Obj("Ta_CDtiao", ta.transform).AddComponent<Ta_CDtiao>());
            cd.tadata = ta;
            // Built by hand because Fill only fills single fields of a UI type, and Image[] is not
            // in that list.
            cd.GH = new Image[5];
            for (int j = 0; j < cd.GH.Length; j++) cd.GH[j] = Obj("GH" + j, cd.transform).AddComponent<Image>();
            cd.Get_Xing.gameObject.SetActive(false);
            cd.Get_Xing_2.gameObject.SetActive(false);
        }
        // 进阶: 每类第一座进阶成第二座; 短弓分叉: 长弓 或 机枪
        for (int i = 0; i + 1 < gd.Ta.Length; i += 2)
            gd.Ta[i].GetComponent<TaData>().Upgrade_weapons.Add(gd.Ta[i + 1]);
        // With four towers this gives Ta[0]→Ta[1] and Ta[2]→Ta[3], then Ta[1] as a second choice
        // for Ta[2]. With three or fewer towers there is no fork.
        if (gd.Ta.Length > 3) gd.Ta[2].GetComponent<TaData>().Upgrade_weapons.Add(gd.Ta[1]);

        for (int i = 0; i < gd.YJzidan.Length; i++)
        {
            GameObject p = gd.YJzidan[i];
            p.AddComponent<SphereCollider>().radius = 1;
            // zidan_leixing is the bullet's index in YJzidan, so slot i always carries type i.
            ZIDAN zd = p.AddComponent<ZIDAN>();
            zd.zidan_leixing = i;
            zd.seep = 150;
            zd.maxTime = 3;
            zd.zidan_mx = Obj("zidan_mx", p.transform);
        }

        // Effects 0 and 1 are destroyed after 0.2 s. Only effect 0 gets the texiao_daxiao sizer,
        // with its own tx child.
        gd.Texiao_on[0].GetComponent<texiao>().Destroy_time = 0.2f;
        gd.Texiao_on[1].GetComponent<texiao>().Destroy_time = 0.2f;
        Inspector(gd.Texiao_on[0].AddComponent<texiao_daxiao>(), "tx", Obj("tx", gd.Texiao_on[0].transform).transform);
        // Effect 34 and its yunshi point at each other: ys.yunshi holds the component and
        // yunshi.tx points back to ys.
        texiao ys = gd.Texiao_on[34].GetComponent<texiao>();
        ys.Destroy_time = 3;
        ys.yunshi = gd.Texiao_on[34].AddComponent<yunshi>();
        ys.yunshi.tx = ys;

        // 升级界面: 技能图标, 注释框的触发(属性 被动/随机技能 主动技能 指挥技能 属性相克), 按住显示血条
        UI_SHENGJI sj = gd.gamectrl.UI_SHENGJI;
        // Three active-skill icons, three passive icons and five random-skill icons. The loops
        // below give each icon a hover handler keyed by its index.
        sj.zd_button = Icons(sj, "zd_button", 3);
        sj.bd_tubiao = Icons(sj, "bd_tubiao", 3);
        sj.sj_tubiao = Icons(sj, "sj_tubiao", 5);
        for (int i = 0; i < 3; i++)
        {
            on_zhuxi_zdJineng zd = sj.zd_button[i].gameObject.AddComponent<on_zhuxi_zdJineng>();
            zd.SHENGJI = sj; zd.zhuxi = sj.zhuxi; zd.zd_jineng = i;
            on_zhuxi_Jineng bd = sj.bd_tubiao[i].gameObject.AddComponent<on_zhuxi_Jineng>();
            // beidong_sueiji tells the handler which row it sits in: 0 for the passive icons here,
            // 1 for the sj_tubiao icons below.
            bd.SHENGJI = sj; bd.zhuxi = sj.zhuxi; bd.beidong_sueiji = 0; bd.jineng = i;
        }
        for (int i = 0; i < sj.sj_tubiao.Length; i++)
        {
            on_zhuxi_Jineng jn = sj.sj_tubiao[i].gameObject.AddComponent<on_zhuxi_Jineng>();
            jn.SHENGJI = sj; jn.zhuxi = sj.zhuxi; jn.beidong_sueiji = 1; jn.jineng = i;
        }
        // Seven attribute triggers, shuxing_no 1 to 7, each on its own child object of the panel.
        for (int i = 1; i <= 7; i++)
        {
            onText t = Obj("onText" + i, sj.transform).AddComponent<onText>();
            t.SHENGJI = sj; t.zhuxi = sj.zhuxi; t.shuxing_no = i;
        }
        // The array order sets the BUFF ids: jili 1, guwu 2, chengzhang 3, tounao 4, fanwei 5. The
        // separate "shuxing" trigger below uses 10.
        Button[] zh = { sj.jili_button, sj.guwu_button, sj.chengzhang_button, sj.tounao_button, sj.fanwei_button };
        for (int i = 0; i < zh.Length; i++)
        {
            on_zhuxi_BUFF b = zh[i].gameObject.AddComponent<on_zhuxi_BUFF>();
            b.zhuxi = sj.zhuxi; b.BUFF = i + 1;
        }
        on_zhuxi_BUFF sx = Obj("shuxing", sj.transform).AddComponent<on_zhuxi_BUFF>();
        sx.zhuxi = sj.zhuxi; sx.BUFF = 10;
        Obj("open_xuetiao", sj.transform).AddComponent<open_xuetiao>();
        // Each command button both shows its hover note and calls the matching GameData click
        // method.
        sj.jili_button.onClick.AddListener(gd.jili_click);
        sj.guwu_button.onClick.AddListener(gd.guwu_click);
        sj.chengzhang_button.onClick.AddListener(gd.chengzhang_click);
        sj.tounao_button.onClick.AddListener(gd.tounao_click);
        sj.fanwei_button.onClick.AddListener(gd.fanwei_click);
        gd.hao_kj.anniu = Icons(gd.hao_kj, "anniu", 3);

        // 组合配方界面(顶栏按钮打开): 每个组合一行(条件塔图标 技能图标)
        zuhe_peifang pf = Fill(Obj("zuhe_peifang", gd.ui_top.ZuhePf_ui.transform).AddComponent<zuhe_peifang>());
        Inspector(pf, "lujing", Obj("lujing", pf.transform).transform);
        // Twelve 1×1 blank sprites stand in for the recipe icons.
        pf.tubiao = new Sprite[12];
        for (int i = 0; i < pf.tubiao.Length; i++) pf.tubiao[i] = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
        GameObject hang = Engine.Prefab("dange_zh");
        ZUHE_ZHANSHI zs = hang.AddComponent<ZUHE_ZHANSHI>();
        // Each row holds six condition icons and five skill icons, all hidden at first.
        Image[] tj = Icons(zs, "tiaojian", 6), jt = Icons(zs, "jineng", 5);
        foreach (Image t in tj.Concat(jt)) t.gameObject.SetActive(false);
        Inspector(zs, "tiaojian", tj);
        Inspector(zs, "jineng", jt);
        Inspector(pf, "dange_zh", hang);
        gd.ui_top.ZuhePf_ui.SetActive(false);
    }

    /// <summary>
    /// Array counterpart of Images. Children are named name plus index, for example zd_button0 to
    /// zd_button2.
    /// </summary>
    static Image[] Icons(Component parent, string name, int n)
    {
        var t = new Image[n];
        for (int i = 0; i < n; i++) t[i] = Obj(name + i, parent.transform).AddComponent<Image>();
        return t;
    }

    /// <summary>
    /// The menu's combination encyclopedia window (组合介绍), opened from the lower menu: one row per combination
    /// of the XML (UI_Z_zuheZS). Without a battle running it takes GameData from its child "Game", as its scene holds one.
    /// </summary>
    static void ZuheJieshao(StartUi_Dow dow)
    {
        GameObject win = Obj("zuhejieshao_win", dow.transform);
        UI_zuhejieshao js = win.AddComponent<UI_zuhejieshao>();
        js.gdata = Obj("gdata", win.transform);
        // "Game" is made inactive before GameData is added, so its Awake does not run while the
        // menu builds.
        GameObject game = Obj("Game", js.gdata.transform);
        game.SetActive(false);
        game.AddComponent<GameData>();
        js.zuhe = new Game_zuhe();
        // Thirteen blank sprites, one more than the battle's recipe panel uses.
        js.tu = new Sprite[13];
        for (int i = 0; i < js.tu.Length; i++) js.tu[i] = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
        js.uitudi = (RectTransform)Obj("uitudi", win.transform).transform;
        js.list_jieshao = new List<UI_Z_zuheZS>();
        GameObject hang = Engine.Prefab("ui_jieshao");
        UI_Z_zuheZS zs = Fill(hang.AddComponent<UI_Z_zuheZS>());
        // The cast throws InvalidCastException unless the prefab's transform is a RectTransform.
        zs.rect = (RectTransform)hang.transform;
        zs.ta = Icons(zs, "ta", 6).ToList();
        zs.jineng = Icons(zs, "jineng", 5).ToList();
        foreach (Image t in zs.ta.Concat(zs.jineng)) t.gameObject.SetActive(false);
        js.ui_jieshao = hang;
        win.SetActive(false);
        // The window is appended to windows and buttons at the same time, as Menu does for its
        // shop, gift and achievement windows.
        Button b = Obj("button_zuhejieshao_win", dow.transform).AddComponent<Button>();
        b.onClick.AddListener(() => dow.click_windows_open(win));
        dow.windows.Add(win);
        dow.buttons.Add(b);
    }
}
