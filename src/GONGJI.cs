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
            return;
        }
        //一颗子弹只打一次
        zidan.gongjicishu++;
        zidan.shan();
        guaidata.SH(xiaoguo.lei, xiaoguo.shanghai, tadata, xiaoguo.shuxing);
        //怪物被击中的技能(黑洞)
        guaidata.guai_jineng.jizhong_xiaoguo(guaidata, tadata);
        //乾坤(开) 每击中用1铜币
        if (tadata.texiao_huihuo_IS && !GameData.gamedata.game_xkj.qiankun && GameData.gamedata.money > 0)
        {
            GameData.gamedata.money -= 1;
        }
        //经验 击杀
        tadata.jingyan(xiaoguo.shanghai);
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
