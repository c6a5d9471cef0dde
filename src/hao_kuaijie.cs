/*
 * Mirrors GameData.gamedata.hao_kjj onto the buttons and refreshes them each time the bar is
 * enabled; pressing a button calls zhudong on the skill at that index.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 快捷方式栏(主动技能快捷键, GameData.hao_kjj 有技能时显示)
/// </summary>
public class hao_kuaijie : MonoBehaviour {
    /// <summary>
    /// 快捷键按钮的图标(按 GameData.hao_kjj 的序号)
    /// </summary>
    public Image[] anniu = new Image[0];

    void OnEnable() {
        NEW();
    }

    /// <summary>
    /// 刷新按钮：图标和颜色
    /// </summary>
    public void NEW() {
        for (int i = 0; i < anniu.Length; i++) {
            // Buttons past the list's count are hidden, and skills past the button count get no
            // button.
            bool you = i < GameData.gamedata.hao_kjj.Count;
            anniu[i].gameObject.SetActive(you);
            if (you) {
                anniu[i].sprite = GameData.gamedata.hao_kjj[i].get_jineng_tubiao();
                anniu[i].color = GameData.gamedata.hao_kjj[i].get_jineng_color();
            }
        }
    }

    /// <summary>
    /// 按快捷键：使用主动技能
    /// </summary>
    public void button_kuaijie(int i) {
        // i must be below hao_kjj.Count, as it is for every visible button.
        GameData.gamedata.hao_kjj[i].zhudong();
    }
}
