// The end of a battle as the battle scene holds it: Game_Victory's end screen and settlement panel hold their
// texts and buttons and stay hidden until the code shows them; its early-wave button is BUTTON_nextbo's.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void EndPanels(GameData gd)
    {
        Game_Victory v = gd.gamevictory;
        Object.Destroy(((Button)v.GetType().GetField("tiqianchuguai", EndFields).GetValue(v)).gameObject);
        Inspector(v, "tiqianchuguai", GameObject.Find("BUTTON_nextbo").AddComponent<Button>());
        foreach (string f in new[] { "renwu1_x", "renwu2_x", "renwu3_x", "wanjieK", "wanjieK_text_wancheng", "wanjieK_text_shibai",
            "wanjieK_text_youxijiesu", "wanjieK_text_shibai_yuanyin", "wanjieK_text_wancheng_renwu", "wanjieK_text_wancheng_1",
            "wanjieK_text_wancheng_2", "wanjieK_text_wancheng_3", "wanjieK_text_wancheng_4", "wanjieK_Button_jixu",
            "jiesuanK", "jiesuank_lianjie", "jl_tishi", "hy_sb", "hy_ssb" })
        {
            object o = v.GetType().GetField(f, EndFields).GetValue(v);
            (o as GameObject ?? ((Component)o).gameObject).SetActive(false);
        }
        // the end screen's and the settlement's parts lie on their panels
        foreach (var f in v.GetType().GetFields(EndFields))
            foreach (string panel in new[] { "wanjieK", "jiesuanK" })
                if (f.Name != panel && f.Name.StartsWith(panel.Substring(0, 7), System.StringComparison.OrdinalIgnoreCase) || panel == "jiesuanK" && (f.Name.StartsWith("hy_") || f.Name == "jl_tishi"))
                    if (f.GetValue(v) is Object o && o)
                        (o as GameObject ?? ((Component)o).gameObject).transform.SetParent(((GameObject)v.GetType().GetField(panel, EndFields).GetValue(v)).transform, false);
        foreach (string b in new[] { "hy_sb", "hy_ssb" })
            ((Text)v.GetType().GetField(b + "_text", EndFields).GetValue(v)).transform.SetParent(((Button)v.GetType().GetField(b, EndFields).GetValue(v)).transform, false);
        gd.ui_top.button_wujin.gameObject.SetActive(false);
    }

    const System.Reflection.BindingFlags EndFields = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance;
}
