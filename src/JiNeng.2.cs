/*
 * Builds the rich-text description of a skill for display: get_jineng_miaoshu switches on
 * now_JINENG and fills rst with either a fixed sentence or one with computed numbers spliced in.
 * Most computed cases start from a per-level base number and raise or lower it from flag and
 * amount pairs on game_xkj, from TD_static lookups (Keji, teshu, ZhongJi, GH_GJ) and, where tadata
 * is set, from values held by that instance. Every game_xkj flag that changes a case also adds one
 * to the local counter pm. After the switch, pm red stars in brackets are put in front of the
 * text. The method reads shared state but assigns no field, so it can be called as often as the
 * display needs.
 */
using UnityEngine;

public partial class JiNeng
{

    // 获取技能描述 文本
    public string get_jineng_miaoshu()
    {
        // Starts at 0, so a case that checks no flag, or whose flags are all false, gets no star
        // prefix. Cases with several independent flags can raise it above 1; the 强化暴击 cases check
        // five flags and can reach 5.
        int pm = 0; // 用于记录技能描述中 ★ 的数量
        // Declared outside the switch so a case can set it and splice it into the middle of its
        // sentence (上班1-3, 燃烧瓶). Because it starts empty, concatenating it when no flag set it
        // adds nothing to the text.
        string last_ms = string.Empty; // 技能描述小尾巴
        // Every case assigns rst before break except the 星标 branch whose inner switch falls to its
        // default, where rst keeps this null and null is what the method returns.
        string rst = null; // 用于技能文本的填充
        // All case sections share one declaration space in the switch block, which is why each
        // case names its locals with a different suffix (temp_kuaijian_0, temp_kuaijian_1, ...).
        // The 老兵 cases rely on this same rule to reuse variables declared in an earlier section.
        switch (now_JINENG) // 判断当前技的类型，并返回描述
        {
            // 备用电池1文本
            case jineng.备用电池1:
                // The three 备用电池 levels differ only in the capacity written into the text (10, 20,
                // 30). They check no flags, so pm stays 0 and they get no star prefix.
                rst = "备用电池1:备用电池容量10.主电池充满时将电存入备用电池,主电池缺电时为主电池充电.";
                break;
            // 备用电池2文本
            case jineng.备用电池2:
                rst = "备用电池2:备用电池容量20.主电池充满时将电存入备用电池,主电池缺电时为主电池充电.";
                break;
            // 备用电池3文本
            case jineng.备用电池3:
                rst = "备用电池3:备用电池容量30.主电池充满时将电存入备用电池,主电池缺电时为主电池充电.";
                break;
             // 双枪文本
            case jineng.双枪:
                // Fixed text with no computed number and no enhancement check.
                rst = "双枪:双持枪械,同时开枪攻击敌人.";
                break;
            // 元素技能文本
            case jineng.元素:
                // Kept as float so a fractional qh_yuansu_2_x survives into the text: with a bonus
                // of 0.5 the shown rate is 1.5, not 1.
                float temp_yuansu_2 = 1; // 每个元素附体怪物每秒给予元素塔的数量
                int shuzhi_yuansu_1 = 100; // 元素存储上限
                // 通过判断对应强化是否存在在对应技能进行强化
                if (game_xkj.qh_yuansu_1 == true) // 是否强化元素存储量
                {
                    // The storage cap shown is 100 plus qh_yuansu_1_x, for example 100 + 50 = 150.
                    shuzhi_yuansu_1 += game_xkj.qh_yuansu_1_x;
                    pm += 1;
                }
                if (game_xkj.qh_yuansu_2 == true) // 是否强化元素产率
                {
                    temp_yuansu_2 += game_xkj.qh_yuansu_2_x;
                    pm += 1;
                }

                // Live per-second total for the whole field, derived from how many monsters are
                // currently in GuaiData.yuansu_guai.
                int t_yuansu_2 = 0;
                // Both conditions must hold. Without a tadata instance the else branch shows the
                // raw monster count even if the production enhancement is active. The bonus here
                // is read through GameData.gamedata.game_xkj, while the rest of the method uses
                // the game_xkj field.
                if (tadata != null && game_xkj.qh_yuansu_2 == true) // 是否强化元素产率
                {
                    // Multiplies the monster count by (1 + bonus) and truncates. With 4 monsters
                    // and a bonus of 0.5 the result is (int)(4 * 1.5) = 6; with 3 monsters it is
                    // (int)4.5 = 4.
                    t_yuansu_2 += (int)(GuaiData.yuansu_guai.Count * (1 + GameData.gamedata.game_xkj.qh_yuansu_2_x));
                }
                else
                {
                    // Without the bonus, each monster counts as exactly one per second, so the
                    // total equals the count.
                    t_yuansu_2 = GuaiData.yuansu_guai.Count;
                }

                // The text carries three numbers: the per-monster rate (temp_yuansu_2), the live
                // total (t_yuansu_2) and the cap (shuzhi_yuansu_1).
                rst = "元素(特效):给怪物附上<color=yellow>[元素]</color>效果,场上每有一个[元素]附体怪物每秒给元素塔提供<color=yellow>" + temp_yuansu_2 + "</color>元素力." + "<color=yellow>(每秒+" + t_yuansu_2 + " | 上限" + shuzhi_yuansu_1 + ")</color>";

                break;
            // 加薪文本
            case jineng.加薪:
                // The ★ here is part of the literal text. It is not counted in pm, so no bracketed
                // star prefix is added.
                rst = "★加薪:每击败1怪物额外+1智慧，并且让子弹无视护盾。";
                break;
            // 升职文本
            case jineng.升职:
                // Both thresholds scale the same ZhongJi(TA_FL.实习生) value, by 20 and by 40. A
                // value of 3 shows 60 and 120. The last two thresholds are fixed text.
                rst = "升职：\n击败怪物300：增加智慧属性点" + TD_static.ZhongJi(TA_FL.实习生) * 20 + "。\n<color=yellow>击败怪物600：增加智慧属性点" + TD_static.ZhongJi(TA_FL.实习生) * 40 + "。</color>\n<color=magenta>击败怪物900：【上班】10层后,再次受到上班效果,则触发一次上班伤害.</color>\n<color=red>击败怪物1200：【上班】技能造成伤害变为真实伤害.</color>";
                break;
            case jineng.快件1:
                // The base interval is 30 seconds for level 1. Levels 2 and 3 use 28 and 26, and
                // all three follow the same adjustments.
                float temp_kuaijian_0 = 30;
                int shuzhi_kuaijian_3 = 10;
                // The cooldown reduction applies only once the tech lookup Keji reports the 实习生
                // special upgrade as above zero.
                if (TD_static.Keji("实习生-特殊强化") > 0) // 科技的影响
                {
                    // Each point of teshu(TA_FL.实习生) cuts the interval by 2%, and the cast drops
                    // the fraction. With teshu 3: 30 * (1 - 0.06) = 28.2, shown as 28. With teshu
                    // 5: 30 * 0.9 = 27.
                    temp_kuaijian_0 = (int)(temp_kuaijian_0 * (1 - TD_static.teshu(TA_FL.实习生) * 0.02f));
                }
                if (game_xkj.qh_kuaijian == true)
                {
                    // The enhancement adds a flat 10 percentage points to the buff, for example
                    // 10% to 20% at level 1.
                    shuzhi_kuaijian_3 += 10;
                    pm += 1;
                }
                // The interval and the buff percentage are coloured red. The 30-second duration
                // and the per-300-智慧 scaling are fixed text.
                rst = "快件1:(释放)每<color=red>" + temp_kuaijian_0 + "</color>秒释放一次。给范围内一个友军增加<color=red>" + shuzhi_kuaijian_3 + "%</color>总攻击/智慧(每300智慧+1%加成)，持续30秒.";
                // When the instance has yidong set, an extra yellow line is appended after the
                // main sentence. It changes no number.
                if (tadata != null && tadata.yidong == true)
                {
                    rst += "\n<color=yellow>(达达送货,一个顶俩)</color>";
                }
                break;
            case jineng.快件2:
                // Level 2 uses the same steps as level 1 with a base of 28 seconds and 20%.
                float temp_kuaijian_1 = 28;
                int shuzhi_kuaijian_2 = 20;
                if (TD_static.Keji("实习生-特殊强化") > 0) // 科技的影响
                {
                    // Same tech truncation as level 1. With teshu 5: 28 * 0.9 = 25.2, shown as 25.
                    temp_kuaijian_1 = (int)(temp_kuaijian_1 * (1 - TD_static.teshu(TA_FL.实习生) * 0.02f));
                }
                if (game_xkj.qh_kuaijian == true)
                {
                    // Adds 10 points, so the level 2 buff becomes 30%.
                    shuzhi_kuaijian_2 += 10;
                    pm += 1;
                }
                rst = "快件2:(释放)每<color=red>" + temp_kuaijian_1 + "</color>秒释放一次。给范围内一个友军增加<color=red>" + shuzhi_kuaijian_2 + "%</color>总攻击/智慧(每300智慧+1%加成)，持续30秒.";
                if (tadata != null && tadata.yidong == true)
                {
                    rst += "\n<color=yellow>(达达送货,一个顶俩)</color>";
                }
                break;
            case jineng.快件3:
                // Level 3 uses a base of 26 seconds and 30%. With the enhancement the buff reads
                // 40%.
                float temp_kuaijian_2 = 26;
                int shuzhi_kuaijian_1 = 30;
                if (TD_static.Keji("实习生-特殊强化") > 0) // 科技的影响
                {
                    // With teshu 5: 26 * 0.9 = 23.4, shown as 23.
                    temp_kuaijian_2 = (int)(temp_kuaijian_2 * (1 - TD_static.teshu(TA_FL.实习生) * 0.02f));
                }
                if (game_xkj.qh_kuaijian == true)
                {
                    shuzhi_kuaijian_1 += 10;
                    pm += 1;
                }
                rst = "快件3:(释放)每<color=red>" + temp_kuaijian_2 + "</color>秒释放一次。给范围内一个友军增加<color=red>" + shuzhi_kuaijian_1 + "%</color>总攻击/智慧(每300智慧+1%加成)，持续30秒.";
                if (tadata != null && tadata.yidong == true)
                {
                    rst += "\n<color=yellow>(达达送货,一个顶俩)</color>";
                }
                break;
            case jineng.弹药投递1:
                // The 弹药投递 intervals start at 15, 14 and 13 seconds for levels 1 to 3.
                float temp_danyaotoudi_1 = 15;
                if (TD_static.Keji("实习生-特殊强化") > 0) // 科技的影响
                {
                    // The tech reduction is applied and truncated before the flat subtraction
                    // below. With teshu 5: 15 * 0.9 = 13.5, truncated to 13.
                    temp_danyaotoudi_1 = (int)(temp_danyaotoudi_1 * (1 - TD_static.teshu(TA_FL.实习生) * 0.02f));
                }
                if (game_xkj.qh_danyaotoudi == true)
                {
                    // The flat reduction comes after the percentage cut. With a bonus of 2, the 13
                    // above becomes 11. Applying them in the other order would give (int)((15 - 2)
                    // * 0.9) = 11 here, but the two orders diverge for other inputs.
                    temp_danyaotoudi_1 -= game_xkj.qh_danyaotoudi_x;
                    pm += 1;
                }
                // The bullets restored per cast (1, 2, 3 by level) are fixed text. Only the
                // interval is computed.
                rst = "弹药投递1：(释放)每<color=red>" + temp_danyaotoudi_1 + "</color>秒释放一次。给范围内一个友军恢复1子弹。(每300智慧+1.)";
                if (tadata != null && tadata.yidong == true)
                {
                    rst += "\n<color=yellow>(达达送货,一个能顶两)</color>";
                }
                break;
            case jineng.弹药投递2:
                float temp_danyaotoudi_2 = 14;
                if (TD_static.Keji("实习生-特殊强化") > 0) // 科技的影响
                {
                    // Same cut as level 1. With teshu 5: 14 * 0.9 = 12.6, shown as 12, before
                    // qh_danyaotoudi_x is subtracted.
                    temp_danyaotoudi_2 = (int)(temp_danyaotoudi_2 * (1 - TD_static.teshu(TA_FL.实习生) * 0.02f));
                }
                if (game_xkj.qh_danyaotoudi == true)
                {
                    temp_danyaotoudi_2 -= game_xkj.qh_danyaotoudi_x;
                    pm += 1;
                }
                rst = "弹药投递2：(释放)每<color=red>" + temp_danyaotoudi_2 + "</color>秒释放一次。给范围内一个友军恢复2子弹。(每300智慧+1.)";
                if (tadata != null && tadata.yidong == true)
                {
                    rst += "\n<color=yellow>(达达送货,一个顶俩)</color>";
                }
                break;
            case jineng.弹药投递3:
                float temp_danyaotoudi_3 = 13;
                if (TD_static.Keji("实习生-特殊强化") > 0) // 科技的影响
                {
                    // With teshu 5: 13 * 0.9 = 11.7, shown as 11.
                    temp_danyaotoudi_3 = (int)(temp_danyaotoudi_3 * (1 - TD_static.teshu(TA_FL.实习生) * 0.02f));
                }
                if (game_xkj.qh_danyaotoudi == true)
                {
                    temp_danyaotoudi_3 -= game_xkj.qh_danyaotoudi_x;
                    pm += 1;
                }
                rst = "弹药投递3：(释放)每<color=red>" + temp_danyaotoudi_3 + "</color>秒释放一次。给范围内一个友军恢复3子弹。(每300智慧+1.)";
                if (tadata != null && tadata.yidong == true)
                {
                    rst += "\n<color=yellow>(达达送货,一个顶俩)</color>";
                }
                break;
            case jineng.C语言1:
                // The C语言 intervals start at 15, 14 and 13 seconds. The armor and resistance cut
                // starts at 5, 10 and 15 percent.
                float temp_Cyuyan_0 = 15;
                int shuzhi_Cyuyan_1 = 5; // 护甲魔抗减少值
                if (TD_static.Keji("实习生-特殊强化") > 0) // 科技的影响
                {
                    // Same truncating 2%-per-teshu reduction as the other 实习生 skills. With teshu
                    // 2: 15 * 0.96 = 14.4, shown as 14.
                    temp_Cyuyan_0 = (int)(temp_Cyuyan_0 * (1 - TD_static.teshu(TA_FL.实习生) * 0.02f));
                }
                if (game_xkj.qh_Cyuyan == true)
                {
                    // The enhancement adds 5 points to the armor and resistance cut at every
                    // level.
                    shuzhi_Cyuyan_1 += 5;
                    pm += 1;
                }
                // Range (10, 15, 20) and the 智慧 ratio (80%, 100%, 120%) differ per level as
                // literal text. Only the interval and the cut are computed.
                rst = "C语言1：(释放)每<color=red>" + temp_Cyuyan_0 + "</color>秒释放一次。每秒对(范围10)内怪物造成(智慧80%)魔法伤害,并且降低怪物（魔抗/护甲<color=red>" + shuzhi_Cyuyan_1 + "%</color>）、移动速度减30%，持续5秒.";
                // Tests tadata through its implicit bool conversion rather than an explicit !=
                // null. When chuchai is set, a red note about halved damage while moving is
                // appended.
                if (tadata && tadata.chuchai)
                {
                    rst += "\n<color=red>移动状态：程序员需要稳定环境工作,伤害减半.</color>";
                }
                break;
            case jineng.C语言2:
                float temp_Cyuyan_1 = 14;
                int shuzhi_Cyuyan_2 = 10; // 护甲魔抗减少值
                if (TD_static.Keji("实习生-特殊强化") > 0) // 科技的影响
                {
                    temp_Cyuyan_1 = (int)(temp_Cyuyan_1 * (1 - TD_static.teshu(TA_FL.实习生) * 0.02f));
                }
                if (game_xkj.qh_Cyuyan == true)
                {
                    shuzhi_Cyuyan_2 += 5;
                    pm += 1;
                }
                // Level 2 text. The cut is 10%, or 15% with the enhancement.
                rst = "C语言2：(释放)每<color=red>" + temp_Cyuyan_1 + "</color>秒释放一次。每秒对(范围15)内怪物造成(智慧100%)魔法伤害,并且降低怪物（魔抗/护甲<color=red>" + shuzhi_Cyuyan_2 + "%</color>）、移动速度减30%，持续5秒.";
                if (tadata && tadata.chuchai)
                {
                    rst += "\n<color=red>移动状态：程序员需要稳定环境工作,伤害减半.</color>";
                }
                break;
            case jineng.C语言3:
                float temp_Cyuyan_2 = 13;
                int shuzhi_Cyuyan_3 = 15; // 护甲魔抗减少值
                if (TD_static.Keji("实习生-特殊强化") > 0) // 科技的影响
                {
                    temp_Cyuyan_2 = (int)(temp_Cyuyan_2 * (1 - TD_static.teshu(TA_FL.实习生) * 0.02f));
                }
                if (game_xkj.qh_Cyuyan == true)
                {
                    shuzhi_Cyuyan_3 += 5;
                    pm += 1;
                }
                // Level 3 text. The cut is 15%, or 20% with the enhancement.
                rst = "C语言3：(释放)每<color=red>" + temp_Cyuyan_2 + "</color>秒释放一次。每秒对(范围20)内怪物造成(智慧120%)魔法伤害,并且降低怪物（魔抗/护甲<color=red>" + shuzhi_Cyuyan_3 + "%</color>）、移动速度减30%，持续5秒.";
                if (tadata && tadata.chuchai)
                {
                    rst += "\n<color=red>移动状态：程序员需要稳定环境工作,伤害减半.</color>";
                }
                break;
            case jineng.需求1:
                // The 需求 intervals are 60, 55 and 50 seconds. The damage coefficient is 300%, 400%
                // and 500%; the enhancement adds 100 to each.
                float temp_xuqiu_0 = 60;
                int shuzhi_xuqiu_1 = 300; // 智慧系数
                if (TD_static.Keji("实习生-特殊强化") > 0) // 科技的影响
                {
                    // With teshu 5: 60 * 0.9 = 54.
                    temp_xuqiu_0 = (int)(temp_xuqiu_0 * (1 - TD_static.teshu(TA_FL.实习生) * 0.02f));
                }
                if (game_xkj.qh_xuqiu == true)
                {
                    shuzhi_xuqiu_1 += 100;
                    pm += 1;
                }
                // The stack count of 【需】 (10, 15, 20) is literal text per level and is not
                // affected by any flag.
                rst = "需求1：(释放)每<color=red>" + temp_xuqiu_0 + "</color>秒释放一次。攻击范围内的怪物造成<color=red>(智慧" + shuzhi_xuqiu_1 + "%)</color>魔法伤害，并且给怪物附上10层【需】效果。 <color=red>【需】伤害加深20%,每次受伤消耗1层.</color>";
                if (tadata && tadata.chuchai)
                {
                    rst += "\n<color=red>移动状态：程序员需要稳定环境工作,伤害减半.</color>";
                }
                break;
            case jineng.需求2:
                float temp_xuqiu_1 = 55;
                int shuzhi_xuqiu_2 = 400; // 智慧系数
                if (TD_static.Keji("实习生-特殊强化") > 0) // 科技的影响
                {
                    // With teshu 5: 55 * 0.9 = 49.5, shown as 49.
                    temp_xuqiu_1 = (int)(temp_xuqiu_1 * (1 - TD_static.teshu(TA_FL.实习生) * 0.02f));
                }
                if (game_xkj.qh_xuqiu == true)
                {
                    shuzhi_xuqiu_2 += 100;
                    pm += 1;
                }
                rst = "需求2：(释放)每<color=red>" + temp_xuqiu_1 + "</color>秒释放一次。攻击范围内的怪物造成<color=red>(智慧" + shuzhi_xuqiu_2 + "%)</color>魔法伤害，并且给怪物附上15层【需】效果。 <color=red>【需】伤害加深20%,每次受伤消耗1层.</color>";
                if (tadata && tadata.chuchai)
                {
                    rst += "\n<color=red>移动状态：程序员需要稳定环境工作,伤害减半.</color>";
                }
                break;
            case jineng.需求3:
                float temp_xuqiu_2 = 50;
                int shuzhi_xuqiu_3 = 500; // 智慧系数
                if (TD_static.Keji("实习生-特殊强化") > 0) // 科技的影响
                {
                    // With teshu 5: 50 * 0.9 = 45.
                    temp_xuqiu_2 = (int)(temp_xuqiu_2 * (1 - TD_static.teshu(TA_FL.实习生) * 0.02f));
                }
                if (game_xkj.qh_xuqiu == true)
                {
                    shuzhi_xuqiu_3 += 100;
                    pm += 1;
                }
                rst = "需求3：(释放)每<color=red>" + temp_xuqiu_2 + "</color>秒释放一次。攻击范围内的怪物造成<color=red>(智慧" + shuzhi_xuqiu_3 + "%)</color>魔法伤害，并且给怪物附上20层【需】效果。 <color=red>【需】伤害加深20%,每次受伤消耗1层.</color>";
                if (tadata && tadata.chuchai)
                {
                    rst += "\n<color=red>移动状态：程序员需要稳定环境工作,伤害减半.</color>";
                }
                break;
            case jineng.上班1:
                // The damage-type phrase defaults to plain magic damage. It is a separate variable
                // so the shengzhi_4 check below can swap it without rebuilding the sentence.
                string s_shangban_0 = "魔法伤害";
                // Sets the shared last_ms. It is inserted after the cooldown clause, so the extra
                // red phrase appears mid-sentence rather than at the end. These instance flags do
                // not count toward pm.
                if (tadata != null && tadata.shengzhi_3 == true) // 特殊技，可以马上造成已叠加的全部魔法伤害
                {
                    last_ms = "<color=red>、马上造成已叠加的伤害</color>";
                }
                // Replaces the damage phrase with red true-damage wording. Both checks are
                // independent, so both can apply at once.
                if (tadata != null && tadata.shengzhi_4 == true) // 特殊技，可以马上造成真实伤害
                {
                    s_shangban_0 = "<color=red>真实伤害</color>";
                }
                // The three 上班 levels differ only in the armor and resistance cut written into the
                // text (5%, 10%, 15%).
                rst = "上班1:（特效）普攻附加，每秒造成(智慧20%)" + s_shangban_0 + "，可叠加10层.满10层后在叠加释放技能冷却-1" + last_ms + "。并且减少(魔抗/护甲5%)持续60秒。";
                if (tadata && tadata.chuchai)
                {
                    rst += "\n<color=red>移动状态：程序员需要稳定环境工作,伤害减半.</color>";
                }
                break;
            case jineng.上班2:
                string s_shangban_1 = "魔法伤害";
                if (tadata != null && tadata.shengzhi_3 == true) // 特殊技，可以马上造成已叠加的全部魔法伤害
                {
                    last_ms = "<color=red>、马上造成已叠加的伤害</color>";
                }
                if (tadata != null && tadata.shengzhi_4 == true) // 特殊技，可以马上造成真实伤害
                {
                    s_shangban_1 = "<color=red>真实伤害</color>";
                }
                rst = "上班2:（特效）普攻附加，每秒造成(智慧20%)" + s_shangban_1 + "，可叠加10层.满10层后在叠加释放技能冷却-1" + last_ms + "。并且减少(魔抗/护甲10%)持续60秒。";
                if (tadata && tadata.chuchai)
                {
                    rst += "\n<color=red>移动状态：程序员需要稳定环境工作,伤害减半.</color>";
                }
                break;
            case jineng.上班3:
                string s_shangban_2 = "魔法伤害";
                if (tadata != null && tadata.shengzhi_3 == true) // 特殊技，可以马上造成已叠加的全部魔法伤害
                {
                    last_ms = "<color=red>、马上造成已叠加的伤害</color>";
                }
                if (tadata != null && tadata.shengzhi_4 == true) // 特殊技，可以马上造成真实伤害
                {
                    s_shangban_2 = "<color=red>真实伤害</color>";
                }
                rst = "上班3:（特效）普攻附加，每秒造成(智慧20%)" + s_shangban_2 + "，可叠加10层.满10层后在叠加释放技能冷却-1" + last_ms + "。并且减少(魔抗/护甲15%)持续60秒。";
                if (tadata && tadata.chuchai)
                {
                    rst += "\n<color=red>移动状态：程序员需要稳定环境工作,伤害减半.</color>";
                }
                break;
            case jineng.油:
                rst = "★油(特效):给怪物附加[油]效果,遇到不同属性攻击发挥不同效果."
                    + "<color=green>[地]:[-3油]额外物理伤害(闲置人口*智慧)(标准模式伤害*3).</color>"
                    + "<color=cyan>[水]:[-2油]伤害来源塔售卖价格+1(价格上限:塔价格*(塔单位*0.5)).</color>"
                    + "<color=red>[火]:[-1油]每秒,每秒造成魔法伤害(油数量*智慧7%).</color>"
                    + "<color=yellow>[风]:[-4油]怪物治疗效果-1%(最高90%).</color>";
                break;
            case jineng.星标:
                // With no instance to read a branch from, the text describes both the bow and the
                // crossbow behaviour together.
                if (tadata==null)
                {
                    rst = "★星标:\n(弓)攻击附带[星标],叠满5层[星标]变[星印].\n(弩)怪物有[星标]触发.再射一发子弹,[星标]-1.怪物有[星印].恢复1子弹,[星印]-1.";
                }
                else
                {
                    // fenzhi selects which branch's text to show. 0 gives an empty string, 1 the
                    // crossbow text and 2 the bow text. Any other value leaves rst null, and null
                    // is returned because pm is still 0.
                    switch (tadata.fenzhi)
                    {
                        case 0: rst = ""; break;
                        case 1: rst = "★星标:(弩)如怪物有[星标]触发.再射一发子弹,[星标]-1.如怪物有[星印].恢复1子弹,[星印]-1."; break;
                        case 2: rst = "★星标:(弓)攻击附带[星标],叠满10层[星标]后[星印]+1、[星标]-5."; break;
                        default: break;
                    }
                }

                break;
            case jineng.首级:
                // With an instance, the attack already gained (shouji_gongji) is appended in
                // yellow. Without one, only the rule is shown.
                if (tadata!=null)
                {
                    rst = "★首级:击杀老板额外获得100攻击力.\n<color=yellow>("+tadata.shouji_gongji+")</color>";
                }
                else
                {
                    rst = "★首级:击杀老板额外获得100攻击力.";
                }
               
                break;
            case jineng.斩杀:
                rst = "★斩杀(特效):无视护甲40%.并且怪物血量小于10%直接秒杀(转圈技能适用,效果只有一半).";
                break;
            case jineng.集束炸弹:
                rst = "★集束炸弹(前触):50%几率触发,额外攻击X个目标,并且消耗X弹药.(X=剩余子弹内随机数,最少2)";
                break;
            case jineng.灵魂收割:
                rst = "★灵魂收割:(释放)每击杀10个怪物,获得无限火力状态(无限子弹,攻速+100%)15秒.";
                break;
            case jineng.幸运一击:
                rst = "★幸运一击(特效):造成10%最大生命值的真实伤害.(每个怪物只能触发一次)";
                break;
            case jineng.电磁体:
                rst = "★电磁体:攻击/技能附带[电磁体](层数为消耗电量.可叠加).怪物死亡时对周围范围(10)造成((攻击20%+智慧20%)*[电磁体]层数)魔法伤害";
                break;
            case jineng.装填1:
                // The 装填 chances are 20%, 30% and 40% by level. All three read the same
                // qh_zhuangtian1 flag and add the same amount, so a bonus of 5 makes them 25, 35
                // and 45.
                float z_t_1 = 20;
                if (game_xkj.qh_zhuangtian1 == true)
                {
                    z_t_1 += game_xkj.qh_zhuangtian1_x;
                    pm += 1;
                }
                rst = "装填1(后触):攻击有<color=red>" + z_t_1 + "%</color>几率恢复1颗子弹.";
                break;
            case jineng.装填2:
                float z_t_2 = 30;
                if (game_xkj.qh_zhuangtian1 == true)
                {
                    z_t_2 += game_xkj.qh_zhuangtian1_x;
                    pm += 1;
                }
                rst = "装填2(后触):攻击有<color=red>" + z_t_2 + "%</color>几率恢复1颗子弹.";
                break;
            case jineng.装填3:
                float z_t_3 = 40;
                if (game_xkj.qh_zhuangtian1 == true)
                {
                    z_t_3 += game_xkj.qh_zhuangtian1_x;
                    pm += 1;
                }
                rst = "装填3(后触):攻击有<color=red>" + z_t_3 + "%</color>几率恢复1颗子弹.";
                break;
            case jineng.达姆1:
                // z_damu_0 is the attack percentage per point of armor below the threshold.
                // m_damu_1 is the armor threshold itself.
                float z_damu_0 = 2;
                int m_damu_1 = 5;
                if (tadata != null)
                {
                    // The int local forces integer division, so the threshold rises by 1 per full
                    // 20 total levels. With zong_dengji 45: 45 / 20 = 2, so the threshold is 5 + 2
                    // = 7. It stays at the base when tadata is null.
                    m_damu_1 += tadata.zong_dengji / 20;
                }
                if (game_xkj.damudan == true)
                {
                    // Adds the bonus to the per-point percentage. With damudan_x 1 the value
                    // becomes 3.
                    z_damu_0 += game_xkj.damudan_x;
                    pm += 1;
                }
                // The threshold appears twice in the text, once as the condition and once inside
                // the damage formula.
                rst = "达姆弹1(特效):如果怪物护甲低于<color=yellow>" + m_damu_1 + "</color>(总等级越高该值越高)，造成额外伤害(攻击力<color=yellow>" + z_damu_0 + "%</color>*((护甲-<color=yellow>" + m_damu_1 + "</color>)*-1))(护甲越少伤害越高).";
                break;
            case jineng.达姆2:
                // Level 2 starts at 4% per point and a threshold of 10, then follows the same
                // steps.
                float z_damu_1 = 4;
                int m_damu_2 = 10;
                if (tadata != null)
                {
                    m_damu_2 += tadata.zong_dengji / 20;
                }
                if (game_xkj.damudan == true)
                {
                    z_damu_1 += game_xkj.damudan_x;
                    pm += 1;
                }
                rst = "达姆弹2(特效):如果怪物护甲低于<color=yellow>" + m_damu_2 + "</color>(总等级越高该值越高)，造成额外伤害(攻击力<color=yellow>" + z_damu_1 + "%</color>*((护甲-<color=yellow>" + m_damu_2 + "</color>)*-1))(护甲越少伤害越高).";
                break;
            case jineng.达姆3:
                // Level 3 starts at 7% per point and a threshold of 15.
                float z_damu_2 = 7;
                int m_damu_3 = 15;
                if (tadata != null)
                {
                    m_damu_3 += tadata.zong_dengji / 20;
                }
                if (game_xkj.damudan == true)
                {
                    z_damu_2 += game_xkj.damudan_x;
                    pm += 1;
                }
                rst = "达姆弹3(特效):如果怪物护甲低于<color=yellow>" + m_damu_3 + "</color>(总等级越高该值越高)，造成额外伤害(攻击力<color=yellow>" + z_damu_2 + "%</color>*((护甲-<color=yellow>" + m_damu_3 + "</color>)*-1))(护甲越少伤害越高).";
                break;
            case jineng.辐射区域1:
                // The 辐射 base grows by 10 per level and adds two GH_GJ lookups, the shared 全能战术强化
                // and the specific 辐射强化.
                float z_fushe_1 = 10 + TD_static.GH_GJ("全能战术强化") + TD_static.GH_GJ("辐射强化");
                if (game_xkj.zs_fushe == true)
                {
                    // Adds zs_fushe_x once for the specific flag.
                    z_fushe_1 += game_xkj.zs_fushe_x;
                    pm += 1;
                }
                // The zs_suoyou flag adds zs_fushe_x a second time rather than a separate amount,
                // so with both flags set the bonus doubles. With a base of 10, no GH_GJ bonus and
                // x = 5, the result is 10 + 5 + 5 = 20. Each flag adds its own star.
                if (game_xkj.zs_suoyou == true)
                {
                    z_fushe_1 += game_xkj.zs_fushe_x ;//把其他的强度添加进来
                    pm += 1;
                }
                rst = "辐射区域1(敌):降低附近敌人<color=yellow>" + z_fushe_1 + "</color>魔抗.";
                break;
            case jineng.辐射区域2:
                // Level 2 starts at 20 and follows the same two-flag steps.
                float z_fushe_2 = 20 + TD_static.GH_GJ("全能战术强化") + TD_static.GH_GJ("辐射强化");
                if (game_xkj.zs_fushe == true)
                {
                    z_fushe_2 += game_xkj.zs_fushe_x;
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_fushe_2 += game_xkj.zs_fushe_x;//把其他的强度添加进来
                    pm += 1;
                }
                rst = "辐射区域2(敌):降低附近敌人<color=yellow>" + z_fushe_2 + "</color>魔抗.";
                break;
            case jineng.辐射区域3:
                // Level 3 starts at 30.
                float z_fushe_3 = 30 + TD_static.GH_GJ("全能战术强化") + TD_static.GH_GJ("辐射强化");
                if (game_xkj.zs_fushe == true)
                {
                    z_fushe_3 += game_xkj.zs_fushe_x;
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_fushe_3 += game_xkj.zs_fushe_x;//把其他的强度添加进来
                    pm += 1;
                }
                rst = "辐射区域3(敌):降低附近敌人<color=yellow>" + z_fushe_3 + "</color>魔抗.";
                break;
            case jineng.辐射区域4:
                // Level 4 starts at 40.
                float z_fushe_4 = 40 + TD_static.GH_GJ("全能战术强化") + TD_static.GH_GJ("辐射强化");
                if (game_xkj.zs_fushe == true)
                {
                    z_fushe_4 += game_xkj.zs_fushe_x;
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_fushe_4 += game_xkj.zs_fushe_x;//把其他的强度添加进来
                    pm += 1;
                }
                rst = "辐射区域4(敌):降低附近敌人<color=yellow>" + z_fushe_4 + "</color>魔抗.";
                break;
            case jineng.辐射区域5:
                // Level 5 starts at 50.
                float z_fushe_5 = 50 + TD_static.GH_GJ("全能战术强化") + TD_static.GH_GJ("辐射强化");
                if (game_xkj.zs_fushe == true)
                {
                    z_fushe_5 += game_xkj.zs_fushe_x;
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_fushe_5 += game_xkj.zs_fushe_x;//把其他的强度添加进来
                    pm += 1;
                }
                rst = "辐射区域5(敌):降低附近敌人<color=yellow>" + z_fushe_5 + "</color>魔抗.";
                break;
            case jineng.辐射区域6:
                // Level 6 starts at 60.
                float z_fushe_6 = 60 + TD_static.GH_GJ("全能战术强化") + TD_static.GH_GJ("辐射强化");
                if (game_xkj.zs_fushe == true)
                {
                    z_fushe_6 += game_xkj.zs_fushe_x;
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_fushe_6 += game_xkj.zs_fushe_x;//把其他的强度添加进来
                    pm += 1;
                }
                rst = "辐射区域6(敌):降低附近敌人<color=yellow>" + z_fushe_6 + "</color>魔抗.";
                break;
            case jineng.腐蚀领域1:
                // The 腐蚀 cases mirror the 辐射 ones but lower armor. They read 腐蚀强化 and zs_fushi_x
                // instead of the 辐射 lookups.
                float z_fushi_1 = 10 + TD_static.GH_GJ("全能战术强化") + TD_static.GH_GJ("腐蚀强化");
                if (game_xkj.zs_fushi == true)
                {
                    z_fushi_1 += game_xkj.zs_fushi_x;
                    pm += 1;
                }
                // As in the 辐射 cases, zs_suoyou repeats zs_fushi_x, so both flags give twice the
                // bonus.
                if (game_xkj.zs_suoyou == true)
                {
                    z_fushi_1 += game_xkj.zs_fushi_x;//把其他的强度添加进来
                    pm += 1;
                }
                rst = "腐蚀领域1(敌):降低附近敌人<color=yellow>" + z_fushi_1 + "</color>护甲.";
                break;
            case jineng.腐蚀领域2:
                // Level 2 of the same pattern, starting at 20.
                float z_fushi_2 = 20 + TD_static.GH_GJ("全能战术强化") + TD_static.GH_GJ("腐蚀强化");
                if (game_xkj.zs_fushi == true)
                {
                    z_fushi_2 += game_xkj.zs_fushi_x;
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_fushi_2 += game_xkj.zs_fushi_x;//把其他的强度添加进来
                    pm += 1;
                }
                rst = "腐蚀领域2(敌):降低附近敌人<color=yellow>" + z_fushi_2 + "</color>护甲.";
                break;
            case jineng.腐蚀领域3:
                // Level 3, starting at 30.
                float z_fushi_3 = 30 + TD_static.GH_GJ("全能战术强化") + TD_static.GH_GJ("腐蚀强化");
                if (game_xkj.zs_fushi == true)
                {
                    z_fushi_3 += game_xkj.zs_fushi_x;
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_fushi_3 += game_xkj.zs_fushi_x;//把其他的强度添加进来
                    pm += 1;
                }
                rst = "腐蚀领域3(敌):降低附近敌人<color=yellow>" + z_fushi_3 + "</color>护甲.";
                break;
            case jineng.腐蚀领域4:
                // Level 4, starting at 40.
                float z_fushi_4 = 40 + TD_static.GH_GJ("全能战术强化") + TD_static.GH_GJ("腐蚀强化");
                if (game_xkj.zs_fushi == true)
                {
                    z_fushi_4 += game_xkj.zs_fushi_x;
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_fushi_4 += game_xkj.zs_fushi_x;//把其他的强度添加进来
                    pm += 1;
                }
                rst = "腐蚀领域4(敌):降低附近敌人<color=yellow>" + z_fushi_4 + "</color>护甲.";
                break;
            case jineng.腐蚀领域5:
                // Level 5, starting at 50.
                float z_fushi_5 = 50 + TD_static.GH_GJ("全能战术强化") + TD_static.GH_GJ("腐蚀强化");
                if (game_xkj.zs_fushi == true)
                {
                    z_fushi_5 += game_xkj.zs_fushi_x;
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_fushi_5 += game_xkj.zs_fushi_x;//把其他的强度添加进来
                    pm += 1;
                }
                rst = "腐蚀领域5(敌):降低附近敌人<color=yellow>" + z_fushi_5 + "</color>护甲.";
                break;
            case jineng.腐蚀领域6:
                // Level 6, starting at 60.
                float z_fushi_6 = 60 + TD_static.GH_GJ("全能战术强化") + TD_static.GH_GJ("腐蚀强化");
                if (game_xkj.zs_fushi == true)
                {
                    z_fushi_6 += game_xkj.zs_fushi_x;
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_fushi_6 += game_xkj.zs_fushi_x;//把其他的强度添加进来
                    pm += 1;
                }
                rst = "腐蚀领域6(敌):降低附近敌人<color=yellow>" + z_fushi_6 + "</color>护甲.";
                break;
            case jineng.动能1:
                // The three 动能 levels are fixed texts that differ only in chance (10%, 20%, 30%).
                rst = "动能1(后触):攻击有10%几率生产1电量.";
                break;
            case jineng.动能2:
                rst = "动能2(后触):攻击有20%几率生产1电量.";
                break;
            case jineng.动能3:
                rst = "动能3(后触):攻击有30%几率生产1电量.";
                break;
            case jineng.触电:
                // The percentage is the tech level from Keji("电-特殊强化") times 30, so level 2 shows
                // 60%. Without that tech it shows 0%.
                rst = "触电：对有(寒冰、冻结)状态的怪物造成额外伤害<color=yellow>((攻击+智慧)*" + TD_static.Keji("电-特殊强化") * 30 + "%)</color>.";
                break;
            case jineng.电磁:
                // Keji("电-终极技能") times 20. Level 3 shows 60%.
                rst = "电磁：被(电疗、被雷劈)击中的怪物造成[电磁]效果.[电磁]:受到伤害增加<color=yellow>(" + TD_static.Keji("电-终极技能") * 20 + "%)</color>伤害,怪物移动速度增加50%，持续10秒.";
                break;
            case jineng.充能强化1:
                // The base is 5, 10 and 15 by level. Each flag's fractional amount is scaled to
                // percent and truncated before being added. With amounts 0.05 and 0.1 the level 1
                // value is 5 + 5 + 10 = 20.
                int z_chongnengqiuqiang_0 = 5; // 充能抢强化
                if (game_xkj.qh_chongneng1 == true)
                {
                    z_chongnengqiuqiang_0 += (int)(game_xkj.qh_chongneng1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_chongneng2 == true)
                {
                    z_chongnengqiuqiang_0 += (int)(game_xkj.qh_chongneng2_x * 100f);
                    pm += 1;
                }
                rst = "充能强化：加快(充能/换弹/回复)速度<color=yellow>" + z_chongnengqiuqiang_0 + "%</color>";
                break;
            case jineng.充能强化2:
                int z_chongnengqiuqiang_1 = 10; // 充能抢强化
                if (game_xkj.qh_chongneng1 == true)
                {
                    z_chongnengqiuqiang_1 += (int)(game_xkj.qh_chongneng1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_chongneng2 == true)
                {
                    z_chongnengqiuqiang_1 += (int)(game_xkj.qh_chongneng2_x * 100f);
                    pm += 1;
                }
                rst = "充能强化：加快(充能/换弹/回复)速度<color=yellow>" + z_chongnengqiuqiang_1 + "%</color>";
                break;
            case jineng.充能强化3:
                int z_chongnengqiuqiang_2 = 15; // 充能抢强化
                if (game_xkj.qh_chongneng1 == true)
                {
                    z_chongnengqiuqiang_2 += (int)(game_xkj.qh_chongneng1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_chongneng2 == true)
                {
                    z_chongnengqiuqiang_2 += (int)(game_xkj.qh_chongneng2_x * 100f);
                    pm += 1;
                }
                rst = "充能强化：加快(充能/换弹/回复)速度<color=yellow>" + z_chongnengqiuqiang_2 + "%</color>";
                break;
            case jineng.警衔1:
                int z_cenore_1 = 10; // 警衔 击杀加点
                // The enhancement lowers the kill count needed per point. With jingxian_x 2, level
                // 1 becomes 10 - 2 = 8.
                if (game_xkj.jingxian == true)
                {
                    z_cenore_1 -= game_xkj.jingxian_x;
                    pm += 1;
                }
                rst = "警衔1：每击败<color=yellow>" + z_cenore_1 + "</color>个怪物,奖励1点升级点";
                break;
            case jineng.警衔2:
                // Level 2 starts at 8 kills per point.
                int z_jingxian_2 = 8; // 警衔 击杀加点
                if (game_xkj.jingxian == true)
                {
                    z_jingxian_2 -= game_xkj.jingxian_x;
                    pm += 1;
                }
                rst = "警衔2：每击败<color=yellow>" + z_jingxian_2 + "</color>个怪物,奖励1点升级点";
                break;
            case jineng.警衔3:
                // Level 3 starts at 6. A large enough jingxian_x would bring it to zero or below,
                // since no bound is applied.
                int z_jingxian_3 = 6; // 警衔 击杀加点
                if (game_xkj.jingxian == true)
                {
                    z_jingxian_3 -= game_xkj.jingxian_x;
                    pm += 1;
                }
                rst = "警衔3：每击败<color=yellow>" + z_jingxian_3 + "</color>个怪物,奖励1点升级点";
                break;
            case jineng.遭雷劈1:
                // 遭雷劈 intervals are 10, 8 and 6 seconds. The cooldown enhancement multiplies by
                // dian_lengque_x and truncates: 10 * 0.8 = 8, and 6 * 0.85 = 5.1 shows as 5.
                float t_jn_1 = 10;
                if (game_xkj.dian_lengque == true)
                {
                    t_jn_1 = (int)(t_jn_1 * game_xkj.dian_lengque_x);
                    pm += 1;
                }

                // The strength is 350 at every level. With dian_jineng_x 0.2 it becomes (int)(350
                // * 1.2) = 420, and the same number is printed for both the attack and the 智慧
                // ratios.
                float j_jn_1 = 350; // 技能强度
                if (game_xkj.dian_jineng == true)
                {
                    j_jn_1 = (int)(j_jn_1 * (1 + game_xkj.dian_jineng_x));
                    pm += 1;
                }

                // The drain percentage is a per-level base (10, 12, 15) plus the Keji("电-超负荷")
                // tech level, computed inline in the string.
                rst = "遭雷劈1：(释放)每<color=yellow>" + t_jn_1 + "秒</color>对范围内血量最高怪物造成[<color=yellow>(攻击" + j_jn_1 + "%+智慧" + j_jn_1 + "%)</color>*(1+消耗电量)]魔法伤害,将怪物转换火属性.消耗最大电量" + (10 + TD_static.Keji("电-超负荷")) + "%";
                break;
            case jineng.遭雷劈2:
                // Level 2 uses an 8-second base. With a factor of 0.8 it becomes (int)6.4 = 6.
                float t_jn_2 = 8;
                if (game_xkj.dian_lengque == true)
                {
                    t_jn_2 = (int)(t_jn_2 * game_xkj.dian_lengque_x);
                    pm += 1;
                }

                float j_jn_2 = 350; // 技能强度
                if (game_xkj.dian_jineng == true)
                {
                    j_jn_2 = (int)(j_jn_2 * (1 + game_xkj.dian_jineng_x));
                    pm += 1;
                }

                rst = "遭雷劈2：(释放)每<color=yellow>" + t_jn_2 + "秒</color>对范围内血量最高怪物造成[<color=yellow>(攻击" + j_jn_2 + "%+智慧" + j_jn_2 + "%)</color>*(1+消耗电量)]魔法伤害,将怪物转换火属性.消耗最大电量" + (12 + TD_static.Keji("电-超负荷")) + "%";
                break;
            case jineng.遭雷劈3:
                // Level 3 uses a 6-second base.
                float t_jn_3 = 6;
                if (game_xkj.dian_lengque == true)
                {
                    t_jn_3 = (int)(t_jn_3 * game_xkj.dian_lengque_x);
                    pm += 1;
                }

                float j_jn_3 = 350; // 技能强度
                if (game_xkj.dian_jineng == true)
                {
                    j_jn_3 = (int)(j_jn_3 * (1 + game_xkj.dian_jineng_x));
                    pm += 1;
                }

                rst = "遭雷劈3：(释放)每<color=yellow>" + t_jn_3 + "秒</color>对范围内血量最高怪物造成[<color=yellow>(攻击" + j_jn_3 + "%+智慧" + j_jn_3 + "%)</color>*(1+消耗电量)]魔法伤害,将怪物转换火属性.消耗最大电量" + (15 + TD_static.Keji("电-超负荷")) + "%";
                break;
            case jineng.电击1:
                // The 电击 levels share a 400 attack ratio, raised by the same dian_jineng
                // multiplier as 遭雷劈. Only the bounce count and the base charge cost change by
                // level.
                float j_dj_1 = 400; // 技能强度
                if (game_xkj.dian_jineng == true)
                {
                    j_dj_1 = (int)(j_dj_1 * (1 + game_xkj.dian_jineng_x));
                    pm += 1;
                }
                // The charge cost is the level's base (2, 3, 4) plus half of Keji("电-超负荷"),
                // evaluated inline.
                rst = "电击1(特效)：弹射2个目标,并额外造成[(<color=yellow>攻击" + j_dj_1 + "%</color>+智慧100%)*(1+消耗电量*20%)]魔法伤害.消耗" + (2 + TD_static.Keji("电-超负荷") / 2) + "电量.";
                break;
            case jineng.电击2:
                float j_dj_2 = 400; // 技能强度
                if (game_xkj.dian_jineng == true)
                {
                    j_dj_2 = (int)(j_dj_2 * (1 + game_xkj.dian_jineng_x));
                    pm += 1;
                }
                rst = "电击2(特效)：弹射3个目标,并额外造成[(<color=yellow>攻击" + j_dj_2 + "%</color>+智慧100%)*(1+消耗电量*20%)]魔法伤害.消耗" + (3 + TD_static.Keji("电-超负荷") / 2) + "电量.";
                break;
            case jineng.电击3:
                float j_dj_3 = 400; // 技能强度
                if (game_xkj.dian_jineng == true)
                {
                    j_dj_3 = (int)(j_dj_3 * (1 + game_xkj.dian_jineng_x));
                    pm += 1;
                }
                rst = "电击3(特效)：弹射4个目标,并额外造成[(<color=yellow>攻击" + j_dj_3 + "%</color>+智慧100%)*(1+消耗电量*20%)]魔法伤害.消耗" + (4 + TD_static.Keji("电-超负荷") / 2) + "电量.";
                break;
            case jineng.电疗1:
                // The 电疗 intervals are 8, 7 and 6 seconds, reduced by the same truncating cooldown
                // factor as the other electric skills.
                float temp_dianliao_1 = 8;
                if (game_xkj.dian_lengque == true)
                {
                    temp_dianliao_1 = (int)(temp_dianliao_1 * game_xkj.dian_lengque_x);
                    pm += 1;
                }
                // 强度
                float temp_dianliao_2 = 400;
                if (game_xkj.dian_jineng == true)
                {
                    temp_dianliao_2 = (int)(temp_dianliao_2 * (1 + game_xkj.dian_jineng_x));
                    pm += 1;
                }

                // Unlike 遭雷劈, the drain here is a share of current charge, and it rises 10, 15, 20
                // by level before the 电-超负荷 tech is added.
                rst = "电疗1：(释放)每<color=yellow>" + temp_dianliao_1 + "秒</color>对目标范围(10)造成[(攻击+<color=yellow>智慧" + temp_dianliao_2 + "%</color>)*(1+消耗电量*0.2)]魔法伤害,并将怪物护甲与魔抗值对调.消耗当前电量" + (10 + TD_static.Keji("电-超负荷")) + "%.";
                break;
            case jineng.电疗2:
                float temp_dianliao_3 = 7;
                if (game_xkj.dian_lengque == true)
                {
                    temp_dianliao_3 = (int)(temp_dianliao_3 * game_xkj.dian_lengque_x);
                    pm += 1;
                }
                // 强度
                float temp_dianliao_4 = 400;
                if (game_xkj.dian_jineng == true)
                {
                    temp_dianliao_4 = (int)(temp_dianliao_4 * (1 + game_xkj.dian_jineng_x));
                    pm += 1;
                }

                rst = "电疗2：(释放)每<color=yellow>" + temp_dianliao_3 + "秒</color>对目标范围(10)造成[(攻击+<color=yellow>智慧" + temp_dianliao_4 + "%</color>)*(1+消耗电量*0.2)]魔法伤害,并将怪物护甲与魔抗值对调.消耗当前电量" + (15 + TD_static.Keji("电-超负荷")) + "%.";
                break;
            case jineng.电疗3:
                float temp_dianliao_5 = 6;
                if (game_xkj.dian_lengque == true)
                {
                    temp_dianliao_5 = (int)(temp_dianliao_5 * game_xkj.dian_lengque_x);
                    pm += 1;
                }
                // 强度
                float temp_dianliao_6 = 400;
                if (game_xkj.dian_jineng == true)
                {
                    temp_dianliao_6 = (int)(temp_dianliao_6 * (1 + game_xkj.dian_jineng_x));
                    pm += 1;
                }

                rst = "电疗3：(释放)每<color=yellow>" + temp_dianliao_5 + "秒</color>对目标范围(10)造成[(攻击+<color=yellow>智慧" + temp_dianliao_6 + "%</color>)*(1+消耗电量*0.2)]魔法伤害,并将怪物护甲与魔抗值对调.消耗当前电量" + (20 + TD_static.Keji("电-超负荷")) + "%.";
                break;
            case jineng.发电1:
                // Float because the 发电 bases step by 0.5 per level (0.5 up to 3). With fadian_x
                // 0.2 level 1 shows 0.7.
                float z_fadian_0 = 0.5f;
                if (game_xkj.fadian == true)
                {
                    z_fadian_0 += game_xkj.fadian_x;
                    pm += 1;
                }
                rst = "发电1：每秒发电量<color=yellow>" + z_fadian_0 + "</color>";
                break;
            case jineng.发电2:
                float z_fadian_1 = 1;
                if (game_xkj.fadian == true)
                {
                    z_fadian_1 += game_xkj.fadian_x;
                    pm += 1;
                }
                rst = "发电2：每秒发电量<color=yellow>" + z_fadian_1 + "</color>";
                break;
            case jineng.发电3:
                float z_fadian_2 = 1.5f;
                if (game_xkj.fadian == true)
                {
                    z_fadian_2 += game_xkj.fadian_x;
                    pm += 1;
                }
                rst = "发电3：每秒发电量<color=yellow>" + z_fadian_2 + "</color>";
                break;
            case jineng.发电4:
                float z_fadian_3 = 2;
                if (game_xkj.fadian == true)
                {
                    z_fadian_3 += game_xkj.fadian_x;
                    pm += 1;
                }
                rst = "发电4：每秒发电量<color=yellow>" + z_fadian_3 + "</color>";
                break;
            case jineng.发电5:
                float z_fadian_4 = 2.5f;
                if (game_xkj.fadian == true)
                {
                    z_fadian_4 += game_xkj.fadian_x;
                    pm += 1;
                }
                rst = "发电5：每秒发电量<color=yellow>" + z_fadian_4 + "</color>";
                break;
            case jineng.发电6:
                float z_fadian_5 = 3;
                if (game_xkj.fadian == true)
                {
                    z_fadian_5 += game_xkj.fadian_x;
                    pm += 1;
                }
                rst = "发电6：每秒发电量<color=yellow>" + z_fadian_5 + "</color>";
                break;
            case jineng.电池1:
                // The 电池 capacities step by 8 per level (8 up to 48). Each adds the integer
                // dianchi_x directly.
                int z_dianchi_0 = 8;
                if (game_xkj.dianchi == true)
                {
                    z_dianchi_0 += game_xkj.dianchi_x;
                    pm += 1;
                }
                rst = "电池1：增加最大蓄电量<color=yellow>" + z_dianchi_0 + "</color>";
                break;
            case jineng.电池2:
                int z_dianchi_1 = 16;
                if (game_xkj.dianchi == true)
                {
                    z_dianchi_1 += game_xkj.dianchi_x;
                    pm += 1;
                }
                rst = "电池2：增加最大蓄电量<color=yellow>" + z_dianchi_1 + "</color>";
                break;
            case jineng.电池3:
                int z_dianchi_2 = 24;
                if (game_xkj.dianchi == true)
                {
                    z_dianchi_2 += game_xkj.dianchi_x;
                    pm += 1;
                }
                rst = "电池3：增加最大蓄电量<color=yellow>" + z_dianchi_2 + "</color>";
                break;
            case jineng.电池4:
                int z_dianchi_3 = 32;
                if (game_xkj.dianchi == true)
                {
                    z_dianchi_3 += game_xkj.dianchi_x;
                    pm += 1;
                }
                rst = "电池4：增加最大蓄电量<color=yellow>" + z_dianchi_3 + "</color>";
                break;
            case jineng.电池5:
                int z_dianchi_4 = 40;
                if (game_xkj.dianchi == true)
                {
                    z_dianchi_4 += game_xkj.dianchi_x;
                    pm += 1;
                }
                rst = "电池5：增加最大蓄电量<color=yellow>" + z_dianchi_4 + "</color>";
                break;
            case jineng.电池6:
                int z_dianchi_5 = 48;
                if (game_xkj.dianchi == true)
                {
                    z_dianchi_5 += game_xkj.dianchi_x;
                    pm += 1;
                }
                rst = "电池6：增加最大蓄电量<color=yellow>" + z_dianchi_5 + "</color>";
                break;
            case jineng.迅速填充:
                // The ZhongJi value for TA_FL.弓 is printed directly as the percentage.
                rst = "终极-迅速填充(全):所有塔提升,换弹速度<color=yellow>" + TD_static.ZhongJi(TA_FL.弓) + "%</color>.";
                break;
            case jineng.火力全开:
                // The current bonus comes from the instance's hlqk_bs multiplied by 100. Without
                // an instance it shows 0.
                float z_huoli_0;
                if (tadata != null)
                {
                    z_huoli_0 = tadata.hlqk_bs * 100f;
                }
                else
                {
                    z_huoli_0 = 0;
                }
                
                // The per-kill rate is ZhongJi(TA_FL.枪) divided by 100f, so 50 prints as 0.5%. The
                // current value is cast to int, dropping decimals.
                rst = "终极-火力全开:增加暴击伤害<color=yellow>(杀怪数*" + TD_static.ZhongJi(TA_FL.枪) / 100f + "%)</color>(狙击效果翻倍).(现:" + (int)z_huoli_0 + "%)";
                break;
            case jineng.背水一战:
                // Computes the per-monster bonus as 15 times ZhongJi(TA_FL.近战) and multiplies it
                // by the live nowGuai count. With ZhongJi 2 and 12 monsters the text shows 30 per
                // monster and +360 now.
                rst = "终极-背水一战:场上每有1只怪物,增加攻击力<color=yellow>" + 15 * TD_static.ZhongJi(TA_FL.近战) + "</color>" + "(现+" + GameData.gamedata.nowGuai * 15 * TD_static.ZhongJi(TA_FL.近战) + ")";
                break;
            case jineng.液体腐蚀:
                // Both numbers are linear in ZhongJi(TA_FL.喷射). With 5 the resistance cut is 0.1 *
                // 5 + 0.5 = 1 per second, and the duration is 2 + 2.5 = 4.5 seconds.
                rst = "终极-液体腐蚀(特效):攻击附带腐蚀.每秒减少魔抗<color=yellow>" + (0.1f * TD_static.ZhongJi(TA_FL.喷射) + 0.5f) + "</color>,持续(<color=yellow>" + (2 + 0.5f * TD_static.ZhongJi(TA_FL.喷射)) + "</color>)秒.";
                break;
            case jineng.弹药仓库:
                // 3.5 times ZhongJi(TA_FL.炸弹). A value of 4 shows 14%.
                rst = "终极-弹药仓库(全):所有塔提升,最大弹仓(<color=yellow>" + 3.5f * TD_static.ZhongJi(TA_FL.炸弹) + "%</color>)";
                break;
            case jineng.超越极限:
                // The 0.4 literal is a double, so the product is printed as a double.
                // ZhongJi(TA_FL.能量) of 5 shows 2.
                rst = "终极-超越极限(全):所有塔提升,最大等级<color=yellow>" + 0.4 * TD_static.ZhongJi(TA_FL.能量) + "</color>";
                break;
            case jineng.恭喜发财:
                // The trigger chance is twice ZhongJi(TA_FL.资源). The rest of the sentence is
                // fixed.
                rst = "终极-恭喜发财(触前):攻击有<color=yellow>" + TD_static.ZhongJi(TA_FL.资源) * 2 + "%</color>几率触发,对怪物造成(铜币数量30%)真实伤害,每有1个剩余子弹伤害加20%,并且让怪物携带铜币+2.";
                break;

                // 风属性元素技能
            case jineng.风元素1:
                // The 风, 水 and 火 element skills are fixed texts. Within each element, the levels
                // differ only in the 智慧 ratio; the element power cost (3, 6, 9) is fixed per
                // element.
                rst = "风元素1(释放):消耗<color=yellow>3元素力</color>.对附近有<color=yellow>[元素]</color>附体<color=yellow>(1个/5%几率所有)</color>怪物,造成风属性魔法伤害<color=red>(智慧100%)</color>.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.风元素2:
                rst = "风元素2(释放):消耗<color=yellow>3元素力</color>.对附近有<color=yellow>[元素]</color>附体<color=yellow>(1个/5%几率所有)</color>怪物,造成风属性魔法伤害<color=red>(智慧110%)</color>.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.风元素3:
                rst = "风元素3(释放):消耗<color=yellow>3元素力</color>.对附近有<color=yellow>[元素]</color>附体<color=yellow>(1个/5%几率所有)</color>怪物,造成风属性魔法伤害<color=red>(智慧120%)</color>.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;

            // 水属性元素技能
            case jineng.水元素1:
                rst = "水元素1(释放):消耗<color=yellow>6元素力</color>.对附近有<color=yellow>[元素]</color>附体<color=yellow>(1个/4%几率所有)</color>怪物,造成水属性魔法伤害<color=red>(智慧100%)</color>并怪物体积减小,减速50%.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.水元素2:
                rst = "水元素2(释放):消耗<color=yellow>6元素力</color>.对附近有<color=yellow>[元素]</color>附体<color=yellow>(1个/4%几率所有)</color>怪物,造成水属性魔法伤害<color=red>(智慧110%)</color>并怪物体积减小,减速50%.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%";
                break;
            case jineng.水元素3:
                rst = "水元素3(释放):消耗<color=yellow>6元素力</color>.对附近有<color=yellow>[元素]</color>附体<color=yellow>(1个/4%几率所有)</color>怪物,造成水属性魔法伤害<color=red>(智慧120%)</color>并怪物体积减小,减速50%.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%";
                break;

            // 火属性元素技能
            case jineng.火元素1:
                rst = "火元素1(释放):消耗<color=yellow>9元素力</color>.对附近有<color=yellow>[元素]</color>附体<color=yellow>(1个/3%几率15个)</color>怪物,造成火属性范围<color=red>(15)</color>魔法伤害<color=red>(智慧200%)</color>.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.火元素2:
                rst = "火元素2(释放):消耗<color=yellow>9元素力</color>.对附近有<color=yellow>[元素]</color>附体<color=yellow>(1个/3%几率15个)</color>怪物,造成火属性范围<color=red>(15)</color>魔法伤害<color=red>(智慧250%)</color>.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.火元素3:
                rst = "火元素3(释放):消耗<color=yellow>9元素力</color>.对附近有<color=yellow>[元素]</color>附体<color=yellow>(1个/3%几率15个)</color>怪物,造成火属性范围<color=red>(15)</color>魔法伤害<color=red>(智慧300%)</color>.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;

            // 土属性元素技能
            case jineng.土元素1:
                // The 土元素 levels change the attack count, range and ratio as literal text. No flag
                // is checked.
                rst = "土元素1:每攻击<color=yellow>8次</color>,召唤一个陨石,对目标附近<color=red>(范围20)</color>造成<color=red>(智慧150%)</color>真实伤害,眩晕附近目怪物5秒.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.土元素2:
                rst = "土元素2:每攻击<color=yellow>7次</color>,召唤一个陨石,对目标附近<color=red>(范围30)</color>造成<color=red>(智慧250%)</color>真实伤害,眩晕附近目怪物5秒.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.土元素3:
                rst = "土元素3:每攻击<color=yellow>6次</color>,召唤一个陨石,对目标附近<color=red>(范围40)</color>造成<color=red>(智慧350%)</color>真实伤害,眩晕附近目怪物5秒.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.撕裂1:
                // Float base, but the bonus is first scaled to percent and truncated to int. With
                // silie_x 0.25, 50 becomes 75.
                float temp_silie_0 = 50;
                if (game_xkj.silie == true)
                {
                    temp_silie_0 += (int)(game_xkj.silie_x * 100f);
                    pm += 1;
                }
                rst = "撕裂1(特效):攻击额外造成真实伤害<color=yellow>(智慧" + temp_silie_0 + "%)</color>.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.撕裂2:
                float temp_silie_1 = 60;
                if (game_xkj.silie == true)
                {
                    temp_silie_1 += (int)(game_xkj.silie_x * 100f);
                    pm += 1;
                }
                rst = "撕裂2(特效):攻击额外造成真实伤害<color=yellow>(智慧" + temp_silie_1 + "%)</color>.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.撕裂3:
                float temp_silie_2 = 70;
                if (game_xkj.silie == true)
                {
                    temp_silie_2 += (int)(game_xkj.silie_x * 100f);
                    pm += 1;
                }
                rst = "撕裂3(特效):攻击额外造成真实伤害<color=yellow>(智慧" + temp_silie_2 + "%)</color>.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.冻结1:
                // The 冻结 ratios are 80, 130 and 180 by level, with the same truncated percent
                // bonus from dongjie_x.
                float temp_dongjie_0 = 80;
                if (game_xkj.dongjie == true)
                {
                    temp_dongjie_0 += (int)(game_xkj.dongjie_x * 100f);
                    pm += 1;
                }
                rst = "冻结1(特效):攻击附带冻结效果.冻结9层时将怪物眩晕2秒,并且造成真实伤害<color=yellow>(智慧" + temp_dongjie_0 + "%)</color>.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.冻结2:
                float temp_dongjie_1 = 130;
                if (game_xkj.dongjie == true)
                {
                    temp_dongjie_1 += (int)(game_xkj.dongjie_x * 100f);
                    pm += 1;
                }
                rst = "冻结2(特效):攻击附带冻结效果.冻结9层时将怪物眩晕2秒,并且造成真实伤害<color=yellow>(智慧" + temp_dongjie_1 + "%)</color>.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.冻结3:
                float temp_dongjie_2 = 180;
                if (game_xkj.dongjie == true)
                {
                    temp_dongjie_2 += (int)(game_xkj.dongjie_x * 100f);
                    pm += 1;
                }
                rst = "冻结3(特效):攻击附带冻结效果.冻结9层时将怪物眩晕2秒,并且造成真实伤害<color=yellow>(智慧" + temp_dongjie_2 + "%)</color>.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.火焰献祭1:
                // The 火焰献祭 ratios are 70, 90 and 110. The trigger chance (10%, 15%, 20%) is
                // literal text.
                float temp_xianji_0 = 70;
                if (game_xkj.xianji == true)
                {
                    temp_xianji_0 += (int)(game_xkj.xianji_x * 100f);
                    pm += 1;
                }
                rst = "火焰献祭1(前触):攻击有10%发动.火焰献祭范围内(10)的怪物,持续(10秒)造成真实伤害<color=yellow>(智慧" + temp_xianji_0 + "%)</color>.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.火焰献祭2:
                float temp_xianji_1 = 90;
                if (game_xkj.xianji == true)
                {
                    temp_xianji_1 += (int)(game_xkj.xianji_x * 100f);
                    pm += 1;
                }
                rst = "火焰献祭2(前触):攻击有15%发动.火焰献祭范围内(10)的怪物,持续(10秒)造成真实伤害<color=yellow>(智慧" + temp_xianji_1 + "%)</color>.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.火焰献祭3:
                float temp_xianji_2 = 110;
                if (game_xkj.xianji == true)
                {
                    temp_xianji_2 += (int)(game_xkj.xianji_x * 100f);
                    pm += 1;
                }
                rst = "火焰献祭3(前触):攻击有20%发动.火焰献祭范围内(10)的怪物,持续(10秒)造成真实伤害<color=yellow>(智慧" + temp_xianji_2 + "%)</color>.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.土豪1:
                // The three 土豪 levels are fixed texts with cost, bonus, duration and cooldown
                // rising together.
                rst = "土豪1(主动)：使用500铜币,范围内友军增加(30%+(每40智慧+1%))总攻击、总智慧.持续1分钟,冷却3分钟.";
                break;
            case jineng.土豪2:
                rst = "土豪2(主动)：使用1000铜币,范围内友军增加(40%+(每40智慧+1%))总攻击、总智慧.持续2分钟,冷却4分钟.";
                break;
            case jineng.土豪3:
                rst = "土豪3(主动)：使用1500铜币,范围内友军增加(50%+(每40智慧+1%))总攻击、总智慧.持续3分钟,冷却5分钟.";
                break;
            case jineng.获取1:
                // The enhancement does not change a number here. It appends a red "+1" marker to
                // the text and counts one star.
                rst = "获取1(击触):每次攻击有5%几率,获取怪物身上铜币115%+(每35智慧+1%)";
                if (game_xkj.huoqu == true)
                {
                    rst += "<color=red>+1</color>";
                    pm += 1;
                }
                break;
            case jineng.获取2:
                rst = "获取2(击触):每次攻击有7%几率,获取怪物身上铜币125%+(每35智慧+1%)";
                if (game_xkj.huoqu == true)
                {
                    rst += "<color=red>+1</color>";
                    pm += 1;
                }
                break;
            case jineng.获取3:
                rst = "获取3(击触):每次攻击有9%几率,获取怪物身上铜币135%+(每35智慧+1%)";
                if (game_xkj.huoqu == true)
                {
                    rst += "<color=red>+1</color>";
                    pm += 1;
                }
                break;
            case jineng.乾坤1:
                // The flag chooses an alternate sentence rather than adjusting a value. The
                // enhanced wording drops the coin cost per hit and shows a lower attack bonus
                // (400% against 500% at level 1).
                if (game_xkj.qiankun == true)
                {
                    rst = "乾坤1(主动):(关)地属性。(开)水属性,总攻击力增加400%,并且获得【多重箭+1】";
                    pm += 1;
                }
                else
                {
                    rst = "乾坤1(主动):(关)地属性。(开)水属性,每击中敌人用1铜币.总攻击力增加500%,并且获得【多重箭+1】。";
                }
                break;
            case jineng.乾坤2:
                if (game_xkj.qiankun == true)
                {
                    rst = "乾坤2(主动):(关)地属性。(开)水属性,总攻击力增加500%,并且获得【多重箭+2】。";
                    pm += 1;
                }
                else
                {
                    rst = "乾坤2(主动):(关)地属性。(开)水属性,每击中敌人用1铜币.总攻击力增加600%,并且获得【多重箭+2】。";
                }
                break;
            case jineng.乾坤3:
                if (game_xkj.qiankun == true)
                {
                    rst = "乾坤3(主动):(关)地属性。(开)水属性,总攻击力增加600%,并且获得【多重箭+3】。";
                    pm += 1;
                }
                else
                {
                    rst = "乾坤3(主动):(关)地属性。(开)水属性,每击中敌人用1铜币。总攻击力增加700%,并且获得【多重箭+3】。";
                }
                break;
            case jineng.利息1:
                // All three 利息 levels share the same 800 cap and the same +200 from the
                // enhancement. Only the percentage of current coins differs (0.3, 0.6, 1).
                int z_lixi_0 = 800; // 利息上限
                if (game_xkj.lixi == true)
                {
                    z_lixi_0 += 200;
                    pm += 1;
                }
                rst = "利息1:每波增加铜币.(当前铜币0.3%)(最高5%,<color=yellow>" + z_lixi_0 + "铜币</color>)";
                break;
            case jineng.利息2:
                int z_lixi_1 = 800;
                if (game_xkj.lixi == true)
                {
                    z_lixi_1 += 200;
                    pm += 1;
                }
                rst = "利息2:每波增铜币.(当前铜币0.6%)(最高5%,<color=yellow>" + z_lixi_1 + "铜币</color>)";
                break;
            case jineng.利息3:
                int z_lixi_2 = 800;
                if (game_xkj.lixi == true)
                {
                    z_lixi_2 += 200;
                    pm += 1;
                }
                rst = "利息3:每波增加铜币.(当前铜币1%)(最高5%,<color=yellow>" + z_lixi_2 + "铜币</color>)";
                break;
            case jineng.加速补偿:
                // Fixed text. No flag is checked.
                rst = "(弃用)加速补偿：加速X2+10%基础智慧、加速X3+20%基础智慧、加速X4+30%基础智慧";
                break;
            case jineng.伤口1:
                // The 伤口 stacks per attack start at 1, 1 and 2 by level, and shangkou_x is added
                // as a whole number.
                int z_shangkou_0 = 1; // 每次攻击造成的伤口数量
                if (game_xkj.shangkou == true)
                {
                    z_shangkou_0 += game_xkj.shangkou_x;
                    pm += 1;
                }
                rst = "伤口1：(特效)每次攻击造成<color=yellow>" + z_shangkou_0 + "</color>个伤口,并且造成(攻击15%)+(智慧20%)物理伤害(每层伤口+1%伤害).";
                break;
            case jineng.伤口2:
                int z_shangkou_1 = 1;
                if (game_xkj.shangkou == true)
                {
                    z_shangkou_1 += game_xkj.shangkou_x;
                    pm += 1;
                }
                rst = "伤口2：(特效)每次攻击造成<color=yellow>" + z_shangkou_1 + "</color>个伤口,并且造成(攻击20%)+(智慧25%)物理伤害(每层伤口+1%伤害).";
                break;
            case jineng.伤口3:
                int z_shangkou_2 = 2;
                if (game_xkj.shangkou == true)
                {
                    z_shangkou_2 += game_xkj.shangkou_x;
                    pm += 1;
                }
                rst = "伤口3：(特效)每次攻击造成<color=yellow>" + z_shangkou_2 + "</color>个伤口,并且造成(攻击25%)+(智慧30%)物理伤害(每层伤口+1%伤害).";
                break;
            case jineng.强化暴击I:
                // The crit-rate flags add integer amounts directly. The three crit-damage flags
                // below add fractions scaled to percent and truncated, so five separate flags can
                // each add a star here.
                int z_baojiqiangjia_0 = 5; // 暴击率强化
                if (game_xkj.baojilv1 == true)
                {
                    z_baojiqiangjia_0 += game_xkj.baojilv1_x;
                    pm += 1;
                }
                if (game_xkj.baojilv2 == true)
                {
                    z_baojiqiangjia_0 += game_xkj.baojilv2_x;
                    pm += 1;
                }

                // Example for level I: with baojish1_x 0.1 and baojish2_x 0.25 both set, the
                // damage becomes 50 + 10 + 25 = 85, and pm counts 2 for these two.
                int z_baojiqiangjia_1 = 50; // 暴击伤害强化
                if (game_xkj.baojish1 == true)
                {
                    z_baojiqiangjia_1 += (int)(game_xkj.baojish1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.baojish2 == true)
                {
                    z_baojiqiangjia_1 += (int)(game_xkj.baojish2_x * 100f);
                    pm += 1;
                }
                if (game_xkj.baojish3 == true)
                {
                    z_baojiqiangjia_1 += (int)(game_xkj.baojish3_x * 100f);
                    pm += 1;
                }

                rst = "强化暴击：暴击率+<color=yellow>" + z_baojiqiangjia_0 + "%</color>，暴击伤害+<color=yellow>" + z_baojiqiangjia_1 + "%</color>";
                break;
            case jineng.强化暴击II:
                // Level II starts at 10% rate and 100% damage, and runs the same five flag checks.
                int z_baojiqiangjia_2 = 10;
                if (game_xkj.baojilv1 == true)
                {
                    z_baojiqiangjia_2 += game_xkj.baojilv1_x;
                    pm += 1;
                }
                if (game_xkj.baojilv2 == true)
                {
                    z_baojiqiangjia_2 += game_xkj.baojilv2_x;
                    pm += 1;
                }

                int z_baojiqiangjia_3 = 100; // 暴击伤害强化
                if (game_xkj.baojish1 == true)
                {
                    z_baojiqiangjia_3 += (int)(game_xkj.baojish1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.baojish2 == true)
                {
                    z_baojiqiangjia_3 += (int)(game_xkj.baojish2_x * 100f);
                    pm += 1;
                }
                if (game_xkj.baojish3 == true)
                {
                    z_baojiqiangjia_3 += (int)(game_xkj.baojish3_x * 100f);
                    pm += 1;
                }

                rst = "强化暴击：暴击率+<color=yellow>" + z_baojiqiangjia_2 + "%</color>，暴击伤害+<color=yellow>" + z_baojiqiangjia_3 + "%</color>";
                break;
            case jineng.强化暴击III:
                // Level III starts at 15% rate and 150% damage.
                int z_baojiqiangjia_4 = 15; // 暴击率强化
                if (game_xkj.baojilv1 == true)
                {
                    z_baojiqiangjia_4 += game_xkj.baojilv1_x;
                    pm += 1;
                }
                if (game_xkj.baojilv2 == true)
                {
                    z_baojiqiangjia_4 += game_xkj.baojilv2_x;
                    pm += 1;
                }

                int z_baojiqiangjia_5 = 150; // 暴击伤害强化
                if (game_xkj.baojish1 == true)
                {
                    z_baojiqiangjia_5 += (int)(game_xkj.baojish1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.baojish2 == true)
                {
                    z_baojiqiangjia_5 += (int)(game_xkj.baojish2_x * 100f);
                    pm += 1;
                }
                if (game_xkj.baojish3 == true)
                {
                    z_baojiqiangjia_5 += (int)(game_xkj.baojish3_x * 100f);
                    pm += 1;
                }

                rst = "强化暴击：暴击率+<color=yellow>" + z_baojiqiangjia_4 + "%</color>，暴击伤害+<color=yellow>" + z_baojiqiangjia_5 + "%</color>";
                break;
            case jineng.强化暴击IV:
                // Level IV starts at 25% rate and 250% damage.
                int z_baojiqiangjia_6 = 25; // 暴击率强化
                if (game_xkj.baojilv1 == true)
                {
                    z_baojiqiangjia_6 += game_xkj.baojilv1_x;
                    pm += 1;
                }
                if (game_xkj.baojilv2 == true)
                {
                    z_baojiqiangjia_6 += game_xkj.baojilv2_x;
                    pm += 1;
                }

                int z_baojiqiangjia_7 = 250; // 暴击伤害强化
                if (game_xkj.baojish1 == true)
                {
                    z_baojiqiangjia_7 += (int)(game_xkj.baojish1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.baojish2 == true)
                {
                    z_baojiqiangjia_7 += (int)(game_xkj.baojish2_x * 100f);
                    pm += 1;
                }
                if (game_xkj.baojish3 == true)
                {
                    z_baojiqiangjia_7 += (int)(game_xkj.baojish3_x * 100f);
                    pm += 1;
                }

                rst = "强化暴击：暴击率+<color=yellow>" + z_baojiqiangjia_6 + "%</color>，暴击伤害+<color=yellow>" + z_baojiqiangjia_7 + "%</color>";
                break;
            case jineng.强化暴击V:
                // Level V starts at 35% rate and 400% damage.
                int z_baojiqiangjia_8 = 35;
                if (game_xkj.baojilv1 == true)
                {
                    z_baojiqiangjia_8 += game_xkj.baojilv1_x;
                    pm += 1;
                }
                if (game_xkj.baojilv2 == true)
                {
                    z_baojiqiangjia_8 += game_xkj.baojilv2_x;
                    pm += 1;
                }

                int z_baojiqiangjia_9 = 400;
                if (game_xkj.baojish1 == true)
                {
                    z_baojiqiangjia_9 += (int)(game_xkj.baojish1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.baojish2 == true)
                {
                    z_baojiqiangjia_9 += (int)(game_xkj.baojish2_x * 100f);
                    pm += 1;
                }
                if (game_xkj.baojish3 == true)
                {
                    z_baojiqiangjia_9 += (int)(game_xkj.baojish3_x * 100f);
                    pm += 1;
                }

                rst = "强化暴击：暴击率+<color=yellow>" + z_baojiqiangjia_8 + "%</color>，暴击伤害+<color=yellow>" + z_baojiqiangjia_9 + "%</color>";
                break;
            case jineng.强化攻速I:
                // The 强化攻速 bases step 5, 10, 15, 20. Two fractional bonuses are scaled to percent
                // and truncated.
                int z_gongsuqiangjia_0 = 5; // 攻速强化
                if (game_xkj.qh_gongsu1 == true)
                {
                    z_gongsuqiangjia_0 += (int)(game_xkj.qh_gongsu1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_gongsu2 == true)
                {
                    z_gongsuqiangjia_0 += (int)(game_xkj.qh_gongsu2_x * 100f);
                    pm += 1;
                }
                rst = "强化攻速：增加基础攻击速度<color=yellow>" + z_gongsuqiangjia_0 + "%</color>";
                break;
            case jineng.强化攻速II:
                int z_gongsuqiangjia_1 = 10; // 攻速强化
                if (game_xkj.qh_gongsu1 == true)
                {
                    z_gongsuqiangjia_1 += (int)(game_xkj.qh_gongsu1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_gongsu2 == true)
                {
                    z_gongsuqiangjia_1 += (int)(game_xkj.qh_gongsu2_x * 100f);
                    pm += 1;
                }
                rst = "强化攻速：增加基础攻击速度<color=yellow>" + z_gongsuqiangjia_1 + "%</color>";
                break;
            case jineng.强化攻速III:
                int z_gongsuqiangjia_2 = 15; // 攻速强化
                if (game_xkj.qh_gongsu1 == true)
                {
                    z_gongsuqiangjia_2 += (int)(game_xkj.qh_gongsu1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_gongsu2 == true)
                {
                    z_gongsuqiangjia_2 += (int)(game_xkj.qh_gongsu2_x * 100f);
                    pm += 1;
                }
                rst = "强化攻速：增加基础攻击速度<color=yellow>" + z_gongsuqiangjia_2 + "%</color>";
                break;
            case jineng.强化攻速4:
                int z_gongsuqiangjia_3 = 20; // 攻速强化
                if (game_xkj.qh_gongsu1 == true)
                {
                    z_gongsuqiangjia_3 += (int)(game_xkj.qh_gongsu1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_gongsu2 == true)
                {
                    z_gongsuqiangjia_3 += (int)(game_xkj.qh_gongsu2_x * 100f);
                    pm += 1;
                }
                rst = "强化攻速：增加基础攻击速度<color=yellow>" + z_gongsuqiangjia_3 + "%</color>";
                break;
            case jineng.多重箭0:
                // The 多重箭 extra targets start at 1, 2, 5 and 9 by level, and duochong_x is added
                // as a whole number.
                int z_duochongjian_0 = 1; // 多重箭强化
                if (game_xkj.duochong == true)
                {
                    z_duochongjian_0 += game_xkj.duochong_x;
                    pm += 1;
                }
                rst = "多重箭：额外攻击<color=yellow>" + z_duochongjian_0 + "</color>个目标(可叠加)";
                break;
            case jineng.多重箭I:
                int z_duochongjian_1 = 2; // 多重箭强化
                if (game_xkj.duochong == true)
                {
                    z_duochongjian_1 += game_xkj.duochong_x;
                    pm += 1;
                }
                rst = "多重箭：额外攻击<color=yellow>" + z_duochongjian_1 + "</color>个目标(可叠加)";
                break;
            case jineng.多重箭II:
                int z_duochongjian_2 = 5; // 多重箭强化
                if (game_xkj.duochong == true)
                {
                    z_duochongjian_2 += game_xkj.duochong_x;
                    pm += 1;
                }
                rst = "多重箭：额外攻击<color=yellow>" + z_duochongjian_2 + "</color>个目标(可叠加)";
                break;
            case jineng.多重箭III:
                int z_duochongjian_3 = 9; // 多重箭强化
                if (game_xkj.duochong == true)
                {
                    z_duochongjian_3 += game_xkj.duochong_x;
                    pm += 1;
                }
                rst = "多重箭：额外攻击<color=yellow>" + z_duochongjian_3 + "</color>个目标(可叠加)";
                break;
            case jineng.强化攻击I:
                // The 强化攻击 bases step by 5 from 5 to 30 over six levels. Three flags each add a
                // truncated percent.
                int z_gongjiqiangjia_0 = 5; // 攻击力强化
                if (game_xkj.qh_gongji1 == true)
                {
                    z_gongjiqiangjia_0 += (int)(game_xkj.qh_gongji1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_gongji2 == true)
                {
                    z_gongjiqiangjia_0 += (int)(game_xkj.qh_gongji2_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_gongji3 == true)
                {
                    z_gongjiqiangjia_0 += (int)(game_xkj.qh_gongji3_x * 100f);
                    pm += 1;
                }
                rst = "强化攻击：增加基础攻击力<color=yellow>" + z_gongjiqiangjia_0 + "%</color>";
                break;
            case jineng.强化攻击II:
                int z_gongjiqiangjia_1 = 10; // 攻击力强化
                if (game_xkj.qh_gongji1 == true)
                {
                    z_gongjiqiangjia_1 += (int)(game_xkj.qh_gongji1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_gongji2 == true)
                {
                    z_gongjiqiangjia_1 += (int)(game_xkj.qh_gongji2_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_gongji3 == true)
                {
                    z_gongjiqiangjia_1 += (int)(game_xkj.qh_gongji3_x * 100f);
                    pm += 1;
                }
                rst = "强化攻击：增加基础攻击力<color=yellow>" + z_gongjiqiangjia_1 + "%</color>";
                break;
            case jineng.强化攻击III:
                int z_gongjiqiangjia_2 = 15; // 攻击力强化
                if (game_xkj.qh_gongji1 == true)
                {
                    z_gongjiqiangjia_2 += (int)(game_xkj.qh_gongji1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_gongji2 == true)
                {
                    z_gongjiqiangjia_2 += (int)(game_xkj.qh_gongji2_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_gongji3 == true)
                {
                    z_gongjiqiangjia_2 += (int)(game_xkj.qh_gongji3_x * 100f);
                    pm += 1;
                }
                rst = "强化攻击：增加基础攻击力<color=yellow>" + z_gongjiqiangjia_2 + "%</color>";
                break;
            case jineng.强化攻击4:
                int z_gongjiqiangjia_3 = 20; // 攻击力强化
                if (game_xkj.qh_gongji1 == true)
                {
                    z_gongjiqiangjia_3 += (int)(game_xkj.qh_gongji1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_gongji2 == true)
                {
                    z_gongjiqiangjia_3 += (int)(game_xkj.qh_gongji2_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_gongji3 == true)
                {
                    z_gongjiqiangjia_3 += (int)(game_xkj.qh_gongji3_x * 100f);
                    pm += 1;
                }
                rst = "强化攻击：增加基础攻击力<color=yellow>" + z_gongjiqiangjia_3 + "%</color>";
                break;
            case jineng.强化攻击5:
                int z_gongjiqiangjia_4 = 25; // 攻击力强化
                if (game_xkj.qh_gongji1 == true)
                {
                    z_gongjiqiangjia_4 += (int)(game_xkj.qh_gongji1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_gongji2 == true)
                {
                    z_gongjiqiangjia_4 += (int)(game_xkj.qh_gongji2_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_gongji3 == true)
                {
                    z_gongjiqiangjia_4 += (int)(game_xkj.qh_gongji3_x * 100f);
                    pm += 1;
                }
                rst = "强化攻击：增加基础攻击力<color=yellow>" + z_gongjiqiangjia_4 + "%</color>";
                break;
            case jineng.强化攻击6:
                int z_gongjiqiangjia_5 = 30; // 攻击力强化
                if (game_xkj.qh_gongji1 == true)
                {
                    z_gongjiqiangjia_5 += (int)(game_xkj.qh_gongji1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_gongji2 == true)
                {
                    z_gongjiqiangjia_5 += (int)(game_xkj.qh_gongji2_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_gongji3 == true)
                {
                    z_gongjiqiangjia_5 += (int)(game_xkj.qh_gongji3_x * 100f);
                    pm += 1;
                }
                rst = "强化攻击：增加基础攻击力<color=yellow>" + z_gongjiqiangjia_5 + "%</color>";
                break;
            case jineng.强化探测I:
                // The 强化探测 bases are 10, 15 and 20. Two flags follow the same scale-and-truncate
                // pattern.
                int z_tanceqiangjia_0 = 10; // 探测范围强化
                if (game_xkj.qh_fanwei1 == true)
                {
                    z_tanceqiangjia_0 += (int)(game_xkj.qh_fanwei1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_fanwei2 == true)
                {
                    z_tanceqiangjia_0 += (int)(game_xkj.qh_fanwei2_x * 100f);
                    pm += 1;
                }
                rst = "强化探测：增加基础攻击范围<color=yellow>" + z_tanceqiangjia_0 + "%</color>";
                break;
            case jineng.强化探测II:
                int z_tanceqiangjia_1 = 15; // 探测范围强化
                if (game_xkj.qh_fanwei1 == true)
                {
                    z_tanceqiangjia_1 += (int)(game_xkj.qh_fanwei1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_fanwei2 == true)
                {
                    z_tanceqiangjia_1 += (int)(game_xkj.qh_fanwei2_x * 100f);
                    pm += 1;
                }
                rst = "强化探测：增加基础攻击范围<color=yellow>" + z_tanceqiangjia_1 + "%</color>";
                break;
            case jineng.强化探测III:
                int z_tanceqiangjia_2 = 20; // 探测范围强化
                if (game_xkj.qh_fanwei1 == true)
                {
                    z_tanceqiangjia_2 += (int)(game_xkj.qh_fanwei1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_fanwei2 == true)
                {
                    z_tanceqiangjia_2 += (int)(game_xkj.qh_fanwei2_x * 100f);
                    pm += 1;
                }
                rst = "强化探测：增加基础攻击范围<color=yellow>" + z_tanceqiangjia_2 + "%</color>";
                break;
            case jineng.毒I:
                // Here the bonus is scaled by 101 rather than 100 before truncation. With du_x
                // 0.05: 0.05 * 101 = 5.05, truncated to 5, giving 3 + 5 = 8 at level I.
                int z_chuandinu_0 = 3; // 智慧加成
                if (game_xkj.du == true)
                {
                    z_chuandinu_0 += (int)(game_xkj.du_x * 101f);
                    pm += 1;
                }
                // The flat part of the per-second damage (5, 10, 15 by level) is literal. Only the
                // 智慧 ratio is computed.
                rst = "毒(特效):攻击附带毒特效.每秒造成5+<color=yellow>(智慧" + z_chuandinu_0 + "%)</color>魔法伤害,持续5秒.(毒伤害可叠加）";
                break;
            case jineng.毒II:
                int z_chuandinu_1 = 5; // 智慧加成
                if (game_xkj.du == true)
                {
                    z_chuandinu_1 += (int)(game_xkj.du_x * 101f);
                    pm += 1;
                }
                rst = "毒(特效):攻击附带毒特效.每秒造成10+<color=yellow>(智慧" + z_chuandinu_1 + "%)</color>魔法伤害,持续5秒.(毒伤害可叠加)";
                break;
            case jineng.毒III:
                int z_chuandinu_2 = 7; // 智慧加成
                if (game_xkj.du == true)
                {
                    z_chuandinu_2 += (int)(game_xkj.du_x * 101f);
                    pm += 1;
                }
                rst = "毒(特效):攻击附带毒特效.每秒造成15+<color=yellow>(智慧" + z_chuandinu_2 + "%)</color>魔法伤害,持续5秒.(毒伤害可叠加)";
                break;
            case jineng.寒冰攻击I:
                // The 寒冰 ratios are 30, 40 and 50. Three flags can add to them. The slow and its
                // duration change per level as literal text.
                int z_hanbing_0 = 30;
                if (game_xkj.hanbing1 == true)
                {
                    z_hanbing_0 += (int)(game_xkj.hanbing1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.hanbing2 == true)
                {
                    z_hanbing_0 += (int)(game_xkj.hanbing2_x * 100f);
                    pm += 1;
                }
                if (game_xkj.hanbing3 == true)
                {
                    z_hanbing_0 += (int)(game_xkj.hanbing3_x * 100f);
                    pm += 1;
                }
                rst = "寒冰攻击(特效):附带寒冰特效.减慢目标移动速度25%,持续4秒,并造成<color=yellow>(智慧" + z_hanbing_0 + "%)</color>点魔法伤害.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.寒冰攻击II:
                int z_hanbing_1 = 40;
                if (game_xkj.hanbing1 == true)
                {
                    z_hanbing_1 += (int)(game_xkj.hanbing1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.hanbing2 == true)
                {
                    z_hanbing_1 += (int)(game_xkj.hanbing2_x * 100f);
                    pm += 1;
                }
                if (game_xkj.hanbing3 == true)
                {
                    z_hanbing_1 += (int)(game_xkj.hanbing3_x * 100f);
                    pm += 1;
                }
                rst = "寒冰攻击(特效):附带寒冰特效.减慢目标移动速度45%,持续6秒,并造成<color=yellow>(智慧" + z_hanbing_1 + "%)</color>点魔法伤害.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.寒冰攻击III:
                int z_hanbing_2 = 50;
                if (game_xkj.hanbing1 == true)
                {
                    z_hanbing_2 += (int)(game_xkj.hanbing1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.hanbing2 == true)
                {
                    z_hanbing_2 += (int)(game_xkj.hanbing2_x * 100f);
                    pm += 1;
                }
                if (game_xkj.hanbing3 == true)
                {
                    z_hanbing_2 += (int)(game_xkj.hanbing3_x * 100f);
                    pm += 1;
                }
                rst = "寒冰攻击(特效):附带寒冰特效.减慢目标移动速度65%,持续8秒,并造成<color=yellow>(智慧" + z_hanbing_2 + "%)</color>点魔法伤害.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;

            // 特殊技能
            case jineng.射击穿透_特殊:
                // Fixed text for the special-skill variant.
                rst = "射击穿透：子弹拥有穿透能力，可以穿透目标攻击多个目标。";
                break;
            // 特殊技能
            case jineng.爆炸_特殊:
                // 爆炸_特殊 and 爆炸_特效 share the same base radius 15 and the same baozha_x bonus. They
                // differ only in the text label.
                int z_baozha_0 = 15;
                if (game_xkj.baozha == true)
                {
                    z_baozha_0 += game_xkj.baozha_x;
                    pm += 1;
                }
                rst = "爆炸:对爆炸范围<color=yellow>(" + z_baozha_0 + ")</color>内的怪物造成伤害.";
                break;
            // 特效技能
            case jineng.爆炸_特效:
                int z_baozha_1 = 15;
                if (game_xkj.baozha == true)
                {
                    z_baozha_1 += game_xkj.baozha_x;
                    pm += 1;
                }
                rst = "爆炸_特效: 对爆炸范围<color=yellow>(" + z_baozha_1 + ")</color>内的怪物造成伤害.";
                break;
            // 主动技能
            case jineng.燃烧瓶:
                // Reads the flag through GameData.gamedata.game_xkj. When set, it fills the shared
                // last_ms so the extra oil phrase appears before the duration clause, and counts
                // one star.
                if (GameData.gamedata.game_xkj.xj_youta == true)
                {
                    last_ms = "<color=red>并且+1油</color>";
                    pm += 1;
                }
                rst = "燃烧瓶：持续燃烧地面，在燃烧范围(10)的怪物每(0.8)秒附加一次特效" + last_ms + "，持续5秒。";
                break;
            case jineng.冷冻瓶:
                // Fixed text. No flag is checked.
                rst = "冷冻瓶：持续冰冻地面，在冰冻范围(10)每(0.5)秒附加一次特效，持续5秒。";
                break;
            case jineng.强化弹仓I:
                // The 强化弹仓 bonuses are 30%, 60% and 100%. One flag adds a truncated percent.
                int z_qiangdan_0 = 30;
                if (game_xkj.qh_dancang1 == true)
                {
                    z_qiangdan_0 += (int)(game_xkj.qh_dancang1_x * 100f);
                    pm += 1;
                }
                rst = "强化弹仓：增加弹仓<color=red>" + z_qiangdan_0 + "</color>%（最少+1）。";
                break;
            case jineng.强化弹仓II:
                int z_qiangdan_1 = 60;
                if (game_xkj.qh_dancang1 == true)
                {
                    z_qiangdan_1 += (int)(game_xkj.qh_dancang1_x * 100f);
                    pm += 1;
                }
                rst = "强化弹仓：增加弹仓<color=red>" + z_qiangdan_1 + "</color>%（最少+1）。";
                break;
            case jineng.强化弹仓III:
                int z_qiangdan_2 = 100;
                if (game_xkj.qh_dancang1 == true)
                {
                    z_qiangdan_2 += (int)(game_xkj.qh_dancang1_x * 100f);
                    pm += 1;
                }
                rst = "强化弹仓：增加弹仓<color=red>" + z_qiangdan_2 + "</color>%（最少+1）。";
                break;
            case jineng.火攻I:
                // The 火攻 ratios are 80, 160 and 240, with the flat part (100, 200, 300) written
                // into the text. Two flags can add to the ratio.
                int z_huogong_0 = 80;
                if (game_xkj.huogong1 == true)
                {
                    z_huogong_0 += (int)(game_xkj.huogong1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.huogong2 == true)
                {
                    z_huogong_0 += (int)(game_xkj.huogong2_x * 100f);
                    pm += 1;
                }
                rst = "火攻(特效):额外造成<color=yellow>(智慧" + z_huogong_0 + "%)</color>+100魔法伤害.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.火攻II:
                int z_huogong_1 = 160;
                if (game_xkj.huogong1 == true)
                {
                    z_huogong_1 += (int)(game_xkj.huogong1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.huogong2 == true)
                {
                    z_huogong_1 += (int)(game_xkj.huogong2_x * 100f);
                    pm += 1;
                }
                rst = "火攻(特效):额外造成<color=yellow>(智慧" + z_huogong_1 + "%)</color>+200魔法伤害.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.火攻III:
                int z_huogong_2 = 240;
                if (game_xkj.huogong1 == true)
                {
                    z_huogong_2 += (int)(game_xkj.huogong1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.huogong2 == true)
                {
                    z_huogong_2 += (int)(game_xkj.huogong2_x * 100f);
                    pm += 1;
                }
                rst = "火攻(特效):额外造成<color=yellow>(智慧" + z_huogong_2 + "%)</color>+300魔法伤害.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.强化智慧I:
                // The 强化智慧 bases are 5, 15 and 25. Three flags each add a truncated percent.
                int z_qiangzhi_0 = 5;
                if (game_xkj.qh_zhihui1 == true)
                {
                    z_qiangzhi_0 += (int)(game_xkj.qh_zhihui1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_zhihui2 == true)
                {
                    z_qiangzhi_0 += (int)(game_xkj.qh_zhihui2_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_zhihui3 == true)
                {
                    z_qiangzhi_0 += (int)(game_xkj.qh_zhihui3_x * 100f);
                    pm += 1;
                }
                rst = "强化智慧：增加基础智慧<color=yellow>" + z_qiangzhi_0 + "%</color>";
                break;
            case jineng.强化智慧II:
                int z_qiangzhi_1 = 15;
                if (game_xkj.qh_zhihui1 == true)
                {
                    z_qiangzhi_1 += (int)(game_xkj.qh_zhihui1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_zhihui2 == true)
                {
                    z_qiangzhi_1 += (int)(game_xkj.qh_zhihui2_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_zhihui3 == true)
                {
                    z_qiangzhi_1 += (int)(game_xkj.qh_zhihui3_x * 100f);
                    pm += 1;
                }
                rst = "强化智慧：增加基础智慧<color=yellow>" + z_qiangzhi_1 + "%</color>";
                break;
            case jineng.强化智慧III:
                int z_qiangzhi_2 = 25;
                if (game_xkj.qh_zhihui1 == true)
                {
                    z_qiangzhi_2 += (int)(game_xkj.qh_zhihui1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_zhihui2 == true)
                {
                    z_qiangzhi_2 += (int)(game_xkj.qh_zhihui2_x * 100f);
                    pm += 1;
                }
                if (game_xkj.qh_zhihui3 == true)
                {
                    z_qiangzhi_2 += (int)(game_xkj.qh_zhihui3_x * 100f);
                    pm += 1;
                }
                rst = "强化智慧：增加基础智慧<color=yellow>" + z_qiangzhi_2 + "%</color>";
                break;
            case jineng.破甲1:
                // The six 破甲 levels are fixed texts stepping 10% per level.
                rst = "破甲：无视怪物10%护甲。";
                break;
            case jineng.破甲2:
                rst = "破甲：无视怪物20%护甲。";
                break;
            case jineng.破甲3:
                rst = "破甲：无视怪物30%护甲。";
                break;
            case jineng.破甲4:
                rst = "破甲：无视怪物40%护甲。";
                break;
            case jineng.破甲5:
                rst = "破甲：无视怪物50%护甲。";
                break;
            case jineng.破甲6:
                rst = "破甲：无视怪物60%护甲。";
                break;
            case jineng.转圈1:
                // One flag raises two values at once: the trigger chance by the integer
                // zhuanquan_x_L, and the damage ratio by zhuanquan_x_S scaled to percent. Both
                // counting as one enhancement, pm rises by 1.
                int c_zhuanquan_0 = 10;
                int z_zhuanquan_1 = 100;
                if (game_xkj.zhuanquan == true)
                {
                    c_zhuanquan_0 += game_xkj.zhuanquan_x_L;
                    z_zhuanquan_1 += (int)(game_xkj.zhuanquan_x_S * 100f);
                    pm += 1;
                }
                rst = "转圈(特效):攻击有<color=yellow>" + c_zhuanquan_0 + "%</color>几率触发,每秒对周围全部敌人造成<color=yellow>(攻击力" + z_zhuanquan_1 + "%)</color>物理伤害,持续3秒,结束后休息2秒,消耗5子弹.";
                break;
            case jineng.转圈2:
                // Level 2 starts at 20% chance and 110%. The bullet cost (5, 6, 7) is literal text
                // per level.
                int c_zhuanquan_1 = 20;
                int z_zhuanquan_2 = 110;
                if (game_xkj.zhuanquan == true)
                {
                    c_zhuanquan_1 += game_xkj.zhuanquan_x_L;
                    z_zhuanquan_2 += (int)(game_xkj.zhuanquan_x_S * 100f);
                    pm += 1;
                }
                rst = "转圈(特效):攻击有<color=yellow>" + c_zhuanquan_1 + "%</color>几率触发,每秒对周围全部敌人造成<color=yellow>(攻击力" + z_zhuanquan_2 + "%)</color>物理伤害,持续3秒,结束后休息2秒,消耗6子弹.";
                break;
            case jineng.转圈3:
                int c_zhuanquan_2 = 30;
                int z_zhuanquan_3 = 120;
                if (game_xkj.zhuanquan == true)
                {
                    c_zhuanquan_2 += game_xkj.zhuanquan_x_L;
                    z_zhuanquan_3 += (int)(game_xkj.zhuanquan_x_S * 100f);
                    pm += 1;
                }
                rst = "转圈(特效):攻击有<color=yellow>" + c_zhuanquan_2 + "%</color>几率触发,每秒对周围全部敌人造成<color=yellow>(攻击力" + z_zhuanquan_3 + "%)</color>物理伤害,持续3秒,结束后休息2秒,消耗7子弹.";
                break;
            case jineng.眩晕1:
                // The three 眩晕 levels are fixed texts differing only in trigger chance.
                rst = "眩晕(特效)：每次攻击有5%几率触发，眩晕目标2秒。";
                break;
            case jineng.眩晕2:
                rst = "眩晕(特效)：每次攻击有10%几率触发，眩晕目标2秒。";
                break;
            case jineng.眩晕3:
                rst = "眩晕(特效)：每次攻击有15%几率触发，眩晕目标2秒。";
                break;
            case jineng.溅射:
                // Fixed texts for 溅射 and 单挑.
                rst = "溅射：对目标附近（范围10）造成（50%）物理伤害。(只对第一目标附带特效)";
                break;
            case jineng.单挑:
                rst = "单挑：每次攻击将怪物定在原地。";
                break;
            case jineng.大喷射:
                // The 大喷射 base radius is 10 and the 小喷射 base is 5. Both add the same integer
                // penshe_x.
                int z_da_0 = 10;
                if (game_xkj.penshe == true)
                {
                    z_da_0 += game_xkj.penshe_x;
                    pm += 1;
                }
                rst = "大喷射:攻击溅射(范围<color=yellow>" + z_da_0 + "</color>)附近目标并且附带特效.";
                break;
            case jineng.小喷射:
                int z_xiao_0 = 5;
                if (game_xkj.penshe == true)
                {
                    z_xiao_0 += game_xkj.penshe_x;
                    pm += 1;
                }
                rst = "喷射:攻击溅射(范围<color=yellow>" + z_xiao_0 + "</color>)附近目标并且附带特效.";
                break;
            case jineng.攻击光环1:
                // The 攻击光环 base steps by 10 per level and adds two GH_GJ lookups, the specific
                // 攻击光环效率 and the shared 全能光环效率, both as whole numbers.
                int z_gongguang_0 = 10 + (TD_static.GH_GJ("攻击光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_gongji == true)
                {
                    z_gongguang_0 += (int)(game_xkj.gh_gongji_x * 100f);
                    pm += 1;
                }
                // gh_suoyou adds its own amount gh_suoyou_x, unlike the 战术 cases where the shared
                // flag repeats the specific amount.
                if (game_xkj.gh_suoyou == true)
                {
                    z_gongguang_0 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                // fuzhu_die only adds a star. It changes no number in the text.
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }

                rst = "攻击光环1(友):给附近友军增加攻击力<color=yellow>" + z_gongguang_0 + "%</color>(强度自适应)";
                break;
            case jineng.攻击光环2:
                // Level 2 of the same pattern, starting at 20.
                int z_gongguang_1 = 20 + (TD_static.GH_GJ("攻击光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_gongji == true)
                {
                    z_gongguang_1 += (int)(game_xkj.gh_gongji_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_gongguang_1 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "攻击光环2(友):给附近友军增加攻击力<color=yellow>" + z_gongguang_1 + "%</color>(强度自适应)";
                break;
            case jineng.攻击光环3:
                // Level 3, starting at 30.
                int z_gongguang_2 = 30 + (TD_static.GH_GJ("攻击光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_gongji == true)
                {
                    z_gongguang_2 += (int)(game_xkj.gh_gongji_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_gongguang_2 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "攻击光环3(友):给附近友军增加攻击力<color=yellow>" + z_gongguang_2 + "%</color>(强度自适应)";
                break;
            case jineng.攻击光环4:
                // Level 4, starting at 40.
                int z_gongguang_3 = 40 + (TD_static.GH_GJ("攻击光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_gongji == true)
                {
                    z_gongguang_3 += (int)(game_xkj.gh_gongji_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_gongguang_3 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "攻击光环4(友):给附近友军增加攻击力<color=yellow>" + z_gongguang_3 + "%</color>(强度自适应)";
                break;
            case jineng.攻击光环5:
                // Level 5, starting at 50.
                int z_gongguang_4 = 50 + (TD_static.GH_GJ("攻击光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_gongji == true)
                {
                    z_gongguang_4 += (int)(game_xkj.gh_gongji_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_gongguang_4 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "攻击光环5(友):给附近友军增加攻击力<color=yellow>" + z_gongguang_4 + "%</color>(强度自适应)";
                break;
            case jineng.攻击光环6:
                // Level 6, starting at 60.
                int z_gongguang_5 = 60 + (TD_static.GH_GJ("攻击光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_gongji == true)
                {
                    z_gongguang_5 += (int)(game_xkj.gh_gongji_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_gongguang_5 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "攻击光环6(友):给附近友军增加攻击力<color=yellow>" + z_gongguang_5 + "%</color>(强度自适应)";
                break;
            case jineng.攻速光环1:
                // The 攻速光环 levels mirror the attack aura, reading 攻速光环效率 and gh_gongsu_x.
                int z_gongsuguang_0 = 10 + (TD_static.GH_GJ("攻速光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_gongsu == true)
                {
                    z_gongsuguang_0 += (int)(game_xkj.gh_gongsu_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_gongsuguang_0 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "攻速光环1(友):给附近友军增加攻击速度<color=yellow>" + z_gongsuguang_0 + "%</color>(强度自适应)";
                break;
            case jineng.攻速光环2:
                // Level 2 of the attack-speed aura, starting at 20.
                int z_gongsuguang_1 = 20 + (TD_static.GH_GJ("攻速光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_gongsu == true)
                {
                    z_gongsuguang_1 += (int)(game_xkj.gh_gongsu_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_gongsuguang_1 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "攻速光环2(友):给附近友军增加攻击速度<color=yellow>" + z_gongsuguang_1 + "%</color>(强度自适应)";
                break;
            case jineng.攻速光环3:
                // Level 3, starting at 30.
                int z_gongsuguang_2 = 30 + (TD_static.GH_GJ("攻速光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_gongsu == true)
                {
                    z_gongsuguang_2 += (int)(game_xkj.gh_gongsu_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_gongsuguang_2 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "攻速光环3(友):给附近友军增加攻击速度<color=yellow>" + z_gongsuguang_2 + "%</color>(强度自适应)";
                break;
            case jineng.攻速光环4:
                // Level 4, starting at 40.
                int z_gongsuguang_3 = 40 + (TD_static.GH_GJ("攻速光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_gongsu == true)
                {
                    z_gongsuguang_3 += (int)(game_xkj.gh_gongsu_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_gongsuguang_3 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "攻速光环4(友):给附近友军增加攻击速度<color=yellow>" + z_gongsuguang_3 + "%</color>(强度自适应)";
                break;
            case jineng.攻速光环5:
                // Level 5, starting at 50.
                int z_gongsuguang_4 = 50 + (TD_static.GH_GJ("攻速光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_gongsu == true)
                {
                    z_gongsuguang_4 += (int)(game_xkj.gh_gongsu_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_gongsuguang_4 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "攻速光环5(友):给附近友军增加攻击速度<color=yellow>" + z_gongsuguang_4 + "%</color>(强度自适应)";
                break;
            case jineng.攻速光环6:
                // Level 6, starting at 60.
                int z_gongsuguang_5 = 60 + (TD_static.GH_GJ("攻速光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_gongsu == true)
                {
                    z_gongsuguang_5 += (int)(game_xkj.gh_gongsu_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_gongsuguang_5 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "攻速光环6(友):给附近友军增加攻击速度<color=yellow>" + z_gongsuguang_5 + "%</color>(强度自适应)";
                break;
            case jineng.范围光环1:
                // The 范围光环 levels mirror the attack aura, reading 范围光环效率 and gh_fanwei_x.
                int z_fanweiguang_0 = 10 + (TD_static.GH_GJ("范围光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_fanwei == true)
                {
                    z_fanweiguang_0 += (int)(game_xkj.gh_fanwei_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_fanweiguang_0 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "范围光环1(友):给附近友军增加攻击范围<color=yellow>" + z_fanweiguang_0 + "%</color>(强度自适应)";
                break;
            case jineng.范围光环2:
                // Level 2 of the range aura, starting at 20.
                int z_fanweiguang_1 = 20 + (TD_static.GH_GJ("范围光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_fanwei == true)
                {
                    z_fanweiguang_1 += (int)(game_xkj.gh_fanwei_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_fanweiguang_1 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "范围光环2(友):给附近友军增加攻击范围<color=yellow>" + z_fanweiguang_1 + "%</color>(强度自适应)";
                break;
            case jineng.范围光环3:
                // Level 3, starting at 30.
                int z_fanweiguang_2 = 30 + (TD_static.GH_GJ("范围光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_fanwei == true)
                {
                    z_fanweiguang_2 += (int)(game_xkj.gh_fanwei_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_fanweiguang_2 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "范围光环3(友):给附近友军增加攻击范围<color=yellow>" + z_fanweiguang_2 + "%</color>(强度自适应)";
                break;
            case jineng.范围光环4:
                // Level 4, starting at 40.
                int z_fanweiguang_3 = 40 + (TD_static.GH_GJ("范围光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_fanwei == true)
                {
                    z_fanweiguang_3 += (int)(game_xkj.gh_fanwei_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_fanweiguang_3 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "范围光环4(友):给附近友军增加攻击范围<color=yellow>" + z_fanweiguang_3 + "%</color>(强度自适应)";
                break;
            case jineng.范围光环5:
                // Level 5, starting at 50.
                int z_fanweiguang_4 = 50 + (TD_static.GH_GJ("范围光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_fanwei == true)
                {
                    z_fanweiguang_4 += (int)(game_xkj.gh_fanwei_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_fanweiguang_4 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "范围光环5(友):给附近友军增加攻击范围<color=yellow>" + z_fanweiguang_4 + "%</color>(强度自适应)";
                break;
            case jineng.范围光环6:
                // Level 6, starting at 60.
                int z_fanweiguang_5 = 60 + (TD_static.GH_GJ("范围光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_fanwei == true)
                {
                    z_fanweiguang_5 += (int)(game_xkj.gh_fanwei_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_fanweiguang_5 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "范围光环6(友):给附近友军增加攻击范围<color=yellow>" + z_fanweiguang_5 + "%</color>(强度自适应)";
                break;
            case jineng.智慧光环1:
                // The 智慧光环 levels mirror the attack aura, reading 智慧光环效率 and gh_zhihui_x.
                int z_zhihuiguang_0 = 10 + (TD_static.GH_GJ("智慧光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_zhihui == true)
                {
                    z_zhihuiguang_0 += (int)(game_xkj.gh_zhihui_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_zhihuiguang_0 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "智慧光环1(友):给附近友军增加智慧<color=yellow>" + z_zhihuiguang_0 + "%</color>(强度自适应)";
                break;
            case jineng.智慧光环2:
                // Level 2 of the 智慧 aura, starting at 20.
                int z_zhihuiguang_1 = 20 + (TD_static.GH_GJ("智慧光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_zhihui == true)
                {
                    z_zhihuiguang_1 += (int)(game_xkj.gh_zhihui_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_zhihuiguang_1 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "智慧光环2(友):给附近友军增加智慧<color=yellow>" + z_zhihuiguang_1 + "%</color>(强度自适应)";
                break;
            case jineng.智慧光环3:
                // Level 3, starting at 30.
                int z_zhihuiguang_2 = 30 + (TD_static.GH_GJ("智慧光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_zhihui == true)
                {
                    z_zhihuiguang_2 += (int)(game_xkj.gh_zhihui_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_zhihuiguang_2 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "智慧光环3(友):给附近友军增加智慧<color=yellow>" + z_zhihuiguang_2 + "%</color>(强度自适应)";
                break;
            case jineng.智慧光环4:
                // Level 4, starting at 40.
                int z_zhihuiguang_3 = 40 + (TD_static.GH_GJ("智慧光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_zhihui == true)
                {
                    z_zhihuiguang_3 += (int)(game_xkj.gh_zhihui_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_zhihuiguang_3 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "智慧光环4(友):给附近友军增加智慧<color=yellow>" + z_zhihuiguang_3 + "%</color>(强度自适应)";
                break;
            case jineng.智慧光环5:
                // Level 5, starting at 50.
                int z_zhihuiguang_4 = 50 + (TD_static.GH_GJ("智慧光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_zhihui == true)
                {
                    z_zhihuiguang_4 += (int)(game_xkj.gh_zhihui_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_zhihuiguang_4 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "智慧光环5(友):给附近友军增加智慧<color=yellow>" + z_zhihuiguang_4 + "%</color>(强度自适应)";
                break;
            case jineng.智慧光环6:

                // Level 6, starting at 60, with the same three flag checks as the other aura
                // levels.
                int z_zhihuiguang_5 = 60 + (TD_static.GH_GJ("智慧光环效率") + TD_static.GH_GJ("全能光环效率"));
                if (game_xkj.gh_zhihui == true)
                {
                    z_zhihuiguang_5 += (int)(game_xkj.gh_zhihui_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_zhihuiguang_5 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }

                rst = "智慧光环6(友):给附近友军增加智慧<color=yellow>" + z_zhihuiguang_5 + "%</color>(强度自适应)";
                break;
            case jineng.弱点1:
                // Only the GH_GJ sum is halved, not the base, and the whole value is then
                // truncated. With a sum of 7: 5 + 3.5 = 8.5, truncated to 8.
                int z_ruodian_0 = (int)(5 + (TD_static.GH_GJ("弱点强化") + TD_static.GH_GJ("全能战术强化")) * 0.5f);
                if (game_xkj.zs_ruodian == true)
                {
                    // The 弱点 bonus is scaled by 101 before truncating. With zs_ruodian_x 0.05 this
                    // adds 5.
                    z_ruodian_0 += (int)(game_xkj.zs_ruodian_x * 101f);
                    pm += 1;
                }
                // As in the other 战术 cases, zs_suoyou adds zs_ruodian_x a second time. With both
                // flags, the 0.05 example adds 10 in total.
                if (game_xkj.zs_suoyou == true)
                {
                    z_ruodian_0 += (int)(game_xkj.zs_ruodian_x * 101f);
                    pm += 1;
                }

                rst = "弱点光环1(敌光环):附近敌人受到伤害增加<color=yellow>" + z_ruodian_0 + "%</color>.(同类光环不能叠加,如重叠自动选加成高的)";
                break;
            case jineng.弱点2:
                // Level 2 starts at 10, so the same sum of 7 gives (int)13.5 = 13.
                int z_ruodian_1 = (int)(10 + (TD_static.GH_GJ("弱点强化") + TD_static.GH_GJ("全能战术强化")) * 0.5f);
                if (game_xkj.zs_ruodian == true)
                {
                    z_ruodian_1 += (int)(game_xkj.zs_ruodian_x * 101f);
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_ruodian_1 += (int)(game_xkj.zs_ruodian_x * 101f);
                    pm += 1;
                }

                rst = "弱点光环2(敌光环):附近敌人受到伤害增加<color=yellow>" + z_ruodian_1 + "%</color>.(同类光环不能叠加,如重叠自动选加成高的)";
                break;
            case jineng.弱点3:
                // Level 3, starting at 15.
                int z_ruodian_2 = (int)(15 + (TD_static.GH_GJ("弱点强化") + TD_static.GH_GJ("全能战术强化")) * 0.5f);
                if (game_xkj.zs_ruodian == true)
                {
                    z_ruodian_2 += (int)(game_xkj.zs_ruodian_x * 101f);
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_ruodian_2 += (int)(game_xkj.zs_ruodian_x * 101f);
                    pm += 1;
                }

                rst = "弱点光环3(敌光环):附近敌人受到伤害增加<color=yellow>" + z_ruodian_2 + "%</color>.(同类光环不能叠加,如重叠自动选加成高的)";
                break;
            case jineng.弱点4:
                // Level 4, starting at 20.
                int z_ruodian_3 = (int)(20 + (TD_static.GH_GJ("弱点强化") + TD_static.GH_GJ("全能战术强化")) * 0.5f);
                if (game_xkj.zs_ruodian == true)
                {
                    z_ruodian_3 += (int)(game_xkj.zs_ruodian_x * 101f);
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_ruodian_3 += (int)(game_xkj.zs_ruodian_x * 101f);
                    pm += 1;
                }

                rst = "弱点光环4(敌光环):附近敌人受到伤害增加<color=yellow>" + z_ruodian_3 + "%</color>.(同类光环不能叠加,如重叠自动选加成高的)";
                break;
            case jineng.弱点5:
                // Level 5, starting at 25.
                int z_ruodian_4 = (int)(25 + (TD_static.GH_GJ("弱点强化") + TD_static.GH_GJ("全能战术强化")) * 0.5f);
                if (game_xkj.zs_ruodian == true)
                {
                    z_ruodian_4 += (int)(game_xkj.zs_ruodian_x * 101f);
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_ruodian_4 += (int)(game_xkj.zs_ruodian_x * 101f);
                    pm += 1;
                }

                rst = "弱点光环5(敌光环):附近敌人受到伤害增加<color=yellow>" + z_ruodian_4 + "%</color>.(同类光环不能叠加,如重叠自动选加成高的)";
                break;
            case jineng.弱点6:
                // Level 6, starting at 30.
                int z_ruodian_5 = (int)(30 + (TD_static.GH_GJ("弱点强化") + TD_static.GH_GJ("全能战术强化")) * 0.5f);
                if (game_xkj.zs_ruodian == true)
                {
                    z_ruodian_5 += (int)(game_xkj.zs_ruodian_x * 101f);
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_ruodian_5 += (int)(game_xkj.zs_ruodian_x * 101f);
                    pm += 1;
                }

                rst = "弱点光环6(敌光环):附近敌人受到伤害增加<color=yellow>" + z_ruodian_5 + "%</color>.(同类光环不能叠加,如重叠自动选加成高的)";
                break;
            case jineng.虚弱1:
                // The 虚弱 slow starts at 7 and steps by 7 per level. It uses the halved GH_GJ sum
                // and the doubled zs_xuruo_x just like 弱点.
                int z_xuruo_0 = (int)(7 + (TD_static.GH_GJ("虚弱强化") + TD_static.GH_GJ("全能战术强化")) * 0.5f);
                if (game_xkj.zs_xuruo == true)
                {
                    z_xuruo_0 += (int)(game_xkj.zs_xuruo_x * 101f);
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_xuruo_0 += (int)(game_xkj.zs_xuruo_x * 101f);
                    pm += 1;
                }

                rst = "虚弱光环1(敌光环):附近敌人减速<color=yellow>" + z_xuruo_0 + "%</color>.(同类光环不能叠加,如重叠自动选加成高的)";
                break;
            case jineng.虚弱2:
                // Level 2, starting at 14. A GH_GJ sum of 3 gives (int)(14 + 1.5) = 15.
                int z_xuruo_1 = (int)(14 + (TD_static.GH_GJ("虚弱强化") + TD_static.GH_GJ("全能战术强化")) * 0.5f);
                if (game_xkj.zs_xuruo == true)
                {
                    z_xuruo_1 += (int)(game_xkj.zs_xuruo_x * 101f);
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_xuruo_1 += (int)(game_xkj.zs_xuruo_x * 101f);
                    pm += 1;
                }

                rst = "虚弱光环2(敌光环):附近敌人减速<color=yellow>" + z_xuruo_1 + "%</color>.(同类光环不能叠加,如重叠自动选加成高的)";
                break;
            case jineng.虚弱3:
                // Level 3, starting at 21.
                int z_xuruo_2 = (int)(21 + (TD_static.GH_GJ("虚弱强化") + TD_static.GH_GJ("全能战术强化")) * 0.5f);
                if (game_xkj.zs_xuruo == true)
                {
                    z_xuruo_2 += (int)(game_xkj.zs_xuruo_x * 101f);
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_xuruo_2 += (int)(game_xkj.zs_xuruo_x * 101f);
                    pm += 1;
                }

                rst = "虚弱光环3(敌光环):附近敌人减速<color=yellow>" + z_xuruo_2 + "%</color>.(同类光环不能叠加,如重叠自动选加成高的)";
                break;
            case jineng.虚弱4:
                // Level 4, starting at 28.
                int z_xuruo_3 = (int)(28 + (TD_static.GH_GJ("虚弱强化") + TD_static.GH_GJ("全能战术强化")) * 0.5f);
                if (game_xkj.zs_xuruo == true)
                {
                    z_xuruo_3 += (int)(game_xkj.zs_xuruo_x * 101f);
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_xuruo_3 += (int)(game_xkj.zs_xuruo_x * 101f);
                    pm += 1;
                }

                rst = "虚弱光环4(敌光环):附近敌人减速<color=yellow>" + z_xuruo_3 + "%</color>.(同类光环不能叠加,如重叠自动选加成高的)";
                break;
            case jineng.虚弱5:
                // Level 5, starting at 35.
                int z_xuruo_4 = (int)(35 + (TD_static.GH_GJ("虚弱强化") + TD_static.GH_GJ("全能战术强化")) * 0.5f);
                if (game_xkj.zs_xuruo == true)
                {
                    z_xuruo_4 += (int)(game_xkj.zs_xuruo_x * 101f);
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_xuruo_4 += (int)(game_xkj.zs_xuruo_x * 101f);
                    pm += 1;
                }

                rst = "虚弱光环5(敌光环):附近敌人减速<color=yellow>" + z_xuruo_4 + "%</color>.(同类光环不能叠加,如重叠自动选加成高的)";
                break;
            case jineng.虚弱6:
                // Level 6, starting at 42.
                int z_xuruo_5 = (int)(42 + (TD_static.GH_GJ("虚弱强化") + TD_static.GH_GJ("全能战术强化")) * 0.5f);
                if (game_xkj.zs_xuruo == true)
                {
                    z_xuruo_5 += (int)(game_xkj.zs_xuruo_x * 101f);
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_xuruo_5 += (int)(game_xkj.zs_xuruo_x * 101f);
                    pm += 1;
                }

                rst = "虚弱光环6(敌光环):附近敌人减速<color=yellow>" + z_xuruo_5 + "%</color>.(同类光环不能叠加,如重叠自动选加成高的)";
                break;
            case jineng.兴奋1:
                // Unlike 弱点 and 虚弱, the 兴奋 bases add the GH_GJ sum in full, not halved. The bases
                // step by 20, from 20 to 120.
                int z_xingfen_0 = 20 + (TD_static.GH_GJ("兴奋强化") + TD_static.GH_GJ("全能战术强化"));
                if (game_xkj.zs_xingfen == true)
                {
                    // The bonus is scaled by 101 and truncated. zs_suoyou repeats it below.
                    z_xingfen_0 += (int)(game_xkj.zs_xingfen_x * 101f);
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_xingfen_0 += (int)(game_xkj.zs_xingfen_x * 101f);
                    pm += 1;
                }

                rst = "兴奋光环1(敌光环):附近敌人移动速度加速<color=yellow>" + z_xingfen_0 + "%</color>.(同类光环不能叠加,如重叠自动选加成高的)";
                break;
            case jineng.兴奋2:
                // Level 2, starting at 40.
                int z_xingfen_1 = 40 + (TD_static.GH_GJ("兴奋强化") + TD_static.GH_GJ("全能战术强化"));
                if (game_xkj.zs_xingfen == true)
                {
                    z_xingfen_1 += (int)(game_xkj.zs_xingfen_x * 101f);
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_xingfen_1 += (int)(game_xkj.zs_xingfen_x * 101f);
                    pm += 1;
                }

                rst = "兴奋光环2(敌光环):附近敌人移动速度加速<color=yellow>" + z_xingfen_1 + "%</color>.(同类光环不能叠加,如重叠自动选加成高的)";
                break;
            case jineng.兴奋3:
                // Level 3, starting at 60.
                int z_xingfen_2 = 60 + (TD_static.GH_GJ("兴奋强化") + TD_static.GH_GJ("全能战术强化"));
                if (game_xkj.zs_xingfen == true)
                {
                    z_xingfen_2 += (int)(game_xkj.zs_xingfen_x * 101f);
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_xingfen_2 += (int)(game_xkj.zs_xingfen_x * 101f);
                    pm += 1;
                }

                rst = "兴奋光环3(敌光环):附近敌人移动速度加速<color=yellow>" + z_xingfen_2 + "%</color>.(同类光环不能叠加,如重叠自动选加成高的)";
                break;
            case jineng.兴奋4:
                // Level 4, starting at 80.
                int z_xingfen_3 = 80 + (TD_static.GH_GJ("兴奋强化") + TD_static.GH_GJ("全能战术强化"));
                if (game_xkj.zs_xingfen == true)
                {
                    z_xingfen_3 += (int)(game_xkj.zs_xingfen_x * 101f);
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_xingfen_3 += (int)(game_xkj.zs_xingfen_x * 101f);
                    pm += 1;
                }

                rst = "兴奋光环4(敌光环):附近敌人移动速度加速<color=yellow>" + z_xingfen_3 + "%</color>.(同类光环不能叠加,如重叠自动选加成高的)";
                break;
            case jineng.兴奋5:
                // Level 5, starting at 100.
                int z_xingfen_4 = 100 + (TD_static.GH_GJ("兴奋强化") + TD_static.GH_GJ("全能战术强化"));
                if (game_xkj.zs_xingfen == true)
                {
                    z_xingfen_4 += (int)(game_xkj.zs_xingfen_x * 101f);
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_xingfen_4 += (int)(game_xkj.zs_xingfen_x * 101f);
                    pm += 1;
                }

                rst = "兴奋光环5(敌光环):附近敌人移动速度加速<color=yellow>" + z_xingfen_4 + "%</color>.(同类光环不能叠加,如重叠自动选加成高的)";
                break;
            case jineng.兴奋6:
                // Level 6, starting at 120.
                int z_xingfen_5 = 120 + (TD_static.GH_GJ("兴奋强化") + TD_static.GH_GJ("全能战术强化"));
                if (game_xkj.zs_xingfen == true)
                {
                    z_xingfen_5 += (int)(game_xkj.zs_xingfen_x * 101f);
                    pm += 1;
                }
                if (game_xkj.zs_suoyou == true)
                {
                    z_xingfen_5 += (int)(game_xkj.zs_xingfen_x * 101f);
                    pm += 1;
                }

                rst = "兴奋光环6(敌光环):附近敌人移动速度加速<color=yellow>" + z_xingfen_5 + "%</color>.(同类光环不能叠加,如重叠自动选加成高的)";
                break;
            case jineng.悟性1:
                // The 悟性 experience bonuses are 50%, 100% and 150%. One flag adds a truncated
                // percent.
                int z_wuxing_0 = 50;
                if (game_xkj.qh_wuxing1 == true)
                {
                    z_wuxing_0 += (int)(game_xkj.qh_wuxing1_x * 100f);
                    pm += 1;
                }
                rst = "悟性1:经验值获得率增加<color=red>" + z_wuxing_0 + "%</color>";
                break;
            case jineng.悟性2:
                int z_wuxing_1 = 100;
                if (game_xkj.qh_wuxing1 == true)
                {
                    z_wuxing_1 += (int)(game_xkj.qh_wuxing1_x * 100f);
                    pm += 1;
                }
                rst = "悟性2:经验值获得率增加<color=red>" + z_wuxing_1 + "%</color>";
                break;
            case jineng.悟性3:
                int z_wuxing_2 = 150;
                if (game_xkj.qh_wuxing1 == true)
                {
                    z_wuxing_2 += (int)(game_xkj.qh_wuxing1_x * 100f);
                    pm += 1;
                }
                rst = "悟性3:经验值获得率增加<color=red>" + z_wuxing_2 + "%</color>";
                break;
            case jineng.缴获1:
                // The three 缴获 levels are fixed texts differing only in chance.
                rst = "缴获1(击触)：有5%几率获取怪物身上的100%铜币.(提前获得奖励)";
                break;
            case jineng.缴获2:
                rst = "缴获2(击触)：有10%几率获取怪物身上的100%铜币.(提前获得奖励)";
                break;
            case jineng.缴获3:
                rst = "缴获3(击触)：有15%几率获取怪物身上的100%铜币.(提前获得奖励)";
                break;
            case jineng.龙卷风1:
                // The 龙卷风 levels scale chance, radius and damage as literal text. No flag is
                // checked.
                rst = "龙卷风1(前触):有10%几率触发龙卷风,每秒造成(范围5)魔法伤害(100+智慧100%),持续3秒.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.龙卷风2:
                rst = "龙卷风2(前触):有15%几率触发龙卷风,每秒造成(范围10)魔法伤害(150+智慧110%),持续3秒.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.龙卷风3:
                rst = "龙卷风3(前触):有20%几率触发龙卷风,每秒造成(范围15)魔法伤害(300+智慧150%),持续3秒.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.连射1:
                // qh_lianshe1_x is added as a whole percent with no scaling. With a value of 5,
                // level 1 shows 30%.
                int z_lianshe_0 = 25;
                if (game_xkj.qh_lianshe1 == true)
                {
                    z_lianshe_0 += game_xkj.qh_lianshe1_x;
                    pm += 1;
                }
                rst = "连射1(后触):有<color=red>" + z_lianshe_0 + "%</color>几率触发(触发率不叠加).回复1颗子弹,下次攻击速度加倍.";
                break;
            case jineng.连射2:
                int z_lianshe_1 = 40;
                if (game_xkj.qh_lianshe1 == true)
                {
                    z_lianshe_1 += game_xkj.qh_lianshe1_x;
                    pm += 1;
                }
                rst = "连射2(后触):有<color=red>" + z_lianshe_1 + "%</color>几率触发(触发率不叠加).回复1颗子弹,下次攻击速度加倍.";
                break;
            case jineng.连射3:
                int z_lianshe_2 = 55;
                if (game_xkj.qh_lianshe1 == true)
                {
                    z_lianshe_2 += game_xkj.qh_lianshe1_x;
                    pm += 1;
                }
                rst = "连射3(后触):有<color=red>" + z_lianshe_2 + "%</color>几率触发(触发率不叠加).回复1颗子弹,下次攻击速度加倍.";
                break;
            case jineng.燃烧1:
                // The 燃烧, 弹射 and 海量 levels that follow are fixed texts that differ only in the
                // numbers written into them.
                rst = "燃烧1(前触):普攻有10%几率触发燃烧特效。燃烧范围(10),每秒附加一次特效,持续5秒";
                break;
            case jineng.燃烧2:
                rst = "燃烧2(前触):普攻有15%几率触发燃烧特效。燃烧范围(10),每秒附加一次特效,持续5秒";
                break;
            case jineng.燃烧3:
                rst = "燃烧3(前触):普攻有25%几率触发燃烧特效。燃烧范围(10),每秒附加一次特效,持续5秒";
                break;
            case jineng.弹射1:
                rst = "弹射:攻击可以连续弹射5次附近目标，造成伤害并（附带特效、不能暴击）";
                break;
            case jineng.弹射2:
                rst = "弹射:攻击可以连续弹射8次附近目标。造成伤害并（附带特效、不能暴击）";
                break;
            case jineng.弹射3:
                rst = "弹射:攻击可以连续弹射10次附近目标。造成伤害并（附带特效、不能暴击）";
                break;
            case jineng.海量1:
                rst = "海量1(前触):普攻有10%几率触发海量特效。同时攻击5个目标,回复子弹最大值.（附带特效）。";
                break;
            case jineng.海量2:
                rst = "海量2(前触):普攻有15%几率触发海量特效。同时攻击10个目标,回复子弹最大值.（附带特效）。";
                break;
            case jineng.海量3:
                rst = "海量3(前触):普攻有20%几率触发海量特效。同时攻击15个目标,回复子弹最大值.（附带特效）。";
                break;
            case jineng.刮风1:
                // The 刮风 ratios are 60, 70 and 80, and two flags can add truncated percents. The
                // doubling chance (15%, 25%, 35%) stays literal.
                int z_guafeng_0 = 60;
                if (game_xkj.guafeng1 == true)
                {
                    z_guafeng_0 += (int)(game_xkj.guafeng1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.guafeng2 == true)
                {
                    z_guafeng_0 += (int)(game_xkj.guafeng2_x * 100f);
                    pm += 1;
                }

                rst = "刮风1(特效):额外造成<color=yellow>(智慧" + z_guafeng_0 + "%)</color>魔法伤害,并且有15%几率造成该伤害翻倍.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.刮风2:
                int z_guafeng_1 = 70;
                if (game_xkj.guafeng1 == true)
                {
                    z_guafeng_1 += (int)(game_xkj.guafeng1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.guafeng2 == true)
                {
                    z_guafeng_1 += (int)(game_xkj.guafeng2_x * 100f);
                    pm += 1;
                }

                rst = "刮风2(特效):额外造成<color=yellow>(智慧" + z_guafeng_1 + "%)</color>魔法伤害,并且有25%几率造成该伤害翻倍.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.刮风3:
                int z_guafeng_2 = 80;
                if (game_xkj.guafeng1 == true)
                {
                    z_guafeng_2 += (int)(game_xkj.guafeng1_x * 100f);
                    pm += 1;
                }
                if (game_xkj.guafeng2 == true)
                {
                    z_guafeng_2 += (int)(game_xkj.guafeng2_x * 100f);
                    pm += 1;
                }

                rst = "刮风3(特效):额外造成<color=yellow>(智慧" + z_guafeng_2 + "%)</color>魔法伤害,并且有35%几率造成该伤害翻倍.如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.大地1:
                // The 大地 ratios are 100, 110 and 130, and one flag adds to them. The stun chance
                // is literal text per level.
                int z_dadi_0 = 100;
                if (game_xkj.dadi1 == true)
                {
                    z_dadi_0 += (int)(game_xkj.dadi1_x * 100f);
                    pm += 1;
                }
                rst = "大地1(特效):额外造成<color=yellow>(智慧" + z_dadi_0 + "%)</color>魔法伤害,并且有10%几率眩晕。如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.大地2:
                int z_dadi_1 = 110;
                if (game_xkj.dadi1 == true)
                {
                    z_dadi_1 += (int)(game_xkj.dadi1_x * 100f);
                    pm += 1;
                }
                rst = "大地2(特效):额外造成<color=yellow>(智慧" + z_dadi_1 + "%)</color>魔法伤害,并且有20%几率眩晕。如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.大地3:
                int z_dadi_2 = 130;
                if (game_xkj.dadi1 == true)
                {
                    z_dadi_2 += (int)(game_xkj.dadi1_x * 100f);
                    pm += 1;
                }

                rst = "大地3(特效):额外造成<color=yellow>(智慧" + z_dadi_2 + "%)</color>魔法伤害,并且有30%几率眩晕。如怪物有<color=yellow>[伤口]</color>,额外造成魔法伤害每层+1%.";
                break;
            case jineng.碎石齐射:
                // The four 碎石齐射 levels are fixed texts differing only in the number of extra
                // targets.
                rst = "碎石齐射：额外对1个目标攻击。击中目标10%几率爆炸、60%几率普攻、以上都不能触发则被闪避";
                break;
            case jineng.碎石齐射1:
                rst = "碎石齐射1：额外对2个目标攻击。击中目标10%几率爆炸、60%几率普攻、以上都不能触发则被闪避";
                break;
            case jineng.碎石齐射2:
                rst = "碎石齐射2：额外对4个目标攻击。击中目标10%几率爆炸、60%几率普攻、以上都不能触发则被闪避";
                break;
            case jineng.碎石齐射3:
                rst = "碎石齐射3：额外对6个目标攻击。击中目标10%几率爆炸、60%几率普攻、以上都不能触发则被闪避";
                break;
            case jineng.大地愤怒1:
                // The 大地愤怒 chances are 3, 6 and 9. The integer dadifennu_x is added directly.
                int z_dadifennu_0 = 3;
                if (game_xkj.dadifennu == true)
                {
                    z_dadifennu_0 += game_xkj.dadifennu_x;
                    pm += 1;
                }
                rst = "大地愤怒1(前触):攻击时有<color=yellow>" + z_dadifennu_0 + "%</color>几率触发。眩晕范围内敌人2秒。（附带特效）";
                break;
            case jineng.大地愤怒2:
                int z_dadifennu_1 = 6;
                if (game_xkj.dadifennu == true)
                {
                    z_dadifennu_1 += game_xkj.dadifennu_x;
                    pm += 1;
                }
                rst = "大地愤怒2(前触):攻击时有<color=yellow>" + z_dadifennu_1 + "%</color>几率触发。眩晕范围内敌人2秒。（附带特效）";
                break;
            case jineng.大地愤怒3:
                int z_dadifennu_2 = 9;
                if (game_xkj.dadifennu == true)
                {
                    z_dadifennu_2 += game_xkj.dadifennu_x;
                    pm += 1;
                }
                rst = "大地愤怒3(前触):攻击时有<color=yellow>" + z_dadifennu_2 + "%</color>几率触发。眩晕范围内敌人2秒。（附带特效）";
                break;
            case jineng.击碎1:
                // The 击碎 armor reductions start at 1, 2 and 3. Two flags add integer amounts, each
                // counting a star.
                int z_sueijia_0 = 1;
                if (game_xkj.sueijia == true)
                {
                    z_sueijia_0 += game_xkj.sueijia_x;
                    pm += 1;
                }
                if (game_xkj.sueijia_1 == true)
                {
                    z_sueijia_0 += game_xkj.sueijia_1_x;
                    pm += 1;
                }
                rst = "击碎1(特效):攻击时有6%几率触发。永久降低敌人护甲<color=yellow>-" + z_sueijia_0 + "</color>。(可叠加)";
                break;
            case jineng.击碎2:
                int z_sueijia_1 = 2;
                if (game_xkj.sueijia == true)
                {
                    z_sueijia_1 += game_xkj.sueijia_x;
                    pm += 1;
                }
                if (game_xkj.sueijia_1 == true)
                {
                    z_sueijia_1 += game_xkj.sueijia_1_x;
                    pm += 1;
                }
                rst = "击碎2(特效):攻击时有9%几率触发。永久降低敌人护甲<color=yellow>-" + z_sueijia_1 + "</color>。(可叠加)";
                break;
            case jineng.击碎3:
                int z_sueijia_2 = 3;
                if (game_xkj.sueijia == true)
                {
                    z_sueijia_2 += game_xkj.sueijia_x;
                    pm += 1;
                }
                if (game_xkj.sueijia_1 == true)
                {
                    z_sueijia_2 += game_xkj.sueijia_1_x;
                    pm += 1;
                }
                rst = "击碎3(特效):攻击时有12%几率触发。永久降低敌人护甲<color=yellow>-" + z_sueijia_2 + "</color>。(可叠加)";
                break;
            case jineng.击碎4:
                // 击碎4 to 击碎6 reuse the same flags and bases as 击碎1 to 击碎3, but their text labels
                // them 1 to 3 with a sniper tag and higher trigger chances.
                int z_sangjia4_0 = 1;
                if (game_xkj.sueijia == true)
                {
                    z_sangjia4_0 += game_xkj.sueijia_x;
                    pm += 1;
                }
                if (game_xkj.sueijia_1 == true)
                {
                    z_sangjia4_0 += game_xkj.sueijia_1_x;
                    pm += 1;
                }
                rst = "击碎1(狙)(特效):攻击时有50%几率触发。永久降低敌人护甲<color=yellow>-" + z_sangjia4_0 + "</color>。(可叠加)";
                break;
            case jineng.击碎5:
                int z_jisuijia2_0 = 2;
                if (game_xkj.sueijia == true)
                {
                    z_jisuijia2_0 += game_xkj.sueijia_x;
                    pm += 1;
                }
                if (game_xkj.sueijia_1 == true)
                {
                    z_jisuijia2_0 += game_xkj.sueijia_1_x;
                    pm += 1;
                }
                rst = "击碎2(狙)(特效):攻击时有75%几率触发。永久降低敌人护甲<color=yellow>-" + z_jisuijia2_0 + "</color>。(可叠加)";
                break;
            case jineng.击碎6:
                int z_jisuijia3_0 = 3;
                if (game_xkj.sueijia == true)
                {
                    z_jisuijia3_0 += game_xkj.sueijia_x;
                    pm += 1;
                }
                if (game_xkj.sueijia_1 == true)
                {
                    z_jisuijia3_0 += game_xkj.sueijia_1_x;
                    pm += 1;
                }
                rst = "击碎3(狙)(特效):击中敌人，永久降低敌人护甲<color=yellow>-" + z_jisuijia3_0 + "</color>。(可叠加)";
                break;
            case jineng.突破等级1:
                // The 突破等级 level caps are 2, 4 and 6, plus the integer qh_tupo1_x.
                int tp_dengji_0 = 2;
                if (game_xkj.qh_tupo1 == true)
                {
                    tp_dengji_0 += game_xkj.qh_tupo1_x;
                    pm += 1;
                }
                rst = "突破等级1：等级上限<color=red>+" + tp_dengji_0 + "</color>.";
                break;
            case jineng.突破等级2:
                int tp_dengji_1 = 4;
                if (game_xkj.qh_tupo1 == true)
                {
                    tp_dengji_1 += game_xkj.qh_tupo1_x;
                    pm += 1;
                }
                rst = "突破等级2：等级上限<color=red>+" + tp_dengji_1 + "</color>.";
                break;
            case jineng.突破等级3:
                int tp_dengji_2 = 6;
                if (game_xkj.qh_tupo1 == true)
                {
                    tp_dengji_2 += game_xkj.qh_tupo1_x;
                    pm += 1;
                }
                rst = "突破等级3：等级上限<color=red>+" + tp_dengji_2 + "</color>.";
                break;
            case jineng.充能光环1:
                // Float and not truncated, so a halved odd GH_GJ sum shows a decimal. With a sum
                // of 3, level 1 shows 5 + 1.5 = 6.5. The flag bonuses are still truncated before
                // being added.
                float z_chongneng_guang_0 = 5 + (TD_static.GH_GJ("充能光环效率") + TD_static.GH_GJ("全能光环效率")) * 0.5f;
                if (game_xkj.gh_chongneng == true)
                {
                    z_chongneng_guang_0 += (int)(game_xkj.gh_chongneng_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_chongneng_guang_0 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "充能光环1:给附近友军加快换弹速度<color=yellow>" + z_chongneng_guang_0 + "%</color>(强度自适应)";
                break;
            case jineng.充能光环2:
                // Level 2 of the 充能光环, starting at 10.
                float z_chongneng_guang_1 = 10 + (TD_static.GH_GJ("充能光环效率") + TD_static.GH_GJ("全能光环效率")) * 0.5f;
                if (game_xkj.gh_chongneng == true)
                {
                    z_chongneng_guang_1 += (int)(game_xkj.gh_chongneng_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_chongneng_guang_1 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "充能光环2:给附近友军加快换弹速度<color=yellow>" + z_chongneng_guang_1 + "%</color>(强度自适应)";
                break;
            case jineng.充能光环3:
                // Level 3, starting at 15.
                float z_chongneng_guang_2 = 15 + (TD_static.GH_GJ("充能光环效率") + TD_static.GH_GJ("全能光环效率")) * 0.5f;
                if (game_xkj.gh_chongneng == true)
                {
                    z_chongneng_guang_2 += (int)(game_xkj.gh_chongneng_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_chongneng_guang_2 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "充能光环3:给附近友军加快换弹速度<color=yellow>" + z_chongneng_guang_2 + "%</color>(强度自适应)";
                break;
            case jineng.充能光环4:
                // Level 4, starting at 20.
                float z_chongneng_guang_3 = 20 + (TD_static.GH_GJ("充能光环效率") + TD_static.GH_GJ("全能光环效率")) * 0.5f;
                if (game_xkj.gh_chongneng == true)
                {
                    z_chongneng_guang_3 += (int)(game_xkj.gh_chongneng_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_chongneng_guang_3 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "充能光环4:给附近友军加快换弹速度<color=yellow>" + z_chongneng_guang_3 + "%</color>(强度自适应)";
                break;
            case jineng.充能光环5:
                // Level 5, starting at 25.
                float z_chongneng_guang_4 = 25 + (TD_static.GH_GJ("充能光环效率") + TD_static.GH_GJ("全能光环效率")) * 0.5f;
                if (game_xkj.gh_chongneng == true)
                {
                    z_chongneng_guang_4 += (int)(game_xkj.gh_chongneng_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_chongneng_guang_4 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "充能光环5:给附近友军加快换弹速度<color=yellow>" + z_chongneng_guang_4 + "%</color>(强度自适应)";
                break;
            case jineng.充能光环6:
                // Level 6, starting at 30.
                float z_chongneng_guang_5 = 30 + (TD_static.GH_GJ("充能光环效率") + TD_static.GH_GJ("全能光环效率")) * 0.5f;
                if (game_xkj.gh_chongneng == true)
                {
                    z_chongneng_guang_5 += (int)(game_xkj.gh_chongneng_x * 100f);
                    pm += 1;
                }
                if (game_xkj.gh_suoyou == true)
                {
                    z_chongneng_guang_5 += (int)(game_xkj.gh_suoyou_x * 100f);
                    pm += 1;
                }
                if (game_xkj.fuzhu_die == true)
                {
                    pm += 1;
                }
                rst = "充能光环6:给附近友军加快换弹速度<color=yellow>" + z_chongneng_guang_5 + "%</color>(强度自适应)";
                break;
            case jineng.破盾1:
                // The three 破盾 levels are fixed texts stepping 10 layers per level.
                rst = "破盾1:每次攻击破坏防护罩10层(唯一)";
                break;
            case jineng.破盾2:
                rst = "破盾2:每次攻击破坏防护罩20层(唯一)";
                break;
            case jineng.破盾3:
                rst = "破盾3:每次攻击破坏防护罩30层(唯一)";
                break;
            case jineng.老兵1:
                // The live attack bonus already gained. It stays 0 unless an instance is present,
                // so a generic description shows +0.
                float z_laobing_xian = 0; // 当前增加的攻击
                if (tadata != null)
                {
                    if (game_xkj.laobing == true)
                    {
                        // Total kills times the per-kill rate. With dieGuai 200 and laobing_x 0.1:
                        // 200 * 0.4 = 80.
                        z_laobing_xian = GameData.gamedata.dieGuai * (0.3f + game_xkj.laobing_x);
                    }
                    else
                    {
                        z_laobing_xian = GameData.gamedata.dieGuai * 0.3f;
                    }
                }
                
                // The per-kill rate shown in the formula. It is computed separately from the live
                // value because the star is counted here, not above.
                float temp_laobing_0 = 0.3f;
                if (game_xkj.laobing == true)
                {
                    temp_laobing_0 += game_xkj.laobing_x;
                    pm += 1;
                }
               
                rst = "老兵1:增加(总击败怪数*<color=yellow>" + temp_laobing_0 + "</color>)点攻击(唯一,现+" + (int)z_laobing_xian + ")";
                break;

            case jineng.老兵2:
                // z_laobing_xian was declared in the 老兵1 section. The shared switch scope lets
                // this section use it, and it is reassigned first because C# needs it definitely
                // assigned here.
                z_laobing_xian = 0;
                if (tadata != null)
                {
                    if (game_xkj.laobing == true)
                    {
                        // Level 2 doubles the base rate to 0.6. With 200 kills and no bonus the
                        // live value is 120.
                        z_laobing_xian = GameData.gamedata.dieGuai * (0.6f + game_xkj.laobing_x);
                    }
                    else
                    {
                        z_laobing_xian = GameData.gamedata.dieGuai * 0.6f;
                    }
                }

                 // Likewise reuses temp_laobing_0 from the 老兵1 section, resetting it to this
                 // level's rate before adding the bonus.
                 temp_laobing_0 = 0.6f;
                if (game_xkj.laobing == true)
                {
                    temp_laobing_0 += game_xkj.laobing_x;
                    pm += 1;
                }

                rst = "老兵2:增加(总击败怪数*<color=yellow>" + temp_laobing_0 + "</color>)点攻击(唯一,现+" + (int)z_laobing_xian + ")";

                break;


            case jineng.老兵3:
                z_laobing_xian = 0;
                if (tadata != null)
                {
                    if (game_xkj.laobing == true)
                    {
                        // Level 3 uses a rate of 1, so without the bonus the live value equals the
                        // kill count.
                        z_laobing_xian = GameData.gamedata.dieGuai * (1 + game_xkj.laobing_x);
                    }
                    else
                    {
                        z_laobing_xian = GameData.gamedata.dieGuai * 1f;
                    }
                }
                
                // Level 3 declares its own rate variable rather than reusing temp_laobing_0.
                // Either works within the shared scope.
                float temp_laobing_3 = 1;
                if (game_xkj.laobing == true)
                {
                    temp_laobing_3 += game_xkj.laobing_x;
                    pm += 1;
                }

                rst = "老兵3:增加(总击败怪数*<color=yellow>" + temp_laobing_3 + "</color>)点攻击(唯一,现+" + (int)z_laobing_xian + ")";
                break;
            case jineng.奇袭1:
                // All three 奇袭 levels start at a 2% chance with the same qixi_x bonus. They differ
                // only in the damage multiplier written in the text (1000%, 1500%, 2000%).
                float temp_qixi_0 = 2;
                if (game_xkj.qixi == true)
                {
                    temp_qixi_0 += game_xkj.qixi_x;
                    pm += 1;
                }
                rst = "奇袭1(特效):<color=yellow>" + temp_qixi_0 + "%</color>几率触发，额外造成真实伤害1000%";
                break;
            case jineng.奇袭2:
                float temp_qixi_1 = 2;
                if (game_xkj.qixi == true)
                {
                    temp_qixi_1 += game_xkj.qixi_x;
                    pm += 1;
                }
                rst = "奇袭2(特效):<color=yellow>" + temp_qixi_1 + "%</color>几率触发，额外造成真实伤害1500%";
                break;
            case jineng.奇袭3:
                float temp_qixi_2 = 2;
                if (game_xkj.qixi == true)
                {
                    temp_qixi_2 += game_xkj.qixi_x;
                    pm += 1;
                }
                rst = "奇袭3(特效):<color=yellow>" + temp_qixi_2 + "%</color>几率触发，额外造成真实伤害2000%";
                break;



            default:
                // Any enum value without its own case lands here, with pm at 0 and no star prefix.
                rst = "暂无技能";
                break;
        }
        // Built only after the switch, so every case's pm increments are counted.
        string ljn_pm = "";
        // Both branches produce a string of pm stars. With pm 3 the loop gives ★★★, and with pm 1
        // the else branch gives a single ★.
        if (pm > 1) // 判断是否为被强化，添加星星标志
        {
            for (int i = 0; i < pm; i++)
            {
                ljn_pm += "★";
            }
        }
        else if (pm == 1)
        {
            ljn_pm = "★";
        }

        // The star block is prefixed in red brackets only when some enhancement applied. With pm 2
        // the result is "<color=red>[★★]</color>" followed by the case's text.
        if (pm > 0)
        {
            rst = "<color=red>[" + ljn_pm + "]</color>" + rst;
        }
        // Returns the composed string. It is null only when the 星标 inner switch left rst
        // unassigned, since pm is 0 there and no prefix is added.
        return rst;
    }
}
