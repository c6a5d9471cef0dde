using UnityEngine;

/// <summary>
/// 塔基(标签 DIJI): 放塔的底座
/// </summary>
public class DIJI : MonoBehaviour {
    /// <summary>
    /// 所在的建筑
    /// </summary>
    public JianZhu g_jianzhu;
    /// <summary>
    /// 底座上的塔
    /// </summary>
    public TaData tadata;
}
