/*
 * Fills a popup's title, title colour and body text, optionally appending a current/max pair from
 * a Game_Keji, and shows it; a later left click hides it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 大提示框(点路标, 移动建筑, 技巧)
/// </summary>
public class TISHIKUANG : MonoBehaviour {
    public Text biaoti;
    public Text neirong;
    int yanchi_zhen;//打开的那一帧不关闭,保证不冲突按钮

    /// <summary>
    /// 打开提示
    /// </summary>
    /// <param name="biaoti_">标题</param>
    /// <param name="neirong_">内容</param>
    /// <param name="yanse">标题颜色</param>
    /// <param name="gamekeji_">基地/银行(可为空)</param>
    public void da_tishi(string biaoti_, string neirong_, Color yanse, Game_Keji gamekeji_ = null) {
        biaoti.color = yanse;
        biaoti.text = biaoti_;
        // Literal backslash-n pairs in the text become real line breaks.
        neirong.text = neirong_.Replace(@"\n", "\n");
        if (gamekeji_ != null) {
            neirong.text += "\n(" + gamekeji_.keji_now + "/" + gamekeji_.keji_max + ")";
        }
        yanchi_zhen = Time.frameCount;
        gameObject.SetActive(true);
    }

    private void Update() {
        // The frame the popup opened on is excluded, so the click that opened it does not close it
        // at once.
        if (Input.GetMouseButtonDown(0) && Time.frameCount > yanchi_zhen) {
            this.gameObject.SetActive(false);
        }
    }
}
