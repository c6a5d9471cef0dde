/*
 * Tracks a level's three task goals and its monster-cap loss rule, shows the end-of-run screen,
 * computes a reward, saves progress and then loads scene 1. Other code reports progress through
 * tijiaorenwu and shibai_jiancha, and both can lead to game_cheng_bai, which pauses play and shows
 * the end screen. From there the player can either continue (button_xunhuan) or open the
 * settlement (button_zhanli), which computes jiangli. hy_sb_click may add a bonus in hy_jl, and
 * button_huojiang then applies both, writes the save and calls Return_home. A repeat-play counter
 * kept in PlayerPrefs lowers the reward for repeated short runs on one map.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Game_Victory : MonoBehaviour
{
    //胜利条件
    private int shibai_;//失败人数
    /// <summary>
    /// Stored in encoded form: the setter keeps value*6+5 and the getter reverses it with integer
    /// division. For example, setting 40 stores 245, and reading gives (245-5)/6 = 40. Before any
    /// assignment, shibai_ is 0, and (0-5)/6 truncates to 0.
    /// </summary>
    [SerializeField]
    public int shibai
    {
        get { return (shibai_ - 5) / 6; }
        set { shibai_ = (value * 6) + 5; }
    }                                       //失败人数
    /// <summary>
    /// Each entry carries a task type (RenWu), a wave target (Bo), a done flag and a description.
    /// renwuK_shezhi and tijiaorenwu index entries 0 to 2 directly, so the list needs at least
    /// three entries.
    /// </summary>
    [SerializeField]
    public List<Victory> renwu = new List<Victory>();

    //任务看板
    private bool renwuK_open = false;                                         //任务悬挂
    /// <summary>
    /// Set by button_xunhuan. Once true, finishing all three tasks no longer ends the run in
    /// tijiaorenwu.
    /// </summary>
    public bool xunhuan_open = false;                                         //循环判定
    [SerializeField]
    private Animation renwuK;                                                 //任务悬挂
    [SerializeField]
    private Text renwu_text;                                                  //任务文字
    [SerializeField]
    private Text renwu1;                                                      //任务1文字
    [SerializeField]
    private GameObject renwu1_x;                                              //任务1完成
    [SerializeField]
    private Text renwu2;                                                      //任务2文字
    [SerializeField]
    private GameObject renwu2_x;                                              //任务2完成
    [SerializeField]
    private Text renwu3;                                                      //任务3文字
    [SerializeField]
    private GameObject renwu3_x;                                              //任务3完成
    [SerializeField]
    private Text shibai_tiaojian;                                              //任务失败条件
    [SerializeField]
    private Animation wancheng_text;                                           //任务完成提示
    /// <summary>
    /// Toggles the board between its "open" and "close" clips. renwuK_open records which clip
    /// played last.
    /// </summary>
    public void button_renwuK()
    {
        if (renwuK_open) { renwuK_open = false; renwuK.Play("close"); }
        else { renwuK_open = true; renwuK.Play("open"); }
        GameData.gamedata.gamesource.playsource(8);
    }
    public void renwuK_shezhi()
    {
        string nanshu = string.Empty;
        // nandu values other than 0, 1 and 2 leave the difficulty label empty.
        switch (GameData.gamedata.gamechuguai.nandu)
        {
            case 0: nanshu = "(简单 *75%)"; break;
            case 1: nanshu = "(普通 *100%)"; break;
            case 2: nanshu = "(困难 *150%)"; break;
        }

        renwu_text.text = "任务：" + nanshu;//任务文字
        renwu1.text = renwu[0].RenWu_miaoshu;
        renwu2.text = renwu[1].RenWu_miaoshu;
        renwu3.text = renwu[2].RenWu_miaoshu;
        shibai_tiaojian.text = "控制场内怪物数量,不能超出怪物容纳上限.";
    }//任务看板设置
    /// <summary>
    /// rw is a task type, not a list index. Types 1 and 2 complete only when the reported wave
    /// equals Bo exactly. Type 3 completes once the wave reaches Bo or more. For example, with
    /// Bo=20 and bo=25, a type 3 task completes but a type 1 task does not. Already finished tasks
    /// are skipped, so each one completes only once.
    /// </summary>
    public void tijiaorenwu(int rw, int bo)
    {
        for (int i = 0; i < renwu.Count; i++)
            if (renwu[i].RenWu == rw)
                if (!renwu[i].IS_wancheng)
                {
                    switch (rw)
                    {
                        // renwuwancheng receives the list index i, not the type rw.
                        case 1: if (renwu[i].Bo == bo) { renwuwancheng(i); } break;//需要完成怪物波数
                        case 2: if (renwu[i].Bo == bo) { renwuwancheng(i); } break;//需要完成boss波数
                        case 3: if (renwu[i].Bo <= bo) { renwuwancheng(i); } break;//需要存活波数
                    }
                }
        // This check runs after every report, even when no task matched.
        if (renwu[0].IS_wancheng && renwu[1].IS_wancheng && renwu[2].IS_wancheng && !xunhuan_open)
        { game_cheng_bai(); }
    }//任务提交
    /// <summary>
    /// rw here is a list index 0 to 2. The board is forced open, with its flag set, so the next
    /// button_renwuK press closes it. The same "任务1" clip plays for every index.
    /// </summary>
    public void renwuwancheng(int rw)
    {
        renwu[rw].IS_wancheng = true;
        GameData.gamedata.ui_top.top_tishi("完成任务" + (rw + 1), Color.green);
        if (!renwuK_open) { renwuK_open = true; renwuK.Play("open"); }
        GameData.gamedata.gamesource.playsource(5, 1, 3);
        switch (rw)
        {
            case 0: renwu1.color = Color.yellow; renwu1_x.SetActive(true); wancheng_text.Play("任务1"); break;
            case 1: renwu2.color = Color.yellow; renwu2_x.SetActive(true); wancheng_text.Play("任务1"); break;
            case 2: renwu3.color = Color.yellow; renwu3_x.SetActive(true); wancheng_text.Play("任务1"); break;
        }

    }//任务完成
    public void shibai_jiancha(int nowguai)
    {
        // The end screen appears when the count reaches the cap, not only when it passes it. With
        // shibai=40, a count of 40 already ends the run.
        if (nowguai >= shibai) { game_cheng_bai(); }
    }//失败检查
    [SerializeField]
    private GameObject wanjieK;                                 //完结幕布
    [SerializeField]
    private GameObject wanjieK_text_wancheng;                  //完结文字
    [SerializeField]
    private GameObject wanjieK_text_shibai;                    //失败文字
    [SerializeField]
    private GameObject wanjieK_text_youxijiesu;                //游戏结束
    [SerializeField]
    private Text wanjieK_text_zhanji;                           //怪物击杀数量
    [SerializeField]
    private Text wanjieK_text_shibai_yuanyin;                   //失败原因文字
    [SerializeField]
    private Text wanjieK_text_wancheng_renwu;                   //完成任务
    [SerializeField]
    private Text wanjieK_text_wancheng_1;                       //完成任务1
    [SerializeField]
    private Text wanjieK_text_wancheng_2;                       //完成任务2
    [SerializeField]
    private Text wanjieK_text_wancheng_3;                       //完成任务3
    [SerializeField]
    private Text wanjieK_text_wancheng_4;                       //完成任务4（扩展任务）
    [SerializeField]
    private Button wanjieK_Button_jixu;                         //完结循环按钮
    [SerializeField]
    private Button wanjieK_Button_zhanli;                       //完结战力结算按钮
    [SerializeField]
    private GameObject wanjieK_tishi;                           //完结提示文字父层
    /// <summary>
    /// Set by button_zhanli, then possibly doubled and increased by hy_jl in button_huojiang.
    /// hy_sb_click also bases hy_jl on it.
    /// </summary>
    private float jiangli;                                        //奖励显示判定
    private void game_cheng_bai()
    {
        bool tuichu = false;
        bool ImTooNew = false;
        int radiomaster = 0;
        // The loss flag is read from GameData.gamedata.nowGuai, not from the count passed to
        // shibai_jiancha.
        if (GameData.gamedata.nowGuai >= shibai) { ImTooNew = true; }
        for (int i = 0; i < renwu.Count; i++)
            if (renwu[i].IS_wancheng)
            {
                tuichu = true;
                radiomaster++;
            }
        wanjieK.SetActive(true);
        wanjieK_text_zhanji.text = "你坚持了（" + GameData.gamedata.gamechuguai.now_bo + "）波 怪物，" + "共击败（" + GameData.gamedata.dieGuai + "）怪物。";
        // Three outcomes: tasks done and cap not reached shows the completion text; tasks done and
        // cap reached shows the game-over text; no task done and cap reached shows the failure
        // text. No task done and cap not reached enables none of them.
        if (tuichu && !ImTooNew) { wanjieK_text_wancheng.SetActive(true); }
        else if (tuichu && ImTooNew) { wanjieK_text_youxijiesu.SetActive(true); }
        else if (!tuichu && ImTooNew) { wanjieK_text_shibai.SetActive(true); }
        // The first branch gives the plain cap message. The second covers a cap loss after some
        // tasks were done and includes radiomaster, the count of finished tasks.
        if (!tuichu && ImTooNew) { wanjieK_text_shibai_yuanyin.gameObject.SetActive(true); wanjieK_text_shibai_yuanyin.text = "失败原因：地场上怪物超过" + shibai + "只，游戏结束。"; }
        else if (ImTooNew) { wanjieK_text_shibai_yuanyin.gameObject.SetActive(true); wanjieK_text_shibai_yuanyin.text = "你虽然完成任务(" + radiomaster + "个)，但是地场上怪物超过" + shibai + "只，游戏结束。"; }
        for (int i = 0; i < renwu.Count; i++)
        {
            if (renwu[i].IS_wancheng)
            {
                wanjieK_text_wancheng_renwu.gameObject.SetActive(true);
                switch (i)
                {
                    case 0: wanjieK_text_wancheng_1.gameObject.SetActive(true); wanjieK_text_wancheng_1.text = renwu[i].RenWu_miaoshu; break;
                    case 1: wanjieK_text_wancheng_2.gameObject.SetActive(true); wanjieK_text_wancheng_2.text = renwu[i].RenWu_miaoshu; break;
                    case 2: wanjieK_text_wancheng_3.gameObject.SetActive(true); wanjieK_text_wancheng_3.text = renwu[i].RenWu_miaoshu; break;
                }
            }
        }//任务完成度文字
        // 扩展任务
        if (GameData.gamedata.gamechuguai.nandu == 2 && GameData.gamedata.gamechuguai.now_bo >= 666)
        {
            // The extra line needs difficulty 2 and at least 666 waves. button_zhanli counts it as
            // one more finished task.
            wanjieK_text_wancheng_4.gameObject.SetActive(true);
        }
        //扩展任务

        if (ImTooNew == false) { wanjieK_Button_jixu.gameObject.SetActive(true); }
        // The continue button was enabled above only when the cap was not reached, so a cap loss
        // can only go to settlement.
        GameData.gamedata.Game_stop = true;
        UI_BIANSU uibiansu = biansu.GetComponent<UI_BIANSU>();
        // UI_BIANSU.SU is static. It is set to 4 before biansu() runs on the speed button's
        // component, and button_xunhuan later sets it back to 0.
        UI_BIANSU.SU = 4;
        uibiansu.biansu();
        GameData.gamedata.gamectrl.UI_DIREN.gameObject.SetActive(false);
        GameData.gamedata.gamectrl.UI_JIANZAO.gameObject.SetActive(false);
        GameData.gamedata.gamectrl.UI_SHENGJI.gameObject.SetActive(false);
        biansu.interactable = false;
        tiqianchuguai.interactable = false;
        // Clip 7 plays after a cap loss, and clip 9 plays otherwise.
        if (ImTooNew) { GameData.gamedata.gamesource.playsource(7, 1, 5); }
        else GameData.gamedata.gamesource.playsource(9, 1, 5);
    }//失败和完成检查

    /// <summary>
    /// Resumes play after an end screen reached without a cap loss. xunhuan_open stops a later task
    /// report from ending the run again.
    /// </summary>
    public void button_xunhuan() //除了战力结算的，都是循环按钮
    {
        GameData.gamedata.gamesource.playsource(8);
        wanjieK.SetActive(false);
        // Only the completion text and the continue button are switched off. Other end-screen
        // texts enabled earlier stay active under the hidden parent and reappear if the end screen
        // opens again.
        wanjieK_text_wancheng.SetActive(false);
        wanjieK_Button_jixu.gameObject.SetActive(false);
        xunhuan_open = true;
        GameData.gamedata.Game_stop = false;
        UI_BIANSU uibiansu = biansu.GetComponent<UI_BIANSU>();
        UI_BIANSU.SU = 0;
        uibiansu.biansu();
        biansu.interactable = true;
        tiqianchuguai.interactable = true;
        GameData.gamedata.ui_top.button_wujin.gameObject.SetActive(true);
    }//继续



    //结算看板
    [SerializeField]
    private GameObject jiesuanK;                                 //结算幕布
    [SerializeField]
    private Text jiesuanK_text_renwu;                            //任务奖励文字
    [SerializeField]
    private Text jiesuanK_text_dieguai;                          //杀怪奖励文字
    [SerializeField]
    private Text jiesuanK_text_jiangli;                          //获得黄金文字
    [SerializeField]
    private GameObject jiesuanK_tishi;
    public void button_zhanli()
    {
        // Resets any speed change left by the pause so that the settlement animations and the
        // coroutine run at normal time.
        Time.timeScale = 1;
        GameData.gamedata.gamesource.playsource(8);
        int renwu_jiangli_ = 0;
        wanjieK.SetActive(false);
        jiesuanK.SetActive(true);
        for (int i = 0; i < renwu.Count; i++)
        {
            if (renwu[i].IS_wancheng)
            {
                renwu_jiangli_++;
            }
        }
        if (GameData.gamedata.gamechuguai.nandu == 2 && GameData.gamedata.gamechuguai.now_bo >= 666)
        {
            renwu_jiangli_++;
        }//扩展任务
        jiesuanK_text_renwu.text = "完成任务(" + renwu_jiangli_ + ")";
        string kousha = "击败怪物" + GameData.gamedata.dieGuai + "";
        jiesuanK_text_dieguai.text = kousha;
        // The map factor is map*0.18, capped at 2.5. For example, map 5 gives 0.9, and map 14
        // gives 2.52, which is capped to 2.5.
        float map_tz = GameData.gamedata.map * 0.18f;
        if (map_tz > 2.5f) { map_tz = 2.5f; }
        // nd is added to nandu, so the difficulty multiplier becomes 1.2, 1.6 and 2.0 for
        // difficulties 0, 1 and 2.
        float nd = 0;
        if (GameData.gamedata.gamechuguai.nandu == 0) { nd = 1.2f; }
        else if (GameData.gamedata.gamechuguai.nandu == 1) { nd = 0.6f; }
        // Worked example: with 3 tasks, 1000 kills, map 5 and difficulty 1, the reward is 3*500 +
        // 0.2*1000*0.9*1.6 = 1500 + 288 = 1788.
        jiangli = renwu_jiangli_ * 500 + 0.2f * GameData.gamedata.dieGuai * map_tz * (GameData.gamedata.gamechuguai.nandu + nd);
        // A positive TD_static.zhanli scales the reward up. For example, 0.1 gives ×1.1.
        if (TD_static.zhanli > 0)
            jiangli = jiangli * (1 + TD_static.zhanli);
        //防脚本处理
        if (fangjiaoben_get () > 10)
        { 
            // The penalty starts once the repeat count passes 10 and is capped at 50, so the
            // factor falls from 1 - 11*0.016 = 0.824 to 1 - 50*0.016 = 0.2. For a count of 20, the
            // factor is 0.68.
            int jiangongshi = 0;
            if (fangjiaoben_get() > 50) { jiangongshi = 50;  }
            else jiangongshi = fangjiaoben_get();
            jiangli = jiangli * (1 - jiangongshi * 0.016f);
        }
        // The displayed amount is truncated toward zero. jiangli itself keeps its fraction.
        jiesuanK_text_jiangli.text = "" + (int)jiangli + "";
        // jc_hysb reads the save already in memory. hy_sb_click reloads the save before it spends
        // a charge.
        StartCoroutine(shuangbei());
        jc_hysb();
    }//战力结算按钮

    /// <summary>
    /// Doubling happens first and the member bonus is added afterwards. For example, 1788 with
    /// shuangbei true and hy_jl=1788 gives 3576 + 1788 = 5364.
    /// </summary>
    public void button_huojiang(bool shuangbei)
    {
        if (shuangbei)
        {
            jiangli = jiangli * 2;
        }
        if (hy_jl > 0)
        {
            jiangli = jiangli + hy_jl;
        }
        GameData.gamedata.gamesource.playsource(10, 1, 1.5f);
        jiesuanK.SetActive(false);
        // The save is reloaded before the credit check so that ZD_S reflects what is stored on
        // disk.
        TD_static.Load_GAMESAVEDATA(); //加載存档数据用于防作弊判定
        // keyanbi is credited only once per component (IS_JIANGLI) and only while ZD_CS exceeds
        // ZD_S. Each credit raises ZD_S by one.
        if (!IS_JIANGLI && TD_static.ZD_CS > TD_static.static_GAMEDATASAVE.ZD_S)
        {
            TD_static.static_GAMEDATASAVE.keyanbi = TD_static.static_GAMEDATASAVE.keyanbi + (int)jiangli;
            TD_static.static_GAMEDATASAVE.ZD_S++;//防脚本处理
            IS_JIANGLI = true;
        }
        int jiangli_ = 0;
        // This count excludes the extra 666-wave task that button_zhanli added.
        for (int i = 0; i < renwu.Count; i++)
        {
            if (renwu[i].IS_wancheng)
            {
                jiangli_++;
            }
        }
        // The per-map record keeps the best finished-task count and the best wave for each
        // difficulty index. It only ever raises them.
        if (TD_static.CX_gk(GameData.gamedata.map) != null)
        {
            GK old_gk = TD_static.CX_gk(GameData.gamedata.map);
            if (jiangli_ > old_gk.xx[GameData.gamedata.gamechuguai.nandu])
            { old_gk.xx[GameData.gamedata.gamechuguai.nandu] = jiangli_; }
            if (GameData.gamedata.gamechuguai.now_bo > old_gk.max_bo[GameData.gamedata.gamechuguai.nandu])
            { old_gk.max_bo[GameData.gamedata.gamechuguai.nandu] = GameData.gamedata.gamechuguai.now_bo; }
        }
        else
        {
            GK new_gk = new GK();
            new_gk.newgk(GameData.gamedata.map);
            // A new record takes the wave count directly. xx is written only when at least one
            // task was finished.
            if (jiangli_ > 0)
                new_gk.xx[GameData.gamedata.gamechuguai.nandu] = jiangli_;
            new_gk.max_bo[GameData.gamedata.gamechuguai.nandu] = GameData.gamedata.gamechuguai.now_bo;
            TD_static.static_GAMEDATASAVE.gk.Add(new_gk);
        }
        TD_static.static_GAMEDATASAVE.zj_tongbi = TD_static.static_GAMEDATASAVE.zj_tongbi + GameData.gamedata.tj_tongbi;
        // zj_yinbi always receives the reward, even when the keyanbi credit above was skipped.
        TD_static.static_GAMEDATASAVE.zj_yinbi = TD_static.static_GAMEDATASAVE.zj_yinbi + (int)jiangli;
        TD_static.static_GAMEDATASAVE.zj_dieguai = TD_static.static_GAMEDATASAVE.zj_dieguai + GameData.gamedata.dieGuai;
        TD_static.static_GAMEDATASAVE.zj_boss =  TD_static.static_GAMEDATASAVE.zj_boss + GameData.gamedata.tj_boss;
        TD_static.static_GAMEDATASAVE.zj_renwu = TD_static.static_GAMEDATASAVE.zj_renwu + jiangli_;
        // The counter is updated only after the reward was computed, so this run's penalty used
        // the count from earlier runs.
        fangjiaoben_set();
        TD_static.pxb = new PXB(GameData.gamedata.map, GameData.gamedata.gamechuguai.nandu, GameData.gamedata.gamechuguai.now_bo, GameData.gamedata.dieGuai, TD_static.static_duoguai_nd);
        TD_static.Save_GAMEDATASAVE();
        // Deleting the in-battle save key and setting IS_not_SAVE keep a finished run from being
        // resumed.
        PlayerPrefs.DeleteKey(TD_static.gameid + "zhandou_save");
        GameData.gamedata.IS_not_SAVE = true;
        Return_home();
    }//确认获取奖励

    /// <summary>
    /// Leaves the level by starting the scene load. Update then drives the progress text until the
    /// scene activates.
    /// </summary>
    public void Return_home()
    {
        GameData.gamedata.ui_top.shezhi.gameObject.SetActive(false);
        biansu.interactable = false;
        tiqianchuguai.interactable = false;
        Time.timeScale = 1;
        GameData.gamedata.Game_stop = true;
        StartCoroutine(loading());
        loading_wawa.SetActive(true);
    }//返回主界面

    [SerializeField]
    private Button biansu;
    [SerializeField]
    private Button tiqianchuguai;
    [SerializeField]
    public GameObject loading_wawa;
    public Text loading_text;
    public AsyncOperation async;
    private int process;
    private int nowProcess;
    private void loading_()
    {
        if (async == null) { return; }
        // Unity holds progress at 0.9 while activation is off, so anything from 0.9 upward counts
        // as 100.
        if (async.progress < 0.9f) { process = (int)(async.progress * 100); }
        else { process = 100; }
        // The shown percentage climbs by one per frame toward the real value. After loading
        // reaches 0.9 it still takes up to about 100 frames to reach 100 and activate.
        if (nowProcess < process) { nowProcess++; }
        loading_text.text = "正在加载中..." + nowProcess + "%";
        if (nowProcess == 100) { async.allowSceneActivation = true; }
    }//加载条
    IEnumerator loading()
    {
        async = SceneManager.LoadSceneAsync(1, LoadSceneMode.Single);
        // Activation waits until loading_ reaches 100, so this yield does not finish before then.
        async.allowSceneActivation = false;
        yield return async;
    }//加载

    void Start()
    {
        // Both calls are delayed by half a second. Since renwuK_open starts false, the first
        // toggle opens the board.
        Invoke("button_renwuK", 0.5f);
        Invoke("button_tgjq", 0.5f);
        GameData.gamedata.ui_top.ui_new_nowguai();
    }//开始
    void Update()
    {
        loading_();
    }//更新

    [SerializeField]
    private Button jiesuank_button_1;
    [SerializeField]
    private Button jiesuank_button_2;
    [SerializeField]
    private Button jiesuank_button_GuangGao;
    [SerializeField]
    private GameObject jiesuank_lianjie;
    [SerializeField]
    private Text jl_tishi;
    IEnumerator shuangbei()
    {
        // The connecting indicator stays visible until the request finishes with either an error
        // or a reply.
        jiesuank_lianjie.SetActive(true);
        WWW SB = new WWW("http://www.game-server.example/KHD/data/ShuangBei_time/ShuangBei.php");
        yield return SB;
        // A network error or a reply that is not a number counts as a closed window.
        float sb = 0;
        if (SB.error == null)
        {
            float.TryParse(SB.text, out sb);
        }
        // A reply of 1 enables the second button and disables the first. Anything else does the
        // reverse.
        if (sb == 1)
        {
            jiesuank_button_2.interactable = true;
            jiesuank_button_1.interactable = false;
        }
        else
        {
            jiesuank_button_2.interactable = false;
            jiesuank_button_1.interactable = true;
        }
        jiesuank_lianjie.SetActive(false);
    }
    public void GG_BUTTON()
    {

    }//会员双倍（没用）


    [SerializeField]
    private Button hy_sb;
    [SerializeField]
    private Text hy_sb_text;
    [SerializeField]
    private Button hy_ssb;
    [SerializeField]
    private Text hy_ssb_text;
    /// <summary>
    /// Each member button is shown only while its stored count is above zero, and its label shows
    /// the remaining count.
    /// </summary>
    private void jc_hysb()
    {
        if (TD_static.static_GAMEDATASAVE.get_sb() > 0)
        {
            hy_sb.gameObject.SetActive(true);
            hy_sb_text.text = "两倍x" + TD_static.static_GAMEDATASAVE.get_sb() + "会员";
        }
        else { hy_sb.gameObject.SetActive(false); }
        if (TD_static.static_GAMEDATASAVE.get_ssb() > 0)
        {
            hy_ssb.gameObject.SetActive(true);
            hy_ssb_text.text = "三倍x" + TD_static.static_GAMEDATASAVE.get_ssb() + "会员";
        }
        else { hy_ssb.gameObject.SetActive(false); }
    }
    /// <summary>
    /// Both buttons are disabled first, so only one bonus can be taken per settlement. The save is
    /// reloaded before the count is checked and spent.
    /// </summary>
    public void hy_sb_click(int b)
    {
        hy_sb.interactable = false;
        hy_ssb.interactable = false;
        TD_static.Load_GAMESAVEDATA();
        if (b == 1 && TD_static.static_GAMEDATASAVE.get_sb() > 0)
        {
            jl_tishi.gameObject.SetActive(true);
            jl_tishi.text = "+" + (int)jiangli;
            // hy_jl equals the current reward, so it doubles the total when button_huojiang adds
            // it. For example, 1788 becomes 3576.
            hy_jl = (int)jiangli;
            TD_static.static_GAMEDATASAVE.xh_sb(1);
            GameData.gamedata.gamesource.playsource(10, 1, 1.5f);
        }
        if (b == 2 && TD_static.static_GAMEDATASAVE.get_ssb() > 0)
        {
            jl_tishi.gameObject.SetActive(true);
            jl_tishi.text = "+" + (int)(jiangli * 2);
            // Twice the reward is added, which triples the total. For example, 1788 + 3576 = 5364.
            hy_jl = (int)(jiangli * 2);
            TD_static.static_GAMEDATASAVE.xh_ssb(1);
            GameData.gamedata.gamesource.playsource(10, 1, 1.5f);
        }
        TD_static.Save_GAMEDATASAVE();
    }

    private void GG_TD(string jb)
    {
        print("广告统计预留");
    }//广告统计（没用）

    public void button_tgjq()
    {
        GameData.gamedata.gamectrl.TISHIKUANG.da_tishi(GameData.gamedata.JiQiao_BT, GameData.gamedata.JiQiao_NR, Color.yellow, null);

    }//随机技巧


    /// <summary>
    /// Member bonus added by button_huojiang. It stays 0 unless hy_sb_click spent a charge.
    /// </summary>
    int hy_jl = 0;



    //防脚本处理

    private bool IS_JIANGLI = false;//已经获得奖励记录

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for missing keys, so before any run is recorded last_map is 0
    /// and lianshua is 0.
    /// </summary>
    int fangjiaoben_get()
    {
        int last_map = PlayerPrefs.GetInt("last_map");
        int lianshua = PlayerPrefs.GetInt("lianshua");
        int nowmap = GameData.gamedata.map;
        // The repeat-play count only counts against short runs on the map played last. At 100 waves
        // or more, or on another map, this returns 0, so no penalty applies.
        if (GameData.gamedata.gamechuguai.now_bo < 100 && nowmap == last_map)//判断低波比率
        {
            return lianshua;
        }
        return 0;
    }

    /// <summary>
    /// Example: three short runs on map 4 leave lianshua at 3. A short run on map 5 then resets it
    /// to 0 and raises it to 1.
    /// </summary>
    void fangjiaoben_set()
    {
        int last_map = PlayerPrefs.GetInt("last_map");
        int lianshua = PlayerPrefs.GetInt("lianshua");
        int nowmap = GameData.gamedata.map;
        // A run on another map starts the count again. Only runs that end below 100 waves raise the
        // count. Longer runs leave it as it is but still update last_map.
        if (nowmap != last_map) { lianshua = 0; }
        if (GameData.gamedata.gamechuguai.now_bo < 100)//判断低波比率
        {
            lianshua++;
        }
        PlayerPrefs.SetInt("lianshua", lianshua);
        PlayerPrefs.SetInt("last_map", nowmap);
        print(PlayerPrefs.GetInt("lianshua"));
    }
}
