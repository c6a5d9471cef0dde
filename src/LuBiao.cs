using UnityEngine;

/// <summary>
/// 路标: 怪物的路线点, 也是可点的提示牌(层16, 按标签区分功能)
/// </summary>
public class LuBiao : MonoBehaviour {
    /// <summary>
    /// 下一个路标(多个时随机一个)
    /// </summary>
    public Transform[] next_lubiao = new Transform[0];
    /// <summary>
    /// 提示标题
    /// </summary>
    public string biaoti = "";
    /// <summary>
    /// 提示内容
    /// </summary>
    public string neirong = "";
    /// <summary>
    /// 路标作用(图15: 1加甲 2回血 3扣钱 4换属性)
    /// </summary>
    public int LuBiao_zy;
    /// <summary>
    /// 基地/银行的科技(等级或血量)
    /// </summary>
    public Game_Keji gamekeji;
    /// <summary>
    /// 触发动画
    /// </summary>
    public Animation dh;
    /// <summary>
    /// 自定义地图的路标坐标
    /// </summary>
    public Vector2Int DiyMap_Lubiao;
}
