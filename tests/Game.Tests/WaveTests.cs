using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Waves and monsters in the grid battle (scene 2), run through the host's commands.</summary>
    public class WaveTests
    {
        /// <summary>
        /// ToArray copies the registry's values, so monsters that spawn or die in later frames
        /// don't change an array that is already being asserted on.
        /// </summary>
        static GuaiData[] Guai() { return CHI.Get_CHI.CHI_MapGuaidata.Values.ToArray(); }

        /// <summary>A monster made as the game makes one (the split skill's way), at the spawn point.</summary>
        static GuaiData Make(GameData gd, int hp, ShuXing sx, int jia, Guai_JiNeng_enum jn, string chenghao = "")
        {
            // The first spawn point of the first spawn gate; monsters made here walk the same
            // route as those in a wave.
            Transform dian = gd.gamechuguai.chuguaikou.chuguaidian[0];
            GuaiData g = CHI.Get_CHI.Instantiate_GuaiData(0, gd.Guai[0], dian.position, dian.rotation);
            // jia is passed twice. The damage test shows both armour and magic resist end up at
            // 100. The 15 becomes the NavMeshAgent speed (7.5 after a half slow), and the 7 is the
            // copper paid on death.
            g.new_guai_shezhi(hp, sx, jia, jia, 15, 7, 1, chenghao, Vector3.one, 1, jn);
            // Without a first target the monster would stand at the spawn point instead of walking
            // the route.
            g.guaigo.go_nextlubiao(dian.position);
            return g;
        }

        [Fact]
        public void NextWaveSpawnsTheSubWaveThenCountsDownAndCompletesTheWaveTask()
        {
            GameData gd = Run.GridBattle(0);
            Run.Do("call BUTTON_nextbo.button_start", "frames 3");
            Assert.Equal(1, gd.gamechuguai.now_bo);
            Assert.Contains("bo: 1波", Run.Do("show UI_Top"));
            Run.Do("frames 600");
            Assert.Equal(10, gd.nowGuai);
            Assert.False(gd.gamechuguai.chuguai_ing);
            Assert.Contains("time: 00:1", Run.Do("show UI_Top"));
            // 1 / 5 is integer division and gives 0, so every first-wave monster has (10 + 2) *
            // 0.75 = 9 maximum health.
            Assert.All(Guai(), g => Assert.Equal((int)((10 + 2 + 1 / 5) * 0.75f), g.Hp_max));
            // 提前出怪: the button calls the next wave now; wave 5 (task 1 of the easy table) ends with an elite
            gd.gamechuguai.now_bo = 4;
            Run.Do("call BUTTON_nextbo.button_start", "frames 3");
            Assert.Equal(5, gd.gamechuguai.now_bo);
            Assert.Equal(1, gd.gamechuguai.nowjingying);
            Run.Do("frames 700");
            // Single fails if the wave spawned no elite or more than one.
            GuaiData elite = Guai().Single(g => g.chenghao == "多强精英");
            Assert.Equal(gd.gamechuguai.gjn, elite.guai_jineng.get_guai_jineng);
            Assert.True(gd.gamevictory.renwu[0].IS_wancheng);
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void MultiMonsterModeSpawnsSeveralATickAndReachingTheCapEndsTheGame()
        {
            GameData gd = Run.GridBattle(2);
            TD_static.Static_duoguai = true;
            TD_static.static_duoguai_nd = 2;
            Run.Do("call BUTTON_nextbo.button_start", "frames 3");
            // At difficulty 2 with static_duoguai_nd 2, three monsters are out after the first
            // three frames.
            Assert.Equal(3, gd.nowGuai);
            Run.Do("frames 400");
            Assert.Equal(21, gd.nowGuai);
            Assert.True(gd.Game_stop);
            // Twenty-one monsters passes the cap of 20, so the game stops and gives this failure
            // reason.
            Assert.Contains("失败原因：地场上怪物超过20只", Run.Do("show Game_Victory"));
            Run.Do("frames 200");
            // The count stays at 21, so a stopped game spawns nothing more.
            Assert.Equal(21, gd.nowGuai);
            // TD_static is static and Run.Start leaves these two flags alone, so they are reset
            // here for the tests that follow.
            TD_static.Static_duoguai = false;
            TD_static.static_duoguai_nd = 0;
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void BossWaveEndsWithTheBossAndKillingItInTheNextWaveCompletesTheBossTask()
        {
            GameData gd = Run.GridBattle(0);
            // The next press starts wave 10, which ends with the boss.
            gd.gamechuguai.now_bo = 9;
            Run.Do("call BUTTON_nextbo.button_start", "frames 3", "frames 600");
            GuaiData boss = Guai().Single(g => g.chenghao == "老板");
            Assert.Equal(gd.gamechuguai.gjn, boss.guai_jineng.get_guai_jineng);
            Assert.Equal(2f, boss.transform.localScale.x);
            // Pressing again starts wave 11 while the boss from wave 10 is still alive.
            Run.Do("call BUTTON_nextbo.button_start", "frames 3");
            Assert.Equal(11, gd.gamechuguai.now_bo);
            long money = gd.money;
            // True damage equal to the boss's current health kills it exactly. The frame after
            // lets the death pay out and count toward tj_boss.
            boss.zhenshi_shanghai(boss.Hp_now, null);
            Run.Do("frames 1");
            Assert.Equal(1, gd.tj_boss);
            Assert.Equal(money + boss.money, gd.money);
            Assert.True(gd.gamevictory.renwu[1].IS_wancheng);
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void MonstersWalkTheRouteStopWhenStunnedOrPausedAndCostTheCapAtTheGoal()
        {
            GameData gd = Run.GridBattle(1);
            Map_guanli mg = gd.MapGuanli;
            Run.Do("call BUTTON_nextbo.button_start", "frames 3");
            GuaiData g = Guai()[0];
            Run.Do("frames 5");
            // After five frames the monster's target is the road marker of the first checkpoint.
            Assert.Equal(mg.jianchadian[0].lubiao.transform.position, g.guaigo.now_go);
            Vector3 p = g.transform.position;
            // The stun holds the monster in place. Forty more frames later it has moved on in +x
            // or +z.
            g.guaigo.xuanyun_time = 1;
            Run.Do("frames 20");
            Assert.Equal(p, g.transform.position);
            Run.Do("frames 40");
            Assert.True(g.transform.position.z > p.z || g.transform.position.x > p.x);
            // Game_stop freezes movement as well.
            gd.Game_stop = true;
            p = g.transform.position;
            Run.Do("frames 20");
            Assert.Equal(p, g.transform.position);
            gd.Game_stop = false;
            Run.Do("frames 900");
            Assert.Equal(mg.zhongdian[0].lubiao.transform.position, g.guaigo.now_go);
            int shibai = gd.gamevictory.shibai;
            Run.Do("frames 1000");
            // A monster that reaches the goal lowers the failure allowance shibai.
            Assert.True(gd.gamevictory.shibai < shibai);
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void DamageFollowsArmourElementAndImmunityAndDeathPaysCopper()
        {
            GameData gd = Run.GridBattle(1);
            GuaiData g = Make(gd, 10000, ShuXing.水, 100, Guai_JiNeng_enum.无);
            g.SH(0, 1000, null, ShuXing.地);     // 地 beats 水: 200%, armour 100 halves it
            Assert.Equal(9000, g.Hp_now);
            // 1000 * 40% = 400, halved by magic resist 100 to 200, so health goes from 9000 to
            // 8800.
            g.SH(1, 1000, null, ShuXing.火);     // 水 beats 火: 40%, magic resist 100 halves it
            Assert.Equal(8800, g.Hp_now);
            g.zhenshi_shanghai(800, null);
            Assert.Equal(8000, g.Hp_now);
            Assert.Equal(0.8f, g.xuetiao.xuetiao.fillAmount, 3);
            // Healing 5000 on 8000 is capped at the 10000 maximum.
            g.ziliao(5000);
            Assert.Equal(10000, g.Hp_now);
            // Half speed for 2: 15 * 0.5 = 7.5. After 150 frames the agent is back at 15.
            g.jiansu(0.5f, 2);
            Assert.Equal(7.5f, g.GetComponent<UnityEngine.AI.NavMeshAgent>().speed);
            Run.Do("frames 150");
            Assert.Equal(15f, g.GetComponent<UnityEngine.AI.NavMeshAgent>().speed);
            long money = gd.money;
            int now = gd.nowGuai;
            g.mofashanghai(100000, null);
            Run.Do("frames 1");
            Assert.True(g.die);
            // Unity's bool conversion is false once the object is destroyed, while die stays set
            // on the managed object.
            Assert.False(g);
            Assert.Equal(money + 7, gd.money);
            Assert.Equal(1, gd.dieGuai);
            Assert.Equal(now - 1, gd.nowGuai);
            Assert.Empty(Guai());
            Assert.Contains("dieguai: 1只", Run.Do("show UI_Top"));
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void MonsterSkillsApplyOnSpawnEverySecondOnHitAndOnDeath()
        {
            GameData gd = Run.GridBattle(1);
            GuaiData hp = Make(gd, 1000, ShuXing.地, 10, Guai_JiNeng_enum.生命值2);
            Assert.Equal(2000, hp.Hp_max);
            // Healing over 650 frames takes 500 health up to 510.
            GuaiData ziyu = Make(gd, 1000, ShuXing.地, 10, Guai_JiNeng_enum.自愈);
            ziyu.zhenshi_shanghai(500, null);
            Run.Do("frames 650");
            Assert.Equal(510, ziyu.Hp_now);
            // on hit: a bullet of a gun tower hits 大黑洞, the tower loses 3+1 rounds
            TaData ta = new GameObject("ta").AddComponent<TaData>();
            ta.ta_fl = TA_FL.枪;
            ta.DANCANG = 10;
            GameObject zd = new GameObject("zidan");
            // Awake on an inactive object runs only when it is activated, so zidan_mx is assigned
            // before the bullet's Awake sees it.
            zd.SetActive(false);
            ZIDAN zidan = zd.AddComponent<ZIDAN>();
            zidan.zidan_mx = new GameObject("zidan_mx");
            zd.SetActive(true);
            GuaiData heidong = Make(gd, 1000, ShuXing.地, 10, Guai_JiNeng_enum.大黑洞);
            // Ten damage with lei 2 on 大黑洞 takes the tower from 10 rounds to 6 and the monster
            // from 1000 to 990 health.
            gd.JINENG.xiaoguo(new zidan_xiaoguo { shanghai = 10, lei = 2 }, ta, heidong, zidan);
            Assert.Equal(6, ta.DANCANG);
            Assert.Equal(990, heidong.Hp_now);
            int now = gd.nowGuai;
            GuaiData fenlie = Make(gd, 1000, ShuXing.地, 10, Guai_JiNeng_enum.分裂);
            fenlie.zhenshi_shanghai(1000, ta);
            Run.Do("frames 1");
            // Killing the split monster leaves five 分裂小怪 at half its 1000 maximum health. The live
            // count returns to the value it had before the split monster was made.
            Assert.Equal(5, Guai().Count(g => g.chenghao == "分裂小怪"));
            Assert.All(Guai().Where(g => g.chenghao == "分裂小怪"), g => Assert.Equal(500, g.Hp_max));
            Assert.Equal(now, gd.nowGuai);
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void TappingAMonsterOpensTheEnemyPanelWithItsBuffs()
        {
            GameData gd = Run.GridBattle(1);
            GuaiData g = Make(gd, 1000, ShuXing.火, 10, Guai_JiNeng_enum.魔免);
            Run.Do("frames 100");
            // The stun keeps the monster at p so the tap lands on it.
            g.guaigo.xuanyun_time = 5;
            Vector3 p = g.transform.position;
            // Invariant formatting writes p.x and p.z with a decimal point whatever the culture,
            // so the host can read the coordinates.
            Run.Do(System.FormattableString.Invariant($"tap {p.x} {p.z}"));
            string shown = Run.Do("show UI_Diren");
            Assert.Contains("shengming: 1000 / 1000", shown);
            Assert.Contains("hujia: 护甲:10 (火)", shown);
            Assert.Equal(2, gd.gamectrl.UI_DIREN.buff_text_zhuxi.Length);
            Run.Get<on_zhuxi_Diren_buff>().OnPointerEnter(null);
            Assert.Contains("魔免", Run.Do("show zhuxi"));
            g.zhenshi_shanghai(1000, null);
            Run.Do("frames 2");
            // Killing the monster the panel shows closes the panel within two frames.
            Assert.False(gd.gamectrl.UI_DIREN.gameObject.activeSelf);
            Assert.Equal("", Run.Errors.ToString());
        }
    }
}
