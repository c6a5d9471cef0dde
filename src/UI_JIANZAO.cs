using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 建造界面(点塔基打开)
/// </summary>
public class UI_JIANZAO : MonoBehaviour {
    /// <summary>
    /// 选中的塔基
    /// </summary>
    public GameObject diji;
    /// <summary>
    /// 选中要建的塔
    /// </summary>
    public TaData tadata;
    /// <summary>
    /// 塔的按钮图(选中时变色)
    /// </summary>
    public Image[] ta_anniu = new Image[0];

    /// <summary>
    /// 颜色还原
    /// </summary>
    public void color_huanyuan() {
        for (int i = 0; i < ta_anniu.Length; i++) {
            ta_anniu[i].color = Color.white;
        }
    }
}
