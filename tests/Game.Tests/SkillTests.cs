using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Tower and monster skills: on bare components (no scene, the objects stay inactive so no Awake runs), then in the battles.</summary>
    public class SkillTests
    {
        static GameData Battle(int wave)
        {
            var go = new GameObject("Game");
            go.SetActive(false);
            GameData.gamedata = go.AddComponent<GameData>();
            GameData.gamedata.gamechuguai = go.AddComponent<GameChuguai>();
            GameData.gamedata.gamechuguai.now_bo = wave;
            return GameData.gamedata;
        }

        static T Make<T>(string name) where T : Component
        {
            var go = new GameObject(name);
            go.SetActive(false);
            return go.AddComponent<T>();
        }

        [Fact]
        public void TowerSkillTextFollowsTowerLevelAndUpgradeAndShowsItsTier()
        {
            Battle(1).game_xkj = new Game_xkj { damudan = true, damudan_x = 3 };
            TaData ta = Make<TaData>("Ta");
            ta.zong_dengji = 45;
            var jn = new JiNeng();
            jn.set_jineng(jineng.达姆2, ta);

            // threshold 10 + 45/20, damage 4% + 3% from the upgrade, one star for the upgrade
            Assert.Equal("<color=red>[★]</color>达姆弹2(特效):如果怪物护甲低于<color=yellow>12</color>(总等级越高该值越高)，造成额外伤害(攻击力<color=yellow>7%</color>*((护甲-<color=yellow>12</color>)*-1))(护甲越少伤害越高).",
                jn.get_jineng_miaoshu());
            Assert.Equal(Color.yellow, jn.get_jineng_color());
        }

        [Fact]
        public void MonsterArmourSkillScalesWithWaveInTextAndOnSpawn()
        {
            Battle(100);
            GuaiData guai = Make<GuaiData>("Guai");
            guai.hujia_ = 40;
            var skill = new Guai_JiNeng(Guai_JiNeng_enum.战甲, guai);

            Assert.Equal("战甲：护甲*110%。", skill.get_miaoshu());
            skill.xiaoguo(guai);
            Assert.Equal(84, guai.hujia_);
        }

        [Fact]
        public void MonsterHealthSkillRaisesMaximumInTenthsAndRefills()
        {
            Battle(100);
            GuaiData guai = Make<GuaiData>("Guai");
            guai.Hp_max = 1000;
            guai.Hp_now = 10;
            var skill = new Guai_JiNeng(Guai_JiNeng_enum.生命值1, guai);

            Assert.Equal("生命值1：额外获得生命值最大值55%", skill.get_miaoshu());
            skill.xiaoguo(guai);
            // 1.5 * 1.1 = 1.65 is cut to 1.6 before it multiplies
            Assert.Equal(1600L, guai.Hp_max);
            Assert.Equal(1600L, guai.Hp_now);
        }

        // in the grid battle (scene 2): towers of Ta_Data_1.xml built beside the road (row 8) as the player builds them

        static TaData Build(int row, int col, int i) { return TowerTests.Build(row, col, i); }

        /// <summary>The grid battle with copper and room for many towers, and for the monsters of many waves.</summary>
        static GameData Battle()
        {
            Random.InitState(3); // the same waves, hits and chances every run
            GameData gd = Run.GridBattle(0);
            gd.money = 50000;
            gd.ta_renkou_max = 50;
            Map_guanli.Get_Map_guanli.Taji_1 = 20;
            gd.gamevictory.shibai = 1000;
            return gd;
        }

        /// <summary>Runs the battle (at five times game speed) until the condition holds or the frames run out.</summary>
        static bool Until(System.Func<bool> ok, int frames = 3000)
        {
            Time.timeScale = 5;
            for (int i = 0; i < frames / 50 && !ok(); i++) Run.Do("frames 50");
            Time.timeScale = 1;
            return ok();
        }

        [Fact]
        public void HitsSpendPowerOnChainLightningAndBreakArmour()
        {
            GameData gd = Battle();
            Build(7, 4, 20);                   // 线圈塔: 电击1 (2 power a hit), 电池1
            Build(9, 6, 3);                    // 长弓塔: 击碎1 (6%: armour -1 for good)
            gd.Now_DianLiang = 8;
            gd.gamechuguai.now_bo = 8; // wave 9: armour 3
            Run.Do("call BUTTON_nextbo.button_start");
            Assert.True(Until(() => gd.Now_DianLiang < 8));
            Assert.Contains(gd.Now_DianLiang.ToString("0") + " / 8", gd.ui_top.Dian.text);
            Assert.True(Until(() => CHI.Get_CHI.CHI_MapGuaidata.Values.Any(g => g.hujia_ < 3)));
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void HitSkillsPierceArmourAddWoundDamageAndSplashHalfOnNeighbours()
        {
            GameData gd = Battle();
            TaData ta = Build(1, 4, 0);        // 步枪塔 (地, 智慧5) away from the road, its skills set below
            GuaiData Guai(float x)
            {
                GuaiData g = CHI.Get_CHI.Instantiate_GuaiData(0, gd.Guai[0], new Vector3(x, 0, 200), Quaternion.identity);
                g.new_guai_shezhi(10000, ShuXing.地, 100, 0, 15, 0, 1, "", Vector3.one, 1, Guai_JiNeng_enum.无);
                return g;
            }
            void Hit(GuaiData g, params jineng[] jn)
            {
                ta.sueiji.Clear();
                ta.beidong = jn.Select(j => new JiNeng { now_JINENG = j }).ToList();
                ta.NEW();
                gd.JINENG.jizhong(new zidan_xiaoguo { shanghai = 100, shuxing = ta.shuxing }, ta, g, false);
            }
            GuaiData a = Guai(0), b = Guai(5), c = Guai(30);

            Hit(a);                            // 100 through armour 100: 100 * 100 / 200
            Assert.Equal(10000 - 50, a.Hp_now);
            Hit(a, jineng.破甲1);              // 10% of the armour ignored: 100 * 100 / 190
            Assert.Equal(10000 - 50 - 52, a.Hp_now);
            a.Shang_buff = 10;
            Hit(a, jineng.火攻I);              // + 智慧80% + 100 = 104 magic, +1% a wound: 114
            Assert.Equal(10000 - 50 - 52 - 50 - 114, a.Hp_now);
            Hit(a, jineng.溅射);               // half of the hit on those within 10 of it
            Assert.Equal(10000 - 25, b.Hp_now);
            Assert.Equal(10000, c.Hp_now);
            gd.Now_DianLiang = 1;              // 电击1 wants 2 power: the plain hit only
            Hit(b, jineng.电击1);
            Assert.Equal(10000 - 25 - 50, b.Hp_now);
            Assert.Equal(1f, gd.Now_DianLiang);
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void AfterShotsKineticPowerAndChargeSpeedUpReload()
        {
            GameData gd = Battle();
            TaData juneng = Build(7, 4, 15);   // 聚能塔: 充能强化1 (+5%)
            Assert.Equal(2f / 1.05f, juneng.zong_huandan, 3);
            Build(9, 4, 14);                   // 光束塔: 动能1 (10%: +1 power a shot)
            Build(1, 4, 20);                   // 线圈塔 far from the road: 电池1 stores it
            Run.Do("call BUTTON_nextbo.button_start");
            Assert.True(Until(() => gd.Now_DianLiang >= 1));
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void AurasRaiseNeighboursMarkMonstersAndSupportTowersDeliver()
        {
            GameData gd = Battle();
            TaData buqiang = Build(7, 4, 0);   // 步枪塔: 攻击12 攻速1.2
            Build(7, 5, 10);                   // 号角塔: 攻击光环1 +10%
            Build(7, 3, 11);                   // 军旗塔: 攻速光环1 +10%
            Run.Do("frames 60");
            Assert.Equal(13, buqiang.zong_gongji); // 12 * (1 + 5% of 枪械精修's 强化攻击I + 10%)
            Assert.Equal(1.2f * 1.1f, buqiang.zong_sudu, 3);
            Assert.True(buqiang.transform.Find("Ta_CDtiao/GH1").gameObject.activeSelf);

            // 新人塔 (快件1) beside it: +10% attack and 智慧 for 30 seconds
            Build(6, 4, 22);
            TaData buqiang2 = Build(9, 10, 0); // 助理塔 (弹药投递1) beside another: a bullet back
            Build(10, 10, 23);
            buqiang2.DANCANG = 5;
            Run.Do("frames 60");
            Assert.Equal(15, buqiang.zong_gongji);
            Assert.Equal(6, buqiang2.DANCANG);

            // 侦察塔 (弱点1) and 干扰塔 (虚弱1) on the road's side: monsters there take +5% damage, walk 7% slower
            Build(9, 2, 12);
            Build(9, 3, 13);
            Run.Do("call BUTTON_nextbo.button_start");
            Assert.True(Until(() => CHI.Get_CHI.CHI_MapGuaidata.Values.Any(g => g.zs_ruodian == 5 && g.zs_xuruo == 7)));
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void BankTowerPaysInterestEachWaveUpToItsCap()
        {
            GameData gd = Run.GridBattle(0);
            TowerTests.Base(1, 6, 3);
            TowerTests.Build(-67.5f, -210, 16); // 钱庄塔: 利息1 0.3%
            TowerTests.Build(-52.5f, -210, 22); // 新人塔 beside it: 后勤保障 gives both 利息1, 0.9% in all
            Assert.Equal("+0.9%", gd.ui_top.money_lixi.text);
            gd.money = 5000;
            Run.Do("call BUTTON_nextbo.button_start", "frames 1");
            Assert.Equal(5045, gd.money);
            gd.money = 1000000;
            Assert.True(Until(() => gd.gamechuguai.now_bo == 2));
            Assert.Equal(1000800, gd.money);

            // the bank tower sold: no interest is left, and the label says so at once
            Run.Do("tap -67.5 -210", "call UI_SHENGJI.button_maichu");
            Assert.Equal("", gd.ui_top.money_lixi.text);
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void ElementTowerMarksMonstersAndSpendsElementPowerOnWindAndFire()
        {
            GameData gd = Battle();
            TaData fengling = Build(7, 4, 18); // 风铃塔: 元素, 风元素1
            gd.gamechuguai.now_bo = 20;        // wave 21: monsters that live through many hits
            Run.Do("call BUTTON_nextbo.button_start");
            Assert.True(Until(() => GuaiData.yuansu_guai.Count > 0));
            Assert.All(GuaiData.yuansu_guai, g => Assert.True(g.yuansu));

            // with 火元素1 as well and its bullets harmless: a second spends 3 on the wind strike and 9 on a fireball
            fengling.beidong.Add(new JiNeng { now_JINENG = jineng.火元素1 });
            fengling.JICHU_gongJi = 0;
            fengling.NEW();
            fengling.yuansuli = 100;
            var marked = GuaiData.yuansu_guai.ToList();
            long hp = marked.Sum(g => g.Hp_now);
            Run.Do("frames 60");
            Assert.True(fengling.yuansuli <= 88);
            Assert.Contains(Object.FindObjectsOfType<yunshi>(), y => y.lei == YunShi.火元素 && y.tadata == fengling);
            Run.Do("frames 60");
            Assert.True(marked.Sum(g => g.Hp_now) < hp);
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void FormationSkillsOnTheDiyMapSlowAndPoisonTheMonstersHit()
        {
            DiyMap dm = DiyTests.Diy();
            GameData.gamedata.gamevictory.shibai = 1000;
            // the offered formation is the one its seed makes: a small one with 寒霜 (寒冰攻击) and 剧毒 (毒)
            dm.jl3x1_int[0] = Enumerable.Range(1, 100000).First(k =>
            {
                ZhenFa z = new ZhenFa(k);
                return z.ZF_b.Count <= 3 && z.Jn.Any(j => j.name == "寒霜") && z.Jn.Any(j => j.name == "剧毒");
            });
            DiyTests.Buzhen(dm, 0);
            Assert.Single(dm.list_Zhenfa_sy);
            Run.Do("call BUTTON_nextbo.button_start");
            // 寒冰攻击I: 25% slower for 4 seconds; 毒I: 5 a second for 5 seconds
            Assert.True(Until(() => CHI.Get_CHI.CHI_MapGuaidata.Values.Any(g => g.jiansu_bl == 0.25f && g.Du.du_sh >= 5)));
            Assert.Equal("", Run.Errors.ToString());
        }
    }
}
