/*
 * Rebuilds a formation from seeds: shengcheng seeds one System.Random for the shape and one for
 * the skills, each from the last seed in its reroll list or else Sc_sjzz, and refills ZF_b, Jn,
 * Fen and zf_name. The constructor, both reroll methods and both list setters call it, so
 * rerolling the shape keeps the skills and rerolling the skills keeps the shape.
 */
using System.Collections.Generic;
using UnityEngine;

//阵法: 由随机种子生成 阵型(ZF_b)、技能组(Jn)、分数(Fen) 和名称; 同一种子总是生成同一个阵法
[System.Serializable]
public class ZhenFa
{
    public string zf_name;
    //阵型: 相对中心(0,0)的坐标 -> 该格需要的塔类型, 坐标都在 -2..2 内且相连
    public Dictionary<Vector2Int, TA_FL> ZF_b = new Dictionary<Vector2Int, TA_FL>();
    //技能组(1~3组), 来自 DiyMap_Data.Data_JnZh
    public List<DiyMap_JnZh> Jn = new List<DiyMap_JnZh>();
    //等级 0~2 (1~3星)
    public int Dengji;
    //分数: 技能组分数 + 每格2分, (Fen-12)/4 决定品质颜色
    public int Fen;
    //生成随机种子
    public int Sc_sjzz;

    List<int> zzjn_jszz = new List<int>();
    List<int> zzzx_jszz = new List<int>();

    //重铸技能用过的随机种子, 最后一个决定技能; 读档赋值时重新生成
    public List<int> Zzjn_jszz
    {
        get { return zzjn_jszz; }
        // The value must not be null, since shengcheng reads its Count.
        set { zzjn_jszz = value; shengcheng(); }
    }
    //重铸阵型用过的随机种子, 最后一个决定阵型; 读档赋值时重新生成
    public List<int> Zzzx_jszz
    {
        get { return zzzx_jszz; }
        set { zzzx_jszz = value; shengcheng(); }
    }

    //阵分: 随等级提升
    public int zhenfen
    {
        // For example, Fen 20 at Dengji 2 gives 60.
        get { return Fen * (Dengji + 1); }
    }

    /// <summary>
    /// Indexed by cell count, which is always 3 to 6, so the first three entries go unused.
    /// </summary>
    static readonly string[] geshu_name = { "", "", "", "三才", "四象", "五行", "六合" };
    static readonly Vector2Int[] fangxiang = { Vector2Int.up, Vector2Int.down, Vector2Int.left, Vector2Int.right };

    public ZhenFa(int sjzz)
    {
        Sc_sjzz = sjzz;
        shengcheng();
    }

    //重铸技能
    public void CZ_JN()
    {
        // This is UnityEngine.Random, so the new seed cannot be reproduced; only this list keeps
        // it.
        zzjn_jszz.Add(Random.Range(999, 9999999));
        shengcheng();
    }

    //重铸阵型(重置随机种子)
    public void CZ_ZX()
    {
        zzzx_jszz.Add(Random.Range(999, 9999999));
        shengcheng();
    }

    //品质颜色: 灰 白 青 绿 黄 红 紫
    public Color Fen_ys()
    {
        // Integer division: Fen 20 gives 2, which is cyan, and Fen 36 or more falls to magenta.
        switch ((Fen - 12) / 4)
        {
            case 0: return Color.gray;
            case 1: return Color.white;
            case 2: return Color.cyan;
            case 3: return Color.green;
            case 4: return Color.yellow;
            case 5: return Color.red;
            default: return Color.magenta;
        }
    }

    void shengcheng()
    {
        //阵型: 3~6格, 1~2种塔, 从中心向四周相连
        System.Random sj = new System.Random(zzzx_jszz.Count > 0 ? zzzx_jszz[zzzx_jszz.Count - 1] : Sc_sjzz);
        TA_FL[] fl = { (TA_FL)sj.Next(1, 13), (TA_FL)sj.Next(1, 13) };
        int geshu = sj.Next(3, 7);
        List<Vector2Int> ge = new List<Vector2Int>();
        ZF_b.Clear();
        ZF_b.Add(Vector2Int.zero, fl[0]);
        ge.Add(Vector2Int.zero);
        while (ZF_b.Count < geshu)
        {
            // A rejected step only draws again, so a seed still gives one shape, and the 25-cell
            // grid always has room for six cells.
            Vector2Int v2 = ge[sj.Next(ge.Count)] + fangxiang[sj.Next(4)];
            if (v2.x < -2 || v2.x > 2 || v2.y < -2 || v2.y > 2 || ZF_b.ContainsKey(v2))
            {
                continue;
            }
            ZF_b.Add(v2, fl[sj.Next(2)]);
            ge.Add(v2);
        }

        //技能: 1~3组不重复的技能组
        System.Random jn_sj = new System.Random(zzjn_jszz.Count > 0 ? zzjn_jszz[zzjn_jszz.Count - 1] : Sc_sjzz);
        List<DiyMap_JnZh> ku = new List<DiyMap_JnZh>(DiyMap_Data.Data_JnZh);
        int jn_shu = jn_sj.Next(1, 4);
        Jn.Clear();
        // If there are fewer groups than jn_shu, Jn takes all of them.
        while (Jn.Count < jn_shu && ku.Count > 0)
        {
            int i = jn_sj.Next(ku.Count);
            Jn.Add(ku[i]);
            ku.RemoveAt(i);
        }

        //分数与名称
        Fen = ZF_b.Count * 2;
        // For example, 4 cells with groups worth 5 and 7 give 8 + 12 = 20.
        for (int i = 0; i < Jn.Count; i++)
        {
            Fen += Jn[i].Fen;
        }
        // Without skill groups, the name is only the count word plus 阵.
        zf_name = (Jn.Count > 0 ? Jn[0].name : "") + geshu_name[ZF_b.Count] + "阵";
    }
}
