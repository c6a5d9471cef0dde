/*
 * Keeps the main menu to one open window at a time and disables the menu buttons while a battle
 * loads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主菜单的窗口和按钮
/// </summary>
public class StartUi_Dow : MonoBehaviour
{
    //菜单的窗口
    public List<GameObject> windows = new List<GameObject>();
    //菜单的按钮
    public List<Button> buttons = new List<Button>();
    //战绩窗口
    public GameObject zj_win;

    //加载进度
    public Text loading_text;
    //加载中
    public GameObject loading_wawa;

    /// <summary>
    /// 打开一个窗口（先关掉其他窗口）
    /// </summary>
    public void click_windows_open(GameObject win)
    {
        // Every listed window closes first; a window not in the list can stay open alongside it.
        windows_Close();
        win.SetActive(true);
    }

    /// <summary>
    /// 关闭所有窗口
    /// </summary>
    public void windows_Close()
    {
        for (int i = 0; i < windows.Count; i++)
        {
            windows[i].SetActive(false);
        }
    }

    /// <summary>
    /// 关闭所有按钮（加载战斗时）
    /// </summary>
    public void button_Close()
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            // Buttons are only made non-interactive; nothing here turns them back on.
            buttons[i].interactable = false;
        }
    }
}
