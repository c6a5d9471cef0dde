/*
 * Runs the shop screen. It converts gamebi into keyanbi and zj_yinbi at a tiered rate, starts
 * purchases through TD_static.Qui_sdk or a browser payment page, and restores purchases by
 * fetching records from a server. Start launches re2, whose reply sets re_pla_tanyu, and game_pay
 * later reads that flag to choose the payment route. Restored records are checked against the
 * saved cz_jl list before any coins are credited. The first game_pay call also starts a coin check
 * that repeats every five seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
//商店功能
public class Shangdian : MonoBehaviour {
    /// <summary>
    /// T 天赌
    /// </summary>
    public bool is_ty_pay;
    /// <summary>
    /// 下载下端菜单
    /// </summary>
    [SerializeField]
    StartUi_Dow dow;
    /// <summary>
    /// 充值记录窗口
    /// </summary>
    [SerializeField]
    GameObject huifu_win;
    /// <summary>
    /// 恢复显示状态
    /// </summary>
    [SerializeField]
    Text huifu_text;
    /// <summary>
    /// 机器码输入框
    /// </summary>
    [SerializeField]
    InputField jiqima_zs;
    [SerializeField]
    GameObject huoqijinbi;
    [SerializeField]
    GameObject huoqijinbi_da;
    [SerializeField]
    GameObject shouchong;


    /// <summary>
    /// Holds the last server reply split on '|'. It is written and read only by huifu_cl.
    /// </summary>
    string[] data;
    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key as well as for a stored 0, and either case
    /// forces is_ty_pay off. Any other stored value leaves the inspector value in place.
    /// </summary>
    void Start()
    {
        StartCoroutine(re2());
        jiqima_zs.text = SystemInfo.deviceUniqueIdentifier;
        // pdsc reads cz_jl straight from TD_static.static_GAMEDATASAVE. If a qualifying record is
        // already saved, shouchong is hidden from the start.
        if (pdsc()) shouchong.SetActive(false);

        if (PlayerPrefs.GetInt("tanyu_pay") == 0) is_ty_pay = false;
    }
    /// <summary>
    /// While the input field is visible, it is rewritten every frame. It shows TD_static.gameid
    /// when logged in and the device identifier otherwise, so any typed text is replaced on the
    /// next frame.
    /// </summary>
    void Update()
    {
        if (jiqima_zs.gameObject.activeInHierarchy)
        {
            if (TD_static.IS_denglu)
            {
                jiqima_zs.text = TD_static.gameid;
            }
            else
            {
                jiqima_zs.text = SystemInfo.deviceUniqueIdentifier;
            }

        }
    }

    /// <summary>
    /// 金币转换
    /// </summary>
    /// <param name="huan"></param>
    public void jin_yin(int huan)
    {
        // The rate multiplier is 10 for exactly 100, 15 for 1000 and 20 for 10000; any other
        // amount keeps 1. Example: huan 1000 takes 1000 gamebi and adds 15000 to both keyanbi and
        // zj_yinbi.
        float bi = 1;
        switch (huan)
        {
            case 100:
                bi = 10;
                break;
            case 1000:
                bi = 15;
                break;
            case 10000:
                bi = 20;
                break;
            default:
                break;
        }
        TD_static.Load_GAMESAVEDATA();
        // When the balance is short, no value changes and only shengyin_2 plays.
        if (TD_static.static_GAMEDATASAVE.gamebi >= huan)
        {
            TD_static.static_GAMEDATASAVE.gamebi -= huan;
            // The cast applies to bi before the multiplication. Every value bi can hold is whole,
            // so nothing is truncated.
            TD_static.static_GAMEDATASAVE.keyanbi += (int)bi * huan;
            TD_static.static_GAMEDATASAVE.zj_yinbi += (int)bi * huan;
            GameStart.gamestart.shengyin_3.Play();
            TD_static.Save_GAMEDATASAVE();
        }
        else
        {
            GameStart.gamestart.shengyin_2.Play();
        }
    }
    /// <summary>
    /// 恢复
    /// </summary>
    /// <returns></returns>
    IEnumerator huifu_WWW()
    {//发送网络请求
        // TD_static.qdh() picks between two server scripts. Both receive the same uid and device
        // identifier fields.
        string h5_uri = string.Empty;
        if (TD_static.qdh())
        {
            h5_uri = "http://www.td-server.example/KHD/GET_JBP.php";
        }
        else
        {
            h5_uri = "http://www.td-server.example/KHD/GET_JB.php";
        }

        WWWForm wf = new WWWForm();//单行数据 post
        wf.AddField("uid", string.Empty + TD_static.gameid);
        wf.AddField("sbm", SystemInfo.deviceUniqueIdentifier);
        WWW www = new WWW(h5_uri, wf);//下载器
        yield return www;//下载s

        // On a request error the coroutine ends with no message and no sound.
        if (www.error == null)
        {
            // A literal "null" reply and an empty body both mean there are no records.
            if (www.text != "null" && www.text != string.Empty)
            {
                cz[] _cz = huifu_cl(www.text);
                int money = 0;
                TD_static.Load_GAMESAVEDATA();
                // Each id and money pair is credited at most once. IS_cz_jilu is asked about the
                // pair, and only an unseen pair is appended to cz_jl and added to gamebi, zj_jinbi
                // and the running total.
                for (int i = 0; i < _cz.Length; i++)
                {
                    if (!TD_static.static_GAMEDATASAVE.IS_cz_jilu(_cz[i].id, _cz[i].money))
                    {
                        TD_static.static_GAMEDATASAVE.cz_jl.Add(new cz(_cz[i].id, _cz[i].money));
                        TD_static.static_GAMEDATASAVE.gamebi += _cz[i].money;
                        TD_static.static_GAMEDATASAVE.zj_jinbi += _cz[i].money;
                        money += _cz[i].money;
                    }
                }
                //当获得金币大于4999后清空签到记录
                if(money > 4999)
                TD_static.static_GAMEDATASAVE.hy_qiandao.Clear();
                
                // The save happens even when nothing new was credited. Both coin buttons are
                // hidden after any non-empty reply.
                TD_static.Save_GAMEDATASAVE();
                huoqijinbi.SetActive(false);
                huoqijinbi_da.SetActive(false);
                // The messages depend only on what this request newly credited. A reply made
                // entirely of already-recorded pairs gives money 0 and shows the no-coins message.
                if (money > 0)
                {
                    GameStart.gamestart.tishi.win_text("提示", "获得金币" + money);
                    GameStart.gamestart.shengyin_3.Play();
                    // A restore total of exactly 880 opens zj_win through dow, replaces the
                    // message with one that points to 战绩, and hides shouchong. 880 is also one of
                    // the amounts pdsc checks for.
                    if (money== 880)
                    {
                        dow.click_windows_open(dow.zj_win);
                        GameStart.gamestart.tishi.win_text("提示", "获得金币" + money + ";\n点击【战绩】领取奖励！");
                        shouchong.SetActive(false);
                    }
                }
                else
                {
                    GameStart.gamestart.tishi.win_text("提示", "暂无金币,充值后永久获得金币。");
                    GameStart.gamestart.shengyin_1.Play();
                }
            }
            else
            {
                GameStart.gamestart.tishi.win_text("提示", "暂无金币,充值后永久获得金币。");
                GameStart.gamestart.shengyin_1.Play();
            }

        }
    }

    /// <summary>
    /// Reads the reply as id|money pairs. The count is data.Length / 2 in integer division, so a
    /// trailing unpaired field is dropped. Example: "7|880|8|960" gives (7,880) and (8,960).
    /// int.Parse throws on a non-numeric field, which ends the coroutine before anything is loaded
    /// or saved.
    /// </summary>
    cz[] huifu_cl(string t)
    {
        data = t.Split('|');
        cz[] cz_jilu = new cz[data.Length / 2];//充值记录

        for (int i = 0; i < cz_jilu.Length; i++)
        {
            cz_jilu[i] = new cz(int.Parse(data[2 * i]), int.Parse(data[2 * i + 1]));
        }

        return cz_jilu;
    }
    public void click_huifu()
    {
        StartCoroutine(huifu_WWW());
    }
    /// <summary>
    /// 打开网页
    /// </summary>
    /// <param name="web"></param>
    public void click_web(string web)
    {
        Application.OpenURL(web);
    }

    /// <summary>
    /// The first call schedules jccz every 5 seconds after a 5-second delay. is_jccz stops later
    /// calls from stacking more repeats.
    /// </summary>
    public void game_pay(int jb)
    {
        if (!is_jccz)
        {
            is_jccz = true;
            InvokeRepeating("jccz",5,5);//5秒一次查询
        }
        // On Android with is_ty_pay set, payment goes to quicksdk if logged in or qdh() is true,
        // and otherwise to login. Everywhere else login is required; once logged in, re_pla_tanyu
        // false opens the web page and true uses quicksdk.
        if (is_ty_pay && Application.platform == RuntimePlatform.Android)
        {
            if (TD_static.IS_denglu|| TD_static.qdh())
            {
                anysdk_pay(jb);
            }
            else
            {
                denglu();
            }
        }
        else
        {
            //  PC 测试跟平台充值
            if (TD_static.IS_denglu)
            {
                if (!re_pla_tanyu)
                {
                    click_web_chongzhi(jb);
                }
                else
                {
                    if (TD_static.IS_denglu)
                    {
                        anysdk_pay(jb);
                    }
                    else
                    {
                        denglu();
                    }
                }
            }
            else
            {
                denglu();
            }
        }
    }
    bool is_jccz;
    /// <summary>
    /// Called by name through InvokeRepeating, so renaming this method silently stops the repeating
    /// check.
    /// </summary>
    void jccz()
    {
        StartCoroutine(GameStart.gamestart.youbian.jianchajinbi_WEB());
    }
    /// <summary>
    /// 友变购买
    /// </summary>
    public void click_web_chongzhi(int jb)
    {
        // Builds the GET query by joining fields: trade prefix AZ on Android and PC elsewhere,
        // subject and body naming the coin count, a total fee of jb / 100 as a float, the device
        // identifier and uid. Example: jb 960 gives WIDtotal_fee=9.6.
        string uri = "http://www.td-server.example/php/shanpay.php";

        string WIDout_trade_no = "WIDout_trade_no=AZ";//AZ 安卓充值 PC电脑充值

        if (Application.platform == RuntimePlatform.Android)
            WIDout_trade_no = "WIDout_trade_no=AZ";
        else
            WIDout_trade_no = "WIDout_trade_no=PC";

        string WIDsubject = "WIDsubject=" + jb + "套餐【我的塔防MyTD】";
        string WIDTOTAL_E_fee = "WIDtotal_fee=" + (jb / 100.0f);
        string WIDbody = "WIDbody=" + jb + "套餐【我的塔防MyTD】";
        string sbm = "sbm=" + SystemInfo.deviceUniqueIdentifier;
        string uid = "uid=" + TD_static.gameid;
        // With qdh() true, the uid pair becomes empty and the query ends in a bare '&'.
        if (TD_static.qdh())
        {
            uid = string.Empty;
        }
        string url = (uri + "?"+WIDout_trade_no+"&"+WIDsubject+"&"+WIDTOTAL_E_fee+"&"+WIDbody+"&"+sbm+"&"+ uid);
        Application.OpenURL(url);
    }
    

    /// <summary>
    /// 购买
    /// </summary>
    public void anysdk_pay(int gamebi)
    {//支付的日志
        // Maps coin packages to a price: 960→6, 1320→12, 3600→30, 6240→48, 9520→68, 19200→128 and
        // 62080→388. Any other count uses integer division by 100. Example: 250 gives 2.
        int jinqian = 0;
        switch (gamebi)
        {
            case 960:
                jinqian = 6;
                break;
            case 1320:
                jinqian = 12;
                break;
            case 3600:
                jinqian = 30;
                break;
            case 6240:
                jinqian = 48;
                break;
            case 9520:
                jinqian = 68;
                break;
            case 19200:
                jinqian = 128;
                break;
            case 62080:
                jinqian = 388;
                break;
            default:
                jinqian = gamebi/100;
                break;
        }
        // Counts below 100 would price at 0, so the price is raised to 1. Example: 50 gives 0,
        // which becomes 1.
        if (jinqian <= 0)
        {
            jinqian = 1;
        }
        // These appends write progress markers into the SDK's text_test display, in call order.
        TD_static.Qui_sdk.text_test.text += "pay anysdk_pay0";
        quicksdk.OrderInfo quicksdnorderInfo = new quicksdk.OrderInfo();
        quicksdk.GameRoleInfo quicksdnGameRole = new quicksdk.GameRoleInfo();
        TD_static.Qui_sdk.text_test.text += "pay anysdk_pay1";

        // goodsID and amount both carry the price, while count carries the number of coins.
        quicksdnorderInfo.goodsID = jinqian + string.Empty;
        quicksdnorderInfo.goodsName = "我的塔防【"+ jinqian + "元套餐】";
        quicksdnorderInfo.goodsDesc = "我的塔防【" + jinqian + "元套餐】";
        quicksdnorderInfo.quantifier = "金币";
        quicksdnorderInfo.extrasParams = "extparma";
        quicksdnorderInfo.count = gamebi;
        quicksdnorderInfo.amount = jinqian;
        quicksdnorderInfo.price = 0.1f;
        quicksdnorderInfo.callbackUrl = string.Empty;
        quicksdnorderInfo.cpOrderID = "cporderidzzw";

        quicksdnGameRole.gameRoleBalance = "0";
        quicksdnGameRole.gameRoleID = TD_static.gameid;
        quicksdnGameRole.gameRoleLevel = "1";
        quicksdnGameRole.gameRoleName = TD_static.gameid;
        quicksdnGameRole.partyName = "我的塔防";
        quicksdnGameRole.serverID = "1";
        quicksdnGameRole.serverName = "我的塔防";
        quicksdnGameRole.vipLevel = "1";
        quicksdnGameRole.roleCreateTime = "roleCreateTime";
        TD_static.Qui_sdk.text_test.text += "pay anysdk_pay";
        TD_static.Qui_sdk.onPay(quicksdnorderInfo,quicksdnGameRole);
    }

    /// <summary>
    /// pay() prices its order from this value instead of taking a parameter.
    /// </summary>
    int gamebi_;
    /// <summary>
    /// Builds the same order as anysdk_pay, using gamebi_, with a single trace line at the start.
    /// </summary>
    public void pay()
    {//支付的日志
        TD_static.Qui_sdk.text_test.text += "pay fcm pay";
        int jinqian = 0;
        switch (gamebi_)
        {
            case 960:
                jinqian = 6;
                break;
            case 1320:
                jinqian = 12;
                break;
            case 3600:
                jinqian = 30;
                break;
            case 6240:
                jinqian = 48;
                break;
            case 9520:
                jinqian = 68;
                break;
            case 19200:
                jinqian = 128;
                break;
            case 62080:
                jinqian = 388;
                break;
            default:
                jinqian = gamebi_ / 100;
                break;
        }
        if(jinqian <=0)
        {
            jinqian = 1;
        }
        quicksdk.OrderInfo quicksdnorderInfo = new quicksdk.OrderInfo();
        quicksdk.GameRoleInfo quicksdnGameRole = new quicksdk.GameRoleInfo();


        quicksdnorderInfo.goodsID = jinqian + string.Empty;
        quicksdnorderInfo.goodsName = "我的塔防【" + jinqian + "元套餐】";
        quicksdnorderInfo.goodsDesc = "我的塔防【" + jinqian + "元套餐】";
        quicksdnorderInfo.quantifier = "金币";
        quicksdnorderInfo.extrasParams = "extparma";
        quicksdnorderInfo.count = gamebi_;
        quicksdnorderInfo.amount = jinqian;
        quicksdnorderInfo.price = 0.1f;
        quicksdnorderInfo.callbackUrl = string.Empty;
        quicksdnorderInfo.cpOrderID = "cporderidzzw";

        quicksdnGameRole.gameRoleBalance = "0";
        quicksdnGameRole.gameRoleID = TD_static.gameid;
        quicksdnGameRole.gameRoleLevel = "1";
        quicksdnGameRole.gameRoleName = TD_static.gameid;
        quicksdnGameRole.partyName = "我的塔防";
        quicksdnGameRole.serverID = "1";
        quicksdnGameRole.serverName = "我的塔防";
        quicksdnGameRole.vipLevel = "1";
        quicksdnGameRole.roleCreateTime = "roleCreateTime";
        TD_static.Qui_sdk.onPay(quicksdnorderInfo, quicksdnGameRole);
    }
    //充值防沉迷
    public int fcm_fk(int gamebi)
    {
        // Uses the same price table but skips the raise to 1, and returns the price times 100.
        // Example: 960 gives 600 and 50 gives 0.
        int jinqian = 0;
        switch (gamebi)
        {
            case 960:
                jinqian = 6;
                break;
            case 1320:
                jinqian = 12;
                break;
            case 3600:
                jinqian = 30;
                break;
            case 6240:
                jinqian = 48;
                break;
            case 9520:
                jinqian = 68;
                break;
            case 19200:
                jinqian = 128;
                break;
            case 62080:
                jinqian = 388;
                break;
            default:
                jinqian = gamebi / 100;
                break;
        }
        return jinqian * 100;
    }
    /// <summary>
    /// 判断首充
    /// </summary>
    /// <returns></returns>
    public bool pdsc()
    {
        // Returns true as soon as any saved record has money 880 or 960. An empty cz_jl gives
        // false.
        for (int i = 0; i < TD_static.static_GAMEDATASAVE.cz_jl.Count; i++)
        {
            if (TD_static.static_GAMEDATASAVE.cz_jl[i].money == 880 || TD_static.static_GAMEDATASAVE.cz_jl[i].money == 960)
            {
                return true;
            }
        }
        return false;
    }
    void denglu()
    {
        print("登录" + TD_static.IS_denglu);
        TD_static.Qui_sdk.onLogin();
    }

    /// <summary>
    /// Stays false until re2 receives exactly "1". A game_pay call made before that reply arrives
    /// takes the web route.
    /// </summary>
    bool re_pla_tanyu;
    IEnumerator re2()
    {//发送网络请求
        string h5_uri = "http://www.td-server.example/KHD/RE/";
        WWWForm wf = new WWWForm();//单行数据 post
        // The request posts fixed RE and QDID values. Only an error-free body of exactly "1"
        // changes the flag.
        wf.AddField("RE", 2);
        wf.AddField("QDID", 111);
        WWW www = new WWW(h5_uri, wf);//下载器
        yield return www;//下载
        if (www.error == null&&www.text == "1")
        {
            re_pla_tanyu = true;
        }
    }
}
