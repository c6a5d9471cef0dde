/*
 * Shows a tooltip for one tower stat. On pointer enter it activates the zhuxi object and passes it
 * the UI_SHENGJI text chosen by shuxing_no, in white. The exit handler is empty.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class onText : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {
    public UI_SHENGJI SHENGJI;
    public zhuxi zhuxi;
    /// <summary>
    /// 1攻击力 2攻速 3范围 4技能 5经验转化 6成长 7被动技能
    /// </summary>
    public int shuxing_no;
    public void OnPointerEnter(PointerEventData eventData)
    {//鼠标进入
        zhuxi.gameObject.SetActive(true);
        ifshuxing_on();//熊熊描述
    }

    public void OnPointerExit(PointerEventData eventData)
    {//鼠标离开
    }
    void ifshuxing_on()
    {//属性描述
        // Values outside 1 to 7 activate zhuxi without calling NEW.
        switch (shuxing_no)
        {
            case 1:
                zhuxi.NEW(SHENGJI.xx_gongji, Color.white);
                break;
            case 2:
                zhuxi.NEW(SHENGJI.xx_sudu, Color.white);
                break;
            case 3:
                zhuxi.NEW(SHENGJI.xx_fanwei, Color.white);
                break;
            case 4:
                zhuxi.NEW(SHENGJI.xx_jineng, Color.white);
                break;
            case 5:
                zhuxi.NEW(SHENGJI.xx_exp, Color.white);
                break;
            case 6:
                zhuxi.NEW(SHENGJI.xx_chengzhang, Color.white);
                break;
            case 7:
                zhuxi.NEW(SHENGJI.xx_beidong, Color.white);
                break;
            default:
                break;
        }
    }
}
