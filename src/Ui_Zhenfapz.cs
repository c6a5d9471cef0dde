/*
 * Shows the ZhenFa_Pp entries of one DiyMap_DiKuai tile: a list of up to three entries from zf_pp,
 * a 5x5 grid of the chosen entry's ZF_b cells, its skill icons, and pooled particle markers at the
 * positions of its tapf objects. xianshi_Pp fills the list and chooses which entry to draw.
 * xianshi_zf stores that entry in Jd and draws it, and ghts_sc places the markers while reading
 * Jd, so Jd must be set before ghts_sc runs. The button handlers change Jd, its zhenfa or the
 * map's Zhenfa_dian points, then redraw through the same methods.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Ui_Zhenfapz : MonoBehaviour
{
    /// <summary>
    /// Tile whose zf_pp entries are listed; both xianshi_Pp overloads set it, and every button
    /// handler reads it, so one of them must run first.
    /// </summary>
    public DiyMap_DiKuai DiKuai;

    /// <summary>
    /// Pool of marker particle systems; ghts_sc grows it to the largest ZF_b count seen and never
    /// shrinks it.
    /// </summary>
    public List<ParticleSystem> ghts_ku = new List<ParticleSystem>();

    /// <summary>
    /// List rows; every index used here must also exist in shiyong, and indexes below three must
    /// exist in ZF_name and xx1 to xx3 whenever the tile has that many entries.
    /// </summary>
    public List<Image> zf_lb;
    /// <summary>
    /// Entry currently drawn in the detail area; the use, upgrade and reset handlers all act on it.
    /// </summary>
    public ZhenFa_Pp Jd;
    /// <summary>
    /// Grid cell backgrounds keyed by offset, -2 to 2 on each axis, with xk_k2 holding the child
    /// icon of the same cell; cells are created on first draw and reused afterwards.
    /// </summary>
    public Dictionary<Vector2Int, Image> xk_k1 = new Dictionary<Vector2Int, Image>();
    public Dictionary<Vector2Int, Image> xk_k2 = new Dictionary<Vector2Int, Image>();
    public Transform ghts_transform;
    public GameObject ghts;
    public GameObject zsk;
    /// <summary>
    /// Cell prefab, read from slot 6 of the map's Data_DiKuai each time the property is used.
    /// </summary>
    public GameObject xk {
        get
        {
           return DiyMap.diymap.Diymap_data.Data_DiKuai[6];
        }
    }
    public Text zf_name;
    public Text ButtonText_Sy;
    public Text ButtonText_sjxx;
    public Button Button_sjxx;
    public Button Button_sy;
    public GameObject tishi;
    public Text tishi_text;
    public List<Image> jnt=new List<Image>();
   
    public List<Image> xx1;
    public List<Image> xx2;
    public List<Image> xx3;
    public List<Text> ZF_name;
    public List<Image> shiyong;
    public Text ZF_xuanze;
    /// <summary>
    /// Shows or hides the hint panel and always puts a fixed prefix before say, even when say is
    /// empty.
    /// </summary>
    private void ts(string say,bool b)
    {
        tishi.SetActive(b);
        tishi_text.text = "提示:"+say;
    }

    /// <summary>
    /// Half-transparent grey for unearned stars; each read builds a new Color.
    /// </summary>
    Color Huise_tm
    {
        get
        {
            return new Color(0.5f, 0.5f, 0.5f, 0.5f);
        }
    }
    Color HeiHui
    {
        get
        {
            return new Color(0.1f, 0.1f, 0.1f, 1f);
        }
    }
    /// <summary>
    /// Opens the panel for a tile. If zf_pp is empty it returns before closing other windows or
    /// showing itself, so nothing changes on screen. Otherwise it fills the list, draws now_zfpp
    /// when one is active or else the first entry, then closes all windows and activates this one.
    /// </summary>
    public void xianshi_Pp(DiyMap_DiKuai _DiKuai)
    {

        DiKuai = _DiKuai;

        if (DiKuai.zf_pp.Count <= 0) { return; }
        // The header shows the full count, although only the first three entries get rows.
        ZF_xuanze.text = "阵 法 选 择 (" + DiKuai.zf_pp.Count + ")";
        // Hides every row and its in-use mark first, so rows left over from a tile with more
        // entries do not stay visible.
        for (int x = 0; x < zf_lb.Count; x++)
        {
            zf_lb[x].gameObject.SetActive(false);
            shiyong[x].gameObject.SetActive(false);
        }
        for (int x = 0; x < DiKuai.zf_pp.Count; x++)
        {
            if (x > 2) { break; }
            zf_lb[x].gameObject.SetActive(true);



            ZF_name[x].text = DiKuai.zf_pp[x].zhenfa.zf_name;
            // Colour tier from Fen in steps of 4 starting at 12: Fen 20 gives (20-12)/4 = 2, cyan.
            // Integer division truncates toward zero, so Fen 9 gives 0 (grey), while Fen 5 gives
            // -1 and falls to the default magenta, as does any Fen of 36 or more.
            switch ((DiKuai.zf_pp[x].zhenfa.Fen - 12) / 4)
            {
                case 0:
                    ZF_name[x].color = Color.gray;
                    
                    break;
                case 1:
                    ZF_name[x].color = Color.white;

                    break;
                case 2:
                    ZF_name[x].color = Color.cyan;

                    break;
                case 3:
                    ZF_name[x].color = Color.green;

                    break;
                case 4:
                    ZF_name[x].color = Color.yellow;

                    break;
                case 5:
                    ZF_name[x].color = Color.red;

                    break;
                case 6:
                default:
                    ZF_name[x].color = Color.magenta;

                    break;
            }
            // Marks the row as in use when it matches the active entry by both zhenfa and Zx, so
            // two entries sharing a zhenfa are told apart by Zx.
            if (DiKuai.now_zfpp != null)
            {
                if (DiKuai.zf_pp[x].zhenfa == DiKuai.now_zfpp.zhenfa && DiKuai.zf_pp[x].Zx == DiKuai.now_zfpp.Zx)
                {
                    shiyong[x].gameObject.SetActive(true);

                }

            }

            // Stars from Dengji: 0 lights one, 1 lights two, and any other value, negatives
            // included, lights all three.
            switch (DiKuai.zf_pp[x].zhenfa.Dengji)
            {
                case 0:
                    xx1[x].color = Color.white; xx2[x].color = Huise_tm; xx3[x].color = Huise_tm;
                    break;
                case 1:
                    xx1[x].color = Color.white; xx2[x].color = Color.white; xx3[x].color = Huise_tm;
                    break;
                default:
                    xx1[x].color = Color.white; xx2[x].color = Color.white; xx3[x].color = Color.white;
                    break;
            }


        }
        // Opening on the active entry shows what is in use; zf_pp[0] exists because of the empty
        // check above.
        if (DiKuai.now_zfpp != null)
        {
            xianshi_zf(DiKuai.now_zfpp);
        }
        else
        {

            xianshi_zf(DiKuai.zf_pp[0]);

        }
        // Logs the hash codes of the active and first entries to the console.
        print("now=" + DiKuai.now_zfpp?.GetHashCode() + "||" + DiKuai.zf_pp[0].GetHashCode());

        // Activating after Close_Allwin keeps this panel open even if that call also closes it.
        GameData.gamedata.gamectrl.Close_Allwin();
        gameObject.SetActive(true);

    }
    /// <summary>
    /// Refreshes the list for a tile and draws the given entry without closing other windows or
    /// activating the panel; the handlers use it to redraw after changing Jd. It returns with
    /// nothing redrawn when zf_pp is empty.
    /// </summary>
    public void xianshi_Pp(DiyMap_DiKuai _DiKuai, ZhenFa_Pp zfpp)
    {

        DiKuai = _DiKuai;
        if (DiKuai.zf_pp.Count <= 0) { return; }
        ZF_xuanze.text = "阵 法 选 择 (" + DiKuai.zf_pp.Count + ")";
        for (int x = 0; x < zf_lb.Count; x++)
        {
            zf_lb[x].gameObject.SetActive(false);
            shiyong[x].gameObject.SetActive(false);
        }
        for (int x = 0; x < DiKuai.zf_pp.Count; x++)
        {
            if (x > 2) { break; }

            zf_lb[x].gameObject.SetActive(true);
            // Same colour tiers and star rules as the other overload.
            switch ((DiKuai.zf_pp[x].zhenfa.Fen - 12) / 4)
            {
                case 0:
                    ZF_name[x].color = Color.gray;

                    break;
                case 1:
                    ZF_name[x].color = Color.white;

                    break;
                case 2:
                    ZF_name[x].color = Color.cyan;

                    break;
                case 3:
                    ZF_name[x].color = Color.green;

                    break;
                case 4:
                    ZF_name[x].color = Color.yellow;

                    break;
                case 5:
                    ZF_name[x].color = Color.red;

                    break;
                case 6:
                default:
                    ZF_name[x].color = Color.magenta;

                    break;
            }
            if (DiKuai.now_zfpp != null)
            {
                if (DiKuai.zf_pp[x].zhenfa == DiKuai.now_zfpp.zhenfa && DiKuai.zf_pp[x].Zx == DiKuai.now_zfpp.Zx)
                {
                    shiyong[x].gameObject.SetActive(true);

                }

            }
            ZF_name[x].text = DiKuai.zf_pp[x].zhenfa.zf_name;
            switch (DiKuai.zf_pp[x].zhenfa.Dengji)
            {
                case 0:
                    xx1[x].color = Color.white; xx2[x].color = Huise_tm; xx3[x].color = Huise_tm;
                    break;
                case 1:
                    xx1[x].color = Color.white; xx2[x].color = Color.white; xx3[x].color = Huise_tm;
                    break;
                default:
                    xx1[x].color = Color.white; xx2[x].color = Color.white; xx3[x].color = Color.white;
                    break;
            }

        }
        xianshi_zf(zfpp);

    }

    /// <summary>
    /// Creates one grid cell for offset v2 under zsk, records its Image and its first child's
    /// Image, and places it 50 units per step from zsk: offset (-2, 1) lands 100 left and 50 up.
    /// Dictionary.Add throws on a repeated key, so callers check both dictionaries first.
    /// </summary>
    void uikk_sc(Vector2Int v2)
    {
        GameObject ui = Instantiate(xk, zsk.transform);
        ui.name = v2.ToString();
        xk_k1.Add(v2, ui.GetComponent<Image>());
        xk_k2.Add(v2, ui.transform.GetChild(0).GetComponent<Image>());
        Vector3 v3 = zsk.transform.position;
        v3.x += v2.x * 50;
        v3.y += v2.y * 50;
        ui.transform.position = v3;
    }
    /// <summary>
    /// Draws one entry in the detail area and makes it Jd; the assignment comes first because
    /// ghts_sc reads Jd.
    /// </summary>
    void xianshi_zf(ZhenFa_Pp zfpp)
    {


        Jd = zfpp;
        print("JD=" + Jd.GetHashCode()+"; zfpp="+ DiyMap.diymap.list_Zhenfa_sy.Count);
        ZhenFa zhenfa = zfpp.zhenfa;

        ghts_sc(zfpp);
        // Hides any hint from an earlier draw; the use-button checks below may show it again.
        ts("", false);
        // Resets all 25 cells from -2 to 2 to grey with no icon, creating any that do not exist
        // yet, so cells lit by a previous entry are cleared.
        for (int x = -2; x < 3; x++)
        {
            for (int y = -2; y < 3; y++)
            {
                Vector2Int v2 = new Vector2Int(x, y);
                if (!xk_k1.ContainsKey(v2)&& !xk_k2.ContainsKey(v2))
                {
                    uikk_sc(v2);
                }
                xk_k1[v2].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                xk_k2[v2].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                xk_k2[v2].sprite = null;
            }
        }

        // Lights this zhenfa's cells and gives each its icon; every ZF_b key must lie in the -2 to
        // 2 range, since only those cells exist and the indexer throws on any other key.
        foreach (KeyValuePair<Vector2Int, TA_FL> kv in zhenfa.ZF_b)
        {
            Image image = xk_k1[kv.Key];
            Image image1 = xk_k2[kv.Key];
            image.color = Color.white;
            image1.color = Color.white;
            image1.sprite = TD_static.tatu( kv.Value);
        }



        // Hides all skill icons, then shows one per Jn group using the first element of its zu;
        // Jn.Count must not exceed jnt.Count.
        for (int x = 0; x < jnt.Count; x++)
        {
            jnt[x].gameObject.SetActive(false);
        }


        for (int x = 0; x < zhenfa.Jn.Count; x++)
        {
            JiNeng jiNeng = new JiNeng();
            jiNeng.set_jineng(zhenfa.Jn[x].zu[0]);
            jnt[x].sprite = jiNeng.get_jineng_tubiao();
            jnt[x].color = jiNeng.get_jineng_color();
            jnt[x].gameObject.SetActive(true);

        }

        // Highlights in green the row that matches Jd by zhenfa and Zx; the others turn dark grey.
        for (int x = 0; x < DiKuai.zf_pp.Count; x++)
        {
            if (x > 2) { break; }
            if (DiKuai.zf_pp[x].zhenfa == Jd.zhenfa && DiKuai.zf_pp[x].Zx == Jd.Zx)
            {
                zf_lb[x].color = Color.green;

            }
            else
            {
                zf_lb[x].color = HeiHui;
            }


        }

        zf_name.text = zhenfa.zf_name;
        switch ((zfpp.zhenfa.Fen - 12) / 4)
        {
            case 0:
                zf_name.color = Color.gray;

                break;
            case 1:
                zf_name.color = Color.white;

                break;
            case 2:
                zf_name.color = Color.cyan;

                break;
            case 3:
                zf_name.color = Color.green;

                break;
            case 4:
                zf_name.color = Color.yellow;

                break;
            case 5:
                zf_name.color = Color.red;

                break;
            case 6:
            default:
                zf_name.color = Color.magenta;

                break;
        }
        // When Jd is the active entry, the use button shows red 停用 text and stays clickable so
        // Button_Sy can clear it. Otherwise it shows green 使用 text and issy_zhenfa decides: only
        // 100 keeps it clickable, and any other result greys it out and shows the hint panel.
        if(DiKuai.now_zfpp!=null)
        {
            if(DiKuai.now_zfpp.zhenfa == Jd.zhenfa && DiKuai.now_zfpp.Zx== Jd.Zx)
            {
                ButtonText_Sy.text = "停用";
                ButtonText_Sy.color = Color.red;
                Button_sy.interactable = true;
            }
            else
            {
                ButtonText_Sy.text = "使用";
                ButtonText_Sy.color = Color.green;
                int x = Jd.issy_zhenfa();
                if (x == 100)
                {
                    Button_sy.interactable = true;
                }
                else
                {
                    Button_sy.interactable = false;
                    ButtonText_Sy.color = Color.gray;
                    switch (x)
                    {
                        case 100:

                            break;
                        case 101:
                            ts("", true);
                            break;
                        default:
                            ts("", true);
                            break;
                    }

                }

            }
        }
        else
        {
            ButtonText_Sy.text = "使用";
            ButtonText_Sy.color = Color.green;
            int x = Jd.issy_zhenfa();
            
            if (x == 100)
            {
                Button_sy.interactable = true;
            }
            else
            {
                Button_sy.interactable = false;
                ButtonText_Sy.color = Color.gray;
                switch (x)
                {
                    case 100:

                        break;
                    case 101:
                        ts("", true);
                        break;
                    default:
                        ts("", true);
                        break;
                }

            }
        }//使用

        // Upgrade stays clickable while Dengji is below 2, the same cap Button_Sjxx checks.
        if(zhenfa.Dengji<2)
        {

            ButtonText_sjxx.text = "升级";
            Button_sjxx.interactable = true;
        }
        else
        {
            ButtonText_sjxx.text = "升级(满)";
            Button_sjxx.interactable = false;
        }




    }

    /// <summary>
    /// Places one marker at each of zfpp's tapf objects and colours them from issy_zhenfa on Jd.
    /// The pool grows to ZF_b.Count, but tapf is indexed into it, so tapf.Count must not exceed the
    /// pool size.
    /// </summary>
    void ghts_sc(ZhenFa_Pp zfpp)
    {

        while(ghts_ku.Count<zfpp.zhenfa.ZF_b.Count)
        {

            ParticleSystem pt = Instantiate(ghts, ghts_transform).GetComponent<ParticleSystem>();


            ghts_ku.Add(pt);

        }

        // Every pooled marker is hidden before the current ones are shown, so extras from a larger
        // entry go dark.
        for (int x = 0; x < ghts_ku.Count; x++)
        {
            ghts_ku[x].gameObject.SetActive(false);

        }

        // Here 99 is forced when Jd is the active entry, which turns all markers yellow. A result
        // of 100 turns all of them green and 101 turns all red. Any other result is compared with
        // each marker index: a result of 2 turns marker 2 red and the rest green.
        int dengji = Jd.issy_zhenfa();
        if(DiKuai.now_zfpp!=null && DiKuai.now_zfpp.zhenfa == Jd.zhenfa && DiKuai.now_zfpp.Zx == Jd.Zx)
        {
         
                dengji = 99;
        
        }

        for (int x = 0; x < zfpp.tapf.Count; x++)
        {
            ParticleSystem.MainModule mainModule = ghts_ku[x].main;
            if (dengji == 100)
            {
                mainModule.startColor = new ParticleSystem.MinMaxGradient( Color.green);
            }
            else if (dengji == 99)
            {
                mainModule.startColor = new ParticleSystem.MinMaxGradient(Color.yellow);
            }
            else if (dengji == 101)
            {
                mainModule.startColor = new ParticleSystem.MinMaxGradient(Color.red);
            }
            else if(dengji== x)
            {
                mainModule.startColor = new ParticleSystem.MinMaxGradient(Color.red);
            }
            else
            {
                mainModule.startColor = new ParticleSystem.MinMaxGradient(Color.green);
            }

            ghts_ku[x].transform.position = zfpp.tapf[x].transform.position;
            ghts_ku[x].gameObject.SetActive(true);

        }



    }
  /// <summary>
  /// List-row handler; x must be below zf_pp.Count, and only the detail area and row highlight are
  /// redrawn.
  /// </summary>
  public  void Button_Qh(int x)
    {
        xianshi_zf(DiKuai.zf_pp[x]);

    }
    /// <summary>
    /// Toggles Jd: clears it when it is the active entry; otherwise it applies Jd through
    /// Set_ppjineng only when issy_zhenfa returns 100, and other results change nothing. The list
    /// is then redrawn with Jd still selected, so the in-use mark follows the change.
    /// </summary>
    public void Button_Sy()
    {
        bool shiyong = false;
        if (DiKuai.now_zfpp != null)
        {
            if (DiKuai.now_zfpp.zhenfa == Jd.zhenfa && DiKuai.now_zfpp.Zx == Jd.Zx)
            {
                shiyong = true;
            }
            else
            {
                shiyong = false;
            }


        }
        if (shiyong)
        {
            Jd.Clear_zhenfa();
            print("清除阵法");
        }
        else
        {
            int x = Jd.issy_zhenfa();
            switch (x)
            {
                case 100:
                    Jd.Set_ppjineng();
                    break;
                case 101:
                    break;
                default:
                    break;
            }
        }
        xianshi_Pp(DiKuai, Jd);
    }

    /// <summary>
    /// Spends 2 Zhenfa_dian to raise Jd's Dengji by one, up to 2. Clear_zhenfa followed by
    /// Set_ppjineng applies the entry again at its new level. The panel is redrawn before the
    /// points are taken and the map UI is refreshed. A full level or too few points instead shows a
    /// top message and calls playsource with index 1.
    /// </summary>
    public void Button_Sjxx()//升级星星，

    {

        print("待完成:添加升星条件.");
        if (DiyMap.diymap.Zhenfa_dian >= 2)
        {
            if (Jd.zhenfa.Dengji < 2)
            {
                Jd.zhenfa.Dengji++;
                Jd.Clear_zhenfa();
                Jd.Set_ppjineng();
                xianshi_Pp(DiKuai, Jd);

                DiyMap.diymap.Zhenfa_dian -= 2;
                DiyMap.diymap.UI_new();
            }
            else
            {
                GameData.gamedata.ui_top.top_tishi("阵法等级已满", Color.yellow);
                GameData.gamedata.gamesource.playsource(1, 0.5f, 1.0f);
            }
        }else
        {
            GameData.gamedata.ui_top.top_tishi("阵法点不足", Color.red);
            GameData.gamedata.gamesource.playsource(1, 0.5f, 1.0f);
        }
    }
    /// <summary>
    /// Takes 1 Zhenfa_dian before calling CZ_JN on Jd's zhenfa, then redraws the detail area so the
    /// skill icons show the result.
    /// </summary>
    public void Button_czjn()
    {
        if (DiyMap.diymap.Zhenfa_dian >= 1)
        {
         
            DiyMap.diymap.Zhenfa_dian -= 1;
            DiyMap.diymap.UI_new();
            Jd.zhenfa.CZ_JN();

            xianshi_zf(Jd);
        }
        else
        {
            GameData.gamedata.ui_top.top_tishi("阵法点不足", Color.red);
            GameData.gamedata.gamesource.playsource(1, 0.5f, 1.0f);
        }

    }
  
    /// <summary>
    /// Hides every pooled marker when the panel is disabled, so none stay on screen after it
    /// closes.
    /// </summary>
    private void OnDisable()
    {
        for (int x = 0; x < ghts_ku.Count; x++)
        {
            ghts_ku[x].gameObject.SetActive(false);
        }

    }

}
