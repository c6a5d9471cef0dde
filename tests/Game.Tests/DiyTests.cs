using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The DIY map's jobs (scene 3), run through the host's commands.</summary>
    public class DiyTests
    {
        static readonly System.IO.StringWriter errors = new System.IO.StringWriter();

        /// <summary>Into the menu as the player would, then the DIY battle as the menu starts it.</summary>
        static DiyMap Diy(bool load = false)
        {
            errors.GetStringBuilder().Clear();
            System.Console.SetError(errors);
            if (!load)
            {
                Run.Start();
                PlayerPrefs.SetInt("siyin_s_2", 1);
                Run.Do("frames 12", "call landing.button_go_game", "frames 3");
            }
            TD_static.static_gk = Scenes.Levels();
            TD_static.IS_load = load;
            TD_static.nandu = 1;
            Run.Do("scene " + Scenes.DiyMapId, "frames 60");
            return DiyMap.diymap;
        }

        /// <summary>Taps the cell (x, y): its centre in world units.</summary>
        static string Tap(int x, int y) { return "tap " + x * 10 + " " + y * 10; }

        [Fact]
        public void StartGivesStockFirstOfferAndPresetRoute()
        {
            DiyMap dm = Diy();
            Assert.Equal(new[] { 5, 5, 5 }, new[] { dm.Taji, dm.zhangaiwu, dm.Zhenfa_dian });
            Assert.True(dm.ui_jl3x1.gameObject.activeSelf);
            Assert.Equal(new[] { JL_3x1.阵法, JL_3x1.阵法, JL_3x1.阵法 }, dm.jl3x1);
            string shown = Run.Do("show DiyMap_xuanzejl");
            Assert.Equal(3, shown.Split('\n').Count(l => l.StartsWith("bt: 【") && l.EndsWith("阵】")));
            Assert.Contains("UI_Ta_text: 5", Run.Do("show DiyMap"));
            // spawn, waypoint, goal: the route the monsters run, the goal leading back to the spawn
            Assert.Equal(new[] { new Vector2Int(0, 5), new Vector2Int(8, 8), new Vector2Int(15, 5) }, dm.lubiao.Select(c => c.ZuoBiao));
            Assert.Equal(dm.chuguaikou[0].transform, GameData.gamedata.gamechuguai.chuguaikou.chuguaidian[0]);
            Assert.Equal(new[] { dm.lubiao[1].transform }, dm.lubiao[0].lubiao.next_lubiao);
            Assert.Equal(new[] { dm.lubiao[0].transform }, dm.lubiao[2].lubiao.next_lubiao);
            Assert.Equal(new Vector2Int(15, 5), dm.lubiao[2].lubiao.DiyMap_Lubiao);
            Assert.Equal(9, dm.zhangai.Count);
            Assert.Equal("", errors.ToString());
        }

        [Fact]
        public void SelectingACellThatCutsTheRouteIsRefused()
        {
            DiyMap dm = Diy();
            Run.Do(Tap(5, 5));
            Assert.Equal(new Color(0.5f, 1, 0.5f, 1), dm.Jd_tu.color);
            Assert.True(dm.UI_Ta.interactable && dm.UI_ZAW.interactable);
            Assert.Contains("UI_Zuobiao_text: (5, 5)", Run.Do("show DiyMap"));
            // (11,0) is the one gap in the wall between the waypoint and the goal
            Run.Do(Tap(11, 0));
            Assert.Equal(Color.red, dm.Jd_tu.color);
            Run.Do("call DiyMap.button_jz 1021");
            Assert.False(dm.DiyMap_Start.ContainsKey(new Vector2Int(11, 0)));
            Assert.Equal(5, dm.zhangaiwu);
        }

        [Fact]
        public void BuildTowerBaseAndObstacleThenDemolish()
        {
            DiyMap dm = Diy();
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
            Assert.Equal(new[] { 5, 5 }, new[] { dm.Taji, dm.zhangaiwu });
        }

        [Fact]
        public void RewardsAsTheWavesGoOnAndTheBossReward()
        {
            DiyMap dm = Diy();
            Run.Do("call DiyMap_xuanzejl.button_ljl 1");
            Assert.Single(dm.list_Zhenfa);
            Assert.False(dm.ui_jl3x1.gameObject.activeSelf);
            Assert.Contains("Ui_ZhenfaShu: 1", Run.Do("show DiyMap"));
            Run.Do("call DiyMap.JK_Jiangli_3x1 4", "frames 1");
            Assert.Equal(JL_3x1.阵法, dm.jl3x1[0]);
            Assert.Equal(3, dm.jl3x1.Distinct().Count());
            System.Console.WriteLine(string.Join(",", dm.jl3x1) + " " + string.Join(",", dm.jl3x1_int));
            Run.Do("call DiyMap.JK_Jiangli_Sboss");
            Assert.Equal(new[] { 6, 6 }, new[] { dm.Taji, dm.zhangaiwu });
        }

        [Fact]
        public void DiyStateIsSavedAndResumed()
        {
            DiyMap dm = Diy();
            Run.Do("call DiyMap_xuanzejl.button_ljl 0", Tap(5, 5), "call DiyMap.button_jz 1001", Tap(6, 5), "call DiyMap.button_jz 1021");
            int seed = dm.list_Zhenfa[0].Sc_sjzz;
            GameData.gamedata.now_save = true;
            Run.Do("frames 1");
            dm = Diy(load: true);
            Assert.Equal(new[] { 4, 4, 5 }, new[] { dm.Taji, dm.zhangaiwu, dm.Zhenfa_dian });
            Assert.Equal(DiyMap_enum_ModDiKuai.基_塔基, dm.DiyMap_Start[new Vector2Int(5, 5)].now_ceng);
            Assert.Equal(DiyMap_enum_ModDiKuai.基_障碍_互, dm.DiyMap_Start[new Vector2Int(6, 5)].now_ceng);
            Assert.Equal(seed, dm.list_Zhenfa.Single().Sc_sjzz);
            Assert.Equal("", errors.ToString());
        }
    }
}
