/*
 * Panel for one selected monster: NEW fills name, health, armour, magic resist, speed, coins and a
 * row of effect icons from guaidata, and Update closes the panel once the monster is gone or dead,
 * otherwise refreshing every tenth frame. Effect texts and sprites are gathered in parallel lists,
 * so entry i of buff_text_zhuxi belongs to icon i.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 敌人信息界面
/// </summary>
public class UI_Diren : MonoBehaviour {
    /// <summary>
    /// 选中的敌人
    /// </summary>
    public GuaiData guaidata;
    /// <summary>
    /// 每个buff图标的注释文字
    /// </summary>
    public string[] buff_text_zhuxi = new string[0];
    public Text mingzi;             //称号
    public Text shengming;          //生命
    public Image xuetiao;
    public Text hujia;              //护甲(属性)
    public Text mokang;
    public Text sudu;
    public Text money;              //携带铜币
    /// <summary>
    /// buff图标(on_zhuxi_Diren_buff 的 buff_i 为下标),有buff的依次显示
    /// </summary>
    public Image[] buff = new Image[0];

    /// <summary>
    /// 按 guaidata 刷新界面
    /// </summary>
    public void NEW() {
        GuaiData gd = guaidata;
        mingzi.text = gd.chenghao == string.Empty ? "怪物" : gd.chenghao;
        shengming.text = gd.Hp_now + " / " + gd.Hp_max;
        // The float cast avoids integer division, e.g. 30 of 120 fills a quarter.
        xuetiao.fillAmount = (float)gd.Hp_now / gd.Hp_max;
        hujia.text = "护甲:" + gd.hujia_ + " (" + gd.hujia_leixing + ")";
        mokang.text = "魔抗:" + gd.mokang_;
        // e.g. max_speed 2 with JC_speed -0.3 shows 1.4.
        sudu.text = "速度:" + (gd.max_speed * (1 + gd.JC_speed)).ToString("0.0");
        money.text = "铜币:" + gd.money;
        //buff
        List<string> bt = new List<string>();
        List<Sprite> tb = new List<Sprite>();
        if (gd.guai_jineng.get_guai_jineng != Guai_JiNeng_enum.无) {
            bt.Add(gd.guai_jineng.get_miaoshu());
            tb.Add(gd.guai_jineng.get_tubiao());
        }
        if (gd.guaigo.xuanyun_time > 0) {
            bt.Add("眩晕:" + gd.guaigo.xuanyun_time.ToString("0.0") + "秒");
            // A null sprite leaves the icon's current image in place, since the loop below assigns
            // only non-null ones.
            tb.Add(null);
        }
        if (gd.jiansu_bl > 0) {
            bt.Add("减速:" + (int)(gd.jiansu_bl * 100) + "%");
            tb.Add(null);
        }
        if (gd.Du.du_time > 0) {
            bt.Add("毒:每秒" + gd.Du.du_sh + "魔法伤害");
            tb.Add(null);
        }
        if (gd.Shang_buff > 0) {
            bt.Add("伤口:" + gd.Shang_buff + "层");
            tb.Add(null);
        }
        if (gd.you > 0) {
            bt.Add("油:" + gd.you);
            tb.Add(null);
        }
        if (gd.yuansu) {
            bt.Add("元素附体");
            tb.Add(null);
        }
        buff_text_zhuxi = bt.ToArray();
        for (int i = 0; i < buff.Length; i++) {
            // Icons past the number of effects are hidden; effects beyond the number of icons keep
            // their text but get no icon.
            buff[i].gameObject.SetActive(i < bt.Count);
            if (i < bt.Count && tb[i] != null) {
                buff[i].sprite = tb[i];
            }
        }
    }

    void Update() {
        //敌人死亡就关闭
        if (!guaidata || guaidata.die) {
            gameObject.SetActive(false);
            return;
        }
        if (Time.frameCount % 10 == 0) {
            NEW();
        }
    }
}
