/*
 * One cell in the achievement grid. new_zjrw binds a ZhanJi_renwu, sets its sprite and color, and
 * sets markers: a done mark when ZhanJi.pdwc reports the task finished, otherwise a ready mark
 * when pdtj finds the goal met. A task whose suo_name is set but not yet finished is locked, with
 * a lock mark shown and its image hidden. click fills ZhanJi's detail panel with this task,
 * registers the cell as gs.jd, and sets the claim button by the same done and met checks.
 */
using UnityEngine;
using UnityEngine.UI;

public class zhanjirenwu : MonoBehaviour
{
    [SerializeField]
    private ZhanJi_renwu zjrw;//任务内容
    [SerializeField]
    private Image tu_img;//图像
    [SerializeField]
    private Image yanse_img;//颜色
    [SerializeField]
    private Button button;//按钮

    [SerializeField]
    private GameObject biaoji;
    [SerializeField]
    private GameObject biaoji_1;
    [SerializeField]
    private GameObject biaoji_x;

    public ZhanJi_renwu get_zjrw
    {
        get { return zjrw; }
    }

    /// <summary>
    /// 创建新任务
    /// </summary>
    /// <param name="zj"></param>
    public void new_zjrw(ZhanJi_renwu zj)
    {
        zjrw = zj;
        tu_img.sprite = zj.tu;
        yanse_img.color = zj.yanse;

        //右下方标记
        if (GameStart.gamestart.zhanji.pdwc(zjrw.name))
        {
            biaoji.SetActive(false);
            biaoji_x.SetActive(true);
        }
        else
        {
            biaoji_x.SetActive(false);

            if (pdtj())
                biaoji.SetActive(true);
        }

        //任务是否解锁
        if (!GameStart.gamestart.zhanji.pdwc(zjrw.suo_name) && zjrw.suo_name!=string.Empty)
        {
            button.interactable = false;
            biaoji_1.SetActive(true);
            tu_img.gameObject.SetActive(false);
        }
        else
        {
            button.interactable = true;
            biaoji_1.SetActive(false);
            tu_img.gameObject.SetActive(true);
        }
    }


    //判定任务是否满足
    public bool pdtj()
    {
        bool pd = false;
        int dqshu = 0;
        // Picks the progress counter by leixing; type 3, for example, reads lifetime silver. An
        // unknown type leaves 0, which meets the goal only when renwushu is 0 or less.
        switch (zjrw.leixing)
        {
            case 1:
                dqshu = TD_static.static_GAMEDATASAVE.zj_dieguai;
                break;
            case 2:
                dqshu = TD_static.static_GAMEDATASAVE.zj_tongbi;
                break;
            case 3:
                dqshu = TD_static.static_GAMEDATASAVE.zj_yinbi;
                break;
            case 4:
                dqshu = TD_static.static_GAMEDATASAVE.tj_cz();
                break;
            case 5:
                dqshu = TD_static.static_GAMEDATASAVE.zj_boss;
                break;
            case 6:
                dqshu = GameStart.gamestart.xing;
                break;
            case 7:
                dqshu = GameStart.gamestart.sj_keji;
                break;
            case 8:
                dqshu = TD_static.static_GAMEDATASAVE.zj_renwu;
                break;
            default:
                break;
        }

        // A claimed task never counts as met. With renwushu 1000, a type-1 task is met at 1000
        // kills.
        if (!GameStart.gamestart.zhanji.pdwc(zjrw.name) && dqshu >= zjrw.renwushu)
        {
            pd = true;
        }

        return pd;
    }


    /// <summary>
    /// 点击显示详细内容
    /// </summary>
    public void click()
    {
        GameStart.gamestart.shengyin_1.Play();

        ZhanJi gs = GameStart.gamestart.zhanji;
        // Lets the detail panel know which cell is open.
        gs.jd = this.GetComponent<zhanjirenwu>();

        gs.g_text_you_name.text = zjrw.name;
        gs.g_text_you_name.color = zjrw.yanse;
        gs.g_text_you_neirong.text = zjrw.neirong;
        gs.g_text_you_neirong.color = zjrw.yanse;
        gs.g_text_you_money.text = "+" + zjrw.jiangli;
        // Reward type 1 shows the silver icon and 2 the gold icon; other values keep the previous
        // icon.
        switch (zjrw.jiangli_leixing)
        {
            case 1:
                gs.g_img_you_money.sprite = gs.g_yinbi;
                break;
            case 2:
                gs.g_img_you_money.sprite = gs.g_jinbi;
                break;
        }

        // Three states: claimed hides the reward icon and shows yellow text, met enables the
        // button with green text, and otherwise the button is disabled with white text.
        Text text = gs.g_button_you.GetComponent<Text>();
        if (!GameStart.gamestart.zhanji.pdwc(zjrw.name))
        {
            if (pdtj())
            {
                gs.g_img_you_money.gameObject.SetActive(true);
                gs.g_button_you.interactable = true;
                text.color = Color.green;
                text.text = "获取奖励";
            }
            else
            {
                gs.g_img_you_money.gameObject.SetActive(true);
                gs.g_button_you.interactable = false;
                text.color = Color.white;
                text.text = "条件未满足";
            }
        }
        else
        {
            gs.g_img_you_money.gameObject.SetActive(false);
            gs.g_button_you.interactable = false;
            text.color = Color.yellow;
            text.text = "已获取";
        }
    }
}
