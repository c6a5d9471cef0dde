/*
 * Exercises the menu scene's start-up and its buttons. Each test starts the game through Run and
 * enters scene 1 the way the launcher does, then checks the static save, the file that IOHelper
 * stores, the fake server's tables and the tip panel's text. On Android, Menu presses the sign-in
 * button first, so the save is stored and read under the account id instead of the offline key.
 * The before hook can seed the server ahead of start-up. Console swaps standard output for a
 * buffer while an action runs, so tests can check the OpenURL lines written there.
 */
using System;
using System.IO;
using quicksdk;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The main menu's jobs (scene 1): start-up, windows, shop, gift codes, settings, name entry, tips, local data.</summary>
    public class MenuTests
    {
        /// <summary>Starts the game and enters the menu as the launcher does; signed in on Android the save is the account's.</summary>
        static GameStart Menu(GAMEDATASAVE save = null, bool android = false, Action<GameServer> before = null)
        {
            Run.Start(android ? "Android" : "LinuxPlayer", before: before);
            PlayerPrefs.SetInt("siyin_s_2", 1);
            // The save is written before the start frames so that start-up loads it, under
            // local-user for a signed-in Android run and the offline key otherwise.
            if (save != null) IOHelper.SetData(android ? "local-user" : "GAMEDATASAVE", save);
            Run.Do("frames 12");
            // Sign-in comes after the launcher's start frames and before the go button.
            if (android) Run.Do("call landing.button_denglu");
            Run.Do("call landing.button_go_game", "frames 3");
            return GameStart.gamestart;
        }

        static string Console(Action a)
        {
            var was = System.Console.Out;
            var w = new StringWriter();
            System.Console.SetOut(w);
            // Output is restored in finally, so a throwing action does not leave it redirected for
            // later tests.
            try { a(); } finally { System.Console.SetOut(was); }
            return w.ToString();
        }

        [Fact]
        public void StartUpShowsTheProfileRegistersTheDeviceAndReportsTheRole()
        {
            var save = new GAMEDATASAVE { gamebi = 30, keyanbi = 400, zj_jinbi = 30, zj_yinbi = 400, user_name = "塔主" };
            save.gk.Add(new GK { map = Scenes.GridMap, xx = new[] { 3, 1, 0 } });
            Menu(save, android: true);
            string shown = Run.Do("show GameStart");
            // jinbi_text shows keyanbi (400) and huobi_text shows gamebi (30). The star total of 4
            // is one map's per-difficulty stars added up: 3+1+0.
            Assert.Contains("jinbi_text: 400", shown);
            Assert.Contains("huobi_text: 30", shown);
            Assert.Contains("xing_text: 4", shown);
            Assert.Contains("uid_text: ID:[local-user]", shown);
            Assert.Contains("游戏版本_Text: 1.1", shown);
            // Start-up binds the device id to the account on the server and writes the account id
            // into the stored save.
            Assert.Equal(SystemInfo.deviceUniqueIdentifier, Run.Server.bindings["local-user"]);
            Assert.Equal("local-user", ((GAMEDATASAVE)IOHelper.GetData("local-user", typeof(GAMEDATASAVE))).user_id);
            // The role reported to the SDK carries the account id and the save's name.
            GameRoleInfo role = QuickSDK.getInstance().role;
            Assert.Equal("local-user", role.gameRoleID);
            Assert.Equal("塔主", role.gameRoleName);
            Assert.True(PlayerPrefs.HasKey("CJJS_qui"));
            Assert.False(Engine.QuitRequested);
        }

        [Fact]
        public void WithoutTheLauncherTheMenuGoesBackToScene0()
        {
            Run.Start();
            // With gameid cleared, loading scene 1 directly ends back in scene 0 within two
            // frames.
            TD_static.gameid = null;
            Run.Do("scene 1", "frames 2");
            Assert.Equal(0, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        }

        [Fact]
        public void PromoLinkPaysHalfTheDailyGoldOnceAndStaysHiddenOffItsChannel()
        {
            GameStart g = Menu();
            Assert.False(g.jiqinglianjie_ui.activeSelf);
            // The button is hidden here but can still be called. Both presses open the link, yet
            // only one credits 2 gold, to gamebi and to the zj_jinbi tally alike.
            string opened = Console(() => Run.Do("call GameStart.jiqinglianjie_button", "call GameStart.jiqinglianjie_button"));
            Assert.Contains("OpenURL", opened);
            Assert.Equal(2, TD_static.static_GAMEDATASAVE.gamebi);
            Assert.Equal(2, TD_static.static_GAMEDATASAVE.zj_jinbi);
            Assert.Equal("[脚本塔防]赞助金币: 2", g.tishi.neirong.text);
        }

        [Fact]
        public void MenuButtonsOpenOneWindowAtATimeAndLoadingClosesThemAll()
        {
            Menu();
            // Opening the second window closes the first.
            Run.Do("call StartUi_Dow.click_windows_open shangdian_win", "call StartUi_Dow.click_windows_open libao");
            StartUi_Dow dow = Run.Get<StartUi_Dow>();
            Assert.False(dow.windows[0].activeSelf);
            Assert.True(dow.windows[1].activeSelf);
            // Starting a load shows the overlay, closes every window and disables every button.
            // After 100 more frames the scene has reloaded with a new StartUi_Dow whose buttons
            // work.
            Run.Do("call GameLoad.New_Game 1 0", "frames 5");
            Assert.True(dow.loading_wawa.activeSelf);
            Assert.All(dow.windows, w => Assert.False(w.activeSelf));
            Assert.All(dow.buttons, b => Assert.False(b.interactable));
            Assert.Equal("正在加载....4%", dow.loading_text.text);
            Run.Do("frames 100");
            Assert.NotSame(dow, Run.Get<StartUi_Dow>());
            Assert.True(Run.Get<StartUi_Dow>().buttons[0].interactable);
        }

        [Fact]
        public void GoldBuysSilverAtTheRateOfTheAmountAndIsRefusedWhenShort()
        {
            Menu(new GAMEDATASAVE { gamebi = 1500, zj_jinbi = 1500 });
            // One purchase of 1000 gold yields 15000 silver, 15 per gold at this amount. The
            // second is refused because only 500 gold remain.
            Run.Do("call Shangdian.jin_yin 1000", "call Shangdian.jin_yin 1000");
            GAMEDATASAVE s = (GAMEDATASAVE)IOHelper.GetData("GAMEDATASAVE", typeof(GAMEDATASAVE));
            Assert.Equal(500, s.gamebi);
            Assert.Equal(15000, s.keyanbi);
            Assert.Equal(15000, s.zj_yinbi);
        }

        [Fact]
        public void RechargesAreClaimedOnlyWhenTheServerHoldsThemAndOnlyOnce()
        {
            GameStart g = Menu();
            Run.Do("call Shangdian.click_huifu", "frames 1");
            Assert.Equal("暂无金币,充值后永久获得金币。", g.tishi.neirong.text);
            Assert.Equal(0, TD_static.static_GAMEDATASAVE.gamebi);

            // The pending list for the offline key holds one pair, and only its second value, 880,
            // reaches the save. The claim also opens the achievement window, and the entry is gone
            // for the third poll.
            Run.Server.recharges["GAMEDATASAVE"] = new() { new[] { 7, 880 } };
            Run.Do("call Shangdian.click_huifu", "frames 1");
            Assert.Equal("获得金币880;\n点击【战绩】领取奖励！", g.tishi.neirong.text);
            Assert.Equal(880, TD_static.static_GAMEDATASAVE.gamebi);
            Assert.Equal(880, TD_static.static_GAMEDATASAVE.zj_jinbi);
            Assert.True(Run.Get<StartUi_Dow>().zj_win.activeSelf);

            Run.Do("call Shangdian.click_huifu", "frames 1");
            Assert.Equal("暂无金币,充值后永久获得金币。", g.tishi.neirong.text);
            Assert.Equal(880, TD_static.static_GAMEDATASAVE.gamebi);
        }

        [Fact]
        public void AnSdkOrderIsNeverPaidAndThePollFindsNoRecharge()
        {
            // The before hook adds an entry to the server's re table ahead of start-up, which
            // routes the payment through the SDK.
            Menu(new GAMEDATASAVE(), android: true, before: s => s.re["111"] = "1");
            Run.Do("frames 3", "call Shangdian.game_pay 960");
            // The SDK order ends with the pay-failed text and the arrival notice shows. After 260
            // frames of polling, the notice is hidden with no gold credited and no quit requested.
            Assert.EndsWith("pay failed cporderidzzw", TD_static.Qui_sdk.text_test.text);
            Assert.True(Run.Get<youbian>().transform.Find("jinbi_daozhang").gameObject.activeSelf);
            Run.Do("frames 260");
            Assert.False(Run.Get<youbian>().transform.Find("jinbi_daozhang").gameObject.activeSelf);
            Assert.Equal(0, TD_static.static_GAMEDATASAVE.gamebi);
            Assert.False(Engine.QuitRequested);
        }

        [Fact]
        public void WithoutTheSdkSwitchTheShopOpensTheWebPayPage()
        {
            Menu(new GAMEDATASAVE(), android: true);
            // Without that entry, the shop opens the web pay page, whose query carries the amount,
            // the device id and the account.
            string opened = Console(() => Run.Do("frames 1", "call Shangdian.game_pay 960"));
            Assert.Contains("OpenURL http://www.td-server.example/php/shanpay.php?WIDout_trade_no=AZ&WIDsubject=960套餐【我的塔防MyTD】&WIDtotal_fee=9.6&WIDbody=960套餐【我的塔防MyTD】&sbm="
                + SystemInfo.deviceUniqueIdentifier + "&uid=local-user", opened);
        }

        [Fact]
        public void ACheatedSaveIsReportedByThePollAndTheDeviceIsShutOutFromThenOn()
        {
            // gamebi 5000 with a zj_jinbi tally of 0 is reported by the poll. The game asks to
            // quit and the device id goes on the server's blacklist.
            Menu(new GAMEDATASAVE { gamebi = 5000 });
            Run.Do("call Shangdian.game_pay 960", "frames 260");
            Assert.True(Engine.QuitRequested);
            Assert.Contains(SystemInfo.deviceUniqueIdentifier, Run.Server.blacklist);

            // A later start with the device already blacklisted quits at once and sets gongji_dqzb
            // to 1.
            Menu(new GAMEDATASAVE(), before: s => s.blacklist.Add(SystemInfo.deviceUniqueIdentifier));
            Assert.True(Engine.QuitRequested);
            Assert.Equal(1, PlayerPrefs.GetInt("gongji_dqzb"));
        }

        [Fact]
        public void GiftCodesAreCheckedLocallyThenByTheServerAndPaidOnce()
        {
            Menu();
            Run.Do("call StartUi_Dow.click_windows_open libao", "call LiBao.button_lb");
            LiBao lb = Run.Get<LiBao>();
            // An empty code is refused locally, and an unknown one is rejected by the server with
            // the button enabled again.
            Assert.Equal("请输入礼包激活码!!", lb.text_zt.text);
            Run.Do("set LiBao.jihuoma.text ABC123", "call LiBao.button_lb", "frames 1");
            Assert.Equal("无效激活码！", lb.text_zt.text);
            Assert.True(lb.queding.interactable);

            // The server value is pipe-separated: its second to fourth fields land in gamebi,
            // keyanbi and lb_sb. The code is removed from the server once it is paid.
            Run.Server.giftcodes["ABC123"] = "ok|100|2000|1|0|新手礼包|xinshou";
            Run.Do("call LiBao.button_lb", "frames 1");
            Assert.Equal("核对成功!", lb.text_zt.text);
            Assert.Equal(100, TD_static.static_GAMEDATASAVE.gamebi);
            Assert.Equal(2000, TD_static.static_GAMEDATASAVE.keyanbi);
            Assert.Equal(1, TD_static.static_GAMEDATASAVE.lb_sb);
            Assert.Empty(Run.Server.giftcodes);
            Run.Do("call LiBao.button_lb");
            Assert.Equal("该礼包已经领取!!", lb.text_zt.text);

            // A different code with the same trailing fields fails the check and pays nothing.
            Run.Server.giftcodes["XYZ"] = "ok|100|0|0|0|新手礼包|xinshou";
            Run.Do("set LiBao.jihuoma.text XYZ", "call LiBao.button_lb", "frames 1");
            Assert.Equal("核对失败....", lb.text_zt.text);
            Assert.Equal(100, TD_static.static_GAMEDATASAVE.gamebi);
        }

        [Fact]
        public void SettingsGetFirstRunDefaultsAndTheStoredOnesAreAppliedAtStart()
        {
            Run.Start();
            PlayerPrefs.SetInt("siyin_s_2", 1);
            PlayerPrefs.SetInt("HUAZHI", 2);
            Run.Do("frames 12", "call landing.button_go_game", "frames 3");
            // The first run writes sound and health-bar flags of 1, and the stored HUAZHI of 2
            // gives quality level 0.
            Assert.Equal(1, PlayerPrefs.GetInt("IS_Shengyin"));
            Assert.Equal(1, PlayerPrefs.GetInt("IS_Xuetiao"));
            Assert.Equal(0, QualitySettings.GetQualityLevel());
            Assert.Equal(1f, AudioListener.volume);

            PlayerPrefs.SetInt("IS_Shengyin", 0);
            PlayerPrefs.SetInt("HUAZHI", 1);
            // Stored values are applied when scene 1 reloads: HUAZHI 1 gives quality 3, and sound
            // off gives a volume of 0.
            Run.Do("scene 1", "frames 2");
            Assert.Equal(0f, AudioListener.volume);
            Assert.Equal(3, QualitySettings.GetQualityLevel());
        }

        [Fact]
        public void NameEntryMasksBannedWordsAndStoresAShortName()
        {
            GameStart g = Menu();
            Run.Do("call StartUi_Dow.click_windows_open luru_name", "frames 2", "set user_luru.name_text.text 我是管理员");
            InputField name = Run.Get<user_luru>().transform.Find("name_text").GetComponent<InputField>();
            // Banned words are masked as they are typed.
            Assert.Equal("我是***", name.text);
            // Eight characters are refused with a length message, while a two-character name is
            // stored with is_name set and shown in the name text.
            Run.Do("set user_luru.name_text.text 一二三四五六七八", "call user_luru.click_luru_user");
            Assert.Equal("称号长度(7)并不能为空！", g.tishi.neirong.text);
            Run.Do("set user_luru.name_text.text 塔主", "call user_luru.click_luru_user", "frames 1");
            Assert.Equal("塔主", g.tishi.neirong.text);
            Assert.True(((GAMEDATASAVE)IOHelper.GetData("GAMEDATASAVE", typeof(GAMEDATASAVE))).is_name);
            Assert.Contains("t: 塔主", Run.Do("show user_name_text"));
        }

        [Fact]
        public void TipsTickerCyclesTheServerTipsAndHidesOffline()
        {
            Menu();
            XiaoTiShi x = Run.Get<XiaoTiShi>();
            Run.Do("frames 1");
            string first = x.tishi_text.text;
            // The first tip shows in cyan, and 260 frames later a different one shows in white.
            Assert.StartsWith("每日签到", first);
            Assert.Equal(Color.cyan, x.tishi_text.color);
            Run.Do("frames 260");
            Assert.NotEqual(first, x.tishi_text.text);
            Assert.Equal(Color.white, x.tishi_text.color);

            // Started offline, the ticker is absent, so Run.Get throws.
            Run.Start(online: false);
            PlayerPrefs.SetInt("siyin_s_2", 1);
            Run.Do("frames 12", "call landing.button_go_game", "frames 3");
            Assert.Throws<ArgumentException>(() => Run.Get<XiaoTiShi>());
        }

        [Fact]
        public void ClearingLocalDataLeavesAFreshSaveWithDefaultSettings()
        {
            Menu(new GAMEDATASAVE { gamebi = 70, zj_jinbi = 70 });
            PlayerPrefs.SetString("shangci", "someone");
            // Clearing removes stored preferences such as shangci and siyin_s_2, writes IS_Texiao
            // back as 1, and resets the stored and shown gold to 0.
            Run.Do("call GameStart.Die_save", "frames 1");
            Assert.False(PlayerPrefs.HasKey("shangci"));
            Assert.False(PlayerPrefs.HasKey("siyin_s_2"));
            Assert.Equal(1, PlayerPrefs.GetInt("IS_Texiao"));
            Assert.Equal(0, ((GAMEDATASAVE)IOHelper.GetData("GAMEDATASAVE", typeof(GAMEDATASAVE))).gamebi);
            Assert.Contains("huobi_text: 0", Run.Do("show GameStart"));
        }
    }
}
