using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The towers' jobs in the grid battle (scene 2), run through the host's commands.</summary>
    public class TowerTests
    {
        static GameData Battle()
        {
            Run.Start();
            PlayerPrefs.SetInt("siyin_s_2", 1);
            Run.Do("frames 12", "call landing.button_go_game", "frames 3");
            TD_static.static_gk = Scenes.Levels();
            TD_static.IS_load = false;
            TD_static.nandu = 0;
            Run.Do("scene " + Scenes.GridMap, "frames 60");
            return GameData.gamedata;
        }

        /// <summary>World (x, z) of grid tile (row, column), as Map_guanli lays them.</summary>
        static string Tap(int row, int col) { return "tap " + (col * 30 - 240) + " " + (row * 30 - 240); }

        /// <summary>Builds a base of one (塔基1) on the tile, then tower i on it, as the player taps and presses.</summary>
        static TaData Build(int row, int col, int i)
        {
            Run.Do(Tap(row, col), "call Map_guanli.Map_button 2", "frames 2", Tap(row, col),
                "call UI_JIANZAO.xuanze " + i, "call UI_JIANZAO.jianzao", "frames 2");
            return CHI.Get_CHI.CHI_Tadata.Values.Last();
        }

        /// <summary>Opens the upgrade panel on the tower by tapping it.</summary>
        static UI_SHENGJI Open(int row, int col)
        {
            Run.Do(Tap(row, col));
            return Run.Get<UI_SHENGJI>();
        }

        [Fact]
        public void TowerBuiltOnBaseKillsMonsterThatWalksIntoRange()
        {
            GameData gd = Battle();
            // beside the road the monsters take (row 8, west to east)
            TaData ta = Build(7, 4, 0);
            Assert.Equal("步枪塔", ta.ta_name);
            Assert.Equal(20, ta.DANCANG);
            Run.Do("call BUTTON_nextbo.button_start", "frames 1500");

            Assert.True(ta.Shadi > 0);
            Assert.True(gd.dieGuai >= ta.Shadi);
            Assert.True(ta.DANCANG < 20 || ta.exp > 0 || ta.dengji > 0);
            Assert.True(ta.exp > 0 || ta.dengji > 0);
        }
    }
}
