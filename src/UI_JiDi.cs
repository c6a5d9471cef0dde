/*
 * Shows base health as now/max text and fills the bar by now divided by max, e.g. 30 of 60 fills
 * half.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 基地血量显示(Game_Keji.jidi_ui)
/// </summary>
public class UI_JiDi : MonoBehaviour {
    public Text jidi_text;
    public Image jidi_tiao;

    public void update_jidiui(int max, int now)
    {
        jidi_text.text = now + "/" + max;
        jidi_tiao.fillAmount = (float)now / max;
    }
}
