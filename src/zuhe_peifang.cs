/*
 * Builds a scrolling list of zuhe rows split into four groups, zuhe_1, zuhe_2, zuhe_4 and zuhe_6
 * from GameData's gamezuhe. Start creates every row once and then shows group 4. After that,
 * xianshi switches groups by activating only that group's rows, highlighting its button and
 * setting the label and the content height. Each row is a ZUHE_ZHANSHI that fills its condition
 * and skill icons from one zuhe, taking condition sprites from tubiao here.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class zuhe_peifang : MonoBehaviour
{
    [SerializeField]
    private Text shiyong;
    [SerializeField]
    private GameObject dange_zh;
    [SerializeField]
    private RectTransform lujing;
    /// <summary>
    /// Condition sprites, indexed in ZUHE_ZHANSHI.NEW by a condition value minus one.
    /// </summary>
    public Sprite[] tubiao;
    [SerializeField]
    private Image button_1, button_2, button_4, button_6;
    /// <summary>
    /// Rows per group, kept so xianshi can toggle them without rebuilding them.
    /// </summary>
    List<GameObject> zu_1 = new List<GameObject>();
    List<GameObject> zu_2 = new List<GameObject>();
    List<GameObject> zu_4 = new List<GameObject>();
    List<GameObject> zu_6 = new List<GameObject>();
    /// <summary>
    /// Each group's rows start below the content top and step down by 110: row 0 sits at 45 - 110 =
    /// -65 and row 1 at -175. All groups share these positions because only one group is visible at
    /// a time.
    /// </summary>
    void shengcheng()
    {
        
        for (int x = 0; x < GameData.gamedata.gamezuhe.zuhe_1.Count; x++)
        {
            GameObject zu = Instantiate(dange_zh, lujing);
            zu_1.Add(zu);
            Vector2 v2 = new Vector2(0, 45 - ((x + 1) * 110));
            zu.GetComponent<ZUHE_ZHANSHI>().NEW(this, 1, GameData.gamedata.gamezuhe.zuhe_1[x], v2);


        }
        for (int x = 0; x < GameData.gamedata.gamezuhe.zuhe_2.Count; x++)
        {
            GameObject zu = Instantiate(dange_zh, lujing);
            zu_2.Add(zu);
            Vector2 v2 = new Vector2(0, 45 - ((x + 1) * 110));
            zu.GetComponent<ZUHE_ZHANSHI>().NEW(this, 1, GameData.gamedata.gamezuhe.zuhe_2[x], v2);


        }
        for (int x = 0; x < GameData.gamedata.gamezuhe.zuhe_4.Count; x++)
        {
            GameObject zu = Instantiate(dange_zh, lujing);
            zu_4.Add(zu);
            Vector2 v2 = new Vector2(0, 45 - ((x + 1) * 110));
            zu.GetComponent<ZUHE_ZHANSHI>().NEW(this, 1, GameData.gamedata.gamezuhe.zuhe_4[x], v2);


        }
        for (int x = 0; x < GameData.gamedata.gamezuhe.zuhe_6.Count; x++)
        {
            GameObject zu = Instantiate(dange_zh, lujing);
            zu_6.Add(zu);
            Vector2 v2 = new Vector2(0, 45 - ((x + 1) * 110));
            zu.GetComponent<ZUHE_ZHANSHI>().NEW(this, 1, GameData.gamedata.gamezuhe.zuhe_6[x], v2);


        }

    }
    /// <summary>
    /// xs selects a group by its number, 1, 2, 4 or 6, after every button is reset to white; any
    /// other value leaves the label and height unchanged and hides all rows.
    /// </summary>
    public void xianshi(int xs)
    {
        button_1.color = Color.white; button_2.color = Color.white; button_4.color = Color.white; button_6.color = Color.white;
        switch (xs)
        {
            case 1:
               
                button_1.color = Color.yellow;
                shiyong.text = "适用1格(车)";
                // Content heights are fixed per group rather than derived from the row count.
                lujing.sizeDelta = new Vector2(0, 1000);
               
               
                break;
            case 2:
               
                button_2.color = Color.yellow;
                shiyong.text = "适用2格(车)";
                lujing.sizeDelta = new Vector2(0, 3200);
                break;
                case 4:
               
                button_4.color = Color.yellow;
                shiyong.text = "适用4格(建筑)";
                lujing.sizeDelta = new Vector2(0, 4100);
                break;
                case 6:
                
                button_6.color = Color.yellow;
               
                shiyong.text = "适用6格(建筑)";
                lujing.sizeDelta = new Vector2(0, 1850);
                break;

        }

        for (int x = 0; x < zu_1.Count; x++)
        {
            if (xs == 1)
            {
                zu_1[x].SetActive(true);
            }
            else
            {
                zu_1[x].SetActive(false);
            }

        }
        for (int x = 0; x < zu_2.Count; x++)
        {
            if (xs == 2)
            {
                zu_2[x].SetActive(true);
            }
            else
            {
                zu_2[x].SetActive(false);
            }

        }
        for (int x = 0; x < zu_4.Count; x++)
        {
            if (xs == 4)
            {
                zu_4[x].SetActive(true);
            }
            else
            {
                zu_4[x].SetActive(false);
            }

        }
        for (int x = 0; x < zu_6.Count; x++)
        {
            if (xs == 6)
            {
                zu_6[x].SetActive(true);
            }
            else
            {
                zu_6[x].SetActive(false);
            }

        }
    }
    /// <summary>
    /// Rows must exist before xianshi toggles them, so generation comes first.
    /// </summary>
    void Start()
    {
        shengcheng();
        xianshi(4);
    }
}
/// <summary>
/// One list row, placed at an anchored position, showing a zuhe's condition icons and the first
/// skill icon of each of its five jl arrays.
/// </summary>
public class ZUHE_ZHANSHI : MonoBehaviour
{
    public zuhe_peifang zh_pf;//父
    public int zuhe_lei;
    public zuhe zuhe;
    [SerializeField]
    private Image[] tiaojian;
    [SerializeField]
    private Image[] jineng;
    
    /// <summary>
    /// Fills the row from zh and moves it to v2. tiaojian needs at least tj.Length slots, and each
    /// tj value must be from 1 to tubiao.Length: a value of 3 shows tubiao[2]. Slots left unfilled
    /// keep whatever active state the prefab gives them.
    /// </summary>
    public void NEW(zuhe_peifang mu,int lei,zuhe zh,Vector2 v2)
    {
        zh_pf = mu;
        zuhe_lei = lei;
        this.zuhe = zh;
        RectTransform rect = GetComponent<RectTransform>();
        rect.anchoredPosition = v2;

        for (int x = 0; x < this.zuhe.tj.Length; x++)
        {
            tiaojian[x].sprite = zh_pf.tubiao[((int)this.zuhe.tj[x])-1];
            tiaojian[x].gameObject.SetActive(true);
        }//条件

        // Slots 0 to 4 show the first skill of jl_1 to jl_5, each only when that array is
        // non-empty, so jineng needs five entries.
        if (this.zuhe.jl_1.Length > 0)
        {
            jineng[0].sprite = this.zuhe.jl_1[0].get_jineng_tubiao();
            jineng[0].gameObject.SetActive(true);
        }
        if (this.zuhe.jl_2.Length > 0) {
            jineng[1].sprite = this.zuhe.jl_2[0].get_jineng_tubiao();
            jineng[1].gameObject.SetActive(true);
        }
        if (this.zuhe.jl_3.Length > 0) {
            jineng[2].sprite = this.zuhe.jl_3[0].get_jineng_tubiao();
            jineng[2].gameObject.SetActive(true);
        }
        if (this.zuhe.jl_4.Length > 0) {
            jineng[3].sprite = this.zuhe.jl_4[0].get_jineng_tubiao();
            jineng[3].gameObject.SetActive(true);
        }
        if (this.zuhe.jl_5.Length > 0) {
            jineng[4].sprite = this.zuhe.jl_5[0].get_jineng_tubiao();
            jineng[4].gameObject.SetActive(true);
        }
    }
}
