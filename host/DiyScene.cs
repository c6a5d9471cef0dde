// The DIY map scene (map 3) as its scene file holds it: the battle pieces of Battle(), then the object "DiyMap"
// with DiyMap and DiyMap_Data (the cell prefab table), the preset cells, the ground the player taps (layer 20),
// the build buttons and counters, the formation chart, the formation panel and the 3-choose-1 reward panel.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Scene 3 (DiyMapId): a 16×10 grid of 10-unit cells. Spawn (0,5), waypoint (8,8), goal (15,5);
    /// a fixed wall on column 11 from y=1 to y=9 leaves one gap at (11,0).
    /// </summary>
    public static void DiyBattle()
    {
        GameData gd = Battle(DiyMapId);
        gd.Texiao_on[78].AddComponent<SpriteRenderer>();               // 阵法生效特效(按阵法分数着色)
        Ui_go_tage fly = gd.Texiao_on[79].AddComponent<Ui_go_tage>();  // 奖励飞向计数
        fly.speed = 2000;
        Transform canvas = gd.ui_top.transform.parent;

        DiyMap dm = Obj("DiyMap").AddComponent<DiyMap>();
        dm.DiyMap_size = new Vector2Int(16, 10);
        dm.ZhuanKuai_size = 10;
        dm.ui_mulu = canvas;
        dm.GetComponent<DiyMap_Data>().Data_DiKuai = DiyPrefabs();
        var awake = new List<DiyMap_Awake>
        {
            new DiyMap_Awake { ZuoBiao = new Vector2Int(0, 5), Ceng = DiyMap_enum_ModDiKuai.出怪口 },
            new DiyMap_Awake { ZuoBiao = new Vector2Int(8, 8), Ceng = DiyMap_enum_ModDiKuai.路标 },
            new DiyMap_Awake { ZuoBiao = new Vector2Int(15, 5), Ceng = DiyMap_enum_ModDiKuai.终点 },
        };
        for (int y = 1; y < 10; y++) awake.Add(new DiyMap_Awake { ZuoBiao = new Vector2Int(11, y), Ceng = DiyMap_enum_ModDiKuai.基_障碍 });
        dm.DiyMap_awake = awake;

        // 地面: 点到的位置换算成地块坐标
        GameObject dimian = Obj("DiMian", dm.transform, 20);
        dimian.transform.position = new Vector3(75, -0.5f, 45);
        dimian.AddComponent<BoxCollider>().size = new Vector3(160, 1, 100);

        // 阵法图: 卡片预制, 卡片条, 打开按钮
        GameObject card = Engine.Prefab("ui_zhanfazs");
        Ui_ZhenFaZs zs = Fill(card.AddComponent<Ui_ZhenFaZs>());
        zs.jnt = Images(card.transform, "jnt", 3);
        dm.ui_zhanfazs = card;
        dm.ZFB = Obj("ZFB", canvas);
        dm.ZFB_bt = Obj("ZFB_bt", dm.ZFB.transform).AddComponent<Text>();
        dm.ui_zhenfabiao = (RectTransform)Obj("ui_zhenfabiao", dm.ZFB.transform).transform;

        // 阵法配置面板(选中塔的阵法: 使用 停用 升级 重铸)
        Ui_Zhenfapz pz = Obj("Ui_Zhenfapz", canvas).AddComponent<Ui_Zhenfapz>();
        pz.ghts = Engine.Prefab("ghts");
        pz.ghts.AddComponent<ParticleSystem>();
        pz.ghts_transform = pz.transform;
        Fill(pz);
        pz.zf_lb = Images(pz.transform, "zf_lb", 3);
        pz.shiyong = Images(pz.transform, "shiyong", 3);
        pz.xx1 = Images(pz.transform, "xx1_", 3);
        pz.xx2 = Images(pz.transform, "xx2_", 3);
        pz.xx3 = Images(pz.transform, "xx3_", 3);
        pz.jnt = Images(pz.transform, "jnt", 3);
        pz.ZF_name = new List<Text>();
        for (int i = 0; i < 3; i++) pz.ZF_name.Add(Obj("ZF_name" + i, pz.zf_lb[i].transform).AddComponent<Text>());
        pz.tishi.SetActive(false);
        pz.gameObject.SetActive(false);
        dm.ui_zhenfapz = pz;

        // 三选一奖励面板: 每格 阵法(5x5阵型 技能图) 或 其它(图 数量)
        DiyMap_xuanzejl jl = Obj("DiyMap_xuanzejl", canvas).AddComponent<DiyMap_xuanzejl>();
        jl.bt = new List<Text>(); jl.ms = new List<Text>(); jl.Qt_Jl_text = new List<Text>();
        jl.Zf_Jl = new List<GameObject>(); jl.Qt_Jl = new List<GameObject>(); jl.Zf_zsk = new List<GameObject>();
        jl.Qt_Jl_tu = new List<Image>();
        for (int i = 0; i < 3; i++)
        {
            Transform k = Obj("jl" + i, jl.transform).transform;
            jl.bt.Add(Obj("bt", k).AddComponent<Text>());
            jl.ms.Add(Obj("ms", k).AddComponent<Text>());
            jl.Zf_Jl.Add(Obj("Zf_Jl", k));
            jl.Zf_zsk.Add(Obj("Zf_zsk", jl.Zf_Jl[i].transform));
            jl.Qt_Jl.Add(Obj("Qt_Jl", k));
            jl.Qt_Jl_tu.Add(Obj("Qt_Jl_tu", jl.Qt_Jl[i].transform).AddComponent<Image>());
            jl.Qt_Jl_text.Add(Obj("Qt_Jl_text", jl.Qt_Jl[i].transform).AddComponent<Text>());
        }
        jl.jnt_1 = Images(jl.Zf_Jl[0].transform, "jnt", 3);
        jl.jnt_2 = Images(jl.Zf_Jl[1].transform, "jnt", 3);
        jl.jnt_3 = Images(jl.Zf_Jl[2].transform, "jnt", 3);
        jl.gameObject.SetActive(false);
        dm.ui_jl3x1 = jl;

        // 建造面板(塔基 障碍 拆 阵)与计数
        Hold(Fill(dm));
        dm.UI_Ta.interactable = dm.UI_ZAW.interactable = dm.UI_Cai.interactable = dm.UI_Zhen.interactable = false;
        dm.UI_button_zfb.onClick.AddListener(() => { dm.Zhenfa_zs_sc(); dm.ZFB.SetActive(true); });
    }

    static List<Image> Images(Transform parent, string name, int n)
    {
        var l = new List<Image>();
        for (int i = 0; i < n; i++) l.Add(Obj(name + i, parent).AddComponent<Image>());
        return l;
    }

    /// <summary>
    /// DiyMap_Data.Data_DiKuai: [0] the cell (tower base on layer 8 tagged DIJI, obstacle block, waypoint sign on
    /// layer 16 tagged DiyMap_LuBiao), [2] the selection marker, [4] a preview frame, [5] the formation preview,
    /// [6] a UI mini-cell. [1] and [3] are not used by the code.
    /// </summary>
    static GameObject[] DiyPrefabs()
    {
        var t = new GameObject[7];
        GameObject cell = t[0] = Engine.Prefab("DiKuai");
        DiyMap_DiKuai dk = cell.AddComponent<DiyMap_DiKuai>();
        GameObject diji = Obj("TaJi", cell.transform, 8, "DIJI");
        diji.transform.localPosition = new Vector3(0, 2, 0);
        diji.AddComponent<SphereCollider>().radius = 3;
        dk.ta_diji = diji.AddComponent<DIJI>();
        diji.SetActive(false);
        dk.zhangai_obj = Obj("zhangai", cell.transform);
        dk.zhangai_obj.SetActive(false);
        dk.lubiao = Obj("lubiao", cell.transform, 16, "DiyMap_LuBiao").AddComponent<LuBiao>();
        SphereCollider lb = dk.lubiao.gameObject.AddComponent<SphereCollider>();
        lb.center = new Vector3(0, 6, 0);
        lb.radius = 5;
        dk.lubiao.gameObject.SetActive(false);

        t[2] = Engine.Prefab("XuanZhong");
        t[2].AddComponent<SpriteRenderer>();
        Obj("ZhiZhen1", t[2].transform).AddComponent<SpriteRenderer>();
        t[4] = Engine.Prefab("ZF_kuang");
        t[4].AddComponent<SpriteRenderer>();
        Obj("tu", t[4].transform).AddComponent<SpriteRenderer>();
        t[5] = Engine.Prefab("Zhenfa_Ui");
        t[5].AddComponent<Zhenfa_Ui>();
        t[6] = Engine.Prefab("xk");
        t[6].AddComponent<Image>();
        Obj("tu", t[6].transform).AddComponent<Image>();
        return t;
    }
}
