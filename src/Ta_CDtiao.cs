/*
 * Drives a status overlay for one TaData: a cooldown bar, a magazine bar, star and aura icons, and
 * several labels. FixedUpdate refills the two bars every physics step. Update refreshes the
 * rotation, icons, labels and the magazine bar colour only on every 30th frame, so these can lag
 * by up to 29 frames. For the 元素, 辅助 and 战术 categories the bars are never updated, and Update
 * hides tiao on every frame instead. Start sets the star icons once, and the getters expose the
 * stars, quedian and Zhongji to other code.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ta_CDtiao : MonoBehaviour {
    Transform tran;
    void Awake()
    {
        tran = transform;
    }
    [SerializeField]
    GameObject tiao;
    [SerializeField]
    Image xt;
    [SerializeField]
    Image dc;
    [SerializeField]
    Image Xing;
    public Image Get_Xing{get{ return Xing; } }
    [SerializeField]
    Image Xing_2;
    public Image Get_Xing_2{get{ return Xing_2; } }
    [SerializeField]
    Image quedian;
    public Image Get_quedian{ get { return quedian; } }
    [SerializeField]
    Text Zhongji;
    public Text Get_Zhongji
    {
        get { return Zhongji; }
    }
    [SerializeField]
    Text Dian;
    [SerializeField]
    Text ZuHe;

    public TaData tadata;

    public float cd;
    void cdtiao()
    {
        //冷却倒计时
        float xt_float = 0;
        // The bar shows full for the 喷射 category or when get_cd is 0. Otherwise it fills as the
        // remaining time shrinks: get_cd 2 with cd 8 gives 1 - 0.25 = 0.75.
        if (xt_float > 1 || tadata.ta_fl == TA_FL.喷射)
        {
            xt_float = 1;
        }
        else if (tadata.get_cd==0)
        {
            xt_float = 1;
        }
        else
        {
            xt_float = 1-tadata.get_cd / cd;
        }
        // The magazine bar after this line uses DANCANG over zong_dancangmax, with a float cast so
        // the ratio keeps its fraction: 3 of 10 gives 0.3.
        xt.fillAmount = xt_float;
        //弹仓倒计时
        dc.fillAmount = (float)tadata.DANCANG / tadata.zong_dancangmax;
    }
    void Start()
    {
        // Xing appears once dengji reaches zong_maxdengji, and Xing_2 also needs Upgrade_weapons
        // to be empty.
        if(tadata.dengji>=tadata.zong_maxdengji)
        {
            Get_Xing.gameObject.SetActive(true);
            if(tadata.Upgrade_weapons.Count==0)
            {
                Get_Xing_2.gameObject.SetActive(true);
            }
        }
    }
    // Update is called once per frame
    void Update () {
        if (tadata.ta_fl != TA_FL.元素 && tadata.ta_fl != TA_FL.辅助 && tadata.ta_fl != TA_FL.战术)
        {
            // Throttled to frames whose count is a multiple of 30.
            if (Time.frameCount % 30 == 0)
            {
                // Copies the rotation of GameData.gamedata.tran, so the overlay faces the same way
                // as that transform.
                tran.rotation = GameData.gamedata.tran.rotation;
                //方向光环
                GuangHuan();
                //剩顿
                if (tadata.SJD_Now > 0)
                {
                    // The label is shown only while SJD_Now is positive.
                    Dian.gameObject.SetActive(true);
                    Dian.text = string.Format("{0}", tadata.SJD_Now);
                }
                else
                {
                    Dian.gameObject.SetActive(false);
                }
                //组合提示
                if(tadata.sueiji.Count>0)
                {
                    ZuHe.gameObject.SetActive(true);
                }
                else
                {
                    ZuHe.gameObject.SetActive(false);
                }
                Zhongji.gameObject.SetActive(tadata.IS_zongJi);
                // Any ShuXing without a case leaves dc at its previous colour.
                switch (tadata.shuxing) {
                    case ShuXing.地:
                        dc.color = new Color(0.5f, 1, 0.5f, 1);
                        break;
                    case ShuXing.水:
                        dc.color = new Color(0.5f, 0.75f, 1, 1);
                        break;
                    case ShuXing.火:
                        dc.color = Color.red;
                        break;
                    case ShuXing.风:
                        dc.color = new Color(1, 1, 0.5f, 1);
                        break;
                }

            }
        }
        else
        {
            tiao.SetActive(false);
        }   
    }
    void FixedUpdate()
    {
        // Uses the same category filter as Update, so excluded categories keep whatever bar fill
        // they last had.
        if (tadata.ta_fl != TA_FL.元素 && tadata.ta_fl != TA_FL.辅助 && tadata.ta_fl != TA_FL.战术)
        {
            cdtiao();
        }
    }
    public Image[] GH;
    /// <summary>
    /// Hides every GH icon, then fills slots from index 0 in a fixed order (gongji, sudu, jineng,
    /// fanwei, chongneng). i advances only for positive values, so the visible icons stay packed:
    /// if only sudu and fanwei are positive, GH[0] is green and GH[1] is blue. GH needs as many
    /// entries as there are positive values, up to five, or the indexing throws.
    /// </summary>
    void GuangHuan()
    {
        int i = 0;
        for (int j = 0; j < GH.Length; j++)
        {
            GH[j].gameObject.SetActive(false);
        }
        if (tadata.Guanghuan_gongji > 0)
        {
            GH[i].color = new Color(1f, 0.25f, 0.5f);
            GH[i].gameObject.SetActive(true);
            i++;
        }
        if (tadata.Guanghuan_sudu > 0)
        {
            GH[i].color = new Color(0, 1, 0);
            GH[i].gameObject.SetActive(true);
            i++;
        }
        if (tadata.Guanghuan_jineng > 0)
        {
            GH[i].color = new Color(1, 0f, 1f);
            GH[i].gameObject.SetActive(true);
            i++;
        }
        if (tadata.Guanghuan_fanwei > 0)
        {
            GH[i].color = new Color(0, 0.5f, 1f);
            GH[i].gameObject.SetActive(true);
            i++;
        }
        if (tadata.Guanghuan_chongneng > 0)
        {
            GH[i].color = new Color(1, 1, 1);
            GH[i].gameObject.SetActive(true);
            i++;
        }
    }
    [SerializeField]
    public Image jianlueta;
}
