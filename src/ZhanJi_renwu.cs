/*
 * Serializable data for one achievement task: its prerequisite task, goal type and target count,
 * reward type and amount, and display color and sprite.
 */
using UnityEngine;

[System.Serializable]
public class ZhanJi_renwu
{
    public string name;//任务名
    public string suo_name;//需要解锁的任务名
    public string neirong;//任务内容

    public int leixing;//1.击杀怪物2.获得铜币3.获得银币4.充值5.击败BOSS6.获得星星7.升级科技8.获得星星(任务属性)
    public int renwushu;//需要任务数1000

    public int jiangli_leixing;//1银币2金币
    public int jiangli;//200

    public Color yanse;//内容颜色黑色
    public Sprite tu;
}
