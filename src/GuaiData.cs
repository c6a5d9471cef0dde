/*
 * Holds one monster's stats and status effects and turns hits into health loss. new_guai_shezhi
 * runs on each spawn: it resets the stat and status fields, builds the skill, sets navigation
 * speed and registers the monster with CHI and the live count. FixedUpdate then calls meimiao once
 * per accumulated second to tick slows, tower auras, colour and poison. Damage runs through SH,
 * then the physical, magic or true branch, then kouxue, which adds the weak-point bonus and calls
 * siwang at zero health; siwang pays coins, updates counters and destroys the object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// 怪物数据：每个怪物预制体(GameData.Guai[])上的组件,与 Guai_GO 在同一物体上
/// </summary>
public class GuaiData : MonoBehaviour {
    //元素怪物
    public static List<GuaiData> yuansu_guai = new List<GuaiData>();

    public Transform tran;
    public Guai_GO guaigo;
    public Guai_xuetiao xuetiao;        //血条
    public Renderer[] renderers;
    public int moxing;                  //模型(GameData.Guai 下标)
    public string chenghao;             //称号 老板 多强精英 分裂小怪
    public int bo;                      //出场的波数(老板任务按它提交)
    public int Guai_Xing;
    public bool die;

    //生命
    public long Hp_max;
    public long Hp_now;
    //护甲
    public ShuXing hujia_leixing;
    public int hujia_;
    public int mokang_;
    /// <summary>
    /// Each point of momian or wumian cuts magic or physical damage by 10% after resistances; 10
    /// points make it 0, which kouxue ignores.
    /// </summary>
    public int momian;                  //魔免(10%)
    public int wumian;                  //物免(10%)
    //速度
    public float max_speed;
    public float JC_speed;              //加成速度
    //奖励
    public int money;
    public int caidian;
    public int Renkou;
    //减益
    public int Shang_buff;              //伤口(%)
    public bool yuansu;
    public int you;                     //油
    public du Du = new du();
    public float jiansu_bl;             //减速(0.3 = -30%)
    public float jiansu_time;
    public int zs_hujia;                //战术塔降低的护甲
    public int zs_mokang;               //战术塔降低的魔抗
    public int zs_ruodian;              //弱点光环 受到伤害+%
    public int zs_xuruo;                //虚弱光环 减速%
    //技能
    public Guai_JiNeng guai_jineng = new Guai_JiNeng();
    public float ziyu_time;
    public bool IS_fanghuzhao;
    public Fangyuzhao fanghuzhao;

    NavMeshAgent nav;
    float miao_time;                    //每秒计时

    void Awake()
    {
        tran = transform;
        nav = GetComponent<NavMeshAgent>();
    }

    /// <summary>
    /// 新怪物设置：数值 称号 大小 技能,登记到缓存并计入场上怪物
    /// </summary>
    public void new_guai_shezhi(int hp, ShuXing hujia_leixing, int hujia, int mokang, float max_speed, int money, int renkou, string chenghao, Vector3 daxiao, int caidian, Guai_JiNeng_enum jineng)
    {
        Hp_max = hp;
        Hp_now = hp;
        this.hujia_leixing = hujia_leixing;
        hujia_ = hujia;
        mokang_ = mokang;
        momian = 0;
        wumian = 0;
        this.max_speed = max_speed;
        JC_speed = 0;
        this.money = money;
        Renkou = renkou;
        this.chenghao = chenghao;
        transform.localScale = daxiao;
        this.caidian = caidian;
        die = false;
        Shang_buff = 0;
        you = 0;
        Du.qc();
        ziyu_time = 0;
        jiansu_bl = 0;
        jiansu_time = 0;
        zs_hujia = 0;
        zs_mokang = 0;
        IS_fanghuzhao = false;
        fanghuzhao = null;

        //技能  增益一次型在这里生效
        guai_jineng = new Guai_JiNeng(jineng, this);
        if (guai_jineng.leixing() == Guai_JiNeng_leixing.一次)
        {
            guai_jineng.xiaoguo(this);
        }
        guai_jineng.texiao(this);
        LIJI_jiansu();
        xuetiao.newxuetiao();

        CHI.Get_CHI.ADD_Guaidata(this);
        //分裂小怪不计数量
        if (chenghao != "分裂小怪")
        {
            GameData.gamedata.nowGuai++;
        }
        GameData.gamedata.ui_top.ui_new_nowguai();
    }


    void FixedUpdate()
    {
        if (die || GameData.gamedata.Game_stop)
        {
            return;
        }
        miao_time += Time.deltaTime;
        if (miao_time >= 1)
        {
            // Subtracting keeps the overshoot: 1.02 leaves 0.02, so the ticks don't drift.
            miao_time -= 1;
            meimiao();
        }
    }

    /// <summary>
    /// 每秒: 每秒型技能 减速 颜色 毒
    /// </summary>
    void meimiao()
    {
        if (guai_jineng.leixing() == Guai_JiNeng_leixing.每秒)
        {
            guai_jineng.xiaoguo(this);
        }
        if (jiansu_time > 0)
        {
            // Timers drop by UI_BIANSU.SU per tick, the factor LIJI_jiansu also applies to speed;
            // an expired slow clears its ratio.
            jiansu_time -= UI_BIANSU.SU;
            if (jiansu_time <= 0)
            {
                jiansu_bl = 0;
            }
        }
        //战术塔光环(弱点 虚弱): 同类不叠加,取范围内最高的
        zs_ruodian = 0;
        zs_xuruo = 0;
        foreach (TaData ta in CHI.Get_CHI.CHI_Tadata.Values)
        {
            if ((ta.ruodian > 0 || ta.xuruo > 0) && Vector3.Distance(ta.transform.position, tran.position) <= ta.zong_fanwei)
            {
                zs_ruodian = System.Math.Max(zs_ruodian, ta.ruodian);
                zs_xuruo = System.Math.Max(zs_xuruo, ta.xuruo);
            }
        }
        LIJI_jiansu();
        yanse();
        //毒(魔法伤害)
        if (Du.du_time > 0)
        {
            Du.du_time -= UI_BIANSU.SU;
            // Tower and damage are read before Du.qc(), so the final tick uses the poison's own
            // values; each tick deals du_sh × SU, truncated.
            TaData ta = Du.tadata;
            long sh = (long)(Du.du_sh * UI_BIANSU.SU);
            if (Du.du_time <= 0)
            {
                Du.qc();
            }
            // Poison skips SH, so it cannot be dodged and ignores element matchups.
            mofashanghai(sh, ta);
        }
    }

    /// <summary>
    /// 治疗,不超过最大生命
    /// </summary>
    public void ziliao(long zl)
    {
        Hp_now += zl;
        if (Hp_now > Hp_max)
        {
            Hp_now = Hp_max;
        }
        xuetiao.newxuetiao();
    }

    /// <summary>
    /// 加成速度(0.5 = +50%)
    /// </summary>
    public void jc_sudu(float sd)
    {
        // Bonuses add up (0.5 then 0.3 gives +80%), but the agent keeps its old speed until the
        // next LIJI_jiansu call.
        JC_speed += sd;
    }

    /// <summary>
    /// 减速 bl:比例(0.3 = -30%) time:秒  取较强的一个
    /// </summary>
    public void jiansu(float bl, float time)
    {
        // Ratio and time are maxed separately: 0.3 with 1 s left plus 0.2 for 3 s leaves 0.3 for 3
        // s.
        if (bl >= jiansu_bl)
        {
            jiansu_bl = bl;
        }
        if (time > jiansu_time)
        {
            jiansu_time = time;
        }
        LIJI_jiansu();
    }

    /// <summary>
    /// 立即计算速度并交给寻路(冲锋无视减速)
    /// </summary>
    public void LIJI_jiansu()
    {
        // Example: max 4, JC 0.5, slow 0.3, weakness 20 and SU 1 give 4 × 1.5 × 0.7 × 0.8 = 3.36;
        // charge keeps the bonus but skips both slow factors.
        float sd = max_speed * (1 + JC_speed);
        if (guai_jineng.get_guai_jineng != Guai_JiNeng_enum.冲锋)
        {
            sd *= (1 - jiansu_bl) * (1 - zs_xuruo * 0.01f);
        }
        nav.speed = sd * UI_BIANSU.SU;
    }

    /// <summary>
    /// 传送后清除战术塔效果
    /// </summary>
    public void zhanshu_Remove()
    {
        zs_hujia = 0;
        zs_mokang = 0;
    }

    /// <summary>
    /// 伤害 lei:伤害类别 0物理 1魔法 2真实  sx:攻击的属性(属性相克)
    /// 闪避在这里生效
    /// </summary>
    public void SH(int lei, long sh, TaData tadata, ShuXing sx)
    {
        if (die)
        {
            return;
        }
        //闪避
        if ((guai_jineng.get_guai_jineng == Guai_JiNeng_enum.闪避1 && Random.Range(0, 100) < 45)
            || (guai_jineng.get_guai_jineng == Guai_JiNeng_enum.闪避2 && Random.Range(0, 100) < 90))
        {
            return;
        }
        // The matchup is an integer percent applied before armor, multiplying first: 150 damage at
        // 40 becomes 60.
        sh = sh * xiangke(sx) / 100;
        switch (lei)
        {
            case 0:
                //破甲 无视部分护甲
                kouxue((long)(sh * jianmian((int)((hujia_ - zs_hujia) * (1 - (tadata ? tadata.pojia : 0)))) * (1 - wumian * 0.1f)));
                break;
            case 1:
                mofashanghai(sh, tadata);
                break;
            default:
                zhenshi_shanghai(sh, tadata);
                break;
        }
    }

    /// <summary>
    /// 真实伤害(无视护甲)
    /// </summary>
    public void zhenshi_shanghai(long sh, TaData tadata)
    {
        kouxue(sh);
    }

    /// <summary>
    /// 术法伤害(魔抗减免)
    /// </summary>
    public void mofashanghai(long sh, TaData tadata)
    {
        // Resist 50 with a 30 cut gives 20 and factor 100/120, so 120 damage becomes about 100
        // before momian.
        kouxue((long)(sh * jianmian(mokang_ - zs_mokang) * (1 - momian * 0.1f)));
    }

    /// <summary>
    /// 属性相克(%): 地>水>火>风>地 克制200% 被克40% (同 on_zhuxi_BUFF 的说明)
    /// </summary>
    int xiangke(ShuXing sx)
    {
        Game_xkj xkj = GameData.gamedata.game_xkj;
        // Each level of the attacking element's tech adds 10 to the strong value; zhenduei adds 50
        // and lowers the weak value by 10, giving 250 and 30 with no element tech.
        int ke = 200;
        int beike = 40;
        switch (sx)
        {
            case ShuXing.地: if (xkj.shuxing_di) ke += xkj.shuxing_di_x * 10; break;
            case ShuXing.水: if (xkj.shuxing_shui) ke += xkj.shuxing_shui_x * 10; break;
            case ShuXing.火: if (xkj.shuxing_huo) ke += xkj.shuxing_huo_x * 10; break;
            case ShuXing.风: if (xkj.shuxing_feng) ke += xkj.shuxing_feng_x * 10; break;
        }
        if (xkj.shuxing_zhenduei)
        {
            ke += 50;
            beike -= 10;
        }
        // Elements compare by integer value in a cycle of four: 0 beats 1 and loses to 3, and 1
        // beats 2 and loses to 0; equal or other pairs give 100.
        if (((int)sx + 1) % 4 == (int)hujia_leixing)
        {
            return ke;
        }
        if (((int)hujia_leixing + 1) % 4 == (int)sx)
        {
            return beike;
        }
        return 100;
    }

    /// <summary>
    /// 护甲(魔抗)减免后的倍数: 正数 100/(100+甲), 负数伤害加深
    /// </summary>
    float jianmian(int jia)
    {
        // Armor 100 gives 0.5; −100 gives 2 − 0.5 = 1.5, and more negative armor nears double but
        // never reaches it. Both branches give 1 at zero.
        if (jia >= 0)
        {
            return 100f / (100 + jia);
        }
        return 2 - 100f / (100 - jia);
    }

    /// <summary>
    /// 扣血,血量为0时死亡(塔的击杀数由攻击方记)
    /// </summary>
    void kouxue(long sh)
    {
        if (die || sh <= 0)
        {
            return;
        }
        //弱点: 受到伤害增加
        Hp_now -= sh * (100 + zs_ruodian) / 100;
        if (Hp_now <= 0)
        {
            Hp_now = 0;
            siwang();
        }
        else
        {
            xuetiao.newxuetiao();
        }
    }

    /// <summary>
    /// 死亡: 死亡型技能, 铜币, 击杀统计, 老板任务, 移出缓存
    /// </summary>
    void siwang()
    {
        // die is set first, so SH and kouxue ignore any hit that arrives during or after death.
        die = true;
        GameData gamedata = GameData.gamedata;
        if (guai_jineng.leixing() == Guai_JiNeng_leixing.死亡)
        {
            guai_jineng.xiaoguo(this);
        }
        if (gamedata.IS_Texiao)
        {
            gamedata.chu_GameObject(gamedata.Texiao_on[33], transform.position, transform.rotation);
        }
        //奖励
        gamedata.money += money;
        gamedata.tj_tongbi += money;
        gamedata.dieGuai++;
        if (chenghao != "分裂小怪")
        {
            gamedata.nowGuai--;
        }
        //击败老板
        if (chenghao == "老板")
        {
            gamedata.tj_boss++;
            gamedata.gamevictory.tijiaorenwu(2, bo);
            //自定义地图: 击败老板奖励塔基和障碍
            if (gamedata.isDiyMap)
            {
                DiyMap.diymap.JK_Jiangli_Sboss();
            }
        }
        gamedata.ui_top.ui_new_money();
        gamedata.ui_top.ui_new_nowguai();
        gamedata.ui_top.ui_new_dieguai();
        //移出缓存
        CHI.Get_CHI.CHI_MapGuaidata.Remove(gameObject.name);
        yuansu_guai.Remove(this);
        yuansu = false;
        // Deactivating hides and stops the object at once, since Destroy only takes effect at the
        // end of the frame.
        gameObject.SetActive(false);
        Destroy(gameObject);
    }

    /// <summary>
    /// 状态颜色: 眩晕 减速 毒, 都没有时为技能颜色
    /// </summary>
    public void yanse()
    {
        // Later checks override earlier ones: stun grey beats slow cyan, then poison green, then
        // the skill colour, else white; only the first material of the first renderer is tinted.
        Color c = Color.white;
        if (guai_jineng.get_guai_jineng == Guai_JiNeng_enum.霸体)
        {
            c = Color.red;
        }
        else if (guai_jineng.get_guai_jineng == Guai_JiNeng_enum.冲锋)
        {
            c = new Color(1f, 0.5f, 0f, 0.5f);
        }
        if (Du.du_time > 0)
        {
            c = Color.green;
        }
        if (jiansu_bl > 0)
        {
            c = Color.cyan;
        }
        if (guaigo.xuanyun_time > 0)
        {
            c = Color.gray;
        }
        renderers[0].materials[0].color = c;
    }
}
