using UnityEngine;

/// <summary>
/// 地图16：护罩
/// </summary>
public class Tu16 : MonoBehaviour {
    public Fangyuzhao fanghuzhao;
}
