/*
 * Models one monster skill as a single enum value and turns it, through parallel switch
 * statements, into a description string, an icon sprite, a tier number, a trigger type, a stat
 * change and a visual effect. The three entry points xiaoguo, jizhong_xiaoguo and texiao each
 * first store the GuaiData they receive in the guaidata field, and every private helper they
 * dispatch to reads and writes that field, so the helpers only act on the right monster when
 * reached through an entry point. Strength-dependent numbers in both the descriptions and the stat
 * changes come from bo_zengqiang, which grows with the current wave in
 * GameData.gamedata.gamechuguai. Stat helpers change the monster in place, so calling xiaoguo
 * twice on the same monster applies many effects twice, while the shield helper refuses a second
 * shield. The classes at the end are plain field holders for debuff and element records, two of
 * them with a method that zeroes their fields.
 */
using System;
using UnityEngine;

#region 怪物技能
/// <summary>
/// Marked serializable so Unity can store instances inside other serialized objects; only
/// guai_jineng carries the SerializeField attribute, so the monster reference is not stored.
/// </summary>
[System.Serializable]
public class Guai_JiNeng {
    /// <summary>
    /// This enum value alone selects the branch taken by every switch in the class.
    /// </summary>
    [SerializeField]
    Guai_JiNeng_enum guai_jineng;
    /// <summary>
    /// Monster the skill acts on; each entry point overwrites it before dispatching, so one
    /// instance can serve several monsters, and it keeps pointing at the last monster passed in.
    /// </summary>
    GuaiData guaidata;

    /// <summary>
    /// Binds a skill kind to a monster at creation; the entry points still replace guaidata with
    /// whatever monster they are given.
    /// </summary>
    public Guai_JiNeng(Guai_JiNeng_enum jineng,GuaiData guai)
    {
        this.guai_jineng = jineng;
        this.guaidata = guai;
    }
    /// <summary>
    /// Leaves guai_jineng at the enum's default and guaidata null; get_miaoshu, get_tubiao, dengji
    /// and leixing work without a monster, the helpers do not.
    /// </summary>
    public Guai_JiNeng() { }
    /// <summary>
    /// Reading and writing the skill are split into a get-only and a set-only property.
    /// </summary>
    public Guai_JiNeng_enum get_guai_jineng
    {
        get
        {
            return guai_jineng;
        }
        
    }

    public Guai_JiNeng_enum set_guai_jineng
    {

        set
        {
            guai_jineng = value;
        }
    }
    /// <summary>
    /// Replaces the monster that a helper would use, though every entry point sets guaidata again
    /// before it dispatches.
    /// </summary>
    public GuaiData set_guaidata
    {
        set
        {
            guaidata = value;
        }
    }

    /// <summary>
    /// Builds the player-facing text for the skill; scaled entries multiply bo_zengqiang by a fixed
    /// percentage and truncate to int, so at wave 0 轻甲 reads 护甲*50%, and around wave 200, where the
    /// factor is about 1.2, it reads roughly 60%. Values without a case, such as 无, get no text.
    /// </summary>
    public string get_miaoshu()
    {
        string shuom = string.Empty;
        switch (guai_jineng)
        {
            case Guai_JiNeng_enum.霸体:
                shuom = "霸体：无视控制技能,并且移动速度+100%";
                break;
            case Guai_JiNeng_enum.轻甲:
                shuom = "轻甲：护甲*" + ((int)(bo_zengqiang() * 50)) + "%。";
                break;
            case Guai_JiNeng_enum.战甲:
                shuom = "战甲：护甲*" + ((int)(bo_zengqiang() * 100)) + "%。";
                break;
            case Guai_JiNeng_enum.小护罩:
                // Shield text shows the normal and boss block counts side by side; the boss figure
                // is ten times the base, matching the tenfold count huzhao_xiaoguo_2 grants to 老板
                // and 多强精英 monsters.
                shuom = "小护罩：可以格挡" + ((int)(bo_zengqiang() * 10)) + "次(Boss " + ((int)(bo_zengqiang() * 100)) + ")攻击。让子弹无效化(弹道子弹)";
                break;
            case Guai_JiNeng_enum.大护罩:
                shuom = "大护罩：可以格挡" + ((int)(bo_zengqiang() * 20)) + "次(Boss " + ((int)(bo_zengqiang() * 200)) + "次)攻击。让子弹无效化(弹道子弹)";
                break;
            case Guai_JiNeng_enum.生命值1:
                shuom = "生命值1：额外获得生命值最大值" + ((int)(bo_zengqiang() * 50)) + "%";
                break;
            case Guai_JiNeng_enum.生命值2:
                shuom = "生命值2：额外获得生命值最大值" + ((int)(bo_zengqiang() * 100)) + "%";
                break;
            case Guai_JiNeng_enum.疾走1:
                shuom = "疾走1：额外获得移动速度100%";
                break;
            case Guai_JiNeng_enum.疾走2:
                shuom = "疾走1：额外获得移动速度200%";
                break;
            case Guai_JiNeng_enum.有钱人1:
                shuom = "有钱人1：额外携带铜币50%";
                break;
            case Guai_JiNeng_enum.有钱人2:
                shuom = "有钱人2：额外携带铜币100%";
                break;
            case Guai_JiNeng_enum.分裂:
                shuom = "分裂：死亡后分裂出5个小怪。小怪血量只有死前怪物的50%(不计数量)。";
                break;
            case Guai_JiNeng_enum.魔甲:
                shuom = "魔甲：魔抗*" + ((int)(bo_zengqiang() * 50)) + "%。";
                break;
            case Guai_JiNeng_enum.大魔甲:
                shuom = "大魔甲：魔抗*" + ((int)(bo_zengqiang() * 100)) + "%。";
                break;
            case Guai_JiNeng_enum.无双甲:
                shuom = "无双甲：魔抗*" + ((int)(bo_zengqiang() * 100)) + "%、护甲*" + ((int)(bo_zengqiang() * 100)) + "%。";
                break;
            case Guai_JiNeng_enum.魔免:
                shuom = "魔免：魔法伤害免疫60%.";
                break;
            case Guai_JiNeng_enum.物免:
                shuom = "物免：物理伤害免疫60%.";
                break;
            case Guai_JiNeng_enum.生命恢复:
                shuom = "生命恢复:怪物被击败后，附近(25范围)怪物恢复15%生命";
                break;
            case Guai_JiNeng_enum.黑洞:
                shuom = "黑洞:怪物被子弹击中,额外消耗1当前子弹.";
                break;
            case Guai_JiNeng_enum.大黑洞:
                shuom = "大黑洞:怪物被子弹击中,额外消耗3当前子弹.";
                break;
            case Guai_JiNeng_enum.闪避1:
                shuom = "闪避:45%几率闪避子弹.";
                break;
            case Guai_JiNeng_enum.闪避2:
                shuom = "闪避:90%几率闪避子弹.";
                break;
            case Guai_JiNeng_enum.冲锋:
                shuom = "冲锋:无视减速效果,并且额外获移动速度300%.";
                break;
            case Guai_JiNeng_enum.自愈:
                shuom = "自愈:每10秒恢复1%生命.";
                break;
        }
        return shuom;
    }

    /// <summary>
    /// Maps each skill to a sprite from GameData.gamedata.tupian by fixed index; related skills
    /// share one index, and any value without a case returns null, so callers may receive no
    /// sprite.
    /// </summary>
    public Sprite get_tubiao()
    {
        Sprite tubiao = null;
        switch (guai_jineng)
        {
            case Guai_JiNeng_enum.霸体:
                tubiao = GameData.gamedata.tupian[82];  //剑
                break;
            case Guai_JiNeng_enum.轻甲:
                tubiao = GameData.gamedata.tupian[41];  //盾牌
                break;
            case Guai_JiNeng_enum.战甲:
                tubiao = GameData.gamedata.tupian[41];  //盾牌
                break;
            case Guai_JiNeng_enum.小护罩:
                tubiao = GameData.gamedata.tupian[42];  //推
                break;
            case Guai_JiNeng_enum.大护罩:
                tubiao = GameData.gamedata.tupian[42];  //推
                break;
            case Guai_JiNeng_enum.生命值1:
                tubiao = GameData.gamedata.tupian[43];  //血
                break;
            case Guai_JiNeng_enum.生命值2:
                tubiao = GameData.gamedata.tupian[43];  //血
                break;
            case Guai_JiNeng_enum.疾走1:
                tubiao = GameData.gamedata.tupian[44];  //跑
                break;
            case Guai_JiNeng_enum.疾走2:
                tubiao = GameData.gamedata.tupian[44];  //跑
                break;
            case Guai_JiNeng_enum.有钱人1:
                tubiao = GameData.gamedata.tupian[45];  //钱
                break;
            case Guai_JiNeng_enum.有钱人2:
                tubiao = GameData.gamedata.tupian[45];  //钱
                break;
            case Guai_JiNeng_enum.分裂:
                tubiao = GameData.gamedata.tupian[46];  //分裂
                break;
            case Guai_JiNeng_enum.魔甲:
                tubiao = GameData.gamedata.tupian[41];  //盾牌
                break;
            case Guai_JiNeng_enum.大魔甲:
                tubiao = GameData.gamedata.tupian[41];  //盾牌
                break;
            case Guai_JiNeng_enum.无双甲:
                tubiao = GameData.gamedata.tupian[41];  //盾牌
                break;
            case Guai_JiNeng_enum.物免:
                tubiao = GameData.gamedata.tupian[19];  //停
                break;
            case Guai_JiNeng_enum.魔免:
                tubiao = GameData.gamedata.tupian[19];  //停
                break;
            case Guai_JiNeng_enum.生命恢复:
                tubiao = GameData.gamedata.tupian[3];  //生命恢复
                break;
            // Falling-through cases share one sprite for both strengths of the skill.
            case Guai_JiNeng_enum.黑洞:
            case Guai_JiNeng_enum.大黑洞:
                tubiao = GameData.gamedata.tupian[101];  //黑洞
                break;
            case Guai_JiNeng_enum.闪避1:
            case Guai_JiNeng_enum.闪避2:
                tubiao = GameData.gamedata.tupian[102];  //闪避
                break;
            case Guai_JiNeng_enum.冲锋:
                tubiao = GameData.gamedata.tupian[105];  //冲锋
                break;
            case Guai_JiNeng_enum.自愈:
                tubiao = GameData.gamedata.tupian[106];  //自愈
                break;
        }
        return tubiao;
    }
    /// <summary>
    /// 每个技能分等级
    /// </summary>
    public int dengji
    {
        // Tier from 1 to 3 used to rank skills: the lighter and heavier variants of armour,
        // shield, health, speed, money and resist step from 1 to 2, and the remaining listed
        // skills are 3. 分裂 has no case here, so it and any other unlisted value yield 0.
        get
        {
            int nu = 0;
            switch (guai_jineng)
            {
                case Guai_JiNeng_enum.霸体:
                    nu = 3; //最强技能
                    break;
                case Guai_JiNeng_enum.轻甲:
                    nu = 1;
                    break;
                case Guai_JiNeng_enum.战甲:
                    nu = 2;
                    break;
                case Guai_JiNeng_enum.小护罩:
                    nu = 1;
                    break;
                case Guai_JiNeng_enum.大护罩:
                    nu = 2;
                    break;
                case Guai_JiNeng_enum.生命值1:
                    nu = 1;
                    break;
                case Guai_JiNeng_enum.生命值2:
                    nu = 2;
                    break;
                case Guai_JiNeng_enum.疾走1:
                    nu = 1;
                    break;
                case Guai_JiNeng_enum.疾走2:
                    nu = 2;
                    break;
                case Guai_JiNeng_enum.有钱人1:
                    nu = 1;
                    break;
                case Guai_JiNeng_enum.有钱人2:
                    nu = 2;
                    break;
                case Guai_JiNeng_enum.魔甲:
                    nu = 1;
                    break;
                case Guai_JiNeng_enum.大魔甲:
                    nu = 2;
                    break;
                case Guai_JiNeng_enum.无双甲:
                    nu = 3;
                    break;
                case Guai_JiNeng_enum.物免:
                    nu = 3; //最强技能
                    break;
                case Guai_JiNeng_enum.魔免:
                    nu = 3;  //最强技能
                    break;
                case Guai_JiNeng_enum.生命恢复:
                    nu = 3; //最强技能
                    break;
                case Guai_JiNeng_enum.黑洞:
                case Guai_JiNeng_enum.大黑洞:
                    nu = 3;  //最强技能
                    break;
                case Guai_JiNeng_enum.闪避1:
                case Guai_JiNeng_enum.闪避2:
                    nu = 3;  //最强技能
                    break;
                case Guai_JiNeng_enum.冲锋:
                    nu = 3;  //最强技能
                    break;
                case Guai_JiNeng_enum.自愈:
                    nu = 3;  //最强技能
                    break;
            }
            return nu;
        }
    }

    /// <summary>
    /// 1、每次 。增益一次型。在ENMY中
    /// 2、每秒
    /// 3、击中
    /// </summary>
    public Guai_JiNeng_leixing leixing()
    {
        // Starts from 一次, so any value without its own case is reported as 一次. 分裂 and 生命恢复 are 死亡,
        // the two 黑洞 variants are 击中, and 自愈 is the only skill reported as 每秒.
        Guai_JiNeng_leixing leix = Guai_JiNeng_leixing.一次;
        switch (guai_jineng)
        {
            case Guai_JiNeng_enum.霸体:
                leix = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.轻甲:
                leix = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.战甲:
                leix = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.小护罩:
                leix = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.大护罩:
                leix = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.生命值1:
                leix = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.生命值2:
                leix = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.疾走1:
                leix = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.疾走2:
                leix = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.有钱人1:
                leix = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.有钱人2:
                leix = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.分裂:
                leix = Guai_JiNeng_leixing.死亡;
                break;
            case Guai_JiNeng_enum.魔甲:
                leix = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.大魔甲:
                leix = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.无双甲:
                leix = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.物免:
                leix = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.魔免:
                leix = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.生命恢复:
                leix = Guai_JiNeng_leixing.死亡;
                break;
            case Guai_JiNeng_enum.黑洞:
            case Guai_JiNeng_enum.大黑洞:
                leix = Guai_JiNeng_leixing.击中;
                break;
            case Guai_JiNeng_enum.闪避1:
            case Guai_JiNeng_enum.闪避2:
                leix = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.冲锋:
                leix = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.自愈:
                leix = Guai_JiNeng_leixing.每秒;
                break;
        }
        return leix;
    }

    /// <summary>
    /// Applies the stat side of a skill to guai; 闪避1, 闪避2, 黑洞 and 大黑洞 have no branch here, so for
    /// them the call only stores the monster. For 自愈 each call advances a timer rather than healing
    /// at once, and for 生命恢复 and 分裂 every call heals neighbours or spawns copies again.
    /// </summary>
    public void xiaoguo(GuaiData guai)
    {
        this.guaidata = guai;
        switch (guai_jineng)
        {
            case Guai_JiNeng_enum.霸体:
                // Speed multipliers: 霸体 and 疾走1 double max_speed, 疾走2 triples it and 冲锋 quadruples
                // it; each call multiplies the current value, so repeated calls compound.
                ji_xiaoguo_4(2f);
                break;
            case Guai_JiNeng_enum.冲锋:
                ji_xiaoguo_4(4f);
                break;
            case Guai_JiNeng_enum.轻甲:
                // Armour and resist helpers take the fraction added on top of the current value:
                // 0.5 adds half and 1 doubles, before wave scaling.
                zhongjia_xiaoguo_1(0.5f);
                break;
            case Guai_JiNeng_enum.战甲:
                zhongjia_xiaoguo_1(1f);
                break;
            case Guai_JiNeng_enum.小护罩:
                huzhao_xiaoguo_2(10);
                break;
            case Guai_JiNeng_enum.大护罩:
                huzhao_xiaoguo_2(20);
                break;
            case Guai_JiNeng_enum.生命值1:          //增加血量
                // HP multipliers 1.5 and 2 go to HP_xiaoguo_3, which also refills current HP.
                HP_xiaoguo_3(1.5f);
                break;
            case Guai_JiNeng_enum.生命值2:
                HP_xiaoguo_3(2);
                break;
            case Guai_JiNeng_enum.疾走1:          //速度提升
                ji_xiaoguo_4(2f);
                break;
            case Guai_JiNeng_enum.疾走2:          //速度提升
                ji_xiaoguo_4(3f);
                break;
            case Guai_JiNeng_enum.有钱人1:
                qian_xiaoguo_5(1.5f);
                break;
            case Guai_JiNeng_enum.有钱人2:
                qian_xiaoguo_5(2f);
                break;
            case Guai_JiNeng_enum.分裂:
                fenlie_xiaoguo_6(5);       //增加跟这个怪一样的小怪
                break;
            case Guai_JiNeng_enum.魔甲:
                zhongjia_xiaoguo_1_mo(0.5f);
                break;
            case Guai_JiNeng_enum.大魔甲:
                zhongjia_xiaoguo_1_mo(1f);
                break;
            case Guai_JiNeng_enum.无双甲:
                zhongjia_xiaoguo_1_wushuang(1f);
                break;
            case Guai_JiNeng_enum.魔免:
                zhongjia_xiaoguo_1_momian(6);
                break;
            case Guai_JiNeng_enum.物免:
                zhongjia_xiaoguo_1_wumian(6);
                break;
            case Guai_JiNeng_enum.生命恢复:
                shengminhuifu(15);
                break;
            case Guai_JiNeng_enum.自愈:
                ziyu_texiao();
                break;
        }
    }


    /// <summary>
    /// 击中时
    /// </summary>
    public void jizhong_xiaoguo(GuaiData guai,TaData tadata)
    {
        // Runs per hit with the hitting tower's data; only the two 黑洞 variants act, taking
        // ammunition from that tower, and every other skill does nothing here.
        this.guaidata = guai;
        switch (guai_jineng)
        {
            case Guai_JiNeng_enum.黑洞:
                heidong(tadata, 1);
                break;
            case Guai_JiNeng_enum.大黑洞:
                heidong(tadata, 3);
                break;
        }
    }

    /// <summary>
    /// Shows the visual side of a skill, kept apart from xiaoguo, which changes stats. The two
    /// shield cases route to an empty helper because the shield object is spawned inside
    /// huzhao_xiaoguo_2, and 分裂 and 生命恢复 only spawn effects here without splitting or healing.
    /// </summary>
    public void texiao(GuaiData guai)
    {
        this.guaidata = guai;
        switch (guai_jineng)
        {
            case Guai_JiNeng_enum.霸体:
                bati_texiao();
                break;
            case Guai_JiNeng_enum.冲锋:
                chongfeng_texiao();
                break;
            case Guai_JiNeng_enum.自愈:
                ziyu_xianshi();
                break;
            case Guai_JiNeng_enum.轻甲:
                zhongjia_texiao_1();
                break;
            case Guai_JiNeng_enum.战甲:
                zhongjia_texiao_1();
                break;
            case Guai_JiNeng_enum.小护罩:
                huzhao_texiao_2();
                break;
            case Guai_JiNeng_enum.大护罩:
                huzhao_texiao_2();
                break;
            case Guai_JiNeng_enum.生命值1:          //增加血量
                HP_texiao_3();
                break;
            case Guai_JiNeng_enum.生命值2:
                HP_texiao_3();
                break;
            case Guai_JiNeng_enum.疾走1:          //速度提升
                ji_texiao_4();
                break;
            case Guai_JiNeng_enum.疾走2:          //速度提升
                ji_texiao_4();
                break;
            case Guai_JiNeng_enum.有钱人1:
                qian_texiao_5();
                break;
            case Guai_JiNeng_enum.有钱人2:
                qian_texiao_5();
                break;
            case Guai_JiNeng_enum.分裂:
                fenlie_texiao_6();
                break;
            case Guai_JiNeng_enum.魔甲:
                zhongjia_texiao_1_mo();
                break;
            case Guai_JiNeng_enum.大魔甲:
                zhongjia_texiao_1_mo();
                break;
            case Guai_JiNeng_enum.无双甲:
                zhongjia_texiao_1_wushuang();
                break;
            case Guai_JiNeng_enum.魔免:
                zhongjia_texiao_1_momian();
                break;
            case Guai_JiNeng_enum.物免:
                zhongjia_texiao_1_wumian();
                break;
            case Guai_JiNeng_enum.生命恢复:
                shengminhuifu_texiao();
                break;
            case Guai_JiNeng_enum.黑洞:
            case Guai_JiNeng_enum.大黑洞:
                heidong_texiao();
                break;
            case Guai_JiNeng_enum.闪避1:
            case Guai_JiNeng_enum.闪避2:
                sanbi_texiao();
                break;
        }
    }


    #region 特效
    /// <summary>
    /// 自愈效果
    /// </summary>
    void ziyu_texiao()
    {
        // Timer-driven heal meant to be called repeatedly: below the threshold each call adds
        // UI_BIANSU.SU to ziyu_time, and once ziyu_time passes 10 the next call heals Hp_max / 100
        // and resets the timer to 0 without adding time. With SU at 0.5 per call, the timer
        // reaches 10.5 after 21 calls and the 22nd call heals.
        if (guaidata.ziyu_time > 10f)
        {
            guaidata.ziliao(guaidata.Hp_max / 100);
            guaidata.ziyu_time = 0;
        }
        else
        {
            guaidata.ziyu_time += UI_BIANSU.SU;
        }
    }

    /// <summary>
    /// 自愈特效
    /// </summary>
    void ziyu_xianshi()
    {
        // Spawns effect 77 at the monster, hands the monster's object to texiao.NEW and copies its
        // scale so the effect matches the monster's size; the other effect spawners below follow
        // the same three steps with different indices.
        GameObject obj = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[77], guaidata.transform.position, default(Quaternion)); //自愈
        obj.GetComponent<texiao>().NEW(guaidata.gameObject);
        obj.transform.localScale = guaidata.transform.localScale;
    }

    /// <summary>
    /// 闪避特效
    /// </summary>
    void sanbi_texiao()
    {
        GameObject obj = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[75], guaidata.transform.position, default(Quaternion)); //闪
        obj.GetComponent<texiao>().NEW(guaidata.gameObject);
        obj.transform.localScale = guaidata.transform.localScale;
    }
    /// <summary>
    /// xh is the base ammunition cost, and a tower whose ta_fl is 枪 loses one more, so 黑洞 takes 2
    /// and 大黑洞 takes 4 from a 枪 tower's DANCANG, against 1 and 3 from other towers.
    /// </summary>
    void heidong(TaData tadata,int xh)
    {
        if (tadata.ta_fl == TA_FL.枪)
        {
            xh++;
        }
        tadata.DANCANG -= xh;
    }

    void heidong_texiao()
    {
        GameObject obj = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[74], guaidata.transform.position, default(Quaternion)); //吸取
        obj.GetComponent<texiao>().NEW(guaidata.gameObject);
        obj.transform.localScale = guaidata.transform.localScale;
    }

    void bati()
    {
        
    }

    void bati_texiao()
    {
        // Reading Renderer.materials gives this renderer its own material instances, so only this
        // monster turns red; renderers must hold at least one entry with a material.
        guaidata.renderers[0].materials[0].color = Color.red;
    }

    void chongfeng_texiao()
    {
        // Half-transparent orange tint written to the same material slot as the 霸体 tint, so a
        // monster with both shows whichever texiao ran last.
        guaidata.renderers[0].materials[0].color = new Color(1f, 0.5f, 0f, 0.5f);
    }
    void shengminhuifu(int xishu)
    {
        // Mask with only layer 9 set, so the sphere query returns colliders on that layer alone.
        LayerMask caomu = (LayerMask)1 << 9;
        // Radius 15 around the skill owner; every collider found is looked up as a monster and
        // healed, and the owner itself is included whenever its own collider is still on that
        // layer.
        Collider[] crazyzhujue = Physics.OverlapSphere(guaidata.transform.position, 15, caomu.value);    //怪物
        for (int i = 0; i < crazyzhujue.Length; i++)
        {
            GuaiData guai = CHI.Get_CHI.GetChi_Guaidata(crazyzhujue[i].gameObject);
            // A neighbour titled "老板" heals 6%; the others keep xishu.
            int xs = xishu;
            if (guai.chenghao == "老板")
            {
                xs = 6;
            }
            // Percentage heal of the neighbour's own maximum: with Hp_max 2000 and xs 15 the
            // product 30000 is divided by 100 to give 300; multiplying first keeps small
            // percentages from being lost to integer division.
            long xm = (guai.Hp_max * xs) / 100;
            guai.ziliao(xm);
        }
        // One effect is spawned at the owner after the loop, no matter how many monsters were
        // healed, including none.
        GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[53], guaidata.transform.position, guaidata.transform.rotation);
    }

    void shengminhuifu_texiao()
    {
        GameObject texiao = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[54], guaidata.transform.position, default(Quaternion)); //秒杀
        texiao.GetComponent<global::texiao>().NEW(guaidata.gameObject);
         texiao.transform.localScale = guaidata.transform.localScale;
    }

    void zhongjia_xiaoguo_1_momian(int xishu)
    {
        // Adds a flat 6 to momian on each call, so applying the skill twice gives 12; the value is
        // not scaled by wave.
        guaidata.momian += xishu;
    }

    void zhongjia_texiao_1_momian()
    {
        GameObject texiao = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[51], guaidata.transform.position, default(Quaternion)); //轻甲
        texiao.GetComponent<global::texiao>().NEW(guaidata.gameObject);
        texiao.transform.localScale = guaidata.transform.localScale;
    }

    void zhongjia_xiaoguo_1_wumian(int xishu)
    {
        // Same flat, unscaled addition as the 魔免 helper, applied to wumian.
        guaidata.wumian += xishu;
    }

    void zhongjia_texiao_1_wumian()
    {
        GameObject texiao = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[52], guaidata.transform.position, default(Quaternion)); //轻甲
        texiao.GetComponent<global::texiao>().NEW(guaidata.gameObject);
        texiao.transform.localScale = guaidata.transform.localScale;
    }
    void zhongjia_xiaoguo_1(float xishu)
    {
        // Adds a wave-scaled fraction of the current hujia_: hujia_ 100 with xishu 0.5 at wave 0
        // gives 100 + 50 = 150, and the int cast truncates, so at wave 0 armour below 2 gains
        // nothing from 轻甲.
        guaidata.hujia_ += (int)(guaidata.hujia_ * xishu * bo_zengqiang());
    }

    void zhongjia_texiao_1()
    {
        GameObject texiao = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[25], guaidata.transform.position, default(Quaternion)); //轻甲
        texiao.GetComponent<global::texiao>().NEW(guaidata.gameObject);
        texiao.transform.localScale = guaidata.transform.localScale;
    }

    void zhongjia_xiaoguo_1_mo(float xishu)
    {
        // Same rule as the armour helper, applied to mokang_.
        guaidata.mokang_ += (int)(guaidata.mokang_ * xishu * bo_zengqiang());
    }

    void zhongjia_texiao_1_mo()
    {
        GameObject texiao = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[49], guaidata.transform.position, default(Quaternion)); //魔甲
        texiao.GetComponent<global::texiao>().NEW(guaidata.gameObject);
        texiao.transform.localScale = guaidata.transform.localScale;
    }

    void zhongjia_xiaoguo_1_wushuang(float xishu)
    {
        // Armour and resist are each raised from their own current value, so 无双甲 at wave 0 doubles
        // both.
        guaidata.hujia_ += (int)(guaidata.hujia_ * xishu * bo_zengqiang());
        guaidata.mokang_ += (int)(guaidata.mokang_ * xishu * bo_zengqiang());
    }

    void zhongjia_texiao_1_wushuang()
    {
        GameObject      texiao = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[50], guaidata.transform.position, default(Quaternion)); //无双
        texiao.GetComponent<global::texiao>().NEW(guaidata.gameObject);
        texiao.transform.localScale = guaidata.transform.localScale;
    }

    void huzhao_xiaoguo_2(int xishu)
    {
        // Guards against a second shield: if IS_fanghuzhao is already set, nothing is spawned and
        // only a log line is written, so applying 小护罩 or 大护罩 again neither stacks nor refreshes
        // the block count.
        if (!guaidata.IS_fanghuzhao)
        {
            GameObject texiao = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[26], guaidata.transform.position, guaidata.transform.rotation); //防护罩
            texiao.GetComponent<global::texiao>().NEW(guaidata.gameObject);
            // Requires the spawned effect to have a child named 防护罩 carrying Fangyuzhao; Find
            // returns null otherwise and the GetComponent call then throws.
            Fangyuzhao fanghu = texiao.transform.Find("防护罩").GetComponent<Fangyuzhao>();
            // gedang is the capacity and gedang_now the remaining count, both starting equal; 小护罩
            // at wave 0 gives 10 and 大护罩 gives 20.
            fanghu.gedang = (int)(xishu * bo_zengqiang());
            fanghu.gedang_now = (int)(xishu * bo_zengqiang());
            // 老板 and 多强精英 monsters get ten times as many blocks, for example 100 for 小护罩 at wave
            // 0; the normal values written just above are overwritten.
            if (guaidata.chenghao == "老板" || guaidata.chenghao == "多强精英")
            {
                fanghu.gedang = (int)(xishu * 10 * bo_zengqiang());
                fanghu.gedang_now = (int)(xishu * 10 * bo_zengqiang());
            }
            // Flag and reference are stored on the monster so the guard above and other code can
            // find this shield.
            guaidata.IS_fanghuzhao = true;
            guaidata.fanghuzhao = fanghu;
            texiao.transform.localScale = guaidata.transform.localScale;
        }
        else
            Debug.Log("不执行");
    }

    /// <summary>
    /// No separate effect is spawned here, since huzhao_xiaoguo_2 already creates the shield
    /// object.
    /// </summary>
    void huzhao_texiao_2()
    {
    }

    void HP_xiaoguo_3(float xishu)                                                         //增加血量
    {
        // The multiplier is turned into tenths and truncated to long before use: 生命值1 at wave 0
        // gives 15, so Hp_max 1000 becomes 1000 * 15 / 10 = 1500, and 生命值2 gives 20, exactly
        // double; multiplying before dividing keeps the tenth.
        guaidata.Hp_max = guaidata.Hp_max * (long)(xishu * 10 * bo_zengqiang()) / 10;
        // Current HP is refilled to the new maximum, so applying this after the monster has taken
        // damage heals it fully.
        guaidata.Hp_now = guaidata.Hp_max;
    }

    void HP_texiao_3()
    {
        GameObject texiao = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[27], guaidata.transform.position, default(Quaternion)); //加血
        texiao.GetComponent<global::texiao>().NEW(guaidata.gameObject);
        texiao.transform.localScale = guaidata.transform.localScale;
    }

    /// <summary>
    /// Multiplies max_speed by xishu; unlike the armour and HP helpers this is not wave-scaled.
    /// </summary>
    void ji_xiaoguo_4(float xishu) //增加速度
    {
        guaidata.max_speed = guaidata.max_speed * xishu;
    }

    void ji_texiao_4()
    {
        GameObject texiao = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[28], guaidata.transform.position, default(Quaternion)); //跑步
        texiao.GetComponent<global::texiao>().NEW(guaidata.gameObject);
        texiao.transform.localScale = guaidata.transform.localScale;
    }

    void qian_xiaoguo_5(float xishu)
    {
        // Truncates after scaling: money 15 with 1.5 becomes 22.
        guaidata.money = (int)(guaidata.money * xishu);
    }

    void qian_texiao_5()
    {
        GameObject texiao = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[29], guaidata.transform.position, default(Quaternion)); //钱
        texiao.GetComponent<global::texiao>().NEW(guaidata.gameObject);
        texiao.transform.localScale = guaidata.transform.localScale;

    }

    /// <summary>
    /// 分裂死亡
    /// </summary>
    void fenlie_xiaoguo_6(int xishu)
    {
        // Spawns xishu copies of the same model (five when called from xiaoguo) at the parent's
        // position and rotation, each with its own effect 33 bound to the child.
        for (int i = 0; i < xishu; i++)
        {
            // moxing indexes GameData.gamedata.Guai to pick the prefab and is also passed to the
            // spawn call; it is copied onto the child afterwards.
            GuaiData xiaogu = CHI.Get_CHI.Instantiate_GuaiData(guaidata.moxing, GameData.gamedata.Guai[guaidata.moxing], guaidata.transform.position, guaidata.transform.rotation);
            // Half of the parent's Hp_max at call time, truncated to int: a parent maximum of 3000
            // gives 1500 per child. Hp_max is read rather than Hp_now, so the child's health does
            // not depend on damage the parent took.
            int shengming = (int)(guaidata.Hp_max * 0.5f);
            int jia1 = 1;
            int maokangli = guaidata.hujia_;
            int kangcishu = guaidata.mokang_;
            // Children are given 无 as their skill, so this call does not pass 分裂 or any other
            // parent skill on to them.
            Guai_JiNeng_enum jineng1 = Guai_JiNeng_enum.无;
            // Armour and resist are copied unchanged, speed is the parent's current max_speed
            // including any speed multiplier applied earlier, and each child is set to a 0.3 scale
            // and named 分裂小怪.
            xiaogu.new_guai_shezhi(shengming, guaidata.hujia_leixing, maokangli, kangcishu, guaidata.max_speed, 0, jia1, "分裂小怪", new Vector3(0.3f, 0.3f, 0.3f), guaidata.caidian, jineng1);

            xiaogu.moxing = guaidata.moxing;

            // Each child continues along the path from the parent's current waypoint instead of
            // from the start.
            xiaogu.guaigo.go_nextlubiao(guaidata.guaigo.now_go);
            GameObject texiao = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[33], xiaogu.transform.position, xiaogu.transform.rotation); //死亡
            texiao.GetComponent<global::texiao>().NEW(xiaogu.gameObject);
        }
    }

    /// <summary>
    /// 分裂特效
    /// </summary>
    void fenlie_texiao_6()
    {
        GameObject texiao = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[30], guaidata.transform.position, default(Quaternion)); //分裂
        texiao.GetComponent<global::texiao>().NEW(guaidata.gameObject);
        texiao.transform.localScale = guaidata.transform.localScale;
    }

    #endregion

    float bo_zengqiang()
    {
        // Wave scaling factor 1 + now_bo * 0.001: wave 0 gives 1, wave 200 about 1.2 and wave 1000
        // about 2; used by the descriptions and by the armour, resist, shield and HP helpers.
        return GameData.gamedata.gamechuguai.now_bo * 0.001f + 1;
    }
}

#endregion

#region 记录及减益内容
/// <summary>
/// 毒液减益
/// </summary>
public class du
{
    /// <summary>
    /// Poison record: the tower that applied it, a timer and a damage value; qc returns all three
    /// to null or zero.
    /// </summary>
    public TaData tadata;
    public float du_time;
    public int du_sh;

    public du()
    {

    }
    public void qc()
    {
        tadata = null;
        du_time = 0f;
        du_sh = 0;
    }
}

/// <summary>
/// 引力泡减益
/// </summary>
public class bing
{
    /// <summary>
    /// 引力泡 debuff values: a duration, a damage amount and a damage factor; unlike du and
    /// longjuanfeng it has no method to zero them.
    /// </summary>
    public float bing_time;
    public float bing_sh;
    public float sh_xishu;
    public bing()
    {

    }
}

/// <summary>
/// 龙卷风减益
/// </summary>
public class longjuanfeng
{
    /// <summary>
    /// Tornado debuff values, with jilv and gd_sh held as integers and fanwei and xishu_sh as
    /// floats; qk sets all four to zero.
    /// </summary>
    public int jilv;
    public float fanwei;
    public int gd_sh;
    public float xishu_sh;
    public longjuanfeng()
    {

    }
    public void qk()
    {
        jilv = 0;
        fanwei = 0;
        gd_sh = 0;
        xishu_sh = 0;
    }
}

/// <summary>
/// 元素效果
/// </summary>
public class yuansu_zhaohuan
{
    /// <summary>
    /// Element summon record whose public fields are filled in one call by the constructor below.
    /// </summary>
    public int time;
    public TaData  tadata;
    public ShuXing shuxing;
    public float gongji;
    public float gongsu;
    public int fanwei;
    public int sh;
    /// <summary>
    /// Parameter order differs from field order: gs goes to gongsu and gj to gongji, with fw
    /// between them, so callers pass the speed value before range and attack.
    /// </summary>
    public yuansu_zhaohuan(TaData ta, ShuXing sx, float gs, int fw, float gj, int t, int s)
    {
        tadata = ta;
        shuxing = sx;
        gongji = gj;
        gongsu = gs;
        fanwei = fw;
        time = t;
        sh = s;
    }
}
#endregion
