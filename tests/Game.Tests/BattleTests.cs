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

        /// <summary>The world point (X Z) of grid tile (x, y): grid x runs along world Z, grid y along world X.</summary>
        static string At(int x, int y) { return (y * 30 - 240) + " " + (x * 30 - 240); }

        [Fact]
        public void TapSelectsSignpostTileAndTowerBaseAndEmptyGroundClosesAll()
        {
            GameData gd = Battle();
            Map_guanli mg = gd.MapGuanli;
            GameCtrl ctrl = gd.gamectrl;
            Run.Do("tap " + At(8, 16));
            Assert.True(ctrl.TISHIKUANG.gameObject.activeSelf);
            Assert.Equal("终点", ctrl.TISHIKUANG.biaoti.text);

            Run.Do("tap " + At(3, 3));
            Assert.False(ctrl.TISHIKUANG.gameObject.activeSelf);
            Assert.True(mg.UI.gameObject.activeSelf);
            Assert.Same(mg.Map_chi[3, 3], mg.JiaoDian);
            Assert.Contains("Biaoti: 路面", Run.Do("show UI_MapMod"));

            Run.Do("call Map_guanli.Map_button 2", "tap " + At(3, 3));
            Assert.False(mg.UI.gameObject.activeSelf);
            Assert.True(ctrl.UI_JIANZAO.gameObject.activeSelf);
            Assert.Same(mg.Map_chi[3, 3].jianzhu.get_diji[0].gameObject, ctrl.UI_JIANZAO.diji);

            Run.Do("tap 1000 1000");
            Assert.False(ctrl.UI_JIANZAO.gameObject.activeSelf);
            Assert.Null(ctrl.UI_JIANZAO.diji);
            Assert.Equal("", errors.ToString());
        }

        [Fact]
        public void TouchPansAndPinchZoomsTheCameraWithinItsBounds()
        {
            GameData gd = Battle();
            Transform cam = gd.gamectrl.game_camera.transform;
            Run.Do("touch 0 0 10 -20");
            Assert.Equal(new Vector3(-4, 300, 8), cam.position);
            Run.Do("touch 100 0 -5 0 130 0 5 0", "touch 95 0 -5 0 135 0 5 0");
            Assert.Equal(290, cam.position.y);
            Run.Do("touch 90 0 5 0 140 0 -5 0");
            Assert.Equal(295, cam.position.y);
            Run.Do("touch 0 0 -1000 1000", "frames 1");
            Assert.Equal(new Vector3(240, 295, -240), cam.position);
        }

        [Fact]
        public void GridBuildingPaysStockAndPriceRefusesAndMarksChokePoints()
        {
            GameData gd = Battle();
            Map_guanli mg = gd.MapGuanli;
            Assert.Equal(new[] { new Vector2Int(8, 16), new Vector2Int(8, 15), new Vector2Int(8, 1) }, mg.fengdian);
            Assert.True(mg.Map_chi[8, 1].Spr.gameObject.activeSelf);

            // 风路上不能建造
            Run.Do("tap " + At(8, 1), "call Map_guanli.Map_button 1");
            Assert.Equal(MapMod.路面, mg.Map_chi[8, 1].mod);
            Assert.Contains("Miaoshu: 风路:堵住就断路,不能建造.", Run.Do("tap " + At(8, 1), "show UI_MapMod"));

            // 两个路障: 第一个免费, 第二个50; 出口旁边变成新的风路
            Run.Do("tap " + At(7, 1), "call Map_guanli.Map_button 1", "tap " + At(9, 1));
            Assert.Contains("money: 50", Run.Do("show UI_MapMod"));
            Run.Do("call Map_guanli.Map_button 1");
            Assert.Equal(MapMod.路障, mg.Map_chi[9, 1].mod);
            Assert.Equal(2, mg.Luzhang_now);
            Assert.Equal(250, gd.money);
            Assert.Contains(new Vector2Int(8, 2), mg.fengdian);
            Assert.Equal(new Color(1, 0, 0, 0.2f), mg.Map_chi[8, 2].Spr.color);

            // 塔基1: 0, 200, 然后铜币不够; 塔基6: 存量1
            Run.Do("tap " + At(3, 3), "call Map_guanli.Map_button 2", "tap " + At(3, 5), "call Map_guanli.Map_button 2");
            Assert.Equal(50, gd.money);
            Run.Do("tap " + At(3, 7), "call Map_guanli.Map_button 2");
            Assert.Equal(MapMod.路面, mg.Map_chi[3, 7].mod);
            Run.Do("call Map_guanli.Map_button 5", "tap " + At(3, 9), "call Map_guanli.Map_button 5");
            string shown = Run.Do("show");
            Assert.Contains(": 铜币不够.", shown);
            Assert.Contains(": (塔基6)存量不够.", shown);
            Assert.Equal(MapMod.塔基6, mg.Map_chi[3, 7].mod);
            Assert.Equal(6, mg.Map_chi[3, 7].jianzhu.get_diji.Length);
            Assert.Equal(MapMod.路面, mg.Map_chi[3, 9].mod);

            // 拆除: 存量放回, 风路重算
            Run.Do("tap " + At(9, 1), "call Map_guanli.Map_button 0");
            Assert.Equal(MapMod.路面, mg.Map_chi[9, 1].mod);
            Assert.Equal(1, mg.Luzhang_now);
            Assert.DoesNotContain(new Vector2Int(8, 2), mg.fengdian);
            Assert.False(mg.Map_chi[8, 2].Spr.gameObject.activeSelf);
            Assert.Equal("", errors.ToString());
        }
    }
}
