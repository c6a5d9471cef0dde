using UnityEngine;
using UnityEngine.EventSystems;

public class on_zhuxi_Diren_buff : MonoBehaviour,IPointerEnterHandler {
    /// <summary>
    /// 敌人信息窗
    /// </summary>
    [SerializeField]
    UI_Diren ui_diren;
    /// <summary>
    /// 烛熙
    /// </summary>
    [SerializeField]
    zhuxi zhuxi;
    /// <summary>
    /// buff文本信息ID
    /// </summary>
    [SerializeField]
    int buff_i;

    public void OnPointerEnter(PointerEventData eventData)
    {
        zhuxi.gameObject.SetActive(true);
        diren_buff();
    }
    /// <summary>
    /// 敌人的buff信息
    /// </summary>
    public void diren_buff()
    {//设置属性
        // buff_i must be a valid index into ui_diren.buff_text_zhuxi.
        zhuxi.NEW(ui_diren.buff_text_zhuxi[buff_i], Color.white);
    }
}
