/*
 * Builds hover text for buffs. On pointer enter it activates zhuxi and sends it a description
 * chosen by BUFF. Cases 1 to 5 read a level from a TD_static field and derive bonus, duration and
 * cooldown from it. Case 10 reads the selected tower's element and shows its damage percentages
 * against each element, adjusted by game_xkj upgrades.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class on_zhuxi_BUFF : MonoBehaviour,IPointerEnterHandler {
    public zhuxi zhuxi;
    /// <summary>
    /// BUFF的ID
    /// </summary>
    public int BUFF;

    public void OnPointerEnter(PointerEventData eventData)
    {//鼠标进入
        zhuxi.gameObject.SetActive(true);
        jineng_miaoshu();//描述
    }    
    void jineng_miaoshu()
    {//描述
        switch (BUFF)
        {
            // Each level adds 10 percent, 3 seconds of duration and 3 seconds off a 120-second
            // cooldown. Example: level 4 gives bonus 40, duration 34 and CD 108. The bonus is
            // computed in float, so it may print with extra digits.
            case 1:
                int jili = TD_static.jili;
                zhuxi.NEW("激励" + jili + "：额外获得攻速+" + jili * 0.1f * 100 + "%,持续" + (30 + jili * 3) + "秒,CD" + (120 - jili * 3) + "秒.", Color.white);
                break;
            case 2:
                int guwu = TD_static.guwu;
                zhuxi.NEW("鼓舞" + guwu + "：额外获得攻击力+" + guwu * 0.1f * 100 + "%,持续" + (30 + guwu * 3) + "秒,CD" + (120 - guwu * 3) + "秒.", Color.white);
                break;
            case 3:
                int chengzhang = TD_static.chengzhang;
                // This bonus is level times 100 percent, ten times the rate of the others.
                // Example: level 2 shows 200%.
                zhuxi.NEW("成长" + chengzhang + "：额外获得经验+" + chengzhang * 100 + "%,持续" + (30 + chengzhang * 3) + "秒,CD" + (120 - chengzhang * 3) + "秒.", Color.white);
                break;
            case 4:
                int tounao = TD_static.tounao;
                // This bonus uses 5 percent per level. Example: level 4 shows 20.
                zhuxi.NEW("头脑风暴" + tounao + "：额外获得智慧+" + tounao * 0.05f * 100 + "%,持续" + (30 + tounao * 3) + "秒,CD" + (120 - tounao * 3) + "秒.", Color.white);
                break;
            case 5:
                int fanwei = TD_static.fanwei;
                zhuxi.NEW("范围探测" + fanwei + "：额外获得范围+" + fanwei * 0.1f * 100 + "%,持续" + (30 + fanwei * 3) + "秒,CD" + (120 - fanwei * 3) + "秒.", Color.white);
                break;
            case 10:
                // Starts at 200% against the countered element and 40% against the resisting one.
                // The element's own upgrade adds 10 per level to the first, and shuxing_zhenduei
                // adds 50 to it and takes 10 from the second. Example: shuxing_di_x 3 with
                // zhenduei gives 280% and 30%.
                int xkj_shuxing_dmg = 200;
                int xkj_shuxing_dps_d = 40;
                // The cycle runs 地 over 水, 水 over 火, 火 over 风 and 风 over 地. The reduced figure
                // applies against the element that beats the tower's own. A ShuXing value with no
                // case here calls NEW at all.
                switch (GameData.gamedata.gamectrl.UI_SHENGJI.tadata.shuxing)
                {
                    case ShuXing.地:
                        if (GameData.gamedata.game_xkj.shuxing_di)
                        {
                            xkj_shuxing_dmg += (GameData.gamedata.game_xkj.shuxing_di_x * 10);
                        }
                        if (GameData.gamedata.game_xkj.shuxing_zhenduei)
                        {
                            xkj_shuxing_dmg += 50; xkj_shuxing_dps_d -= 10;
                        }
                        zhuxi.NEW("【地】属性相克：\n【地 > 地(100%)】\n【地 > 水(" + xkj_shuxing_dmg + "%)】\n【地 > 火(100%)】\n【地 > 风("+xkj_shuxing_dps_d+"%)】", Color.green);
                        break;
                    case ShuXing.水:
                        if (GameData.gamedata.game_xkj.shuxing_shui)
                        {
                            xkj_shuxing_dmg += (GameData.gamedata.game_xkj.shuxing_shui_x * 10);
                        }
                        if (GameData.gamedata.game_xkj.shuxing_zhenduei)
                        {
                            xkj_shuxing_dmg += 50; xkj_shuxing_dps_d -= 10;
                        }
                        zhuxi.NEW("【水】属性相克：\n【水 > 地(" + xkj_shuxing_dps_d + "%)】\n【水 > 水(100%)】\n【水 > 火(" + xkj_shuxing_dmg + "%)】\n【水 > 风(100%)】", Color.cyan);
                        break;
                    case ShuXing.火:
                        if (GameData.gamedata.game_xkj.shuxing_huo)
                        {
                            xkj_shuxing_dmg += (GameData.gamedata.game_xkj.shuxing_huo_x * 10);
                        }
                        if (GameData.gamedata.game_xkj.shuxing_zhenduei)
                        {
                            xkj_shuxing_dmg += 50; xkj_shuxing_dps_d -= 10;
                        }
                        zhuxi.NEW("【火】属性相克：\n【火 > 地(100%)】\n【火 > 水(" + xkj_shuxing_dps_d + "%)】\n【火 > 火(100%)】\n【火 > 风(" + xkj_shuxing_dmg + "%)】", Color.red);
                        break;
                    case ShuXing.风:
                        if (GameData.gamedata.game_xkj.shuxing_feng)
                        {
                            xkj_shuxing_dmg += (GameData.gamedata.game_xkj.shuxing_feng_x * 10);
                        }
                        if (GameData.gamedata.game_xkj.shuxing_zhenduei)
                        {
                            xkj_shuxing_dmg += 50; xkj_shuxing_dps_d -= 10;
                        }
                        zhuxi.NEW("【风】属性相克：\n【风 > 地(" + xkj_shuxing_dmg + "%)】\n【风 > 水(100%)】\n【风 > 火(" + xkj_shuxing_dps_d + "%)】\n【风 > 风(100%)】", Color.yellow);
                        break;
                }

                break;

            default:
                break;
        }
    }
}
