using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 地图15：护罩 怪物商店(路标 LuBiao_T15) 属性转换
/// </summary>
public class Tu15 : MonoBehaviour {
    public Fangyuzhao fanghuzhao;
    public ShuXing sx;                  //商店给怪物的属性
    public Text sx_text;
    //怪物商店路标
    public LuBiao Guaiwu_shangdian_1;
    public LuBiao Guaiwu_shangdian_2;
    public LuBiao Guaiwu_shangdian_3;
    public LuBiao Guaiwu_shangdian_4;

    /// <summary>
    /// 属性显示
    /// </summary>
    public void sxxianshi()
    {
        sx_text.text = sx.ToString();
    }
}
