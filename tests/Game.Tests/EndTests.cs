using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The end of a battle (tasks, defeat, settlement, the way back and the uploads), a battle each from the start.</summary>
    public class EndTests
    {
        /// <summary>From the launcher into the menu, then the grid map on easy as the level panel's start button does.</summary>
        static GameData Battle(string platform, GAMEDATASAVE save = null)
        {
            Run.Start(platform);
            PlayerPrefs.SetInt("siyin_s_2", 1);
            string id = platform == "Android" ? "local-user" : "GAMEDATASAVE";
            if (save != null) IOHelper.SetData(id, save);
            if (platform == "Android") Run.Do("frames 2", "call landing.button_denglu");
            Run.Do("frames 12", "call landing.button_go_game", "frames 8");
            Run.Do("call GK_map.newmap " + Scenes.GridMap, "call GK_map.xz_nandu_button 0", "call GameLoad.New_Game " + Scenes.GridMap + " 0", "frames 120");
            Assert.Equal(Scenes.GridMap, SceneManager.GetActiveScene().buildIndex);
            return GameData.gamedata;
        }

        /// <summary>World "x z" of grid tile (row, column) and of a transform, for the tap command.</summary>
        static string At(int row, int col) { return (col * 30 - 240) + " " + (row * 30 - 240); }
        static string At(Transform t) { return System.FormattableString.Invariant($"{t.position.x} {t.position.z}"); }

        /// <summary>The free 6-place and 4-place bases (Map_guanli's buttons 5 and 4) on both sides of the road (row 8)
        /// near the spawn; their five places nearest the road.</summary>
        static DIJI[] Bases(GameData gd)
        {
            Map_guanli mg = gd.MapGuanli;
            Run.Do("tap " + At(7, 3), "call Map_guanli.Map_button 5", "tap " + At(9, 6), "call Map_guanli.Map_button 4");
            DIJI[] a = mg.Map_chi[7, 3].jianzhu.get_diji, b = mg.Map_chi[9, 6].jianzhu.get_diji;
            return new[] { a[3], b[0], a[4], b[1], a[5] };
        }

        /// <summary>Between waves: a tower on each empty place (榴弹, 步枪, 短弓, 步枪, 短弓) as copper allows, then every
        /// tower's upgrade points on attack through its upgrade panel.</summary>
        static void Defend(DIJI[] diji)
        {
            int[] ta = { 6, 0, 2, 0, 2 };
            for (int i = 0; i < diji.Length; i++)
                if (diji[i].tadata == null)
                    Run.Do("tap " + At(diji[i].transform), "call UI_JIANZAO.xuanze " + ta[i], "call UI_JIANZAO.jianzao", "frames 1");
            foreach (DIJI d in diji)
                if (d.tadata != null && d.tadata.SJD_Now > 0)
                {
                    Run.Do("tap " + At(d.transform));
                    while (d.tadata.SJD_Now > 0) Run.Do("call UI_SHENGJI.button_jiadian 1");
                }
            Run.Do("call GameCtrl.Close_Allwin");
        }

        /// <summary>Runs the waves with the player's defence until the end screen stops the game: the next wave is called
        /// once a wave is out and the field is clear (else the wave timer brings it); after wave <paramref name="sell"/>
        /// the towers are sold.</summary>
        static void Play(GameData gd, int sell)
        {
            DIJI[] diji = Bases(gd);
            Defend(diji);
            Random.InitState(7); // the same waves and monster skills every run
            Run.Do("call BUTTON_nextbo.button_start", "call UI_BIANSU.biansu", "call UI_BIANSU.biansu");
            for (int i = 0; i < 2000 && !gd.Game_stop; i++)
            {
                Run.Do("frames 10");
                if (gd.gamechuguai.chuguai_ing || gd.nowGuai > 0 || gd.Game_stop) continue;
                if (gd.gamechuguai.now_bo < sell) Defend(diji);
                else
                    foreach (DIJI d in diji)
                        if (d.tadata != null) Run.Do("tap " + At(d.transform), "call UI_SHENGJI.button_maichu");
                Run.Do("call BUTTON_nextbo.button_start");
            }
            Assert.True(gd.Game_stop);
        }

        /// <summary>No error came from the end of the battle, the settlement or the menu's uploads.</summary>
        static void NoErrorOnTheEndPath()
        {
            foreach (string at in new[] { "at Game_Victory", "at GameStart", "at user_luru", "at GameLoad" })
                Assert.DoesNotContain(at, Run.Errors.ToString());
        }

        /// <summary>The settlement's claim returns to the menu once its loading bar is full.</summary>
        static GameStart Home()
        {
            Run.Do("frames 110");
            Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
            Run.Do("frames 10");
            return Run.Get<GameStart>();
        }

        [Fact]
        public void WonBattleSettlesDoubleWithMembershipThenUploadsRecordAndSave()
        {
            // a double card of the membership, set by this test
            GameData gd = Battle("Android", new GAMEDATASAVE { sb = 1 });
            Game_Victory v = gd.gamevictory;
            lock (Run.Server) { Run.Server.shuangbei_start = System.DateTime.Now.AddHours(-1); Run.Server.shuangbei_end = System.DateTime.Now.AddHours(1); }

            // the task board
            string shown = Run.Do("show Game_Victory");
            Assert.Contains("renwu_text: 任务：(简单 *75%)", shown);
            Assert.Contains("renwu2: 击败第10波BOSS", shown);
            Assert.Contains("shibai_tiaojian: 控制场内怪物数量,不能超出怪物容纳上限.", shown);

            Play(gd, int.MaxValue);
            Assert.All(v.renwu, r => Assert.True(r.IS_wancheng));
            Assert.Equal(15, gd.gamechuguai.now_bo);
            Assert.True(Run.Field<GameObject>(v, "renwu3_x").activeSelf);
            Assert.Equal(Color.yellow, Run.Field<Text>(v, "renwu2").color);
            Assert.Contains("完成任务3", Run.Do("show"));
            Assert.True(Run.Field<GameObject>(v, "wanjieK_text_wancheng").activeSelf);
            Assert.True(Run.Field<Button>(v, "wanjieK_Button_jixu").gameObject.activeSelf);
            Assert.Contains("wanjieK_text_zhanji: 你坚持了（15）波 怪物，共击败（" + gd.dieGuai + "）怪物。", Run.Do("show Game_Victory"));
            Assert.Equal(0, Time.timeScale);

            // endless: go on, then leave it from the top bar, which brings the end screen back
            Run.Do("call Game_Victory.button_xunhuan", "frames 5");
            Assert.False(gd.Game_stop);
            Assert.Equal(1, UI_BIANSU.SU);
            Assert.True(gd.ui_top.button_wujin.gameObject.activeSelf);
            Run.Do("frames 200", "call UI_Top.out_wujin");
            Assert.True(gd.Game_stop);
            Assert.True(Run.Field<GameObject>(v, "wanjieK").activeSelf);
            int bo = gd.gamechuguai.now_bo, die = gd.dieGuai;

            // settlement: 3 tasks, kills on map 2 (factor 0.36) on easy (1.2); the double window is open;
            // twenty short runs were on another map, so they cut nothing
            PlayerPrefs.SetInt("lianshua", 20);
            PlayerPrefs.SetInt("last_map", Scenes.DiyMapId);
            Run.Do("call Game_Victory.button_zhanli", "frames 3");
            float jiangli = 3 * 500 + 0.2f * die * (Scenes.GridMap * 0.18f) * 1.2f;
            Assert.Equal("" + (int)jiangli, Run.Field<Text>(v, "jiesuanK_text_jiangli").text);
            Assert.True(Run.Field<Button>(v, "jiesuank_button_2").interactable);
            Assert.False(Run.Field<Button>(v, "jiesuank_button_1").interactable);
            Assert.False(Run.Field<GameObject>(v, "jiesuank_lianjie").activeSelf);
            Assert.Equal("两倍x1会员", Run.Field<Text>(v, "hy_sb_text").text);
            Assert.False(Run.Field<Button>(v, "hy_ssb").gameObject.activeSelf);
            Run.Do("call Game_Victory.hy_sb_click 1");
            Assert.Equal("+" + (int)jiangli, Run.Field<Text>(v, "jl_tishi").text);
            Assert.Equal(0, TD_static.static_GAMEDATASAVE.get_sb());

            // claim double: the membership's bonus is added after the doubling
            Run.Do("call Game_Victory.button_huojiang True");
            GAMEDATASAVE save = TD_static.static_GAMEDATASAVE;
            int yin = (int)(jiangli * 2 + (int)jiangli);
            Assert.Equal(yin, save.keyanbi);
            Assert.Equal(yin, save.zj_yinbi);
            Assert.Equal(1, save.ZD_S);
            Assert.Equal(1, save.zj_boss);
            Assert.Equal(3, save.zj_renwu);
            GK gk = TD_static.CX_gk(Scenes.GridMap);
            Assert.Equal(new[] { 3, 0, 0 }, gk.xx);
            Assert.Equal(bo, gk.max_bo[0]);
            Assert.Equal(bo, TD_static.pxb.bo);
            Assert.Equal(1, PlayerPrefs.GetInt("lianshua"));
            Assert.Equal(Scenes.GridMap, PlayerPrefs.GetInt("last_map"));

            // back in the menu: no name yet, so the name comes first, then the record goes up; the cloud save goes up at once
            GameStart g = Home();
            Assert.True(Run.Field<GameObject>(g, "luru_name").activeSelf);
            Run.Do("frames 3");
            Assert.Equal("网络保存成功", GameObject.Find("test_jiqima_text").GetComponent<Text>().text);
            var cloud = (GAMEDATASAVE)IOHelper.yz_save(Run.Server.saves["local-user"][0], typeof(GAMEDATASAVE));
            Assert.Equal(yin, cloud.keyanbi);
            Run.Do("set user_luru.name_text.text 甲", "call user_luru.click_luru_user", "frames 3");
            Assert.Equal("排行榜上传成功", g.tishi.neirong.text);
            Assert.Null(TD_static.pxb);
            var phb = Run.Server.phb.Single();
            Assert.Equal(new[] { "甲", "2", "0", "" + bo, "" + die }, new[] { phb["mz"], phb["map"], phb["nd"], phb["bo"], phb["sg"] });
            NoErrorOnTheEndPath();
        }

        [Fact]
        public void LostBattleSettlesOnceAndAsksForANameBeforeTheUploadThatFailsOffline()
        {
            GameData gd = Battle("LinuxPlayer");
            Game_Victory v = gd.gamevictory;
            string shown;

            // the defence holds to the first task (wave 5), then its towers are sold and the monsters fill the field
            Play(gd, 5);
            Assert.True(gd.nowGuai >= v.shibai);
            Assert.True(v.renwu[0].IS_wancheng);
            Assert.True(Run.Field<GameObject>(v, "wanjieK_text_youxijiesu").activeSelf);
            Assert.False(Run.Field<GameObject>(v, "wanjieK_text_wancheng").activeSelf);
            Assert.False(Run.Field<Button>(v, "wanjieK_Button_jixu").gameObject.activeSelf);
            shown = Run.Do("show Game_Victory");
            Assert.Contains("wanjieK_text_shibai_yuanyin: 你虽然完成任务(1个)，但是地场上怪物超过" + v.shibai + "只，游戏结束。", shown);
            Assert.Contains("wanjieK_text_wancheng_1: 完成第5波怪物", shown);
            Assert.False(gd.gamectrl.UI_JIANZAO.gameObject.activeSelf);

            // twenty short runs on this map before this one: the reward drops 1.6% for each; the double window's server is
            // out of reach: the connecting overlay goes and only the plain claim is on
            PlayerPrefs.SetInt("lianshua", 20);
            PlayerPrefs.SetInt("last_map", Scenes.GridMap);
            string online = System.Environment.GetEnvironmentVariable("GAME_SERVER");
            System.Environment.SetEnvironmentVariable("GAME_SERVER", null);
            Run.Do("call Game_Victory.button_zhanli", "frames 3");
            System.Environment.SetEnvironmentVariable("GAME_SERVER", online);
            Assert.Equal("完成任务(1)", Run.Field<Text>(v, "jiesuanK_text_renwu").text);
            int jiangli = (int)((500 + 0.2f * gd.dieGuai * (Scenes.GridMap * 0.18f) * 1.2f) * (1 - 20 * 0.016f));
            Assert.Equal("" + jiangli, Run.Field<Text>(v, "jiesuanK_text_jiangli").text);
            Assert.True(Run.Field<Button>(v, "jiesuank_button_1").interactable);
            Assert.False(Run.Field<Button>(v, "jiesuank_button_2").interactable);
            Assert.False(Run.Field<GameObject>(v, "jiesuank_lianjie").activeSelf);
            Assert.False(Run.Field<Button>(v, "hy_sb").gameObject.activeSelf);

            // a second press of the claim in the same battle credits nothing more
            int bo = gd.gamechuguai.now_bo;
            Run.Do("call Game_Victory.button_huojiang False", "call Game_Victory.button_huojiang False");
            GAMEDATASAVE save = TD_static.static_GAMEDATASAVE;
            Assert.Equal(jiangli, save.keyanbi);
            Assert.Equal(1, save.ZD_S);
            Assert.Equal(new[] { 1, 0, 0 }, TD_static.CX_gk(Scenes.GridMap).xx);
            Assert.Equal(bo, TD_static.CX_gk(Scenes.GridMap).max_bo[0]);
            Assert.False(PlayerPrefs.HasKey(TD_static.gameid + "zhandou_save"));

            // back in the menu: the name panel, and no cloud upload without signing in
            GameStart g = Home();
            Assert.True(Run.Field<GameObject>(g, "luru_name").activeSelf);
            Assert.Equal("ERROR..L.", GameObject.Find("test_jiqima_text").GetComponent<Text>().text);
            Assert.Empty(Run.Server.saves);

            // the name goes in while the network is gone: the upload fails and the record is dropped
            System.Environment.SetEnvironmentVariable("GAME_SERVER", null);
            Run.Do("set user_luru.name_text.text 乙", "call user_luru.click_luru_user", "frames 3");
            Assert.Equal("上传失败", g.tishi.neirong.text);
            Assert.Null(TD_static.pxb);
            Assert.True(TD_static.static_GAMEDATASAVE.is_name);
            Assert.Empty(Run.Server.phb);
            NoErrorOnTheEndPath();
        }
    }
}
