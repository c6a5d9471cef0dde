/*
 * Handles the next-wave button. The first press sets game_start, so GameChuguai's FixedUpdate
 * begins counting down. A later press made while no wave is spawning zeroes next_time_CHUGUAI,
 * which starts the next wave on the following unpaused fixed step. Every press plays sound 8.
 */
using UnityEngine;

/// <summary>
/// 下一波按钮(提前出怪)
/// </summary>
public class BUTTON_nextbo : MonoBehaviour {
    /// <summary>
    /// 开始下一波: 第一次按(或读档后)开始出怪计时, 之后不在出怪时提前出下一波
    /// </summary>
    public void button_start()
    {
        GameChuguai gamechuguai = GameData.gamedata.gamechuguai;
        if (!gamechuguai.game_start)
        {
            gamechuguai.game_start = true;
        }
        else if (!gamechuguai.chuguai_ing)
        {
            gamechuguai.next_time_CHUGUAI = 0;
        }
        GameData.gamedata.gamesource.playsource(8, 1, 1);
    }
}
