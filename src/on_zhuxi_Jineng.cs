/*
 * Shows a skill tooltip on hover. It activates zhuxi and passes it a description, indexed by
 * jineng, from SHENGJI.tadata's beidong list when beidong_sueiji is 0 or its sueiji list when it
 * is 1. Other modes show zhuxi without calling NEW, and the exit handler is empty.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class on_zhuxi_Jineng : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler {
    public UI_SHENGJI SHENGJI;
    public zhuxi zhuxi;
    /// <summary>
    /// 0 被动 1随机
    /// </summary>
    public int beidong_sueiji;
    public int jineng;

    public void OnPointerEnter(PointerEventData eventData)
    {//鼠标进入
        zhuxi.gameObject.SetActive(true);
        jineng_miaoshu();//描述
    }

    public void OnPointerExit(PointerEventData eventData)
    {//鼠标离开
    }

    void jineng_miaoshu()
    {//描述
  
        switch(beidong_sueiji)
        {
            case 0:
                zhuxi.NEW(SHENGJI.tadata.beidong[jineng].get_jineng_miaoshu(), Color.white);
                break;
            case 1:
                zhuxi.NEW(SHENGJI.tadata.sueiji[jineng].get_jineng_miaoshu(), Color.white);
                break;
            default:
                break;
        }
    }

}
