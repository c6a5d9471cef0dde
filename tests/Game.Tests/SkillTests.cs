using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Tower and monster skills, run on bare components (no scene): the objects stay inactive so no Awake runs.</summary>
    public class SkillTests
    {
        static GameData Battle(int wave)
        {
            var go = new GameObject("Game");
            go.SetActive(false);
            GameData.gamedata = go.AddComponent<GameData>();
            GameData.gamedata.gamechuguai = go.AddComponent<GameChuguai>();
            GameData.gamedata.gamechuguai.now_bo = wave;
            return GameData.gamedata;
        }

        static T Make<T>(string name) where T : Component
        {
            var go = new GameObject(name);
            go.SetActive(false);
            return go.AddComponent<T>();
        }

        [Fact]
        public void TowerSkillTextFollowsTowerLevelAndUpgradeAndShowsItsTier()
        {
            Battle(1).game_xkj = new Game_xkj { damudan = true, damudan_x = 3 };
            TaData ta = Make<TaData>("Ta");
            ta.zong_dengji = 45;
            var jn = new JiNeng();
            jn.set_jineng(jineng.达姆2, ta);

            // threshold 10 + 45/20, damage 4% + 3% from the upgrade, one star for the upgrade
            Assert.Equal("<color=red>[★]</color>达姆弹2(特效):如果怪物护甲低于<color=yellow>12</color>(总等级越高该值越高)，造成额外伤害(攻击力<color=yellow>7%</color>*((护甲-<color=yellow>12</color>)*-1))(护甲越少伤害越高).",
                jn.get_jineng_miaoshu());
            Assert.Equal(Color.yellow, jn.get_jineng_color());
        }

        [Fact]
        public void MonsterArmourSkillScalesWithWaveInTextAndOnSpawn()
        {
            Battle(100);
            GuaiData guai = Make<GuaiData>("Guai");
            guai.hujia_ = 40;
            var skill = new Guai_JiNeng(Guai_JiNeng_enum.战甲, guai);

            Assert.Equal("战甲：护甲*110%。", skill.get_miaoshu());
            skill.xiaoguo(guai);
            Assert.Equal(84, guai.hujia_);
        }

        [Fact]
        public void MonsterHealthSkillRaisesMaximumInTenthsAndRefills()
        {
            Battle(100);
            GuaiData guai = Make<GuaiData>("Guai");
            guai.Hp_max = 1000;
            guai.Hp_now = 10;
            var skill = new Guai_JiNeng(Guai_JiNeng_enum.生命值1, guai);

            Assert.Equal("生命值1：额外获得生命值最大值55%", skill.get_miaoshu());
            skill.xiaoguo(guai);
            // 1.5 * 1.1 = 1.65 is cut to 1.6 before it multiplies
            Assert.Equal(1600L, guai.Hp_max);
            Assert.Equal(1600L, guai.Hp_now);
        }
    }
}
