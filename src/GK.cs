/*
 * GK is one level's definition from the level table and, in the save, one map's record. Every
 * array is indexed by difficulty 0 to 2. get_renwu maps a difficulty to its task list, and newgk
 * resets the record fields for a map.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 关卡：关卡表（TD_static.static_gk）里的定义，也是存档里每张地图的记录
/// </summary>
[System.Serializable]
public class GK
{
    //地图ID（战斗场景的编号）
    public int map;
    //每个难度取得的星星（完成的任务数）
    public int[] xx = new int[3];
    //每个难度的历史最高波数
    public int[] max_bo = new int[3];

    //---------- 关卡表里的定义 ----------
    //地图名
    public string get_ms;
    //地图图片
    public Sprite get_map_tu;
    //每个难度的难度系数
    public float[] get_nandu = new float[3];
    //每个难度失败的怪物数
    public int[] get_shibai = new int[3];
    //每个难度的三个任务
    public List<Victory> renwu_jiandan = new List<Victory>();
    public List<Victory> renwu_putong = new List<Victory>();
    public List<Victory> renwu_kunnan = new List<Victory>();

    /// <summary>
    /// 该难度的三个任务
    /// </summary>
    public List<Victory> get_renwu(int nandu)
    {
        switch (nandu)
        {
            // Any difficulty other than 0 or 1, including negative values, falls through to the
            // hard list.
            case 0: return renwu_jiandan;
            case 1: return renwu_putong;
            default: return renwu_kunnan;
        }
    }

    /// <summary>
    /// 新的地图记录
    /// </summary>
    public void newgk(int map)
    {
        this.map = map;
        // Fresh three-element arrays replace the old ones, clearing stars and best waves for all
        // difficulties.
        xx = new int[3];
        max_bo = new int[3];
    }
}
