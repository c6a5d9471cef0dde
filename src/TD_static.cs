/*
 * Static state that lives across scenes: the current account's save, server and ad values, battle
 * options and seeds, and a tech-level pool. Save loading and storing go through IOHelper under the
 * key gameid. During battle, tech levels are read from KEJICHI, so KEJICHI_R must run after the
 * save changes or those reads are stale; Keji_1 reads the save directly. Wsj_fuhe reseeds Unity's
 * global random so that Range repeats per match, wave and purpose, while SuiJi uses its own
 * generator.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 游戏的静态数据：账号、存档、科技、服务器配置，在场景之间保留
/// </summary>
public static class TD_static
{
    //------------------------------------------------------------
    //  账号与存档
    //------------------------------------------------------------

    //当前账号的存档
    public static GAMEDATASAVE static_GAMEDATASAVE = new GAMEDATASAVE();
    //存档的键（账号ID、上次的账号或"GAMEDATASAVE"），没经过登陆界面时为null
    public static string gameid = null;
    //版本
    public static string game_banben;
    //版本号
    public static int game_bb;

    //QuickSDK 的监听
    public static EventHandle Qui_sdk;
    //SDK 已登陆
    public static bool IS_denglu;
    //SDK 已初始化
    public static bool IS_ini;

    // 本包不是渠道包（渠道包没有账号登陆：离线存档"GAMEDATASAVE"，不登陆也能支付）
    const bool QDH = false;

    /// <summary>
    /// 是否渠道包
    /// </summary>
    public static bool qdh()
    {
        return QDH;
    }

    /// <summary>
    /// 读取当前账号的存档
    /// </summary>
    public static void Load_GAMESAVEDATA()
    {
        // A missing or unreadable save leaves the in-memory one in place, which is a fresh
        // GAMEDATASAVE at startup.
        GAMEDATASAVE save = (GAMEDATASAVE)IOHelper.GetData(gameid, typeof(GAMEDATASAVE));
        if (save != null)
        {
            static_GAMEDATASAVE = save;
        }
    }

    /// <summary>
    /// 保存当前账号的存档（没有存档时就新建）
    /// </summary>
    public static void Save_GAMEDATASAVE()
    {
        // Overwrites the PlayerPrefs entry under gameid with the whole current save.
        IOHelper.SetData(gameid, static_GAMEDATASAVE);
    }

    /// <summary>
    /// 查询该地图的关卡记录（星星、最高波数），没有时为null
    /// </summary>
    public static GK CX_gk(int map)
    {
        // Linear search; the first record for the map wins.
        for (int i = 0; i < static_GAMEDATASAVE.gk.Count; i++)
        {
            if (static_GAMEDATASAVE.gk[i].map == map)
            {
                return static_GAMEDATASAVE.gk[i];
            }
        }
        return null;
    }

    //会员
    public static hy_data hy = new hy_data();

    //------------------------------------------------------------
    //  服务器配置（gamedata.xml）与广告
    //------------------------------------------------------------

    //广告奖励的金币
    public static int GG_J;
    //广告奖励的银币
    public static int GG_Y;
    //每日奖励的金币
    public static int Day_J;
    //广告开启
    public static bool GG;
    public static int GG_BI;
    public static int GG_SHU;

    //------------------------------------------------------------
    //  战斗
    //------------------------------------------------------------

    //关卡表（菜单载入），null 表示没有载入
    public static List<GK> static_gk = null;
    //下一场战斗是读档
    public static bool IS_load;
    //选择的难度 0 简单 1 普通 2 困难
    public static int nandu;
    //本场战斗的编号（奖励只领一次）
    public static int ZD_CS;
    //发现作弊
    public static bool GongJi;
    //等待上传的排行榜记录
    public static PXB pxb;

    //多怪模式
    public static bool Static_duoguai;
    //多怪等级
    public static int static_duoguai_nd;

    //随机种子（战斗存档里保存）
    public static int zz1;
    /// <summary>
    /// zz1 and zz2 are the two parts of the battle seed that Wsj_fuhe combines.
    /// </summary>
    public static int zz2;

    //塔的数据（xml）
    public static Dictionary<int, TaXML> Taxml_data;
    public static bool Is_Taxml_data;
    //组合的数据（xml）
    public static List<zuhe> Zuhexml;
    public static bool Is_Zuhexml_data;

    /// <summary>
    /// 随机数 [min, max)
    /// </summary>
    public static int Range(int min, int max)
    {
        // Follows whatever seed Wsj_fuhe set last.
        return Random.Range(min, max);
    }

    /// <summary>
    /// A separate generator, so making seeds neither consumes nor depends on the battle seed.
    /// </summary>
    static System.Random suiji = new System.Random();
    /// <summary>
    /// 随机数 [min, max)，不受战斗种子影响（用来生成种子）
    /// </summary>
    public static int SuiJi(int min, int max)
    {
        return suiji.Next(min, max);
    }

    /// <summary>
    /// 伪随机：用战斗种子、波数和用途设定随机数，同一局同一波的结果相同
    /// </summary>
    public static void Wsj_fuhe(int bo, string yongtu)
    {
        // Example: zz1 1, zz2 2, wave 3 and an empty purpose give 10009 × 31 + 3 = 310282;
        // overflow wraps in unchecked int math and stays deterministic.
        int zhongzi = zz1 * 10007 + zz2;
        zhongzi = zhongzi * 31 + bo;
        for (int i = 0; i < yongtu.Length; i++)
        {
            zhongzi = zhongzi * 31 + yongtu[i];
        }
        // This resets Unity's shared random state, so every later UnityEngine.Random call, dodge
        // rolls included, follows it until the next reseed.
        Random.InitState(zhongzi);
    }

    /// <summary>
    /// 鼠标（手指）是否在UI上
    /// </summary>
    public static bool IsUi()
    {
        // Without an EventSystem, the pointer never counts as over UI.
        return EventSystem.current != null && EventSystem.current.IsPointerOverGameObject();
    }

    /// <summary>
    /// 塔分类的图标（美术缺失：空白图）
    /// </summary>
    public static Sprite tatu(TA_FL fl)
    {
        return Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
    }

    //------------------------------------------------------------
    //  科技（存档 kejishu：科技名 → 等级）
    //  分类科技的名字是 "分类-xxx"，如 "电-特殊强化"、"弓-终极技能"
    //------------------------------------------------------------

    //科技池：战斗开始时从存档读出
    public static Dictionary<string, int> KEJICHI = new Dictionary<string, int>();

    /// <summary>
    /// 从存档重新读取科技池
    /// </summary>
    public static void KEJICHI_R()
    {
        // Clearing first drops techs that are no longer in the save.
        KEJICHI.Clear();
        for (int i = 0; i < static_GAMEDATASAVE.kejishu.Count; i++)
        {
            // Assignment by name means a later duplicate entry wins, whereas Keji_1 returns the
            // first.
            KEJICHI[static_GAMEDATASAVE.kejishu[i].keji_name] = static_GAMEDATASAVE.kejishu[i].nowji;
        }
    }

    /// <summary>
    /// 科技等级（战斗中，科技池）
    /// </summary>
    public static int Keji(string name)
    {
        int ji;
        if (KEJICHI.TryGetValue(name, out ji))
        {
            return ji;
        }
        // Unknown names give level 0.
        return 0;
    }

    /// <summary>
    /// 科技等级（直接查存档，菜单里用）
    /// </summary>
    public static int Keji_1(string name)
    {
        // Reads the save on each call, so it reflects changes before KEJICHI_R runs.
        for (int i = 0; i < static_GAMEDATASAVE.kejishu.Count; i++)
        {
            if (static_GAMEDATASAVE.kejishu[i].keji_name == name)
            {
                return static_GAMEDATASAVE.kejishu[i].nowji;
            }
        }
        return 0;
    }

    /// <summary>
    /// 光环、战术的科技等级
    /// </summary>
    public static int GH_GJ(string name)
    {
        // Same lookup as Keji, so these levels also come from the battle pool.
        return Keji(name);
    }

    //终极技能等级
    public static int ZhongJi(TA_FL fl)
    {
        // The enum's name joined with the suffix forms the key, matching the names stored in the
        // save.
        return Keji(fl + "-终极技能");
    }
    //特殊强化等级
    public static int teshu(TA_FL fl)
    {
        return Keji(fl + "-特殊强化");
    }
    //攻击倍数：每级+1%
    public static float ta_Gongji(TA_FL fl)
    {
        // Level 20 gives 1.2.
        return 1 + Keji(fl + "-攻击强化") * 0.01f;
    }
    //智慧倍数：每级+1%
    public static float zhihui(TA_FL fl)
    {
        return 1 + Keji(fl + "-智慧强化") * 0.01f;
    }
    //辅助、战术的范围加成：每级+1%
    public static float fuzhu_fanwei(TA_FL fl)
    {
        // Unlike the two multipliers above, this returns only the bonus: level 20 gives 0.2, not
        // 1.2.
        return Keji(fl + "-范围强化") * 0.01f;
    }

    //激励
    public static int jili { get { return Keji("激励"); } }
    //鼓舞
    public static int guwu { get { return Keji("鼓舞"); } }
    //成长
    public static int chengzhang { get { return Keji("成长"); } }
    //头脑风暴
    public static int tounao { get { return Keji("头脑风暴"); } }
    //范围探测
    public static int fanwei { get { return Keji("范围探测"); } }

    //初始铜币：每级+50
    public static int chushijin { get { return Keji("初始资金") * 50; } }
    //初始人口：每级+1
    public static int chushirenkou { get { return Keji("初始人口"); } }
    //失败的怪物数：每级+1
    public static int guaimax { get { return Keji("怪物上限"); } }
    //每局银币换铜币的次数
    public static int yin_tong { get { return Keji("银换铜"); } }
    //人口价格：每级-2%
    public static int danwei_jiage { get { return Keji("人口价格"); } }
    //战利品：结算银币每级+5%
    public static float zhanli { get { return Keji("战利品") * 0.05f; } }

    //多怪模式的最高等级
    public static int guai_shu { get { return Keji_1("多怪模式"); } }
    //多怪模式下每次出怪的数量
    public static int guai_shu_chuguai { get { return static_duoguai_nd + 1; } }
}
