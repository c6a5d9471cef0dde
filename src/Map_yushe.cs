using UnityEngine;

/// <summary>
/// 地图预设: 把某个坐标的地块设成某个属性(Map_guanli.yushe)
/// </summary>
[System.Serializable]
public class Map_yushe {
    /// <summary>
    /// 地块坐标
    /// </summary>
    public Vector2Int zuobiao;
    /// <summary>
    /// 地块属性
    /// </summary>
    public MapMod mod;
}
