using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 塔的升级界面
/// </summary>
public class UI_SHENGJI : MonoBehaviour {
    /// <summary>
    /// 选中的塔
    /// </summary>
    public TaData tadata;
    /// <summary>
    /// 注释框
    /// </summary>
    public zhuxi zhuxi;
    /// <summary>
    /// 分叉升级的选择窗
    /// </summary>
    public GameObject fencha_shengji;

    [Header("指挥技能(按钮和CD遮罩)")]
    public Button jili_button;
    public Image jili_zhe;
    public Button guwu_button;
    public Image guwu_zhe;
    public Button chengzhang_button;
    public Image chengzhang_zhe;
    public Button tounao_button;
    public Image tounao_zhe;
    public Button fanwei_button;
    public Image fanwei_zhe;

    [Header("属性描述(注释框显示)")]
    public string xx_gongji;
    public string xx_sudu;
    public string xx_fanwei;
    public string xx_jineng;
    public string xx_exp;
    public string xx_chengzhang;
    public string xx_beidong;
    /// <summary>
    /// 主动技能
    /// </summary>
    public List<JiNeng> zd_jineng = new List<JiNeng>();

    /// <summary>
    /// 按 tadata 刷新界面
    /// </summary>
    public void NEW() {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// 取消分叉升级
    /// </summary>
    public void button_fencha_shengji_quxiao() {
        fencha_shengji.SetActive(false);
    }
}
