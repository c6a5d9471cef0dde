/*
 * Shows one ZhenFa in a panel and runs that panel's buttons. Either zhanshi overload builds a 5×5
 * grid of cells from a prefab the first time it is needed, keeping each cell's frame and icon
 * Images in xk_k1 and xk_k2. It then lights the cells listed in ZF_b, the level stars, a frame
 * color taken from Fen, the skill icons and the deploy button state. zhanshi stores the formation
 * in zhenfa, and every button handler acts on that field, so zhanshi must run before any button is
 * pressed. The handlers spend DiyMap points, change the formation and redraw it through zhanshi.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Ui_ZhenFaZs : MonoBehaviour
{
    //五行
    public Image kuang;
    /// <summary>
    /// Parent and origin of the grid cells; each cell sits 50 units per grid step away from this
    /// object's position.
    /// </summary>
    public GameObject zsk;
    public Image xx1;
    public Image xx2;
    public Image xx3;
    /// <summary>
    /// The formation shown last, set by both zhanshi overloads and read by every button handler.
    /// </summary>
    public ZhenFa zhenfa;
    //属性
    public Text fen;
    public Text shu;

    //阵法名称
    public Text zf_name;
    //阵法按钮
    public Button b_buzhen;
    public Text text_buzhen;
    //阵法小块
    public Dictionary<Vector2Int, Image> xk_k1 = new Dictionary<Vector2Int, Image>();
    public Dictionary<Vector2Int, Image> xk_k2 = new Dictionary<Vector2Int, Image>();
    //技能显示
    public List<Image> jnt = new List<Image>();

    //阵法小块预制
    public GameObject xk
    {
        get
        {
            // The prefab is read again from DiyMap's tile data on every access rather than cached.
            return DiyMap.diymap.Diymap_data.Data_DiKuai[6];
        }
    }

    //生成阵法小块
    private void uikk_sc(Vector2Int v2)
    {
        //从预制体中克隆,父节点等于自身
        GameObject n_xk = Instantiate(xk, zsk.transform);
        //n_xk修改名称方便查找
        n_xk.name = v2.ToString();
        //自身添加字典中
        xk_k1.Add(v2, n_xk.GetComponent<Image>());
        // The prefab needs an Image on its root and on its first child, or these lookups return
        // null.
        xk_k2.Add(v2, n_xk.transform.GetChild(0).GetComponent<Image>());
        //显示到正确的位置
        Vector3 n_v3 = zsk.transform.position;
        // World-space offset: cell (-2, 1) lands 100 units left of and 50 units above zsk.
        n_v3.x += v2.x * 50;
        n_v3.y += v2.y * 50;
        n_xk.transform.position = n_v3;
    }

    //已遍阵
    public void zhanshi(ZhenFa zf, int s)
    {
        // Stored first so the button handlers later act on the formation shown here.
        zhenfa = zf;
        // Visits all 25 coordinates from -2 to 2, creates any missing cell once, then resets every
        // cell to half-transparent gray with no icon so nothing from a previously shown formation
        // is left.
        for (int x = -2; x < 3; x++)
        {
            for (int y = -2; y < 3; y++)
            {
                Vector2Int n_v2 = new Vector2Int(x, y);
                //是否存在
                if (!xk_k1.ContainsKey(n_v2) && !xk_k2.ContainsKey(n_v2))
                {
                    uikk_sc(n_v2);
                }
                //设置颜色
                xk_k1[n_v2].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                xk_k2[n_v2].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                xk_k2[n_v2].sprite = null;
            }
        }
        //开始设置小块样张
        foreach (KeyValuePair<Vector2Int, TA_FL> n_kv in zf.ZF_b)
        {
            //获取这些快
            Image n_i1 = xk_k1[n_kv.Key];
            // A ZF_b key outside -2..2 has no cell and makes this dictionary lookup throw.
            Image n_i2 = xk_k2[n_kv.Key];
            n_i1.color = Color.white;
            n_i2.color = Color.white;
            n_i2.sprite = TD_static.tatu(n_kv.Value);
        }
        //显示进度
        Color n_qb = new Color(1, 1, 1, 0.2f);
        // One star lit at level 0, two at level 1, and all three at level 2 or any other value,
        // negatives included; unlit stars keep 0.2 alpha.
        switch (zf.Dengji)
        {
            case 0:
                xx1.color = Color.white;
                xx2.color = n_qb;
                xx3.color = n_qb;
                break;
            case 1:
                xx1.color = Color.white;
                xx2.color = Color.white;
                xx3.color = n_qb;
                break;
            case 2:
            default:
                xx1.color = Color.white;
                xx2.color = Color.white;
                xx3.color = Color.white;
                break;
        }

        //分数影响框颜色
        switch ((zf.Fen - 12) / 4)
        {
            // Integer division truncates toward zero: Fen 12–15 gives 0 (gray), 16–19 white, 20–23
            // cyan, 24–27 green, 28–31 yellow, 32–35 red, 36 and up magenta; Fen 9–11 also gives 0
            // and is gray, while Fen 8 gives -1 and is magenta.
            case 0:
                kuang.color = Color.gray;//灰
                break;
            case 1:
                kuang.color = Color.white;//白
                break;
            case 2:
                kuang.color = Color.cyan;//青
                break;
            case 3:
                kuang.color = Color.green;//绿
                break;
            case 4:
                kuang.color = Color.yellow;//黄
                break;
            case 5:
                kuang.color = Color.red;//红
                break;
            default:
                kuang.color = Color.magenta;//紫
                break;
        }
        //数值显示这些
        fen.color = kuang.color;
        // The text shows zhenfen, while its color comes from Fen through the frame color.
        fen.text = zf.zhenfen.ToString();
        // Only this overload writes s; the single-argument overload leaves shu as it was.
        shu.text = s.ToString();

        //名称
        zf_name.text = zf.zf_name;
        zf_name.color = kuang.color;
        //技能
        //先把它们全部隐藏
        for (int i = 0; i < jnt.Count; i++)
        {
            // Hiding every slot first keeps slots beyond the current skill count from showing
            // stale icons.
            jnt[i].gameObject.SetActive(false);
        }
        //再看看现在阵法有多少技能
        for (int i = 0; i < zf.Jn.Count; i++)
        {
            // A throwaway JiNeng built from the first entry of zu with no owner, used only to read
            // the icon and color.
            JiNeng n_jineng = new JiNeng();
            n_jineng.set_jineng(zf.Jn[i].zu[0], null);
            jnt[i].sprite = n_jineng.get_jineng_tubiao();
            jnt[i].color = n_jineng.get_jineng_color();
            //显示出来
            jnt[i].gameObject.SetActive(true);
        }
        //布阵
        if (DiyMap.diymap.IS_zhenfa_sy(zf))
        {
            // The deploy button is disabled while DiyMap reports this formation as in use.
            b_buzhen.interactable = false;
            text_buzhen.text = "已布阵";
            text_buzhen.color = Color.gray;
        }
        else
        {
            b_buzhen.interactable = true;
            text_buzhen.text = "布阵";
            text_buzhen.color = Color.white;
        }
    }
    //未遍阵
    public void zhanshi(ZhenFa zf)
    {
        // Same steps as the two-argument overload except that shu is left alone; the button
        // handlers use this one after changing zhenfa.
        zhenfa = zf;
        for (int x = -2; x < 3; x++)
        {
            for (int y = -2; y < 3; y++)
            {
                Vector2Int n_v2 = new Vector2Int(x, y);
                //是否存在
                if (!xk_k1.ContainsKey(n_v2) && !xk_k2.ContainsKey(n_v2))
                {
                    uikk_sc(n_v2);
                }
                //设置颜色
                xk_k1[n_v2].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                xk_k2[n_v2].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                xk_k2[n_v2].sprite = null;
            }
        }
        //开始设置小块样张
        foreach (KeyValuePair<Vector2Int, TA_FL> n_kv in zf.ZF_b)
        {
            //获取这些快
            Image n_i1 = xk_k1[n_kv.Key];
            Image n_i2 = xk_k2[n_kv.Key];
            n_i1.color = Color.white;
            n_i2.color = Color.white;
            n_i2.sprite = TD_static.tatu(n_kv.Value);
        }
        //显示进度
        Color n_qb = new Color(1, 1, 1, 0.2f);
        switch (zf.Dengji)
        {
            case 0:
                xx1.color = Color.white;
                xx2.color = n_qb;
                xx3.color = n_qb;
                break;
            case 1:
                xx1.color = Color.white;
                xx2.color = Color.white;
                xx3.color = n_qb;
                break;
            case 2:
            default:
                xx1.color = Color.white;
                xx2.color = Color.white;
                xx3.color = Color.white;
                break;
        }

        //分数影响框颜色
        switch ((zf.Fen - 12) / 4)
        {
            case 0:
                kuang.color = Color.gray;//灰
                break;
            case 1:
                kuang.color = Color.white;//白
                break;
            case 2:
                kuang.color = Color.cyan;//青
                break;
            case 3:
                kuang.color = Color.green;//绿
                break;
            case 4:
                kuang.color = Color.yellow;//黄
                break;
            case 5:
                kuang.color = Color.red;//红
                break;
            default:
                kuang.color = Color.magenta;//紫
                break;
        }
        //数值显示这些
        fen.color = kuang.color;
        fen.text = zf.zhenfen.ToString();

        //名称
        zf_name.text = zf.zf_name;
        zf_name.color = kuang.color;
        //技能
        //先把它们全部隐藏
        for (int i = 0; i < jnt.Count; i++)
        {
            jnt[i].gameObject.SetActive(false);
        }
        //再看看现在阵法有多少技能
        for (int i = 0; i < zf.Jn.Count; i++)
        {
            JiNeng n_jineng = new JiNeng();
            n_jineng.set_jineng(zf.Jn[i].zu[0], null);
            jnt[i].sprite = n_jineng.get_jineng_tubiao();
            jnt[i].color = n_jineng.get_jineng_color();
            //显示出来
            jnt[i].gameObject.SetActive(true);
        }
        //布阵
        if (DiyMap.diymap.IS_zhenfa_sy(zf))
        {
            b_buzhen.interactable = false;
            text_buzhen.text = "已布阵";
            text_buzhen.color = Color.gray;
        }
        else
        {
            b_buzhen.interactable = true;
            text_buzhen.text = "布阵";
            text_buzhen.color = Color.white;
        }
    }


    /********************************************************* 按钮调用区 */


    public void button_buzhen()
    {
        // Hands the formation to DiyMap, then has Unity call DiyMap's YsYc_ZFB by name 0.2 seconds
        // later.
        DiyMap.diymap.test_Button_UiZhenFa(zhenfa);
        DiyMap.diymap.Invoke("YsYc_ZFB", 0.2f);

    }
    //刷新技能
    public void button_czjn()
    {
        // Costs one point: deduct it, refresh DiyMap's UI, reroll skills with CZ_JN and redraw;
        // with no points it shows a red message and plays sound 1.
        if (DiyMap.diymap.Zhenfa_dian >= 1)
        {
            DiyMap.diymap.Zhenfa_dian--;
            DiyMap.diymap.UI_new();
            zhenfa.CZ_JN();
            zhanshi(zhenfa);
        }
        else
        {
            GameData.gamedata.ui_top.top_tishi("阵法点不足", Color.red);
            GameData.gamedata.gamesource.playsource(1, 0.5f, 1);
        }
    }
    //重置随机种子
    public void button_czzx()
    {
        // Same one-point cost and flow as button_czjn, but it calls CZ_ZX instead.
        if (DiyMap.diymap.Zhenfa_dian >= 1)
        {
            DiyMap.diymap.Zhenfa_dian--;
            DiyMap.diymap.UI_new();
            zhenfa.CZ_ZX();
            zhanshi(zhenfa);
        }
        else
        {
            GameData.gamedata.ui_top.top_tishi("阵法点不足", Color.red);
            GameData.gamedata.gamesource.playsource(1, 0.5f, 1);
        }
    }
    //等级提升
    public void button_shengji()
    {
        print("待完成:添加升星条件.");
        //设置主塔基的阵法拼配的技能
        ZhenFa_Pp n_zfpp = DiyMap.diymap.Get_zhenfa_sy(zhenfa);
        // Needs two points; for example Zhenfa_dian 3 becomes 1 after an upgrade.
        if (DiyMap.diymap.Zhenfa_dian >= 2)
        {
            // Dengji stops at 2, the level at which all three stars are lit.
            if (zhenfa.Dengji < 2)
            {
                zhenfa.Dengji++;
                DiyMap.diymap.Zhenfa_dian = DiyMap.diymap.Zhenfa_dian - 2;
                DiyMap.diymap.UI_new();
                //清空
                if (n_zfpp != null)
                {
                    // Clear removes the old skills and the DiyMap list entry, and Set then
                    // rebuilds them at the new level, re-registering when the level it computes is
                    // non-zero.
                    n_zfpp.Clear_zhenfa();
                    n_zfpp.Set_ppjineng();
                }
                zhanshi(zhenfa);
            }
            else
            {
                // At maximum level no points are spent.
                GameData.gamedata.ui_top.top_tishi("阵法等级已满", Color.yellow);
                GameData.gamedata.gamesource.playsource(1, 0.5f, 1);
            }
        }
        else
        {
            GameData.gamedata.ui_top.top_tishi("阵法点不足", Color.red);
            GameData.gamedata.gamesource.playsource(1, 0.5f, 1);
        }
    }
}
