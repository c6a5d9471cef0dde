// The battle scenes as their scene files hold them: the GameData manager with its managers, panels and prefab
// tables (blank placeholders with the components the code asks for), and the grid map (Map_guanli) of scene 2.
// Battle() is shared by every battle scene (a DIY map builder calls it too, then adds its own map).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The exact field types that Hold fills. It matches them with Array.IndexOf, so a field
    /// declared as a subclass of one of these types, or as a plain Component, is never filled.
    /// </summary>
    static readonly System.Type[] holders = { typeof(Animation), typeof(AudioSource) };

    /// <summary>Fills each still-null Animation/AudioSource field (public or SerializeField) with a child holding one.</summary>
    public static T Hold<T>(T c) where T : Component
    {
        // GetFields with NonPublic on the runtime type leaves out private fields declared in base
        // classes, so only this class's private [SerializeField] fields and any public fields,
        // including inherited ones, are considered.
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
        {
            // A field that already holds an object is left alone; so is a private field without
            // [SerializeField]. A value that is not a UnityEngine.Object becomes null under "as"
            // and goes on to the type check.
            if (f.GetValue(c) as Object || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
            if (System.Array.IndexOf(holders, f.FieldType) < 0) continue;
            // The holder child is named after the field and kept at the component's local origin
            // because worldPositionStays is false; AddComponent(Type) then gives a component of
            // the field's exact type.
            var go = new GameObject(f.Name);
            go.transform.SetParent(c.transform, false);
            f.SetValue(c, go.AddComponent(f.FieldType));
        }
        return c;
    }

    /// <summary>Sets an inspector field that the class keeps private.</summary>
    public static void Inspector(object o, string field, object value)
    {
        // GetField returns null for a name the runtime type does not declare (or inherit
        // publicly), and SetValue then throws NullReferenceException; the value must also be
        // assignable to the field's type, e.g. the NavMeshAgent given to Guai_GO's "nav".
        o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(o, value);
    }

    /// <summary>
    /// Every scene object is built through this helper. Without a parent it sits at the scene root;
    /// with one it keeps the parent's local origin. Layer and tag default to 0 and "Untagged".
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, int layer = 0, string tag = "Untagged")
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.layer = layer;
        go.tag = tag;
        return go;
    }

    /// <summary>
    /// Each panel is a new child of the given canvas transform. Fill runs on it and then Hold, and
    /// the panel is left inactive unless open is true.
    /// </summary>
    static T Panel<T>(Transform canvas, string name, bool open = false) where T : Component
    {
        T c = Hold(Fill(Obj(name, canvas).AddComponent<T>()));
        c.gameObject.SetActive(open);
        return c;
    }

    /// <summary>
    /// Prefab names are the base name plus the index: Table("YJzidan", 13) asks Engine.Prefab for
    /// "YJzidan0" to "YJzidan12". make, when given, receives each object and its index to add the
    /// components.
    /// </summary>
    static GameObject[] Table(string name, int n, System.Action<GameObject, int> make = null)
    {
        var t = new GameObject[n];
        for (int i = 0; i < n; i++)
        {
            t[i] = Engine.Prefab(name + i);
            make?.Invoke(t[i], i);
        }
        return t;
    }

    /// <summary>
    /// What every battle scene holds: the pool, the camera, GameData with its managers (GameCtrl, GameSource,
    /// GameChuguai, GONGJI, Game_Victory, Game_zuhe, TaData_xml), the battle panels and the prefab tables.
    /// </summary>
    public static GameData Battle(int map)
    {
        Obj("CHI").AddComponent<CHI>();
        GameObject cam = Obj("Main Camera", null, 0, "MainCamera");
        // The start height of 300 lies inside the 100 to 400 range given to GameCtrl below; the
        // touch tests expect panning and zooming to start from (0, 300, 0).
        cam.transform.position = new Vector3(0, 300, 0);
        Camera camera = cam.AddComponent<Camera>();

        GameData gd = Obj("GameData").AddComponent<GameData>();
        gd.map = map;
        gd.camera_1 = camera;
        gd.xml = gd.gameObject.AddComponent<TaData_xml>();
        gd.gamesource = gd.gameObject.AddComponent<GameSource>();
        gd.gamesource.shengyin = Engine.Prefab("shengyin");
        gd.gamesource.shengyin.AddComponent<ShengYin>().source = gd.gamesource.shengyin.AddComponent<AudioSource>();
        // All 15 clip slots are filled with blank clips, so indexing 0 to 14 never gives null.
        gd.gamesource.audioclip = new AudioClip[15];
        for (int i = 0; i < gd.gamesource.audioclip.Length; i++) gd.gamesource.audioclip[i] = new AudioClip();
        gd.gamechuguai = gd.gameObject.AddComponent<GameChuguai>();
        gd.JINENG = gd.gameObject.AddComponent<GONGJI>();
        gd.gamezuhe = new Game_zuhe();
        // Empty arrays and lists rather than null, so code that loops over or adds to them works
        // before anything is built.
        gd.yidong_jianzhu = new JianZhu[0];
        gd.game_keji = new Game_Keji[0];
        gd.dxc_lujing = Obj("dxc_lujing").transform;
        gd.hao_kjj = new List<JiNeng>();
        gd.JiQiao_BT = "技巧";
        gd.JiQiao_NR = "点击路面建造路障和塔基,点击塔基建造防御塔.";

        // 预设表: 空白占位,带代码要的组件
        gd.Ta = Table("Ta", TD_static.Is_Taxml_data ? TD_static.Taxml_data.Count : 24, (p, i) =>
        {
            // Towers share layer 8 with the tower bases that JianZhuPrefab makes; the radius-5
            // sphere is what a tap on a tower hits.
            p.tag = "Ta";
            p.layer = 8;
            p.AddComponent<SphereCollider>().radius = 5;
            TaData ta = p.AddComponent<TaData>();
            ta.moxing = i;
            // Integer division pairs the indices: 0 and 1 give class 1, 4 and 5 give 3, 22 and 23
            // give 12.
            ta.ta_fl = (TA_FL)(i / 2 + 1); // Ta_Data: 两座一类, 枪 到 实习生
            ta.paotai = Obj("paotai", p.transform).transform;
        });
        gd.Guai = Table("Guai", 10, (p, i) =>
        {
            // Monsters are on layer 9 with a radius-3 sphere; the test taps them at their own
            // world X and Z.
            p.layer = 9;
            p.AddComponent<SphereCollider>().radius = 3;
            GuaiData g = p.AddComponent<GuaiData>();
            g.guaigo = p.AddComponent<Guai_GO>();
            g.guaigo.guaidata = g;
            // Guai_GO keeps its agent in the non-public field "nav", so it is set by reflection to
            // an agent on the same object.
            Inspector(g.guaigo, "nav", p.AddComponent<UnityEngine.AI.NavMeshAgent>());
        });
        gd.Texiao_on = Table("Texiao", 80, (p, i) =>
        {
            // Every effect prefab gets a texiao; only index 26 also gets the shield child.
            p.AddComponent<texiao>();
            if (i == 26)
            {
                GameObject hz = Obj("防护罩", p.transform, 11); // 怪物的防护罩: 子弹打在第11层
                hz.AddComponent<SphereCollider>().radius = 5;
                hz.AddComponent<Fangyuzhao>();
            }
        });
        gd.YJzidan = Table("YJzidan", 13);
        gd.tupian = new Sprite[120];
        // 120 one-pixel sprites with the pivot at the corner, so any sprite index below 120 gives
        // a usable sprite.
        for (int i = 0; i < gd.tupian.Length; i++) gd.tupian[i] = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);

        // 界面
        Transform canvas = Obj("Canvas").transform;
        gd.ui_top = Obj("UI_Top", canvas).AddComponent<UI_Top>();
        // UI_Top keeps the canvas in its non-public "can" field.
        Inspector(gd.ui_top, "can", canvas);
        GameObject tishi = Engine.Prefab("Top_Tishi");
        tishi.AddComponent<Text>();
        // The hint prefab carries both the Text and a UI_tishi, whose private "cd" is set to 1
        // second.
        Inspector(tishi.AddComponent<UI_tishi>(), "cd", 1f);
        gd.ui_top.Top_Tishi = tishi;
        gd.ui_top.shezhi = Panel<UI_shezhi>(canvas, "UI_shezhi");
        // the settings panel's quality menu (high, medium, low) and sensitivity slider call their handlers
        Dropdown huazhi = gd.ui_top.shezhi.transform.Find("huazhi").GetComponent<Dropdown>();
        huazhi.AddOptions(new List<string> { "高", "中", "低" });
        // The new value v is dropped; click_huazhi is called with no argument. The test then picks
        // option 2 and expects quality level 0 and HUAZHI 2.
        huazhi.onValueChanged.AddListener(v => gd.ui_top.shezhi.click_huazhi());
        gd.ui_top.shezhi.transform.Find("mingan").GetComponent<Slider>().onValueChanged.AddListener(v => gd.ui_top.shezhi.mingandu());
        Fill(gd.ui_top);
        gd.gamevictory = Hold(Fill(Obj("Game_Victory", canvas).AddComponent<Game_Victory>()));
        ((Button)typeof(Game_Victory).GetField("biansu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gd.gamevictory)).gameObject.AddComponent<UI_BIANSU>();
        gd.gamevictory.renwu = new List<Victory> { new Victory(), new Victory(), new Victory() };
        // loading_wawa, too, relies on the Fill call above to have given it an object before it is
        // hidden.
        gd.gamevictory.loading_wawa.SetActive(false);
        // The next-wave button is stored in GameData's non-public field before Hold runs on gd,
        // and Hold leaves fields that are already set alone.
        Inspector(gd, "button_newxt_start", Obj("BUTTON_nextbo", canvas).AddComponent<BUTTON_nextbo>());
        gd.hao_kj = Obj("hao_kj", canvas).AddComponent<hao_kuaijie>();
        gd.hao_kj.gameObject.SetActive(false);
        // By now every other GameData field is assigned, so Hold only adds holder children for the
        // Animation and AudioSource fields that are still null.
        Hold(Fill(gd));
        // the ultimates' icon: held down it shows the bonuses to all towers in its panel
        Ui_ZhongJi zj = gd.UI_zhongji.AddComponent<Ui_ZhongJi>();
        zj.UI_obj = Obj("UI_obj", zj.transform);
        zj.UI = Obj("UI", zj.UI_obj.transform).AddComponent<Text>();
        zj.UI_obj.SetActive(false);
        gd.UI_zhongji.SetActive(false);

        GameCtrl ctrl = gd.gamectrl = Obj("GameCtrl").AddComponent<GameCtrl>();
        ctrl.game_camera = cam;
        ctrl.seep_camera = ctrl.seep_camera_phone = 0.5f;
        ctrl.fangda_seep_camera = 5;
        ctrl.seep_jianpan = 10;
        // Pan limits of ±240 on X and Z match the tile coordinates the grid tests tap: tile 0 sits
        // at -240 and tile 16 at 16 × 30 - 240 = 240.
        ctrl.maxX_camera = ctrl.maxZ_camera = 240;
        ctrl.minX_camera = ctrl.minZ_camera = -240;
        ctrl.maxY_camera = 400;
        ctrl.minY_camera = 100;
        ctrl.Kuang_Xuanding = Kuang("Kuang_Xuanding");
        ctrl.Kuang_Fanwei = Kuang("Kuang_Fanwei");
        ctrl.Kuang_Fanwei_fuzhu = Kuang("Kuang_Fanwei_fuzhu");
        ctrl.Kuang_Diren = Kuang("Kuang_Diren");
        ctrl.UI_SHENGJI = Panel<UI_SHENGJI>(canvas, "UI_SHENGJI");
        ctrl.UI_SHENGJI.zhuxi = Panel<zhuxi>(ctrl.UI_SHENGJI.transform, "zhuxi");
        // fencha_shengji must already be set by the Fill in Panel, or this throws.
        ctrl.UI_SHENGJI.fencha_shengji.SetActive(false);
        ctrl.UI_JIANZAO = Panel<UI_JIANZAO>(canvas, "UI_JIANZAO");
        // One Image per tower prefab, so this must come after gd.Ta is built; the count follows it
        // (24, or the XML tower count).
        ctrl.UI_JIANZAO.ta_anniu = new Image[gd.Ta.Length];
        for (int i = 0; i < gd.Ta.Length; i++) ctrl.UI_JIANZAO.ta_anniu[i] = Obj("ta_anniu" + i, ctrl.UI_JIANZAO.transform).AddComponent<Image>();
        ctrl.UI_DIREN = Panel<UI_Diren>(canvas, "UI_Diren");
        ctrl.TISHIKUANG = Panel<TISHIKUANG>(canvas, "TISHIKUANG");
        // These three run last and get the finished GameData.
        EndPanels(gd);
        Waves(gd);
        Towers(gd);
        return gd;
    }

    static GameObject Kuang(string name)
    {
        GameObject k = Engine.Prefab(name);
        k.AddComponent<UI_Kuang_Diren>();
        return k;
    }

    /// <summary>
    /// The grid of a Map_guanli map: the tile prefab (map_diji: tile on layer 19, choke-point overlay, waypoint
    /// on layer 16), the buildings with their tower bases (tag DIJI, layer 8), the build panel and the presets.
    /// </summary>
    public static Map_guanli Grid(GameData gd, Vector2Int size, Map_yushe[] yushe)
    {
        // The grid manager is stored on GameData first, so later code can reach it through
        // gd.MapGuanli.
        Map_guanli mg = gd.MapGuanli = Obj("Map_guanli").AddComponent<Map_guanli>();
        mg.map_cunfang = Obj("map_cunfang").transform;
        GameObject tile = Engine.Prefab("map_diji");
        tile.layer = 19;
        // A 30 × 30 footprint, the same 30-unit spacing the tests use between tile centres, so
        // neighbouring tiles meet edge to edge.
        tile.AddComponent<BoxCollider>().size = new Vector3(30, 1, 30);
        Map m = tile.AddComponent<Map>();
        m.meshfilter = tile.AddComponent<MeshFilter>();
        m.Spr = Obj("Spr", tile.transform).AddComponent<SpriteRenderer>();
        // The overlay starts hidden; the tests expect it to be shown, red at alpha 0.2, only on
        // choke-point tiles.
        m.Spr.gameObject.SetActive(false);
        m.lubiao = Obj("lubiao", tile.transform, 16).AddComponent<LuBiao>();
        SphereCollider lb = m.lubiao.gameObject.AddComponent<SphereCollider>();
        lb.center = new Vector3(0, 6, 0);
        lb.radius = 7; // 路标高6: 分裂小怪(0.3倍)也要碰得到
        m.lubiao.gameObject.SetActive(false);
        mg.map_diji = tile;
        // Two blank meshes, so indices 0 and 1 never give null.
        mg.map_mesh = new[] { new Mesh(), new Mesh() };
        mg.jianzhu_1 = new[] { JianZhuPrefab("jianzhu_1", new[] { Vector2.zero }) };
        // Base offsets stay inside the tile's ±15 half-width: 2 bases at x ±7.5; 4 at (±7.5,
        // ±7.5); 6 at x -10, 0, 10 by z ±7.5.
        mg.jianzhu_2 = new[] { JianZhuPrefab("jianzhu_2", new[] { new Vector2(-7.5f, 0), new Vector2(7.5f, 0) }) };
        mg.jianzhu_4 = new[] { JianZhuPrefab("jianzhu_4", new[] { new Vector2(-7.5f, -7.5f), new Vector2(7.5f, -7.5f), new Vector2(-7.5f, 7.5f), new Vector2(7.5f, 7.5f) }) };
        mg.jianzhu_6 = new[] { JianZhuPrefab("jianzhu_6", new[] { new Vector2(-10, -7.5f), new Vector2(0, -7.5f), new Vector2(10, -7.5f), new Vector2(-10, 7.5f), new Vector2(0, 7.5f), new Vector2(10, 7.5f) }) };
        mg.Npc = new GameObject[0];
        mg.chuguaikou = new List<Map>();
        mg.zhongdian = new List<Map>();
        mg.jianchadian = new List<Map>();
        mg.fengdian = new List<Vector2Int>();
        mg.Map_size = size;
        mg.yushe_dipi = MapMod.路面;
        mg.yushe_gudingzhangai = MapMod.固定路障;
        mg.yushe = yushe;

        // 建造界面: 0拆除 1路障 2塔基1 3塔基2 4塔基4 5塔基6
        mg.UI = Panel<UI_MapMod>(gd.ui_top.transform.parent, "UI_MapMod");
        // Six buttons, indexed as in the comment above; each is named Button0 to Button5 and gets
        // Fill.
        mg.UI.Button = new UI_MapMod_Button[6];
        for (int i = 0; i < mg.UI.Button.Length; i++) mg.UI.Button[i] = Fill(Obj("Button" + i, mg.UI.transform).AddComponent<UI_MapMod_Button>());
        return mg;
    }

    /// <summary>
    /// Each offset becomes a DIJI child (tag DIJI, layer 8, radius-3 sphere) 2 units up, kept in
    /// get_diji in the same order. For jianzhu_2, diji0 sits at (-7.5, 2, 0) and diji1 at (7.5, 2,
    /// 0).
    /// </summary>
    static GameObject JianZhuPrefab(string name, Vector2[] diji)
    {
        GameObject p = Engine.Prefab(name);
        JianZhu jz = p.AddComponent<JianZhu>();
        jz.get_diji = new DIJI[diji.Length];
        for (int i = 0; i < diji.Length; i++)
        {
            GameObject d = Obj("diji" + i, p.transform, 8, "DIJI");
            d.transform.localPosition = new Vector3(diji[i].x, 2, diji[i].y);
            d.AddComponent<SphereCollider>().radius = 3;
            jz.get_diji[i] = d.AddComponent<DIJI>();
        }
        return p;
    }

    /// <summary>Scene 2 (GridMap): a 17×17 grid, spawn on the west edge, a checkpoint in the middle, the goal on the east edge.</summary>
    public static void GridBattle()
    {
        // Battle must run first: Grid parents its build panel to gd.ui_top.transform.parent, which
        // is the canvas that Battle creates.
        GameData gd = Battle(GridMap);
        // Spawn and goal share row 8 at the first and last columns, with the checkpoint between
        // them. The two fixed obstacles lie off that row, at (4,4) and (12,12).
        Map_guanli mg = Grid(gd, new Vector2Int(17, 17), new[]
        {
            new Map_yushe { zuobiao = new Vector2Int(8, 0), mod = MapMod.出怪点 },
            new Map_yushe { zuobiao = new Vector2Int(8, 8), mod = MapMod.检查点 },
            new Map_yushe { zuobiao = new Vector2Int(8, 16), mod = MapMod.终点_传送 },
            new Map_yushe { zuobiao = new Vector2Int(4, 4), mod = MapMod.固定路障 },
            new Map_yushe { zuobiao = new Vector2Int(12, 12), mod = MapMod.固定路障 },
        });
        // Starting stock per building: 10 barriers, 3 single bases, 2 double, 1 quad and 1
        // six-base; the tests expect a second six-base to be refused for stock.
        mg.Luzhang = 10;
        mg.Taji_1 = 3;
        mg.Taji_2 = 2;
        mg.Taji_4 = 1;
        mg.Taji_6 = 1;
    }
}
