/*
 * Links a building to its tower slots and decides which combo its towers form. Awake gives each
 * slot a back-reference. pp runs a match only when every slot holds a tower, searching the recipe
 * list for that slot count. It then clears and rebuilds each tower's combo skills at the lowest
 * tower tier and calls NEW().
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 建筑: 带塔基的建筑, 有引擎的是移动建筑(汽车)
/// </summary>
public class JianZhu : MonoBehaviour {
    /// <summary>
    /// 建筑上的塔基
    /// </summary>
    public DIJI[] get_diji = new DIJI[0];
    /// <summary>
    /// 引擎(移动建筑沿路标开走, 没有就是固定建筑)
    /// </summary>
    public Guai_GO yinqin;

    void Awake() {
        for (int i = 0; i < get_diji.Length; i++) {
            get_diji[i].g_jianzhu = this;
        }
    }

    /// <summary>
    /// 匹配: 建筑上的塔按组合配方匹配组合技能
    /// </summary>
    public void pp() {
        //建筑上的塔(塔基全放满才能组合)
        List<TaData> ta = new List<TaData>();
        for (int i = 0; i < get_diji.Length; i++) {
            if (get_diji[i].tadata) {
                ta.Add(get_diji[i].tadata);
            }
        }
        zuhe zh = null;
        // A partly filled building gets no combo, but the loop below still clears its towers' old
        // combo skills.
        if (ta.Count == get_diji.Length) {
            List<zuhe> peifang = null;
            Game_zuhe gz = GameData.gamedata.gamezuhe;
            switch (get_diji.Length) {
                case 1: peifang = gz.zuhe_1; break;
                case 2: peifang = gz.zuhe_2; break;
                case 4: peifang = gz.zuhe_4; break;
                case 6: peifang = gz.zuhe_6; break;
            }
            // The first matching recipe wins, so list order is priority; slot counts other than 1,
            // 2, 4 or 6 find none.
            for (int i = 0; peifang != null && i < peifang.Count && zh == null; i++) {
                if (pipei(peifang[i], ta)) {
                    zh = peifang[i];
                }
            }
        }
        //组合技能等级：塔阶取最低值
        int lv = int.MaxValue;
        for (int i = 0; i < ta.Count; i++) {
            lv = Mathf.Min(lv, ta[i].ta_lv);
        }
        for (int i = 0; i < ta.Count; i++) {
            ta[i].sueiji.Clear();
            if (zh != null) {
                jineng_add(ta[i], zh.jl_1, lv);
                jineng_add(ta[i], zh.jl_2, lv);
                jineng_add(ta[i], zh.jl_3, lv);
                jineng_add(ta[i], zh.jl_4, lv);
                jineng_add(ta[i], zh.jl_5, lv);
            }
            ta[i].NEW();
        }
        if (zh != null) {
            GameData.gamedata.ui_top.top_tishi("组合:" + zh.zuhe_name, Color.yellow);
        }
    }
    //塔的类别和配方条件一一对上(不计顺序)
    bool pipei(zuhe zh, List<TaData> ta) {
        if (zh.tj.Length != ta.Count) {
            return false;
        }
        // Each tower removes one matching entry from a copy: recipe [A, A, B] with towers [A, B,
        // B] fails on the second B.
        List<TA_FL> tj = new List<TA_FL>(zh.tj);
        for (int i = 0; i < ta.Count; i++) {
            if (!tj.Remove(ta[i].ta_fl)) {
                return false;
            }
        }
        return true;
    }
    //组合技能按等级排列,塔阶1取第一个
    void jineng_add(TaData ta, JiNeng[] jl, int lv) {
        if (jl.Length == 0) {
            return;
        }
        JiNeng jn = new JiNeng();
        // The tier picks the skill by index, clamped: tier 1 takes the first, tier 5 with three
        // entries the last, tier 0 the first.
        jn.set_jineng(jl[Mathf.Clamp(lv - 1, 0, jl.Length - 1)].get_jineng, ta);
        ta.sueiji.Add(jn);
    }
}
