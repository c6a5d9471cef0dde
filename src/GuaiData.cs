using System.Collections.Generic;
using UnityEngine;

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
    public int Guai_Xing;
    public bool die;

    //生命
    public long Hp_max;
    public long Hp_now;
    //护甲
    public ShuXing hujia_leixing;
    public int hujia_;
    public int mokang_;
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
    //技能
    public Guai_JiNeng guai_jineng = new Guai_JiNeng();
    public float ziyu_time;
    public bool IS_fanghuzhao;
    public Fangyuzhao fanghuzhao;

    void Awake()
    {
        tran = transform;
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
        IS_fanghuzhao = false;
        fanghuzhao = null;

        //技能  增益一次型在这里生效
        guai_jineng = new Guai_JiNeng(jineng, this);
        if (guai_jineng.leixing() == Guai_JiNeng_leixing.一次)
        {
            guai_jineng.xiaoguo(this);
        }
        guai_jineng.texiao(this);

        CHI.Get_CHI.ADD_Guaidata(this);
        GameData.gamedata.nowGuai++;
        GameData.gamedata.ui_top.ui_new_nowguai();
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
    }

    /// <summary>
    /// 加成速度(0.5 = +50%)
    /// </summary>
    public void jc_sudu(float sd)
    {
        JC_speed += sd;
    }

    /// <summary>
    /// 立即计算速度并交给寻路
    /// </summary>
    public void LIJI_jiansu()
    {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// 传送后清除战术塔效果
    /// </summary>
    public void zhanshu_Remove()
    {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// 伤害 lei:伤害类别
    /// </summary>
    public void SH(int lei, long sh, TaData tadata, ShuXing sx)
    {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// 真实伤害(无视护甲)
    /// </summary>
    public void zhenshi_shanghai(long sh, TaData tadata)
    {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// 术法伤害(魔抗减免)
    /// </summary>
    public void mofashanghai(long sh, TaData tadata)
    {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// 状态颜色
    /// </summary>
    public void yanse()
    {
        throw new System.NotImplementedException();
    }
}
