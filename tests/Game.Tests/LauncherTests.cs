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
            Run.Start();
            string shown = Run.Do("frames 15", "show");
            Assert.Contains("banben_text: 游戏版本:1.1", shown);
            Assert.Contains("SBM: 设备:" + SystemInfo.deviceUniqueIdentifier, shown);
            Assert.Equal(10, PlayerPrefs.GetInt("GG_J"));
            Assert.Equal(5, TD_static.Day_J);
            Assert.True(TD_static.Is_Taxml_data && TD_static.Taxml_data.Count > 0);
            Assert.True(TD_static.Is_Zuhexml_data && TD_static.Zuhexml.Count > 0);
            Assert.Contains("biaoti: 公告", shown);
            Assert.Equal(1f, Run.Get<landing>().load_image.fillAmount);
        }

        [Fact]
        public void OfflineTowerDataComesFromCacheThenShippedFile()
        {
            Run.Start(online: false);
            Run.Do("frames 3");
            Assert.True(TD_static.Is_Taxml_data && TD_static.Taxml_data.Count > 0);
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
            Run.Do("frames 2", "call landing.button_denglu", "frames 20");
            Assert.Contains("denglu_text: local-user", Run.Do("show"));
            Assert.Contains("... 进入游戏(local-user) ...", Run.Do("show"));
            Run.Do("call landing.button_out_denglu", "frames 20");
            Assert.Contains("denglu_text: 未登陆", Run.Do("show"));
        }
    }
}
