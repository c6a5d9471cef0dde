/*
 * Applies the saved quality choice on the main menu.
 */
using UnityEngine;

/// <summary>
/// 主菜单的设置
/// </summary>
public class Start_shezhi : MonoBehaviour
{
    /// <summary>
    /// 按保存的画质设置（0 高 1 中 2 低，和战斗里的画质菜单一样）
    /// </summary>
    public void huazhi_start()
    {
        // Without a saved choice, neither quality nor frame rate is touched; an unknown value
        // skips quality but still sets 60 fps.
        if (!PlayerPrefs.HasKey("HUAZHI"))
        {
            return;
        }
        switch (PlayerPrefs.GetInt("HUAZHI"))
        {
            case 0:
                QualitySettings.SetQualityLevel(5);
                break;
            case 1:
                QualitySettings.SetQualityLevel(3);
                break;
            case 2:
                QualitySettings.SetQualityLevel(0);
                break;
        }
        Application.targetFrameRate = 60;
    }
}
