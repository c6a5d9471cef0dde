using UnityEngine;

/// <summary>
/// 出怪：波数 难度 小波,GameData.gamechuguai
/// </summary>
public class GameChuguai : MonoBehaviour {
    //难度
    public int nandu;
    public float nandu_xishu;
    //波数
    public int now_bo;
    public Guai_JiNeng_enum gjn;        //下一波或者末尾boss职业技能
    xiaobo now_xiaobo;                  //小波物种
    public int nowjingying;             //精英
    //出怪
    public float next_time_CHUGUAI;
    public bool chuguai_ing;
    public bool game_start;
    public ChuGuaiKou chuguaikou = new ChuGuaiKou();
    //利息
    public float money_xs;
    //地图15 16
    public Tu15 tu15;
    public Tu16 tu16;

    public xiaobo Get_now_xiaobo()
    {
        return now_xiaobo;
    }
    public void Set_now_xiaobo(xiaobo xb)
    {
        now_xiaobo = xb;
    }
}
