/*
 * Links a ZhenFa to a centre tile Zx and the tiles in tapf that it covers. Set_ppjineng picks a
 * skill level, gives each covered tower a fresh skill list at that level, spawns a tinted effect
 * and registers itself in DiyMap.list_Zhenfa_sy. issy_zhenfa checks whether the formation can be
 * placed, and Clear_zhenfa undoes both the skill assignment and the registration. Reapplying calls
 * Clear before Set.
 */
using UnityEngine;
using System.Collections.Generic;


//阵法匹配-当物体初始化（Awake）后取值->视图范围内查找到所有有DiyMap_DiKuai的坐标（）->属性丢进方向表内（dic）->进行匹配并调用显示（list）->显示匹配升级
[System.Serializable]
public class ZhenFa_Pp
{
    //数据层
    public ZhenFa zhenfa;
    /// <summary>
    /// The centre tile; its ZuoBiao is added to every ZF_b offset in issy_zhenfa.
    /// </summary>
    public DiyMap_DiKuai Zx;
    public List<DiyMap_DiKuai> tapf = new List<DiyMap_DiKuai>();

    public void Set_ppjineng()
    {
        //取塔基最低等级
        int n = int.MaxValue;
        // With an empty tapf, n stays int.MaxValue until the next step lowers it to Dengji + 1.
        for (int i = 0; i < tapf.Count; i++)
        {
            if (tapf[i].ta_diji.tadata.ta_lv < n)
            {
                n = tapf[i].ta_diji.tadata.ta_lv;
            }
        }
        //阵法等级与塔基等级取最小值
        if ((zhenfa.Dengji + 1) < n)
        {
            // For example, lowest tower level 3 and Dengji 1 give n = 2; a tower at level 0 gives
            // n = 0, and nothing is applied.
            n = zhenfa.Dengji + 1;
        }
        Debug.Log("获取技能等级-" + zhenfa.Dengji + "|" + n);
        if (n != 0)
        {
            //先赋予
            for (int i = 0; i < tapf.Count; i++)
            {
                TaData n_ta = tapf[i].ta_diji.tadata;
                // Marks the tile as taken by this match, which issy_zhenfa checks.
                tapf[i].now_zfpp = this;
                // Old skills are cleared so each tower ends up with exactly one skill per Jn
                // entry, at level n.
                n_ta.sueiji.Clear();
                for (int j = 0; j < zhenfa.Jn.Count; j++)
                {
                    JiNeng n_jineng = new JiNeng();
                    n_jineng.set_jineng(zhenfa.Jn[j].get_jn(n),n_ta);
                    n_ta.sueiji.Add(n_jineng);
                }
                //增加五行特效！！！！
                GameObject n_gameobject= GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[78], tapf[i].transform.position + new Vector3(0, 20, 0), GameData.gamedata.Texiao_on[78].transform.rotation);

                // The effect is spawned 20 units above the tile and tinted with Fen_ys.
                n_gameobject.GetComponent< SpriteRenderer >().color=zhenfa.Fen_ys();
                //一起新
                n_ta.NEW();
            }
            //赋予声音
            GameData.gamedata.gamesource.playsource(14, 0.5f, 0.5f);
            //提取并添加到列表中
            DiyMap.diymap.list_Zhenfa_sy.Add(this);
            // The Add just above does no duplicate check, so a reapply depends on Clear_zhenfa
            // running first.
            Debug.Log("ADD_PP-" + DiyMap.diymap.list_Zhenfa_sy.Count);
        }
    }
    //判断是否能使用这个阵法
    public int issy_zhenfa()
    {
        // Counts ZF_b entries in dictionary enumeration order, giving the index returned for the
        // first occupied tile.
        int n_i = 0;
        //已装配
        if (Is_SyZhenFa() == true)
        {
            // 101 when any registered match holds this same ZhenFa reference.
            return 101;
        }
        //是否兼容
        foreach (KeyValuePair<Vector2Int, TA_FL> n_v2 in zhenfa.ZF_b)
        {
            //这块已有阵法,返回其序号
            if (DiyMap.diymap.taku[n_v2.Key + Zx.ZuoBiao].now_zfpp != null)
            {
                return n_i;
            }
            n_i++;
        }
        //兼容是100
        //已装配是101
        return 100;
    }
    //是否已装配阵法
    private bool Is_SyZhenFa()
    {
        // ZhenFa values are compared by reference.
        for (int i = 0; i < DiyMap.diymap.list_Zhenfa_sy.Count; i++)
        {
            if (DiyMap.diymap.list_Zhenfa_sy[i].zhenfa == zhenfa)
            {
                return true;
            }
        }
        return false;
    }

    //清空
    public void Clear_zhenfa()
    {
        // Each tower loses its skills, is refreshed and has its tile unlinked.
        for (int i = 0; i < tapf.Count; i++)
        {
            tapf[i].ta_diji.tadata.sueiji.Clear();
            tapf[i].ta_diji.tadata.NEW();
            tapf[i].now_zfpp = null;
        }
        // Each call removes at most one entry and returns straight after Remove, because changing
        // the list inside its foreach would break the enumerator; the loop repeats until nothing
        // matches.
        while (Clear_list_Zhenfa_sy()) { }
    }
    //清空列表
    private bool Clear_list_Zhenfa_sy()
    {
        foreach (ZhenFa_Pp n_zh in DiyMap.diymap.list_Zhenfa_sy)
        {
            //是否有这个阵法
            if (n_zh.Zx == Zx && n_zh.zhenfa.Sc_sjzz == zhenfa.Sc_sjzz)
            {
                DiyMap.diymap.list_Zhenfa_sy.Remove(n_zh);
                return true;
            }
        }
        return false;
    }
}
