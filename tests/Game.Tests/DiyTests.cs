/*
 * xUnit tests that play the DIY map through the host's text commands: Run.Do runs steps such as
 * "frames n", "call Type.method args", "tap x y", "show Name" and "scene n", and returns what
 * "show" prints. Every test calls Diy() first, which starts the host again, goes through the menu
 * with both battle seeds fixed, and starts the DIY battle. It then reads the static DiyMap.diymap,
 * GameData.gamedata and CHI.Get_CHI objects between commands. The tests check the starting stocks
 * and route, building on cells, formations, rewards, and saving and loading. Several end by
 * checking that Run.Errors stayed empty.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The DIY map's jobs (scene 3), run through the host's commands.</summary>
    public class DiyTests
    {
        /// <summary>Into the menu as the player would, then the DIY battle as the menu starts it.</summary>
        internal static DiyMap Diy()
        {
            Run.Start();
            PlayerPrefs.SetInt("siyin_s_2", 1);
            Run.Do("frames 12", "call landing.button_go_game", "frames 3");
            TD_static.zz1 = 6; // the battle's seeds (GameStart draws them): the same offers every run
            TD_static.zz2 = 5;
            // The 160 frames pass before DiyMap.diymap is read, so the caller gets the map as the
            // battle has set it up and not one still being built.
            Run.Do("call GameLoad.New_Game " + Scenes.DiyMapId + " 1", "frames 160");
            return DiyMap.diymap;
        }

        /// <summary>Taps the cell (x, y): its centre in world units.</summary>
        internal static string Tap(int x, int y) { return "tap " + x * 10 + " " + y * 10; }

        [Fact]
        public void StartGivesStockFirstOfferAndPresetRoute()
        {
            DiyMap dm = Diy();
            // All three stocks start at 5: tower bases, obstacles and formation points.
            Assert.Equal(new[] { 5, 5, 5 }, new[] { dm.Taji, dm.zhangaiwu, dm.Zhenfa_dian });
            Assert.True(dm.ui_jl3x1.gameObject.activeSelf);
            Assert.Equal(new[] { JL_3x1.阵法, JL_3x1.阵法, JL_3x1.阵法 }, dm.jl3x1);
            string shown = Run.Do("show DiyMap_xuanzejl");
            // The offer panel's lines are counted: 3 buttons whose text starts "bt: 【" and ends
            // "阵】", one for each formation offer.
            Assert.Equal(3, shown.Split('\n').Count(l => l.StartsWith("bt: 【") && l.EndsWith("阵】")));
            Assert.Contains("UI_Ta_text: 5", Run.Do("show DiyMap"));
            // spawn, waypoint, goal: the route the monsters run, the goal leading back to the spawn
            Assert.Equal(new[] { new Vector2Int(0, 5), new Vector2Int(8, 8), new Vector2Int(15, 5) }, dm.lubiao.Select(c => c.ZuoBiao));
            // The spawn cell's object is the same transform as the game's first spawn point, so
            // monsters come out of the DIY spawn.
            Assert.Equal(dm.chuguaikou[0].transform, GameData.gamedata.gamechuguai.chuguaikou.chuguaidian[0]);
            Assert.Equal(new[] { dm.lubiao[1].transform }, dm.lubiao[0].lubiao.next_lubiao);
            Assert.Equal(new[] { dm.lubiao[0].transform }, dm.lubiao[2].lubiao.next_lubiao);
            Assert.Equal(new Vector2Int(15, 5), dm.lubiao[2].lubiao.DiyMap_Lubiao);
            // Nine obstacles come with the preset map, before the player builds anything.
            Assert.Equal(9, dm.zhangai.Count);
            // the first wave's monsters leave the spawn for the waypoint, then the goal
            Run.Do("call BUTTON_nextbo.button_start", "frames 10");
            // The first monster in the CHI map pool is taken. now_go is the point it is heading
            // for, first the waypoint and, 400 frames later, the goal.
            Guai_GO g = CHI.Get_CHI.CHI_MapGuaidata.Values.First().guaigo;
            Assert.Equal(dm.lubiao[1].transform.position, g.now_go);
            Run.Do("frames 400");
            Assert.Equal(dm.lubiao[2].transform.position, g.now_go);
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void SelectingACellThatCutsTheRouteIsRefused()
        {
            DiyMap dm = Diy();
            // Tap(5, 5) sends "tap 50 50": 10 world units per cell, so this is the centre of cell
            // (5, 5).
            Run.Do(Tap(5, 5));
            // The light green tint marks a cell where building is allowed, and both build buttons
            // are enabled. The red tint further down marks a refused cell.
            Assert.Equal(new Color(0.5f, 1, 0.5f, 1), dm.Jd_tu.color);
            Assert.True(dm.UI_Ta.interactable && dm.UI_ZAW.interactable);
            Assert.Contains("UI_Zuobiao_text: (5, 5)", Run.Do("show DiyMap"));
            // (11,0) is the one gap in the wall between the waypoint and the goal
            Run.Do(Tap(11, 0));
            Assert.Equal(Color.red, dm.Jd_tu.color);
            // 1021 is the obstacle build, as the next test shows. Refused here, it neither adds
            // the cell to DiyMap_Start nor spends one of the 5 obstacles.
            Run.Do("call DiyMap.button_jz 1021");
            Assert.False(dm.DiyMap_Start.ContainsKey(new Vector2Int(11, 0)));
            Assert.Equal(5, dm.zhangaiwu);
        }

        [Fact]
        public void BuildTowerBaseAndObstacleThenDemolish()
        {
            DiyMap dm = Diy();
            // 1001 lays a tower base at (5, 5) and 1021 an obstacle at (6, 5). Each build spends
            // one from its stock of 5, which is why 4 is shown for both.
            Run.Do(Tap(5, 5), "call DiyMap.button_jz 1001", Tap(6, 5), "call DiyMap.button_jz 1021");
            DiyMap_DiKuai taji = dm.DiyMap_Start[new Vector2Int(5, 5)], zaw = dm.DiyMap_Start[new Vector2Int(6, 5)];
            Assert.True(taji.ta_diji.gameObject.activeInHierarchy);
            Assert.Same(taji, dm.DiyMap_Taji[taji.ZuoBiao]);
            Assert.True(zaw.zhangai_obj.activeInHierarchy);
            Assert.True(dm.zhangai.ContainsKey(taji.ZuoBiao) && dm.zhangai.ContainsKey(zaw.ZuoBiao));
            string shown = Run.Do("show DiyMap");
            Assert.Contains("UI_Ta_text: 4", shown);
            Assert.Contains("UI_ZAW_text: 4", shown);
            // the tap lands on the tower base (layer 8, tag DIJI): the build panel opens and the cell stays selected
            Run.Do(Tap(5, 5), "call DiyMap.button_cai");
            Assert.False(taji.ta_diji.gameObject.activeSelf);
            Assert.False(dm.DiyMap_Taji.ContainsKey(taji.ZuoBiao) || dm.zhangai.ContainsKey(taji.ZuoBiao));
            Run.Do(Tap(6, 5), "call DiyMap.button_cai");
            Assert.False(zaw.zhangai_obj.activeSelf);
            // Pulling both down gives their stock back, from 4 to 5 each.
            Assert.Equal(new[] { 5, 5 }, new[] { dm.Taji, dm.zhangaiwu });
        }

        [Fact]
        public void FormationIsPlacedMatchedByItsTowersAndConfiguredPerCell()
        {
            DiyMap dm = Diy();
            GameData gd = GameData.gamedata;
            // an offered formation with a skill that raises a stat, the fewest cells first; the boss reward makes 6 tower bases
            string[] stat = { "锋锐", "疾风", "鹰眼", "慧心", "满仓" };
            // Each offer becomes (index, 0 if one of its skills is named in stat else 1, cell
            // count), and the first after sorting by flag and then count is taken. Example:
            // (0,1,4), (1,1,3), (2,0,5) gives k = 2.
            int k = Enumerable.Range(0, 3).Select(i => new ZhenFa(dm.jl3x1_int[i]))
                .Select((z, i) => (i, z.Jn.Any(j => stat.Contains(j.name)) ? 0 : 1, z.ZF_b.Count)).OrderBy(o => o.Item2).ThenBy(o => o.Count).First().i;
            // The boss reward raises the tower bases from 5 to 6. This is the 6 that the count
            // check below subtracts from.
            Run.Do("call DiyMap_xuanzejl.button_ljl " + k, "call DiyMap.JK_Jiangli_Sboss");
            ZhenFa zf = dm.list_Zhenfa.Single();
            // onClick is invoked directly, without the Button's click path or its interactable
            // check.
            dm.UI_button_zfb.onClick.Invoke();
            Assert.Contains("ZFB_bt: 阵 法 图(1)", Run.Do("show"));
            Assert.Contains("zf_name: " + zf.zf_name, Run.Do("show Ui_ZhenFaZs"));
            Assert.Contains("text_buzhen: 布阵", Run.Do("show Ui_ZhenFaZs"));

            // preview at the selected cell, moved one cell right by a tap 3 cells right of its anchor, placed by a double tap
            Run.Do(Tap(4, 3), "call Ui_ZhenFaZs.button_buzhen", "frames 15");
            Assert.False(dm.ZFB.activeSelf);
            Assert.Equal(new Vector2Int(4, 3), dm.ui_zhenfa.JD);
            // The preview's anchor is at (4, 3). A tap 3 cells to its right moves JD only one
            // cell, to (5, 3).
            Run.Do(Tap(7, 3));
            Vector2Int zx = new Vector2Int(5, 3);
            Assert.Equal(zx, dm.ui_zhenfa.JD);
            Run.Do(Tap(5, 3), Tap(5, 3));
            // Each cell of the formation is the anchor plus that cell's offset, and each is now a
            // tower base. Each uses up one of the 6 bases.
            foreach (var c in zf.ZF_b) Assert.Equal(DiyMap_enum_ModDiKuai.基_塔基, dm.DiyMap_Start[zx + c.Key].now_ceng);
            Assert.Equal(6 - zf.ZF_b.Count, dm.Taji);

            // towers of the listed classes on every cell: the formation matches and grants its skills
            gd.money = 10000;
            gd.ta_renkou_max = 50;
            foreach (var c in zf.ZF_b)
            {
                Vector2Int zb = zx + c.Key;
                // The class index is doubled after subtracting 1. A cell listed as class 1 picks
                // entry 0, class 2 picks 2, and class 3 picks 4.
                Run.Do(Tap(zb.x, zb.y), "call UI_JIANZAO.xuanze " + 2 * ((int)c.Value - 1), "call UI_JIANZAO.jianzao");
            }
            // Once every cell has its tower, exactly one active match exists. It refers to this
            // formation and has its anchor at (5, 3).
            ZhenFa_Pp pp = dm.list_Zhenfa_sy.Single();
            Assert.Same(zf, pp.zhenfa);
            Assert.Equal(zx, pp.Zx.ZuoBiao);
            foreach (DiyMap_DiKuai cell in pp.tapf)
            {
                Assert.Same(pp, cell.now_zfpp);
                // Each tower of the match carries the formation's skills at level 1, in the
                // formation's order.
                Assert.Equal(zf.Jn.Select(j => j.get_jn(1)), cell.ta_diji.tadata.sueiji.Select(j => j.get_jineng));
            }
            dm.UI_button_zfb.onClick.Invoke();
            Assert.Contains("text_buzhen: 已布阵", Run.Do("show Ui_ZhenFaZs"));

            // the anchor's tower: its formation panel stops, upgrades and rerolls the formation
            Run.Do(Tap(5, 3));
            Assert.True(dm.UI_Zhen.interactable);
            Run.Do("call DiyMap.Button_Ui_Zhenfa");
            Assert.Contains("ButtonText_Sy: 停用", Run.Do("show Ui_Zhenfapz"));
            // Button_Sy stops the formation: the match list empties and every tower loses its
            // formation skills.
            Run.Do("call Ui_Zhenfapz.Button_Sy");
            Assert.Empty(dm.list_Zhenfa_sy);
            Assert.All(pp.tapf, c => Assert.Empty(c.ta_diji.tadata.sueiji));
            // the towers' skill bonuses are already those without the formation's skills
            TaData ta = pp.Zx.ta_diji.tadata;
            string stopped = ta.jn_gongji + " " + ta.jn_sudu + " " + ta.jn_fanwei + " " + ta.jn_jineng + " " + ta.jn_dancang;
            // NEW recomputes the tower's values from scratch. Equal strings before and after show
            // that stopping had already removed the skill bonuses.
            ta.NEW();
            Assert.Equal(stopped, ta.jn_gongji + " " + ta.jn_sudu + " " + ta.jn_fanwei + " " + ta.jn_jineng + " " + ta.jn_dancang);
            Assert.Contains("ButtonText_Sy: 使用", Run.Do("show Ui_Zhenfapz"));
            // The upgrade raises Dengji to 1. Formation points have dropped from the starting 5 to
            // 3 by this line.
            Run.Do("call Ui_Zhenfapz.Button_Sjxx");
            Assert.Equal(1, zf.Dengji);
            Assert.Equal(3, dm.Zhenfa_dian);
            // The reroll adds one entry to Zzjn_jszz and costs one point, from 3 to 2. The DiyMap
            // panel shows the 2 as well.
            Run.Do("call Ui_Zhenfapz.Button_czjn");
            Assert.Single(zf.Zzjn_jszz);
            Assert.Equal(2, dm.Zhenfa_dian);
            Assert.Contains("UI_Zhen_text: 2", Run.Do("show DiyMap"));
            // the upgrade applied it again; selling one of its towers ends it on the others
            Assert.Same(pp, dm.list_Zhenfa_sy.Single());
            Vector2Int other = pp.tapf.First(c => c != pp.Zx).ZuoBiao;
            // Selling the tower on a cell other than the anchor ends the match. That cell loses
            // its tower data, and the remaining towers lose the formation skills.
            Run.Do(Tap(other.x, other.y), "call UI_SHENGJI.button_maichu");
            Assert.Empty(dm.list_Zhenfa_sy);
            Assert.Null(dm.DiyMap_Start[other].ta_diji.tadata);
            Assert.All(pp.tapf.Where(c => c.ta_diji.tadata != null), c => Assert.Empty(c.ta_diji.tadata.sueiji));
        }

        [Fact]
        public void RewardsAsTheWavesGoOnAndTheBossReward()
        {
            DiyMap dm = Diy();
            GameData gd = GameData.gamedata;
            // Every first offer is a formation, so taking index 1 adds one formation and closes
            // the offer panel.
            Run.Do("call DiyMap_xuanzejl.button_ljl 1");
            Assert.Single(dm.list_Zhenfa);
            Assert.False(dm.ui_jl3x1.gameObject.activeSelf);
            Assert.Contains("Ui_ZhenfaShu: 1", Run.Do("show DiyMap"));
            // the next wave offers again: a formation and two other kinds
            Run.Do("call BUTTON_nextbo.button_start", "frames 3");
            Assert.Equal(1, dm.jl3x1_bo);
            Assert.True(dm.ui_jl3x1.gameObject.activeSelf);
            Assert.Equal(JL_3x1.阵法, dm.jl3x1[0]);
            Assert.Equal(3, dm.jl3x1.Distinct().Count());
            System.Func<JL_3x1, long> stock = jl => jl switch
            {
                JL_3x1.障碍 => dm.zhangaiwu,
                JL_3x1.塔基 => dm.Taji,
                JL_3x1.阵法点 => dm.Zhenfa_dian,
                JL_3x1.铜币 => gd.money,
                JL_3x1.单位 => gd.ta_renkou_max,
                _ => 0,
            };
            // Slot 1 is used unless it is 强化塔基, which the stock switch counts as 0. Because the
            // kinds differ, slot 2 is then not 强化塔基.
            int k = dm.jl3x1[1] == JL_3x1.强化塔基 ? 2 : 1;
            JL_3x1 kind = dm.jl3x1[k];
            long before = stock(kind), n = dm.jl3x1_int[k];
            Run.Do("call DiyMap_xuanzejl.button_ljl " + k);
            // The stock must rise by at least the offered amount. The check allows more but never
            // less.
            Assert.True(stock(kind) >= before + n, kind + " " + before + "+" + n + " -> " + stock(kind));
            Assert.Empty(dm.jl3x1);
            // killing a boss: one more tower base and one more obstacle
            int taji = dm.Taji, zaw = dm.zhangaiwu;
            Transform dian = gd.gamechuguai.chuguaikou.chuguaidian[0];
            // The boss is made at the first spawn point and set up by new_guai_shezhi. It is then
            // dealt damage equal to its current Hp. One frame later, both stocks have risen by
            // one.
            GuaiData boss = CHI.Get_CHI.Instantiate_GuaiData(0, gd.Guai[0], dian.position, dian.rotation);
            boss.new_guai_shezhi(100, ShuXing.地, 0, 0, 15, 40, 20, "老板", Vector3.one * 2, 20, Guai_JiNeng_enum.无);
            boss.zhenshi_shanghai(boss.Hp_now, null);
            Run.Do("frames 1");
            Assert.Equal(new[] { taji + 1, zaw + 1 }, new[] { dm.Taji, dm.zhangaiwu });
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void DiyStateIsSavedAndResumedFromTheMenu()
        {
            DiyMap dm = Diy();
            // Taking offer 0 and the two formation calls are followed by a tower base at (5, 5)
            // and an obstacle at (6, 5). This leaves 4 tower bases, 4 obstacles and 4 formation
            // points.
            Run.Do("call DiyMap_xuanzejl.button_ljl 0", "call DiyMap.Zhenfa_zs_sc", "call Ui_ZhenFaZs.button_czjn",
                Tap(5, 5), "call DiyMap.button_jz 1001", Tap(6, 5), "call DiyMap.button_jz 1021");
            ZhenFa zf = dm.list_Zhenfa.Single();
            // The game is saved and the host goes back to scene 1. The save is loaded and 160
            // frames pass. DiyMap.diymap is then read again, because the loaded battle has its own
            // map.
            Run.Do("call UI_shezhi.button_save", "frames 2", "scene 1", "frames 10", "call GameLoad.load", "frames 160");
            dm = DiyMap.diymap;
            Assert.Equal(new[] { 4, 4, 4 }, new[] { dm.Taji, dm.zhangaiwu, dm.Zhenfa_dian });
            Assert.Contains("UI_Zhen_text: 4", Run.Do("show DiyMap"));
            Assert.Equal(DiyMap_enum_ModDiKuai.基_塔基, dm.DiyMap_Start[new Vector2Int(5, 5)].now_ceng);
            Assert.True(dm.DiyMap_Start[new Vector2Int(5, 5)].ta_diji.gameObject.activeInHierarchy);
            Assert.Equal(DiyMap_enum_ModDiKuai.基_障碍_互, dm.DiyMap_Start[new Vector2Int(6, 5)].now_ceng);
            ZhenFa zf2 = dm.list_Zhenfa.Single();
            // The loaded formation is a new object, so it is compared field by field: upgrade
            // data, name, skill names and cells.
            Assert.Equal(zf.Sc_sjzz, zf2.Sc_sjzz);
            Assert.Equal(zf.zf_name, zf2.zf_name);
            Assert.Equal(zf.Jn.Select(j => j.name), zf2.Jn.Select(j => j.name));
            Assert.Equal(zf.ZF_b, zf2.ZF_b);
            Assert.Equal("", Run.Errors.ToString());
        }

        /// <summary>Takes offer k and builds its towers on tower bases laid around cell (5, 3): the formation is active.</summary>
        internal static ZhenFa Buzhen(DiyMap dm, int k)
        {
            Run.Do("call DiyMap_xuanzejl.button_ljl " + k);
            ZhenFa zf = dm.list_Zhenfa.Single();
            GameData.gamedata.money = 10000;
            GameData.gamedata.ta_renkou_max = 50;
            foreach (var c in zf.ZF_b)
            {
                Vector2Int zb = new Vector2Int(5, 3) + c.Key;
                // Each cell gets a tower base (1001) and is tapped again so that the base is
                // selected. The tower class is then picked in the same way as in the placement
                // test and built.
                Run.Do(Tap(zb.x, zb.y), "call DiyMap.button_jz 1001", Tap(zb.x, zb.y), "call UI_JIANZAO.xuanze " + 2 * ((int)c.Value - 1), "call UI_JIANZAO.jianzao");
            }
            return zf;
        }

        [Fact]
        public void AnActiveFormationIsResumedOnItsTowers()
        {
            DiyMap dm = Diy();
            // The offer with the fewest cells is taken, so the fewest towers need to be built.
            int k = Enumerable.Range(0, 3).OrderBy(i => new ZhenFa(dm.jl3x1_int[i]).ZF_b.Count).First();
            ZhenFa zf = Buzhen(dm, k);
            Vector2Int zx = new Vector2Int(5, 3);
            Assert.Single(dm.list_Zhenfa_sy);
            Run.Do("call UI_shezhi.button_save", "frames 2", "scene 1", "frames 10", "call GameLoad.load", "frames 160");
            dm = DiyMap.diymap;
            ZhenFa_Pp pp = dm.list_Zhenfa_sy.Single();
            // After loading, exactly one match exists again. It has the saved formation's upgrade
            // data, the same anchor and one cell per formation cell.
            Assert.Equal(zf.Sc_sjzz, pp.zhenfa.Sc_sjzz);
            Assert.Equal(zx, pp.Zx.ZuoBiao);
            Assert.Equal(zf.ZF_b.Count, pp.tapf.Count);
            foreach (DiyMap_DiKuai cell in pp.tapf)
            {
                Assert.Same(pp, cell.now_zfpp);
                Assert.Equal(zf.Jn.Select(j => j.get_jn(1)), cell.ta_diji.tadata.sueiji.Select(j => j.get_jineng));
            }
            Assert.Equal("", Run.Errors.ToString());
        }
    }
}
