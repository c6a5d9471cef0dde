/*
 * Upgrade panel for one tower: NEW copies tadata's level, stats, kills and sell price into texts,
 * builds the tooltip strings and fills three icon rows. Buttons spend an upgrade point, fire an
 * active skill, advance the tower to a stronger prefab through jinjie, or sell it; each path that
 * alters the tower recalculates it and then calls NEW again. Advancing replaces the TaData
 * instance, so tadata is switched to the new one before refreshing.
 */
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

    [Header("塔信息")]
    public Text ta_name;
    public Text ta_dengji;
    public Text ta_exp;
    public Text ta_gongji;
    public Text ta_sudu;
    public Text ta_fanwei;
    public Text ta_jineng;
    public Text ta_dancang;
    public Text ta_shadi;
    public Text ta_sjd;
    public Text maichu_text;
    /// <summary>
    /// 进阶(满级且有可进阶的武器时可按)
    /// </summary>
    public Button shengji_button;
    /// <summary>
    /// 主动技能按钮的图标(按 zd_jineng 的序号)
    /// </summary>
    public Image[] zd_button = new Image[0];
    /// <summary>
    /// 被动技能 随机技能(组合 阵法)的图标
    /// </summary>
    public Image[] bd_tubiao = new Image[0];
    public Image[] sj_tubiao = new Image[0];

    /// <summary>
    /// 按 tadata 刷新界面
    /// </summary>
    public void NEW() {
        TaData ta = tadata;
        ta_name.text = ta.ta_name;
        ta_dengji.text = "Lv." + ta.dengji + "/" + ta.zong_maxdengji + " (总等级" + ta.zong_dengji + ")";
        // Experience shows MAX at the level cap, otherwise current over the amount needed, e.g.
        // 150/400 at level 3.
        ta_exp.text = ta.dengji >= ta.zong_maxdengji ? "MAX" : ta.exp + "/" + ta.shengji_exp;
        ta_gongji.text = ta.zong_gongji.ToString();
        ta_sudu.text = ta.zong_sudu.ToString("0.##");
        ta_fanwei.text = ta.zong_fanwei.ToString();
        ta_jineng.text = ta.zong_jineng.ToString();
        ta_dancang.text = ta.DANCANG + "/" + ta.zong_dancangmax;
        ta_shadi.text = "击杀" + ta.Shadi + " BOSS" + ta.shaboss;
        ta_sjd.text = ta.SJD_Now.ToString();
        maichu_text.text = "出售(" + ta.maichu_money + ")";
        // Same condition button_shengji checks, so a disabled button and its early return agree.
        shengji_button.interactable = ta.dengji >= ta.zong_maxdengji && ta.Upgrade_weapons.Count > 0;

        //注释框的属性描述
        xx_gongji = "攻击力：" + ta.zong_gongji + "\n基础" + (ta.JICHU_gongJi + ta.x_gj) + " 升级+" + ta.ZUEIHOU_gongji + " 技能+" + (int)(ta.jn_gongji * 100) + "% 光环+" + (int)(ta.Guanghuan_gongji * 100) + "%";
        // Each speed upgrade point is shown as 5%, matching the factor z_data applies.
        xx_sudu = "攻速：每秒攻击" + ta.zong_sudu.ToString("0.##") + "次\n基础" + ta.JICHU_sudu + " 升级+" + ta.ZUEIHOU_sudu * 5 + "% 技能+" + (int)(ta.jn_sudu * 100) + "% 光环+" + (int)(ta.Guanghuan_sudu * 100) + "%";
        xx_fanwei = "范围：" + ta.zong_fanwei + "\n基础" + (ta.JICHU_fanwei + ta.x_fw) + " 升级+" + ta.ZUEIHOU_fanwei + " 技能+" + (int)(ta.jn_fanwei * 100) + "% 光环+" + (int)(ta.Guanghuan_fanwei * 100) + "%";
        xx_jineng = "智慧：" + ta.zong_jineng + "\n基础" + (ta.JICHU_jineng + ta.x_zh) + " 升级+" + ta.ZUEIHOU_jineng + " 技能+" + (int)(ta.jn_jineng * 100) + "% 光环+" + (int)(ta.Guanghuan_jineng * 100) + "%";
        xx_exp = "经验：造成伤害的" + ta.jingyan_beishu * 100 + "%转化为经验,升级获得1个升级点.";
        xx_chengzhang = "成长：升级点" + ta.SJD_Now + ",每点可加攻击力、攻速(5%)、范围或智慧.";
        xx_beidong = "被动技能：";
        //主动技能
        zd_jineng.Clear();
        // Active skills are rebuilt from the passive list in order, so index i of zd_button and of
        // button_zd_jineng refers to the same skill.
        for (int i = 0; i < ta.beidong.Count; i++)
        {
            xx_beidong += "\n" + ta.beidong[i].get_jineng_miaoshu();
            if (JiNeng.IS_zhudong(ta.beidong[i].get_jineng))
            {
                zd_jineng.Add(ta.beidong[i]);
            }
        }
        tubiao(zd_button, zd_jineng);
        tubiao(bd_tubiao, ta.beidong);
        tubiao(sj_tubiao, ta.sueiji);
    }

    //技能图标和颜色,多的隐藏
    void tubiao(Image[] tu, List<JiNeng> jn)
    {
        // Images beyond the skill count are hidden, and skills beyond the image count are not
        // shown.
        for (int i = 0; i < tu.Length; i++)
        {
            tu[i].gameObject.SetActive(i < jn.Count);
            if (i < jn.Count)
            {
                tu[i].sprite = jn[i].get_jineng_tubiao();
                tu[i].color = jn[i].get_jineng_color();
            }
        }
    }

    /// <summary>
    /// 加点 1攻击力 2攻速 3范围 4智慧(用1个升级点)
    /// </summary>
    public void button_jiadian(int i) {
        if (tadata.SJD_Now <= 0)
        {
            return;
        }
        tadata.SJD_Now--;
        switch (i)
        {
            case 1:
                // Attack and wisdom grow by a tenth of the base, at least 1, e.g. base 35 gives +3
                // and base 5 gives +1.
                tadata.ZUEIHOU_gongji += System.Math.Max(1, tadata.JICHU_gongJi / 10);
                break;
            case 2:
                // One point adds 5% attack speed in z_data.
                tadata.ZUEIHOU_sudu += 1;
                break;
            case 3:
                tadata.ZUEIHOU_fanwei += 2;
                break;
            case 4:
                tadata.ZUEIHOU_jineng += System.Math.Max(1, tadata.JICHU_jineng / 10);
                break;
        }
        // Totals are recalculated before the panel reads them.
        tadata.z_data();
        NEW();
    }

    /// <summary>
    /// 使用主动技能
    /// </summary>
    public void button_zd_jineng(int i) {
        // The index comes from the button and assumes NEW has already filled zd_jineng.
        zd_jineng[i].zhudong();
        NEW();
    }

    /// <summary>
    /// 进阶：只有一种武器直接进阶,有分支时打开分叉升级的选择窗
    /// </summary>
    public void button_shengji() {
        if (tadata.dengji < tadata.zong_maxdengji || tadata.Upgrade_weapons.Count == 0)
        {
            return;
        }
        // A single weapon needs no choice; two or more open the branch window, whose button passes
        // the chosen index.
        if (tadata.Upgrade_weapons.Count == 1)
        {
            jinjie(0);
        }
        else
        {
            fencha_shengji.SetActive(true);
        }
    }

    /// <summary>
    /// 分叉升级：选第 i 个武器(分支 i+1)
    /// </summary>
    public void button_fencha_shengji(int i) {
        fencha_shengji.SetActive(false);
        jinjie(i);
    }

    /// <summary>
    /// 进阶成新的塔：花新塔的价格,保留总等级 击杀 技能(组合 阵法)
    /// </summary>
    void jinjie(int i) {
        GameData gd = GameData.gamedata;
        GameObject wuqi = tadata.Upgrade_weapons[i];
        TaData yuan = wuqi.GetComponent<TaData>();
        // The full price of the new prefab is paid, not a difference.
        if (gd.money < yuan.mairu_money)
        {
            gd.ui_top.top_tishi("铜币不够.", Color.red);
            return;
        }
        // Units are checked and charged as the difference, so a weapon needing fewer units returns
        // some.
        if (gd.ta_renkou_xianzhi < yuan.renkou - tadata.renkou)
        {
            gd.ui_top.top_tishi("单位不够.", Color.red);
            return;
        }
        gd.money -= yuan.mairu_money;
        gd.ta_renkou_now += yuan.renkou - tadata.renkou;
        TaData jiu = tadata;
        TaData xin = Instantiate(wuqi, jiu.transform.position, jiu.transform.rotation).GetComponent<TaData>();
        xin.transform.parent = jiu.transform.parent;
        xin.moxing = System.Array.IndexOf(gd.Ta, wuqi);
        xin.suoding = jiu.suoding;
        xin.diji = jiu.diji;
        // With a choice the branch is 1 for the first weapon, 2 for the second; a single path
        // keeps the old branch.
        xin.fenzhi = jiu.Upgrade_weapons.Count > 1 ? i + 1 : jiu.fenzhi;
        // Total level, kills and upgrade points carry over, but dengji and exp do not, so the new
        // tower starts at its prefab level.
        xin.zong_dengji = jiu.zong_dengji;
        xin.Shadi = jiu.Shadi;
        xin.shaboss = jiu.shaboss;
        xin.SJD_Now = jiu.SJD_Now;
        // Spending accumulates across advances; xin.NEW below sets the sell price to half of this
        // sum anyway.
        xin.mairu_money = jiu.mairu_money + yuan.mairu_money;
        xin.maichu_money = jiu.maichu_money + yuan.mairu_money / 2;
        // Random skills are recreated and bound to the new tower; passive skills come from the new
        // prefab.
        for (int j = 0; j < jiu.sueiji.Count; j++)
        {
            JiNeng jn = new JiNeng();
            jn.set_jineng(jiu.sueiji[j].get_jineng, xin);
            xin.sueiji.Add(jn);
        }
        gd.keji_ta(xin);
        DIJI diji = jiu.diji.GetComponent<DIJI>();
        diji.tadata = xin;
        Destroy(jiu.gameObject);
        //塔在帧末才销毁: 先移出电量表,上边UI的电量不算它
        gd.max_dian.Remove(jiu);
        gd.max_cdian.Remove(jiu);
        gd.gamesource.playsource(3, 1f, 1f);
        if (!gd.isDiyMap && diji.g_jianzhu)
        {
            diji.g_jianzhu.pp();
        }
        tadata = xin;
        // tadata points at the new tower first; its Start has not run yet and will call NEW once
        // more.
        xin.NEW();
        // Stored power is clamped to Max_DianLiang after the lists changed.
        if (gd.Now_DianLiang > gd.Max_DianLiang) gd.Now_DianLiang = gd.Max_DianLiang;
        NEW();
        gd.ui_top.ui_new();
    }

    /// <summary>
    /// 出售：返还铜币和人口,塔基空出来
    /// </summary>
    public void button_maichu() {
        GameData gd = GameData.gamedata;
        TaData ta = tadata;
        // The refund is maichu_money, half of all spending as set by NEW, and the tower's units
        // are freed.
        gd.money += ta.maichu_money;
        gd.ta_renkou_now -= ta.renkou;
        //自定义地图: 先解除塔所在的阵法
        if (gd.isDiyMap)
        {
            DiyMap.diymap.Clear_zhenfa(ta);
        }
        DIJI diji = ta.diji.GetComponent<DIJI>();
        diji.tadata = null;
        // The pad reappears so a new tower can be built on it.
        ta.diji.SetActive(true);
        Destroy(ta.gameObject);
        //塔在帧末才销毁: 先移出电量表,不再算利息,上边UI的电量和利息不算它
        gd.max_dian.Remove(ta);
        gd.max_cdian.Remove(ta);
        if (gd.Now_DianLiang > gd.Max_DianLiang) gd.Now_DianLiang = gd.Max_DianLiang;
        ta.lixi = 0;
        // ta is still readable here because Destroy takes effect at frame end.
        gd.ui_top.top_tishi("出售" + ta.ta_name + ",获得" + ta.maichu_money + "铜币.", Color.green);
        gd.gamectrl.Close_Allwin();
        gd.ui_top.ui_new();
        if (!gd.isDiyMap && diji.g_jianzhu)
        {
            diji.g_jianzhu.pp();
        }
        if (gd.isDiyMap)
        {
            DiyMap.diymap.Zf_Pp();
        }
        gd.now_save = true;
    }

    /// <summary>
    /// 取消分叉升级
    /// </summary>
    public void button_fencha_shengji_quxiao() {
        fencha_shengji.SetActive(false);
    }
}
