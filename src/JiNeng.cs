using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public partial class JiNeng
{
    [SerializeField]
    public jineng now_JINENG;
    TaData tadata;

    int[] jineng_int;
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
    /// Both must be set before zhudong is called, since it dereferences tadata on every path, even
    /// for skills that match no case.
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

    Game_xkj game_xkj
    {
        get
        {
            return GameData.gamedata.game_xkj;
        }
    }
    /// <summary>
    /// Runs the selected skill's active effect, then always calls tadata.NEW so the owner's stats
    /// are rebuilt after any change.
    /// </summary>
    public void zhudong ()
    {
        switch (now_JINENG)
        {
            case jineng.乾坤1:
            case jineng.乾坤2:
            case jineng.乾坤3:
                // Flips the healing flag, so each activation of a 乾坤 tier turns the effect on or
                // off.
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
        // Runs after every branch, including a skill with no case.
        tadata.NEW();
    }
    /// <summary>
    /// 主动技能(zhudong 能用的)
    /// </summary>
    public static bool IS_zhudong(jineng jn)
    {
        return (jn >= jineng.乾坤1 && jn <= jineng.乾坤3) || (jn >= jineng.土豪1 && jn <= jineng.土豪3);
    }
    /// <summary>
    /// 技能效果：加到塔的技能加成上(ta.NEW 先清零再让每个技能生效)，数值同 get_jineng_miaoshu
    /// </summary>
    public void xiaoguo(TaData ta, JN_SY sy)
    {
        Game_xkj x = game_xkj;
        switch (now_JINENG)
        {
            //乾坤 开=水属性 总攻击+400~700% 多重箭+1~3，关=地属性
            case jineng.乾坤1:
            case jineng.乾坤2:
            case jineng.乾坤3:
                int qk = now_JINENG - jineng.乾坤1 + 1;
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
                ta.dianchi_l += 8 * (now_JINENG - jineng.电池1 + 1) + (x.dianchi ? x.dianchi_x : 0);
                break;
            //发电 0.5..3 每秒
            case jineng.发电1: case jineng.发电2: case jineng.发电3:
            case jineng.发电4: case jineng.发电5: case jineng.发电6:
                ta.fadian_l += 0.5f * (now_JINENG - jineng.发电1 + 1) + (x.fadian ? x.fadian_x : 0);
                break;
            //备用电池 10/20/30
            case jineng.备用电池1: case jineng.备用电池2: case jineng.备用电池3:
                ta.beiyong_dianchi_l += 10 * (now_JINENG - jineng.备用电池1 + 1);
                break;
            //土元素 每攻击8/7/6次召唤陨石：范围20/30/40 智慧150/250/350%真实伤害 眩晕5秒
            case jineng.土元素1: case jineng.土元素2: case jineng.土元素3:
                int ty = now_JINENG - jineng.土元素1;
                ta.tuyuansu_cishu = 8 - ty;
                ta.tuyuansu_fw = 20 + 10 * ty;
                ta.tuyuansu_xs = 1.5f + ty;
                ta.tuyuansu_yun = 5;
                break;
        }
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
        if ((FLOAT != null && Time.time < FLOAT[0]) || GameData.gamedata.money < 500 * lv)
            return;
        GameData.gamedata.money -= 500 * lv;
        FLOAT = new float[] { Time.time + 120 + 60 * lv };
        List<TaData> youjun = new List<TaData>();
        foreach (Collider c in Physics.OverlapSphere(tadata.transform.position, tadata.zong_fanwei, 1 << 8))
            if (c.tag == "Ta")
                youjun.Add(c.GetComponent<TaData>());
        GameData.gamedata.StartCoroutine(tuhao_buff(youjun, (20 + 10 * lv + tadata.zong_jineng / 40) / 100f, 60 * lv));
    }
    IEnumerator tuhao_buff(List<TaData> youjun, float jc, float time)   //jc: 光环加成(0.3 = 30%)
    {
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
