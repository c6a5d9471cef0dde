/*
 * Plain data containers for a saved game, with no behaviour beyond constructors that copy their
 * arguments. SAVE is the root: it holds scalar game state plus lists of JianZhu_save, GUAI_save,
 * TA_save and three DIY-map record types. JianZhu_save, GUAI_save and TA_save are marked
 * [System.Serializable] and use only public fields with the default constructor. The DiyMap
 * classes carry no such attribute and have no parameterless constructor, so their values are set
 * through constructor arguments.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class JianZhu_save
{
    //位置
    public float positon_x;
    public float positon_y;
    public float positon_z;
    public float go_x;
    public float go_y;
    public float go_z;
}
[System.Serializable]
public class GUAI_save
{
    //敌人模型
    public int moxing;
    //位置
    public float positon_x;
    public float positon_y;
    public float positon_z;
    //角度
    public float rotation_x;
    public float rotation_y;
    public float rotation_z;
    public float rotation_w;
    //缩放
    public float scale_x;
    public float scale_y;
    public float scale_z;
    public float now_go_x;
    public float now_go_y;
    public float now_go_z;

    public string chenghao;
    public int bo;


    public int Guai_Xing;

    /// <summary>
    /// long allows HP values beyond the int range.
    /// </summary>
    public long Hp_max;
    public long Hp_now;

    public ShuXing hujia_leixing;
    public int Hujia;
    public int Mokang;

    public float max_speed;
    public float jc_speed;

    public int money;
    public int caidian;
    public int Renkou;
    public int shangkou;
    public bool yuansu;
    public int you;

    public int du_sh;
    public float du_time;
    public Guai_JiNeng_enum guai_jineng;
}
[System.Serializable]
public class TA_save
{
    //模型
    public int moxing;
    public int suoding;
    //位置
    public float positon_x;
    public float positon_y;
    public float positon_z;
    //角度
    public float rotation_x;
    public float rotation_y;
    public float rotation_z;
    public float rotation_w;

        //TA数据

    public int JICHU_gongJi;
    public float JICHU_sudu;
    public int JICHU_fanwei;
    public int JICHU_jineng;

    public int ZUEIHOU_gongji;
    public int ZUEIHOU_sudu;
    public int ZUEIHOU_fanwei;
    public int ZUEIHOU_jineng;

    public float jingyan_beishu;

    public int zong_dengji;
    public int dengji;
    /// <summary>
    /// exp is a long while the level fields are int.
    /// </summary>
    public long exp;

    public int biye;
    public int SJD_Now;

    public bool shengzhi_1;
    public bool shengzhi_2;
    public bool shengzhi_3;

    public int DNACANG_MAX;
    public float DNACANG_HUANDAN_sudu;

    public int Shadi;
    public int ShaBoss;

    public int mairu_money;
    public int maichu_money;
    public int maichu_money_you;
    public bool IS_YD;
    public int YD_on;
    public int diji_on;
    /// <summary>
    /// Starts as an empty list, so a new TA_save never holds null here unless the field is
    /// reassigned.
    /// </summary>
    public List<jineng> sueiji = new List<jineng>();
}
public class DiyMap_Dikuai_save//自定义地图DIY_DIKUAI创建后的相应，传递到ZERO确认下一阶段的地图
{
    public int ZuoBiao_x;   //地块坐标
    public int ZuoBiao_y;   //地块坐标
    public int DiKuai_lei;  //地形

    /// <summary>
    /// No parameterless constructor exists, so callers must supply all three values.
    /// </summary>
    public DiyMap_Dikuai_save(int x,int y,int lei)
    {
        ZuoBiao_x = x;
        ZuoBiao_y = y;
        DiKuai_lei = lei;
    }
}
public class DiyMap_ZhenFa_save//阵法创建（筑基和攻防与之后只需要教师坐标）
{
    public int Sc_sjzz { get; set; }//召什么，
    public List<int> Zzjn_jszz = new List<int>();//主教师
    public List<int> Zzzx_jszz = new List<int>();//中学
    public int Dengji { get; set; } //这个阵法拥有的故障能级寄生出多少


    /// <summary>
    /// The lists are assigned by reference, not copied, so later changes to the caller's lists show
    /// up here. Passing null replaces the empty initial lists with null.
    /// </summary>
    public DiyMap_ZhenFa_save(int sczz, List<int> zzjn_jszz, List<int> zzzx_jszz,int dengji)
    {
        this.Sc_sjzz = sczz;
        this.Dengji = dengji;
        this.Zzjn_jszz = zzjn_jszz;
        this.Zzzx_jszz = zzzx_jszz;
    }
}
public class DiyMap_ZhenFaSy_save
{
    public int Zx_Zuobiao_x;    //中学老师相应坐标
    public int Zx_Zuobiao_y;    //中学老师相应坐标
    public int ZF_zz;           //阵法寄生

    /// <summary>
    /// The constructor copies the three ints directly with no validation.
    /// </summary>
    public DiyMap_ZhenFaSy_save (int x,int y,int zz)
    {
        Zx_Zuobiao_x = x;
        Zx_Zuobiao_y = y;
        ZF_zz = zz;
    }
}



public class SAVE
{
    public string name;
    public int map;
    
    public int zz1;
    public int zz2;
    public int zd_cs;
    public long money;

    public int huantong_cishu_now;
    public int tj_tongbi;

    public int tj_boss;

    public int bo;

    
    public int now_guai;
    public int die_guai;
    public int dieGuai_zc_;

    public int ta_renkou_max;
    public int ta_renkou_now;
    public int ta_renkou_goumai;

    public float Now_DianLiang;
    public float Beiyong_Now_DianLiang;

    public int nandu;
    public float nandu_xishu;
    public bool duoguai;
    public int duoguai_nd;

    public Guai_JiNeng_enum gjn;//下一波或者末尾boss职业技能
    public xiaobo now_xiaobo;//小波物种

    public int now_jingying;

    public float next_time_CHUGUAI;
    public bool chuguai_ing;
    public bool game_start;


    /// <summary>
    /// Lists start empty, so a new SAVE has zero building, enemy and TA records.
    /// </summary>
    public List<JianZhu_save> jianzhu = new List<JianZhu_save>();
    public List<GUAI_save> guai = new List<GUAI_save>();
    public List<TA_save> ta = new List<TA_save>();

    public List<int> gamekeji = new List<int>();//游戏科技数据

    public bool renwu1;
    public bool renwu2;
    public bool renwu3;

    public int shibai;//失败点
    public ShuXing sx;

    public int fhz;
    public int fhz_money;
    public int fhz_boshu;

    //救济
    public int zb_shangdian;



    /// <summary>
    /// The two-dimensional array is not allocated here and stays null until assigned.
    /// </summary>
    public MapMod[,] Map_Chi;

    public int Luzhang;//路障数量
    public int Luzhang_now;//现在还剩的路障
    public int Taji_1;//加农塔技
    public int Taji_1_now;
    public int Taji_2;//机枪塔技
    public int Taji_2_now;
    public int Taji_4;
    public int Taji_4_now;

    public int Taji_6;
    public int Taji_6_now;

    /// <summary>
    /// Not allocated here, so it is null until assigned, unlike the list fields.
    /// </summary>
    public int[] jianglibiao;//故障数据（1故障剩余数量2故障金钱奖励3拆除奖励4道具奖励
    public int jiangliliqu;//奖励标签0没有1金钱奖励2拆除奖励
    //障碍物
    public int zhangai_max;     //障碍物的最大数量
    public int zhangai_now;     //障碍物增加一次，now++，拆除一个--
    public int Taji_max;        //塔基的最大数量
    public int Taji_now;        //塔基增加一次，now++，拆除一个--

    public int Zhenfa_dian;  //阵法点，教师祭献阵法，提高此数量

    /// <summary>
    /// All three DIY-map lists start empty and are filled with constructor-built records.
    /// </summary>
    public List<DiyMap_ZhenFa_save> DiyMap_ZhenFa = new List<DiyMap_ZhenFa_save>();

    public List<DiyMap_Dikuai_save> DiyMap_DiKuai = new List<DiyMap_Dikuai_save>();

    public List<DiyMap_ZhenFaSy_save> DiyMap_ZhenfaSy = new List<DiyMap_ZhenFaSy_save>();
}
