/*
 * Runs the main menu. Awake sends the player back to scene 0 when no game id is set; otherwise it
 * publishes itself as GameStart.gamestart and loads settings and the save from PlayerPrefs. Start
 * then runs the startup chain: a delayed yanchi_Start that either uploads a pending map result or
 * opens the notice board, a server lock check, one-time device registration, role reports to the
 * channel SDK every 5 seconds, and the version label. Network work runs as coroutines that report
 * to a status Text found by name.
 */
using quicksdk;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
///游戏中处理本地存档
/// </summary>
///       
[Serializable]
public class hy_data
{
    public int id;
    public string name;
    public string nr;

    /// <summary>
    /// 条件方式：1击杀类
    /// </summary>
    public int tj;
    /// <summary>
    /// 当前进度
    /// </summary>
    public int d_j;
    /// <summary>
    /// 要求击杀数
    /// </summary>
    public int d_y;
    /// <summary>
    /// 锁定的兽
    /// </summary>
    public int sb;
    /// <summary>
    /// 锁定的兽2
    /// </summary>
    public int ssb;

    /// <summary>
    /// 类型：1打压
    /// </summary>
    public int dy;
    /// <summary>
    /// 奖励id
    /// </summary>
    public int rk;

}
/// <summary>
/// Awake overwrites the static gamestart, so only the most recently awakened instance is reachable
/// through it.
/// </summary>
public class GameStart : MonoBehaviour {

    //静态的自己
    public static GameStart gamestart;
    //战绩
    public ZhanJi zhanji;
    //星科技
    public xingkeji xkj;

    [SerializeField]
    private Text jinbi_text;
    [SerializeField]
    private Text huobi_text;
    [SerializeField]
    private Text xing_text;
    //星星
    public int xing;
  
    //提示
    public tishi_win tishi;

    //声音
    public AudioSource shengyin_1;
    public AudioSource shengyin_2;
    public AudioSource shengyin_3;
    public AudioSource shengyin_4;
    public AudioSource shengyin_5;
    //公告板    
    [SerializeField]
    private Gonggaoban gg;
    //当前时间
    public Nowtime nowtime;



    //邮便
    public youbian youbian;
    //设置
    public Start_shezhi shezhi;
    //商店
    public Shangdian shangdian;
    //地图的排行榜
    [SerializeField]
    public map_paixingbang pxb;

    //保存名字
    [SerializeField]
    private GameObject luru_name;

    //广告专用
    public bool GuangGao_open;
    public int GuangGao_1;
    public int GuangGao_2;


    public Text uid_text;

    public Text banben_text;



    /// <summary>
    /// 作者输入的验证码
    /// </summary>
    public InputField queding;

    /// <summary>
    /// 退出窗口
    /// </summary>
    public GameObject exit_win;

    /// <summary>
    /// 静态的科技数
    /// </summary>
    public int sj_keji
    {
        get
        {
            // Sums nowji over all saved tech entries, giving 0 for an empty list. The total is
            // sent as the role level to the SDK and as the keji field of the network save.
            int sum = 0;
            for(int i = 0; i < TD_static.static_GAMEDATASAVE.kejishu.Count; i++)
            {
                sum += TD_static.static_GAMEDATASAVE.kejishu[i].nowji;
            }

            return sum;
        }
    }
    private void Awake()
    {       
        //加载界面跳过来的保护代码        
        if (TD_static.gameid == null)
        {
            // Returns before gamestart is assigned or any save is loaded.
            SceneManager.LoadScene(0);
            return;
        }
        // Set in Awake rather than Start, since Unity runs every Awake before any Start and other
        // scripts can then use it in their own Start.
        gamestart = this;
        new_shezhi();
    }

    void Start()
    {
       
        TD_static.zz1 = TD_static.SuiJi(1, 21);
        TD_static.zz2 = TD_static.SuiJi(1, 10001);
        // yanchi_Start runs 0.1 s later, after the other objects in the scene have run their
        // Start.
        Invoke("yanchi_Start", 0.1f);
        shezhi.huazhi_start();    
        StartCoroutine(zb_hm());
        onesave_uid();
        TD_ZH();
        // Sent once now and then every 5 seconds, so the SDK keeps receiving the current tech
        // total and name.
        InvokeRepeating("TD_ZH",5,5);
        jiaose();
        banben_text.text = TD_static.game_banben + "." + TD_static.game_bb;
        print("ID=" + TD_static.static_GAMEDATASAVE.user_id);
        jiqinglianjie_void();
        print("ZD=" + TD_static.static_GAMEDATASAVE.ZD_S);

    }
    /// <summary>
    /// 测试项目的延迟
    /// </summary>
    private void yanchi_Start()
    {
        // When TD_static.GongJi is set, both the upload and the notice board are skipped.
        if (TD_static.GongJi)
        {
            return;
        }
        //如果是从地图上过渡的 排行榜
        if (TD_static.pxb != null)
        {

            //当排行榜集录状态时
            if (TD_static.pxb.IS_JILU)
            {              

                //已经保存了名字
                if (TD_static.static_GAMEDATASAVE.is_name)
                {

                    StartCoroutine(jl_pxb());

                }
                else
                {

                    luru_name.SetActive(true);

                }
                //处理网络信息
                wangluo_save();
            }
        }
        else
        {
            StartCoroutine(gg.gg());
        }
    }
    private void Update()
    {
        // The counters and id are rewritten every frame from the shared save, so changes made
        // elsewhere show without any refresh call.
        jinbi_text.text = TD_static.static_GAMEDATASAVE.keyanbi + "";
        huobi_text.text = TD_static.static_GAMEDATASAVE.gamebi + "";
        xing_text.text = xing + "";
        uid_text.text = "ID:[" + TD_static.gameid+"]";


        //退出游戏窗口
        ex();
    }

    /// <summary>
    /// 新游戏时 初始化设置
    /// </summary>
    private void new_shezhi()
    {
        // The marker key is written together with the five switch defaults, so the defaults are
        // set only once per PlayerPrefs store.
        if (!PlayerPrefs.HasKey("IS_NEWGAME_SHEZHI"))
        {
            PlayerPrefs.SetInt("IS_NEWGAME_SHEZHI", 1);
            PlayerPrefs.SetInt("IS_Texiao", 1);
            PlayerPrefs.SetInt("IS_Jingbao", 1);
            PlayerPrefs.SetInt("IS_Xuetiao", 1);
            PlayerPrefs.SetInt("IS_Shengyin", 1);
            PlayerPrefs.SetInt("IS_Yinle", 1);

        }
        // A missing key named by gameid means this id has no save yet. Saving the current
        // static_GAMEDATASAVE creates one before the load below.
        if (!PlayerPrefs.HasKey(TD_static.gameid))
        {
            TD_static.Save_GAMEDATASAVE();
        }

        //设置全局的声音
        AudioListener.volume = PlayerPrefs.GetInt("IS_Shengyin");
        //载入游戏存档数据
        TD_static.Load_GAMESAVEDATA();
        // xing is a cached count, so it must be recounted after each load.
        xxtongji();
    }

    /// <summary>
    /// 清空本地数据
    /// </summary>
    public void Die_save()
    {
        // Deletes every PlayerPrefs key, including the settings, the lock flag and the role
        // marker. It then replaces the in-memory save and reruns the first-run path, which writes
        // a fresh save under gameid.
        PlayerPrefs.DeleteAll();
        TD_static.static_GAMEDATASAVE = new GAMEDATASAVE();
        new_shezhi();

    }
    /// <summary>
    /// 统计已经取得的星星
    /// </summary>
    private void xxtongji()
    {
        xing = TD_static.static_GAMEDATASAVE.tj_xx();
    }



    public IEnumerator jl_pxb()
    {
        // Uploads the pending result in TD_static.pxb: map, difficulty, wave, kills and
        // multi-monster level, along with the device id, game id, name and current game_bb. Only
        // the name is escaped, because it is free text; the numbers are inserted as they are.
        int bb = TD_static.game_bb;
        print(bb);
        WWW www_phb = new WWW("http://www.velvaro.example/KHD/PHBSC.php?sbm=" + SystemInfo.deviceUniqueIdentifier
                                        + "&uid=" + TD_static.gameid
                                        + "&mz=" + System.Uri.EscapeDataString(TD_static.static_GAMEDATASAVE.user_name)
                                        + "&map=" + TD_static.pxb.map//是哪张图
                                        + "&nd=" + TD_static.pxb.nandu//游戏难度
                                        + "&bo=" + TD_static.pxb.bo//波数
                                        + "&sg=" + TD_static.pxb.shaguai//杀怪
                                        + "&DG=" + TD_static.pxb.Dg_Nd//多怪模式
                                        + "&BB=" + bb//版本号
                                        );
        // Success and failure show different tishi messages and sounds. pxb is cleared in both
        // cases, so the next menu start does not upload the same result again.
        yield return www_phb;
        if (www_phb.error == null)
        {
            gamestart.tishi.win_text("提示", "排行榜上传成功");
            gamestart.shengyin_3.Play();
        }
        else
        {
            gamestart.tishi.win_text("提示", "上传失败");
            gamestart.shengyin_2.Play();
        }
        AssetBundle.UnloadAllAssetBundles(false);
        TD_static.pxb = null;
    }
    /// <summary>
    /// 是否服务器锁定
    /// </summary>
    /// <returns></returns>
    public IEnumerator zb_hm()
    {
        // Asks the server whether this device and id are locked; a reply of 1 stores a persistent
        // flag and quits. The flag is checked whatever the request's outcome, so a device flagged
        // once quits on every later start, even offline. A non-numeric reply makes int.Parse
        // throw, which ends the coroutine before that check.
        WWW www = new WWW("http://www.velvaro.example/KHD/HMD/?sbm=" + SystemInfo.deviceUniqueIdentifier + "&uid=" + TD_static.gameid);
        yield return www;
        if (www.error == null)
        {
            if (int.Parse(www.text) == 1)
            {
                print(1);
                PlayerPrefs.SetInt("gongji_dqzb", 1);
                Application.Quit();
            }
        }
        if (PlayerPrefs.GetInt("gongji_dqzb") == 1)
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// 开启新游戏
    /// </summary>
    public void NEW_Game()
    {
        if (queding.text == "YES")
        {
        }
    }
    /// <summary>
    /// 一个设备注册一次
    /// </summary>
    private void onesave_uid()
    {
        // Registration runs only while user_id is empty or null and the player is logged in.
        // www_biaoji_cz stores gameid as user_id only on an OK reply, and wangluo_save later
        // requires that match.
        if (TD_static.static_GAMEDATASAVE.user_id == string.Empty || TD_static.static_GAMEDATASAVE.user_id == null)
        {
            if (TD_static.IS_denglu)
            {
                string www_url = "http://www.velvaro.example/KHD/onebiaojicz.php";
                WWWForm fam = new WWWForm();
                fam.AddField("uid", string.Empty + TD_static.gameid);
                fam.AddField("sbm", SystemInfo.deviceUniqueIdentifier);
                StartCoroutine(www_biaoji_cz(www_url, fam));
            }
        }
    }
    private IEnumerator www_biaoji_cz(string u, WWWForm f)
    {
        WWW www = new WWW(u, f);
        yield return www;
        if (www.error == null)
        {
            // Any other reply, or a network error, is written to the status text with a prefix and
            // user_id stays empty, so registration is tried again on the next start.
            if (www.text == "OK")
            {
                TD_static.static_GAMEDATASAVE.user_id = TD_static.gameid;
                TD_static.Save_GAMEDATASAVE();
            }
            else
            {
                GameObject.Find("test_jiqima_text").GetComponent<Text>().text = "FOCZ_" + www.text;
            }
        }
        else
        {
            GameObject.Find("test_jiqima_text").GetComponent<Text>().text = "KOCZ_" + www.text;
        }
    }
    /// <summary>
    /// 网络保存
    /// </summary>
    public void wangluo_save()
    {
        // KAITONGSF gathers reasons to skip the upload, and each reason leaves a marker in the
        // status text. The upload is blocked when gamebi exceeds zj_jinbi by more than 2000, when
        // keyanbi exceeds zj_yinbi, when the lock flag is set, when the player is not logged in,
        // or when user_id differs from gameid. For example, zj_jinbi 5000 allows gamebi up to
        // 7000.
        bool KAITONGSF = false;
        Text text = GameObject.Find("test_jiqima_text").GetComponent<Text>();
        text.text = "ERROR.";


        //判断是否作弊
        if (TD_static.static_GAMEDATASAVE.gamebi > TD_static.static_GAMEDATASAVE.zj_jinbi + 2000 ||
            TD_static.static_GAMEDATASAVE.keyanbi > TD_static.static_GAMEDATASAVE.zj_yinbi
            || PlayerPrefs.GetInt("gongji_dqzb") == 1)
        {
            text.text = ".Z.";
            KAITONGSF = true;
        }

        if (!TD_static.IS_denglu)
        {
            text.text += ".L.";
            KAITONGSF = true;
        }
        else if (TD_static.static_GAMEDATASAVE.user_id != TD_static.gameid)
        {
            text.text += ".U.";
            KAITONGSF = true;
        }

        if (!KAITONGSF)
        {
            string www_url = "http://www.velvaro.example/KHD/gamesave.php";
            WWWForm fam = new WWWForm();
            fam.AddField("uid", string.Empty + TD_static.gameid);
            fam.AddField("sbm", SystemInfo.deviceUniqueIdentifier);
            // The save field is the PlayerPrefs string stored under gameid, and the data field is
            // a pipe-separated key:value summary of currency, purchase, star and ZD_S totals.
            fam.AddField("save", PlayerPrefs.GetString(TD_static.gameid));
            fam.AddField("keji", sj_keji);
            fam.AddField("lei", 3);
            fam.AddField("data", "|cz:" + TD_static.static_GAMEDATASAVE.tj_cz()
                                + "|jin:" + TD_static.static_GAMEDATASAVE.gamebi
                                + "|yin:" + TD_static.static_GAMEDATASAVE.keyanbi
                                + "|zjjin:" + TD_static.static_GAMEDATASAVE.zj_jinbi
                                + "|zjyin:" + TD_static.static_GAMEDATASAVE.zj_yinbi
                                + "|lbj:" + TD_static.static_GAMEDATASAVE.tj_lb_jin()
                                + "|lby:" + TD_static.static_GAMEDATASAVE.tj_lb_yin()
                                + "|lbs:" + TD_static.static_GAMEDATASAVE.cz_lb.Count
                                + "|xkj:" + xing
                                + "|zd:" + TD_static.static_GAMEDATASAVE.ZD_S);

            fam.AddField("banben", TD_static.game_bb);
            StartCoroutine(www_wangluo_save(www_url, fam));
        }
    }

    private IEnumerator www_wangluo_save(string u, WWWForm f)
    {
        Text text = GameObject.Find("test_jiqima_text").GetComponent<Text>();
        text.text = "正在网络保存...";
        WWW www = new WWW(u, f);
        yield return www;
        if (www.error == null)
        {
            // Only the exact reply save_ok counts as success; any other reply is shown after an e:
            // prefix.
            if (www.text == "save_ok")
            {
                text.text = "网络保存成功";
            }
            else
            {
                text.text = "e:" + www.text;
            }
        }
        else
        {
            text.text = "网络保存失败";
        }
    }

    /// <summary>
    /// 处理退出游戏窗口
    /// </summary>
    private void ex()
    {
        // On Android, Escape calls the SDK's exit when the channel supplies its own exit dialog,
        // and opens the game's exit window otherwise.
        if (UnityEngine.Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (QuickSDK.getInstance().isChannelHasExitDialog())
                {
                    QuickSDK.getInstance().exit(); //调用SDK退出方法
                }
                else
                {
                    exit_win.SetActive(true);
                }
            }

        }
    }
    public void sdk_showQuitNotice()
    {
    }
    //渠道信息接口 启动触发,人物登录触发  

    public void TD_ZH()
    {
        // Reports role info to the channel SDK as entering the game. The role level is the tech
        // sum and most other fields are fixed values.
        GameRoleInfo aa = new GameRoleInfo();
        aa.gameRoleBalance = "0";//0
        aa.gameRoleID = TD_static.gameid;//id
        aa.gameRoleLevel = (sj_keji).ToString();//科技累计级数
        aa.gameRoleName = TD_static.static_GAMEDATASAVE.user_name;//名字
        aa.partyName = "我的塔防";
        aa.serverID = "1";
        aa.serverName = "我的塔防";
        aa.vipLevel = "0";
        aa.roleCreateTime = System.DateTime.Now.ToString();
        aa.gameRoleGender = "男";
        aa.gameRolePower = "1";
        aa.partyId = "1";
        aa.professionId = "1";
        aa.profession = "无";
        aa.partyRoleId = "1";
        aa.partyRoleName = "无";
        aa.friendlist = "无";
        TD_static.Qui_sdk.onEnterGame(aa);
    }
    public void jiaose()
    {
        GameRoleInfo aa = new GameRoleInfo();
        aa.gameRoleBalance = "0";//0
        aa.gameRoleID = TD_static.gameid;//id
        aa.gameRoleLevel = (sj_keji).ToString();//科技累计级数
        aa.gameRoleName = TD_static.static_GAMEDATASAVE.user_name;//名字
        aa.partyName = "我的塔防";
        aa.serverID = "1";
        aa.serverName = "我的塔防";
        aa.vipLevel = "0";
        aa.roleCreateTime = System.DateTime.Now.ToString();
        aa.gameRoleGender = "男";
        aa.gameRolePower = "1";
        aa.partyId = "1";
        aa.professionId = "1";
        aa.profession = "无";
        aa.partyRoleId = "1";
        aa.partyRoleName = "无";
        aa.friendlist = "无";

        // The first call on a device reports role creation and later calls report entering the
        // game. The marker is written after the call and lasts until Die_save clears PlayerPrefs.
        if (PlayerPrefs.HasKey("CJJS_qui"))
        {
            TD_static.Qui_sdk.onEnterGame(aa); 
        }
        else
        {
            TD_static.Qui_sdk.onCreatRole(aa); 
        }
        PlayerPrefs.SetInt("CJJS_qui",1);
        
    }


    #region 鸡情联接
    public bool jiqinglianjie;
    public GameObject jiqinglianjie_ui;
    public void jiqinglianjie_void()
    {
        // The link prompt is enabled only for channel 994, when the JQLJ preference is 1 and the
        // player has more than 3 stars. The panel opens only if the reward has not yet been
        // claimed in this save.
        if(TD_static.Qui_sdk.get_qudao() == 994)
        {
            if (PlayerPrefs.GetInt("JQLJ") == 1 && xing > 3)
            {
                jiqinglianjie = true;
            }
            else
            {
                jiqinglianjie = false;
            }
        }
        else
        {
            jiqinglianjie = false;
        }

        if(jiqinglianjie && !TD_static.static_GAMEDATASAVE.jiqinglianjie)
        {
            jiqinglianjie_ui.SetActive(true);
        }
    }
    public void jiqinglianjie_button()
    {
        jiqinglianjie_ui.SetActive(false);
        // Opens the URL stored under JQLJ_url on every press, but grants the reward only once per
        // save.
        Application.OpenURL(PlayerPrefs.GetString("JQLJ_url"));
        if (!TD_static.static_GAMEDATASAVE.jiqinglianjie)
        {
            int getjin = 0;
            // The base is Day_J when non-zero, otherwise the stored day_jin, replaced by 30 when
            // it is above 300. Half the base is granted, rounded down. For example, day_jin 121
            // gives 60 and day_jin 400 gives 15.
            if (TD_static.Day_J == 0)
            {
                getjin = PlayerPrefs.GetInt("day_jin");
                if(getjin > 300)
                {
                    getjin = 30;
                }
            }
            else
            {
                getjin = TD_static.Day_J;
            }
            int giveJ = getjin/2;

            string xinxi = "[脚本塔防]赞助金币: " +  giveJ;
            // The save is reloaded before adding, so the grant lands on the stored values.
            // zj_jinbi grows with gamebi, so the gap wangluo_save checks does not change.
            TD_static.Load_GAMESAVEDATA();
            TD_static.static_GAMEDATASAVE.gamebi += giveJ;
            TD_static.static_GAMEDATASAVE.zj_jinbi += giveJ;
            TD_static.static_GAMEDATASAVE.jiqinglianjie = true;
            TD_static.Save_GAMEDATASAVE();
            tishi.win_text("奖励提示", xinxi);
            shengyin_3.Play();
        }
    }
    #endregion



}
