using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 提示窗口
/// </summary>
public class tishi_win : MonoBehaviour
{
    //标题
    public Text biaoti;
    //内容
    public Text neirong;

    /// <summary>
    /// 显示提示
    /// </summary>
    public void win_text(string bt, string nr)
    {
        biaoti.text = bt;
        neirong.text = nr;
        gameObject.SetActive(true);
    }
}
