/*
 * Drives the launcher scene end to end through Run's text commands (start, frames, call, set,
 * show, key) and checks the results in TD_static, PlayerPrefs, the landing component and the fake
 * server in Run.Server. Each test begins with Run.Start, which resets the host, and then advances
 * frames so the launcher's startup work can finish before anything is asserted. Tests that need
 * the start and sign-in buttons first store the siyin_s_2 consent key in PlayerPrefs. Cloud-save
 * tests plant strings produced by SaveOf on the fake server and read back what the launcher wrote
 * locally.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The launcher's jobs (scene 0), run through the host's commands.</summary>
    public class LauncherTests
    {
        [Fact]
        public void StartUpLoadsConfigDataAnnouncementAndScene1()
        {
            // a phone set to a comma-decimal language reads the data's dot decimals as written
            CultureInfo culture = CultureInfo.CurrentCulture;
            // Under de-DE the dot is a group separator, so a culture-dependent float parse would
            // read "1.2" as 12; the finally block restores the culture so later tests do not
            // inherit it.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            string shown;
            try { Run.Start(); shown = Run.Do("frames 15", "show"); }
            finally { CultureInfo.CurrentCulture = culture; }
            Assert.Equal(1.2f, TD_static.Taxml_data[0].Ta_Gs);
            Assert.Equal(0.6f, TD_static.Taxml_data[1].Ta_Hd);
            Assert.Contains("banben_text: 游戏版本:1.1", shown);
            Assert.Contains("SBM: 设备:" + SystemInfo.deviceUniqueIdentifier, shown);
            // The config values are checked in two places: once in PlayerPrefs and once in
            // TD_static.
            Assert.Equal(10, PlayerPrefs.GetInt("GG_J"));
            Assert.Equal(5, TD_static.Day_J);
            Assert.True(TD_static.Is_Taxml_data && TD_static.Taxml_data.Count > 0);
            Assert.True(TD_static.Is_Zuhexml_data && TD_static.Zuhexml.Count > 0);
            Assert.Contains("biaoti: 公告", shown);
            // Image.fillAmount runs from 0 to 1, so a value of 1 means the loading bar has filled
            // completely.
            Assert.Equal(1f, Run.Get<landing>().load_image.fillAmount);
        }

        [Fact]
        public void OfflineTowerDataComesFromCacheThenShippedFile()
        {
            Run.Start(online: false);
            Run.Do("frames 3");
            Assert.True(TD_static.Is_Taxml_data && TD_static.Taxml_data.Count > 0);
            // When offline, the tower data still loads, and the TaData_xml key shows that it was
            // written to the PlayerPrefs cache.
            Assert.True(PlayerPrefs.HasKey("TaData_xml"));
        }

        [Fact]
        public void StartStaysOffUntilPrivacyConsent()
        {
            Run.Start();
            Run.Do("frames 15");
            landing l = Run.Get<landing>();
            Assert.True(l.siyin_win.activeSelf);
            Assert.False(l.gamestart.interactable);
            // Ticking the consent toggle enables the start button and stores siyin_s_2; unticking
            // it disables the button again.
            Run.Do("set landing.siyinbaohu.isOn true", "frames 1");
            Assert.True(l.gamestart.interactable);
            Assert.True(PlayerPrefs.HasKey("siyin_s_2"));
            Run.Do("set landing.siyinbaohu.isOn false", "frames 1");
            Assert.False(l.gamestart.interactable);
        }

        [Fact]
        public void SignInAndOutOnAndroid()
        {
            Run.Start("Android");
            PlayerPrefs.SetInt("siyin_s_2", 1);
            // Two frames let startup run before the sign-in call, and the twenty frames after it
            // let the sign-in complete.
            Run.Do("frames 2", "call landing.button_denglu", "frames 20");
            Assert.Contains("denglu_text: local-user", Run.Do("show"));
            Assert.Contains("... 进入游戏(local-user) ...", Run.Do("show"));
            Run.Do("call landing.button_out_denglu", "frames 20");
            Assert.Contains("denglu_text: 未登陆", Run.Do("show"));
            Run.Do("set landing.save_xianshi.text 1", "call landing.button_test");
            Assert.Equal("1:1/False", Run.Get<landing>().test.text);
        }
    
        /// <summary>
        /// Serialises a save through IOHelper under the scratch key "t" and returns the stored
        /// string, which is the exact form the launcher reads from a server save; the "t" key is
        /// left behind in PlayerPrefs.
        /// </summary>
        static string SaveOf(string uid, int gamebi = 0)
        {
            IOHelper.SetData("t", new GAMEDATASAVE { user_id = uid, gamebi = gamebi });
            return PlayerPrefs.GetString("t");
        }

        [Fact]
        public void CloudSaveTimeAndRestoreRefuseAnotherAccountsSave()
        {
            Run.Start("Android");
            PlayerPrefs.SetInt("siyin_s_2", 1);
            Run.Do("frames 2", "call landing.button_denglu", "call landing.get_save_time", "frames 1");
            landing l = Run.Get<landing>();
            Assert.Equal("暂无存档", l.save_time.text);
            Assert.False(l.huifu_save.interactable);

            // Each server save is a pair: the save string at index 0 and its time text at index 1.
            // Here the user_id belongs to a different account, so restoring it must be refused and
            // must not write the local-user key.
            Run.Server.saves["local-user"] = new[] { SaveOf("someone-else"), "2026-12-01 08:00:00" };
            Run.Do("call landing.get_save_time", "call landing.button_huifu", "frames 1");
            Assert.Equal("2026-12-01 08:00:00", l.save_time.text);
            Assert.True(l.huifu_save.interactable);
            Assert.Equal("网络存档异常!!", l.loading_text.text);
            Assert.False(PlayerPrefs.HasKey("local-user"));

            string mine = SaveOf("local-user", 7);
            Run.Server.saves["local-user"][0] = mine;
            // A leftover battle save under uid + "zhandou_save" shows that a successful restore
            // removes it.
            PlayerPrefs.SetString("local-userzhandou_save", "old battle");
            Run.Do("call landing.button_huifu", "frames 1");
            Assert.Equal("网络存档已覆盖!!", l.loading_text.text);
            Assert.Equal(mine, PlayerPrefs.GetString("local-user"));
            Assert.False(PlayerPrefs.HasKey("local-userzhandou_save"));
        }

        [Fact]
        public void OldSaveMovesToTheAccountAndUploadsUnlessItLooksCheated()
        {
            Run.Start("Android");
            PlayerPrefs.SetInt("siyin_s_2", 1);
            // An unbound save with an empty user_id, stored under the generic GAMEDATASAVE key,
            // makes the binding window appear after sign-in.
            PlayerPrefs.SetString("GAMEDATASAVE", SaveOf(""));
            Run.Do("frames 2", "call landing.button_denglu", "frames 20");
            landing l = Run.Get<landing>();
            Assert.True(l.win_jcdcl.activeSelf);
            l.win_jcdcl.SetActive(false); // closed without binding: it stays closed
            Run.Do("frames 40");
            Assert.False(l.win_jcdcl.activeSelf);
            // Binding moves the save: the generic key is removed, the device id is recorded for
            // the account, and the uploaded save carries the account's uid.
            Run.Do("call landing.button_jcdcl", "frames 2");
            Assert.Equal("网络保存成功", l.loading_text.text);
            Assert.False(PlayerPrefs.HasKey("GAMEDATASAVE"));
            Assert.Equal(SystemInfo.deviceUniqueIdentifier, Run.Server.bindings["local-user"]);
            var saved = (GAMEDATASAVE)IOHelper.yz_save(Run.Server.saves["local-user"][0], typeof(GAMEDATASAVE));
            Assert.Equal("local-user", saved.user_id);

            Run.Server.saves.Clear();
            // A direct upload with gamebi 6000 is refused with a message and nothing reaches the
            // server, while the bound save with gamebi 0 went through.
            Run.Get<landing>().wangluo_save(new GAMEDATASAVE { user_id = "local-user", gamebi = 6000 });
            Run.Do("frames 2");
            Assert.Equal("数据异常.", l.loading_text.text);
            Assert.Empty(Run.Server.saves);
        }

        [Fact]
        public void EnterTheGameOpensTheMenuWithTheOfflineSave()
        {
            Run.Start();
            PlayerPrefs.SetInt("siyin_s_2", 1);
            // Offline, entering the game uses GAMEDATASAVE as gameid, the same PlayerPrefs key
            // that holds the unbound save.
            Run.Do("frames 12", "call landing.button_go_game", "frames 3");
            Assert.Equal("GAMEDATASAVE", TD_static.gameid);
            Assert.Contains("uid_text: ID:[GAMEDATASAVE]", Run.Do("show GameStart"));
        }

        [Fact]
        public void BackKeyOpensTheExitWindowAndTuiQuits()
        {
            Run.Start("Android");
            // Unity reports the Android back button as KeyCode.Escape.
            Run.Do("frames 2", "key Escape");
            Assert.True(Run.Get<landing>().exit_win.activeSelf);
            Run.Do("call landing.tui");
            Assert.True(Engine.QuitRequested);
        }
    }
}
