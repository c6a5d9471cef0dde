using UnityEngine;

/// <summary>
/// 下一波按钮
/// </summary>
public class BUTTON_nextbo : MonoBehaviour {
    /// <summary>
    /// 开始下一波
    /// </summary>
    public void button_start()
    {
        throw new System.NotImplementedException();
    }
}
