/*
 * On pointer enter, activates zhuxi and shows the description of SHENGJI.zd_jineng at index
 * zd_jineng in white. The exit handler does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class on_zhuxi_zdJineng : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {
    public UI_SHENGJI SHENGJI;
    public zhuxi zhuxi;
    /// <summary>
    /// 主动技能序号
    /// </summary>
    public int zd_jineng;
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
        zhuxi.NEW(SHENGJI.zd_jineng[zd_jineng].get_jineng_miaoshu(), Color.white);


    }
}
