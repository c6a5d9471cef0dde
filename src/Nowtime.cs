using UnityEngine;

/// <summary>
/// 当前日期（签到用）
/// </summary>
public class Nowtime : MonoBehaviour
{
    //当前日期 yyyy-MM-dd
    public static string nowtime;
    //日期已经取得
    public static bool is_timeok;

    void Start()
    {
        nowtime = System.DateTime.Now.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
        is_timeok = true;
        //取得日期后显示签到
        if (GameStart.gamestart != null)
        {
            GameStart.gamestart.youbian.start_qiandao(nowtime);
            GameStart.gamestart.youbian.start_hy(nowtime);
        }
    }
}
