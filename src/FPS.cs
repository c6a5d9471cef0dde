using UnityEngine;

/// <summary>
/// 流畅模式：低画质时不显示特效和子弹模型
/// </summary>
public class FPS : MonoBehaviour
{
    /// <summary>
    /// 是否流畅模式（画质选了"低"）
    /// </summary>
    public static bool fps_open()
    {
        return PlayerPrefs.GetInt("HUAZHI") == 2;
    }
}
