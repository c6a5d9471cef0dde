/*
 * Plays the grid battle scene through Run's commands and checks towers, the upgrade panel, skills,
 * combinations and power. The helpers turn grid tiles into world tap points, build a base on a
 * tile, then tap the base and build a tower on it; the newest tower is read from the CHI pool.
 * Tests that run waves step frames in bounded loops until the expected effect appears. Most tests
 * end by asserting that Run.Errors stayed empty, so an exception raised inside the game during the
 * test fails it. Time.timeScale is a shared static that the tests change, and each one sets it
 * back to 1.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The towers' jobs in the grid battle (scene 2), run through the host's commands.</summary>
    public class TowerTests
    {
        /// <summary>World (x, z) of grid tile (row, column), as Map_guanli lays them. Monsters walk along row 8.</summary>
        internal static string Tap(int row, int col) { return "tap " + (col * 30 - 240) + " " + (row * 30 - 240); }

        /// <summary>Builds a base (button 2: 塔基1, 3: 塔基2) on the tile, as the player taps and presses.</summary>
        internal static void Base(int row, int col, int button = 2)
        {
            Run.Do(Tap(row, col), "call Map_guanli.Map_button " + button, "frames 2");
        }

        /// <summary>Taps a tower base at world (x, z) and builds tower i of GameData.Ta on it.</summary>
        internal static TaData Build(float x, float z, int i)
        {
            // The tap is formatted with the invariant culture so that -67.5 is not written as
            // -67,5 under a comma-decimal culture. The new tower is taken as the last value in the
            // CHI_Tadata dictionary.
            Run.Do(System.FormattableString.Invariant($"tap {x} {z}"), "call UI_JIANZAO.xuanze " + i, "call UI_JIANZAO.jianzao", "frames 2");
            return CHI.Get_CHI.CHI_Tadata.Values.Last();
        }

        internal static TaData Build(int row, int col, int i)
        {
            Base(row, col);
            return Build((float)(col * 30 - 240), (float)(row * 30 - 240), i);
        }

        static void Hover(Component c)
        {
            // Calls every pointer-enter handler directly with null event data, so tooltips appear
            // without an EventSystem.
            foreach (var h in c.GetComponents<UnityEngine.EventSystems.IPointerEnterHandler>()) h.OnPointerEnter(null);
        }

        [Fact]
        public void TowerBuiltOnBaseKillsMonsterThatWalksIntoRange()
        {
            GameData gd = Run.GridBattle(0);
            // on both sides of the road: 榴弹塔 (火) and 步枪塔 (地), so the wave's element is never resisted by both
            TaData ta = Build(7, 4, 6);
            TaData ta2 = Build(9, 4, 0);
            Assert.Equal("榴弹塔", ta.ta_name);
            Assert.Equal(6, ta.DANCANG);
            Assert.Equal(55, ta.zong_fanwei);
            Run.Do("call BUTTON_nextbo.button_start");
            // Runs waves of up to 30 × 100 frames and stops as soon as either tower has killed
            // something.
            for (int i = 0; i < 30 && ta.Shadi + ta2.Shadi == 0; i++) Run.Do("frames 100");

            Assert.True(ta.Shadi + ta2.Shadi > 0);
            // dieGuai counts every monster death, so it can only be at least the towers' combined
            // kills.
            Assert.True(gd.dieGuai >= ta.Shadi + ta2.Shadi);
            Assert.True(ta.exp > 0 || ta.dengji > 0);
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void UpgradePanelShowsTowerAndAdvancesThroughBranchAndSells()
        {
            GameData gd = Run.GridBattle(0);
            TaData ta = Build(7, 4, 2); // 短弓塔: 进阶分叉 长弓 或 机枪
            GameObject diji = ta.diji;
            Run.Do(Tap(7, 4));
            UI_SHENGJI sj = Run.Get<UI_SHENGJI>();
            Assert.Same(ta, sj.tadata);
            Assert.Contains("ta_name: 短弓塔", Run.Do("show UI_SHENGJI"));
            Run.Do("pointer enter onText1"); // the attack's tooltip
            Assert.StartsWith("攻击力：10", sj.zhuxi.text.text);
            Hover(sj.GetComponentsInChildren<on_zhuxi_BUFF>().First(b => b.BUFF == 10));
            Assert.Equal("【风】属性相克：\n【风 > 地(200%)】\n【风 > 水(100%)】\n【风 > 火(40%)】\n【风 > 风(100%)】", sj.zhuxi.text.text);
            open_xuetiao xt = sj.GetComponentInChildren<open_xuetiao>();
            // Holding the pointer down on the bar toggle sets IS_Xuetiao, and releasing it clears
            // the flag.
            xt.OnPointerDown(null);
            Assert.True(gd.IS_Xuetiao);
            xt.OnPointerUp(null);
            Assert.False(gd.IS_Xuetiao);

            // one upgrade point on attack
            ta.SJD_Now = 1;
            // Spending one point on attack raises zong_gongji from 10 to 11 and uses up the point.
            Run.Do("call UI_SHENGJI.button_jiadian 1");
            Assert.Equal(11, ta.zong_gongji);
            Assert.Equal(0, ta.SJD_Now);

            // not at max level: no advance
            Run.Do("call UI_SHENGJI.button_shengji");
            Assert.False(sj.fencha_shengji.activeSelf);
            ta.dengji = ta.zong_maxdengji;
            // NEW refreshes the panel after dengji is forced to the maximum, so the advance button
            // then opens the branch choice.
            Run.Do("call UI_SHENGJI.NEW", "call UI_SHENGJI.button_shengji");
            Assert.True(sj.fencha_shengji.activeSelf);
            Run.Do("call UI_SHENGJI.button_fencha_shengji_quxiao");
            Assert.False(sj.fencha_shengji.activeSelf);

            // short of copper: refused, the tower stays
            long money = gd.money;
            // 50 copper is less than the 100 the advance costs (see the money - 100 check below),
            // so the tower and the money must stay unchanged.
            gd.money = 50;
            Run.Do("call UI_SHENGJI.button_shengji", "call UI_SHENGJI.button_fencha_shengji 0", "frames 2");
            // A UnityEngine.Object converts to true only while it has not been destroyed, so ta is
            // still alive here and gone after the advance.
            Assert.True(ta);
            Assert.Same(ta, sj.tadata);
            Assert.Equal(50, gd.money);
            gd.money = money;
            Run.Do("call UI_SHENGJI.button_shengji", "call UI_SHENGJI.button_fencha_shengji 0", "frames 2");
            TaData xin = sj.tadata;
            Assert.False(ta);
            Assert.Equal("长弓塔", xin.ta_name);
            Assert.Equal(1, xin.fenzhi);
            Assert.Equal(money - 100, gd.money);
            Assert.Same(xin, diji.GetComponent<DIJI>().tadata);
            // The advanced tower replaces the old one in the pool, and the base's DIJI now points
            // at the new tower.
            Assert.Single(CHI.Get_CHI.CHI_Tadata);

            // sell: half of 60 + 100 back, the base is free again
            Assert.Equal(2, gd.ta_renkou_now);
            Run.Do("call UI_SHENGJI.button_maichu", "frames 2");
            Assert.Equal(money - 100 + 80, gd.money);
            Assert.Equal(0, gd.ta_renkou_now);
            Assert.False(xin);
            Assert.True(diji.activeSelf);
            Assert.Null(diji.GetComponent<DIJI>().tadata);
            Assert.False(sj.gameObject.activeSelf);
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void CommandAbilityBoostsTowerUntilItRunsOutAndWaitsItsCooldown()
        {
            GameData gd = Run.GridBattle(0);
            // Sets the tech level to 10 and rebuilds the ability from it; the tooltip below
            // reports level 10.
            TD_static.KEJICHI["头脑风暴"] = 10;
            Run.Do("call GameData.tounao_new");
            TaData ta = Build(7, 4, 6); // 榴弹塔, 智慧10
            Run.Do(Tap(7, 4), "frames 1");
            UI_SHENGJI sj = Run.Get<UI_SHENGJI>();
            Hover(sj.tounao_button);
            Assert.Equal("头脑风暴10：额外获得智慧+50%,持续60秒,CD90秒.", sj.zhuxi.text.text);

            // the first 60 seconds of the battle the button waits
            Assert.False(sj.tounao_button.interactable);
            // Speeding up game time lets 150 frames pass the first 60 seconds, during which the
            // button stays disabled. Time.timeScale is set back to 1 so the following frames run
            // at normal speed.
            Time.timeScale = 20;
            Run.Do("frames 150");
            Time.timeScale = 1;
            Assert.True(sj.tounao_button.interactable);
            sj.tounao_button.onClick.Invoke();
            Run.Do("frames 2");
            Assert.NotNull(ta.tounao);
            // Wisdom 10 plus the 50% boost gives 15.
            Assert.Equal(15, ta.zong_jineng);
            Assert.False(sj.tounao_button.interactable);

            // 60 seconds later the boost is gone
            Time.timeScale = 20;
            // Once the boost's 60 seconds have run out, the effect is destroyed and zong_jineng
            // falls back to 10.
            Run.Do("frames 152");
            Time.timeScale = 1;
            Assert.False(ta.tounao);
            Assert.Equal(10, ta.zong_jineng);
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void EarthElementTowerCallsMeteorThatStunsAndShowsItsSkills()
        {
            GameData gd = Run.GridBattle(0);
            TaData ta = Build(7, 4, 19); // 石像塔: 元素, 土元素1
            Run.Do(Tap(7, 4));
            UI_SHENGJI sj = Run.Get<UI_SHENGJI>();
            // The tooltip below states 8 attacks per meteor, which matches this counter.
            Assert.Equal(8, ta.tuyuansu_cishu);
            Image tu = sj.bd_tubiao[1];
            Assert.True(tu.gameObject.activeSelf);
            // The skill icon is tinted with the skill's own colour.
            Assert.Equal(ta.beidong[1].get_jineng_color(), tu.color);
            Hover(tu);
            Assert.StartsWith("土元素1:每攻击<color=yellow>8次</color>", sj.zhuxi.text.text);
            // All windows are closed before the wave starts.
            Run.Do("call GameCtrl.Close_Allwin");

            ta.SJD_Now = 0;
            gd.gamechuguai.now_bo = 20; // 第21波的怪够厚, 陨石落下时还活着
            Run.Do("call BUTTON_nextbo.button_start");
            bool stun = false;
            for (int i = 0; i < 30 && !stun; i++)
            {
                Run.Do("frames 50");
                // A stun shows as a positive xuanyun_time on any monster on the map.
                stun = CHI.Get_CHI.CHI_MapGuaidata.Values.Any(g => g.guaigo.xuanyun_time > 0);
            }
            Assert.True(stun);
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void ActiveSkillsToggleFromPanelAndShortcutBar()
        {
            GameData gd = Run.GridBattle(0);
            TaData ta = Build(7, 4, 0);
            TaData nb = Build(7, 5, 2);
            // a tower holding 乾坤1 and 土豪1 (skills the XML gives no tower yet)
            ta.beidong.Add(new JiNeng { now_JINENG = jineng.乾坤1 });
            ta.beidong.Add(new JiNeng { now_JINENG = jineng.土豪1 });
            // NEW recomputes the tower with the added skills, and that brings up the shortcut bar
            // hao_kj.
            ta.NEW();
            Assert.True(gd.hao_kj.gameObject.activeSelf);
            Run.Do(Tap(7, 4));
            UI_SHENGJI sj = Run.Get<UI_SHENGJI>();
            Assert.Equal(2, sj.zd_jineng.Count);
            Hover(sj.zd_button[0]);
            Assert.StartsWith("乾坤1(主动)", sj.zhuxi.text.text);

            // Switching 乾坤1 on changes the element to 水, attack to 12 × 6 = 72 and duochong to 1;
            // the second press switches it off and restores 地 and 12.
            Run.Do("call UI_SHENGJI.button_zd_jineng 0");
            Assert.True(ta.texiao_huihuo_IS);
            Assert.Equal(ShuXing.水, ta.shuxing);
            Assert.Equal(12 * 6, ta.zong_gongji);
            Assert.Equal(1, ta.duochong);
            Run.Do("call UI_SHENGJI.button_zd_jineng 0");
            Assert.Equal(ShuXing.地, ta.shuxing);
            Assert.Equal(12, ta.zong_gongji);

            // 土豪1 from the shortcut bar: 500 copper, allies in range +30% attack
            gd.money = 600;
            Run.Do("call hao_kuaijie.button_kuaijie 0");
            // 600 - 500 = 100 copper remain, and the neighbour's attack of 10 goes up 30% to 13.
            Assert.Equal(100, gd.money);
            Assert.Equal(13, nb.zong_gongji);
            Run.Do("call hao_kuaijie.button_kuaijie 0");
            // A second press right afterwards costs nothing more.
            Assert.Equal(100, gd.money);
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void TowerTypesOnBuildingMatchCombinationAndGainItsSkills()
        {
            GameData gd = Run.GridBattle(0);
            TaData gong = Build(7, 4, 2); // 短弓 on a base of one: 远射 (强化探测)
            Assert.Equal(jineng.强化探测I, gong.sueiji.Single().get_jineng);
            Assert.Equal(55, gong.zong_fanwei);

            // 火力协同: 枪 and 弓 on a base of two
            Base(7, 6, 3);
            TaData qiang = Build(-67.5f, -30, 0);
            // A single tower on the pair base has no combination yet; the second tower completes
            // it and both towers gain the same two skills.
            Assert.Empty(qiang.sueiji);
            TaData gong2 = Build(-52.5f, -30, 2);
            Assert.Equal(new[] { jineng.强化攻速I, jineng.强化暴击I }, qiang.sueiji.Select(j => j.get_jineng));
            Assert.Equal(new[] { jineng.强化攻速I, jineng.强化暴击I }, gong2.sueiji.Select(j => j.get_jineng));
            // Expected value: 1.2 × 1.05 = 1.26, compared to three decimals.
            Assert.Equal(1.2f * 1.05f, qiang.zong_sudu, 3);
            Run.Do("frames 30");
            Assert.True(qiang.transform.Find("Ta_CDtiao/ZuHe").gameObject.activeSelf);

            // selling one of the two breaks the combination
            Run.Do("tap -67.5 -30", "call UI_SHENGJI.button_maichu", "frames 2");
            Assert.Empty(gong2.sueiji);
            // With the combination broken, gong2's speed falls back to 1.
            Assert.Equal(1f, gong2.zong_sudu, 3);

            // the recipe panel lists the recipes by cells
            gd.ui_top.ZuhePf_ui.SetActive(true);
            Run.Do("frames 2", "call zuhe_peifang.xianshi 2");
            Assert.Contains("shiyong: 适用2格(车)", Run.Do("show zuhe_peifang"));
            // xianshi 2 shows the 2-cell recipes, one ZUHE_ZHANSHI entry for each item in zuhe_2.
            Assert.Equal(gd.gamezuhe.zuhe_2.Count, Run.Get<zuhe_peifang>().GetComponentsInChildren<ZUHE_ZHANSHI>().Length);
            Assert.Equal("", Run.Errors.ToString());
        }
   
        [Fact]
        public void BatteryAndGeneratorTowersStoreAndChargePowerUntilSold()
        {
            GameData gd = Run.GridBattle(0);
            gd.money = 1000;
            TaData xianquan = Build(7, 4, 20); // 线圈塔: 电池1 (8)
            // The power label reads current / maximum, and the 8 comes from the battery skill.
            Assert.Equal("0 / 8", gd.ui_top.Dian.text);
            Build(9, 4, 21);                   // 电网塔: 发电1 (0.5 a second)
            Assert.Equal(8, gd.Max_DianLiang);
            Assert.Equal(0.5f, gd.Max_CDianLiang);
            Run.Do("frames 300");
            // At 0.5 per second about 3 has built up; the range allows for frame timing.
            Assert.InRange(gd.Now_DianLiang, 2.5f, 3.5f);
            Run.Do("frames 1000");
            // After 1000 more frames the stored power is capped at the maximum of 8.
            Assert.Equal(8f, gd.Now_DianLiang);

            // without storage nothing more is stored
            Run.Do(Tap(7, 4), "call UI_SHENGJI.button_maichu", "frames 2");
            Assert.False(xianquan);
            Assert.Equal(0, gd.Max_DianLiang);
            Assert.Equal(0f, gd.Now_DianLiang);
            Assert.Equal("", Run.Errors.ToString());
        }

        [Fact]
        public void MenuCombinationListShowsEveryCombinationOfTheXml()
        {
            Run.Start();
            PlayerPrefs.SetInt("siyin_s_2", 1);
            Run.Do("frames 12", "call landing.button_go_game", "frames 3");
            GameObject.Find("button_zuhejieshao_win").GetComponent<Button>().onClick.Invoke();
            Run.Do("frames 2");
            UI_zuhejieshao js = Run.Get<UI_zuhejieshao>();
            Assert.Equal(TD_static.Zuhexml.Count, js.list_jieshao.Count);
            Assert.Equal("枪械精修", js.list_jieshao[0].name_text.text);
            Assert.Equal("2组合", js.list_jieshao[3].zuhe_text.text);
            Assert.Equal(new[] { true, true, false }, js.list_jieshao[3].ta.Take(3).Select(t => t.gameObject.activeSelf));
            // Each entry is 105 high plus a fixed 70, so 10 combinations would give 70 + 1050 =
            // 1120.
            Assert.Equal(70 + TD_static.Zuhexml.Count * 105, js.uitudi.sizeDelta.y);

            // without the XML data the window lists the combinations its scene holds; a section button
            // still scrolls past the sections before it
            Run.Start();
            PlayerPrefs.SetInt("siyin_s_2", 1);
            Run.Do("frames 12", "call landing.button_go_game", "frames 3");
            js = (UI_zuhejieshao)Host.Find("UI_zuhejieshao", true);
            var lists = new[] { js.zuhe.zuhe_1, js.zuhe.zuhe_2, js.zuhe.zuhe_4, js.zuhe.zuhe_6 };
            // Sorts the XML combinations into the scene's lists by the length of tj (1, 2, 4, 6 →
            // lists 0 to 3), so the window has the same entries to show without the XML.
            foreach (zuhe z in TD_static.Zuhexml) lists[System.Array.IndexOf(new[] { 1, 2, 4, 6 }, z.tj.Length)].Add(z);
            try
            {
                // The flag is cleared inside try so that the finally block always restores it for
                // later tests.
                TD_static.Is_Zuhexml_data = false;
                GameObject.Find("button_zuhejieshao_win").GetComponent<Button>().onClick.Invoke();
                // Section 3 is the fourth list, so the scroll position is the entry count of the
                // first three lists times 105.
                Run.Do("frames 2", "call UI_zuhejieshao.button_xuanze 3");
            }
            finally { TD_static.Is_Zuhexml_data = true; }
            Assert.Equal(TD_static.Zuhexml.Count, js.list_jieshao.Count);
            Assert.Equal((js.zuhe.zuhe_1.Count + js.zuhe.zuhe_2.Count + js.zuhe.zuhe_4.Count) * 105, js.uitudi.anchoredPosition.y);
            Assert.True(js.zuhe.zuhe_4.Count > 0);
        }
    }
}
