/*
 * Per-tower component: Start registers it in the CHI registry and builds its stats, and
 * FixedUpdate drives combat with time scaled by UI_BIANSU.SU. Each step rechecks command
 * buildings, runs a once-a-second tick for timed skills and ally auras, counts down cooldown and
 * reload, and fires at the nearest monsters when ready. NEW clears the skill accumulators, lets
 * tech and skills add into them, updates GameData's power lists and ends in z_data, which merges
 * base, upgrade, tech, skill, aura and building values into the zong_ totals. jingyan raises the
 * level, and ZJJN may add the tower to a global bonus list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 塔数据：每座防御塔上的组件(预制体在 GameData.Ta[] 中,由 TaData_xml 写入基础数值)
/// </summary>
public class TaData : MonoBehaviour {
    //介绍
    public string ta_name;
    public string Ta_jieshao;
    public TA_FL ta_fl;                 //塔类别
    public ShuXing shuxing;             //属性
    public int moxing;                  //模型(GameData.Ta 下标)
    public int suoding;                 //锁定目标方式
    public GameObject diji;             //所在塔基
    public Transform paotai;            //炮台
    public int ta_lv;                   //塔阶(阵法技能等级取最低值)
    public List<GameObject> Upgrade_weapons = new List<GameObject>();   //可进阶的武器

    //基础数值
    public int JICHU_gongJi;
    public float JICHU_sudu;
    public float jichu_sudui2;
    public int JICHU_fanwei;
    public int JICHU_jineng;

    //最后数值(升级累计,存档)
    public int ZUEIHOU_gongji;
    public int ZUEIHOU_sudu;
    public int ZUEIHOU_fanwei;
    public int ZUEIHOU_jineng;

    //总数值(计算后)
    public int zong_fanwei;
    public int zong_jineng;
    public int zong_dancangmax;

    //弹仓
    public int DANCANG;
    public int DNACANG_MAX;
    public float DNACANG_HUANDAN_sudu;
    //攻击冷却
    float gongji_cd;
    public float get_cd
    {
        get { return gongji_cd; }
    }

    //经验 等级
    public float jingyan_beishu;
    public int zong_dengji;
    public int zong_maxdengji;
    public int dengji;
    public long exp;
    public int SJD_Now;                 //升级点
    public bool IS_zongJi;              //终极

    //升职
    public bool shengzhi_1;
    public bool shengzhi_2;
    public bool shengzhi_3;
    public bool shengzhi_4;
    //击杀
    public int Shadi;
    public int shaboss;
    public int shouji_gongji;           //首级获得的攻击力

    //花费  资源
    public int renkou;
    public int mairu_money;
    public int maichu_money;
    public int maichu_money_you_;

    //技能
    public List<JiNeng> beidong = new List<JiNeng>();   //被动
    public List<JiNeng> sueiji = new List<JiNeng>();    //随机(组合 阵法)

    //科技(系科技加成)
    public int x_gj;
    public float x_hd;
    public float x_gs;
    public int x_fw;
    public int x_dc;
    public int x_zh;

    //光环
    public float Guanghuan_gongji;
    public float Guanghuan_sudu;
    public float Guanghuan_jineng;
    public float Guanghuan_fanwei;
    public float Guanghuan_chongneng;

    //电量
    public int dianchi_l;
    public int beiyong_dianchi_l;
    public float fadian_l;

    //技能状态
    public bool texiao_huihuo_IS;       //乾坤
    public bool yidong;                 //移动的塔(车)
    public bool chuchai;                //出差
    public int fenzhi;                  //分支 1弩 2弓
    public float hlqk_bs;               //火力全开倍数
    public bool wushihuduen;            //无视护盾
    public int texiao_poduen;           //破盾
    public int tuyuansu_fw;             //地元素 范围
    public float tuyuansu_xs;           //地元素 系数
    public float tuyuansu_yun;          //地元素 眩晕
    public float huoyuansu_xs;          //火元素 系数

    //指挥建筑
    public JiLi jili;
    public Guwu guwu;
    public ChengZhang chengzhang;
    public Tounao tounao;
    public Fanwei fanwei;

    //技能加成(NEW 里清零,由每个技能的 xiaoguo 累加)
    public float jn_gongji;
    public float jn_sudu;
    public float jn_fanwei;
    public float jn_jineng;
    public float jn_dancang;
    public int duochong;                //多重箭 额外目标
    public int tuyuansu_cishu;          //地元素 每攻击几次召唤陨石
    public float jn_jingyan;            //悟性 经验获得率
    public float jn_chongneng;          //充能强化 换弹速度
    public int baoji_lv;                //强化暴击 暴击率(%)
    public int baoji_sh;                //强化暴击 暴击伤害(%)
    public float pojia;                 //破甲 无视护甲比例
    public float[] guanghuan = new float[2];    //给附近友军的光环 攻击 攻速(0.1 = 10%)
    public int ruodian;                 //弱点 附近敌人受到伤害+%
    public int xuruo;                   //虚弱 附近敌人减速%
    public float lixi;                  //利息 每波当前铜币的比例
    public float yuansuli;              //元素力

    //总数值
    public int zong_gongji;
    public float zong_sudu;             //每秒攻击次数
    public float zong_huandan;          //换弹时间(秒)
    const int jichu_maxdengji = 10;     //基础最大等级

    //攻击
    float huandan_time;
    int gongji_cishu;
    int zhihui_zt;                      //指挥建筑增益(有无)
    Ta_CDtiao cdtiao;
    float miao_time;                    //每秒计时
    /// <summary>
    /// Aura values from the strongest neighbours last added to Guanghuan_gongji and Guanghuan_sudu,
    /// kept so meimiao can apply only the difference.
    /// </summary>
    float[] gh_shou = new float[2];     //收到的友军光环 攻击 攻速

    //缓存
    static int chi_shu;
    string chi_key;
    CHI chi;

    void Start()
    {
        //登记到缓存,存档时遍历
        chi_shu++;
        chi_key = "Ta" + chi_shu;
        chi = CHI.Get_CHI;
        chi.CHI_Tadata.Add(chi_key, this);
        cdtiao = GetComponentInChildren<Ta_CDtiao>();
        NEW();
        DANCANG = zong_dancangmax;
    }

    void OnDestroy()
    {
        if (chi)
        {
            chi.CHI_Tadata.Remove(chi_key);
        }
        if (GameData.gamedata)
        {
            GameData.gamedata.max_dian.Remove(this);
            GameData.gamedata.beiyong_max_dian.Remove(this);
            GameData.gamedata.max_cdian.Remove(this);
            GameData.gamedata.Gs_xstc.Remove(this);
            GameData.gamedata.Gs_dyck.Remove(this);
            GameData.gamedata.Gs_cyjx.Remove(this);
            for (int i = 0; i < beidong.Count; i++)
            {
                // Remove returns true only when the skill was on the shortcut list, so the bar is
                // refreshed only when an entry actually left it.
                if (GameData.gamedata.hao_kjj.Remove(beidong[i]))
                {
                    GameData.gamedata.hao_kuaijie_();
                }
            }
        }
    }

    void FixedUpdate()
    {
        //指挥建筑增益加上或到时,重新计算
        int zh = (jili ? 1 : 0) + (guwu ? 2 : 0) + (chengzhang ? 4 : 0) + (tounao ? 8 : 0) + (fanwei ? 16 : 0);
        if (zh != zhihui_zt)
        {
            zhihui_zt = zh;
            z_data();
        }
        if (GameData.gamedata.Game_stop)
        {
            return;
        }
        // In FixedUpdate Time.deltaTime is the fixed step; multiplying by SU makes timers run 2x
        // or 3x faster, and SU of 0 freezes them.
        float dt = Time.deltaTime * UI_BIANSU.SU;
        miao_time += dt;
        if (miao_time >= 1)
        {
            // Subtracting keeps the leftover fraction, e.g. 1.02 leaves 0.02, so ticks stay one
            // game second apart.
            miao_time -= 1;
            meimiao();
        }
        if (gongji_cd > 0)
        {
            gongji_cd -= dt;
            if (gongji_cd < 0)
            {
                gongji_cd = 0;
            }
        }
        //换弹
        if (DANCANG <= 0)
        {
            // While empty the tower only counts down the reload timer; the step that refills also
            // returns, so the first new shot comes on a later step.
            huandan_time -= dt;
            if (huandan_time <= 0)
            {
                DANCANG = zong_dancangmax;
            }
            return;
        }
        //辅助 战术 不开火
        if (ta_fl == TA_FL.辅助 || ta_fl == TA_FL.战术)
        {
            return;
        }
        if (gongji_cd <= 0)
        {
            gongji();
        }
    }

    /// <summary>
    /// 找范围内的怪物(最近的先打),多重箭多打几个
    /// </summary>
    void gongji()
    {
        Collider[] fw = Physics.OverlapSphere(transform.position, zong_fanwei, 512);
        List<GuaiData> mubiao = new List<GuaiData>();
        List<float> juli = new List<float>();
        for (int i = 0; i < fw.Length; i++)
        {
            GuaiData gd = CHI.Get_CHI.GetChi_Guaidata(fw[i].gameObject);
            if (gd == null || gd.die)
            {
                continue;
            }
            float jl = Vector3.Distance(transform.position, gd.tran.position);
            int n = 0;
            // Insertion keeps both lists sorted by distance; ties go after earlier entries, e.g.
            // distances 5, 3, 5 end as 3, 5, 5 with the first 5 ahead.
            while (n < juli.Count && juli[n] <= jl)
            {
                n++;
            }
            mubiao.Insert(n, gd);
            juli.Insert(n, jl);
        }
        if (mubiao.Count == 0)
        {
            // With no target no cooldown or round is spent, so the search repeats next step.
            return;
        }
        // Cooldown is the inverse of attacks per second, e.g. zong_sudu 2 gives 0.5 s.
        gongji_cd = 1f / zong_sudu;
        if (cdtiao)
        {
            cdtiao.cd = gongji_cd;
        }
        DANCANG--;
        //前触技能(集束炸弹 燃烧)
        List<JiNeng> jn = suoyou_jineng();
        int ewai = 0;
        for (int i = 0; i < jn.Count; i++)
        {
            // Each pre-trigger skill may return extra targets for this shot; they add to duochong.
            ewai += jn[i].qianchu(this, mubiao[0]);
        }
        if (DANCANG <= 0)
        {
            // Using the last round starts the reload, which FixedUpdate counts down before any
            // further shot.
            huandan_time = zong_huandan;
        }
        paotai.LookAt(mubiao[0].tran);
        // Up to 1 + duochong + ewai nearest targets are hit, e.g. duochong 1 and ewai 1 hit the
        // three closest.
        for (int i = 0; i < mubiao.Count && i <= duochong + ewai; i++)
        {
            fashe(mubiao[i]);
        }
        //后触技能(装填 连射 动能)
        for (int i = 0; i < jn.Count; i++)
        {
            // Every post-trigger skill returning true halves the cooldown again, so two such
            // skills leave a quarter.
            if (jn[i].houchu(this))
            {
                //连射: 下次攻击速度加倍
                gongji_cd /= 2;
            }
        }
        //地元素：每攻击几次召唤陨石
        gongji_cishu++;
        // gongji_cishu counts only attacks that found a target; with tuyuansu_cishu 3 the meteor
        // falls on the 3rd, 6th and so on, and 0 disables it before any modulo by zero.
        if (tuyuansu_cishu > 0 && gongji_cishu % tuyuansu_cishu == 0)
        {
            //陨石特效(34)
            GameObject ys = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[34], mubiao[0].tran.position, Quaternion.identity);
            texiao tx = ys.GetComponent<texiao>();
            tx.NEW(null);
            tx.yunshi.NEW(this, 1f, YunShi.地元素);
        }
    }

    /// <summary>
    /// 发射子弹(GameData.YJzidan 按塔类别)
    /// </summary>
    void fashe(GuaiData gd)
    {
        zidan_xiaoguo xg = new zidan_xiaoguo();
        xg.shanghai = zong_gongji;
        xg.shuxing = shuxing;
        //强化暴击
        if (Random.Range(0, 100) < baoji_lv)
        {
            // Random.Range(0, 100) yields 0 to 99, so baoji_lv is a percent chance; integer math
            // truncates, e.g. 55 damage with baoji_sh 50 becomes 55*150/100 = 82.
            xg.shanghai = xg.shanghai * (100 + baoji_sh) / 100;
        }
        ZIDAN zd = CHI.Get_CHI.Instantiate_ZIDAN(GameData.gamedata.YJzidan[(int)ta_fl], paotai.position, paotai.rotation);
        zd.zd(gd, this, xg);
        //枪口特效
        if (GameData.gamedata.IS_Texiao)
        {
            GameObject tx = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[ta_fl == TA_FL.弓 ? (int)TeXiao.射箭特效 : (int)TeXiao.枪口特效], paotai.position, paotai.rotation);
            tx.GetComponent<texiao>().NEW(paotai.gameObject);
            //喷射的特效按范围放大
            texiao_daxiao dx = tx.GetComponent<texiao_daxiao>();
            if (dx)
            {
                dx.tx_new(zong_fanwei * 0.1f, zong_fanwei * 0.1f);
            }
        }
    }

    /// <summary>
    /// 每秒: 定时启动的技能(元素力 释放技能), 收到的友军光环取范围内最高的
    /// </summary>
    void meimiao()
    {
        List<JiNeng> jn = suoyou_jineng();
        for (int i = 0; i < jn.Count; i++)
        {
            jn[i].xiaoguo(this, JN_SY.定时启动);
        }
        float[] gh = new float[2];
        foreach (TaData ta in chi.CHI_Tadata.Values)
        {
            // A neighbour's aura reaches this tower when it lies within that neighbour's own
            // range, and only the strongest value per stat counts, not the sum.
            if (ta != this && Vector3.Distance(ta.transform.position, transform.position) <= ta.zong_fanwei)
            {
                gh[0] = System.Math.Max(gh[0], ta.guanghuan[0]);
                gh[1] = System.Math.Max(gh[1], ta.guanghuan[1]);
            }
        }
        if (gh[0] != gh_shou[0] || gh[1] != gh_shou[1])
        {
            // Only the change is applied so other contributions to these fields stay, e.g. holding
            // 0.1 and now finding 0.15 adds 0.05.
            Guanghuan_gongji += gh[0] - gh_shou[0];
            Guanghuan_sudu += gh[1] - gh_shou[1];
            gh_shou = gh;
            z_data();
        }
    }

    /// <summary>
    /// 被动和随机(组合 阵法)技能
    /// </summary>
    public List<JiNeng> suoyou_jineng()
    {
        List<JiNeng> jn = new List<JiNeng>(beidong);
        jn.AddRange(sueiji);
        return jn;
    }

    /// <summary>
    /// 升级所需经验
    /// </summary>
    public long shengji_exp
    {
        get { return 100L * (dengji + 1); }
    }

    /// <summary>
    /// 获得经验(伤害*经验倍数*成长),满了升级并得到升级点
    /// </summary>
    public void jingyan(long sh)
    {
        if (dengji >= zong_maxdengji)
        {
            return;
        }
        // e.g. 200 with jingyan_beishu 0.5, jn_jingyan 0.2 and no chengzhang gives 200*0.5*1.2 =
        // 120, truncated to a whole number.
        exp += (long)(sh * jingyan_beishu * (1 + jn_jingyan) * (chengzhang ? chengzhang.jiacheng : 1));
        // One gain can cross several levels, e.g. 350 at level 0 becomes level 2 with 50 left,
        // since level 2 needs 300; each level adds one upgrade point.
        while (dengji < zong_maxdengji && exp >= shengji_exp)
        {
            exp -= shengji_exp;
            dengji++;
            zong_dengji++;
            SJD_Now++;
        }
        // At the cap leftover experience is dropped, ZJJN rechecks the ultimate, and the second
        // star shows only when there is no further weapon to advance to.
        if (dengji >= zong_maxdengji)
        {
            exp = 0;
            ZJJN();
            if (cdtiao)
            {
                cdtiao.Get_Xing.gameObject.SetActive(true);
                cdtiao.Get_Xing_2.gameObject.SetActive(Upgrade_weapons.Count == 0);
            }
        }
    }

    /// <summary>
    /// 重新计算总数值(指挥建筑 光环 科技)
    /// </summary>
    public void z_data()
    {
        GameData gd = GameData.gamedata;
        //攻击 (鼓舞)
        zong_gongji = (int)((JICHU_gongJi + ZUEIHOU_gongji + x_gj + shouji_gongji) * (1 + jn_gongji + Guanghuan_gongji) * (guwu ? guwu.jiacheng : 1));
        //攻速 (激励) 升级点每点+5%
        zong_sudu = (JICHU_sudu + x_gs) * (1 + ZUEIHOU_sudu * 0.05f + jn_sudu + Guanghuan_sudu) * (jili ? jili.jiacheng : 1);
        //范围 (范围探测)
        zong_fanwei = (int)((JICHU_fanwei + ZUEIHOU_fanwei + x_fw) * (1 + jn_fanwei + Guanghuan_fanwei) * (fanwei ? fanwei.jiacheng : 1));
        //智慧 (头脑风暴)
        zong_jineng = (int)((JICHU_jineng + ZUEIHOU_jineng + x_zh) * (1 + jn_jineng + Guanghuan_jineng) * (tounao ? tounao.jiacheng : 1));
        //弹仓 (最少+1)
        zong_dancangmax = DNACANG_MAX + x_dc;
        // Any positive bonus adds at least one round, e.g. 4 rounds with 0.1 gives int 0.4 = 0, so
        // the max becomes 5.
        if (jn_dancang > 0)
        {
            zong_dancangmax += System.Math.Max(1, (int)(zong_dancangmax * jn_dancang));
        }
        if (gd.Gs_dyck.Count > 0)
        {
            zong_dancangmax += System.Math.Max(1, (int)(zong_dancangmax * gd.dyck_jc));
        }
        //换弹 (迅速填充)
        zong_huandan = 2f / ((DNACANG_HUANDAN_sudu + x_hd) * (1 + jn_chongneng + Guanghuan_chongneng + (gd.Gs_xstc.Count > 0 ? gd.xstc_jc : 0)));
        //最大等级 (超越极限 最少+1)
        zong_maxdengji = jichu_maxdengji;
        if (gd.Gs_cyjx.Count > 0)
        {
            zong_maxdengji += System.Math.Max(1, (int)gd.cyjx_jc);
        }
        if (DANCANG > zong_dancangmax)
        {
            DANCANG = zong_dancangmax;
        }
    }

    /// <summary>
    /// 技能改变后重建塔的数值
    /// </summary>
    public void NEW()
    {
        // Skills add into these fields, so they are zeroed first; without this each rebuild would
        // stack onto the previous totals.
        jn_gongji = 0;
        jn_sudu = 0;
        jn_fanwei = 0;
        jn_jineng = 0;
        jn_dancang = 0;
        duochong = 0;
        tuyuansu_cishu = 0;
        jn_jingyan = 0;
        jn_chongneng = 0;
        baoji_lv = 0;
        baoji_sh = 0;
        pojia = 0;
        guanghuan = new float[2];
        ruodian = 0;
        xuruo = 0;
        lixi = 0;
        dianchi_l = 0;
        beiyong_dianchi_l = 0;
        fadian_l = 0;
        //系科技
        jichu_sudui2 = JICHU_sudu;
        GameData.gamedata.xkeji_ta(this);
        //被动 随机(组合 阵法)技能
        for (int i = 0; i < beidong.Count; i++)
        {
            beidong[i].set_jineng(beidong[i].get_jineng, this);
            beidong[i].xiaoguo(this, JN_SY.更换技能启动);
            //土豪放到快捷方式栏
            if (beidong[i].get_jineng >= jineng.土豪1 && beidong[i].get_jineng <= jineng.土豪3 && !GameData.gamedata.hao_kjj.Contains(beidong[i]))
            {
                GameData.gamedata.hao_kjj.Add(beidong[i]);
                GameData.gamedata.hao_kuaijie_();
            }
        }
        for (int i = 0; i < sueiji.Count; i++)
        {
            sueiji[i].xiaoguo(this, JN_SY.更换技能启动);
        }
        //卖出价格：花费的一半
        maichu_money = mairu_money / 2;
        //电量：蓄电 备用 发电
        dian(GameData.gamedata.max_dian, dianchi_l > 0);
        dian(GameData.gamedata.beiyong_max_dian, beiyong_dianchi_l > 0);
        dian(GameData.gamedata.max_cdian, fadian_l > 0);
        //上边UI: 电量和利息算上这座塔
        GameData.gamedata.ui_top.ui_dianliang();
        GameData.gamedata.ui_top.ui_new_money();
        z_data();
    }
    void dian(List<TaData> lb, bool you)
    {
        if (!you)
        {
            lb.Remove(this);
        }
        else if (!lb.Contains(this))
        {
            lb.Add(this);
        }
    }

    /// <summary>
    /// 终极技能 载入后重建
    /// </summary>
    public void ZJJN()
    {
        //载入时最大等级还没算
        z_data();
        // z_data runs first so zong_maxdengji includes the current global bonus, as after loading;
        // the ultimate also needs a positive TD_static.ZhongJi for the class.
        IS_zongJi = dengji >= zong_maxdengji && TD_static.ZhongJi(ta_fl) > 0;
        if (!IS_zongJi)
        {
            return;
        }
        List<TaData> lb = null;
        // Only these three classes have a bonus list; other classes can be flagged ultimate yet
        // join none.
        switch (ta_fl)
        {
            case TA_FL.弓:
                lb = GameData.gamedata.Gs_xstc;
                break;
            case TA_FL.炸弹:
                lb = GameData.gamedata.Gs_dyck;
                break;
            case TA_FL.能量:
                lb = GameData.gamedata.Gs_cyjx;
                break;
        }
        if (lb != null && !lb.Contains(this))
        {
            lb.Add(this);
        }
    }
}
