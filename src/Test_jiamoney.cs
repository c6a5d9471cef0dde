/*
 * Adds 1000000 to GameData money, then refreshes the top money display.
 */
using UnityEngine;

public class Test_jiamoney : MonoBehaviour {
	public void jiamoney()
	{
        GameData.gamedata.money += 1000000;
        GameData.gamedata.ui_top.ui_new_money();
    }
    public void xiancheng()
    {
    }
}
