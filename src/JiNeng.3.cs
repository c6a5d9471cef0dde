/*
 * Maps the current value of now_JINENG to one of six fixed Unity colours: white, cyan, green,
 * yellow, red and magenta. The single method reads only that field and changes no state, so it can
 * be called at any time and as often as needed. Numbered families of values climb the six-step
 * palette as their suffix rises, though some families start partway up the ladder. Many standalone
 * values sit at the top step, magenta, and anything not listed falls through to white.
 */
using UnityEngine;

public partial class JiNeng {
	/// <summary>
	/// Returns a Color struct by value, so a caller can tint or change the result without affecting
	/// later calls. The result depends only on now_JINENG; two calls with the same value give equal
	/// colours.
	/// </summary>
	public Color get_jineng_color() {
		// Starts as white so the variable is assigned before the switch; the default branch also
		// sets white, so this start value is never what the method returns.
		Color color=Color.white;
		// The six locals form an ordered palette, one through six; every case picks one of them by
		// position rather than naming a Unity colour directly. Changing one of these lines
		// recolours every case that uses that step. For example, Color.yellow in Unity is (1,
		// 0.92, 0.016, 1), so any case that picks four returns that tuple.
		Color one=Color.white;
		Color two=Color.cyan;
		Color three=Color.green;
		Color four=Color.yellow;
		Color five=Color.red;
		Color six=Color.magenta;
		// Each case assigns once and breaks, so there is no fall-through. The order of the cases
		// does not affect the result. A value can only appear once, because C# rejects duplicate
		// case labels at compile time.
		switch (now_JINENG) {
			// The 备用电池 family starts one step up, at cyan, and ends at yellow. Other three-tier
			// families follow the same pattern with different starting steps.
			case jineng.备用电池1 : color=two; break;
			case jineng.备用电池2 : color=three; break;
			case jineng.备用电池3 : color=four; break;
			// Standalone entries with no numeric suffix, such as 双枪 and 元素 here and the run from 油
			// to 加薪 below, all take the top step, magenta.
			case jineng.双枪 : color=six; break;
			case jineng.元素 : color=six; break;
			case jineng.上班1 : color=two; break;
			case jineng.上班2 : color=three; break;
			case jineng.上班3 : color=four; break;
			case jineng.需求1 : color=two; break;
			case jineng.需求2 : color=three; break;
			case jineng.需求3 : color=four; break;
			// C语言 starts two steps up, so its tiers 1, 2 and 3 land on green, yellow and red, one
			// step higher than the 备用电池 family.
			case jineng.C语言1 : color=three; break;
			case jineng.C语言2 : color=four; break;
			case jineng.C语言3 : color=five; break;
			case jineng.油 : color=six; break;
			case jineng.星标 : color=six; break;
			case jineng.首级 : color=six; break;
			case jineng.斩杀 : color=six; break;
			case jineng.集束炸弹 : color=six; break;
			case jineng.灵魂收割 : color=six; break;
			case jineng.幸运一击: color=six; break;
			case jineng.电磁体 : color=six; break;
			case jineng.升职 : color=six; break;
			case jineng.加薪 : color=six; break;
			// The 装填 tiers start at the bottom of the palette, so 装填1 returns plain white, the
			// same colour the default branch gives unlisted values.
			case jineng.装填1 : color=one; break;
			case jineng.装填2 : color=two; break;
			case jineng.装填3 : color=three; break;
			case jineng.弹药投递1 : color=two; break;
			case jineng.弹药投递2 : color=three; break;
			case jineng.弹药投递3 : color=four; break;
			case jineng.快件1 : color=three; break;
			case jineng.快件2 : color=four; break;
			case jineng.快件3 : color=five; break;
			case jineng.达姆1 : color=three; break;
			case jineng.达姆2 : color=four; break;
			case jineng.达姆3 : color=five; break;
			// Six-tier families such as 辐射区域 use the whole palette, with suffix n mapping straight
			// to step n. For example, 辐射区域5 maps to five, which is red (1, 0, 0, 1).
			case jineng.辐射区域1 : color=one; break;
			case jineng.辐射区域2 : color=two; break;
			case jineng.辐射区域3 : color=three; break;
			case jineng.辐射区域4 : color=four; break;
			case jineng.辐射区域5 : color=five; break;
			case jineng.辐射区域6 : color=six; break;
			case jineng.腐蚀领域1 : color=one; break;
			case jineng.腐蚀领域2 : color=two; break;
			case jineng.腐蚀领域3 : color=three; break;
			case jineng.腐蚀领域4 : color=four; break;
			case jineng.腐蚀领域5 : color=five; break;
			case jineng.腐蚀领域6 : color=six; break;
			case jineng.动能1 : color=one; break;
			case jineng.动能2 : color=two; break;
			case jineng.动能3 : color=three; break;
			case jineng.触电 : color=six; break;
			case jineng.电磁 : color=six; break;
			case jineng.充能强化1 : color=one; break;
			case jineng.充能强化2 : color=two; break;
			case jineng.充能强化3 : color=three; break;
			// 警衔 and 遭雷劈 begin at step four, so their three tiers end on magenta, the top step.
			case jineng.警衔1 : color=four; break;
			case jineng.警衔2 : color=five; break;
			case jineng.警衔3 : color=six; break;
			case jineng.遭雷劈1 : color=four; break;
			case jineng.遭雷劈2 : color=five; break;
			case jineng.遭雷劈3 : color=six; break;
			case jineng.电疗1 : color=three; break;
			case jineng.电疗2 : color=four; break;
			case jineng.电疗3 : color=five; break;
			case jineng.电击1 : color=two; break;
			case jineng.电击2 : color=three; break;
			case jineng.电击3 : color=four; break;
			case jineng.发电1 : color=one; break;
			case jineng.发电2 : color=two; break;
			case jineng.发电3 : color=three; break;
			case jineng.发电4 : color=four; break;
			case jineng.发电5 : color=five; break;
			case jineng.发电6 : color=six; break;
			case jineng.电池1 : color=one; break;
			case jineng.电池2 : color=two; break;
			case jineng.电池3 : color=three; break;
			case jineng.电池4 : color=four; break;
			case jineng.电池5 : color=five; break;
			case jineng.电池6 : color=six; break;
			// A second run of standalone entries, from 迅速填充 to 恭喜发财, also goes to magenta.
			case jineng.迅速填充 : color=six; break;
			case jineng.火力全开 : color=six; break;
			case jineng.背水一战 : color=six; break;
			case jineng.液体腐蚀 : color=six; break;
			case jineng.弹药仓库 : color=six; break;
			case jineng.超越极限 : color=six; break;
			case jineng.恭喜发财 : color=six; break;
			// The four element families are offset from one another: 风元素 covers steps 1–3, 水元素
			// covers steps 2–4, and 火元素 and 土元素 both cover steps 4–6.
			case jineng.风元素1 : color=one; break;
			case jineng.风元素2 : color=two; break;
			case jineng.风元素3 : color=three; break;
			case jineng.水元素1 : color=two; break;
			case jineng.水元素2 : color=three; break;
			case jineng.水元素3 : color=four; break;
			case jineng.火元素1 : color=four; break;
			case jineng.火元素2 : color=five; break;
			case jineng.火元素3 : color=six; break;
			case jineng.土元素1 : color=four; break;
			case jineng.土元素2 : color=five; break;
			case jineng.土元素3 : color=six; break;
			case jineng.撕裂1 : color=four; break;
			case jineng.撕裂2 : color=five; break;
			case jineng.撕裂3 : color=six; break;
			case jineng.冻结1 : color=four; break;
			case jineng.冻结2 : color=five; break;
			case jineng.冻结3 : color=six; break;
			case jineng.火焰献祭1 : color=four; break;
			case jineng.火焰献祭2 : color=five; break;
			case jineng.火焰献祭3 : color=six; break;
			case jineng.土豪1 : color=three; break;
			case jineng.土豪2 : color=four; break;
			case jineng.土豪3 : color=five; break;
			case jineng.获取1 : color=four; break;
			case jineng.获取2 : color=five; break;
			case jineng.获取3 : color=six; break;
			case jineng.乾坤1 : color=two; break;
			case jineng.乾坤2 : color=three; break;
			case jineng.乾坤3 : color=four; break;
			case jineng.利息1 : color=three; break;
			case jineng.利息2 : color=four; break;
			case jineng.利息3 : color=five; break;
			// 加速补偿 is a standalone entry between two tiered families and, like the other
			// standalone entries, is magenta.
			case jineng.加速补偿 : color=six; break;
			case jineng.伤口1 : color=four; break;
			case jineng.伤口2 : color=five; break;
			case jineng.伤口3 : color=six; break;
			case jineng.强化暴击I : color=one; break;
			case jineng.强化暴击II : color=two; break;
			case jineng.强化暴击III : color=three; break;
			case jineng.强化暴击IV : color=four; break;
			case jineng.强化暴击V : color=five; break;
			case jineng.强化攻速I : color=one; break;
			case jineng.强化攻速II : color=two; break;
			case jineng.强化攻速III : color=three; break;
			// Here the fourth tier's label uses the digit 4 rather than IV, the same as 强化攻击4 to
			// 强化攻击6 below. A tier is found by its exact enum name, not by pattern.
			case jineng.强化攻速4 : color=four; break;
			// 多重箭0 and 多重箭I both return white, so the first two tiers of this family look the
			// same.
			case jineng.多重箭0 : color=one; break;
			case jineng.多重箭I : color=one; break;
			case jineng.多重箭II : color=two; break;
			case jineng.多重箭III : color=three; break;
			case jineng.强化攻击I : color=one; break;
			case jineng.强化攻击II : color=two; break;
			case jineng.强化攻击III : color=three; break;
			case jineng.强化攻击4 : color=four; break;
			case jineng.强化攻击5 : color=five; break;
			case jineng.强化攻击6 : color=six; break;
			case jineng.强化探测I : color=one; break;
			case jineng.强化探测II : color=two; break;
			case jineng.强化探测III : color=three; break;
			case jineng.毒I : color=three; break;
			case jineng.毒II : color=four; break;
			case jineng.毒III : color=five; break;
			case jineng.寒冰攻击I : color=two; break;
			case jineng.寒冰攻击II : color=three; break;
			case jineng.寒冰攻击III : color=four; break;
			// The entries 射击穿透_特殊, 爆炸_特殊, 爆炸_特效, 燃烧瓶 and 冷冻瓶 each get their own magenta case.
			case jineng.射击穿透_特殊 : color=six; break;
			case jineng.爆炸_特殊 : color=six; break;
			case jineng.爆炸_特效 : color=six; break;
			case jineng.燃烧瓶 : color=six; break;
			case jineng.冷冻瓶 : color=six; break;
			case jineng.强化弹仓I : color=one; break;
			case jineng.强化弹仓II : color=two; break;
			case jineng.强化弹仓III : color=three; break;
			case jineng.火攻I : color=two; break;
			case jineng.火攻II : color=three; break;
			case jineng.火攻III : color=four; break;
			case jineng.强化智慧I : color=one; break;
			case jineng.强化智慧II : color=two; break;
			case jineng.强化智慧III : color=three; break;
			case jineng.破甲1 : color=one; break;
			case jineng.破甲2 : color=two; break;
			case jineng.破甲3 : color=three; break;
			case jineng.破甲4 : color=four; break;
			case jineng.破甲5 : color=five; break;
			case jineng.破甲6 : color=six; break;
			case jineng.转圈1 : color=four; break;
			case jineng.转圈2 : color=five; break;
			case jineng.转圈3 : color=six; break;
			case jineng.眩晕1 : color=one; break;
			case jineng.眩晕2 : color=two; break;
			case jineng.眩晕3 : color=three; break;
			// 溅射 has no suffix but maps to green, step three. Not every standalone entry is
			// magenta.
			case jineng.溅射 : color=three; break;
			case jineng.单挑 : color=six; break;
			// 大喷射 and 小喷射 differ by two steps: magenta for the first and yellow for the second.
			case jineng.大喷射 : color=six; break;
			case jineng.小喷射 : color=four; break;
			case jineng.攻击光环1 : color=one; break;
			case jineng.攻击光环2 : color=two; break;
			case jineng.攻击光环3 : color=three; break;
			case jineng.攻击光环4 : color=four; break;
			case jineng.攻击光环5 : color=five; break;
			case jineng.攻击光环6 : color=six; break;
			case jineng.攻速光环1 : color=one; break;
			case jineng.攻速光环2 : color=two; break;
			case jineng.攻速光环3 : color=three; break;
			case jineng.攻速光环4 : color=four; break;
			case jineng.攻速光环5 : color=five; break;
			case jineng.攻速光环6 : color=six; break;
			case jineng.范围光环1 : color=one; break;
			case jineng.范围光环2 : color=two; break;
			case jineng.范围光环3 : color=three; break;
			case jineng.范围光环4 : color=four; break;
			case jineng.范围光环5 : color=five; break;
			case jineng.范围光环6 : color=six; break;
			case jineng.智慧光环1 : color=one; break;
			case jineng.智慧光环2 : color=two; break;
			case jineng.智慧光环3 : color=three; break;
			case jineng.智慧光环4 : color=four; break;
			case jineng.智慧光环5 : color=five; break;
			case jineng.智慧光环6 : color=six; break;
			case jineng.弱点1 : color=one; break;
			case jineng.弱点2 : color=two; break;
			case jineng.弱点3 : color=three; break;
			case jineng.弱点4 : color=four; break;
			case jineng.弱点5 : color=five; break;
			case jineng.弱点6 : color=six; break;
			case jineng.虚弱1 : color=one; break;
			case jineng.虚弱2 : color=two; break;
			case jineng.虚弱3 : color=three; break;
			case jineng.虚弱4 : color=four; break;
			case jineng.虚弱5 : color=five; break;
			case jineng.虚弱6 : color=six; break;
			case jineng.兴奋1 : color=one; break;
			case jineng.兴奋2 : color=two; break;
			case jineng.兴奋3 : color=three; break;
			case jineng.兴奋4 : color=four; break;
			case jineng.兴奋5 : color=five; break;
			case jineng.兴奋6 : color=six; break;
			case jineng.悟性1 : color=one; break;
			case jineng.悟性2 : color=two; break;
			case jineng.悟性3 : color=three; break;
			case jineng.缴获1 : color=one; break;
			case jineng.缴获2 : color=two; break;
			case jineng.缴获3 : color=three; break;
			case jineng.龙卷风1 : color=four; break;
			case jineng.龙卷风2 : color=five; break;
			case jineng.龙卷风3 : color=six; break;
			case jineng.连射1 : color=two; break;
			case jineng.连射2 : color=three; break;
			case jineng.连射3 : color=four; break;
			case jineng.燃烧1 : color=two; break;
			case jineng.燃烧2 : color=three; break;
			case jineng.燃烧3 : color=four; break;
			case jineng.弹射1 : color=one; break;
			case jineng.弹射2 : color=two; break;
			case jineng.弹射3 : color=three; break;
			case jineng.海量1 : color=two; break;
			case jineng.海量2 : color=three; break;
			case jineng.海量3 : color=four; break;
			case jineng.刮风1 : color=two; break;
			case jineng.刮风2 : color=three; break;
			case jineng.刮风3 : color=four; break;
			case jineng.大地1 : color=two; break;
			case jineng.大地2 : color=three; break;
			case jineng.大地3 : color=four; break;
			// 碎石齐射 has no suffix and sits below its numbered tiers. It takes white, and 碎石齐射1 to
			// 碎石齐射3 move up to cyan, green and yellow.
			case jineng.碎石齐射 : color=one; break;
			case jineng.碎石齐射1 : color=two; break;
			case jineng.碎石齐射2 : color=three; break;
			case jineng.碎石齐射3 : color=four; break;
			case jineng.大地愤怒1 : color=four; break;
			case jineng.大地愤怒2 : color=five; break;
			case jineng.大地愤怒3 : color=six; break;
			case jineng.击碎1 : color=one; break;
			case jineng.击碎2 : color=two; break;
			case jineng.击碎3 : color=three; break;
			case jineng.击碎4 : color=four; break;
			case jineng.击碎5 : color=five; break;
			case jineng.击碎6 : color=six; break;
			// 突破等级 uses only the first three steps, like 悟性, 缴获 and 破盾 nearby.
			case jineng.突破等级1 : color=one; break;
			case jineng.突破等级2 : color=two; break;
			case jineng.突破等级3 : color=three; break;
			case jineng.充能光环1 : color=one; break;
			case jineng.充能光环2 : color=two; break;
			case jineng.充能光环3 : color=three; break;
			case jineng.充能光环4 : color=four; break;
			case jineng.充能光环5 : color=five; break;
			case jineng.充能光环6 : color=six; break;
			case jineng.破盾1 : color=one; break;
			case jineng.破盾2 : color=two; break;
			case jineng.破盾3 : color=three; break;
			// 老兵 starts high at yellow and ends on magenta. Its neighbour 奇袭 runs from cyan to
			// yellow.
			case jineng.老兵1 : color=four; break;
			case jineng.老兵2 : color=five; break;
			case jineng.老兵3 : color=six; break;
			case jineng.奇袭1 : color=two; break;
			case jineng.奇袭2 : color=three; break;
			case jineng.奇袭3 : color=four; break;
			// Any now_JINENG value without a case, including members added to the enum later,
			// returns white. A new value needs its own case to get any other colour.
			default:color=one;break;

		}
		// The single return after the switch gives back the palette entry chosen above. When no
		// case matched, that entry is white.
		return color;
	}
}
