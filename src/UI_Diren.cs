using UnityEngine;

/// <summary>
/// 敌人信息界面
/// </summary>
public class UI_Diren : MonoBehaviour {
    /// <summary>
    /// 选中的敌人
    /// </summary>
    public GuaiData guaidata;
    /// <summary>
    /// 每个buff图标的注释文字
    /// </summary>
    public string[] buff_text_zhuxi = new string[0];

    /// <summary>
    /// 按 guaidata 刷新界面
    /// </summary>
    public void NEW() {
        throw new System.NotImplementedException();
    }
}
