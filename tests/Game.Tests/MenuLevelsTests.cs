/*
 * Drives the menu scene's level panel, leaderboard, achievement window and sign-in through Run's
 * command strings, against a save written before the launcher enters the menu. Each test begins
 * with Menu. Menu sets the server date, writes the save and enters scene 1, then returns the
 * static save that the menu works on. The assertions read private fields through Run.Field and the
 * text that the show command prints. Record builds the per-map progress entries that the panel
 * reads, and Stars counts the lit star images.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Scene 1's level panel, leaderboard, achievements and sign-in, entered through the launcher.</summary>
    public class MenuLevelsTests
    {
        /// <summary>The launcher's way into scene 1 with this offline save; the server's date is a Monday.</summary>
        static GAMEDATASAVE Menu(GAMEDATASAVE save, string date = "2026-12-14")
        {
            // The date is set on the server object under its lock before start-up, so Nowtime and
            // the sign-in code read this value and not the clock.
            Run.Start(before: s => { lock (s) s.date = date; });
            PlayerPrefs.SetInt("siyin_s_2", 1);
            // The offline key is the one the launcher loads when no Android sign-in took place.
            IOHelper.SetData("GAMEDATASAVE", save);
            // Twelve frames let the launcher start before its go button loads scene 1, and eight
            // more let the menu's start-up code run.
            Run.Do("frames 12", "call landing.button_go_game", "frames 8");
            return TD_static.static_GAMEDATASAVE;
        }

        /// <summary>
        /// xx holds the stars for each difficulty index and max_bo the best wave for the same
        /// index. For example {3,2,1} with {12,9,700} gives 3 stars and a best of 12 at index 0,
        /// and 1 star and a best of 700 at index 2, as the first test checks.
        /// </summary>
        static GK Record(int map, int[] xx, int[] max_bo) { return new GK { map = map, xx = xx, max_bo = max_bo }; }

        /// <summary>
        /// Counts only the star images that are active, so a difficulty with no stars gives 0.
        /// </summary>
        static int Stars(GK_map m) { return Run.Field<List<Image>>(m, "xing").Count(i => i.gameObject.activeSelf); }

        [Fact]
        public void LevelPanelShowsTheChosenMapAndDifficulty()
        {
            var save = new GAMEDATASAVE();
            save.gk.Add(Record(Scenes.GridMap, new[] { 3, 2, 1 }, new[] { 12, 9, 700 }));
            save.kejishu.Add(new KEJI_save { keji_name = "多怪模式", nowji = 2 });
            Menu(save);
            // The loaded list holds two entries, one more than the single record given, and this
            // test pins that count.
            Assert.Equal(2, TD_static.static_gk.Count);

            // With no difficulty picked, the panel shows index 0, so the record's first values (12
            // waves, 3 stars) appear.
            string shown = Run.Do("call GK_map.newmap 2", "show GK_map");
            GK_map m = Run.Get<GK_map>();
            Assert.Contains("mapid: 地图ID：草原", shown);
            Assert.Contains("renwu_0: 完成第5波怪物", shown);
            Assert.Contains("shibai: 场上怪物超过(初始值30)", shown);
            Assert.Contains("max_bo: 历史最高（12）", shown);
            Assert.Equal(3, Stars(m));
            Assert.True(Run.Field<Button>(m, "kn").interactable);
            Assert.False(m.xing_4.gameObject.activeSelf);

            // Picking index 2 makes the factor 1.5 and the wave target 15 instead of 5, and the
            // best wave and star count switch to the index-2 entries.
            shown = Run.Do("call GK_map.xz_nandu_button 2", "show GK_map");
            Assert.Equal(2, m.Get_nandu);
            Assert.Equal(1.5f, m.Get_nandu_xishu);
            Assert.Equal(Color.red, Run.Field<Button>(m, "kn").colors.normalColor);
            Assert.Contains("renwu_0: 完成第15波怪物", shown);
            Assert.Contains("max_bo: 历史最高（700）", shown);
            Assert.Equal(1, Stars(m));
            Assert.True(m.xing_4.gameObject.activeSelf);

            Assert.True(Run.Field<Button>(m, "dg").interactable);
            // The switch takes the tech's level 2 as its starting level. duoguai_NDC then steps it
            // from 2 to 1, the label follows, and a second duoguai_C turns the mode off.
            Run.Do("call GK_map.duoguai_C");
            Assert.True(TD_static.Static_duoguai);
            Assert.Equal(2, TD_static.static_duoguai_nd);
            Run.Do("call GK_map.duoguai_NDC");
            Assert.Equal(1, TD_static.static_duoguai_nd);
            Assert.Equal("1级", Run.Field<Button>(m, "dg_ND").GetComponent<Text>().text);
            Run.Do("call GK_map.duoguai_C");
            Assert.False(TD_static.Static_duoguai);
        }

        [Fact]
        public void LockedMapStartsOnEasyWithHarderDifficultiesAndMultiMonsterOff()
        {
            var save = new GAMEDATASAVE();
            save.gk.Add(Record(Scenes.GridMap, new[] { 3, 0, 0 }, new[] { 12, 0, 0 }));
            Menu(save);
            GK_map m = Run.Get<GK_map>();
            // Hard is picked on map 2 first, to show that moving to a map with no record drops
            // back to index 0 and disables the normal and hard buttons.
            Run.Do("call GK_map.newmap 2", "call GK_map.xz_nandu_button 2");
            string shown = Run.Do("call GK_map.newmap 3", "show GK_map");
            Assert.Equal(0, m.Get_nandu);
            Assert.False(Run.Field<Button>(m, "pt").interactable);
            Assert.False(Run.Field<Button>(m, "kn").interactable);
            Assert.Contains("max_bo: 历史最高（空）", shown);
            Assert.Equal(0, Stars(m));
            // The save has no multi-monster tech, so this button stays disabled.
            Assert.False(Run.Field<Button>(m, "dg").interactable);
        }

        [Fact]
        public void LeaderboardShowsTheRecordUploadedAfterABattle()
        {
            // A pending record set before start-up is uploaded on entry because the save already
            // has a name, and the pending field is then cleared. Its difficulty (1), wave (15) and
            // kills (300) reappear on the board.
            TD_static.pxb = new PXB(Scenes.GridMap, 1, 15, 300, 0);
            Menu(new GAMEDATASAVE { is_name = true, user_name = "玩家甲" });
            Assert.Null(TD_static.pxb);
            Assert.Equal("排行榜上传成功", Run.Get<GameStart>().tishi.neirong.text);

            // The board for map 2 at difficulty 1 lists the uploaded record in one line: the name,
            // the wave and the kills.
            string shown = Run.Do("call GK_map.newmap 2", "call GK_map.xz_nandu_button 1", "call GK_map.click_pxb 1", "frames 1", "show map_paixingbang");
            Assert.Contains("biaoti: <color=#FFFFFFFF>草原(普通)</color>", shown);
            Assert.Equal("1. 玩家甲  第15波  杀怪300\n", Run.Field<Text>(Run.Get<map_paixingbang>(), "neirong").text);
            Assert.False(Run.Get<map_paixingbang>().lj.activeSelf);

            // The level is static, so it is put back to 0 right after the call. With it set, the
            // board is marked for multi-monster mode and has no entries.
            TD_static.static_duoguai_nd = 1;
            shown = Run.Do("call GK_map.click_pxb 0", "frames 1", "show map_paixingbang");
            TD_static.static_duoguai_nd = 0;
            Assert.Contains("草原(普通)</color>*多怪模式", shown);
            Assert.Contains("neirong: 暂无记录", shown);
        }

        [Fact]
        public void AchievementRewardIsClaimedOnceAndUnlocksTheNextTask()
        {
            // 150 kills meet only the first task. Its cell shows the marker, and the second cell's
            // button stays disabled.
            GAMEDATASAVE save = Menu(new GAMEDATASAVE { zj_dieguai = 150 });
            string shown = Run.Do("call ZhanJi.click_openwindows", "show ZhanJi");
            Assert.Contains("text_dieguai: 击败怪物：150", shown);
            zhanjirenwu[] cells = Run.Get<StartUi_Dow>().zj_win.GetComponentsInChildren<zhanjirenwu>();
            Assert.Equal(Scenes.Tasks().Count, cells.Length);
            Assert.True(Run.Field<GameObject>(cells[0], "biaoji").activeSelf);
            Assert.All(cells.Skip(1), c => Assert.False(Run.Field<GameObject>(c, "biaoji").activeSelf)); // unmet: no marker
            Assert.False(Run.Field<Button>(cells[1], "button").interactable);

            cells[0].click();
            Assert.Equal("获取奖励", Run.Get<ZhanJi>().g_button_you.GetComponent<Text>().text);
            // Two claims pay 200 silver once and add the task name to zj_rw. The file read back
            // from IOHelper also holds 200, so the claim is written out.
            Run.Do("call ZhanJi.click_huoqujl", "call ZhanJi.click_huoqujl");
            save = TD_static.static_GAMEDATASAVE;
            Assert.Equal(200, save.keyanbi);
            Assert.Equal(200, save.zj_yinbi);
            Assert.Equal(new List<string> { "初出茅庐" }, save.zj_rw);
            Assert.Equal("已获取", Run.Get<ZhanJi>().g_button_you.GetComponent<Text>().text);
            Assert.Equal(200, ((GAMEDATASAVE)IOHelper.GetData("GAMEDATASAVE", typeof(GAMEDATASAVE))).keyanbi);

            // Claiming the first task enables the next cell, which reports that its condition is
            // not met.
            Assert.True(Run.Field<Button>(cells[1], "button").interactable);
            cells[1].click();
            Assert.Equal("条件未满足", Run.Get<ZhanJi>().g_button_you.GetComponent<Text>().text);
        }

        [Fact]
        public void DailyAndMembershipSignInOnTheServerDate()
        {
            GAMEDATASAVE save = Menu(new GAMEDATASAVE());
            youbian y = Run.Get<youbian>();
            Assert.Equal("2026-12-14", Nowtime.nowtime);
            Assert.True(Run.Field<GameObject>(y, "qiandao").activeSelf);
            Assert.False(Run.Field<GameObject>(y, "hy_qiandao").activeSelf);
            Assert.True(TD_static.GG && TD_static.GG_BI == 1 && TD_static.GG_SHU == 3);

            // Two presses in a row credit 5 gold and one dated entry only, because the first press
            // hides the sign-in button.
            Run.Do("call youbian.click_qiandao", "frames 1", "call youbian.click_qiandao", "frames 1");
            save = TD_static.static_GAMEDATASAVE;
            Assert.Equal(5, save.gamebi);
            Assert.Equal(5, save.zj_jinbi);
            Assert.Equal(new List<string> { "2026-12-14" }, save.qiandao);
            Assert.Equal("获得金币+5", Run.Get<GameStart>().tishi.neirong.text);
            Assert.False(Run.Field<GameObject>(y, "qiandao").activeSelf);

            Run.Do("call youbian.hy_qd");
            // With the static hy data still at its default, the member sign-in records nothing.
            Assert.Empty(TD_static.static_GAMEDATASAVE.hy_qiandao);
            try
            {
                TD_static.hy = new hy_data { id = 1, name = "月卡", d_j = 10, d_y = 100, sb = 2 };
                Run.Get<huiyuan>().IS_hy_data = true;
                Run.Do("call youbian.hy_qd", "call youbian.hy_qd");
            }
            finally { TD_static.hy = new hy_data(); }
            save = TD_static.static_GAMEDATASAVE;
            // The two member sign-ins pay once: 10 gold on top of the daily 5 makes 15. They also
            // pay 100 silver, and sb ends at the record's value of 2.
            Assert.Equal(15, save.gamebi);
            Assert.Equal(100, save.keyanbi);
            Assert.Equal(2, save.sb);
            Assert.Equal(new List<string> { "2026-12-14" }, save.hy_qiandao);
            Assert.Equal("月卡会员", Run.Get<GameStart>().tishi.biaoti.text);
        }

        [Fact]
        public void SignInDoublesAtTheWeekendAndWaitsForTheServerDate()
        {
            Menu(new GAMEDATASAVE(), "2026-12-13");
            Run.Do("call youbian.click_qiandao", "frames 1");
            // The date passed here doubles the daily gold to 10, and the message notes the
            // doubling.
            Assert.Equal(10, TD_static.static_GAMEDATASAVE.gamebi);
            Assert.Equal("获得金币+10(周六日*2)", Run.Get<GameStart>().tishi.neirong.text);

            // Started offline, the server date never arrives, so Nowtime stays null and the
            // sign-in gives nothing: gold stays 0 and no entry is stored.
            Run.Start(online: false);
            PlayerPrefs.SetInt("siyin_s_2", 1);
            Run.Do("frames 12", "call landing.button_go_game", "frames 8", "call youbian.click_qiandao", "frames 5");
            Assert.Null(Nowtime.nowtime);
            Assert.Equal(0, TD_static.static_GAMEDATASAVE.gamebi);
            Assert.Empty(TD_static.static_GAMEDATASAVE.qiandao);
        }
    }
}
