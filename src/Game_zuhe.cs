/*
 * Holds this match's combo recipes in four lists by tower-slot count; JianZhu.pp picks the list to
 * search.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 本局的塔组合，按条件格数分类（1、2格为车，4、6格为建筑）
/// </summary>
[System.Serializable]
public class Game_zuhe
{
    public List<zuhe> zuhe_1 = new List<zuhe>();
    public List<zuhe> zuhe_2 = new List<zuhe>();
    public List<zuhe> zuhe_4 = new List<zuhe>();
    public List<zuhe> zuhe_6 = new List<zuhe>();
}
