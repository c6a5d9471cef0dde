using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
namespace Game.Tests
{
    public class Scratch
    {
        readonly ITestOutputHelper o;
        public Scratch(ITestOutputHelper o) { this.o = o; }
        [Fact]
        public void S()
        {
            var err = new System.IO.StringWriter();
            System.Console.SetError(err);
            Run.Start();
            PlayerPrefs.SetInt("siyin_s_2", 1);
            Run.Do("frames 12", "call landing.button_go_game", "frames 3");
            TD_static.static_gk = Scenes.Levels();
            TD_static.IS_load = false;
            TD_static.nandu = 0;
            Run.Do("scene " + Scenes.GridMap, "frames 60");
            Run.Do("tap -120 -30", "call Map_guanli.Map_button 2", "frames 2", "tap -120 -30");
            o.WriteLine("jianzao diji " + Run.Get<UI_JIANZAO>().diji);
            Run.Do("call UI_JIANZAO.xuanze 0", "call UI_JIANZAO.jianzao", "frames 2");
            o.WriteLine("tas " + CHI.Get_CHI.CHI_Tadata.Count);
            TaData ta = CHI.Get_CHI.CHI_Tadata.Values.Last();
            o.WriteLine($"ta {ta.transform.position} fw {ta.zong_fanwei} gj {ta.zong_gongji} sd {ta.zong_sudu} dc {ta.DANCANG}");
            foreach (GameObject p in GameData.gamedata.Guai)
            {
                GuaiData g = p.GetComponent<GuaiData>();
                g.renderers = new Renderer[] { p.AddComponent<MeshRenderer>() };
                var xgo = new GameObject("xuetiao"); xgo.transform.SetParent(p.transform, false);
                g.xuetiao = xgo.AddComponent<Guai_xuetiao>();
                g.xuetiao.guaidata = g;
                Scenes.Fill(g.xuetiao);
            }
            Run.Do("call BUTTON_nextbo.button_start");
            for (int k = 0; k < 15; k++)
            {
                Run.Do("frames 100");
                o.WriteLine($"f{k} guai {CHI.Get_CHI.CHI_MapGuaidata.Count} " + string.Join(",", CHI.Get_CHI.CHI_MapGuaidata.Values.Select(g => g.transform.position + ":" + g.Hp_now)) + $" dc {ta.DANCANG} shadi {ta.Shadi} exp {ta.exp} die {GameData.gamedata.dieGuai}");
            }
            o.WriteLine(err.ToString().Substring(0, System.Math.Min(3000, err.ToString().Length)));
        }
    }
}
