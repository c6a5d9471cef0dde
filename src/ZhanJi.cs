/*
 * Lays out a grid of record-task entries, fills the statistics labels from the saved game data,
 * and pays out a task's reward when it is claimed. Start builds the entries with sc_zj_rw and then
 * fills the labels. A claim goes through the selected entry jd: the reward is added to the saved
 * totals and the task name is stored so it cannot be paid twice. The data is then saved and every
 * entry in zjrw_list is re-rendered along with the labels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZhanJi : MonoBehaviour
{
    [SerializeField]
    private GameObject zhanji_windows;
    [SerializeField]
    private GameObject zhanji_renwu_ui;
    [SerializeField]
    private Transform lujing;
    [SerializeField]
    private Text text_dieguai;
    [SerializeField]
    private Text text_tongbi;
    [SerializeField]
    private Text text_yinbi;
    [SerializeField]
    private Text text_jinbi;
    [SerializeField]
    private Text text_boss;
    [SerializeField]
    private Text text_xx;
    [SerializeField]
    private Text text_shengji;
    [SerializeField]
    private Text text_renwu;

    [SerializeField]
    private Text text_you_name;
    [SerializeField]
    private Text text_you_neirong;
    [SerializeField]
    private Image img_you_money;
    [SerializeField]
    private Text text_you_money;
    [SerializeField]
    private Button button_you;
    [SerializeField]
    private Sprite yinbi;
    [SerializeField]
    private Sprite jinbi;

    public Text g_text_you_name
    {
        get { return text_you_name; }
    }
    public Text g_text_you_neirong
    {
        get { return text_you_neirong; }
    }
    public Image g_img_you_money
    {
        get { return img_you_money; }
    }
    public Text g_text_you_money
    {
        get { return text_you_money; }
    }
    public Button g_button_you
    {
        get { return button_you; }
    }
    public Sprite g_yinbi
    {
        get { return yinbi; }
    }
    public Sprite g_jinbi
    {
        get { return jinbi; }
    }

    //预制件任务
    public zhanjirenwu jd;//记忆任务
    public List<ZhanJi_renwu> zj_rw;
    /// <summary>
    /// Holds the component of each entry spawned by sc_zj_rw, in spawn order, so that
    /// new_zhanjirenwu_ui can redraw them all.
    /// </summary>
    private List<zhanjirenwu> zjrw_list = new List<zhanjirenwu>();

    /// <summary>
    /// 生成战绩任务
    /// </summary>
    public void sc_zj_rw()
    {
        float x = 60;
        float y = 50;

        // Places eight entries per row, 120 units apart. For i=0, x=60 and y=50-120=-70. For i=1
        // to 7, x runs 180 to 900. At i=8 a new row starts at x=60, y=-190.
        for (int i = 0; i < zj_rw.Count; i++)
        {
            GameObject go = GameObject.Instantiate(zhanji_renwu_ui, lujing);
            RectTransform rec = go.GetComponent<RectTransform>();
            if (i % 8 == 0)
            {
                x = 60;
                y += -120;
            }
            else
            {
                x += 120;
            }

            rec.anchoredPosition = new Vector2(x, y);
            // The prefab must carry a zhanjirenwu component, because it is used without a null
            // check.
            zhanjirenwu zjrw = go.GetComponent<zhanjirenwu>();
            zjrw_list.Add(zjrw);
            zjrw.new_zjrw(zj_rw[i]);
        }
    }

    public void zhanji_shuju()
    {
        text_dieguai.text = "击败怪物：" + TD_static.static_GAMEDATASAVE.zj_dieguai;
        text_tongbi.text = "获得铜币：" + TD_static.static_GAMEDATASAVE.zj_tongbi;
        text_yinbi.text = "获得银币：" + TD_static.static_GAMEDATASAVE.zj_yinbi;
        text_jinbi.text = "获得金币：" + TD_static.static_GAMEDATASAVE.tj_cz();
        text_boss.text = "击败老板：" + TD_static.static_GAMEDATASAVE.zj_boss;
        // Stars and upgrades are read from GameStart.gamestart rather than from the saved data.
        text_xx.text = "获得星星：" + GameStart.gamestart.xing;
        text_shengji.text = "升级科技：" + GameStart.gamestart.sj_keji;
        text_renwu.text = "累计获得星星：" + TD_static.static_GAMEDATASAVE.zj_renwu;
    }

    //判断任务是否存在已经完成
    public bool pdwc(string zjrw)
    {
        bool pd = false;
        // Compares names one by one and stops at the first match. An empty saved list returns
        // false.
        for (int i = 0; i < TD_static.static_GAMEDATASAVE.zj_rw.Count; i++)
        {
            if (TD_static.static_GAMEDATASAVE.zj_rw[i] == zjrw)
            {
                pd = true;
                break;
            }
        }
        return pd;
    }


    /// <summary>
    /// 获取奖励
    /// </summary>
    public void click_huoqujl()
    {
        // Pays out only when an entry is selected, its name is not already stored, and jd.pdtj()
        // returns true.
        if (jd != null && !pdwc(jd.get_zjrw.name) && jd.pdtj())
        {
            switch (jd.get_zjrw.jiangli_leixing)
            {
                // Reward type 1 adds the same amount to keyanbi and to the zj_yinbi total. Type 2
                // adds it to gamebi and to zj_jinbi. Any other type pays nothing, but the task is
                // still stored as claimed.
                case 1:
                    TD_static.static_GAMEDATASAVE.keyanbi += jd.get_zjrw.jiangli;
                    TD_static.static_GAMEDATASAVE.zj_yinbi += jd.get_zjrw.jiangli;
                    break;
                case 2:
                    TD_static.static_GAMEDATASAVE.gamebi += jd.get_zjrw.jiangli;
                    TD_static.static_GAMEDATASAVE.zj_jinbi += jd.get_zjrw.jiangli;
                    break;
            }

            // Storing the name here is what makes pdwc reject a second claim of the same task. It
            // must happen before Save_GAMEDATASAVE so the claim is persisted.
            TD_static.static_GAMEDATASAVE.zj_rw.Add(jd.get_zjrw.name);
            TD_static.Save_GAMEDATASAVE();

            //刷新所有任务
            new_zhanjirenwu_ui();
            GameStart.gamestart.shengyin_3.Play();
        }

        // Runs whether or not a reward was paid, so the selected entry is always redrawn and
        // clicked again.
        if (jd != null)
        {
            jd.new_zjrw(jd.get_zjrw);
            jd.click();
        }
    }

    private void new_zhanjirenwu_ui()
    {
        for (int i = 0; i < zjrw_list.Count; i++)
        {
            zjrw_list[i].new_zjrw(zjrw_list[i].get_zjrw);
        }

        zhanji_shuju();
    }

    /// <summary>
    /// 打开任务显示
    /// </summary>
    public void click_openwindows()
    {
        zhanji_windows.SetActive(true);
        new_zhanjirenwu_ui();
    }

    // Use this for initialization
    void Start ()
    {
        sc_zj_rw();

        zhanji_shuju();
    }

	// Update is called once per frame
	void Update ()
    {
		
	}
}
