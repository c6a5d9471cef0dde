/*
 * Applies a bullet hit. xiaoguo screens the hit, retires the bullet and calls jizhong. jizhong
 * deals damage, runs the monster's on-hit skill and each tower skill's on-hit, and counts kills.
 * Afterwards xiaoguo may charge one copper coin and gives the tower experience equal to the damage
 * value.
 */
using UnityEngine;

/// <summary>
/// 攻击：子弹击中怪物时的伤害与效果(GameData.JINENG)
/// </summary>
public class GONGJI : MonoBehaviour {
    public void xiaoguo(zidan_xiaoguo xiaoguo, TaData tadata, GuaiData guaidata, ZIDAN zidan)
    {
        //不是场上怪物 或已死 或子弹这一帧已打中别的怪物
        if (guaidata == null || guaidata.die || !zidan.gameObject.activeSelf)
        {
            // A null guaidata also covers objects that aren't registered monsters, since
            // GetChi_Guaidata returns null for them.
            return;
        }
        //一颗子弹只打一次
        zidan.gongjicishu++;
        zidan.shan();
        // erci is false for a direct hit. Skills use it to tell a primary hit from a secondary
        // one.
        jizhong(xiaoguo, tadata, guaidata, false);
        //乾坤(开) 每击中用1铜币
        if (tadata.texiao_huihuo_IS && !GameData.gamedata.game_xkj.qiankun && GameData.gamedata.money > 0)
        {
            GameData.gamedata.money -= 1;
        }
        //经验
        tadata.jingyan(xiaoguo.shanghai);
    }

    /// <summary>
    /// 击中一个怪物: 伤害, 怪物被击中的技能(黑洞), 塔的特效技能, 击杀
    /// erci: 喷射 燃烧的击中(不再溅射)
    /// </summary>
    public void jizhong(zidan_xiaoguo xiaoguo, TaData tadata, GuaiData guaidata, bool erci)
    {
        guaidata.SH(xiaoguo.lei, xiaoguo.shanghai, tadata, xiaoguo.shuxing);
        //怪物被击中的技能(黑洞)
        guaidata.guai_jineng.jizhong_xiaoguo(guaidata, tadata);
        foreach (JiNeng jn in tadata.suoyou_jineng())
        {
            jn.jizhong(xiaoguo, tadata, guaidata, erci);
        }
        // The kill check runs after every skill, so a kill caused by a skill's extra effect on
        // this hit is also credited to the tower.
        if (guaidata.die)
        {
            tadata.Shadi++;
            if (guaidata.chenghao == "老板")
            {
                tadata.shaboss++;
            }
        }
    }
}
