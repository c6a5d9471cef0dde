/*
 * Holds one tower skill and applies it at each stage of a tower's life. xiaoguo adds passive
 * bonuses to a TaData, or forwards the timed case to dingshi, which the tower drives once per
 * second. qianchu runs before a shot, houchu after it, and jizhong once for each monster hit.
 * zhudong runs the toggle and paid active skills, and it needs set_jineng to have stored a
 * non-null tower first. Level numbers come from subtracting a family's first enum member from
 * now_JINENG, so each skill family must stay consecutive in the jineng enum. Shared state is the
 * GameData.gamedata singleton, the static GuaiData.yuansu_guai list and this instance's FLOAT[0]
 * slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public partial class JiNeng
{
    [SerializeField]
    public jineng now_JINENG;
    /// <summary>
    /// The owning tower, set only through set_jineng; zhudong and zd_tuhao read it without a null
    /// check.
    /// </summary>
    TaData tadata;

    int[] jineng_int;
    /// <summary>
    /// FLOAT[0] is the only slot the code here uses. Timed skills count it down in seconds through
    /// lengque, while the 土豪 skills store an absolute Time.time at which the cooldown ends.
    /// </summary>
    float[] jineng_float;
    bool jineng_bool;

    public JiNeng() { }

    public int[] INT
    {
        get
        {
            return jineng_int;
        }

        set
        {
            jineng_int = value;
        }
    }

    public float[] FLOAT
    {
        get
        {
            return jineng_float;
        }

        set
        {
            jineng_float = value;
        }
    }

    public bool BOOL
    {
        get
        {
            return jineng_bool;
        }

        set
        {
            jineng_bool = value;
        }
    }

    /// <summary>
    /// ta defaults to null, which is enough for the passive paths because those receive the tower
    /// as a parameter, but zhudong needs it set.
    /// </summary>
    public void set_jineng(jineng jn,TaData ta = null)
    {
        now_JINENG = jn;
        tadata = ta;
    }
    public jineng get_jineng
    {
        get
        {
            return now_JINENG;
        }
    }

    /// <summary>
    /// Read from the singleton on every access, so upgrade flags changed during play take effect on
    /// the next call.
    /// </summary>
    Game_xkj game_xkj
    {
        get
        {
            return GameData.gamedata.game_xkj;
        }
    }
    public void zhudong ()
    {
        switch (now_JINENG)
        {
            case jineng.乾坤1:
            case jineng.乾坤2:
            case jineng.乾坤3:
                // Flips the 乾坤 state, then xiaoguo is called with the switch cause so the tower's
                // element is rewritten to match the new state.
                if (tadata.texiao_huihuo_IS == true)
                    tadata.texiao_huihuo_IS = false;
                else
                    tadata.texiao_huihuo_IS = true;
                xiaoguo(tadata, JN_SY.更换技能启动);
                break;
            case jineng.土豪1:
            case jineng.土豪2:
            case jineng.土豪3:
                zd_tuhao();
                break;
        }
        // Runs for every skill, not just the two active families, so the tower's totals are
        // rebuilt after any zhudong call.
        tadata.NEW();
    }
    /// <summary>
    /// 主动技能(zhudong 能用的)
    /// </summary>
    public static bool IS_zhudong(jineng jn)
    {
        // Relies on each family being a contiguous enum range; a member inserted between 乾坤1 and
        // 乾坤3 would also count as active.
        return (jn >= jineng.乾坤1 && jn <= jineng.乾坤3) || (jn >= jineng.土豪1 && jn <= jineng.土豪3);
    }
    /// <summary>
    /// 技能效果：加到塔的技能加成上(ta.NEW 先清零再让每个技能生效)，数值同 get_jineng_miaoshu
    /// 定时启动：塔每秒调用一次(dingshi)
    /// </summary>
    public void xiaoguo(TaData ta, JN_SY sy)
    {
        // The per-second tick shares this entry point, so it is split off before any bonus is
        // added.
        if (sy == JN_SY.定时启动)
        {
            dingshi(ta);
            return;
        }
        Game_xkj x = game_xkj;
        int lv = 0;
        switch (now_JINENG)
        {
            //乾坤 开=水属性 总攻击+400~700% 多重箭+1~3，关=地属性
            case jineng.乾坤1:
            case jineng.乾坤2:
            case jineng.乾坤3:
                int qk = now_JINENG - jineng.乾坤1 + 1;
                // The element is set on both branches, so turning the skill off restores 地 instead
                // of leaving 水 in place.
                ta.shuxing = ta.texiao_huihuo_IS ? ShuXing.水 : ShuXing.地;
                if (ta.texiao_huihuo_IS)
                {
                    ta.jn_gongji += (x.qiankun ? 3 + qk : 4 + qk);
                    ta.duochong += qk;
                }
                break;
            //强化攻击 5/10/15/20/25/30%
            case jineng.强化攻击I: ta.jn_gongji += gongji(0.05f, x); break;
            case jineng.强化攻击II: ta.jn_gongji += gongji(0.10f, x); break;
            case jineng.强化攻击III: ta.jn_gongji += gongji(0.15f, x); break;
            case jineng.强化攻击4: ta.jn_gongji += gongji(0.20f, x); break;
            case jineng.强化攻击5: ta.jn_gongji += gongji(0.25f, x); break;
            case jineng.强化攻击6: ta.jn_gongji += gongji(0.30f, x); break;
            //强化攻速 5/10/15/20%
            case jineng.强化攻速I: ta.jn_sudu += gongsu(0.05f, x); break;
            case jineng.强化攻速II: ta.jn_sudu += gongsu(0.10f, x); break;
            case jineng.强化攻速III: ta.jn_sudu += gongsu(0.15f, x); break;
            case jineng.强化攻速4: ta.jn_sudu += gongsu(0.20f, x); break;
            //强化探测 10/15/20%
            case jineng.强化探测I: ta.jn_fanwei += tance(0.10f, x); break;
            case jineng.强化探测II: ta.jn_fanwei += tance(0.15f, x); break;
            case jineng.强化探测III: ta.jn_fanwei += tance(0.20f, x); break;
            //强化弹仓 30/60/100%
            case jineng.强化弹仓I: ta.jn_dancang += dancang(0.3f, x); break;
            case jineng.强化弹仓II: ta.jn_dancang += dancang(0.6f, x); break;
            case jineng.强化弹仓III: ta.jn_dancang += dancang(1f, x); break;
            //强化智慧 5/15/25%
            case jineng.强化智慧I: ta.jn_jineng += zhihui(0.05f, x); break;
            case jineng.强化智慧II: ta.jn_jineng += zhihui(0.15f, x); break;
            case jineng.强化智慧III: ta.jn_jineng += zhihui(0.25f, x); break;
            //多重箭 1/2/5/9 个目标(可叠加)
            case jineng.多重箭0: ta.duochong += 1 + (x.duochong ? x.duochong_x : 0); break;
            case jineng.多重箭I: ta.duochong += 2 + (x.duochong ? x.duochong_x : 0); break;
            case jineng.多重箭II: ta.duochong += 5 + (x.duochong ? x.duochong_x : 0); break;
            case jineng.多重箭III: ta.duochong += 9 + (x.duochong ? x.duochong_x : 0); break;
            //电池 8..48
            case jineng.电池1: case jineng.电池2: case jineng.电池3:
            case jineng.电池4: case jineng.电池5: case jineng.电池6:
                // The level is 1 to 6, so the base is 8 to 48; 电池3 gives 24 plus x.dianchi_x when
                // that upgrade is on.
                ta.dianchi_l += 8 * (now_JINENG - jineng.电池1 + 1) + (x.dianchi ? x.dianchi_x : 0);
                break;
            //发电 0.5..3 每秒
            case jineng.发电1: case jineng.发电2: case jineng.发电3:
            case jineng.发电4: case jineng.发电5: case jineng.发电6:
                // 发电4 yields 0.5 × 4 = 2.0 per second before the upgrade bonus.
                ta.fadian_l += 0.5f * (now_JINENG - jineng.发电1 + 1) + (x.fadian ? x.fadian_x : 0);
                break;
            //备用电池 10/20/30
            case jineng.备用电池1: case jineng.备用电池2: case jineng.备用电池3:
                ta.beiyong_dianchi_l += 10 * (now_JINENG - jineng.备用电池1 + 1);
                break;
            //土元素 每攻击8/7/6次召唤陨石：范围20/30/40 智慧150/250/350%真实伤害 眩晕5秒
            case jineng.土元素1: case jineng.土元素2: case jineng.土元素3:
                // ty is zero-based here. 土元素2 gives ty = 1: a meteor every 7 attacks, range 30,
                // coefficient 2.5.
                int ty = now_JINENG - jineng.土元素1;
                ta.tuyuansu_cishu = 8 - ty;
                ta.tuyuansu_fw = 20 + 10 * ty;
                // Uses = rather than +=, so a second earth skill on the same tower overwrites
                // these values instead of stacking them.
                ta.tuyuansu_xs = 1.5f + ty;
                ta.tuyuansu_yun = 5;
                break;
            //火元素 火球 智慧200/250/300%
            case jineng.火元素1: case jineng.火元素2: case jineng.火元素3:
                ta.huoyuansu_xs = 2 + 0.5f * (now_JINENG - jineng.火元素1);
                break;
            //强化暴击 暴击率+5/10/15/25/35% 暴击伤害+50/100/150/250/400%
            case jineng.强化暴击I: case jineng.强化暴击II: case jineng.强化暴击III:
            case jineng.强化暴击IV: case jineng.强化暴击V:
                // lv indexes the literal arrays 0 to 4, so the family must have exactly five
                // consecutive members or the lookup goes out of range.
                lv = now_JINENG - jineng.强化暴击I;
                ta.baoji_lv += new int[] { 5, 10, 15, 25, 35 }[lv] + (x.baojilv1 ? x.baojilv1_x : 0) + (x.baojilv2 ? x.baojilv2_x : 0);
                // Crit damage is held in whole percent: bai turns each enabled fractional upgrade
                // into an integer, for example 0.5 becomes 50.
                ta.baoji_sh += new int[] { 50, 100, 150, 250, 400 }[lv] + bai(x.baojish1, x.baojish1_x) + bai(x.baojish2, x.baojish2_x) + bai(x.baojish3, x.baojish3_x);
                break;
            //破甲 无视怪物10..60%护甲
            case jineng.破甲1: case jineng.破甲2: case jineng.破甲3:
            case jineng.破甲4: case jineng.破甲5: case jineng.破甲6:
                ta.pojia += 0.1f * (now_JINENG - jineng.破甲1 + 1);
                break;
            //悟性 经验值获得率+50/100/150%
            case jineng.悟性1: case jineng.悟性2: case jineng.悟性3:
                // Percent values are summed as integers and divided once. 悟性2 with a 0.2 upgrade
                // gives (100 + 20) / 100 = 1.2.
                ta.jn_jingyan += (50 * (now_JINENG - jineng.悟性1 + 1) + bai(x.qh_wuxing1, x.qh_wuxing1_x)) / 100f;
                break;
            //充能强化 换弹速度+5/10/15%
            case jineng.充能强化1: case jineng.充能强化2: case jineng.充能强化3:
                ta.jn_chongneng += (5 * (now_JINENG - jineng.充能强化1 + 1) + bai(x.qh_chongneng1, x.qh_chongneng1_x) + bai(x.qh_chongneng2, x.qh_chongneng2_x)) / 100f;
                break;
            //攻击光环 攻速光环 给附近友军+10..60%(友军每秒取范围内最高的)
            case jineng.攻击光环1: case jineng.攻击光环2: case jineng.攻击光环3:
            case jineng.攻击光环4: case jineng.攻击光环5: case jineng.攻击光环6:
                // Slot 0 of guanghuan holds the attack aura and slot 1 the speed aura; both are
                // stored as fractions, so 光环3 with no bonuses gives 0.3.
                ta.guanghuan[0] += (10 * (now_JINENG - jineng.攻击光环1 + 1) + TD_static.GH_GJ("攻击光环效率") + TD_static.GH_GJ("全能光环效率") + bai(x.gh_gongji, x.gh_gongji_x) + bai(x.gh_suoyou, x.gh_suoyou_x)) / 100f;
                break;
            case jineng.攻速光环1: case jineng.攻速光环2: case jineng.攻速光环3:
            case jineng.攻速光环4: case jineng.攻速光环5: case jineng.攻速光环6:
                ta.guanghuan[1] += (10 * (now_JINENG - jineng.攻速光环1 + 1) + TD_static.GH_GJ("攻速光环效率") + TD_static.GH_GJ("全能光环效率") + bai(x.gh_gongsu, x.gh_gongsu_x) + bai(x.gh_suoyou, x.gh_suoyou_x)) / 100f;
                break;
            //弱点 附近敌人受到伤害+5..30%  虚弱 附近敌人减速7..42%(怪物每秒取范围内最高的)
            case jineng.弱点1: case jineng.弱点2: case jineng.弱点3:
            case jineng.弱点4: case jineng.弱点5: case jineng.弱点6:
                // The summed tech values are halved and the total is truncated by the int cast.
                // 弱点2 with tech values 3 and 0 gives (int)(10 + 1.5) = 11.
                ta.ruodian += (int)(5 * (now_JINENG - jineng.弱点1 + 1) + (TD_static.GH_GJ("弱点强化") + TD_static.GH_GJ("全能战术强化")) * 0.5f)
                    + (x.zs_ruodian ? (int)(x.zs_ruodian_x * 101f) : 0) + (x.zs_suoyou ? (int)(x.zs_ruodian_x * 101f) : 0);
                break;
            case jineng.虚弱1: case jineng.虚弱2: case jineng.虚弱3:
            case jineng.虚弱4: case jineng.虚弱5: case jineng.虚弱6:
                ta.xuruo += (int)(7 * (now_JINENG - jineng.虚弱1 + 1) + (TD_static.GH_GJ("虚弱强化") + TD_static.GH_GJ("全能战术强化")) * 0.5f)
                    + (x.zs_xuruo ? (int)(x.zs_xuruo_x * 101f) : 0) + (x.zs_suoyou ? (int)(x.zs_xuruo_x * 101f) : 0);
                break;
            //利息 每波当前铜币0.3/0.6/1%(GameChuguai.money_xs)
            case jineng.利息1: case jineng.利息2: case jineng.利息3:
                // Indexed by a zero-based level into a three-entry table, so 利息2 adds 0.006.
                ta.lixi += new float[] { 0.003f, 0.006f, 0.01f }[now_JINENG - jineng.利息1];
                break;
        }
    }

    /// <summary>
    /// 定时启动(塔每秒): 元素力; (释放)技能冷却(FLOAT[0],秒)到了就释放
    /// </summary>
    void dingshi(TaData ta)
    {
        // Each case below that fires on a cooldown calls lengque first, so the counter drops by
        // one on every tick.
        Game_xkj x = game_xkj;
        GameData gamedata = GameData.gamedata;
        int lv;
        List<TaData> yj;
        List<GuaiData> mb;
        switch (now_JINENG)
        {
            //元素 场上每个[元素]附体怪物每秒+1(+)元素力 上限100(+)
            case jineng.元素:
                // The increase is capped. With 3 marked monsters and no upgrades, yuansuli rises
                // by 3 per second and never above 100.
                ta.yuansuli = Mathf.Min(100 + (x.qh_yuansu_1 ? x.qh_yuansu_1_x : 0), ta.yuansuli + GuaiData.yuansu_guai.Count * (1 + (x.qh_yuansu_2 ? x.qh_yuansu_2_x : 0)));
                break;
            //快件 每30/28/26秒 范围内一个友军(移动的塔两个)总攻击/智慧+10/20/30%(+10)(每300智慧+1%) 30秒
            case jineng.快件1: case jineng.快件2: case jineng.快件3:
                // While the cooldown is still running, the tick stops here; once lengque returns
                // false, the skill tries to fire this tick.
                if (lengque())
                {
                    break;
                }
                lv = now_JINENG - jineng.快件1;
                // Moving towers pick two allies and others pick one. false means allies need not
                // be short of ammo.
                yj = youjun(ta, ta.yidong ? 2 : 1, false);
                if (yj.Count > 0)
                {
                    // The cooldown is reset only when a target exists, so with no allies in range
                    // FLOAT[0] stays at or below zero and the skill retries on the next tick.
                    FLOAT[0] = shixisheng(30 - 2 * lv);
                    // The integer division adds 1 percent per full 300 wisdom. At lv 0 with 900
                    // wisdom and no upgrade, the result is (10 + 3) / 100 = 0.13 for 30 seconds.
                    gamedata.StartCoroutine(tuhao_buff(yj, (10 + 10 * lv + (x.qh_kuaijian ? 10 : 0) + ta.zong_jineng / 300) / 100f, 30));
                }
                break;
            //弹药投递 每15/14/13秒(-) 范围内一个缺子弹的友军恢复1/2/3子弹(每300智慧+1)
            case jineng.弹药投递1: case jineng.弹药投递2: case jineng.弹药投递3:
                if (lengque())
                {
                    break;
                }
                lv = now_JINENG - jineng.弹药投递1;
                yj = youjun(ta, ta.yidong ? 2 : 1, true);
                if (yj.Count > 0)
                {
                    // The cooldown is 15, 14 or 13 seconds, reduced by shixisheng and then by a
                    // flat upgrade amount.
                    FLOAT[0] = shixisheng(15 - lv) - (x.qh_danyaotoudi ? x.qh_danyaotoudi_x : 0);
                    foreach (TaData t in yj)
                    {
                        // Each chosen tower gets 1 + lv bullets plus one per 300 of the caster's
                        // wisdom, clamped to that tower's own magazine size.
                        t.DANCANG = Mathf.Min(t.zong_dancangmax, t.DANCANG + 1 + lv + ta.zong_jineng / 300);
                    }
                }
                break;
            //遭雷劈 每10/8/6秒 消耗最大电量10/12/15%(+超负荷): 范围内血量最高的怪物 (攻击350%+智慧350%)*(1+消耗电量) 魔法伤害,转换火属性
            case jineng.遭雷劈1: case jineng.遭雷劈2: case jineng.遭雷劈3:
                if (lengque())
                {
                    break;
                }
                lv = now_JINENG - jineng.遭雷劈1;
                // hao is an absolute electricity amount. With Max_DianLiang 100, lv 0 and no tech,
                // hao = 100 × 10 / 100 = 10.
                float hao = gamedata.Max_DianLiang * (new int[] { 10, 12, 15 }[lv] + TD_static.Keji("电-超负荷")) / 100f;
                mb = fujin(ta.transform.position, ta.zong_fanwei, null);
                // Both a target and enough charge are required before the cooldown is committed,
                // so a failed check costs nothing and retries next second.
                if (mb.Count == 0 || gamedata.Now_DianLiang < hao)
                {
                    break;
                }
                // Level 2 gives 6 seconds; with dian_lengque_x at 0.8 it becomes (int)(6 × 0.8) =
                // 4.
                FLOAT[0] = x.dian_lengque ? (int)((10 - 2 * lv) * x.dian_lengque_x) : 10 - 2 * lv;
                gamedata.Now_DianLiang -= hao;
                gamedata.ui_top.ui_dianliang();
                // Keeps the monster with the highest current HP; on a tie the earlier one in
                // overlap order stays.
                GuaiData zg = mb[0];
                foreach (GuaiData g in mb)
                {
                    if (g.Hp_now > zg.Hp_now)
                    {
                        zg = g;
                    }
                }
                // The armour type is switched to fire before the hit, so the damage is resolved
                // against the new type.
                zg.hujia_leixing = ShuXing.火;
                // Damage is (attack + wisdom) × 3.5 × (1 + hao); with hao = 10 the multiplier is
                // 11 on top of the 350 percent.
                zg.mofashanghai((long)((ta.zong_gongji + ta.zong_jineng) * dian_qiangdu(350, x) * (1 + hao)), ta);
                break;
            //风元素 消耗3元素力: 附近一个(5%几率所有)[元素]附体怪物 智慧100/110/120% 风属性魔法伤害
            case jineng.风元素1: case jineng.风元素2: case jineng.风元素3:
                mb = yuansu_mubiao(ta, 3);
                // yuansu_mubiao has already spent the energy. With a 95 percent roll the list is
                // cut to one random monster, otherwise all marked monsters are hit.
                if (mb.Count > 0 && Random.Range(0, 100) >= 5)
                {
                    mb = mb.GetRange(Random.Range(0, mb.Count), 1);
                }
                foreach (GuaiData g in mb)
                {
                    // The wind hit is scaled by 1.0, 1.1 or 1.2 of wisdom and then by 1 percent
                    // per stack of the target's Shang_buff.
                    g.SH(1, (long)(ta.zong_jineng * (1 + 0.1f * (now_JINENG - jineng.风元素1)) * (1 + g.Shang_buff * 0.01f)), ta, ShuXing.风);
                }
                break;
            //火元素 消耗9元素力: 附近一个(3%几率15个)[元素]附体怪物 召唤火球(yunshi 火元素)
            case jineng.火元素1: case jineng.火元素2: case jineng.火元素3:
                mb = yuansu_mubiao(ta, 9);
                // Zero targets means zero fireballs; otherwise a 3 percent roll gives up to 15 and
                // the rest give one. Targets are drawn with replacement, so one monster can get
                // several.
                int shu = mb.Count == 0 ? 0 : Random.Range(0, 100) < 3 ? Mathf.Min(15, mb.Count) : 1;
                for (int i = 0; i < shu; i++)
                {
                    GameObject ys = gamedata.chu_GameObject(gamedata.Texiao_on[34], mb[Random.Range(0, mb.Count)].tran.position, Quaternion.identity);
                    // The effect is initialised first and then its yunshi part, which receives the
                    // tower as the damage source.
                    texiao tx = ys.GetComponent<texiao>();
                    tx.NEW(null);
                    tx.yunshi.NEW(ta, 1f, YunShi.火元素);
                }
                break;
        }
    }

    /// <summary>
    /// 击中时的特效技能(GONGJI.jizhong 对每个被击中的怪物) erci: 喷射 燃烧的击中,不再溅射
    /// </summary>
    public void jizhong(zidan_xiaoguo xg, TaData ta, GuaiData gd, bool erci)
    {
        Game_xkj x = game_xkj;
        GameData gamedata = GameData.gamedata;
        int lv;
        switch (now_JINENG)
        {
            //元素 给怪物附上[元素]
            case jineng.元素:
                // Both checks keep dead monsters out of the static list and stop duplicate
                // entries, since the mark is set only once.
                if (!gd.die && !gd.yuansu)
                {
                    gd.yuansu = true;
                    GuaiData.yuansu_guai.Add(gd);
                }
                break;
            //击碎 6/9/12%(狙50%)几率 永久降低护甲1/2/3(+)
            case jineng.击碎1: case jineng.击碎2: case jineng.击碎3:
            case jineng.击碎4: case jineng.击碎5: case jineng.击碎6:
                // The modulo maps 击碎4 to 击碎6 onto the same armour loss as 1 to 3, and those higher
                // levels use a flat 50 percent roll.
                lv = (now_JINENG - jineng.击碎1) % 3;
                if (Random.Range(0, 100) < (now_JINENG >= jineng.击碎4 ? 50 : 6 + 3 * lv))
                {
                    gd.hujia_ -= 1 + lv + (x.sueijia ? x.sueijia_x : 0) + (x.sueijia_1 ? x.sueijia_1_x : 0);
                }
                break;
            //寒冰攻击 减速25/45/65% 4/6/8秒, 智慧30/40/50%(+)魔法伤害
            case jineng.寒冰攻击I: case jineng.寒冰攻击II: case jineng.寒冰攻击III:
                lv = now_JINENG - jineng.寒冰攻击I;
                // lv 2 slows by 0.65 for 8 seconds.
                gd.jiansu(0.25f + 0.2f * lv, 4 + 2 * lv);
                // Integer math: 1000 wisdom at lv 0 with no upgrades gives 1000 × 30 / 100 = 300
                // before the wound bonus.
                shangkou_mofa(gd, ta, ta.zong_jineng * (30 + 10 * lv + bai(x.hanbing1, x.hanbing1_x) + bai(x.hanbing2, x.hanbing2_x) + bai(x.hanbing3, x.hanbing3_x)) / 100);
                break;
            //火攻 智慧80/160/240%(+) + 100/200/300 魔法伤害
            case jineng.火攻I: case jineng.火攻II: case jineng.火攻III:
                lv = now_JINENG - jineng.火攻I;
                shangkou_mofa(gd, ta, ta.zong_jineng * (80 + 80 * lv + bai(x.huogong1, x.huogong1_x) + bai(x.huogong2, x.huogong2_x)) / 100 + 100 * (lv + 1));
                break;
            //毒 每秒5/10/15+智慧3/5/7%(+)魔法伤害 5秒 可叠加
            case jineng.毒I: case jineng.毒II: case jineng.毒III:
                lv = now_JINENG - jineng.毒I;
                // Damage stacks across hits, but the timer resets to 5 and the latest tower
                // becomes the credited source.
                gd.Du.du_sh += 5 + 5 * lv + ta.zong_jineng * (3 + 2 * lv + (x.du ? (int)(x.du_x * 101f) : 0)) / 100;
                gd.Du.du_time = 5;
                gd.Du.tadata = ta;
                break;
            //撕裂 智慧50/60/70%(+)真实伤害, [伤口]每层+1%魔法伤害
            case jineng.撕裂1: case jineng.撕裂2: case jineng.撕裂3:
                // The true-damage part is computed once; the magic part is that amount times the
                // wound stacks in percent, so 500 with 20 stacks adds 100.
                long sl = ta.zong_jineng * (50 + 10 * (now_JINENG - jineng.撕裂1) + bai(x.silie, x.silie_x)) / 100;
                gd.zhenshi_shanghai(sl, ta);
                gd.mofashanghai(sl * gd.Shang_buff / 100, ta);
                break;
            //眩晕 5/10/15%几率 眩晕2秒
            case jineng.眩晕1: case jineng.眩晕2: case jineng.眩晕3:
                // Level 3 gives a 15 percent chance; a dead monster is skipped.
                if (!gd.die && Random.Range(0, 100) < 5 * (now_JINENG - jineng.眩晕1 + 1))
                {
                    gd.guaigo.xuanyun_time = 2;
                    gd.yanse();
                }
                break;
            //获取 5/7/9%几率 获取怪物身上铜币115/125/135%(每35智慧+1%)(+1)
            case jineng.获取1: case jineng.获取2: case jineng.获取3:
                lv = now_JINENG - jineng.获取1;
                if (Random.Range(0, 100) < 5 + 2 * lv)
                {
                    // The bonus starts at 115 percent and adds 1 percent per 35 wisdom. A 200-coin
                    // monster at lv 0 with 70 wisdom gives 200 × 117 / 100 = 234, plus 1 with the
                    // upgrade.
                    long hq = gd.money * (115 + 10 * lv + ta.zong_jineng / 35) / 100 + (x.huoqu ? 1 : 0);
                    gamedata.money += hq;
                    gamedata.tj_tongbi += (int)hq;
                    gamedata.ui_top.ui_new_money();
                }
                break;
            //电击 消耗2/3/4(+超负荷/2)电量: 目标和弹射的2/3/4个目标 (攻击400%+智慧100%)*(1+消耗电量*20%) 魔法伤害
            case jineng.电击1: case jineng.电击2: case jineng.电击3:
                lv = now_JINENG - jineng.电击1;
                // Integer division halves the tech level, so tech 3 adds 1.
                int hao = 2 + lv + TD_static.Keji("电-超负荷") / 2;
                // Secondary hits from spray or burn never trigger the chain, and there must be
                // enough charge for the whole cost.
                if (erci || gamedata.Now_DianLiang < hao)
                {
                    break;
                }
                gamedata.Now_DianLiang -= hao;
                gamedata.ui_top.ui_dianliang();
                // The charge spent raises damage by 20 percent per point; a cost of 3 multiplies
                // by 1.6.
                long dj = (long)((ta.zong_gongji * dian_qiangdu(400, x) + ta.zong_jineng) * (1 + hao * 0.2f));
                List<GuaiData> tan = fujin(gd.tran.position, ta.zong_fanwei, gd);
                gd.mofashanghai(dj, ta);
                // Bounces go to the first 2 + lv monsters in overlap order, not the nearest; the
                // original target is excluded by fujin.
                for (int i = 0; i < tan.Count && i < 2 + lv; i++)
                {
                    tan[i].mofashanghai(dj, ta);
                }
                break;
            //溅射 目标附近(10) 50%物理伤害(只对第一目标附带特效)
            case jineng.溅射:
                if (!erci)
                {
                    foreach (GuaiData g in fujin(gd.tran.position, 10, gd))
                    {
                        // Splash uses damage type 0 at half the shot's damage, while the explosion
                        // below keeps the shot's own type.
                        g.SH(0, xg.shanghai / 2, ta, xg.shuxing);
                    }
                }
                break;
            //爆炸 爆炸范围(15+)内的怪物受到伤害
            case jineng.爆炸_特殊:
                if (!erci)
                {
                    foreach (GuaiData g in fujin(gd.tran.position, 15 + (x.baozha ? x.baozha_x : 0), gd))
                    {
                        g.SH(xg.lei, xg.shanghai, ta, xg.shuxing);
                    }
                }
                break;
            //喷射 溅射附近(大10 小5 +)目标并且附带特效
            case jineng.大喷射: case jineng.小喷射:
                if (!erci)
                {
                    foreach (GuaiData g in fujin(gd.tran.position, (now_JINENG == jineng.大喷射 ? 10 : 5) + (x.penshe ? x.penshe_x : 0), gd))
                    {
                        // Passing erci as true stops this call from splashing or spraying again,
                        // which prevents recursion through these same branches.
                        gamedata.JINENG.jizhong(xg, ta, g, true);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 前触(塔开火前, 子弹已减1): 集束炸弹 返回额外目标数; 燃烧 点燃目标附近地面
    /// </summary>
    public int qianchu(TaData ta, GuaiData mb)
    {
        switch (now_JINENG)
        {
            //集束炸弹 50%几率 额外攻击X个目标并消耗X弹药(X=剩余子弹内随机数,最少2)
            case jineng.集束炸弹:
                // Random.Range with int bounds excludes the maximum, so this is a 0 or 1 coin
                // flip.
                if (Random.Range(0, 2) == 0)
                {
                    return 0;
                }
                // Draws 1 to DANCANG and raises the result to at least 2. With 5 bullets left the
                // extra count is 2 to 5, and the magazine is clamped at zero.
                int x = System.Math.Max(2, Random.Range(1, ta.DANCANG + 1));
                ta.DANCANG = System.Math.Max(0, ta.DANCANG - x);
                return x;
            //燃烧 10/15/25%几率 燃烧范围(10) 每秒附加一次特效 5秒
            case jineng.燃烧1: case jineng.燃烧2: case jineng.燃烧3:
                // The chance table is indexed by zero-based level, so 燃烧2 gives 15 percent.
                if (Random.Range(0, 100) < new int[] { 10, 15, 25 }[now_JINENG - jineng.燃烧1])
                {
                    GameData.gamedata.StartCoroutine(ranshao(ta, mb.tran.position));
                }
                break;
        }
        return 0;
    }
    IEnumerator ranshao(TaData ta, Vector3 p)
    {
        // The attack and element are captured once, so all five burn ticks use the values from the
        // moment of ignition.
        zidan_xiaoguo xg = new zidan_xiaoguo();
        xg.shanghai = ta.zong_gongji;
        xg.shuxing = ta.shuxing;
        for (int i = 0; i < 5; i++)
        {
            yield return new WaitForSeconds(1);
            // The Unity null check ends the burn if the tower was destroyed during the wait.
            if (!ta)
            {
                yield break;
            }
            // The burning ground stays at the ignition point even if monsters move; each tick hits
            // whoever is within 10 of it.
            foreach (GuaiData g in fujin(p, 10, null))
            {
                GameData.gamedata.JINENG.jizhong(xg, ta, g, true);
            }
        }
    }

    /// <summary>
    /// 后触(塔开火后): 装填 动能; 连射 返回 true(下次攻击速度加倍)
    /// </summary>
    public bool houchu(TaData ta)
    {
        Game_xkj x = game_xkj;
        GameData gamedata = GameData.gamedata;
        switch (now_JINENG)
        {
            //装填 20/30/40%(+)几率恢复1颗子弹
            case jineng.装填1: case jineng.装填2: case jineng.装填3:
                // The upgrade value is added directly in percent points; with a float roll, 装填2
                // plus 5 gives 35 percent.
                if (Random.Range(0f, 100f) < 20 + 10 * (now_JINENG - jineng.装填1) + (x.qh_zhuangtian1 ? x.qh_zhuangtian1_x : 0))
                {
                    ta.DANCANG++;
                }
                break;
            //连射 25/40/55%(+)几率 回复1颗子弹,下次攻击速度加倍
            case jineng.连射1: case jineng.连射2: case jineng.连射3:
                if (Random.Range(0, 100) < 25 + 15 * (now_JINENG - jineng.连射1) + (x.qh_lianshe1 ? x.qh_lianshe1_x : 0))
                {
                    ta.DANCANG++;
                    // The bullet is restored and true is returned only on a successful roll; a
                    // failed roll falls through to false.
                    return true;
                }
                break;
            //动能 10/20/30%几率生产1电量
            case jineng.动能1: case jineng.动能2: case jineng.动能3:
                // The charge is added only when below maximum, and the Min keeps it from passing
                // the cap.
                if (Random.Range(0, 100) < 10 * (now_JINENG - jineng.动能1 + 1) && gamedata.Now_DianLiang < gamedata.Max_DianLiang)
                {
                    gamedata.Now_DianLiang = Mathf.Min(gamedata.Max_DianLiang, gamedata.Now_DianLiang + 1);
                    gamedata.ui_top.ui_dianliang();
                }
                break;
        }
        return false;
    }

    //释放技能的冷却(每秒-1)还没到
    bool lengque()
    {
        // On first use the counter starts at zero, so the first decrement gives -1 and a new skill
        // fires on its first tick.
        if (FLOAT == null)
        {
            FLOAT = new float[1];
        }
        // After a 30-second cooldown is stored, this returns true for the next 29 ticks and false
        // on the 30th.
        return --FLOAT[0] > 0;
    }
    //范围内活着的怪物(不含 chuqu)
    static List<GuaiData> fujin(Vector3 p, float fw, GuaiData chuqu)
    {
        List<GuaiData> lb = new List<GuaiData>();
        // The overlap uses layer mask 512, a different layer from the 1 << 8 used for towers in
        // zd_tuhao.
        foreach (Collider c in Physics.OverlapSphere(p, fw, 512))
        {
            GuaiData g = CHI.Get_CHI.GetChi_Guaidata(c.gameObject);
            // Skips colliders with no monster data, dead monsters and the excluded one, and
            // de-duplicates monsters with several colliders.
            if (g != null && !g.die && g != chuqu && !lb.Contains(g))
            {
                lb.Add(g);
            }
        }
        return lb;
    }
    //范围内的[元素]附体怪物: 元素力够就消耗 hao 并返回它们,否则为空
    static List<GuaiData> yuansu_mubiao(TaData ta, int hao)
    {
        List<GuaiData> mb = fujin(ta.transform.position, ta.zong_fanwei, null).FindAll(g => g.yuansu);
        // When energy is short the list is emptied and nothing is spent; when energy is enough but
        // no marked monster is in range, nothing is spent either.
        if (ta.yuansuli < hao)
        {
            mb.Clear();
        }
        else if (mb.Count > 0)
        {
            ta.yuansuli -= hao;
        }
        return mb;
    }
    //范围内随机n个友军(quedan: 只要缺子弹的)
    static List<TaData> youjun(TaData ta, int n, bool quedan)
    {
        List<TaData> lb = new List<TaData>();
        foreach (TaData t in CHI.Get_CHI.CHI_Tadata.Values)
        {
            if (t != ta && (!quedan || t.DANCANG < t.zong_dancangmax) && Vector3.Distance(t.transform.position, ta.transform.position) <= ta.zong_fanwei)
            {
                lb.Add(t);
            }
        }
        // Removes random entries until n remain, which gives a random subset in arbitrary order.
        while (lb.Count > n)
        {
            lb.RemoveAt(Random.Range(0, lb.Count));
        }
        return lb;
    }
    //实习生 冷却(特殊强化 每点-2%)
    static float shixisheng(float cd)
    {
        // At 5 points the reduction is 10 percent, so 30 seconds becomes (int)27.0 = 27. The
        // truncation applies only when the tech is owned.
        return TD_static.Keji("实习生-特殊强化") > 0 ? (int)(cd * (1 - TD_static.teshu(TA_FL.实习生) * 0.02f)) : cd;
    }
    //电技能强度%
    static float dian_qiangdu(float j, Game_xkj x)
    {
        // The scale comes back as a fraction: 350 gives 3.5, and with a 0.2 upgrade it gives
        // (int)420 / 100 = 4.2.
        return (x.dian_jineng ? (int)(j * (1 + x.dian_jineng_x)) : j) / 100f;
    }
    //[伤口] 每层+1% 魔法伤害
    static void shangkou_mofa(GuaiData gd, TaData ta, long sh)
    {
        // Integer math: 1000 damage with 20 wound stacks deals 1200.
        gd.mofashanghai(sh + sh * gd.Shang_buff / 100, ta);
    }
    static int bai(bool kai, float x)
    {
        // Turns an enabled fractional upgrade into whole percent, so 0.15 becomes 15; a disabled
        // upgrade contributes 0.
        return kai ? (int)(x * 100f) : 0;
    }
    float gongji(float j, Game_xkj x)
    {
        return j + (x.qh_gongji1 ? x.qh_gongji1_x : 0) + (x.qh_gongji2 ? x.qh_gongji2_x : 0) + (x.qh_gongji3 ? x.qh_gongji3_x : 0);
    }
    float gongsu(float j, Game_xkj x)
    {
        return j + (x.qh_gongsu1 ? x.qh_gongsu1_x : 0) + (x.qh_gongsu2 ? x.qh_gongsu2_x : 0);
    }
    float tance(float j, Game_xkj x)
    {
        return j + (x.qh_fanwei1 ? x.qh_fanwei1_x : 0) + (x.qh_fanwei2 ? x.qh_fanwei2_x : 0);
    }
    float dancang(float j, Game_xkj x)
    {
        return j + (x.qh_dancang1 ? x.qh_dancang1_x : 0);
    }
    float zhihui(float j, Game_xkj x)
    {
        return j + (x.qh_zhihui1 ? x.qh_zhihui1_x : 0) + (x.qh_zhihui2 ? x.qh_zhihui2_x : 0) + (x.qh_zhihui3 ? x.qh_zhihui3_x : 0);
    }
    // 土豪(主动)：用500/1000/1500铜币，范围内友军总攻击、总智慧 +(30/40/50%+每40智慧1%)，持续1/2/3分钟，冷却3/4/5分钟（FLOAT[0] = 冷却结束时间）
    void zd_tuhao()
    {
        int lv = now_JINENG - jineng.土豪1 + 1;
        // FLOAT[0] holds the absolute end time here, and the check also requires 500 coins per
        // level before anything is spent.
        if ((FLOAT != null && Time.time < FLOAT[0]) || GameData.gamedata.money < 500 * lv)
            return;
        GameData.gamedata.money -= 500 * lv;
        // The cooldown runs from the cast: lv 1 gives 180 seconds and lv 3 gives 300, longer than
        // the 60-to-180-second buff.
        FLOAT = new float[] { Time.time + 120 + 60 * lv };
        List<TaData> youjun = new List<TaData>();
        // Towers are found through layer 8 plus the "Ta" tag. The caster is within its own radius,
        // so it is normally buffed too.
        foreach (Collider c in Physics.OverlapSphere(tadata.transform.position, tadata.zong_fanwei, 1 << 8))
            if (c.tag == "Ta")
                youjun.Add(c.GetComponent<TaData>());
        // lv 1 with 80 wisdom gives (30 + 2) / 100 = 0.32 for 60 seconds.
        GameData.gamedata.StartCoroutine(tuhao_buff(youjun, (20 + 10 * lv + tadata.zong_jineng / 40) / 100f, 60 * lv));
    }
    IEnumerator tuhao_buff(List<TaData> youjun, float jc, float time)   //jc: 光环加成(0.3 = 30%)
    {
        // Both bonuses are added and NEW recomputes each tower; after the wait the same amount is
        // taken away, so buffs that overlap stack and unwind correctly.
        foreach (TaData ta in youjun) { ta.Guanghuan_gongji += jc; ta.Guanghuan_jineng += jc; ta.NEW(); }
        yield return new WaitForSeconds(time);
        foreach (TaData ta in youjun)
            if (ta) { ta.Guanghuan_gongji -= jc; ta.Guanghuan_jineng -= jc; ta.NEW(); }
    }
    // 技能图标（美术缺失：空白图）
    public Sprite get_jineng_tubiao()
    {
        return Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
    }
}
