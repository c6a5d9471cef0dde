/*
 * Holds a special building's level, or a base's health. Bases add themselves to a shared static
 * list in Awake, and every instance removes itself in OnDestroy, so the list holds only live
 * bases. IS_jidi is read only in Awake, so changing it later doesn't register the object.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 项目专用科技：基地 银行等特殊建筑的等级(基地时是血量),路标 LuBiao.gamekeji 指向它
/// </summary>
public class Game_Keji : MonoBehaviour {
    //所有基地
    static List<Game_Keji> gamekeji_jidi = new List<Game_Keji>();
    public static List<Game_Keji> get_gamekeji_jidi
    {
        get { return gamekeji_jidi; }
    }
    public bool IS_jidi;        //是否基地
    public int keji_now;        //当前等级(基地血量)
    public int keji_max;
    public UI_JiDi jidi_ui;

    void Awake()
    {
        if (IS_jidi)
        {
            gamekeji_jidi.Add(this);
        }
    }
    void OnDestroy()
    {
        gamekeji_jidi.Remove(this);
    }
}
