using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The grid battle's jobs (scene 2), run through the host's commands.</summary>
    public class BattleTests
    {
        /// <summary>Into the menu as the player would, then the battle as the menu starts it.</summary>
        static readonly System.IO.StringWriter errors = new System.IO.StringWriter();

        static GameData Battle(int nandu = 1)
        {
            errors.GetStringBuilder().Clear();
            System.Console.SetError(errors);
            Run.Start();
            PlayerPrefs.SetInt("siyin_s_2", 1);
            Run.Do("frames 12", "call landing.button_go_game", "frames 3");
            TD_static.static_gk = Scenes.Levels();
            TD_static.IS_load = false;
            TD_static.nandu = nandu;
            Run.Do("scene " + Scenes.GridMap, "frames 60");
            return GameData.gamedata;
        }

        [Fact]
        public void BattleStartsWithCopperCapMissionsPopulationAndGrid()
        {
            GameData gd = Battle(2);
            Assert.Equal(150 + 100, gd.money);
            Assert.Equal(20, gd.gamevictory.shibai);
            Assert.Equal(1.5f, gd.gamechuguai.nandu_xishu);
            Assert.Equal(5, gd.ta_renkou_max);
            Map_guanli mg = gd.MapGuanli;
            Assert.Equal(MapMod.边缘, mg.Map_chi[0, 3].mod);
            Assert.Equal(MapMod.路面, mg.Map_chi[3, 3].mod);
            Assert.Equal(mg.chuguaikou[0].lubiao.transform, gd.gamechuguai.chuguaikou.chuguaidian[0]);
            Assert.Equal(new[] { mg.jianchadian[0].lubiao.transform }, mg.chuguaikou[0].lubiao.next_lubiao);
            string shown = Run.Do("show");
            Assert.Contains("money: 250", shown);
            Assert.Contains("nandu: 困难", shown);
            Assert.Contains("renwu1: 完成第15波怪物", shown);
            Assert.Equal("", errors.ToString());
        }
    }
}
