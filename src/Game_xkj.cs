using UnityEngine;
/// <summary>
/// 本局的系科技强化：每项一个开关（true 时生效）和它的数值（_x）。
/// 百分比数值是小数（0.1 = 10%），由 JiNeng.get_jineng_miaoshu 和 on_zhuxi_BUFF 读取。
/// </summary>
[System.Serializable]
public class Game_xkj
{
    //元素
    public bool qh_yuansu_1; public int qh_yuansu_1_x;          //元素存储上限
    public bool qh_yuansu_2; public float qh_yuansu_2_x;        //每个元素怪每秒给予的元素
    //实习生
    public bool qh_kuaijian;                                    //快件 +10%
    public bool qh_danyaotoudi; public float qh_danyaotoudi_x;  //弹药投递 冷却 -秒
    public bool qh_Cyuyan;                                      //C语言 +5%
    public bool qh_xuqiu;                                       //需求 +100%
    //枪、弓
    public bool qh_zhuangtian1; public float qh_zhuangtian1_x;  //装填 几率
    public bool damudan; public float damudan_x;                //达姆弹 伤害
    //战术
    public bool zs_fushe; public float zs_fushe_x;              //辐射区域 降魔抗
    public bool zs_fushi; public float zs_fushi_x;              //腐蚀领域 降护甲
    public bool zs_ruodian; public float zs_ruodian_x;          //弱点
    public bool zs_xuruo; public float zs_xuruo_x;              //虚弱
    public bool zs_xingfen; public float zs_xingfen_x;          //兴奋
    public bool zs_suoyou;                                      //所有战术（再加一次各自的数值）
    //能量、电
    public bool qh_chongneng1; public float qh_chongneng1_x;    //充能强化
    public bool qh_chongneng2; public float qh_chongneng2_x;
    public bool jingxian; public int jingxian_x;                //警衔 所需击杀 -
    public bool dian_lengque; public float dian_lengque_x;      //电技能冷却 乘数
    public bool dian_jineng; public float dian_jineng_x;        //电技能强度
    public bool fadian; public float fadian_x;                  //发电 每秒
    public bool dianchi; public int dianchi_x;                  //电池 容量
    //元素技能
    public bool silie; public float silie_x;                    //撕裂
    public bool dongjie; public float dongjie_x;                //冻结
    public bool xianji; public float xianji_x;                  //火焰献祭
    //资源
    public bool huoqu;                                          //获取 +1
    /// <summary>
    /// Read in GONGJI.xiaoguo: when set, hits from towers with texiao_huihuo no longer cost a
    /// copper coin.
    /// </summary>
    public bool qiankun;                                        //乾坤 不耗铜币
    /// <summary>
    /// Raises the per-wave interest cap in GameChuguai.xiayibo from 800 to 1000; the 5% rate cap is
    /// unchanged.
    /// </summary>
    public bool lixi;                                           //利息 上限 +200
    //通用
    public bool shangkou; public int shangkou_x;                //伤口 层数
    public bool baojilv1; public int baojilv1_x;                //暴击率
    public bool baojilv2; public int baojilv2_x;
    public bool baojish1; public float baojish1_x;              //暴击伤害
    public bool baojish2; public float baojish2_x;
    public bool baojish3; public float baojish3_x;
    public bool qh_gongsu1; public float qh_gongsu1_x;          //攻速
    public bool qh_gongsu2; public float qh_gongsu2_x;
    public bool duochong; public int duochong_x;                //多重箭 目标
    public bool qh_gongji1; public float qh_gongji1_x;          //攻击
    public bool qh_gongji2; public float qh_gongji2_x;
    public bool qh_gongji3; public float qh_gongji3_x;
    public bool qh_fanwei1; public float qh_fanwei1_x;          //探测范围
    public bool qh_fanwei2; public float qh_fanwei2_x;
    public bool du; public float du_x;                          //毒
    public bool hanbing1; public float hanbing1_x;              //寒冰攻击
    public bool hanbing2; public float hanbing2_x;
    public bool hanbing3; public float hanbing3_x;
    public bool baozha; public int baozha_x;                    //爆炸 范围
    public bool xj_youta;                                       //燃烧瓶 +1油
    public bool qh_dancang1; public float qh_dancang1_x;        //弹仓
    public bool huogong1; public float huogong1_x;              //火攻
    public bool huogong2; public float huogong2_x;
    public bool qh_zhihui1; public float qh_zhihui1_x;          //智慧
    public bool qh_zhihui2; public float qh_zhihui2_x;
    public bool qh_zhihui3; public float qh_zhihui3_x;
    public bool zhuanquan; public int zhuanquan_x_L; public float zhuanquan_x_S;   //转圈 几率、伤害
    public bool penshe; public int penshe_x;                    //喷射 范围
    //光环
    public bool gh_gongji; public float gh_gongji_x;            //攻击光环
    public bool gh_gongsu; public float gh_gongsu_x;            //攻速光环
    public bool gh_fanwei; public float gh_fanwei_x;            //范围光环
    public bool gh_zhihui; public float gh_zhihui_x;            //智慧光环
    public bool gh_chongneng; public float gh_chongneng_x;      //充能光环
    public bool gh_suoyou; public float gh_suoyou_x;            //所有光环
    public bool fuzhu_die;                                      //辅助光环叠加
    //其他技能
    public bool qh_wuxing1; public float qh_wuxing1_x;          //悟性 经验
    public bool qh_lianshe1; public int qh_lianshe1_x;          //连射 几率
    public bool guafeng1; public float guafeng1_x;              //刮风
    public bool guafeng2; public float guafeng2_x;
    public bool dadi1; public float dadi1_x;                    //大地
    public bool dadifennu; public int dadifennu_x;              //大地愤怒 几率
    public bool sueijia; public int sueijia_x;                  //击碎 护甲
    public bool sueijia_1; public int sueijia_1_x;
    public bool qh_tupo1; public int qh_tupo1_x;                //突破等级
    public bool laobing; public float laobing_x;                //老兵 每杀攻击
    public bool qixi; public float qixi_x;                      //奇袭 几率
    //属性相克
    public bool shuxing_di; public int shuxing_di_x;            //地 克制 +10%/级
    public bool shuxing_shui; public int shuxing_shui_x;
    public bool shuxing_huo; public int shuxing_huo_x;
    public bool shuxing_feng; public int shuxing_feng_x;
    /// <summary>
    /// Adds to the per-attribute bonus: level 3 earth with this set gives 280% when countering, and
    /// 30% instead of 40% when countered.
    /// </summary>
    public bool shuxing_zhenduei;                               //针对：克制 +50%，被克 -10%
}
