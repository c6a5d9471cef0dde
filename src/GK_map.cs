/*
 * Drives the map detail panel. newmap receives a GK, and every difficulty change, whether from the
 * dropdown via xz_nandu or from the buttons via xz_nandu_button, stores the index in nandu and
 * calls mapUpdate. mapUpdate rebuilds the stars, task texts, fail limit, best wave and fourth-star
 * marker from gk and the saved record returned by TD_static.CX_gk. The multi-monster flag and
 * level live in TD_static statics: Update repaints their labels, and duoguai_C and duoguai_NDC
 * change them. click_pxb starts pxb_web, which fetches a leaderboard and passes the text to
 * GameStart.gamestart.pxb.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GK_map : MonoBehaviour
{
    //选择当前界面的物体
    private GK gk;
    //选择的难度：0 简单 1 普通 2 困难
    [SerializeField]
    private int nandu;
    [SerializeField]
    private Dropdown Dropdown_nandu;

    [SerializeField]
    private Button jd;
    [SerializeField]
    private Button pt;
    [SerializeField]
    private Button kn;
    [SerializeField]
    private Button dg;//多怪打开关闭

    [SerializeField]
    private Button dg_ND;//多怪选择

    [SerializeField]
    private Text mapid;
    [SerializeField]
    private Image maptu;
    [SerializeField]
    private List<Image> xing;
    [SerializeField]
    private List<Text> renwu;
    [SerializeField]
    private Text shibai;

    [SerializeField]
    private Text max_bo;

    /// <summary>
    /// Shown only on the hard difficulty when the saved best wave on hard is at least 666.
    /// mapUpdate hides it in every other case.
    /// </summary>
    public Image xing_4;

    public GK Get_gk
    {
        get
        {
            return gk;
        }
    }
    public int Get_nandu
    {
        get
        {
            return nandu;
        }
    }
    /// <summary>
    /// gk stays null until newmap assigns it, so reading this property before then throws.
    /// </summary>
    public float Get_nandu_xishu
    {
        get
        {
            return gk.get_nandu[nandu];
        }
    }


   
    void Update()
    {
        // Repaints the multi-monster labels only on every 20th frame. A change to the TD_static
        // flags made elsewhere therefore appears within 20 frames rather than at once.
        if(Time.frameCount % 20 == 0)
        {

            // dg_ND carries its own Text for the level label. While the mode is on, that label
            // shows the level and the button is enabled. While the mode is off, it shows the off
            // label and the button is disabled.
            Text dg_nd_text = dg_ND.GetComponent<Text>();
            if (TD_static.Static_duoguai)
            {
                dg.GetComponent<Text>().color = Color.red;
                dg_nd_text.color = Color.red;
                dg_nd_text.text = TD_static.static_duoguai_nd + "级";
                dg_ND.interactable = true;
            }
            else
            {
                dg.GetComponent<Text>().color = Color.gray;
                dg_nd_text.color = Color.gray;
                dg_nd_text.text = "关";
                dg_ND.interactable = false;
            }

        }
     

    }

    private void Start()
    {
        //初始化难度选按钮
        nd_ys(0);
        // Runs after the easy highlight, so the multi-monster controls start enabled or disabled
        // according to whether that tech is owned.
        dg_jc();
    }

    private void OnEnable()
    {
      
    }
    /// <summary>
    /// 取得关卡数据
    /// </summary>
    /// <param name="g"></param>
    public void newmap(GK g)
    {
        gk = g;      
        //新地图从简单开始（困难可能没有开启）
        nd_ys(0);
        // Resets to easy because mapUpdate may lock normal and hard on the new map. nandu must be
        // set before mapUpdate, since every per-difficulty lookup there reads it.
        nandu = 0;
        mapUpdate();
    }

    private void mapUpdate()
    {
        if(gk== null)
        {
            // Nothing is drawn until newmap has supplied a map.
            return;
        }
        //先关闭难度选定
        Dropdown_nandu.interactable = false;
        // Difficulty choice is locked first and unlocked only when the record's xx[0] is at least
        // 3. For example, xx[0] = 2 keeps normal and hard locked, while 3 unlocks them. A map with
        // no record stays locked, and the easy button is never locked.
        pt.interactable = false;
        kn.interactable = false;
        //如果当前地图是大于三次三星评价的话 
        if (TD_static.CX_gk(gk.map)!= null)
        {
            if (TD_static.CX_gk(gk.map).xx[0] >= 3)
            {
              //当这个地图大于完成3次的时候 开启难度选定
                Dropdown_nandu.interactable = true;
                pt.interactable = true;
                kn.interactable = true;
            }
        }

        mapid.text = "地图ID：" + gk.get_ms;
        maptu.sprite = gk.get_map_tu;
        if (TD_static.CX_gk(gk.map)!=null)
        {
            for (int i = 0; i < xing.Count; i++)
            {
                // Star i is shown when xx for the current difficulty exceeds i. For example,
                // xx[nandu] = 2 shows the first two images and hides the rest.
                if (TD_static.CX_gk(gk.map).xx[nandu] > i)
                {
                    xing[i].gameObject.SetActive(true);
                }
                else
                {
                    xing[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // With no record every star is hidden, but only the first three images are touched
            // here, so xing needs at least three entries.
            xing[0].gameObject.SetActive(false);
            xing[1].gameObject.SetActive(false);
            xing[2].gameObject.SetActive(false);
        }
        for (int i = 0; i < 3; i++)
        {
            // Reads task indices 0 to 2 for the current difficulty, so get_renwu must return at
            // least three tasks and renwu must hold at least three Text fields.
            renwu[i].text = gk.get_renwu(nandu)[i].RenWu_miaoshu;
        }

        shibai.text = "场上怪物超过(初始值" + gk.get_shibai[nandu] + ")";
        if (TD_static.CX_gk(gk.map) != null)
        {
            // Best wave for the current difficulty. Maps without a record show the empty
            // placeholder instead.
            max_bo.text = "历史最高（" + TD_static.CX_gk(gk.map).max_bo[nandu] + "）";
        }
        else
        {
            max_bo.text = "历史最高（空）";
        }

        //如果是4星
        //如果是困难并且次数大于等于666
        if(nandu == 2)
        {
            if(TD_static.CX_gk(gk.map) != null)
            {
                if(TD_static.CX_gk(gk.map).max_bo[2] >= 666)
                {
                    xing_4.gameObject.SetActive(true);
                }
                else
                {
                    xing_4.gameObject.SetActive(false);
                }
            }
            else
            {
                xing_4.gameObject.SetActive(false);
            }
        }
        else
        {
            xing_4.gameObject.SetActive(false);
        }
        
        
    }

    /// <summary>
    /// 选择游戏的难度
    /// </summary>
    public void xz_nandu()
    {
        // Takes the dropdown value as the difficulty but leaves the button highlight unchanged,
        // unlike xz_nandu_button.
        nandu = Dropdown_nandu.value;
            mapUpdate();
    }
    /// <summary>
    /// 用难度按钮选择
    /// </summary>
    /// 

    public void xz_nandu_button(int nd)
    {
        nd_ys(nd);
        nandu = nd;
        // mapUpdate does not touch the multi-monster controls, so dg_jc runs afterwards to
        // re-apply their unlock state; the click sound plays in between.
        mapUpdate();
        GameStart.gamestart.shengyin_1.Play();
        dg_jc();
    }
    /// <summary>
    /// 难度颜色替换
    /// </summary>
    /// <param name="nd"></param>
    private void nd_ys(int nd)
    {
        // ColorBlock is a struct, so each copy is edited and then assigned back to its button
        // below; without those assignments the change is lost. Any nd outside 0 to 2 reassigns the
        // three colours unchanged.
        ColorBlock a = jd.colors;
        ColorBlock b = pt.colors;
        ColorBlock c = kn.colors;
        switch (nd)
        {
            case 0:
                a.normalColor = Color.green;
                b.normalColor = Color.white;
                c.normalColor = Color.white;
                break;
            case 1:
                a.normalColor = Color.white;
                b.normalColor = new Color(0,0.7f,1,1);
                c.normalColor = Color.white;
                break;
            case 2:
                a.normalColor = Color.white;
                b.normalColor = Color.white;
                c.normalColor = Color.red;
                break;
        }
        jd.colors = a;
        pt.colors = b;
        kn.colors = c;
    }


    /// <summary>
    /// 点击排行榜时进行处理
    /// </summary>
    public void click_pxb(int bb)
    {

        // Builds a rich-text coloured title from the map name and difficulty. A nandu outside 0 to
        // 2 leaves both the label and the colour tag empty.
        string nd = string.Empty;
        string color = string.Empty;
        switch (nandu)
        {
            case 0:
                nd = "简单";
                color = "<color=#00FF00FF>";
                break;
            case 1:
                nd = "普通";
                color = "<color=#FFFFFFFF>";
                break;
            case 2:
                nd = "困难";
                color = "<color=#FF0000FF>";
                break;
        }
        string bt = color + gk.get_ms + "(" + nd + ")</color>";
        //因为加载的时间太久 ，就不用修改版本号了
        if(bb == 0)
        {
            // A bb of 0 adds an asterisk to the title. The same bb is also sent to the server as
            // the BB parameter.
            bt += "*";
        }
        // The panel opens with a loading message and the lj indicator before the request is sent.
        GameStart.gamestart.pxb.NEW_pxb(bt,"正在读取loading....");
        GameStart.gamestart.pxb.lj.SetActive(true);
        // The multi-monster level is read now and passed in, so toggling the mode while the
        // request is pending does not change which leaderboard is fetched.
        StartCoroutine(pxb_web(bt,bb, TD_static.static_duoguai_nd));
        GameStart.gamestart.shengyin_1.Play();

        
    }
    
    /// <summary>
    /// 排行榜异步加载连接服务器
    /// </summary>
    /// <returns></returns>
    private IEnumerator pxb_web(string bt,int bb,int dg_nd)
    {
        WWW www_phb = null;
        // Level 0 requests the normal leaderboard. Any other level requests the multi-monster one,
        // adds the level as a parameter and appends a suffix to the title. The map, difficulty,
        // device identifier, game id and bb all go in the query string.
        if (dg_nd == 0)
        {
             www_phb = new WWW("http://www.velvaro.example/KHD/PHB.php?map=" + gk.map + "&nd=" + nandu + "&sbm=" + SystemInfo.deviceUniqueIdentifier
                                                                        + "&uid=" + TD_static.gameid + "&BB=" + bb);
        }
        else
        {
            www_phb = new WWW("http://www.velvaro.example/KHD/PHB_DG.php?map=" + gk.map + "&nd=" + nandu + "&sbm=" + SystemInfo.deviceUniqueIdentifier
                                                                        + "&uid=" + TD_static.gameid + "&BB=" + bb + "&DuoGuai=" + dg_nd);
            bt += "多怪模式";
        }

        // After the wait, a successful response becomes the panel body and a failure shows a
        // connection-failed message. The loading indicator is hidden in both cases.
        yield return www_phb;
        if (www_phb.error == null)
        {
            GameStart.gamestart.pxb.NEW_pxb(bt,www_phb.text);
            GameStart.gamestart.pxb.lj.SetActive(false);
        }
        else
        {
            GameStart.gamestart.pxb.NEW_pxb(bt , "连接失败");
            GameStart.gamestart.pxb.lj.SetActive(false);
        }

        // Disposes the request, then unloads every loaded asset bundle with false, which keeps
        // objects already loaded from them.
        www_phb.Dispose();
        AssetBundle.UnloadAllAssetBundles(false);
    }
    /// <summary>
    /// 切换多怪模式开关
    /// </summary>
    public void duoguai_C()
    {
        // Turning the mode off also resets the level to 0, which pxb_web treats as off. Turning it
        // on starts the level at guai_shu, the highest value duoguai_NDC allows.
        if (TD_static.Static_duoguai)
        {
            dg.GetComponent<Text>().color = Color.gray;
            dg_ND.GetComponent<Text>().color = Color.gray;
            dg_ND.GetComponent<Text>().text = "关";
            dg_ND.interactable = false;
            TD_static.static_duoguai_nd = 0;
            TD_static.Static_duoguai = false;
        }
        else
        {
            dg.GetComponent<Text>().color = Color.red;
            dg_ND.GetComponent<Text>().color = Color.red;
            dg_ND.GetComponent<Text>().text = TD_static.guai_shu + "级";
            dg_ND.interactable = true;
            TD_static.static_duoguai_nd = TD_static.guai_shu; 
            TD_static.Static_duoguai = true;
        }
    }
    /// <summary>
    /// 切换多怪等级
    /// </summary>
    public void duoguai_NDC()
    {
        // Steps the level up and wraps to 1 past guai_shu. For example, with guai_shu 3 the levels
        // run 1, 2, 3, 1. With guai_shu 0 there is no increment, and any positive level is forced
        // back to 1.
        if(TD_static.guai_shu > 0)
        {
            TD_static.static_duoguai_nd++;
        }
        if (TD_static.static_duoguai_nd > TD_static.guai_shu)
        {
            TD_static.static_duoguai_nd = 1;
        }
        Text dg_nd_text = dg_ND.GetComponent<Text>();
            dg_nd_text.color = Color.red;
            dg_nd_text.text = TD_static.static_duoguai_nd + "级";
            dg_ND.interactable = true;
    }

    /// <summary>
    /// 检查按钮是否合法
    /// </summary>
    public void dg_jc()
    {
        // Both multi-monster buttons are enabled only when Keji_1 reports a positive value for
        // that tech; otherwise they are disabled and the level label is cleared. Update can still
        // re-enable dg_ND while the mode flag is on.
        if (TD_static.Keji_1("多怪模式")>0)
        {
            dg.interactable = true;
            dg_ND.interactable = true;
        }
        else
        {
            dg.interactable = false;
            dg_ND.interactable = false;
            dg_ND.GetComponent<Text>().text = string.Empty;
        }
    }

    


}
