/*
 * Declares a save/load helper bound to the shared GameData and DiyMap instances, plus the seven
 * reward kinds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Diy_SaveAndLoad
{
    GameData gamedata { get { return GameData.gamedata; } }
    DiyMap diymap { get { return DiyMap.diymap; } }

    public void save_DiyMap()
    {
    }
}

public enum JL_3x1
{
    阵法 = 0,
    障碍 = 1,
    塔基 = 2,
    强化塔基 = 3,
    阵法点 = 4,
    铜币 = 5,
    单位 = 6,
}
