/*
 * Requests the date over HTTP once when the object starts and publishes it in a static field that
 * is null until the reply arrives; is_timeok lets coroutines wait for it.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 当前日期（服务器时间，签到用）
/// </summary>
public class Nowtime : MonoBehaviour
{
    //当前日期 yyyy-MM-dd，没取得时为null
    public static string nowtime;
    //等到取得服务器日期
    public static IEnumerator is_timeok
    {
        get
        {
            // If the request fails, nowtime stays null and this wait does not end.
            while (nowtime == null)
            {
                yield return null;
            }
        }
    }

    IEnumerator Start()
    {
        nowtime = null;
        WWW www = new WWW("http://www.game-server.example/KHD/time.php");
        yield return www;
        if (www.error == null)
        {
            nowtime = www.text.Trim();
            //取得日期后显示签到
            if (GameStart.gamestart != null)
            {
                GameStart.gamestart.youbian.start_qiandao(nowtime);
                GameStart.gamestart.youbian.start_hy(nowtime);
            }
        }
    }
}
