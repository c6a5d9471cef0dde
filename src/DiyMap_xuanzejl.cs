/*
 * Rolls three rewards for a wave, shows them in three UI frames, and applies the one the player
 * clicks. Suiji_JL_3x1 clears and refills the reward lists kept on DiyMap.diymap: jl3x1 holds the
 * kinds and jl3x1_int holds each kind's amount at the same index. It then draws each frame with
 * ZF_xianshi or Qt_xianshi and shows the panel. button_ljl applies the chosen reward to DiyMap or
 * GameData, records the wave, empties both lists and hides the panel. Because the lists live on
 * DiyMap, their contents carry over while the panel is hidden.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DiyMap_xuanzejl : MonoBehaviour
{
    /// <summary>
    /// Indexed by frame number (0 to 2); xianshi writes the title into bt and the description into
    /// ms.
    /// </summary>
    public List<Text> bt;
    public List<Text> ms;

    public List<GameObject> Zf_Jl;
    public List<GameObject> Qt_Jl;
    public List<GameObject> Zf_zsk;
    public List<Image> Qt_Jl_tu;
    public List<Text> Qt_Jl_text;

    /// <summary>
    /// Per-frame caches of the 5x5 grid cells, keyed by offset from -2 to 2 on each axis. The k1
    /// maps hold each cell's own Image and the k2 maps hold its first child's Image. Cells are
    /// built lazily by uikk_sc.
    /// </summary>
    public Dictionary<Vector2Int, Image> xk_k1_1 = new Dictionary<Vector2Int, Image>();
    public Dictionary<Vector2Int, Image> xk_k1_2 = new Dictionary<Vector2Int, Image>();
    public Dictionary<Vector2Int, Image> xk_k1_3 = new Dictionary<Vector2Int, Image>();
    public Dictionary<Vector2Int, Image> xk_k2_1 = new Dictionary<Vector2Int, Image>();
    public Dictionary<Vector2Int, Image> xk_k2_2 = new Dictionary<Vector2Int, Image>();
    public Dictionary<Vector2Int, Image> xk_k2_3 = new Dictionary<Vector2Int, Image>();

    /// <summary>
    /// Per-frame skill icon slots; ZF_xianshi shows the first zf.Jn.Count of them and hides the
    /// rest.
    /// </summary>
    public List<Image> jnt_1 = new List<Image>();
    public List<Image> jnt_2 = new List<Image>();
    public List<Image> jnt_3 = new List<Image>();

    /// <summary>
    /// Prefab cloned for every grid cell.
    /// </summary>
    public GameObject xk { get { return DiyMap.diymap.Diymap_data.Data_DiKuai[6]; } }

    /// <summary>
    /// Maps frame index 0, 1 or 2 to its cache; any other index returns null, and any caller that
    /// indexes the result then fails.
    /// </summary>
    public Dictionary<Vector2Int, Image> xk_k1(int x)
    {
        switch (x)
        {
            case 0: return xk_k1_1;
            case 1: return xk_k1_2;
            case 2: return xk_k1_3;
            default: return null;
        }
    }

    public Dictionary<Vector2Int, Image> xk_k2(int x)
    {
        switch (x)
        {
            case 0: return xk_k2_1;
            case 1: return xk_k2_2;
            case 2: return xk_k2_3;
            default: return null;
        }
    }

    public List<Image> jnt(int x)
    {
        switch (x)
        {
            case 0: return jnt_1;
            case 1: return jnt_2;
            case 2: return jnt_3;
            default: return null;
        }
    }

    /// <summary>
    /// These lists are shared with DiyMap, so every change made here is seen there too.
    /// </summary>
    public List<JL_3x1> jl3x1 { get { return DiyMap.diymap.jl3x1; } }
    public List<int> jl3x1_int { get { return DiyMap.diymap.jl3x1_int; } }
    /// <summary>
    /// Write-only; button_ljl sets it to -1 once the reward has been claimed.
    /// </summary>
    public int jl3x1_bo { set { DiyMap.diymap.jl3x1_bo = value; } }


    /// <summary>
    /// Builds the three rewards for wave bo and shows the panel. Any rewards from an earlier roll
    /// are discarded first.
    /// </summary>
    public void Suiji_JL_3x1(int bo)
    {
        jl3x1.Clear();
        jl3x1_int.Clear();

        TD_static.Wsj_fuhe(bo, "JL3x1");

        jl3x1_bo = bo;

        // Slot 0 is always 阵法. On wave 0 all three slots are 阵法, the list already holds three
        // entries, and the while loop below is skipped.
        jl3x1.Add(JL_3x1.阵法);
        jl3x1_int.Add(JL_shu(JL_3x1.阵法));

        //第一回合 必出阵法
        //毕竟刚上来没得选 直接出阵法
        if (bo == 0)
        {
            jl3x1.Add(JL_3x1.阵法);
            jl3x1_int.Add(JL_shu(JL_3x1.阵法));
            jl3x1.Add(JL_3x1.阵法);
            jl3x1_int.Add(JL_shu(JL_3x1.阵法));
        }

        // A kind is added only if it is not already in the list, so the two other slots get two
        // different kinds that are not 阵法.
        while (jl3x1.Count < 3)
        {
            // The integer Range excludes its upper bound, so this yields 0 to 6, which covers all
            // seven kinds.
            JL_3x1 x = (JL_3x1)UnityEngine.Random.Range(0, 7);
            if (!jl3x1.Contains(x))
            {
                jl3x1.Add(x);
                jl3x1_int.Add(JL_shu(x));
            }
        }

        for (int i = 0; i < jl3x1.Count; i++)
        {
            // A 阵法 reward is drawn from a ZhenFa built from its stored number. button_ljl passes
            // that same number to ZhenFa when the reward is claimed.
            if ((int)jl3x1[i] == 0) ZF_xianshi(new ZhenFa(jl3x1_int[i]), i);
            else Qt_xianshi(jl3x1[i], i);
        }

        gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows a 阵法 reward in frame kuang as a 5x5 grid with its tower cells lit, followed by its
    /// skill icons.
    /// </summary>
    public void ZF_xianshi(ZhenFa zf, int kuang)
    {
        Qt_Jl[kuang].SetActive(false);
        Zf_Jl[kuang].SetActive(true);
        xianshi(JL_3x1.阵法, "【" + zf.zf_name + "】", zf.Fen_ys(), kuang);
        // Builds any missing cells. Every cell is then greyed at half alpha with its child sprite
        // cleared, so nothing drawn by an earlier reward stays visible.
        for (int i = -2; i < 3; i++)
        {
            for (int j = -2; j < 3; j++)
            {
                Vector2Int v2 = new Vector2Int(i, j);
                if (!xk_k1(kuang).ContainsKey(v2) && !xk_k2(kuang).ContainsKey(v2))
                {
                    uikk_sc(v2, Zf_zsk[kuang], kuang);
                }
                xk_k1(kuang)[v2].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                xk_k2(kuang)[v2].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                xk_k2(kuang)[v2].sprite = null;
            }
        }

        // Lights the cells listed in ZF_b. Each key must lie within -2 to 2, because only those
        // cells exist.
        foreach (var zfb in zf.ZF_b)
        {
            Image ui1 = xk_k1(kuang)[zfb.Key];
            Image ui2 = xk_k2(kuang)[zfb.Key];
            ui1.color = Color.white;
            ui2.color = Color.white;
            ui2.sprite = TD_static.tatu(zfb.Value);
        }

        for (int i = 0; i < jnt(kuang).Count; i++)
        {
            jnt(kuang)[i].gameObject.SetActive(false);
        }
        // Assumes jnt(kuang) has at least zf.Jn.Count slots. Each icon is taken from the first
        // entry of that skill's zu.
        for (int i = 0; i < zf.Jn.Count; i++)
        {
            JiNeng jn = new JiNeng();
            jn.set_jineng(zf.Jn[i].zu[0], null);
            jnt(kuang)[i].sprite = jn.get_jineng_tubiao();
            jnt(kuang)[i].color = jn.get_jineng_color();
            jnt(kuang)[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Clones one cell under the frame's grid root and registers both of its Images under offset
    /// v2.
    /// </summary>
    private void uikk_sc(Vector2Int v2, GameObject zsk, int kuang)
    {
        GameObject x = Instantiate(xk, zsk.transform);
        x.name = v2.ToString();
        xk_k1(kuang).Add(v2, x.GetComponent<Image>());
        xk_k2(kuang).Add(v2, x.transform.GetChild(0).GetComponent<Image>());
        // Cells sit 50 world units apart around the root. For example, (-2, 1) is placed at x -
        // 100 and y + 50.
        Vector3 p = zsk.transform.position;
        p.x += v2.x * 50;
        p.y += v2.y * 50;
        x.transform.position = p;
    }

    public void Qt_xianshi(JL_3x1 jl, int kuang)
    {
        Qt_Jl[kuang].SetActive(true);
        // Only Zf_Jl is checked against the frame count before it is indexed.
        if (Zf_Jl.Count > kuang) Zf_Jl[kuang].SetActive(false);
        xianshi(jl, jl.ToString(), Color.white, kuang);
    }

    /// <summary>
    /// Fills in the title, description, icon, tint and amount for frame kuang. The frame number
    /// doubles as the index into jl3x1_int.
    /// </summary>
    private void xianshi(JL_3x1 jl, string btsay, Color btys, int kuang)
    {
        bt[kuang].color = btys;
        bt[kuang].text = btsay;
        ms[kuang].text = miaosu(jl);
        Qt_Jl_tu[kuang].sprite = tupian(jl);
        Qt_Jl_tu[kuang].color = ys(jl);
        Qt_Jl_text[kuang].text = "x " + jl3x1_int[kuang];
    }

    private string miaosu(JL_3x1 jl)
    {
        switch (jl)
        {
            case JL_3x1.阵法: return "按照阵法图摆放防御塔,可以获得额外技能加成.";
            case JL_3x1.障碍: return "阻档怪物前进的障碍物,让怪物绕远路.";
            case JL_3x1.塔基: return "塔基上可以放置防御塔,可以当做[障碍]使用.";
            case JL_3x1.强化塔基: return "在[强化塔基]上建造防御塔获得额外属性加成.";
            case JL_3x1.阵法点: return "[阵法点]可以 升级阵法/重铸阵法.";
            case JL_3x1.铜币: return "获得铜币.";
            case JL_3x1.单位: return "获得单位,建造更多防御塔.";
            default: return string.Empty;
        }
    }

    /// <summary>
    /// 塔基 and 强化塔基 use the same sprite and are told apart only by the tint that ys returns.
    /// </summary>
    private Sprite tupian(JL_3x1 jl)
    {
        switch (jl)
        {
            case JL_3x1.障碍: return GameData.gamedata.tupian[109];
            case JL_3x1.塔基: return GameData.gamedata.tupian[115];
            case JL_3x1.强化塔基: return GameData.gamedata.tupian[115];
            case JL_3x1.阵法点: return GameData.gamedata.tupian[118];
            case JL_3x1.铜币: return GameData.gamedata.tupian[116];
            case JL_3x1.单位: return GameData.gamedata.tupian[117];

            case JL_3x1.阵法:
            default:
                return GameData.gamedata.tupian[19];
        }
    }

    /// <summary>
    /// The integer Range excludes its upper bound. This gives 障碍 4 to 8, 塔基 2 to 4, 阵法点 2 to 5 and
    /// 单位 2 to 4.
    /// </summary>
    private int JL_shu(JL_3x1 jl)
    {
        switch (jl)
        {
            case JL_3x1.阵法: return UnityEngine.Random.Range(999, 9999999);
            case JL_3x1.障碍: return UnityEngine.Random.Range(4, 9);
            case JL_3x1.塔基: return UnityEngine.Random.Range(2, 5);
            case JL_3x1.强化塔基: return 1;
            case JL_3x1.阵法点: return UnityEngine.Random.Range(2, 6);
            // Copper scales with the current wave. For example, a roll of 100 on wave 5 gives 500,
            // and wave 0 gives 0.
            case JL_3x1.铜币: return UnityEngine.Random.Range(80, 120) * GameData.gamedata.gamechuguai.now_bo;
            case JL_3x1.单位: return UnityEngine.Random.Range(2, 5);
            default: return 0;
        }
    }

    private Color ys(JL_3x1 jl)
    {
        switch (jl)
        {
            case JL_3x1.阵法:
            case JL_3x1.障碍:
            case JL_3x1.塔基:
            case JL_3x1.阵法点:
            case JL_3x1.铜币:
            case JL_3x1.单位: return Color.white;
            // Gold tint that marks 强化塔基.
            case JL_3x1.强化塔基: return new Color(1f, 0.8f, 0f, 1f);
            default:
                return Color.white;
        }
    }

    /// <summary>
    /// Claims reward k. k is not range-checked, so it must be 0, 1 or 2.
    /// </summary>
    public void button_ljl(int k)
    {
        // Once a reward has been claimed the lists are empty, so repeat clicks do nothing until
        // the next roll.
        if (jl3x1.Count < 3) return;
        Transform tage = null;
        switch (jl3x1[k])
        {
            // tage is the UI element the reward effect flies to; if it is left null, no effect is
            // spawned.
            case JL_3x1.阵法:
                DiyMap.diymap.list_Zhenfa.Add(new ZhenFa(jl3x1_int[k]));
                tage = DiyMap.diymap.UI_button_zfb.transform;
                DiyMap.diymap.Ui_ZhenfaShu.text = DiyMap.diymap.list_Zhenfa.Count.ToString();
                break;
            case JL_3x1.障碍:
                DiyMap.diymap.zhangai_max += jl3x1_int[k];
                tage = DiyMap.diymap.UI_ZAW.transform;
                break;
            case JL_3x1.塔基:
                DiyMap.diymap.Taji_max += jl3x1_int[k];
                tage = DiyMap.diymap.UI_Ta.transform;
                break;
            case JL_3x1.强化塔基:
                tage = DiyMap.diymap.UI_Ta.transform;
                break;
            case JL_3x1.阵法点:
                DiyMap.diymap.Zhenfa_dian += jl3x1_int[k];
                tage = DiyMap.diymap.UI_Zhen.transform;
                break;
            case JL_3x1.铜币:
                GameData.gamedata.money += jl3x1_int[k];
                tage = GameData.gamedata.ui_top.money.transform;
                break;
            case JL_3x1.单位:
                // 单位 raises both the cap and the purchasable count by the same amount.
                GameData.gamedata.ta_renkou_max += jl3x1_int[k];
                GameData.gamedata.ta_renkou_goumai += jl3x1_int[k];
                tage = GameData.gamedata.ui_top.money.transform;
                break;
            default:
                break;
        }
        // Records the wave before the lists are cleared and the wave is reset to -1.
        DiyMap.diymap.ylq_bo.Add(DiyMap.diymap.jl3x1_bo);
        jl3x1.Clear();
        jl3x1_int.Clear();
        jl3x1_bo = -1;
        if (tage != null)
        {
            GameObject x = Instantiate(GameData.gamedata.Texiao_on[79], DiyMap.diymap.ui_mulu);
            x.GetComponent<Ui_go_tage>().gotu_tage(tage);
        }
        // After the panel is hidden, both the top bar and the map UI are refreshed to show the new
        // totals.
        gameObject.SetActive(false);
        GameData.gamedata.ui_top.ui_new();
        DiyMap.diymap.UI_new();
        GameData.gamedata.gamesource.playsource(10, 0.5f, 1.5f);

    }
}
