/*
 * Holds the running state of one battle scene and keeps its subsystems in step: money, monster
 * counts, tower population, stored power, command-building cooldowns, player options and the
 * save/load of the whole field. Start either rebuilds a saved battle through Load or Load_Game, or
 * sets up a new game from the level's GK entry, and in both cases then sets up the UI, the five
 * command buttons and any module tech. FixedUpdate then runs the button cooldowns and the power
 * charging. LateUpdate refreshes the class panel and writes a save when now_save was set. Most
 * counters are kept multiplied by a key that is drawn again on every write, so they must be read
 * and written only through their properties.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DIJI_;
using System;
using GBB_GameData_guai;
using JianZhu_;
using guai_;
using Map_diy;
using Ta_;
using ZuHe_;

public class GameData : MonoBehaviour
{
    //项目专用________________________________________________________________

    public string JiQiao_BT;
    public string JiQiao_NR;
    //项目专用________________________________________________________________

    public Transform tran;
    /// <summary>
    /// Assigned in Awake to the live instance, so code anywhere reaches the battle state through
    /// GameData.gamedata; a second instance would overwrite this reference with itself.
    /// </summary>
    public static GameData gamedata;
    public bool isDiyMap;
    public TaData_xml xml;
    public Camera camera_1;
    public GameCtrl gamectrl;
    public GameSource gamesource;
    public GameChuguai gamechuguai;
    public Map_guanli MapGuanli;
    public GONGJI JINENG;
    public Game_Victory gamevictory;
    public Game_zuhe gamezuhe;
    //移动建筑
    public JianZhu[] yidong_jianzhu;
    /// <summary>
    /// Each entry holds a keji_now level. Save_Game stores these levels in array order, and
    /// Load_Game and Start write them back by the same index, so the array order must stay the same
    /// between save and load.
    /// </summary>
    public Game_Keji[] game_keji;  //项目专用科技
    /// <summary>
    /// Filled from the save in Load_Game, then read in Start after MapGuanli.Start_, where entry i
    /// becomes game_keji[i].keji_now.
    /// </summary>
    public List<int> game_keji_bf = new List<int>();    //载入
    //怪物
    public GameObject[] Guai;
    //塔
    public GameObject[] Ta;
    //特效
    public GameObject[] Texiao_on;
    //图片
    //0--等级圆
    //1--GJ
    //2--HD
    //3--ZH
    //4-DC
    //5-tuixing
    public Sprite[] tupian;
    //一级子弹
    public GameObject[] YJzidan;

    //杀触
    [SerializeField]
    private bool IS_DXC;   //是否开启
    public float DieGuai_Time;
    public Transform dxc_lujing;

    //关卡属性
    public int map;
    //金钱
    public long money
    {
        // money_ holds the amount multiplied by money_key_, and the getter divides it back out.
        // Before the first assignment the key is 1 and the field is 0, so the read gives 0.
        get
        {
            return money_ / money_key_;
        }
        set
        {
            // Each write draws a new key before it multiplies. So money += x reads with the old
            // key and stores with a new one. Example: setting 250 with key 7 stores 1750, and the
            // next read gives 1750 / 7 = 250.
            money_ = value * money_key();
        }
    }
    long money_;
    public int money_key_ = 1;
    /// <summary>
    /// Changes money_key_ as a side effect and returns the new key. Calling it anywhere but inside
    /// the setter changes the divisor without rescaling money_, and later reads come out wrong.
    /// </summary>
    public int money_key()
    {
        money_key_ = TD_static.Range(2, 26);
        return money_key_;
    }
    //当前怪物
    public int nowGuai
    {
        get
        {
            // A decoded count below zero is reset through the setter, which draws a new key, and 0
            // is returned, so this getter can write state. Example: a stored -12 with key 4
            // decodes to -3 and is reset to 0.
            int a = nowGuai_ / nowGuai_key_;
            if (a < 0)
            {
                nowGuai = 0;
                return 0;
            }
            else
                return a;
        }
        set
        {
            nowGuai_ = value * nowGuai_key();
        }
    }
    int nowGuai_;
    public int nowGuai_key_ = 1;
    public int nowGuai_key()
    {
        nowGuai_key_ = TD_static.Range(2, 26);
        return nowGuai_key_;
    }
    //最大怪物
    public int maxGuai
    {
        // Uses the same scaled storage as money, with its own key. The stored int can be up to 25
        // times the visible value, so visible values must stay below int.MaxValue / 25 (about 85
        // million).
        get
        {
            return maxGuai_ / maxGuai_key_;
        }
        set
        {
            maxGuai_ = value * maxGuai_key();
        }
    }
    int maxGuai_;
    public int maxGuai_key_ = 1;
    public int maxGuai_key()
    {
        maxGuai_key_ = TD_static.Range(2, 26);
        return maxGuai_key_;
    }
    //死亡怪物
    public int dieGuai
    {
        get
        {
            // Decodes the same way as maxGuai: the stored value is divided by the key drawn at the
            // last write.
            return dieGuai_ / dieGuai_key_;
        }
        set
        {
            dieGuai_ = value * dieGuai_key();
        }
    }
    int dieGuai_;
    public int dieGuai_key_ = 1;
    public int dieGuai_key()
    {
        dieGuai_key_ = TD_static.Range(2, 26);
        return dieGuai_key_;
    }
    //最大塔
    public int ta_renkou_max
    {
        get
        {
            // Tower population cap. It uses the same scaled storage, and ta_renkou_xianzhi reads
            // it.
            return ta_renkou_max_ / ta_renkou_max_key_;
        }
        set
        {
            ta_renkou_max_ = value * ta_renkou_max_key();
        }
    }
    int ta_renkou_max_;
    public int ta_renkou_max_key_ = 1;
    public int ta_renkou_max_key()
    {
        ta_renkou_max_key_ = TD_static.Range(2, 26);
        return ta_renkou_max_key_;
    }
    //当前塔
    public int ta_renkou_now
    {
        get
        {
            // Tower population in use, stored the same way. Start and Load_Game set it through the
            // setter, so its key is always drawn fresh there.
            return ta_renkou_now_ / ta_renkou_now_key_;
        }
        set
        {
            ta_renkou_now_ = value * ta_renkou_now_key();
        }
    }
    int ta_renkou_now_;
    public int ta_renkou_now_key_ = 1;
    public int ta_renkou_now_key()
    {
        ta_renkou_now_key_ = TD_static.Range(2, 26);
        return ta_renkou_now_key_;
    }
    //剩余人口上限
    public int ta_renkou_xianzhi
    {
        get
        {
            // Remaining room, computed from the two decoded values each time it is read. Example:
            // a cap of 12 with 7 in use gives 5. It goes below zero if the count in use passes the
            // cap.
            return ta_renkou_max - ta_renkou_now;
        }
    }

    //购买塔所需人口
    public int ta_renkou_goumai;

    //选中塔
    [SerializeField]
    public GameObject zhishi_jiantou;

    //增幅表
    private float[] jingyanbeilv_ = new float[13] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };

    /// <summary>
    /// All thirteen slots start at -1. The getter hands out the array itself, so a caller that
    /// writes jingyanbeilv[i] changes this instance's table directly.
    /// </summary>
    public float[] jingyanbeilv
    {
        get
        {
            return jingyanbeilv_;
        }
    }
    private int[] ta_maxdengji_ = new int[13] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };

    /// <summary>
    /// Same as jingyanbeilv: thirteen slots set to -1, and the live array is returned, so writes
    /// through the indexer stick.
    /// </summary>
    public int[] ta_maxdengji
    {
        get
        {
            return ta_maxdengji_;
        }
    }
    private int[] ZongJi_ = new int[13] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
    /// <summary>
    /// Another thirteen-slot table set to -1, shared by reference with every reader.
    /// </summary>
    public int[] ZongJi
    {
        get
        {
            return ZongJi_;
        }
    }

    //UI
    public UI_Top ui_top;

    //回退
    public int huantong_cishu_max;
    public int huantong_cishu_now;
    /// <summary>
    /// Exchanges 1000 keyanbi from the persistent save data for battle money. This happens only
    /// while huantong_cishu_now is below huantong_cishu_max and the balance is at least 1000.
    /// Otherwise nothing changes except the UI refresh at the end.
    /// </summary>
    public void Cick_huantong()
    {
        if (huantong_cishu_now < huantong_cishu_max)
        {
            if (TD_static.static_GAMEDATASAVE.keyanbi >= 1000)
            {
                // Reloads the persistent save just before the deduction, so the 1000 comes off the
                // latest stored balance, and then saves at once so the spend lasts even if the
                // battle is left.
                TD_static.Load_GAMESAVEDATA();
                TD_static.static_GAMEDATASAVE.keyanbi -= 1000;
                TD_static.Save_GAMEDATASAVE();
                // The amount grows with the current wave. Example: at now_bo 4, both money and the
                // tj_tongbi total rise by 250 + 4 * 50 = 450, and the tip text shows the same
                // figure.
                money += (250 + gamechuguai.now_bo * 50);
                tj_tongbi += (250 + gamechuguai.now_bo * 50);
                huantong_cishu_now++;
                gamesource.playsource(2, 1f, 1f);
                ui_top.top_tishi("使用（1000）银币兑换（" + (250 + gamechuguai.now_bo * 50) + "）铜币.", Color.green);
            }

        }
        // Runs on every click, including refused ones, so the top bar and the exchange counter
        // always show the current state.
        ui_top.ui_new();
        ui_top.huantong_ui();
    }

    //保存提示
    [SerializeField]
    private Animation save_tishi;
    [SerializeField]
    private BUTTON_nextbo button_newxt_start;

    //_________________________________________________________________


    //子弹列表，提升TA效率

    private List<TaData> xstc = new List<TaData>();
    /// <summary>
    /// The setter swaps the whole list object, and xstc_jc reads the Count of whichever list is
    /// current.
    /// </summary>
    public List<TaData> Gs_xstc
    {
        get { return xstc; }
        set { xstc = value; }
    }
    public float xstc_jc
    {
        get
        {
            // Bonus = ZhongJi(弓) * count / 100, capped at 0.4 + 0.03 * ZhongJi(弓). Example:
            // ZhongJi 3 with 20 towers gives 0.6, which is capped to 0.49. With an empty list it
            // is 0.
            float a = (float)TD_static.ZhongJi(TA_FL.弓) * (float)xstc.Count / 100f;
            if (a > 0.4f + 0.03f * TD_static.ZhongJi(TA_FL.弓))
                a = 0.4f + 0.03f * TD_static.ZhongJi(TA_FL.弓);
            return a;
        }
    }
    private List<TaData> dyck = new List<TaData>();
    public List<TaData> Gs_dyck
    {
        get { return dyck; }
        set { dyck = value; }
    }
    public float dyck_jc
    {
        get
        {
            // No cap here: ZhongJi(炸弹) * count * 0.035. Example: ZhongJi 2 with 4 towers gives
            // 0.28, and the bonus keeps rising with every tower added.
            float a = TD_static.ZhongJi(TA_FL.炸弹) * dyck.Count * 0.035f;
            return a;
        }
    }
    private List<TaData> cyjx = new List<TaData>();
    public List<TaData> Gs_cyjx
    {
        get { return cyjx; }
        set { cyjx = value; }
    }
    public float cyjx_jc
    {
        get
        {
            // ZhongJi(能量) * count * 0.4, capped at 20 + 3 * ZhongJi(能量). Example: ZhongJi 5 with
            // 12 towers gives 24, under the cap of 35, so 24 is returned.
            float a = (float)TD_static.ZhongJi(TA_FL.能量) * (float)cyjx.Count * 0.4f;
            if (a > (20f + 3f * TD_static.ZhongJi(TA_FL.能量)))
                a = (20f + 3f * TD_static.ZhongJi(TA_FL.能量));
            return a;
        }
    }
    //指挥建筑
    private int jili;
    private float jili_cd;
    private int guwu;
    private float guwu_cd;
    private int chengzhang;
    private float chengzhang_cd;
    private int tounao;
    private float tounao_cd;
    private int fanwei;
    private float fanwei_cd;

    //激励
    public void jili_new()
    {
        // Reads the level once per call, and Start calls it. A level of 0 hides the button, and
        // the matching _update then leaves the button's UI alone.
        jili = TD_static.jili;
        if (jili > 0)
        {
            gamectrl.UI_SHENGJI.jili_button.gameObject.SetActive(true);
            gamectrl.UI_SHENGJI.jili_zhe.fillAmount = 0;
            // The first cooldown is a fixed 60 seconds. Each later one, set in jili_click, lasts
            // 120 - level * 3 seconds, so the fill can start below full. Example: at level 5 it
            // starts at 60 / 105, about 0.57.
            jili_cd = 60;
        }
        else
        {
            gamectrl.UI_SHENGJI.jili_button.gameObject.SetActive(false);
        }
    }
    public void jili_update()
    {
        // The countdown runs even while the upgrade panel is hidden or the level is 0. It is
        // scaled by UI_BIANSU.SU so game speed-up shortens it, and it is frozen only by Game_stop.
        if (!Game_stop)
            jili_cd -= Time.deltaTime * UI_BIANSU.SU;

        // From here on the code only changes the button. It needs the upgrade panel to be active,
        // because it reads the selected tower's tadata.
        if (jili == 0 || !gamectrl.UI_SHENGJI.gameObject.activeInHierarchy)
            return;

        // 辅助 and 战术 towers cannot get this ability. The button stays locked for them and only the
        // fill moves.
        if (gamectrl.UI_SHENGJI.tadata.ta_fl == TA_FL.辅助 || gamectrl.UI_SHENGJI.tadata.ta_fl == TA_FL.战术)
        {
            gamectrl.UI_SHENGJI.jili_button.interactable = false;
            // Fill is the remaining time over the full cooldown. Example: at level 5 with 52.5 s
            // left, the fill is 52.5 / 105 = 0.5. After it passes zero the value goes negative
            // until the next click.
            gamectrl.UI_SHENGJI.jili_zhe.fillAmount = jili_cd / (120 - jili * 3);
            return;
        }

        if (jili_cd < 0)
        {
            // Unlocks only on the change from locked to unlocked, so the fill is cleared once and
            // not on every step.
            if (!gamectrl.UI_SHENGJI.jili_button.interactable)
            {
                gamectrl.UI_SHENGJI.jili_button.interactable = true;
                gamectrl.UI_SHENGJI.jili_zhe.fillAmount = 0;
            }
        }
        else
        {
            gamectrl.UI_SHENGJI.jili_button.interactable = false;
            gamectrl.UI_SHENGJI.jili_zhe.fillAmount = jili_cd / (120 - jili * 3);
        }
    }
    public void jili_click()
    {
        if (jili_cd > 0)
            return;
        // The click is refused while any time is left. Example: at level 10 the next cooldown is
        // 120 - 30 = 90 seconds.
        jili_cd = 120 - jili * 3;
        // Adds a JiLi component to the selected tower's object and then calls z_data on that
        // tower. The order matters for whatever z_data reads from the new component.
        gamectrl.UI_SHENGJI.tadata.gameObject.AddComponent<JiLi>();
        gamectrl.UI_SHENGJI.tadata.z_data();
    }

    //鼓舞
    public void guwu_new()
    {
        // Same flow as jili_new, for the guwu level and its own button and fill.
        guwu = TD_static.guwu;
        if (guwu > 0)
        {
            gamectrl.UI_SHENGJI.guwu_button.gameObject.SetActive(true);
            gamectrl.UI_SHENGJI.guwu_zhe.fillAmount = 0;
            guwu_cd = 60;
        }
        else
        {
            gamectrl.UI_SHENGJI.guwu_button.gameObject.SetActive(false);
        }
    }
    public void guwu_update()
    {
        // Same countdown rule as jili_update: it stops only while Game_stop is set and is scaled
        // by game speed.
        if (!Game_stop)
            guwu_cd -= Time.deltaTime * UI_BIANSU.SU;

        if (guwu == 0 || !gamectrl.UI_SHENGJI.gameObject.activeInHierarchy)
            return;

        if (gamectrl.UI_SHENGJI.tadata.ta_fl == TA_FL.辅助 || gamectrl.UI_SHENGJI.tadata.ta_fl == TA_FL.战术)
        {
            gamectrl.UI_SHENGJI.guwu_button.interactable = false;
            gamectrl.UI_SHENGJI.guwu_zhe.fillAmount = guwu_cd / (120 - guwu * 3);
            return;
        }

        if (guwu_cd < 0)
        {
            if (!gamectrl.UI_SHENGJI.guwu_button.interactable)
            {
                gamectrl.UI_SHENGJI.guwu_button.interactable = true;
                gamectrl.UI_SHENGJI.guwu_zhe.fillAmount = 0;
            }
        }
        else
        {
            gamectrl.UI_SHENGJI.guwu_button.interactable = false;
            gamectrl.UI_SHENGJI.guwu_zhe.fillAmount = guwu_cd / (120 - guwu * 3);
        }
    }
    public void guwu_click()
    {
        if (guwu_cd > 0)
            return;
        // Full cooldown 120 - guwu * 3 seconds, then a Guwu component is added to the selected
        // tower and z_data is called.
        guwu_cd = 120 - guwu * 3;
        gamectrl.UI_SHENGJI.tadata.gameObject.AddComponent<Guwu>();
        gamectrl.UI_SHENGJI.tadata.z_data();
    }

    //成长
    public void chengzhang_new()
    {
        // Same flow as jili_new, for the chengzhang level and controls.
        chengzhang = TD_static.chengzhang;
        if (chengzhang > 0)
        {
            gamectrl.UI_SHENGJI.chengzhang_button.gameObject.SetActive(true);
            gamectrl.UI_SHENGJI.chengzhang_zhe.fillAmount = 0;
            chengzhang_cd = 60;
        }
        else
        {
            gamectrl.UI_SHENGJI.chengzhang_button.gameObject.SetActive(false);
        }
    }
    public void chengzhang_update()
    {
        if (!Game_stop)
            chengzhang_cd -= Time.deltaTime * UI_BIANSU.SU;

        if (chengzhang == 0 || !gamectrl.UI_SHENGJI.gameObject.activeInHierarchy)
            return;

        if (gamectrl.UI_SHENGJI.tadata.ta_fl == TA_FL.辅助 || gamectrl.UI_SHENGJI.tadata.ta_fl == TA_FL.战术)
        {
            gamectrl.UI_SHENGJI.chengzhang_button.interactable = false;
            gamectrl.UI_SHENGJI.chengzhang_zhe.fillAmount = chengzhang_cd / (120 - chengzhang * 3);
            return;
        }

        if (chengzhang_cd < 0)
        {
            if (!gamectrl.UI_SHENGJI.chengzhang_button.interactable)
            {
                gamectrl.UI_SHENGJI.chengzhang_button.interactable = true;
                gamectrl.UI_SHENGJI.chengzhang_zhe.fillAmount = 0;
            }
        }
        else
        {
            gamectrl.UI_SHENGJI.chengzhang_button.interactable = false;
            gamectrl.UI_SHENGJI.chengzhang_zhe.fillAmount = chengzhang_cd / (120 - chengzhang * 3);
        }
    }
    public void chengzhang_click()
    {
        if (chengzhang_cd > 0)
            return;
        // Sets the full cooldown of 120 - chengzhang * 3 seconds, then adds ChengZhang to the
        // selected tower and calls z_data.
        chengzhang_cd = 120 - chengzhang * 3;
        gamectrl.UI_SHENGJI.tadata.gameObject.AddComponent<ChengZhang>();
        gamectrl.UI_SHENGJI.tadata.z_data();
    }

    //头脑
    public void tounao_new()
    {
        // Same flow as jili_new, for the tounao level and controls.
        tounao = TD_static.tounao;
        if (tounao > 0)
        {
            gamectrl.UI_SHENGJI.tounao_button.gameObject.SetActive(true);
            gamectrl.UI_SHENGJI.tounao_zhe.fillAmount = 0;
            tounao_cd = 60;
        }
        else
        {
            gamectrl.UI_SHENGJI.tounao_button.gameObject.SetActive(false);
        }
    }
    public void tounao_update()
    {
        if (!Game_stop)
            tounao_cd -= Time.deltaTime * UI_BIANSU.SU;

        if (tounao == 0 || !gamectrl.UI_SHENGJI.gameObject.activeInHierarchy)
            return;

        if (gamectrl.UI_SHENGJI.tadata.ta_fl == TA_FL.辅助 || gamectrl.UI_SHENGJI.tadata.ta_fl == TA_FL.战术)
        {
            gamectrl.UI_SHENGJI.tounao_button.interactable = false;
            gamectrl.UI_SHENGJI.tounao_zhe.fillAmount = tounao_cd / (120 - tounao * 3);
            return;
        }

        if (tounao_cd < 0)
        {
            if (!gamectrl.UI_SHENGJI.tounao_button.interactable)
            {
                gamectrl.UI_SHENGJI.tounao_button.interactable = true;
                gamectrl.UI_SHENGJI.tounao_zhe.fillAmount = 0;
            }
        }
        else
        {
            gamectrl.UI_SHENGJI.tounao_button.interactable = false;
            gamectrl.UI_SHENGJI.tounao_zhe.fillAmount = tounao_cd / (120 - tounao * 3);
        }
    }
    public void tounao_click()
    {
        if (tounao_cd > 0)
            return;
        // Sets the full cooldown of 120 - tounao * 3 seconds, then adds Tounao to the selected
        // tower and calls z_data.
        tounao_cd = 120 - tounao * 3;
        gamectrl.UI_SHENGJI.tadata.gameObject.AddComponent<Tounao>();
        gamectrl.UI_SHENGJI.tadata.z_data();
    }

    //范围
    public void fanwei_new()
    {
        // Same flow as jili_new, for the fanwei level and controls.
        fanwei = TD_static.fanwei;
        if (fanwei > 0)
        {
            gamectrl.UI_SHENGJI.fanwei_button.gameObject.SetActive(true);
            gamectrl.UI_SHENGJI.fanwei_zhe.fillAmount = 0;
            fanwei_cd = 60;
        }
        else
        {
            gamectrl.UI_SHENGJI.fanwei_button.gameObject.SetActive(false);
        }
    }
    public void fanwei_update()
    {
        if (!Game_stop)
            fanwei_cd -= Time.deltaTime * UI_BIANSU.SU;

        if (fanwei == 0 || !gamectrl.UI_SHENGJI.gameObject.activeInHierarchy)
            return;

        if (gamectrl.UI_SHENGJI.tadata.ta_fl == TA_FL.辅助 || gamectrl.UI_SHENGJI.tadata.ta_fl == TA_FL.战术)
        {
            gamectrl.UI_SHENGJI.fanwei_button.interactable = false;
            gamectrl.UI_SHENGJI.fanwei_zhe.fillAmount = fanwei_cd / (120 - fanwei * 3);
            return;
        }

        if (fanwei_cd < 0)
        {
            if (!gamectrl.UI_SHENGJI.fanwei_button.interactable)
            {
                gamectrl.UI_SHENGJI.fanwei_button.interactable = true;
                gamectrl.UI_SHENGJI.fanwei_zhe.fillAmount = 0;
            }
        }
        else
        {
            gamectrl.UI_SHENGJI.fanwei_button.interactable = false;
            gamectrl.UI_SHENGJI.fanwei_zhe.fillAmount = fanwei_cd / (120 - fanwei * 3);
        }
    }
    public void fanwei_click()
    {
        if (fanwei_cd > 0)
            return;
        // Sets the full cooldown of 120 - fanwei * 3 seconds, then adds Fanwei to the selected
        // tower and calls z_data.
        fanwei_cd = 120 - fanwei * 3;
        gamectrl.UI_SHENGJI.tadata.gameObject.AddComponent<Fanwei>();
        gamectrl.UI_SHENGJI.tadata.z_data();
    }

    //电量
    private List<TaData> MAX_DIAN = new List<TaData>();
    /// <summary>
    /// Towers that add main battery capacity. The capacity is recomputed from this list on every
    /// read of Max_DianLiang.
    /// </summary>
    public List<TaData> max_dian
    {
        get { return MAX_DIAN; }
        set { MAX_DIAN = value; }
    }
    public int Max_DianLiang
    {
        get
        {
            // Sums dianchi_l and skips null entries, so entries left null still sit in the list
            // but add nothing. Example: 40 + null + 25 gives 65.
            int tj = 0;
            for (int i = 0; i < MAX_DIAN.Count; i++)
            {
                if (MAX_DIAN[i] != null)
                {
                    tj += MAX_DIAN[i].dianchi_l;
                }
            }
            return tj;
        }
    }
    public float Now_DianLiang
    {
        get
        {
            // A float stored multiplied by an int key. The division gives a float, so fractional
            // charge survives the round trip.
            return Now_DianLiang_ / Now_DianLiang_key_;
        }
        set
        {
            Now_DianLiang_ = value * Now_DianLiang_key();
        }
    }
    float Now_DianLiang_;
    public int Now_DianLiang_key_ = 1;
    public int Now_DianLiang_key()
    {
        Now_DianLiang_key_ = TD_static.Range(2, 26);
        return Now_DianLiang_key_;
    }
    private List<TaData> BeiYong_Max_Dian = new List<TaData>();
    public List<TaData> beiyong_max_dian
    {
        get { return BeiYong_Max_Dian; }
        set { BeiYong_Max_Dian = value; }
    }
    /// <summary>
    /// Backup capacity, summed from beiyong_dianchi_l the same way. When it is 0, charging stops
    /// once the main store is full.
    /// </summary>
    public int BeiYong_Max_DianLiang
    {
        get
        {
            int tj = 0;
            for (int i = 0; i < BeiYong_Max_Dian.Count; i++)
            {
                if (BeiYong_Max_Dian[i] != null)
                {
                    tj += BeiYong_Max_Dian[i].beiyong_dianchi_l;
                }
            }
            return tj;
        }
    }
    public float Beiyong_Now_DianLiang
    {
        get
        {
            return Beiyong_Now_DianLiang_ / Beiyong_Now_DianLiang_key_;
        }
        set
        {
            Beiyong_Now_DianLiang_ = value * Beiyong_Now_DianLiang_key();
        }
    }
    float Beiyong_Now_DianLiang_;
    public int Beiyong_Now_DianLiang_key_ = 1;
    public int Beiyong_Now_DianLiang_key()
    {
        Beiyong_Now_DianLiang_key_ = TD_static.Range(2, 26);
        return Beiyong_Now_DianLiang_key_;
    }

    private List<TaData> MAX_CDIAN = new List<TaData>();
    public List<TaData> max_cdian
    {
        get { return MAX_CDIAN; }
        set { MAX_CDIAN = value; }
    }
    public float Max_CDianLiang
    {
        get
        {
            // The generator sum is raised by 3 percent per level of the tech 电-发电效率. Example:
            // outputs 10 and 5 at tech level 4 give 15 * 1.12 = 16.8 per charge tick.
            float tj = 0;
            for (int i = 0; i < MAX_CDIAN.Count; i++)
            {
                if (MAX_CDIAN[i] != null)
                {
                    tj += MAX_CDIAN[i].fadian_l;
                }
            }
            //发电效率
            tj = tj * (1 + TD_static.Keji("电-发电效率") * 0.03f);
            return tj;
        }
    }

    //充电
    private float chongdian_cd;
    /// <summary>
    /// Called from FixedUpdate. It runs only when the countdown has reached zero and at least one
    /// generator is listed. It fills the main store first, then the backup store, and then moves
    /// backup charge back into the main store.
    /// </summary>
    private void chongdian_update()
    {
        if (!Game_stop)
            chongdian_cd -= Time.deltaTime * UI_BIANSU.SU;

        // The countdown is reset to 1 second only when charge was added. When both stores are full
        // the check repeats on every physics step.
        if (chongdian_cd <= 0)
        {
            if (MAX_CDIAN.Count > 0)
            {
                // Read once, because each read walks the battery list.
                int max_l = Max_DianLiang;
                if (Now_DianLiang < max_l)
                {
                    // Clamps to capacity after adding. Example: max 100, stored 90, output 16.8
                    // gives 106.8, which is clamped to 100.
                    Now_DianLiang += Max_CDianLiang;
                    if (Now_DianLiang > max_l)
                        Now_DianLiang = max_l;
                    chongdian_cd = 1;
                    ui_top.ui_dianliang();
                }
                else
                {
                    // The backup store fills only while the main store is full and backup capacity
                    // exists. It is clamped to BeiYong_Max_DianLiang the same way.
                    if (BeiYong_Max_DianLiang > 0)
                    {
                        if (Now_DianLiang >= max_l)
                        {
                            Beiyong_Now_DianLiang += Max_CDianLiang;
                            if (Beiyong_Now_DianLiang > BeiYong_Max_DianLiang)
                                Beiyong_Now_DianLiang = BeiYong_Max_DianLiang;
                            chongdian_cd = 1;
                            ui_top.ui_dianliang();
                        }
                    }
                }



                // Refills the main store from backup whenever both conditions hold, even on a step
                // where no generation happened.
                if (Beiyong_Now_DianLiang > 0 && Now_DianLiang < max_l)
                {
                    //处理电量循环bug
                    int chayi = max_l - (int)Now_DianLiang;
                    if (Beiyong_Now_DianLiang <= chayi)
                    {
                        Now_DianLiang += Beiyong_Now_DianLiang;
                        Beiyong_Now_DianLiang = 0;
                    }
                    else
                    {
                        Beiyong_Now_DianLiang = Beiyong_Now_DianLiang - chayi;
                        Now_DianLiang += chayi;
                    }
                    ui_top.ui_dianliang();
                }

            }
        }
    }

    //UI
    public GameObject UI_zhongji;
    /// <summary>
    /// Called every 200 frames from LateUpdate. It shows the panel only while at least one of the
    /// three class lists has a tower.
    /// </summary>
    private void UI_zhongji_Update()
    {
        if (Gs_xstc.Count > 0 || Gs_dyck.Count > 0 || Gs_cyjx.Count > 0)
        {
            UI_zhongji.SetActive(true);
        }
        else
        {
            UI_zhongji.SetActive(false);
        }
    }

    //测试数字
    public static int testi;

    //taji_key_ZD_CS_byte _________________________________________________________

    public bool IS_Xuetiao = true;

    public bool IS_Texiao = true;

    public bool IS_Jingbao = true;

    //shezhi
    public bool IS_Texiao_chang;
    public bool IS_Jiadian;
    public bool IS_ShengYin;
    public bool IS_not_SAVE;
    public bool now_save;   //保存的标志   一个帧结束前执行保存
    public bool Game_stop;
    [SerializeField]
    private AudioSource yinle;
    //移动敏感
    public float mingandu;

    //taji_key_ZD_CS_byte _________________________________________________________

    private void isdiymap()
    {
        if (DiyMap.diymap != null)
        {
            isDiyMap = true;
            ui_top.ZuhePf_ui.SetActive(false);
        }
        else
        {
            isDiyMap = false;
        }
    }
    //整备载入
    private int zz1
    {
        get
        {
            return TD_static.zz1;
        }
        set
        {
            TD_static.zz1 = value;
        }
    }
    private int zz2
    {
        get
        {
            return TD_static.zz2;
        }
        set
        {
            TD_static.zz2 = value;
        }
    }
    //통계
    public int tj_tongbi;
    public int tj_boss;

    //缓存
    public List<OBJ_TIME> CHI_GameObject = new List<OBJ_TIME>();

    public Game_xkj game_xkj = new Game_xkj();

    //杀触
    private float guaimove_time;
    //快捷方式
    public List<JiNeng> hao_kjj;
    public hao_kuaijie hao_kj;
    /// <summary>
    /// Drops null entries, then shows the shortcut bar only if any remain.
    /// </summary>
    public void hao_kuaijie_()
    {
        //清理列表
        for (int i = 0; i < hao_kjj.Count; i++)
        {
            if (hao_kjj[i] == null)
            {
                hao_kjj.Remove(hao_kjj[i]);
                // Steps back after a removal so the entry that moved into slot i is checked too.
                i--;
            }
        }
        if (hao_kjj.Count > 0)
        {
            hao_kj.gameObject.SetActive(true);
        }
        else
        {
            hao_kj.gameObject.SetActive(false);
        }

    }

    //----------------------------------------------------------
    //  游戏结束  游戏开始
    //----------------------------------------------------------

    private void Awake()
    {
        // Sets the static reference in Awake, so other components' Start methods can already use
        // it. The display is kept from sleeping for the whole battle.
        tran = transform;
        gamedata = this;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        TD_static.KEJICHI_R();
        //地图管理
        if (MapGuanli != null)
        {
            MapGuanli.Awake_();
        }
    }

    /// <summary>
    /// Start has three steps: it loads options and tower data, checks for a custom map, and then
    /// either restores a save or builds a new game. The shared setup after that reads values set by
    /// either path.
    /// </summary>
    private void Start()
    {
        //变量
        GuaiData.yuansu_guai.Clear();

        //载入选项
        new_shezhi();
        //载入塔
        xml.Ta_load_data();
        xml.Zuhe_load_data();

        //检查自定义地图
        isdiymap();

        // The flag is cleared before loading, so a later Start in a new scene starts fresh unless
        // the flag is set again.
        if (TD_static.IS_load)
        {
            TD_static.IS_load = false;
            SAVE save = Load();
            Load_Game(save);
        }
        else
        {
            gamechuguai.nandu = TD_static.nandu;
            //难度设置
            GK gk = null;
            // With no level table loaded there is no GK to read, so the scene goes back to build
            // index 0 at normal time scale, and the rest of Start does not run.
            if (TD_static.static_gk == null)
            {
                gamesource.playsource(8, 1f, 1f);
                Time.timeScale = 1;
                SceneManager.LoadScene(0);
                return;
            }
            // Picks the first GK whose map equals this scene's map field. Each field below is read
            // from that entry by the difficulty index.
            for (int i = 0; i < TD_static.static_gk.Count; i++)
            {
                if (TD_static.static_gk[i].map == map)
                {
                    gk = TD_static.static_gk[i];
                    break;
                }
            }

            gamechuguai.nandu_xishu = (gk.get_nandu[gamechuguai.nandu]);

            // Starting money by difficulty: 0 gives 250, 1 gives 200, 2 gives 150. Any other value
            // leaves money at 0. Each later += reads and writes through the scaled property.
            switch (gamechuguai.nandu)
            {
                case 0:
                    money = 250;
                    break;
                case 1:
                    money = 200;
                    break;
                case 2:
                    money = 150;
                    break;
            }
            //银行贷款
            if (map == 14 || map == 19)
            {
                // Maps numbered 14 and 19 add 150. Example: difficulty 1 on map 14 with MapGuanli
                // present gives 200 + 150 + 100 = 450 before chushijin.
                money += 150;
                ui_top.top_tishi("银行赞助启动资金150铜币!", Color.yellow);
            }
            if (MapGuanli != null)
                money += 100;
            // The failure limit is the level's value for this difficulty plus TD_static.guaimax.
            gamevictory.shibai = gk.get_shibai[gamechuguai.nandu] + TD_static.guaimax;

            // Copies three task entries field by field. gk.get_renwu is called again for every
            // field.
            for (int i = 0; i < 3; i++)
            {
                gamevictory.renwu[i].RenWu = gk.get_renwu(gamechuguai.nandu)[i].RenWu;
                gamevictory.renwu[i].Bo = gk.get_renwu(gamechuguai.nandu)[i].Bo;
                gamevictory.renwu[i].RenWu_miaoshu = gk.get_renwu(gamechuguai.nandu)[i].RenWu_miaoshu;
            }

            //module--------------
            if (TD_static.chushijin > 0)
            {
                // The bonus is added and shown only when it is positive.
                money += TD_static.chushijin;
                ui_top.top_tishi("初始金额 +" + TD_static.chushijin, Color.green);
            }

            // The cap is five above the buy allowance. Example: chushirenkou 3 and hy.rk 2 give a
            // cap of 10 and ta_renkou_goumai 5.
            ta_renkou_max = (TD_static.chushirenkou + TD_static.hy.rk + 5);
            ta_renkou_now = 0;
            ta_renkou_goumai = (TD_static.chushirenkou + TD_static.hy.rk);
            // Zeroed through the setters, so every counter's key is drawn fresh for the new game.
            dieGuai = 0;
            nowGuai = 0;

            Now_DianLiang = 0;
            Beiyong_Now_DianLiang = 0;

            if (isDiyMap)
            {
                // On custom maps the obstacle, base and formation budgets each rise by 5, then the
                // 3x1 reward choice is rolled for the current wave and the map UI is refreshed.
                DiyMap.diymap.zhangai_max += 5;
                DiyMap.diymap.Taji_max += 5;
                DiyMap.diymap.Zhenfa_dian += 5;
                DiyMap.diymap.ui_jl3x1.Suiji_JL_3x1(gamechuguai.now_bo);
                DiyMap.diymap.UI_new();
            }
        }

        //成就系统
        TD_static.Load_GAMESAVEDATA();

        //部分UI更新
        ui_top.ui_new();
        // The shared setup below runs for both new and loaded games, so it reads the money, wave
        // and task state just set.
        ui_top.huantong_ui();
        //部分UI更新
        ui_top.uitext_bo(gamechuguai.now_bo);

        //任务变绿
        gamevictory.renwuK_shezhi();

        // Reads the five command levels from TD_static and sets each button. For a loaded game the
        // cooldowns restart at 60 seconds.
        jili_new();
        guwu_new();
        chengzhang_new();
        tounao_new();
        fanwei_new();

        // Runs after the difficulty factor is set by either path, because it can override
        // nandu_xishu.
        GongJi();

        //还原速度
        UI_BIANSU.SU = 1;

        // Game speed is reset to 1 just above. Module tech is applied only after MapGuanli.Start_,
        // and only when a save supplied levels.
        if (MapGuanli != null)
        {
            MapGuanli.Start_();

            //载入模块科技
            if (game_keji_bf.Count > 0 && game_keji.Length > 0)
            {
                // Entry i of the saved list goes to game_keji[i]. The two lengths are expected to
                // match.
                for (int i = 0; i < game_keji.Length; i++)
                {
                    game_keji[i].keji_now = game_keji_bf[i];
                    print("载入" + game_keji_bf[i] + game_keji[i]);
                }
            }
        }

    }

    /// <summary>
    /// Both the cooldowns and the charging use Time.deltaTime, which inside FixedUpdate is the
    /// fixed step, so their timing follows physics steps.
    /// </summary>
    private void FixedUpdate()
    {
        //塔功能
        jili_update();
        guwu_update();
        chengzhang_update();
        tounao_update();
        fanwei_update();
        chongdian_update();
    }

    private void LateUpdate()
    {
        // The panel check runs only on frames whose count is a multiple of 200, so a class list
        // change shows up after a delay.
        if (Time.frameCount % 200 == 0)
        {
            UI_zhongji_Update();
        }
        // A request made anywhere during the frame is handled once here, after all Update calls.
        // The flag is cleared even when IS_not_SAVE blocks the write.
        if (now_save)
        {
            now_save = false;
            if (!IS_not_SAVE)
                Save();
        }

    }





    //新游戏设置
    public void new_shezhi()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so every option stored this way counts
        // as off until it has been saved as nonzero.
        if (PlayerPrefs.GetInt("IS_Texiao") == 0)
        {
            IS_Texiao = false;
        }
        else IS_Texiao = true;

        if (PlayerPrefs.GetInt("IS_Jingbao") == 0)
        {
            IS_Jingbao = false;
        }
        else IS_Jingbao = true;

        // This flag is inverted: a stored 0 shows ui_top.xuetiao and clears IS_Xuetiao and
        // IS_Texiao_chang, while a nonzero value hides it.
        if (PlayerPrefs.GetInt("IS_Xuetiao") == 0)
        {
            IS_Texiao_chang = false;
            IS_Xuetiao = false;
            ui_top.xuetiao.gameObject.SetActive(true);
        }
        else
        {
            IS_Texiao_chang = true;
            IS_Xuetiao = true;
            ui_top.xuetiao.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("IS_Jiadian") == 0)
        {
            IS_Jiadian = false;
        }
        else IS_Jiadian = true;

        if (PlayerPrefs.GetInt("IS_Shengyin") == 0)
        {
            // Sound is switched through AudioListener.volume, which mutes every source in the
            // scene. Music has its own source at 0.2 when on.
            AudioListener.volume = 0;
            IS_ShengYin = false;
        }
        else
        {
            AudioListener.volume = 1;
            IS_ShengYin = true;
        }

        if (PlayerPrefs.GetInt("IS_Yinle") == 0)
        {
            yinle.volume = 0;
        }
        else
        {
            yinle.volume = 0.2f;
        }

        // Sensitivity is the only option here with a nonzero default. A missing key is written as
        // 0.6 so later reads find it.
        if (PlayerPrefs.HasKey("YIDONG_MINGAN"))
        {
            gamedata.mingandu = PlayerPrefs.GetFloat("YIDONG_MINGAN");
        }
        else
        {
            PlayerPrefs.SetFloat("YIDONG_MINGAN", 0.6f);
            gamedata.mingandu = 0.6f;
        }
    }



    //组件_______________________________________________________________________________________



    //-------
    //chu物体
    public GameObject chu_GameObject(GameObject chu, Vector3 p1, Quaternion r1)
    {
        // Spawning and removal go through the CHI pool, so objects created here should be removed
        // with shan_GameObject.
        return CHI.Get_CHI.chu_GameObject(chu, p1, r1);
    }
    //-------
    //删物体
    public void shan_GameObject(GameObject shan)
    {
        CHI.Get_CHI.shan_GameObject(shan);
    }

    //存档______________________
    //保存
    public void Save()
    {
        //存档
        IOHelper.SetData(TD_static.gameid + "zhandou_save", gamedata.Save_Game());
        // The save key is TD_static.gameid plus a fixed suffix, and Load reads the same key. The
        // notice animation plays after the write call returns.
        save_tishi.Play();
    }
    /// <summary>
    /// Returns whatever IOHelper gives for the key, cast to SAVE. Start calls this only when
    /// TD_static.IS_load was set.
    /// </summary>
    public SAVE Load()
    {
        //读档
        return (SAVE)IOHelper.GetData(TD_static.gameid + "zhandou_save", typeof(SAVE));
    }

    //怪物和塔_____________________________


    //存档
    public SAVE Save_Game()
    {
        //存档
        SAVE save = new SAVE();
        // Save_Game builds the snapshot that Load_Game reads back. Fields are copied as decoded
        // values, so no counter key is stored.
        save.name = "" + System.DateTime.Now.ToString("yyyy/MM/dd - HH:mm:ss");
        // The active scene's build index is stored as the map, and Load_Game uses it to find the
        // GK entry.
        save.map = SceneManager.GetActiveScene().buildIndex;
        save.zz1 = zz1;
        save.zz2 = zz2;

        save.zd_cs = TD_static.ZD_CS;
        save.money = this.money;
        save.huantong_cishu_now = huantong_cishu_now;
        save.tj_tongbi = tj_tongbi;
        save.tj_boss = tj_boss;
        save.now_guai = nowGuai;
        save.die_guai = dieGuai;
        save.ta_renkou_max = ta_renkou_max;
        save.ta_renkou_now = ta_renkou_now;
        save.ta_renkou_goumai = ta_renkou_goumai;

        save.Now_DianLiang = Now_DianLiang;
        save.Beiyong_Now_DianLiang = Beiyong_Now_DianLiang;

        save.bo = gamechuguai.now_bo;

        save.nandu = gamechuguai.nandu;
        save.nandu_xishu = gamechuguai.nandu_xishu;

        save.duoguai = TD_static.Static_duoguai;
        save.duoguai_nd = TD_static.static_duoguai_nd;
        save.gjn = gamechuguai.gjn;

        // The wave progress is read through Get_now_xiaobo and written back through Set_now_xiaobo
        // on load.
        save.now_xiaobo = gamechuguai.Get_now_xiaobo();
        save.chuguai_ing = gamechuguai.chuguai_ing;
        save.game_start = gamechuguai.game_start;

        save.now_jingying = gamechuguai.nowjingying;

        save.next_time_CHUGUAI = gamechuguai.next_time_CHUGUAI;

        save.renwu1 = gamevictory.renwu[0].IS_wancheng;
        save.renwu2 = gamevictory.renwu[1].IS_wancheng;
        save.renwu3 = gamevictory.renwu[2].IS_wancheng;
        save.shibai = gamevictory.shibai;

        // Custom-map data is saved only when isDiyMap was set in Start.
        if (isDiyMap)
        {
            save.zhangai_max = DiyMap.diymap.zhangai_max;
            save.zhangai_now = DiyMap.diymap.zhangai_now;
            save.Taji_max = DiyMap.diymap.Taji_max;
            save.Taji_now = DiyMap.diymap.Taji_now;
            save.Zhenfa_dian = DiyMap.diymap.Zhenfa_dian;

            //DiyMap_Dikuai_save
            foreach (KeyValuePair<Vector2Int, DiyMap_DiKuai> item in DiyMap.diymap.DiyMap_Start)
            {
                // Only tiles on layer 基_塔基 or 基_障碍_互 are stored. Load_Game places each one again
                // with Fk_sc_gh at its grid key.
                if (item.Value.now_ceng == DiyMap_enum_ModDiKuai.基_塔基 ||
                    item.Value.now_ceng == DiyMap_enum_ModDiKuai.基_障碍_互)
                    save.DiyMap_DiKuai.Add(new DiyMap_Dikuai_save(item.Key.x, item.Key.y, (int)item.Value.now_ceng));

            }
            //DiyMap_save
            for (int i = 0; i < DiyMap.diymap.list_Zhenfa.Count; i++)
            {
                // Stores each formation's Sc_sjzz, Zzjn_jszz, Zzzx_jszz and Dengji, which are the
                // fields Load_Game copies back into a new ZhenFa.
                DiyMap_ZhenFa_save diyMap_ZhenFa_S = new DiyMap_ZhenFa_save(DiyMap.diymap.list_Zhenfa[i].Sc_sjzz,
                    DiyMap.diymap.list_Zhenfa[i].Zzjn_jszz,
                    DiyMap.diymap.list_Zhenfa[i].Zzzx_jszz,
                    DiyMap.diymap.list_Zhenfa[i].Dengji);
                save.DiyMap_ZhenFa.Add(diyMap_ZhenFa_S);
            }
            for (int i = 0; i < DiyMap.diymap.list_Zhenfa_sy.Count; i++)
            {
                // A formation in use is stored as its centre cell and its Sc_sjzz. Load_Game
                // matches it again by that value on the tower base at that cell.
                DiyMap_ZhenFaSy_save diyMap_ZhenFaSy_Save = new DiyMap_ZhenFaSy_save(
                    DiyMap.diymap.list_Zhenfa_sy[i].Zx.ZuoBiao.x,
                    DiyMap.diymap.list_Zhenfa_sy[i].Zx.ZuoBiao.y,
                    DiyMap.diymap.list_Zhenfa_sy[i].zhenfa.Sc_sjzz);
                save.DiyMap_ZhenfaSy.Add(diyMap_ZhenFaSy_Save);
            }

        }

        //保存移动建筑
        for (int i = 0; i < yidong_jianzhu.Length; i++)
        {
            // Moving buildings are saved in array order, and Load_Game restores entry i onto
            // yidong_jianzhu[i].
            JianZhu_save yd_bc = new JianZhu_save();
            yd_bc.positon_x = yidong_jianzhu[i].transform.position.x;
            yd_bc.positon_y = yidong_jianzhu[i].transform.position.y;
            yd_bc.positon_z = yidong_jianzhu[i].transform.position.z;

            yd_bc.go_x = yidong_jianzhu[i].yinqin.now_go.x;
            yd_bc.go_y = yidong_jianzhu[i].yinqin.now_go.y;
            yd_bc.go_z = yidong_jianzhu[i].yinqin.now_go.z;

            save.jianzhu.Add(yd_bc);

        }

        //保存怪物数据
        foreach (GuaiData item in CHI.Get_CHI.CHI_MapGuaidata.Values)
        {
            // Walks every monster in the CHI pool's map. Rotation is saved as raw quaternion parts
            // and position from the transform.
            GuaiData temp = item;
            GUAI_save guai_temp = new GUAI_save();

            guai_temp.moxing = temp.moxing;

            guai_temp.positon_x = temp.transform.position.x;
            guai_temp.positon_y = temp.transform.position.y;
            guai_temp.positon_z = temp.transform.position.z;


            guai_temp.rotation_x = temp.transform.rotation.x;
            guai_temp.rotation_y = temp.transform.rotation.y;
            guai_temp.rotation_z = temp.transform.rotation.z;
            guai_temp.rotation_w = temp.transform.rotation.w;

            guai_temp.scale_x = temp.transform.localScale.x;
            guai_temp.scale_y = temp.transform.localScale.y;
            guai_temp.scale_z = temp.transform.localScale.z;

            // The current path target comes from Guai_GO, and Load_Game sends the monster on
            // toward the same point.
            Guai_GO go = temp.GetComponent<Guai_GO>();
            guai_temp.now_go_x = go.now_go.x;
            guai_temp.now_go_y = go.now_go.y;
            guai_temp.now_go_z = go.now_go.z;

            guai_temp.chenghao = temp.chenghao;
            guai_temp.bo = temp.bo;
            guai_temp.Guai_Xing = temp.Guai_Xing;
            guai_temp.Hp_max = temp.Hp_max;
            guai_temp.Hp_now = temp.Hp_now;
            guai_temp.hujia_leixing = temp.hujia_leixing;
            guai_temp.Hujia = temp.hujia_;
            guai_temp.Mokang = temp.mokang_;
            guai_temp.max_speed = temp.max_speed;
            guai_temp.jc_speed = temp.JC_speed;
            guai_temp.money = temp.money;
            guai_temp.caidian = temp.caidian;
            guai_temp.Renkou = temp.Renkou;
            guai_temp.shangkou = temp.Shang_buff;
            guai_temp.yuansu = temp.yuansu;
            guai_temp.you = temp.you;
            guai_temp.du_sh = temp.Du.du_sh;
            guai_temp.du_time = temp.Du.du_time;

            //技能
            guai_temp.guai_jineng = temp.guai_jineng.get_guai_jineng;

            // Each monster entry also carries its skill enum. The shield skills are applied again
            // on load.
            save.guai.Add(guai_temp);
        }

        //保存塔数据
        foreach (TaData item in CHI.Get_CHI.CHI_Tadata.Values)
        {
            TaData temp = item;
            // Towers without a base are skipped and are not saved.
            if (temp.diji != null)
            {
                TA_save ta_temp = new TA_save();

                ta_temp.moxing = temp.moxing;

                ta_temp.suoding = temp.suoding;

                // Position comes from the base and rotation from the tower, which matches how
                // Load_Game spawns the tower on its base.
                ta_temp.positon_x = temp.diji.transform.position.x;
                ta_temp.positon_y = temp.diji.transform.position.y;
                ta_temp.positon_z = temp.diji.transform.position.z;


                ta_temp.rotation_x = temp.transform.rotation.x;
                ta_temp.rotation_y = temp.transform.rotation.y;
                ta_temp.rotation_z = temp.transform.rotation.z;
                ta_temp.rotation_w = temp.transform.rotation.w;

                ta_temp.JICHU_gongJi = temp.JICHU_gongJi;
                ta_temp.JICHU_sudu = temp.JICHU_sudu;
                ta_temp.JICHU_fanwei = temp.JICHU_fanwei;
                ta_temp.JICHU_jineng = temp.JICHU_jineng;

                ta_temp.ZUEIHOU_gongji = temp.ZUEIHOU_gongji;
                ta_temp.ZUEIHOU_sudu = temp.ZUEIHOU_sudu;
                ta_temp.ZUEIHOU_fanwei = temp.ZUEIHOU_fanwei;
                ta_temp.ZUEIHOU_jineng = temp.ZUEIHOU_jineng;

                ta_temp.DNACANG_MAX = temp.DNACANG_MAX;
                ta_temp.DNACANG_HUANDAN_sudu = temp.DNACANG_HUANDAN_sudu;

                ta_temp.jingyan_beishu = temp.jingyan_beishu;
                ta_temp.zong_dengji = temp.zong_dengji;

                ta_temp.dengji = temp.dengji;
                ta_temp.exp = temp.exp;
                ta_temp.SJD_Now = temp.SJD_Now;

                //属性
                ta_temp.shengzhi_1 = temp.shengzhi_1;
                ta_temp.shengzhi_2 = temp.shengzhi_2;
                ta_temp.shengzhi_3 = temp.shengzhi_3;
                ta_temp.Shadi = temp.Shadi;
                ta_temp.ShaBoss = temp.shaboss;
                ta_temp.mairu_money = temp.mairu_money;
                ta_temp.maichu_money = temp.maichu_money;
                ta_temp.maichu_money_you = temp.maichu_money_you_;

                //技能
                for (int i = 0; i < temp.sueiji.Count; i++)
                {
                    // Each skill is stored through get_jineng, and JiNeng.set_jineng rebuilds it
                    // on load.
                    ta_temp.sueiji.Add(temp.sueiji[i].get_jineng);
                }

                DIJI diji_temp = temp.diji.GetComponent<DIJI>();

                //移动建筑
                if (diji_temp.g_jianzhu != null && diji_temp.g_jianzhu.yinqin != null)
                {
                    // A tower on a moving building is stored as two indices: which building in
                    // yidong_jianzhu, and which slot among that building's get_diji.
                    ta_temp.IS_YD = true;
                    for (int i = 0; i < yidong_jianzhu.Length; i++)
                    {
                        if (yidong_jianzhu[i] == diji_temp.g_jianzhu)
                        {
                            ta_temp.YD_on = i;
                            break;
                        }
                    }

                    // The slot search uses the building index found just above, so it compares by
                    // reference against that building's bases.
                    for (int i = 0; i < yidong_jianzhu[ta_temp.YD_on].get_diji.Length; i++)
                    {
                        if (yidong_jianzhu[ta_temp.YD_on].get_diji[i] == diji_temp)
                        {
                            ta_temp.diji_on = i;
                            break;
                        }
                    }
                }
                else
                    ta_temp.IS_YD = false;

                save.ta.Add(ta_temp);

            }


        }

        //存储模块科技
        if (game_keji.Length > 0)
        {
            // Stores one level per game_keji entry, in array order.
            for (int i = 0; i < game_keji.Length; i++)
            {
                save.gamekeji.Add(game_keji[i].keji_now);
                print("保存");
            }
        }


        //shangdian
        if (gamechuguai.tu15)
        {
            // Extra state for scenes with tu15. zb_shangdian records which of shops 1 to 3 is shop
            // 4's first route target. It stays at its default if none matches.
            save.sx = gamechuguai.tu15.sx;
            save.fhz = gamechuguai.tu15.fanghuzhao.gedang_now;
            save.fhz_money = gamechuguai.tu15.fanghuzhao.poduen_jiangli;
            save.fhz_boshu = gamechuguai.tu15.fanghuzhao.boshu;
            if (gamechuguai.tu15.Guaiwu_shangdian_4.next_lubiao[0] == gamechuguai.tu15.Guaiwu_shangdian_1.transform)
                save.zb_shangdian = 1;
            else if (gamechuguai.tu15.Guaiwu_shangdian_4.next_lubiao[0] == gamechuguai.tu15.Guaiwu_shangdian_2.transform)
                save.zb_shangdian = 2;
            else if (gamechuguai.tu15.Guaiwu_shangdian_4.next_lubiao[0] == gamechuguai.tu15.Guaiwu_shangdian_3.transform)
                save.zb_shangdian = 3;

        }

        if (gamechuguai.tu16)
        {
            // tu16 writes the same three shield fields. In a scene holding both, the tu16 values
            // are the ones stored.
            save.fhz = gamechuguai.tu16.fanghuzhao.gedang_now;
            save.fhz_money = gamechuguai.tu16.fanghuzhao.poduen_jiangli;
            save.fhz_boshu = gamechuguai.tu16.fanghuzhao.boshu;
        }
        if (MapGuanli != null)
        {
            // The grid is stored by its mod values only, and Load_Game feeds each one back through
            // pipei_mod.
            save.Map_Chi = new MapMod[MapGuanli.Map_size.x, MapGuanli.Map_size.y];
            for (int i = 0; i < MapGuanli.Map_chi.GetLength(0); i++)
            {
                for (int j = 0; j < MapGuanli.Map_chi.GetLength(1); j++)
                {
                    save.Map_Chi[i, j] = MapGuanli.Map_chi[i, j].mod;
                }
            }
            save.Luzhang = MapGuanli.Luzhang;
            save.Taji_1 = MapGuanli.Taji_1;
            save.Taji_2 = MapGuanli.Taji_2;
            save.Taji_4 = MapGuanli.Taji_4;
            save.Taji_6 = MapGuanli.Taji_6;

            save.Luzhang_now = MapGuanli.Luzhang_now;
            save.Taji_1_now = MapGuanli.Taji_1_now;
            save.Taji_2_now = MapGuanli.Taji_2_now;
            save.Taji_4_now = MapGuanli.Taji_4_now;
            save.Taji_6_now = MapGuanli.Taji_6_now;
            save.jianglibiao = MapGuanli.jianglibiao;
            save.jiangliliqu = MapGuanli.jiangliliqu;
        }

        return save;
    }

    /// <summary>
    /// Restores in order: counters and waves, tasks, map grid, custom map, moving buildings,
    /// monsters, towers, formations, module tech, shop and shield state, and finally the wave
    /// start. Towers need their bases, so the moving buildings are placed first.
    /// </summary>
    public void Load_Game(SAVE save)
    {
        //载入
        map = save.map;

        // Both values at 0 stand for a save without them, and they fall back to 6 and 5, which are
        // written to TD_static.
        if (save.zz1 == 0 && save.zz2 == 0)
        {
            zz1 = 6;
            zz2 = 5;
        }
        else
        {
            zz1 = save.zz1;
            zz2 = save.zz2;
        }
        TD_static.ZD_CS = save.zd_cs;
        // Decoded values are written through the setters, so every key is drawn fresh on load.
        this.money = save.money;
        huantong_cishu_now = save.huantong_cishu_now;
        tj_tongbi = save.tj_tongbi;
        tj_boss = save.tj_boss;
        nowGuai = save.now_guai;
        dieGuai = save.die_guai;
        ta_renkou_max = save.ta_renkou_max;
        ta_renkou_now = save.ta_renkou_now;
        ta_renkou_goumai = save.ta_renkou_goumai;

        Now_DianLiang = save.Now_DianLiang;
        Beiyong_Now_DianLiang = save.Beiyong_Now_DianLiang;

        gamechuguai.now_bo = save.bo;

        gamechuguai.nandu = save.nandu;
        gamechuguai.nandu_xishu = save.nandu_xishu;

        TD_static.Static_duoguai = save.duoguai;
        TD_static.static_duoguai_nd = save.duoguai_nd;
        gamechuguai.gjn = save.gjn;

        gamechuguai.Set_now_xiaobo(save.now_xiaobo);
        gamechuguai.chuguai_ing = save.chuguai_ing;

        gamechuguai.nowjingying = save.now_jingying;

        gamechuguai.next_time_CHUGUAI = save.next_time_CHUGUAI;

        GK gk = null;
        // The task texts come from the level data and not from the save. The save only says which
        // tasks were done.
        for (int i = 0; i < TD_static.static_gk.Count; i++)
        {
            if (TD_static.static_gk[i].map == map)
            {
                gk = TD_static.static_gk[i];
                break;
            }
        }
        if (gk != null)
            for (int i = 0; i < 3; i++)
            {
                gamevictory.renwu[i].RenWu = gk.get_renwu(gamechuguai.nandu)[i].RenWu;
                gamevictory.renwu[i].Bo = gk.get_renwu(gamechuguai.nandu)[i].Bo;
                gamevictory.renwu[i].RenWu_miaoshu = gk.get_renwu(gamechuguai.nandu)[i].RenWu_miaoshu;
            }

        // Completed tasks go through renwuwancheng, so the effects of completion run again, not
        // just the flag.
        if (save.renwu1)
            gamedata.gamevictory.renwuwancheng(0);
        if (save.renwu2)
            gamedata.gamevictory.renwuwancheng(1);
        if (save.renwu3)
            gamedata.gamevictory.renwuwancheng(2);
        gamevictory.shibai = save.shibai;

        if (MapGuanli != null)
        {
            // The grid restore assumes Map_chi is already built by MapGuanli.Awake_ with at least
            // the saved dimensions.
            MapGuanli.Luzhang = save.Luzhang;
            MapGuanli.Luzhang_now = save.Luzhang_now;
            MapGuanli.Taji_1 = save.Taji_1;
            MapGuanli.Taji_1_now = save.Taji_1_now;
            MapGuanli.Taji_2 = save.Taji_2;
            MapGuanli.Taji_2_now = save.Taji_2_now;
            MapGuanli.Taji_4 = save.Taji_4;
            MapGuanli.Taji_4_now = save.Taji_4_now;
            MapGuanli.Taji_6 = save.Taji_6;
            MapGuanli.Taji_6_now = save.Taji_6_now;
            MapGuanli.jianglibiao = save.jianglibiao;
            MapGuanli.jiangliliqu = save.jiangliliqu;
            for (int i = 0; i < save.Map_Chi.GetLength(0); i++)
            {
                for (int j = 0; j < save.Map_Chi.GetLength(1); j++)
                {
                    MapGuanli.Map_chi[i, j].pipei_mod(save.Map_Chi[i, j]);
                }
            }
        }

        //module diy
        if (isDiyMap)
        {
            // Budgets are restored and the UI refreshed before tiles are placed again.
            DiyMap.diymap.zhangai_max = save.zhangai_max;
            DiyMap.diymap.zhangai_now = save.zhangai_now;
            DiyMap.diymap.Taji_max = save.Taji_max;
            DiyMap.diymap.Taji_now = save.Taji_now;
            DiyMap.diymap.Zhenfa_dian = save.Zhenfa_dian;
            DiyMap.diymap.UI_new();
            //地块保存
            for (int i = 0; i < save.DiyMap_DiKuai.Count; i++)
            {
                Vector2Int vc = new Vector2Int(save.DiyMap_DiKuai[i].ZuoBiao_x, save.DiyMap_DiKuai[i].ZuoBiao_y);
                // Each saved tile is rebuilt at its grid cell with its stored layer.
                DiyMap.diymap.Fk_sc_gh(vc, (DiyMap_enum_ModDiKuai)save.DiyMap_DiKuai[i].DiKuai_lei);
            }
            //阵法  声波

            for (int i = 0; i < save.DiyMap_ZhenFa.Count; i++)
            {
                // Formations are rebuilt from Sc_sjzz, then level and the two extra fields are
                // copied in.
                ZhenFa zhenFa = new ZhenFa(save.DiyMap_ZhenFa[i].Sc_sjzz);
                zhenFa.Dengji = save.DiyMap_ZhenFa[i].Dengji;
                zhenFa.Zzjn_jszz = save.DiyMap_ZhenFa[i].Zzjn_jszz;
                zhenFa.Zzzx_jszz = save.DiyMap_ZhenFa[i].Zzzx_jszz;

                DiyMap.diymap.list_Zhenfa.Add(zhenFa);

            }
        }



        //载入移动建筑
        for (int i = 0; i < save.jianzhu.Count; i++)
        {
            // Each building is turned off, moved and turned on again, and only then are its target
            // and route resumed from the saved target point.
            yidong_jianzhu[i].gameObject.SetActive(false);
            yidong_jianzhu[i].transform.position = new Vector3(save.jianzhu[i].positon_x, save.jianzhu[i].positon_y, save.jianzhu[i].positon_z);
            yidong_jianzhu[i].gameObject.SetActive(true);
            yidong_jianzhu[i].yinqin.now_go = new Vector3(save.jianzhu[i].go_x, save.jianzhu[i].go_y, save.jianzhu[i].go_z);
            yidong_jianzhu[i].yinqin.go_nextlubiao(yidong_jianzhu[i].yinqin.now_go);
        }

        for (int i = 0; i < save.guai.Count; i++)
        {

            //chu
            Vector3 v2 = new Vector3(save.guai[i].positon_x, save.guai[i].positon_y, save.guai[i].positon_z);
            Quaternion q2 = new Quaternion(save.guai[i].rotation_x, save.guai[i].rotation_y, save.guai[i].rotation_z, save.guai[i].rotation_w);
            Vector3 v3 = new Vector3(save.guai[i].scale_x, save.guai[i].scale_y, save.guai[i].scale_z);

            // Monsters are spawned through the CHI pool by their saved moxing index into Guai,
            // then added to the pool's map so later saves find them.
            GuaiData bc1 = CHI.Get_CHI.Instantiate_GuaiData(save.guai[i].moxing, Guai[save.guai[i].moxing], v2, q2);
            bc1.transform.localScale = v3;

            GuaiData bc = bc1;

            CHI.Get_CHI.ADD_Guaidata(bc);
            bc.moxing = save.guai[i].moxing;

            bc.chenghao = save.guai[i].chenghao;
            bc.bo = save.guai[i].bo;
            bc.Guai_Xing = save.guai[i].Guai_Xing;
            bc.Hp_max = save.guai[i].Hp_max;
            bc.Hp_now = save.guai[i].Hp_now;
            bc.hujia_leixing = save.guai[i].hujia_leixing;
            bc.hujia_ = save.guai[i].Hujia;
            bc.mokang_ = save.guai[i].Mokang;
            bc.max_speed = save.guai[i].max_speed;
            bc.JC_speed = save.guai[i].jc_speed;
            bc.money = save.guai[i].money;
            bc.caidian = save.guai[i].caidian;
            bc.Renkou = save.guai[i].Renkou;
            bc.Shang_buff = save.guai[i].shangkou;
            bc.yuansu = save.guai[i].yuansu;
            if (save.guai[i].yuansu)
            {
                // Element monsters get effect prefab 47 attached. Remove then Add keeps a single
                // entry in the static list.
                chu_GameObject(Texiao_on[47], bc.transform.position, new Quaternion(0, 0, 0, 0)).GetComponent<texiao>().NEW(bc.gameObject);
                GuaiData.yuansu_guai.Remove(bc);
                GuaiData.yuansu_guai.Add(bc);
                bc.yuansu = true;
            }

            bc.you = save.guai[i].you;
            bc.Du.du_sh = save.guai[i].du_sh;
            bc.Du.du_time = save.guai[i].du_time;
            //技能  添加
            bc.guai_jineng.set_guai_jineng = save.guai[i].guai_jineng;
            bc.guai_jineng.set_guaidata = bc;
            // The two shield skills have their effect applied again on load. Every skill's visual
            // effect is then created.
            if (bc.guai_jineng.get_guai_jineng == Guai_JiNeng_enum.小护罩 || bc.guai_jineng.get_guai_jineng == Guai_JiNeng_enum.大护罩)
            {
                bc.guai_jineng.xiaoguo(bc);
            }
            bc.guai_jineng.texiao(bc);

            //寻找父物体下标
            Vector3 va3 = new Vector3(save.guai[i].now_go_x, save.guai[i].now_go_y, save.guai[i].now_go_z);
            // Sends the monster on toward its saved target point.
            bc1.guaigo.go_nextlubiao(va3);
        }
        //载入塔数据
        for (int i = 0; i < save.ta.Count; i++)
        {
            //chu地基
            Vector3 v2 = new Vector3(save.ta[i].positon_x, save.ta[i].positon_y, save.ta[i].positon_z);
            Quaternion q2 = new Quaternion(save.ta[i].rotation_x, save.ta[i].rotation_y, save.ta[i].rotation_z, save.ta[i].rotation_w);

            GameObject new_diji;

            //chu移动建筑
            if (save.ta[i].IS_YD)
            {
                // On a moving building the base is found by the two stored indices and hidden
                // while the tower stands on it.
                new_diji = yidong_jianzhu[save.ta[i].YD_on].get_diji[save.ta[i].diji_on].gameObject;
                new_diji.SetActive(false);
            }
            else
            {
                //移动建筑载入修复
                Collider[] chang = Physics.OverlapSphere(v2, 10);
                // Otherwise the base is found again with a 10-unit sphere overlap around the saved
                // point. It must be tagged DIJI and sit at that position, where Unity's Vector3
                // equality allows only a tiny difference.
                new_diji = null;
                for (int a = 0; a < chang.Length; a++)
                {
                    if (chang[a].tag == "DIJI" && chang[a].transform.position == v2)
                    {
                        new_diji = chang[a].gameObject;
                        chang[a].gameObject.SetActive(false);
                        break;
                    }
                }
            }

            //chu塔
            GameObject temp1 = Instantiate(Ta[save.ta[i].moxing], new_diji.transform.position, q2);
            // The prefab is chosen by its saved moxing index into Ta and placed at the base's
            // position with the saved rotation. The tower is parented to the base's parent, so it
            // moves with a moving building.
            TaData temp = temp1.GetComponent<TaData>();

            temp.moxing = save.ta[i].moxing;
            temp.suoding = save.ta[i].suoding;

            //parent
            temp1.transform.parent = new_diji.transform.parent;

            temp.diji = new_diji;

            temp.JICHU_gongJi = save.ta[i].JICHU_gongJi;
            temp.JICHU_sudu = save.ta[i].JICHU_sudu;
            temp.JICHU_fanwei = save.ta[i].JICHU_fanwei;
            temp.JICHU_jineng = save.ta[i].JICHU_jineng;

            temp.ZUEIHOU_gongji = save.ta[i].ZUEIHOU_gongji;
            temp.ZUEIHOU_sudu = save.ta[i].ZUEIHOU_sudu;
            temp.ZUEIHOU_fanwei = save.ta[i].ZUEIHOU_fanwei;
            temp.ZUEIHOU_jineng = save.ta[i].ZUEIHOU_jineng;

            temp.SJD_Now = save.ta[i].SJD_Now;

            temp.shengzhi_1 = save.ta[i].shengzhi_1;
            temp.shengzhi_2 = save.ta[i].shengzhi_2;
            temp.shengzhi_3 = save.ta[i].shengzhi_3;

            temp.jingyan_beishu = save.ta[i].jingyan_beishu;
            temp.zong_dengji = save.ta[i].zong_dengji;
            temp.dengji = save.ta[i].dengji;
            temp.exp = save.ta[i].exp;

            temp.DNACANG_MAX = save.ta[i].DNACANG_MAX;
            temp.DNACANG_HUANDAN_sudu = save.ta[i].DNACANG_HUANDAN_sudu;
            temp.Shadi = save.ta[i].Shadi;
            temp.shaboss = save.ta[i].ShaBoss;
            //存  花费  资源
            temp.mairu_money = save.ta[i].mairu_money;
            temp.maichu_money = save.ta[i].maichu_money;
            temp.maichu_money_you_ = save.ta[i].maichu_money_you;
            //保存技能
            for (int j = 0; j < save.ta[i].sueiji.Count; j++)
            {
                // Skills are rebuilt one by one with set_jineng and tied to this tower.
                JiNeng jn = new JiNeng();
                jn.set_jineng(save.ta[i].sueiji[j], temp);
                temp.sueiji.Add(jn);
            }

            DIJI diji_g = new_diji.GetComponent<DIJI>();
            // The base keeps a link back to its tower.
            diji_g.tadata = temp;

            if (isDiyMap)
            {
                // On custom maps the turret is doubled in size. Elsewhere the base's building runs
                // pp.
                temp.paotai.localScale *= 2;
            }
            else
                diji_g.g_jianzhu.pp();

            // ZJJN runs after all saved stats and skills are in place.
            temp.ZJJN();

        }

        if (isDiyMap)
        {
            //阵法  声波
            for (int i = 0; i < save.DiyMap_ZhenfaSy.Count; i++)
            {
                // Runs after every tower is placed. For each saved formation, the first match by
                // Sc_sjzz on the centre cell's base is activated, then Zf_Pp runs over the whole
                // map.
                Vector2Int vc = new Vector2Int(save.DiyMap_ZhenfaSy[i].Zx_Zuobiao_x, save.DiyMap_ZhenfaSy[i].Zx_Zuobiao_y);
                for (int j = 0; j < DiyMap.diymap.DiyMap_Taji[vc].zf_pp.Count; j++)
                {
                    if (DiyMap.diymap.DiyMap_Taji[vc].zf_pp[j].zhenfa.Sc_sjzz == save.DiyMap_ZhenfaSy[i].ZF_zz)
                    {
                        DiyMap.diymap.DiyMap_Taji[vc].zf_pp[j].Set_ppjineng();
                        break;
                    }
                }
            }
            DiyMap.diymap.Zf_Pp();
        }
        //存储模块科技
        if (save.gamekeji.Count > 0)
        {
            // Keeps the list so Start can apply it again after MapGuanli.Start_.
            game_keji_bf = save.gamekeji;
        }

        if (game_keji.Length > 0)
        {
            for (int i = 0; i < game_keji.Length; i++)
            {
                game_keji[i].keji_now = save.gamekeji[i];
                print("载入" + save.gamekeji[i] + game_keji[i]);
            }
        }
        //载入
        //收益 buff  房护罩
        if (gamechuguai.tu15)
        {
            // The shield effect is hidden when no block charge is left.
            gamechuguai.tu15.sx = save.sx;
            gamechuguai.tu15.fanghuzhao.gedang_now = save.fhz;
            gamechuguai.tu15.fanghuzhao.poduen_jiangli = save.fhz_money;
            gamechuguai.tu15.fanghuzhao.boshu = save.fhz_boshu;
            if (gamechuguai.tu15.fanghuzhao.gedang_now == 0)
                gamechuguai.tu15.fanghuzhao.texiao_.SetActive(false);

            //商店路标
            if (save.zb_shangdian == 1)
                gamechuguai.tu15.Guaiwu_shangdian_4.next_lubiao = new Transform[] { gamechuguai.tu15.Guaiwu_shangdian_1.transform };
            else if (save.zb_shangdian == 2)
                gamechuguai.tu15.Guaiwu_shangdian_4.next_lubiao = new Transform[] { gamechuguai.tu15.Guaiwu_shangdian_2.transform };
            else if (save.zb_shangdian == 3)
                gamechuguai.tu15.Guaiwu_shangdian_4.next_lubiao = new Transform[] { gamechuguai.tu15.Guaiwu_shangdian_3.transform };

            // The shop route is set again above as a one-element array that points at shop 1, 2 or
            // 3. Any other stored number leaves the scene's route as it is. The display refresh
            // runs either way.
            gamechuguai.tu15.sxxianshi();

        }

        if (gamechuguai.tu16)
        {
            // tu16 reads the same shared shield fields that Save_Game wrote.
            gamechuguai.tu16.fanghuzhao.gedang_now = save.fhz;
            gamechuguai.tu16.fanghuzhao.poduen_jiangli = save.fhz_money;
            gamechuguai.tu16.fanghuzhao.boshu = save.fhz_boshu;
        }

        if (save.game_start)
        {
            // If the wave had already started, the start button's action runs, so the battle
            // resumes in motion.
            button_newxt_start.button_start();
        }
    }



    /// <summary>
    /// Multiplies the tower's base stats by persistent tech factors. The general attack and wisdom
    /// factors apply to every class, then class bonuses stack on top. Int casts drop fractions.
    /// </summary>
    public void keji_ta(TaData ta)
    {
        //攻击
        ta.JICHU_gongJi = (int)(ta.JICHU_gongJi * TD_static.ta_Gongji(ta.ta_fl));
        //智慧
        ta.JICHU_jineng = (int)(ta.JICHU_jineng * TD_static.zhihui(ta.ta_fl));

        // Class bonuses use teshu(class) in steps of 1, 2, 10 or 20 percent per level, depending
        // on the stat.
        if (ta.ta_fl == TA_FL.枪)
        {
            ta.JICHU_sudu = ta.JICHU_sudu * (1 + TD_static.teshu(ta.ta_fl) * 0.01f);
            ta.DNACANG_MAX = (int)(ta.DNACANG_MAX * (1 + TD_static.teshu(ta.ta_fl) * 0.1f));
        }

        // Example for 弓: base attack 100 with ta_Gongji 1.2 gives 120, and then teshu 5 gives 120
        // * 1.05 = 126.
        if (ta.ta_fl == TA_FL.弓)
        {
            ta.JICHU_gongJi = (int)(ta.JICHU_gongJi * (1 + TD_static.teshu(ta.ta_fl) * 0.01f));
            ta.JICHU_jineng = (int)(ta.JICHU_jineng * (1 + TD_static.teshu(ta.ta_fl) * 0.01f));
        }

        if (ta.ta_fl == TA_FL.近战)
        {
            //攻击
            ta.JICHU_gongJi = (int)(ta.JICHU_gongJi * (1 + TD_static.teshu(ta.ta_fl) * 0.01f));
            //范围
            ta.JICHU_fanwei = (int)(ta.JICHU_fanwei * (1 + TD_static.teshu(ta.ta_fl) * 0.02f));
        }

        if (ta.ta_fl == TA_FL.炸弹)
        {
            //攻击
            ta.JICHU_gongJi = (int)(ta.JICHU_gongJi * (1 + TD_static.teshu(ta.ta_fl) * 0.01f));
            //智慧
            ta.JICHU_jineng = (int)(ta.JICHU_jineng * (1 + TD_static.teshu(ta.ta_fl) * 0.01f));
            //装填
            ta.DNACANG_HUANDAN_sudu = ta.DNACANG_HUANDAN_sudu * (1 + TD_static.teshu(ta.ta_fl) * 0.02f);
        }

        if (ta.ta_fl == TA_FL.喷射)
        {
            ta.DNACANG_MAX = (int)(ta.DNACANG_MAX * (1 + TD_static.teshu(ta.ta_fl) * 0.2f));
        }

        // 辅助 and 战术 add fuzhu_fanwei directly as a fraction, not as a per-level percentage.
        if (ta.ta_fl == TA_FL.辅助 || ta.ta_fl == TA_FL.战术)
        {
            ta.JICHU_fanwei = (int)(ta.JICHU_fanwei * (1 + TD_static.fuzhu_fanwei(ta.ta_fl)));
        }

        if (ta.ta_fl == TA_FL.能量)
        {
            ta.DNACANG_HUANDAN_sudu = ta.DNACANG_HUANDAN_sudu * (1 + TD_static.teshu(ta.ta_fl) * 0.01f);
        }

        if (ta.ta_fl == TA_FL.资源)
        {
            ta.JICHU_gongJi = (int)(ta.JICHU_gongJi * (1 + TD_static.teshu(ta.ta_fl) * 0.01f));
            ta.JICHU_jineng = (int)(ta.JICHU_jineng * (1 + TD_static.teshu(ta.ta_fl) * 0.01f));
        }

        // 实习生 gets the wisdom factor twice: first as a multiplier above, then as 1 percent per
        // level here.
        if (ta.ta_fl == TA_FL.实习生)
        {
            ta.JICHU_jineng = (int)(ta.JICHU_jineng * (1 + TD_static.zhihui(ta.ta_fl) * 0.01f));
        }

    }

    /// <summary>
    /// Sets flat x_ bonuses from unlocks in the persistent save, per tower class. Values are
    /// assigned, not added, so calling it again does not stack them.
    /// </summary>
    public void xkeji_ta(TaData ta)
    {
        switch (ta.ta_fl)
        {
            case TA_FL.枪:
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("枪-基础攻击"))
                {
                    ta.x_gj = 10;
                }
                break;
            case TA_FL.弓:
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("弓-快速填充"))
                {
                    // Some bonuses are 10 percent of the tower's own current stat, so they depend
                    // on keji_ta having run first.
                    ta.x_hd = ta.DNACANG_HUANDAN_sudu * 0.1f;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("弓-快速射击"))
                {
                    ta.x_gs = ta.jichu_sudui2 * 0.1f;
                }

                break;
            case TA_FL.近战:
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("近战-基础攻击"))
                {
                    ta.x_gj = 10;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("近战-基础范围"))
                {
                    ta.x_fw = 5;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("近战-基础攻速"))
                {
                    ta.x_gs = ta.jichu_sudui2 * 0.1f;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("近战-基础体力"))
                {
                    ta.x_dc = 20;
                }
                break;
            case TA_FL.炸弹:
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("炸弹-基础攻击"))
                {
                    ta.x_gj = 30;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("炸弹-弹仓"))
                {
                    ta.x_dc = 1;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("炸弹-基础智慧"))
                {
                    ta.x_zh = 10;
                }
                break;
            case TA_FL.喷射:
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("喷-换弹速度"))
                {
                    ta.x_hd = ta.DNACANG_HUANDAN_sudu * 0.1f;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("喷-弹仓"))
                {
                    ta.x_dc = 20;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("喷-基础智慧"))
                {
                    ta.x_zh = 10;
                }
                break;
            case TA_FL.辅助:
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("辅助-基础范围"))
                {
                    ta.x_fw = 5;
                }
                break;
            case TA_FL.战术:
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("战术-基础范围"))
                {
                    ta.x_fw = 5;
                }
                break;
            case TA_FL.能量:
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("能量-快速充能"))
                {
                    ta.x_hd = ta.DNACANG_HUANDAN_sudu * 0.1f;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("能量-基础智慧"))
                {
                    ta.x_zh = 30;
                }
                break;
            case TA_FL.资源:
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("资源-基础攻击"))
                {
                    ta.x_gj = 10;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("资源-基础智慧"))
                {
                    ta.x_zh = 20;
                }
                break;
            // 电 towers get bonuses here but no class bonus in keji_ta.
            case TA_FL.电:
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("电-基础攻击"))
                {
                    ta.x_gj = 30;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("电-基础智慧"))
                {
                    ta.x_zh = 30;
                }
                break;
            case TA_FL.实习生:
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("实习生-基础智慧"))
                {
                    ta.x_zh = 30;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("实习生-基础弹夹"))
                {
                    ta.x_dc = 2;
                }
                break;
        }
    }


    /// <summary>
    /// Sets a lasting flag when either balance in the persistent save is above its recorded value
    /// by more than 8000 or 1000. While the flag is set, the battle's difficulty factor becomes 10.
    /// </summary>
    private void GongJi()
    {
        TD_static.Load_GAMESAVEDATA();
        if (TD_static.static_GAMEDATASAVE.gamebi > TD_static.static_GAMEDATASAVE.zj_jinbi + 8000 || TD_static.static_GAMEDATASAVE.keyanbi > TD_static.static_GAMEDATASAVE.zj_yinbi + 1000)
        {
            // Stored in PlayerPrefs, and no shown code clears it, so the effect carries over to
            // every later battle.
            PlayerPrefs.SetInt("gongji_dqzb", 1);
            TD_static.GongJi = true;
        }

        if (PlayerPrefs.HasKey("gongji_dqzb"))
            if (PlayerPrefs.GetInt("gongji_dqzb") == 1)
            {
                print("开始游戏存档");
                // Overrides the nandu_xishu that Start or Load_Game set, which is why GongJi runs
                // after both paths.
                gamechuguai.nandu_xishu = 10;
                TD_static.GongJi = true;
                PlayerPrefs.SetInt("gongji_dqzb", 1);
            }
    }

    /// <summary>
    /// Throttled to once every 5 seconds of Time.time. Each pooled monster's guaigo.fh runs, and
    /// calls inside the window do nothing.
    /// </summary>
    public void guaimove()
    {
        if (Time.time > guaimove_time)
        {
            foreach (KeyValuePair<string, GuaiData> item in CHI.Get_CHI.CHI_MapGuaidata)
            {
                item.Value.guaigo.fh();
            }
            guaimove_time = Time.time + 5;
        }
    }

}
