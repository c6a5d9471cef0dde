/*
 * Build panel for a selected tower pad: xuanze highlights one button and shows that prefab's name,
 * text and cost, and jianzao pays coins and units, places the prefab on the pad, links pad and
 * tower, hides the pad and reruns combination matching.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 建造界面(点塔基打开)
/// </summary>
public class UI_JIANZAO : MonoBehaviour {
    /// <summary>
    /// 选中的塔基
    /// </summary>
    public GameObject diji;
    /// <summary>
    /// 选中要建的塔
    /// </summary>
    public TaData tadata;
    /// <summary>
    /// 塔的按钮图(选中时变色)
    /// </summary>
    public Image[] ta_anniu = new Image[0];
    /// <summary>
    /// 选中塔的名字 介绍 价格
    /// </summary>
    public Text ta_name, ta_jieshao, ta_jiage;

    /// <summary>
    /// 塔按钮: 选中 GameData.Ta 的第 i 座塔
    /// </summary>
    public void xuanze(int i) {
        color_huanyuan();
        ta_anniu[i].color = Color.green;
        // This is the prefab's component, so the shown cost and later checks use base values.
        tadata = GameData.gamedata.Ta[i].GetComponent<TaData>();
        ta_name.text = tadata.ta_name;
        ta_jieshao.text = tadata.Ta_jieshao;
        ta_jiage.text = tadata.mairu_money + "铜币 " + tadata.renkou + "单位";
    }

    /// <summary>
    /// 建造按钮: 在选中的塔基上建造选中的塔(花铜币,占单位,加科技)
    /// </summary>
    public void jianzao() {
        GameData gamedata = GameData.gamedata;
        if (tadata == null || diji == null) {
            return;
        }
        if (gamedata.money < tadata.mairu_money) {
            gamedata.ui_top.top_tishi("铜币不够.", Color.red);
            return;
        }
        if (gamedata.ta_renkou_xianzhi < tadata.renkou) {
            gamedata.ui_top.top_tishi("单位不够.", Color.red);
            return;
        }
        gamedata.money -= tadata.mairu_money;
        gamedata.ta_renkou_now += tadata.renkou;
        //塔放在塔基的位置上,塔基隐藏(同载入)
        GameObject ta = Instantiate(gamedata.Ta[tadata.moxing], diji.transform.position, diji.transform.rotation);
        ta.transform.parent = diji.transform.parent;
        TaData xin = ta.GetComponent<TaData>();
        xin.diji = diji;
        // NEW, run from the tower's Start, sets this again as half of mairu_money.
        xin.maichu_money = tadata.mairu_money / 2;  //出售得一半(升级时同样累加)
        //科技(系科技在塔的 NEW 里)
        gamedata.keji_ta(xin);
        DIJI diji_g = diji.GetComponent<DIJI>();
        diji_g.tadata = xin;
        // The pad stays hidden while a tower stands on it; selling reactivates it.
        diji.SetActive(false);
        gamedata.gamesource.playsource(2, 1, 1);
        gamedata.ui_top.ui_new();
        gamedata.gamectrl.Close_Allwin();
        //建筑上的塔组合匹配(自定义地图放大炮台,同载入)
        if (gamedata.isDiyMap) {
            // On custom maps the turret is doubled and DiyMap redoes matching; otherwise the pad's
            // building does.
            xin.paotai.localScale *= 2;
            DiyMap.diymap.Zf_Pp();
        } else {
            diji_g.g_jianzhu.pp();
        }
    }

    /// <summary>
    /// 颜色还原
    /// </summary>
    public void color_huanyuan() {
        for (int i = 0; i < ta_anniu.Length; i++) {
            ta_anniu[i].color = Color.white;
        }
    }
}
