/*
 * Tests drive the grid battle (scene 2) through the host's text commands: Run.Start, then Run.Do
 * with lines such as "frames n", "call Type.method args", "tap x z", "touch …", "key …", "set …"
 * and "show [panel]", which returns the text on screen. Each test enters the menu, may edit the
 * saved profile before the battle loads, then starts the grid map and reads GameData.gamedata.
 * Assertions check fields and shown text, and each test ends by requiring Run.Errors to be empty.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The grid battle's jobs (scene 2), run through the host's commands.</summary>
    public class BattleTests
    {
        /// <summary>Into the menu as the player would; the profile may be changed before the battle.</summary>
        static void Menu(System.Action<GAMEDATASAVE> profile = null)
        {
            Run.Start();
            // This key is set before any frame runs, so the menu already sees it.
            PlayerPrefs.SetInt("siyin_s_2", 1);
            Run.Do("frames 12", "call landing.button_go_game", "frames 8");
            if (profile != null)
            {
                // The profile is edited in memory and then saved, so the battle started afterwards
                // loads the changed values.
                profile(TD_static.static_GAMEDATASAVE);
                TD_static.Save_GAMEDATASAVE();
            }
        }

        /// <summary>The level panel's start button: the grid map at that difficulty, loaded.</summary>
        static GameData Battle(int nandu = 1, System.Action<GAMEDATASAVE> profile = null)
        {
            Menu(profile);
            // The map is chosen first and then started with its difficulty; 140 frames cover the
            // load, since after 50 the first test still finds scene 1 showing the loading text.
            Run.Do("call GK_map.newmap " + Scenes.GridMap, "call GameLoad.New_Game " + Scenes.GridMap + " " + nandu, "frames 140");
            return GameData.gamedata;
        }

        /// <summary>The world point (X Z) of grid tile (x, y): grid x runs along world Z, grid y along world X.</summary>
        static string At(int x, int y) { return (y * 30 - 240) + " " + (x * 30 - 240); }

        /// <summary>
        /// For targets off the tile centres, such as a walking monster or one base of a multi-base
        /// building.
        /// </summary>
        static string At(Transform t) { return t.position.x + " " + t.position.z; }

        [Fact]
        public void NewGameFromTheMenuStartsTheBattleWithCopperCapMissionsPopulationAndGrid()
        {
            Menu(save =>
            {
                save.kejishu.Add(new KEJI_save { keji_name = "初始资金", nowji = 2 });
                save.kejishu.Add(new KEJI_save { keji_name = "初始人口", nowji = 1 });
                save.kejishu.Add(new KEJI_save { keji_name = "怪物上限", nowji = 5 });
                save.kejishu.Add(new KEJI_save { keji_name = "激励", nowji = 1 });
            });
            // Difficulty 2 here, shown later as 困难 with a monster factor of 1.5.
            Run.Do("call GK_map.newmap " + Scenes.GridMap, "call GameLoad.New_Game 2 2", "frames 50");
            // After 50 frames the load is under way: the percent shown is between 10 and 99 and
            // the active scene is still index 1.
            Assert.Matches("loading_text: 正在加载....[1-9][0-9]%", Run.Do("show"));
            Assert.Equal(1, SceneManagerIndex());
            Run.Do("frames 90");
            Assert.Equal(Scenes.GridMap, SceneManagerIndex());
            GameData gd = GameData.gamedata;
            Assert.Equal(TD_static.static_GAMEDATASAVE.ZD_S + 1, TD_static.ZD_CS);
            // Starting money, loss limit and population cap are the base values plus the research
            // bonuses added above: 150 + 100 + 100 = 350, 20 + 5 and 1 + 5.
            Assert.Equal(150 + 100 + 100, gd.money);
            Assert.Equal(20 + 5, gd.gamevictory.shibai);
            Assert.Equal(1.5f, gd.gamechuguai.nandu_xishu);
            Assert.Equal(1 + 5, gd.ta_renkou_max);
            Assert.Equal(1, gd.ta_renkou_goumai);
            Assert.True(gd.gamectrl.UI_SHENGJI.jili_button.gameObject.activeSelf);
            Assert.False(gd.gamectrl.UI_SHENGJI.guwu_button.gameObject.activeSelf);
            Map_guanli mg = gd.MapGuanli;
            // Row 0 is the grid's border, so it becomes edge tiles; (3,3) is plain road.
            Assert.Equal(MapMod.边缘, mg.Map_chi[0, 3].mod);
            Assert.Equal(MapMod.路面, mg.Map_chi[3, 3].mod);
            // The spawn tile's signpost is the spawner's first spawn point, and its only next
            // signpost is the checkpoint's.
            Assert.Equal(mg.chuguaikou[0].lubiao.transform, gd.gamechuguai.chuguaikou.chuguaidian[0]);
            Assert.Equal(new[] { mg.jianchadian[0].lubiao.transform }, mg.chuguaikou[0].lubiao.next_lubiao);
            string shown = Run.Do("show");
            Assert.Contains("money: 350", shown);
            Assert.Contains(": 初始金额 +100", shown);
            Assert.Contains("nandu: 困难", shown);
            Assert.Contains("renwu1: 完成第15波怪物", shown);
            Assert.Contains("biaoti: 技巧", shown);
            Assert.Equal("", Run.Errors.ToString());
        }

        static int SceneManagerIndex() { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex; }

        [Fact]
        public void TapSelectsSignpostTileTowerBaseTowerAndMonsterAndEmptyGroundClosesAll()
        {
            GameData gd = Battle();
            Map_guanli mg = gd.MapGuanli;
            GameCtrl ctrl = gd.gamectrl;
            // Tapping the goal tile opens the info box titled 终点; each later tap replaces the open
            // selection.
            Run.Do("tap " + At(8, 16));
            Assert.True(ctrl.TISHIKUANG.gameObject.activeSelf);
            Assert.Equal("终点", ctrl.TISHIKUANG.biaoti.text);

            Run.Do("tap " + At(3, 3));
            Assert.False(ctrl.TISHIKUANG.gameObject.activeSelf);
            Assert.True(mg.UI.gameObject.activeSelf);
            Assert.Same(mg.Map_chi[3, 3], mg.JiaoDian);
            Assert.Contains("Biaoti: 路面", Run.Do("show UI_MapMod"));

            // Map_button 2 builds a single base on the focused road tile; tapping the tile again
            // opens the build panel on that base's only DIJI.
            Run.Do("call Map_guanli.Map_button 2", "tap " + At(3, 3));
            Assert.False(mg.UI.gameObject.activeSelf);
            Assert.True(ctrl.UI_JIANZAO.gameObject.activeSelf);
            Assert.Same(mg.Map_chi[3, 3].jianzhu.get_diji[0].gameObject, ctrl.UI_JIANZAO.diji);

            // One frame passes after building, so the tower exists before the tap opens its
            // upgrade panel and its marker frame.
            Run.Do("call UI_JIANZAO.xuanze 3", "call UI_JIANZAO.jianzao", "frames 1", "tap " + At(3, 3));
            TaData ta = mg.Map_chi[3, 3].jianzhu.get_diji[0].tadata;
            Assert.True(ctrl.UI_SHENGJI.gameObject.activeSelf);
            Assert.Same(ta, ctrl.UI_SHENGJI.tadata);
            Assert.Contains(Object.FindObjectsOfType<UI_Kuang_Diren>(), k => k.tadata == ta);

            // 60 frames after the wave starts, the first pooled monster is on the map, and the tap
            // goes to its current X and Z.
            Run.Do("call BUTTON_nextbo.button_start", "frames 60");
            GuaiData guai = CHI.Get_CHI.CHI_MapGuaidata.Values.First();
            Run.Do("tap " + At(guai.transform));
            Assert.False(ctrl.UI_SHENGJI.gameObject.activeSelf);
            Assert.True(ctrl.UI_DIREN.gameObject.activeSelf);
            Assert.Same(guai, ctrl.UI_DIREN.guaidata);

            // A point far outside the ±240 grid: the tap closes every panel and hides every marker
            // frame.
            Run.Do("tap 1000 1000");
            Assert.False(ctrl.UI_DIREN.gameObject.activeSelf);
            Assert.DoesNotContain(Object.FindObjectsOfType<UI_Kuang_Diren>(), k => k.gameObject.activeInHierarchy);
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void TouchPansAndPinchZoomsTheCameraWithinItsBounds()
        {
            GameData gd = Battle();
            Transform cam = gd.gamectrl.game_camera.transform;
            // A finger at (0,0) dragging by (10,-20) moves the camera by -4 on X and +8 on Z: 0.4
            // per pixel, against the drag.
            Run.Do("touch 0 0 10 -20");
            Assert.Equal(new Vector3(-4, 300, 8), cam.position);
            // Two fingers moving apart over two steps lower the camera from 300 to 290, 5 per
            // step; fingers moving together raise it by 5.
            Run.Do("touch 100 0 -5 0 130 0 5 0", "touch 95 0 -5 0 135 0 5 0");
            Assert.Equal(290, cam.position.y);
            Run.Do("touch 90 0 5 0 140 0 -5 0");
            Assert.Equal(295, cam.position.y);
            // A huge drag is clamped to GameCtrl's bounds: X 240 and Z -240, with the height left
            // as it was.
            Run.Do("touch 0 0 -1000 1000", "frames 1");
            Assert.Equal(new Vector3(240, 295, -240), cam.position);
            // on a desktop the arrow keys move it too
            Run.Do("key LeftArrow", "key UpArrow");
            // Each arrow key moves the camera 5 × (mingandu + 0.2) along its axis: Left lowers X,
            // Up raises Z.
            Assert.Equal(new Vector3(240 - 5 * (gd.mingandu + 0.2f), 295, -240 + 5 * (gd.mingandu + 0.2f)), cam.position);
        }

        [Fact]
        public void GridBuildingPaysStockAndPriceRefusesAndMarksChokePoints()
        {
            GameData gd = Battle();
            Map_guanli mg = gd.MapGuanli;
            // At the start the choke points are the goal, the tile beside it and the tile beside
            // the spawn, and their overlays are shown.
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

            // 拆除: 只有玩家的建筑能拆; 存量放回, 风路重算
            Run.Do("tap " + At(0, 3));
            Assert.False(mg.UI.Button[0].gameObject.activeSelf);
            Run.Do("tap " + At(4, 4));
            Assert.False(mg.UI.Button[0].gameObject.activeSelf);
            Run.Do("tap " + At(9, 1));
            Assert.True(mg.UI.Button[0].gameObject.activeSelf);
            Run.Do("call Map_guanli.Map_button 0");
            Assert.Equal(MapMod.路面, mg.Map_chi[9, 1].mod);
            Assert.Equal(1, mg.Luzhang_now);
            Assert.DoesNotContain(new Vector2Int(8, 2), mg.fengdian);
            Assert.False(mg.Map_chi[8, 2].Spr.gameObject.activeSelf);
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void TowerOnABasePaysCopperUsesPopulationTakesResearchAndIsRegistered()
        {
            // Difficulty 0 with research on tower type 枪 and one chosen skill; tower 0 is that
            // type.
            GameData gd = Battle(0, save =>
            {
                save.kejishu.Add(new KEJI_save { keji_name = "枪-攻击强化", nowji = 10 });
                save.kejishu.Add(new KEJI_save { keji_name = "枪-特殊强化", nowji = 5 });
                save.xkj_xuanze.Add("枪-基础攻击");
            });
            Map_guanli mg = gd.MapGuanli;
            Run.Do("tap " + At(3, 3), "call Map_guanli.Map_button 3");
            DIJI[] diji = mg.Map_chi[3, 3].jianzhu.get_diji;
            Run.Do("tap " + At(diji[0].transform), "call UI_JIANZAO.xuanze 0");
            Assert.Contains("ta_jiage: 60铜币 1单位", Run.Do("show UI_JIANZAO"));
            Assert.Equal(Color.green, gd.gamectrl.UI_JIANZAO.ta_anniu[0].color);
            Run.Do("call UI_JIANZAO.jianzao", "frames 1");

            TaData ta = diji[0].tadata;
            Assert.Equal(0, ta.moxing);
            Assert.Same(diji[0].gameObject, ta.diji);
            Assert.False(diji[0].gameObject.activeSelf);
            Assert.Equal(diji[0].transform.position, ta.transform.position);
            Assert.Equal(350 - 60, gd.money);
            // Selling gives 30 back: half of the 60 paid.
            Assert.Equal(30, ta.maichu_money);
            Assert.Equal(1, gd.ta_renkou_now);
            Assert.Equal(13, ta.JICHU_gongJi);      // 12 × 1.1
            // The research factor applies: 20 × 1.5 = 30.
            Assert.Equal(30, ta.DNACANG_MAX);       // 20 × 1.5
            Assert.Equal(10, ta.x_gj);
            Assert.Contains(ta, CHI.Get_CHI.CHI_Tadata.Values);
            Assert.False(gd.gamectrl.UI_JIANZAO.gameObject.activeSelf);
            Assert.Contains("ta_renkou: <color=#96FF97FF>1 / 5</color>", Run.Do("show UI_Top"));

            // 人口不够, 铜币不够; 塔基上有塔不能拆
            Run.Do("tap " + At(diji[1].transform), "call UI_JIANZAO.xuanze 23");
            // The cap is lowered to the 1 already used, so the build is refused for population;
            // then money is cut to 10 so it is refused for copper, and the base stays empty.
            gd.ta_renkou_max = 1;
            Run.Do("call UI_JIANZAO.jianzao");
            gd.ta_renkou_max = 5;
            gd.money = 10;
            Run.Do("call UI_JIANZAO.jianzao");
            Assert.Null(diji[1].tadata);
            string shown = Run.Do("show");
            Assert.Contains(": 单位不够.", shown);
            Assert.Contains(": 铜币不够.", shown);
            // With a tower on one of its bases, the building cannot be removed and the tile stays
            // a double base.
            Run.Do("tap " + At(3, 3), "call Map_guanli.Map_button 0");
            Assert.Equal(MapMod.塔基2, mg.Map_chi[3, 3].mod);
            Assert.Contains(": 建筑上有防御塔,不能拆除.", Run.Do("show"));
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void TopBarBuysPopulationTradesSilverForCopperAndSpeedAndSettingsPause()
        {
            GameData gd = Battle(0, save =>
            {
                save.kejishu.Add(new KEJI_save { keji_name = "银换铜", nowji = 1 });
                // Enough silver for exactly one trade of 1000.
                save.keyanbi = save.zj_yinbi = 1200;
            });
            string shown = Run.Do("show UI_Top");
            Assert.Contains("money: 350", shown);
            Assert.Contains("nowguai: <color=#96FF97FF>0 / 30</color>", shown);
            Assert.Contains("ta_renkou_goumai_text: 300", shown);
            Assert.Contains("huantong_text: (1次)", shown);
            Assert.Contains("huantong_money_text: (+250)", shown);

            // Buying population costs 300 and raises the cap to 6; the next purchase then shows
            // 600.
            Run.Do("call UI_Top.click_goumai_renkou");
            Assert.Equal(6, gd.ta_renkou_max);
            // The second call is refused: only one trade is granted, so money is 350 - 300 + 250 =
            // 300 and the saved silver falls from 1200 to 200.
            Run.Do("call GameData.Cick_huantong", "call GameData.Cick_huantong");
            Assert.Equal(350 - 300 + 250, gd.money);
            // The profile is reloaded to check that the spent silver was written to storage.
            TD_static.Load_GAMESAVEDATA();
            Assert.Equal(200, TD_static.static_GAMEDATASAVE.keyanbi);
            shown = Run.Do("show UI_Top");
            Assert.Contains("ta_renkou: <color=#96FF97FF>0 / 6</color>", shown);
            Assert.Contains("ta_renkou_goumai_text: 600", shown);
            Assert.Contains("huantong_text: (0次)", shown);
            Assert.Contains(": 使用（1000）银币兑换（250）铜币.", Run.Do("show"));

            // Each press steps the speed: two presses reach 3, a third gives 0 and pauses time,
            // and a fourth gives back a time scale of 1.
            Run.Do("call UI_BIANSU.biansu", "call UI_BIANSU.biansu");
            Assert.Equal(3, UI_BIANSU.SU);
            Run.Do("call UI_BIANSU.biansu");
            Assert.Equal(0, UI_BIANSU.SU);
            Assert.Equal(0, Time.timeScale);
            Run.Do("call UI_BIANSU.biansu");
            Assert.Equal(1, Time.timeScale);

            // Opening settings pauses time; closing it leaves it paused no longer.
            Run.Do("call UI_shezhi.button_shezhi");
            Assert.True(gd.ui_top.shezhi.gameObject.activeSelf);
            Assert.Equal(0, Time.timeScale);
            Assert.Contains("baocun: 暂无存档", Run.Do("show UI_shezhi"));
            bool texiao = gd.IS_Texiao;
            // Toggling effects flips the flag and stores it in PlayerPrefs as 1 or 0.
            Run.Do("call UI_shezhi.button_texiao", "call UI_shezhi.button_shezhi");
            Assert.Equal(!texiao, gd.IS_Texiao);
            Assert.Equal(gd.IS_Texiao ? 1 : 0, PlayerPrefs.GetInt("IS_Texiao"));
            Assert.False(gd.ui_top.shezhi.gameObject.activeSelf);
            // quality and sensitivity: the dropdown's and the slider's handlers store and apply them
            Run.Do("call UI_shezhi.button_shezhi", "set UI_shezhi.huazhi.value 2", "set UI_shezhi.mingan.value 0.5", "call UI_shezhi.button_shezhi");
            Assert.Equal(0, QualitySettings.GetQualityLevel());
            Assert.Equal(2, PlayerPrefs.GetInt("HUAZHI"));
            Assert.Equal(0.5f, gd.mingandu);
            Assert.Equal(0.5f, PlayerPrefs.GetFloat("YIDONG_MINGAN"));
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void PowerTowersChargeTheTotalShownOnTheTopBar()
        {
            GameData gd = Battle(0);
            Map_guanli mg = gd.MapGuanli;
            // Towers 20 and 21 go on two separate single bases. After 100 frames the top bar shows
            // capacity 8 and charge 0.5, and 800 more frames fill it to 8 / 8.
            Run.Do("tap " + At(3, 3), "call Map_guanli.Map_button 2", "tap " + At(3, 5), "call Map_guanli.Map_button 3");
            Run.Do("tap " + At(mg.Map_chi[3, 3].jianzhu.get_diji[0].transform), "call UI_JIANZAO.xuanze 20", "call UI_JIANZAO.jianzao");
            Run.Do("tap " + At(mg.Map_chi[3, 5].jianzhu.get_diji[0].transform), "call UI_JIANZAO.xuanze 21", "call UI_JIANZAO.jianzao", "frames 100");
            Assert.Equal(8, gd.Max_DianLiang);
            Assert.Equal(0.5f, gd.Max_CDianLiang);
            Assert.InRange(gd.Now_DianLiang, 1f, 1.5f);
            Assert.Contains("ChongDian: +0.50", Run.Do("show UI_Top"));
            Run.Do("frames 800");
            Assert.Contains("Dian: 8 / 8", Run.Do("show UI_Top"));
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void SavedBattleResumesFromTheMenuWithMoneyGridTowersAndMonsters()
        {
            GameData gd = Battle();
            Map_guanli mg = gd.MapGuanli;
            Run.Do("tap " + At(7, 1), "call Map_guanli.Map_button 1", "tap " + At(3, 3), "call Map_guanli.Map_button 2");
            // A barrier, a base with tower 2 and a started wave, then 80 frames, so monsters are
            // on the map when saving.
            Run.Do("tap " + At(3, 3), "call UI_JIANZAO.xuanze 2", "call UI_JIANZAO.jianzao", "call BUTTON_nextbo.button_start", "frames 80");
            GuaiData[] guai = CHI.Get_CHI.CHI_MapGuaidata.Values.ToArray();
            Assert.NotEmpty(guai);
            long money = gd.money;
            Run.Do("call UI_shezhi.button_shezhi", "call UI_shezhi.button_save", "frames 1");
            Assert.True(PlayerPrefs.HasKey(TD_static.gameid + "zhandou_save"));
            Vector3[] where = guai.Select(g => g.transform.position).ToArray();
            long[] hp = guai.Select(g => g.Hp_now).ToArray();

            // The test returns to the menu and loads the save; 110 frames bring back the grid
            // scene.
            Run.Do("call UI_shezhi.button_return", "frames 12");
            Assert.Equal(1, SceneManagerIndex());
            Run.Do("call GameLoad.load", "frames 110");
            Assert.Equal(Scenes.GridMap, SceneManagerIndex());
            gd = GameData.gamedata;
            mg = gd.MapGuanli;
            Assert.Equal(money, gd.money);
            Assert.Equal(1, gd.gamechuguai.now_bo);
            Assert.True(gd.gamechuguai.game_start);
            Assert.Equal(MapMod.路障, mg.Map_chi[7, 1].mod);
            Assert.Equal(1, mg.Luzhang_now);
            Assert.Equal(1, mg.Taji_1_now);
            TaData ta = mg.Map_chi[3, 3].jianzhu.get_diji[0].tadata;
            Assert.Equal(2, ta.moxing);
            // Only one tower under the building after loading, so a saved tower is not built
            // twice.
            Assert.Equal(1, ta.transform.parent.GetComponentsInChildren<TaData>().Length);
            // 读档的怪物在前, 然后本波接着出怪; 读档后走了几帧
            GuaiData[] back = CHI.Get_CHI.CHI_MapGuaidata.Values.Take(guai.Length).ToArray();
            Assert.Equal(hp, back.Select(g => g.Hp_now).ToArray());
            // The loaded monsters have moved a few frames, so only a distance within 5 units is
            // required.
            for (int i = 0; i < back.Length; i++) Assert.InRange(Vector3.Distance(where[i], back[i].transform.position), 0, 5);
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void ProfileWithMoreSilverThanCreditedStartsEveryBattleAtTenfoldMonsters()
        {
            // A profile with 1001 silver starts this battle at a monster factor of 10 and sets
            // gongji_dqzb.
            GameData gd = Battle(0, save => save.keyanbi = 1001);
            Assert.Equal(10, gd.gamechuguai.nandu_xishu);
            Assert.Equal(1, PlayerPrefs.GetInt("gongji_dqzb"));

            Run.Do("call UI_shezhi.button_shezhi", "call UI_shezhi.button_return", "frames 12");
            // Clearing the silver and saving does not help: the next new game still uses factor
            // 10.
            TD_static.static_GAMEDATASAVE.keyanbi = 0;
            TD_static.Save_GAMEDATASAVE();
            Run.Do("call GameLoad.New_Game 2 0", "frames 140");
            Assert.Equal(10, GameData.gamedata.gamechuguai.nandu_xishu);
        }
    }
}
