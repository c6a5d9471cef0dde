/*
 * Serializable account save. It holds currency totals, battle stats, level records, tech and
 * purchase lists, and daily counters, plus helpers that sum or search those lists. Double and
 * triple cards come from two pools, membership (sb, ssb) and gift packs (lb_sb, lb_ssb): reads add
 * the pools together, and spending drains membership first. Sign-in lists hold caller-supplied
 * date strings checked with Contains, so callers must format dates the same way every time.
 */
using System.Collections.Generic;

/// <summary>
/// 账号的存档（PlayerPrefs[gameid]，网络存档也是这个）
/// </summary>
[System.Serializable]
public class GAMEDATASAVE
{
    //绑定的账号ID
    public string user_id;
    //排行榜的名字
    public string user_name;
    //已经录入名字
    public bool is_name;

    //金币
    public int gamebi;
    //银币（科研币）
    public int keyanbi;
    //累计获得的金币
    public int zj_jinbi;
    //累计获得的银币
    public int zj_yinbi;

    //战绩：击败怪物
    public int zj_dieguai;
    //战绩：获得铜币
    public int zj_tongbi;
    //战绩：击败老板
    public int zj_boss;
    //战绩：累计获得星星（完成的任务）
    public int zj_renwu;
    //已经领取奖励的战绩任务名
    public List<string> zj_rw = new List<string>();

    //已经领取奖励的战斗数
    public int ZD_S;

    //关卡记录（星星、最高波数）
    public List<GK> gk = new List<GK>();
    //科技
    public List<KEJI_save> kejishu = new List<KEJI_save>();
    //选择的星科技
    public List<string> xkj_xuanze = new List<string>();

    //充值记录
    public List<cz> cz_jl = new List<cz>();
    //领取的礼包
    public List<lb> cz_lb = new List<lb>();
    //礼包的双倍卡、三倍卡
    public int lb_sb;
    public int lb_ssb;

    //会员每天的双倍卡、三倍卡
    public int sb;
    public int ssb;

    //签到的日期
    public List<string> qiandao = new List<string>();
    //会员签到的日期
    public List<string> hy_qiandao = new List<string>();

    //今天看广告的次数
    public int guanggao_1;
    public int guanggao_2;
    //今天已经领取鸡情联接的奖励
    public bool jiqinglianjie;

    /// <summary>
    /// 统计充值的金币
    /// </summary>
    public int tj_cz()
    {
        // Adds money over every recharge record; an empty list gives 0.
        int sum = 0;
        for (int i = 0; i < cz_jl.Count; i++)
        {
            sum += cz_jl[i].money;
        }
        return sum;
    }

    /// <summary>
    /// 这笔充值是否已经领取
    /// </summary>
    public bool IS_cz_jilu(int id, int money)
    {
        // A record counts only when both id and money match the arguments.
        for (int i = 0; i < cz_jl.Count; i++)
        {
            if (cz_jl[i].id == id && cz_jl[i].money == money)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 统计礼包的金币
    /// </summary>
    public int tj_lb_jin()
    {
        // Sums jinbi over all claimed gift packs; tj_lb_yin does the same with yinbi.
        int sum = 0;
        for (int i = 0; i < cz_lb.Count; i++)
        {
            sum += cz_lb[i].jinbi;
        }
        return sum;
    }

    /// <summary>
    /// 统计礼包的银币
    /// </summary>
    public int tj_lb_yin()
    {
        int sum = 0;
        for (int i = 0; i < cz_lb.Count; i++)
        {
            sum += cz_lb[i].yinbi;
        }
        return sum;
    }

    /// <summary>
    /// 统计所有关卡取得的星星
    /// </summary>
    public int tj_xx()
    {
        int sum = 0;
        for (int i = 0; i < gk.Count; i++)
        {
            // Adds every difficulty's stars for each level, so each gk entry needs a non-null xx
            // (newgk allocates three).
            for (int j = 0; j < gk[i].xx.Length; j++)
            {
                sum += gk[i].xx[j];
            }
        }
        return sum;
    }

    /// <summary>
    /// 是否选择了该星科技
    /// </summary>
    public bool chaxun_xkj(string name)
    {
        return xkj_xuanze.Contains(name);
    }

    //双倍卡（会员+礼包）
    public int get_sb()
    {
        return sb + lb_sb;
    }
    //三倍卡（会员+礼包）
    public int get_ssb()
    {
        return ssb + lb_ssb;
    }
    //消耗双倍卡，先用会员的
    public void xh_sb(int shu)
    {
        // Example: sb=2, lb_sb=5, shu=4 gives a=2, so sb becomes 0 and lb_sb becomes 3.
        int a = shu < sb ? shu : sb;
        sb -= a;
        lb_sb -= shu - a;
    }
    //消耗三倍卡，先用会员的
    public void xh_ssb(int shu)
    {
        // Same split as xh_sb: membership triple cards first, then the rest from the gift-pack
        // count.
        int a = shu < ssb ? shu : ssb;
        ssb -= a;
        lb_ssb -= shu - a;
    }

    //今天是否已经签到
    public bool IS_qiandao(string dt)
    {
        return qiandao.Contains(dt);
    }
    public void add_qiandao(string dt)
    {
        // Appends without a duplicate check; IS_qiandao tells whether the date is already present.
        qiandao.Add(dt);
    }
    //今天是否已经会员签到
    public bool IS_hy_qiandao(string dt)
    {
        return hy_qiandao.Contains(dt);
    }
    public void add_hy_qiandao(string dt)
    {
        hy_qiandao.Add(dt);
    }
}
