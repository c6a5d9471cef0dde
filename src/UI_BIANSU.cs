using UnityEngine;

/// <summary>
/// 变速按钮: 1倍 → 2倍 → 3倍 → 暂停 → 1倍
/// </summary>
public class UI_BIANSU : MonoBehaviour {
    public static UI_BIANSU ui_biansu;
    /// <summary>
    /// 游戏速度(倍数), 0 为暂停. 计时, 子弹, 特效都乘它
    /// </summary>
    public static float SU = 1;
    /// <summary>
    /// 最快的速度
    /// </summary>
    const float max_su = 3;

    void Awake() {
        ui_biansu = this;
    }

    /// <summary>
    /// 变速: 换到下一档, 超过最快就暂停
    /// </summary>
    public void biansu() {
        SU += 1;
        if (SU > max_su) {
            SU = 0;
        }
        Time.timeScale = SU > 0 ? 1 : 0;
    }

    /// <summary>
    /// 暂停(再按变速继续)
    /// </summary>
    public void zanting() {
        SU = 0;
        Time.timeScale = 0;
    }
}
