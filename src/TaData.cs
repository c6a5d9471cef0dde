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
    }

    void OnDestroy()
    {
        if (chi)
        {
            chi.CHI_Tadata.Remove(chi_key);
        }
    }

    /// <summary>
    /// 重新计算总数值(指挥建筑 光环 科技)
    /// </summary>
    public void z_data()
    {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// 技能改变后重建塔的数值
    /// </summary>
    public void NEW()
    {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// 终极技能 载入后重建
    /// </summary>
    public void ZJJN()
    {
        throw new System.NotImplementedException();
    }
}
