/*
 * Runs the side panel of the start screen: daily sign-in, member sign-in, the double/triple card
 * badge, a check for pending top-up credit, and an ad switch fetched at start. Both sign-ins check
 * the saved record for the current server date, reload the save, and add currency to the spendable
 * totals and to the lifetime totals zj_jinbi/zj_yinbi. They then record the date, save, show a
 * popup and play a sound. jianchajinbi_WEB compares the server's top-up total with the locally
 * recorded one. It also checks that spendable currency stays within the lifetime totals; when it
 * does not, it flags the device, reports the numbers and quits. The coroutines wait on
 * Nowtime.is_timeok before using Nowtime.nowtime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class youbian : MonoBehaviour
{
    [SerializeField]
    private GameObject qiandao;
    [SerializeField]
    private GameObject hy_qiandao;
    [SerializeField]
    private GameObject jinbi_daozhang;
    [SerializeField]
    private GameObject jinbi_daozhang_da;
    [SerializeField]
    private GameObject kan_gg_jb;
    [SerializeField]
    private GameObject sb_k;
    [SerializeField]
    private Text sb_text;


    [SerializeField]
    private Button hy_jl;
    [SerializeField]
    private huiyuan hy;

    void Start()
    {
        StartCoroutine(GuangGao_w_s());
    }

    /// <summary>
    /// The member sign-in button shows only for a member (hy.id above zero) with no member sign-in
    /// recorded for date dt.
    /// </summary>
    public void start_hy(string dt)
    {
        if (TD_static.hy.id > 0 && !TD_static.static_GAMEDATASAVE.IS_hy_qiandao(dt))
        {
            hy_qiandao.gameObject.SetActive(true);
        }
        else
        {
            hy_qiandao.gameObject.SetActive(false);
        }
    }

    //会员签到
    public void hy_qd()
    {
        // Needs member data loaded, no member sign-in for today and a member id above zero, so a
        // second tap on the same day does nothing.
        if (hy.IS_hy_data && !TD_static.static_GAMEDATASAVE.IS_hy_qiandao(Nowtime.nowtime) && TD_static.hy.id > 0)
        {
            TD_static.Load_GAMESAVEDATA();

            TD_static.static_GAMEDATASAVE.gamebi += TD_static.hy.d_j;
            TD_static.static_GAMEDATASAVE.keyanbi += TD_static.hy.d_y;

            // Card counts are replaced by the membership's values, not added to.
            TD_static.static_GAMEDATASAVE.sb = TD_static.hy.sb;
            TD_static.static_GAMEDATASAVE.ssb = TD_static.hy.ssb;

            // Lifetime totals rise with the spendable ones. This keeps the gamebi and keyanbi
            // limits checked in jianchajinbi_WEB from tripping.
            TD_static.static_GAMEDATASAVE.zj_yinbi += TD_static.hy.d_y;
            TD_static.static_GAMEDATASAVE.zj_jinbi += TD_static.hy.d_j;

            TD_static.static_GAMEDATASAVE.add_hy_qiandao(Nowtime.nowtime);
            TD_static.Save_GAMEDATASAVE();

            // Disables the reward button so it cannot be tapped again while this panel is shown.
            hy_jl.interactable = false;

            string str = string.Empty;
            // When both cards are present, the triple-card text replaces the double-card text, so
            // the popup names only one.
            if (TD_static.static_GAMEDATASAVE.sb > 0)
            {
                str = "双倍卡+" + TD_static.static_GAMEDATASAVE.sb;
            }
            if (TD_static.static_GAMEDATASAVE.ssb > 0)
            {
                str = "三倍卡+" + TD_static.static_GAMEDATASAVE.ssb;
            }

            GameStart.gamestart.tishi.win_text(TD_static.hy.name + "会员", "金+" + TD_static.hy.d_j + ";银+" + TD_static.hy.d_y
                + ";" + str);

            GameStart.gamestart.shengyin_3.Play();

            hyqd_TD(TD_static.hy.name + "会员;金+" + TD_static.hy.d_j + ";银+" + TD_static.hy.d_y
                + ";" + str);
        }
    }

    /// <summary>
    /// Refreshes the card badge, then shows the daily sign-in button only when date dt has no
    /// sign-in recorded.
    /// </summary>
    public void start_qiandao(string dt)
    {
        sb();
        if (!TD_static.static_GAMEDATASAVE.IS_qiandao(dt))
        {
            qiandao.gameObject.SetActive(true);
        }
        else
        {
            qiandao.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Daily reward. The amount is TD_static.Day_J, or, when that is zero, the value stored under
    /// PlayerPrefs day_jin, where anything over 300 becomes 30 (500 gives 30, 120 gives 120).
    /// Weekends double it.
    /// </summary>
    IEnumerator qd()
    {
        // Waits for server time so that both the date check and the weekday come from it.
        yield return Nowtime.is_timeok;
        if (!TD_static.static_GAMEDATASAVE.IS_qiandao(Nowtime.nowtime))
        {
            // A Day_J of 300 or more gives no reward; a retry message is shown instead.
            if (TD_static.Day_J < 300)
            {
                int jinbi = 0;
                if (TD_static.Day_J == 0)
                {
                    int last_jinbi = PlayerPrefs.GetInt("day_jin");
                    if (last_jinbi > 300)
                    {
                        jinbi = 30;
                    }
                    else
                    {
                        jinbi = last_jinbi;
                    }
                }
                else
                {
                    jinbi = TD_static.Day_J;
                }

                TD_static.Load_GAMESAVEDATA();

                System.DateTime tt = System.Convert.ToDateTime(Nowtime.nowtime);
                int da = 0;
                string tishi = string.Empty;
                // Weekday of the server date: with jinbi 30, Saturday or Sunday gives 60 and any
                // other day gives 30.
                if (tt.DayOfWeek == System.DayOfWeek.Sunday || tt.DayOfWeek == System.DayOfWeek.Saturday)
                {
                    da = jinbi * 2;
                    tishi = "获得金币+" + da + "(周六日*2)";
                }
                else
                {
                    da = jinbi;
                    tishi = "获得金币+" + da;
                }


                // A new day resets the lianshua counter, last_map, both ad counters and the
                // jiqinglianjie flag before the reward is added.
                PlayerPrefs.SetInt("lianshua", 0);
                PlayerPrefs.SetInt("last_map", 0);
                TD_static.static_GAMEDATASAVE.guanggao_1 = 0;
                TD_static.static_GAMEDATASAVE.guanggao_2 = 0;
                TD_static.static_GAMEDATASAVE.jiqinglianjie = false;
                GameStart.gamestart.jiqinglianjie_void();



                // Added to both spendable and lifetime gold, as in hy_qd.
                TD_static.static_GAMEDATASAVE.gamebi += da;
                TD_static.static_GAMEDATASAVE.zj_jinbi += da;
                TD_static.static_GAMEDATASAVE.add_qiandao(Nowtime.nowtime);
                TD_static.Save_GAMEDATASAVE();

                GameStart.gamestart.tishi.win_text("每日奖励", tishi);
                GameStart.gamestart.shengyin_3.Play();
                qiandao.SetActive(false);

                qd_TD(da + "金币");
            }
            else
            {
                GameStart.gamestart.tishi.win_text("连接失败", "请稍后在试！");
                GameStart.gamestart.shengyin_2.Play();
            }
        }
        // Runs on every path, including when the day had already been signed in.
        AssetBundle.UnloadAllAssetBundles(false);

        yield break;
    }

    /// <summary>
    /// 签到
    /// </summary>
    public void click_qiandao()
    {
        // qd repeats this date check after it waits for server time.
        if (!TD_static.static_GAMEDATASAVE.IS_qiandao(Nowtime.nowtime))
        {
            StartCoroutine(qd());
        }
    }



    /// <summary>
    /// 检查是否有到账游戏币
    /// </summary>
    public IEnumerator jianchajinbi_WEB()
    {
        // A short delay, then a wait for server time, before the save is read.
        yield return new WaitForSeconds(0.1f);
        yield return Nowtime.is_timeok;

        TD_static.Load_GAMESAVEDATA();

        //计算当前充值数值
        List<cz> czsj = TD_static.static_GAMEDATASAVE.cz_jl;
        int now_cz_jinbi = 0;
        for (int i = 0; i < czsj.Count; i++)
            now_cz_jinbi += czsj[i].money;

        //获取服务器充值数值
        string url = string.Empty;
        if (TD_static.qdh())
            url = "http://www.game-server.example/KHD/";
        else
        {
            url = "http://www.game-server.example/KHD/check_cz1.php";
        }

        WWWForm wf = new WWWForm();
        wf.AddField("uid", "" + TD_static.gameid);
        wf.AddField("sbm", SystemInfo.deviceUniqueIdentifier);

        WWW czdata = new WWW(url, wf);
        yield return czdata;

        int data_money = 0;
        // On a request error data_money stays 0, so the arrival markers are hidden. A reply that
        // is not a number makes Convert.ToInt32 throw, which ends the coroutine.
        if (czdata.error == null)
        {
            string cz = czdata.text;
            // Spaces are stripped so that a padded reply such as " 600 " still parses.
            cz = cz.Replace(" ", string.Empty);
            data_money = System.Convert.ToInt32(cz);
        }

        //到账金币提示
        if (data_money > now_cz_jinbi)
        {
            jinbi_daozhang.SetActive(true);
            jinbi_daozhang_da.SetActive(true);
        }
        else
        {
            jinbi_daozhang.SetActive(false);
            jinbi_daozhang_da.SetActive(false);
        }

        // Consistency check: spendable gold may exceed lifetime gold by at most 2000, and silver
        // may not exceed lifetime silver. For example, gamebi 5000 with zj_jinbi 2500 trips it.
        // Once gongji_dqzb is 1 in PlayerPrefs, it trips on every later run too.
        if (TD_static.static_GAMEDATASAVE.gamebi > TD_static.static_GAMEDATASAVE.zj_jinbi + 2000 || PlayerPrefs.GetInt("gongji_dqzb") == 1 || TD_static.static_GAMEDATASAVE.keyanbi > TD_static.static_GAMEDATASAVE.zj_yinbi)
        {
            // Stored so the flag survives restarts; zb reads the same key at start.
            PlayerPrefs.SetInt("gongji_dqzb", 1);
            TD_static.GongJi = true;

            string url_gj = "http://www.game-server.example/KHD/HMD/hm.php";

            WWWForm gj = new WWWForm();
            gj.AddField("uid", "" + TD_static.gameid);
            gj.AddField("sbm", SystemInfo.deviceUniqueIdentifier);
            gj.AddField("jb", TD_static.static_GAMEDATASAVE.gamebi);
            gj.AddField("zjjb", TD_static.static_GAMEDATASAVE.zj_jinbi);
            gj.AddField("yb", TD_static.static_GAMEDATASAVE.keyanbi);
            gj.AddField("zjyb", TD_static.static_GAMEDATASAVE.zj_yinbi);
            // Reads the version label from a scene object named 游戏版本_Text, so that object must
            // exist here.
            gj.AddField("data", "|版本:" + GameObject.Find("游戏版本_Text").GetComponent<Text>().text + "|CZ:" + TD_static.static_GAMEDATASAVE.tj_cz());

            WWW WWW_gj = new WWW(url_gj, gj);

            StartCoroutine(GameStart.gamestart.zb_hm());

            HMD_TD("|BB=" + GameObject.Find("游戏版本_Text").GetComponent<Text>().text + "|uid=" + TD_static.gameid + "|sbm=" + SystemInfo.deviceUniqueIdentifier + "|JIN=" + TD_static.static_GAMEDATASAVE.gamebi + "|ZJ_JIN=" + TD_static.static_GAMEDATASAVE.zj_jinbi
                + "|YIN=" + TD_static.static_GAMEDATASAVE.keyanbi
                + "|ZJ_YIN=" + TD_static.static_GAMEDATASAVE.zj_yinbi + "|CZ=" + TD_static.static_GAMEDATASAVE.tj_cz() + "|KEJI=" + GameStart.gamestart.sj_keji);
            print(2);
            // The application closes after the report is sent.
            Application.Quit();
        }

        AssetBundle.UnloadAllAssetBundles(false);
        yield break;
    }

    /// <summary>
    /// 恰米广告的判定
    /// </summary>
    private IEnumerator GuangGao_w_s()
    {
        // Both requests start together; the second reply is read only if the first succeeded.
        WWW w_w_s = new WWW("http://www.game-server.example/KHD/GuangGao/BI.html");
        WWW w_w_ss = new WWW("http://www.game-server.example/KHD/GuangGao/");
        yield return w_w_s;
        yield return w_w_ss;
        if (w_w_s.error == null)
        {
            // GG turns on only when both numbers are above zero. On an error the earlier values
            // stay, and non-numeric text throws.
            TD_static.GG_BI = System.Convert.ToInt32(w_w_s.text);
            TD_static.GG_SHU = System.Convert.ToInt32(w_w_ss.text);
            if (TD_static.GG_BI > 0 && TD_static.GG_SHU > 0)
            {
                TD_static.GG = true;
            }
            else
            {
                TD_static.GG = false;
            }
        }
    }




    /// <summary>
    /// 双倍卡显示
    /// </summary>
    private void sb()
    {
        int jj = 0;
        // If both counts are above zero, the triple text wins, as in hy_qd. The badge shows when
        // either count is above zero.
        if (TD_static.static_GAMEDATASAVE.get_sb() > 0)
        {
            sb_text.text = "双倍x" + TD_static.static_GAMEDATASAVE.get_sb();
            jj = 1;
        }
        if (TD_static.static_GAMEDATASAVE.get_ssb() > 0)
        {
            sb_text.text = "三倍x" + TD_static.static_GAMEDATASAVE.get_ssb();
            jj = 1;
        }
        if (jj == 1) sb_k.SetActive(true);
        else sb_k.SetActive(false);
    }

    /// <summary>
    /// 签到统计
    /// </summary>
    /// <param name="jb"></param>
    private void qd_TD(string jb)
    {
        Debug.Log("签到统计");
    }

    private void hyqd_TD(string jb)
    {
        Debug.Log("会员签到统计");
    }

    private void HMD_TD(string str)
    {
        Debug.Log("HMD_TD");
    }
}
