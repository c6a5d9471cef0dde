/*
 * Fills the top bar of the game screen from the shared GameData.gamedata singleton, mostly by
 * writing numbers and rich-text colour tags into Text widgets. ui_new is the full refresh and
 * calls each partial updater in turn. click_goumai_renkou changes money and capacity, then calls
 * ui_new so the bar matches the new state. top_tishi spawns a short coloured message under the
 * canvas.
 */
using UnityEngine;
using UnityEngine.UI;
using RDG;
using UnityEngine.EventSystems;

/// <summary>
/// 500 × 120
/// 图形界面上边UI控制
/// </summary>
public class UI_Top : MonoBehaviour {
    [SerializeField]
    private Transform can;
    //上边的面板UI
    public Text money, money_lixi, nowguai, dieguai, time, bo, nandu, Dian, ChongDian;
    public GameObject Top_Tishi;//提示窗口，已经制作了提示的脚本
    public UI_shezhi shezhi;
    public GameObject jingbaoqi;
    public Text ta_renkou;//瞭望塔人口
    public Button ta_renkou_goumai;//购买瞭望塔人口
    public Text ta_renkou_goumai_text;//购买瞭望塔人口价格

    [SerializeField]
    private Button huantong;
    //圆圈购买
    [SerializeField]
    private Text huantong_text,huantong_money_text;

    public GameObject ZuhePf_ui;

    public GameData gamedata
    {
        get{
            return GameData.gamedata;
        }
    }
    /// <summary>
    /// 换弹UI
    /// </summary>
    public void huantong_ui()
    {
        // The maximum is copied from TD_static.yin_tong on every call, so that static value
        // decides the maximum, not anything stored in GameData.
        gamedata.huantong_cishu_max = TD_static.yin_tong;
        if (gamedata.huantong_cishu_max <= 0)
            huantong.gameObject.SetActive(false);
        else
        {
            huantong.gameObject.SetActive(true);
        }
        if (gamedata.huantong_cishu_max <= gamedata.huantong_cishu_now)
        {
            huantong.interactable = false;
            huantong_money_text.text = string.Empty;
        }
        else
        {
            huantong.interactable = true;
            // The shown reward grows with the wave, e.g. now_bo 3 gives 3*50+250 = 400, shown as
            // "(+400)".
            huantong_money_text.text = "(+" + ((gamedata.gamechuguai.now_bo * 50) + 250) + ")";
        }
        // Remaining uses, e.g. a maximum of 3 with 1 used shows "(2次)".
        huantong_text.text = "(" + (gamedata.huantong_cishu_max - gamedata.huantong_cishu_now) + "次)";
    }
    /// <summary>
    /// 上边UI更新
    /// </summary>
    public void ui_new()
    {
        ui_new_money();
        ui_new_nowguai();
        ui_new_dieguai();

        uinew_tarenkou();

        ui_nandu();

        ui_renkou_jiage();

        ui_dianliang();
    }
    /// <summary>
    /// 更新铜币
    /// </summary>
    public void ui_new_money()
    {
        money.text = gamedata.money.ToString();
        //利息
        if (gamedata.gamechuguai.money_xs > 0) {
            
            // money_xs is a fraction, so 0.015 becomes "+1.5%" with one decimal place.
            money_lixi.text = "+" + (gamedata.gamechuguai.money_xs * 100).ToString("0.0") + "%";
        }
        else 
        {
            money_lixi.text = string.Empty;
        }
    }
    /// <summary>
    /// 更新当前怪物UI
    /// </summary>
    public void ui_new_nowguai()
    {
        // The text is written green first and then overwritten by each threshold it reaches, so
        // the 80% check must stay last. For example, with shibai 20, a count of 10 turns yellow,
        // and 16 turns red and shows the alarm object.
        nowguai.text = "<color=#96FF97FF>" + gamedata.nowGuai + " / " + gamedata.gamevictory.shibai + "</color>";
        if (((float)gamedata.nowGuai/(float)gamedata.gamevictory.shibai) >= 0.5f)
        {
            nowguai.text = "<color=yellow>" + gamedata.nowGuai + " / " + gamedata.gamevictory.shibai + "</color>";
        }
        if (((float)gamedata.nowGuai / (float)gamedata.gamevictory.shibai) >= 0.8f)
        {
            nowguai.text = "<color=red>" + gamedata.nowGuai + " / " + gamedata.gamevictory.shibai + "</color>";
            jingbaoqi.SetActive(true);
        }
        else
        {
            jingbaoqi.SetActive(false);
        }
    }
    /// <summary>
    /// 更新击杀怪物UI
    /// </summary>
    public void ui_new_dieguai()
    {
        dieguai.text = string.Empty + gamedata.dieGuai + "只";
    }
    /// <summary>
    /// 更新时间UI
    /// </summary>
    /// <param name="i">00:00</param>
    public void uitext_new_time(string i)
    {
        time.text = i;
    }
    /// <summary>
    /// 更新波次UI
    /// </summary>
    /// <param name="i">x波</param>
    public void uitext_bo(int i)
    {
        bo.text = string.Empty + i + "波";
    }
    /// <summary>
    /// 显示提示，没有的可以自己写
    /// </summary>
    /// <param name="str">文字</param>
    /// <param name="co">颜色</param>
    public void top_tishi(string str, Color co)
    {
        // The message is created at a fixed screen point (960, 910) and then parented to the
        // canvas transform so it draws inside the UI.
        GameObject a = gamedata.chu_GameObject(Top_Tishi, new Vector3(960, 910, 0), new Quaternion());
        a.transform.SetParent(can);
        Text b = a.GetComponent<Text>();
        b.color = co;
        b.text = str;
    }
    /// <summary>
    /// 瞭望塔人口UI
    /// </summary>
    public void uinew_tarenkou()
    {
        // Uses the same green, yellow and red thresholds as the monster counter, but without an
        // alarm.
        ta_renkou.text = "<color=#96FF97FF>" + gamedata.ta_renkou_now + " / " + gamedata.ta_renkou_max + "</color>";
        if (((float)gamedata.ta_renkou_now / (float)gamedata.ta_renkou_max) >= 0.5f)
        {
            ta_renkou.text = "<color=yellow>" + gamedata.ta_renkou_now + " / " + gamedata.ta_renkou_max + "</color>";
        }
        if (((float)gamedata.ta_renkou_now / (float)gamedata.ta_renkou_max) >= 0.8f)
        {
            ta_renkou.text = "<color=red>" + gamedata.ta_renkou_now + " / " + gamedata.ta_renkou_max + "</color>";
        }
    }
    /// <summary>
    /// 难度UI
    /// </summary>
    public void ui_nandu()
    {
        // The suffix stays empty unless the multi-monster mode is on. A nandu value outside 0 to 2
        // leaves the label and its colour unchanged.
        string a = string.Empty;
        if (TD_static.Static_duoguai)
        {
            a = "多" + TD_static.guai_shu_chuguai;
        }

        switch (gamedata.gamechuguai.nandu)
        {
            case 0:
                nandu.text = "简单"+a;
                nandu.color = Color.green;
                break;
            case 1:
                nandu.text = "普通"+a;
                nandu.color = Color.white;
                break;
            case 2:
                nandu.text = "困难"+a;
                nandu.color = Color.red;
                break;
        }
    }
    /// <summary>
    /// 人口单位价格
    /// </summary>
    int danwei_jiage {
        get {
            // Base price 300 is reduced by 2% per point of TD_static.danwei_jiage and truncated to
            // int. For example, 10 points gives roughly 300*0.8 = 240.
            return (int)(300 * (1 - TD_static.danwei_jiage * 0.02f));
        }
    }
    /// <summary>
    /// 瞭望塔人口点击购买
    /// </summary>
    public void click_goumai_renkou()
    {
        // The price rises linearly with purchases: unit*(1+bought). With a unit of 300 and 2
        // already bought, the price is 900. ui_renkou_jiage uses the same formula, so the two must
        // change together.
        int jiage = danwei_jiage + (gamedata.ta_renkou_goumai * danwei_jiage);

        if (gamedata.money >= jiage)
        {
            top_tishi("增加单位1！！", Color.green);
            gamedata.gamesource.playsource(2, 1, 2.5f);
            // Capacity, purchase count and money change only when the purchase succeeds. ui_new
            // runs in both branches to refresh the price and totals.
            gamedata.ta_renkou_max++;
            gamedata.ta_renkou_goumai++;
            gamedata.money -= jiage;
        }
        else
        {
            top_tishi("购买失败！！你铜币不足"+jiage, Color.red);
            gamedata.gamesource.playsource(1, 1, 2.5f);
        }
        ui_new();
    }
    /// <summary>
    /// 人口UI价格
    /// </summary>
    public void ui_renkou_jiage()
    {
        ta_renkou_goumai_text.text = (danwei_jiage + (gamedata.ta_renkou_goumai * danwei_jiage)) + string.Empty;
    }
    /// <summary>
    /// 点击按钮触发UI
    /// </summary>
    public Button button_wujin;
    public Button xuetiao;
    public void out_wujin()
    {
        // Hides the button, clears xunhuan_open, and reports the kill count to tijiaorenwu as task
        // type 3.
        button_wujin.gameObject.SetActive(false);
        gamedata.gamevictory.xunhuan_open = false;
        gamedata.gamevictory.tijiaorenwu(3, gamedata.dieGuai);
    }
    public void ui_dianliang()
    {
        // The power readout appears only when max_dian has entries and is hidden otherwise.
        if (gamedata.max_dian.Count > 0)
        {
            Dian.gameObject.SetActive(true);
            ChongDian.gameObject.SetActive(true);
            if (gamedata.Beiyong_Now_DianLiang > 0)
            {
                // When backup power exists, current and backup are summed, truncated to int and
                // shown in cyan.
                Dian.text = "<color=cyan>" + (int)(gamedata.Now_DianLiang + gamedata.Beiyong_Now_DianLiang) + "</color> / " + gamedata.Max_DianLiang;
            }
            else
            {
                Dian.text = (int)gamedata.Now_DianLiang + " / " + gamedata.Max_DianLiang;
            }
            // Recharge is shown with two decimals, e.g. "+1.50".
            ChongDian.text = "+" + gamedata.Max_CDianLiang.ToString("0.00");
        }
        else
        {
            Dian.gameObject.SetActive(false);
            ChongDian.gameObject.SetActive(false);
        }
    }
}
