/*
 * Runs the title screen. At start it fetches a remote settings XML into static state and
 * PlayerPrefs, begins loading scene 1 with activation held back, asks the server for the cloud
 * save time, starts the notice and data loaders, and applies stored privacy consent. Each frame,
 * load_1 drives the progress bar and start button, and every 20 frames the mobile login label and
 * start text are refreshed. Entering the game sets TD_static.gameid and then releases scene
 * activation. Legacy, rebound and restored saves are all kept in PlayerPrefs under the account uid
 * key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using quicksdk;
using UnityEngine.SceneManagement;
using System.Text;
using MySql.Data.MySqlClient;

using System.Security.Cryptography;
using System;
using System.Xml;
using System.Globalization;

public class landing : MonoBehaviour
{
    public EventHandle eventh;
    public TaData_xml taxml;
    public load_DiyMap_JnZh DMxml;

    public GameObject SDK_START;
    public Text test;  //测试
    public Text test2;
    public Text denglu_text;
    public Text loading_text; //读条数字
    public Text start_game_text;       //读条进度

    public Image load_image; //读条
    public Button gamestart; //开始游戏

    public Text SBM; //读设备

    public Text save_time;

    public Button huifu_save; //下载存档按钮

    public Button out_button;
    public Button denglu_button;

    public Toggle siyinbaohu;
    public GameObject siyin_win;
    public GameObject siyinbaohu_sansuo;

    public InputField save_xianshi;

    public Gonggaoban gg;

    public string banben;
    public int banben_shu;
    public Text banben_text;

    /// <summary>
    /// Cleared while a cloud save download runs; load_1 keeps the start button disabled until it is
    /// true again.
    /// </summary>
    public bool is_www_save = true;

    static bool is_showLoginNotice;


    public GameObject exit_win;

    /// <summary>
    /// Set by load_start; load_1 reads its progress every frame, and button_go_game sets
    /// allowSceneActivation to enter scene 1.
    /// </summary>
    private AsyncOperation async;

    public Text text_jcdcl;
    public GameObject win_jcdcl;

    static Dictionary<string, int> bj;

    /// <summary>
    /// Uid already shown the rebinding window, so jiucundang, which runs every 20 frames, opens it
    /// once per account instead of on every refresh.
    /// </summary>
    string jcdcl_uid; //已问过旧存档转绑的账号

    void Awake()
    {

    }

    void Start()
    {

        load_www();
        // StartCoroutine runs load_start up to its first yield at once, so async is assigned
        // before the first Update calls load_1.
        StartCoroutine(load_start());
        // Reset here so that gameid is set only by the entry path chosen in button_go_game.
        TD_static.static_GAMEDATASAVE = new GAMEDATASAVE();
        TD_static.gameid = "";

        // Only sends a request if the player is already logged in at this point; otherwise
        // save_time keeps its existing text.
        get_save_time();

        SBM.text = "设备:" + SystemInfo.deviceUniqueIdentifier;

        TD_static.game_banben = banben;
        TD_static.game_bb = banben_shu;
        banben_text.text = "游戏版本:" + TD_static.game_banben + "." + TD_static.game_bb;

        //公告
        StartCoroutine(gg.gg());

        TD_static.Static_duoguai = false;
        // Emptied so entries from any earlier run of this scene do not carry over before the XML
        // loaders start.
        if(TD_static.KEJICHI.Count>0)
        {
            TD_static.KEJICHI.Clear();
        }
        StartCoroutine( taxml.TaXml_load());
        StartCoroutine(taxml.ZuheXml_load());
        StartCoroutine(DMxml.DiyMap_ZhJn_load());


        siyin_text();
        issiyin();
        // Runs after issiyin, so the SDK is initialised only when consent is on and the static
        // IS_ini flag is not set.
        Button_Init();

    }




    void Update()
    {
        
        // The login state is polled every 20th frame instead of every frame, which limits the
        // get_uid calls made in this block.
        if(Time.frameCount%20==0)
        {
            switch (Application.platform)
            {
                case RuntimePlatform.IPhonePlayer:
                case RuntimePlatform.Android:
                    if (TD_static.IS_denglu)
                    {
                        // Uids longer than 13 characters are cut for the label; a 20-character uid
                        // shows its first 13 characters followed by "...".
                        if (TD_static.Qui_sdk.get_uid().Length > 13)
                        {
                            string ss = TD_static.Qui_sdk.get_uid();
                            denglu_text.text = ss.Substring(0, 13) + "...";
                        }
                        else
                        {
                            denglu_text.text = TD_static.Qui_sdk.get_uid();
                        }
                        {
                            ColorBlock cb = denglu_button.colors;
                            cb.normalColor = new Color(0, 0.72f, 0.9f, 1);
                            denglu_button.colors = cb;
                        }
                        
                        start_game_text.text = "... 进入游戏(" + TD_static.Qui_sdk.get_uid() + ") ...";
                        // Checked on every refresh while logged in; jcdcl_uid keeps the window
                        // from reopening for the same account.
                        jiucundang();
                    }
                    else
                    {
                        denglu_text.text = "未登陆";
                        
                        {
                            ColorBlock cb = denglu_button.colors;
                            cb.normalColor = Color.red;
                            denglu_button.colors = cb;
                        }
                        
                        // "shangci" holds the uid of the last save entered, written by
                        // button_go_game; without it there is no offline save to continue.
                        if (!PlayerPrefs.HasKey("shangci"))
                        {
                            start_game_text.text = "请登陆账号新建存档后，进入游戏";

                        }
                        else
                        {
                            start_game_text.text = " ... 继续上次游戏存档(单机版" + PlayerPrefs.GetString("shangci") + ") ...";
                        }
                    }
                    break;
                default:
                    start_game_text.text = "进入游戏";
                    break;
            }
        }


        // Called every frame so the bar and the start button follow both the load progress and the
        // consent/restore state.
        load_1();



        ex();
    }

    public void Test_button()
    {

    }
    void ex()
    {
        // On Android the back key uses the channel's own exit dialog when it has one, and
        // otherwise shows exit_win.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            if (QuickSDK.getInstance().isChannelHasExitDialog())
            {
                QuickSDK.getInstance().exit();

            }
            else
            {
                exit_win.SetActive(true);
            }
        }

    }
    public void tui()
    {
        Application.Quit();
    }

    public void SDKSTART_BUTTON()
    {
        Application.Quit();
    }

    public void Button_Init()
    {
        if (siyinbaohu.isOn)
        {
            if (!TD_static.IS_ini)
            {
                QuickSDK.getInstance().Init();
                eventh.ini();
            }
        }
    }

    /// <summary>
    /// Both branches call onLogin, so the button opens login whether or not a user is already
    /// logged in.
    /// </summary>
    public void button_denglu()
    {
        if (!TD_static.IS_denglu)
        {
            TD_static.Qui_sdk.onLogin();
        }
        else
        {
            TD_static.Qui_sdk.onLogin();
        }
    }

    public void button_out_denglu()
    {
        TD_static.Qui_sdk.onLogout();
    }

    public void button_test()
    {
        int zhi;
        try
        {
            // Text that is not a number falls back to 0; the value is then cast straight to
            // FuncType for the support query.
            zhi = int.Parse(save_xianshi.text);
        }
        catch
        {
            zhi = 0;
        }
        bool b = QuickSDK.getInstance().isFunctionSupported((FuncType)zhi);
        test.text = "1:" + zhi+"/"+b;



        eventh.onSmrz();
    }

    public void button_go_game()
    {

        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
            case RuntimePlatform.Android:

                // When qdh returns true, mobile behaves like other platforms and uses the shared
                // "GAMEDATASAVE" id instead of the account uid.
                if (!TD_static.qdh())
                {
                    if (TD_static.IS_denglu)
                    {
                        // Records this uid as the last save, so a later offline launch can
                        // continue it through the "shangci" branch.
                        PlayerPrefs.SetString("shangci", TD_static.Qui_sdk.get_uid());
                        TD_static.gameid = TD_static.Qui_sdk.get_uid();
                        async.allowSceneActivation = true;

                    }
                    else
                    {
                        // With no login and no earlier save there is nothing to load, so the login
                        // flow opens instead of entering the game.
                        if (!PlayerPrefs.HasKey("shangci"))
                        {
                            button_denglu();
                        }
                        else
                        {
                            TD_static.gameid = PlayerPrefs.GetString("shangci");
                            async.allowSceneActivation = true;
                        }
                    }
                }
                else
                {
                    TD_static.gameid = "GAMEDATASAVE";
                    async.allowSceneActivation = true;
                }
                break;
            default:

                TD_static.gameid = "GAMEDATASAVE";
                async.allowSceneActivation = true;

                break;
        }

    }
    

    public void load_www()
    {
        StartCoroutine(wwwxml());
    }



    IEnumerator wwwxml()
    {

        WWW www = new WWW("http://www.game-host.example/KHD/gamedata.xml");

        yield return www;


        

        // On error a new request starts immediately through load_www, and this repeats with no
        // limit until a download succeeds.
        if (www.error == null)
        {
            
            ReadXMLMono(www);
            

        }
        else
        {
            Debug.Log("错误");
            loading_text.text = "";
            load_www();
        }
    }
    private void ReadXMLMono(WWW getDate)
    {
        
        XmlDocument xd = new XmlDocument();
        // A null resolver stops LoadXml from fetching any external DTD or entity that the document
        // references.
        xd.XmlResolver = null;
        string load = Encoding.UTF8.GetString(getDate.bytes, 0, getDate.bytes.Length);
        // Removes a leading BOM together with the exact UTF-8 declaration, because LoadXml rejects
        // text that starts with a BOM.
        xd.LoadXml(load.Replace("\uFEFF<?xml version=\"1.0\" encoding=\"UTF-8\"?>", ""));
        XmlNodeList nodelist = null;
        try
        {
            nodelist = SelectNodeFromXmlDocument(xd, "game").ChildNodes;
        }
        catch
        {

        }
        foreach (XmlNode akun in nodelist)
        {
            if (akun.Name == "data")
            {

                foreach (XmlNode username in akun.ChildNodes)
                {
                    
                    switch (username.Name)
                    {
                        // int.Parse throws on non-numeric text, which ends the whole loop and
                        // leaves the later entries unapplied.
                        case "guanggao_jin":
                            if (!string.IsNullOrEmpty(username.InnerText))
                            {
                                int k = int.Parse(username.InnerText);
                                TD_static.GG_J = k;
                                // The static value always takes the parsed number, but PlayerPrefs
                                // is written only when it is positive, so 0 keeps the stored
                                // value.
                                if (k>0)
                                {
                                    PlayerPrefs.SetInt("GG_J", k);
                                }
                                
                            }
                            break;
                        case "guanggao_yin":
                            if (!string.IsNullOrEmpty(username.InnerText))
                            {
                                int k = int.Parse(username.InnerText);
                                TD_static.GG_Y = k;
                                if (k > 0)
                                {
                                    PlayerPrefs.SetInt("GG_Y", k);
                                }
                            }
                            break;
                        case "tanyu_pay":
                            if (!string.IsNullOrEmpty(username.InnerText))
                            {
                                int k = int.Parse(username.InnerText);
                                PlayerPrefs.SetInt("tanyu_pay", k);
                            }
                            break;
                        case "day_jiangli":
                            if (!string.IsNullOrEmpty(username.InnerText))
                            {
                                int k = int.Parse(username.InnerText);
                                TD_static.Day_J = k;
                                if(k>0)
                                {
                                    PlayerPrefs.SetInt("day_jin", k);
                                }
                                
                                
                            }
                            break;
                        case "hp":
                            if (!string.IsNullOrEmpty(username.InnerText))
                            {
                                // Parsed with the invariant culture so that "1.5" reads the same
                                // on devices whose locale uses a comma as the decimal mark.
                                float k = float.Parse(username.InnerText, CultureInfo.InvariantCulture);
                                PlayerPrefs.SetFloat("WEB_HP", k);
                            }
                            break;

                        case "jia":
                            if (!string.IsNullOrEmpty(username.InnerText))
                            {
                                float k = float.Parse(username.InnerText, CultureInfo.InvariantCulture);
                                PlayerPrefs.SetFloat("WEB_JIA", k);

                            }
                            break;

                        case "JQLJ":
                            if (!string.IsNullOrEmpty(username.InnerText))
                            {
                                int k = int.Parse(username.InnerText);
                                PlayerPrefs.SetInt("JQLJ", k);
                            }
                            break;
                        case "JQLJ_url":
                            if (!string.IsNullOrEmpty(username.InnerText))
                            {
                                string k = username.InnerText;
                                PlayerPrefs.SetString("JQLJ_url", k);

                            }
                            break;


                        case "FCM":
                            if (!string.IsNullOrEmpty(username.InnerText))
                            {
                                int k = int.Parse(username.InnerText);
                                PlayerPrefs.SetInt("FCM", k);// 1:防沉迷模式
                            }
                            break;

                    }
                }

                
            }

        }
    }
    //这边专门用来处理XML的Node  
    public XmlNode SelectNodeFromXmlDocument(XmlDocument XmlDoc, string NodeName)
    {

        // The name is used as an XPath relative to the document, so "game" matches only a root
        // element of that name.
        return XmlDoc.SelectSingleNode(NodeName);
    }




    IEnumerator load_start()
    {
        async = SceneManager.LoadSceneAsync(1);
        async.allowSceneActivation = false;
        yield return async;
    }



    void load_1()
    {
        // Below 0.9 the bar shows the raw progress. At the 0.9 plateau, where the held scene is
        // ready, the bar shows full.
        if(async.progress < 0.9f)
        {
            load_image.fillAmount = async.progress;
            gamestart.interactable = false;
        }
        else
        {
            load_image.fillAmount = 1;
            // Start is allowed only when no cloud restore is running and the consent toggle is on.
            if (is_www_save && siyinbaohu.isOn)
            {
                gamestart.interactable = true;
            }
            else
            {
                gamestart.interactable = false;
            }
        }
    }



    public void get_save_time()
    {
        if(TD_static.IS_denglu)
        {
            string url = "http://www.game-host.example/KHD/gamesave.php";

            WWWForm wf = new WWWForm();
            wf.AddField("uid", TD_static.Qui_sdk.get_uid());
            // "lei" selects the server operation: 1 asks for the save time here, 2 downloads in
            // button_huifu, and 3 uploads in wangluo_save.
            wf.AddField("lei", 1);
        
            StartCoroutine(www_save_time(url, wf));    
        }
   
    }

    IEnumerator www_save_time(string u, WWWForm f)
    {
        WWW www = new WWW(u, f);
        yield return www;
        if(www.error==null)
        {
            // The server replies with the literal text "null" when the account has no cloud save,
            // so the restore button stays disabled.
            if (www.text!="null")
            {
                save_time.text = www.text;
                huifu_save.interactable = true;
            }
            else
            {
                save_time.text = "暂无存档";
                huifu_save.interactable = false;
            }
        }
        else
        {
            save_time.text = "读取网络错误";
            huifu_save.interactable = false;
        }
    }

    //恢复
    public void button_huifu()
    {
        if(TD_static.IS_denglu)
        {
            string url = "http://www.game-host.example/KHD/gamesave.php";

            WWWForm wf = new WWWForm();
            wf.AddField("uid", TD_static.Qui_sdk.get_uid());
            wf.AddField("lei", 2);

            StartCoroutine(www_huifu(url, wf));
        }
    }
    IEnumerator www_huifu(string u, WWWForm f)
    {
        loading_text.text = "正在加载网络存档...请稍等...";
        // Blocks the start button through load_1 until the download finishes, so the game cannot
        // start on a half-replaced save.
        is_www_save = false;

        WWW www = new WWW(u, f);
        yield return www;
        if (www.error == null)
        {
            if (www.text != "null")
            {
                GAMEDATASAVE gamesave = (GAMEDATASAVE)IOHelper.yz_save(www.text, typeof(GAMEDATASAVE));
                // The downloaded save is accepted only if its user_id equals the logged-in uid;
                // otherwise the local save is left untouched.
                if (gamesave.user_id == TD_static.Qui_sdk.get_uid())
                {
                    PlayerPrefs.SetString(TD_static.Qui_sdk.get_uid(), www.text);

                    //读取回合存档统统删除
                    PlayerPrefs.DeleteKey(TD_static.Qui_sdk.get_uid() + "zhandou_save");

                    loading_text.text = "网络存档已覆盖!!";
                }
                else
                {
                    loading_text.text = "网络存档异常!!";
                }
            }
            else
            {
                loading_text.text = "暂无网络存档!!";
            }
        }
        else
        {
            loading_text.text = "网络存档下载失败!!";
        }


        // Reset on every outcome, including errors, so the start button becomes available again.
        is_www_save = true;

    }


    //旧存档转绑
    void jiucundang()
    {
        // Only a save still under the legacy "GAMEDATASAVE" key triggers the prompt, and only for
        // a uid not yet asked.
        if(PlayerPrefs.HasKey("GAMEDATASAVE") && jcdcl_uid != TD_static.Qui_sdk.get_uid())
        {
            jcdcl_uid = TD_static.Qui_sdk.get_uid();
            text_jcdcl.text = "旧版本存档升级:是否将改存档,绑定账号ID[" + TD_static.Qui_sdk.get_uid() + "]?.绑定后即可将存档保存至网络.";
            win_jcdcl.SetActive(true);
        }

    }
    public void button_jcdcl()
    {
        if (PlayerPrefs.HasKey("GAMEDATASAVE") && TD_static.IS_denglu)
        {
            // A copy is kept under "JIU_CUNDANG", the save moves to the uid key, and the legacy
            // key is removed, so jiucundang stops prompting.
            PlayerPrefs.SetString("JIU_CUNDANG", PlayerPrefs.GetString("GAMEDATASAVE"));
            PlayerPrefs.SetString(TD_static.Qui_sdk.get_uid(), PlayerPrefs.GetString("GAMEDATASAVE"));
            PlayerPrefs.DeleteKey("GAMEDATASAVE");

            if(TD_static.IS_denglu)
            {
                string url = "http://www.game-host.example/KHD/onebiaojicz.php";

                WWWForm wf = new WWWForm();
                wf.AddField("uid", TD_static.Qui_sdk.get_uid());
                wf.AddField("sbm", SystemInfo.deviceUniqueIdentifier);
                StartCoroutine(www_biaoji_cz(url, wf));
            }
        }
    }
    IEnumerator www_biaoji_cz(string u, WWWForm f)
    {
        WWW www = new WWW(u, f);
        yield return www;

        if (www.error == null)
        {
            // The rest of the rebinding runs only when the server replies exactly "OK"; the save
            // has already been moved locally in button_jcdcl.
            if(www.text=="OK")
            {
                string json = PlayerPrefs.GetString(TD_static.Qui_sdk.get_uid());

               // The moved save is deserialised, stamped with the current uid so wangluo_save's
               // ownership check passes, stored again, and uploaded.
               GAMEDATASAVE gamesave = (GAMEDATASAVE)IOHelper.yz_save(json, typeof(GAMEDATASAVE));
                //修改网站ID

                gamesave.user_id = TD_static.Qui_sdk.get_uid();
                //保存到本地存档
                IOHelper.SetData(TD_static.Qui_sdk.get_uid(), gamesave);

                //上传网站存档

                wangluo_save(gamesave);

                loading_text.text = "存档升级成功！并且保存至网络!";
                
            }
            else
            {
                loading_text.text = "服务器处理错误!" + www.text;
            }
        }
        else
        {
            loading_text.text = "请保持网络通畅环境！" + www.text;
        }
    }


    //计算解锁科技数
    int sj_keji(GAMEDATASAVE gameseva)
    {
        // Sums nowji over every kejishu entry; levels 2, 0 and 3 give 5, and an empty list gives
        // 0.
        int sj = 0;

        for (int i = 0; i < gameseva.kejishu.Count; i++)
        {
            sj = sj + gameseva.kejishu[i].nowji;
        }
        return sj;

    }
    //网络保存
    public void wangluo_save(GAMEDATASAVE gamesave)
    {

        //error 防止网络保存
        bool is_error = false;
        Text ss;
        ss = loading_text;

        // Starts as "ERROR."; failed checks overwrite or append to it, and on success
        // www_wangluo_save replaces it.
        ss.text = "ERROR.";

        // Rejects the upload if gamebi exceeds zj_jinbi by more than 5000, if keyanbi exceeds
        // zj_yinbi, or if gongji_dqzb is 1. With zj_jinbi 10000, gamebi 15000 passes and 15001
        // fails.
        if (gamesave.gamebi > gamesave.zj_jinbi+5000 || gamesave.keyanbi > gamesave.zj_yinbi
            || PlayerPrefs.GetInt("gongji_dqzb") == 1)
        {
            ss.text = "数据异常.";
            
            is_error = true;
        }

        if(!TD_static.IS_denglu)
        {
            ss.text +="未登录.";
            is_error = true;
        }
        else
        {
            // The save must belong to the logged-in account; a mismatched user_id blocks the
            // upload.
            if(gamesave.user_id!=TD_static.Qui_sdk.get_uid())
            {
                ss.text += "存档保存出现错误";
                is_error = true;
            }
        }
        
        

        if(!is_error)
        {
            

            //存档文件日志

            string url = "http://www.game-host.example/KHD/gamesave.php";

            WWWForm wf = new WWWForm();
            wf.AddField("uid", TD_static.Qui_sdk.get_uid());
            wf.AddField("sbm", SystemInfo.deviceUniqueIdentifier);
            // Sends the string already stored under the uid key, not a fresh serialisation of
            // gamesave, so that key must hold the current save.
            wf.AddField("save", PlayerPrefs.GetString(TD_static.Qui_sdk.get_uid()));
            wf.AddField("keji", sj_keji(gamesave));
            wf.AddField("lei", 3);
            wf.AddField("data", "|充金:"+gamesave.tj_cz()+"|金:"+gamesave.gamebi+"|银:"+gamesave.keyanbi+"|战绩金:"+gamesave.zj_jinbi+"|战绩银:"+gamesave.zj_yinbi);
            wf.AddField("banben", TD_static.game_bb);
            StartCoroutine(www_wangluo_save(url, wf));

        }

    }

    IEnumerator www_wangluo_save(string u,WWWForm f)
    {

        Text text = loading_text;
        text.text = "正在网络保存...";
        WWW www = new WWW(u, f);
        yield return www;

        if(www.error==null)
        {
            // Only the exact reply "save_ok" counts as success; any other reply is shown after
            // "e:".
            if (www.text=="save_ok")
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


    public void pingtai()
    {
    }
    
    
    public void www_siyin()
    {
        siyin_win.SetActive(true);
    }

    public void siyin_text()
    {
        if(siyinbaohu.isOn)
        {
            loading_text.text = "";
            siyinbaohu_sansuo.SetActive(false);
        }
        else
        {
            loading_text.text = "请阅读《用户协议》和《隐私政策》同意并勾选, 后进入游戏.";
            siyinbaohu_sansuo.SetActive(true);
        }
            
    }
    public void issiyin()
    {
        // Consent is recorded only by the presence of "siyin_s_2"; its value is never read.
        if (PlayerPrefs.HasKey("siyin_s_2"))
        {
            siyinbaohu.isOn = true;
            siyin_win.SetActive(false);
        }
        else
        {
            siyinbaohu.isOn = false;

            siyin_win.SetActive(true);
        }
            
    }
    /// <summary>
    /// Stores the toggle state so that issiyin restores it on the next start.
    /// </summary>
    public void setsiyin()
    {
        if (siyinbaohu.isOn)
        {
            PlayerPrefs.SetInt("siyin_s_2", 1);
        }
        else
        {
            PlayerPrefs.DeleteKey("siyin_s_2");
        }
            
    }




    public void TestWWW()
    {
        Application.OpenURL("https://z8.publisher-host.example/base/tyhd.html");
    }
}
