/*
 * Redeems a gift-pack activation code typed into the input field. button_lb rejects codes already
 * stored in the save data's cz_lb list, then starts www_lb. That coroutine posts the code and
 * TD_static.gameid to a server, decrypts the reply, adds the rewards to the global save data,
 * records the redemption and saves. Both buttons stay disabled while the request runs, and status
 * messages go to text_zt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LiBao : MonoBehaviour
{
    public Text text_zt;
    public InputField jihuoma;

    public Button queding;
    public Button quxiao;


    void Start()
    {

    }
    public void button_lb()
    {

        
        //网络验证
        bool is_ok = false;
        // The loop scans the whole list without breaking, so is_ok ends true if any stored code
        // matches the typed text.
        for (int i = 0; i < TD_static.static_GAMEDATASAVE.cz_lb.Count; i++)
        {
            if(TD_static.static_GAMEDATASAVE.cz_lb[i].jhm== jihuoma.textComponent.text)
            {
                is_ok = true;
            }
        }
        // The empty check comes after the scan, so an empty field always shows the enter-code
        // prompt, whatever the scan found.
        if (jihuoma.textComponent.text != "")
        {
            if(!is_ok)
            {
                StartCoroutine(www_lb());
            }
            else
            {
                text_zt.text = "该礼包已经领取!!";
            }
            
        }
        else
        {
            text_zt.text = "请输入礼包激活码!!";
        }

    }

    IEnumerator www_lb()
    {
        // Disabling both buttons keeps a second request from starting before this one ends, since
        // they are only re-enabled at the end of the coroutine.
        queding.interactable = false;
        quxiao.interactable = false;
        string url = "http://www.game-host.example/KHD/LIBAO/";

        WWWForm wf = new WWWForm();
        wf.AddField("lei", 1);
        wf.AddField("jhm", jihuoma.textComponent.text);
        wf.AddField("uid", TD_static.gameid);



        WWW www = new WWW(url, wf);
        text_zt.text = "正在核对...请骚等...";
        // The coroutine pauses here until the request completes.
        yield return www;

        if (www.error == null)
        {
            switch (www.text)
            {
                // A literal "null" body means the server did not accept the code.
                case "null":
                    text_zt.text = "无效激活码！";
                    break;
                default:
                    string xinxi = IOHelper.RijndaelDecrypt(www.text, "REPLACE_WITH_32_CHAR_SECRET_KEY_");

                    // The decrypted reply is pipe-separated. Field 1 is gold, 2 is silver, 3 and 4
                    // are the sb and ssb counts, 5 is the text shown in the win message, and an
                    // optional field 6 is the pack type. For example, "ok|100|50|0|2|text" gives
                    // jinbi 100, yinbi 50, ssb 2 and lbl null.
                    string[] xiangli = xinxi.Split('|');
                    int jinbi = 0;
                    jinbi = int.Parse(xiangli[1]);
                    int yinbi = 0;
                    yinbi = int.Parse(xiangli[2]);
                    int sb = 0;
                    sb = int.Parse(xiangli[3]);
                    int ssb = 0;
                    ssb = int.Parse(xiangli[4]);
                    string leixing = xiangli[5];
                    string lbl = null;
                    if(xiangli.Length>6)
                    {
                        lbl = xiangli[6];
                    }

                    // Rewards are granted only if the reply contains "ok" and no stored redemption
                    // has the same pack type, so each pack type can be claimed once.
                    if (xinxi.IndexOf("ok") > -1 && !sblb(lbl))
                    {

                        TD_static.Load_GAMESAVEDATA();

                        // Only positive amounts are added. Gold is added to both zj_jinbi and
                        // gamebi, and silver to both zj_yinbi and keyanbi.
                        if (jinbi > 0)
                        {
                            TD_static.static_GAMEDATASAVE.zj_jinbi = TD_static.static_GAMEDATASAVE.zj_jinbi + jinbi;
                            TD_static.static_GAMEDATASAVE.gamebi = TD_static.static_GAMEDATASAVE.gamebi + jinbi;
                        }

                        if (yinbi > 0)
                        {
                            TD_static.static_GAMEDATASAVE.zj_yinbi = TD_static.static_GAMEDATASAVE.zj_yinbi + yinbi;
                            TD_static.static_GAMEDATASAVE.keyanbi = TD_static.static_GAMEDATASAVE.keyanbi + yinbi;
                        }
                       

                        if (sb > 0)
                        {
                            TD_static.static_GAMEDATASAVE.lb_sb = TD_static.static_GAMEDATASAVE.lb_sb + sb;
                        }
                        if (ssb > 0)
                        {
                            TD_static.static_GAMEDATASAVE.lb_ssb = TD_static.static_GAMEDATASAVE.lb_ssb + ssb;
                        }

                        // Storing the code and pack type here is what later makes button_lb and
                        // sblb reject repeats.
                        TD_static.static_GAMEDATASAVE.cz_lb.Add(new lb(jihuoma.textComponent.text, lbl, jinbi, yinbi));



                        TD_static.Save_GAMEDATASAVE();


                        text_zt.text = "核对成功!";
                        GameStart.gamestart.shengyin_3.Play();
                        GameStart.gamestart.tishi.win_text("获取礼包", leixing);

                        LB_TD(jihuoma.textComponent.text);

                        // A second post, with lei 2 and the same code and uid, follows the local
                        // grant. Its response is never read.
                        WWWForm wf2 = new WWWForm();
                        wf2.AddField("lei", 2);
                        wf2.AddField("jhm", jihuoma.textComponent.text);
                        wf2.AddField("uid", TD_static.gameid);
                        WWW w2 = new WWW(url, wf2);
                    }
                    else
                    {
                        text_zt.text = "核对失败....";
                    }

                    break;

            }
        }
        else
        {
            text_zt.text = "网络连接错误...";
        }

        queding.interactable = true;
        quxiao.interactable = true;
    }

    void LB_TD(string jb)
    {
        print("广告统计预留");
    }

    /// <summary>
    /// Returns true when any stored redemption has a libaolei equal to lbl.
    /// </summary>
    bool sblb(string lbl)
    {
        bool b = false;
        for (int i = 0; i < TD_static.static_GAMEDATASAVE.cz_lb.Count; i++)
        {
            if(TD_static.static_GAMEDATASAVE.cz_lb[i].libaolei==lbl)
            {
                b = true;
            }
        }
        return b;
    }
}
