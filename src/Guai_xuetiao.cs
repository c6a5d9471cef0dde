/*
 * Redraws a monster's health bar from GuaiData: visibility follows the settings flag, the fill is
 * current over max health, and the colour follows the armor element.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 怪物血条(GuaiData.xuetiao)
/// </summary>
public class Guai_xuetiao : MonoBehaviour {
    public GuaiData guaidata;
    public Image xuetiao;       //生命(颜色为护甲属性)

    /// <summary>
    /// 刷新血条(生命 属性颜色),设置里关掉血条时隐藏
    /// </summary>
    public void newxuetiao()
    {
        gameObject.SetActive(GameData.gamedata.IS_Xuetiao);
        // The cast comes before the division, so 250 of 1000 fills 0.25; any other armor value
        // keeps the previous colour.
        xuetiao.fillAmount = (float)guaidata.Hp_now / guaidata.Hp_max;
        switch (guaidata.hujia_leixing)
        {
            case ShuXing.地:
                xuetiao.color = new Color(0.5f, 1, 0.5f, 1);
                break;
            case ShuXing.水:
                xuetiao.color = new Color(0.5f, 0.75f, 1, 1);
                break;
            case ShuXing.火:
                xuetiao.color = Color.red;
                break;
            case ShuXing.风:
                xuetiao.color = new Color(1, 1, 0.5f, 1);
                break;
        }
    }
}
