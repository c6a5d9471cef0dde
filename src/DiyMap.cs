/*
 * Keeps a grid of map tiles keyed by integer coordinates and converts between world positions and
 * grid cells. It handles taps that select a cell, places or removes obstacle and tower-base layers
 * against limited stock, and matches built towers against formation patterns. Awake registers the
 * static instance and fetches DiyMap_Data, and Start builds the initial tiles and links the route
 * markers. A tap through click_zb stores the chosen cell in JD, but only if a search shows that
 * blocking the cell still leaves every leg between consecutive route markers passable. button_jz
 * and button_cai then act on JD, clear it through Ui_suo, and refresh the counters through UI_new.
 * Zf_Pp fills taku, which Get_Dikuai and Clear_zhenfa read afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Guarantees a DiyMap_Data sits on the same object, so the GetComponent call in Awake finds it.
/// </summary>
[RequireComponent(typeof(DiyMap_Data))]
public class DiyMap : MonoBehaviour
{
    public Transform Map_Transform;
    /// <summary>
    /// Set in Awake and reset to null in OnDestroy, so it is null before Awake and after
    /// destruction; if several DiyMap objects exist, the one whose Awake ran last is stored.
    /// </summary>
    public static DiyMap diymap;
    public Transform ui_mulu;

    DiyMap_Data _diymap_data;

    /// <summary>
    /// Filled in Awake; it returns null before Awake has run.
    /// </summary>
    public DiyMap_Data Diymap_data
    {

        get
        {

            return _diymap_data;
        }
    }





    public List<DiyMap_Awake> DiyMap_awake = new List<DiyMap_Awake>();
    /// <summary>
    /// Every tile instance, keyed by its grid cell. Start and Fk_sc_gh add entries and nothing here
    /// removes them, so button_cai resets a tile's top layer but leaves the entry in place.
    /// </summary>
    public Dictionary<Vector2Int, DiyMap_DiKuai> DiyMap_Start = new Dictionary<Vector2Int, DiyMap_DiKuai>();
    /// <summary>
    /// Only read in this class, by YouTa, which keeps just the entries whose ta_diji.tadata is set.
    /// </summary>
    public Dictionary<Vector2Int, DiyMap_DiKuai> DiyMap_Taji = new Dictionary<Vector2Int, DiyMap_DiKuai>();
    public List<DiyMap_DiKuai> chuguaikou = new List<DiyMap_DiKuai>();
    public List<DiyMap_DiKuai> zhongdian = new List<DiyMap_DiKuai>();

    public List<ZhenFa> list_Zhenfa = new List<ZhenFa>();
    public List<ZhenFa_Pp> list_Zhenfa_sy = new List<ZhenFa_Pp>();
    /// <summary>
    /// Scans list_Zhenfa_sy linearly and reports whether any entry's zhenfa equals zf; an empty
    /// list gives false.
    /// </summary>
    public bool IS_zhenfa_sy(ZhenFa zf)
    {
        for (int a = 0; a < list_Zhenfa_sy.Count; a++)
        {
            if (list_Zhenfa_sy[a].zhenfa == zf)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Same linear scan as IS_zhenfa_sy, but returns the first matching entry, or null when there
    /// is none.
    /// </summary>
    public ZhenFa_Pp Get_zhenfa_sy(ZhenFa zf)
    {
        for (int a = 0; a < list_Zhenfa_sy.Count; a++)
        {
            if (list_Zhenfa_sy[a].zhenfa == zf)
            {
                return list_Zhenfa_sy[a];
            }
        }
        return null;
    }
    public List<DiyMap_DiKuai> lubiao = new List<DiyMap_DiKuai>();

    public List<Ui_ZhenFaZs> list_ui_zhenfazs = new List<Ui_ZhenFaZs>();
    /// <summary>
    /// Horizontal step used by Zhenfa_zs_sc both to offset each new strip entry and to size the
    /// strip's width.
    /// </summary>
    int ui_zhanfazs_jl = 355;
    public Vector2Int DiyMap_size;
    public int ZhuanKuai_size;

    public int _int_zhenfa;
    /// <summary>
    /// Every read increments the backing field before returning it, so each read yields a new
    /// number: from 0, the first read gives 1 and the next gives 2. Reading it only to inspect it
    /// also consumes a number.
    /// </summary>
    public int int_zhenfa
    {
        get
        {
            _int_zhenfa++;
            return _int_zhenfa;
        }
    }

    public List<int> yil_jl = new List<int>();
    public List<JL_3x1> jl3x1 = new List<JL_3x1>();
    public List<int> jl3x1_int = new List<int>();
    public Button UI_Ta;
    public Button UI_ZAW;
    public Button UI_Cai;
    public Button UI_Zhen;
    public Text UI_Ta_text;
    public Text UI_ZAW_text;
    public Text UI_Zhen_text;
    public Text UI_Zuobiao_text;
    public Text Ui_ZhenfaShu;
    public List<int> ylq_bo = new List<int>();


    private int_JM zhangai_now_ = new int_JM();
    private int_JM zhangai_max_ = new int_JM();
    private int_JM Taji_now_ = new int_JM();
    private int_JM Taji_max_ = new int_JM();
    private int_JM ZhenFa_dian_ = new int_JM();
    /// <summary>
    /// Only the keys matter to the route search: each key is a cell the search may not enter, and
    /// the values are ignored there.
    /// </summary>
    public Dictionary<Vector2Int, Vector2Int> zhangai = new Dictionary<Vector2Int, Vector2Int>();
    /// <summary>
    /// Divides by the tile size and adds 0.5 before the int cast, which rounds to the nearest cell
    /// for non-negative points. With ZhuanKuai_size 2, x = 3.2 gives 1.6 + 0.5 = 2.1, so the cell
    /// is 2. The cast truncates toward zero, so x = -1.5 gives -0.25 and lands on cell 0 as well.
    /// </summary>
    public Vector2Int Point_ZH_Zuobiao(Vector3 point)
    {
        return new Vector2Int((int)(point.x / ZhuanKuai_size + 0.5f), (int)(point.z / ZhuanKuai_size + 0.5f));
    }
    /// <summary>
    /// Inverse of Point_ZH_Zuobiao on the ground plane: with size 2, cell (2,3) maps to (4,0,6),
    /// which is the centre that Point_ZH_Zuobiao rounds back to (2,3).
    /// </summary>
    public Vector3Int Zuobiao_Zh_Point(Vector2Int zuobiao)
    {
        return new Vector3Int(zuobiao.x * ZhuanKuai_size, 0, zuobiao.y * ZhuanKuai_size);
    }

    public Vector2Int get_zb(Vector2Int JD, Vector2Int b)
    {
        return JD + b;
    }
    public GameObject ZFB;
    public Text ZFB_bt;
    public void YsYc_ZFB()
    {
        ZFB.SetActive(false);
    }
    public GameObject ui_zhanfazs;
    public RectTransform ui_zhenfabiao;
    public Ui_Zhenfapz ui_zhenfapz;
    public DiyMap_xuanzejl ui_jl3x1;
    public Button UI_button_zfb;
    public int jl3x1_bo;
    /// <summary>
    /// Remaining obstacle stock, computed as limit minus used. button_jz only consumes stock while
    /// this is above zero.
    /// </summary>
    public int zhangaiwu { get { return zhangai_max - zhangai_now; } }
    public int zhangai_now { get { return zhangai_now_.I; } set { zhangai_now_.I = value; } }
    public int zhangai_max { get { return zhangai_max_.I; } set { zhangai_max_.I = value; } }
    /// <summary>
    /// Remaining tower-base stock, computed the same way as zhangaiwu from Taji_max and Taji_now.
    /// </summary>
    public int Taji { get { return Taji_max - Taji_now; } }
    public int Taji_now { get { return Taji_now_.I; } set { Taji_now_.I = value; } }
    public int Taji_max { get { return Taji_max_.I; } set { Taji_max_.I = value; } }
    public int Zhenfa_dian { get { return ZhenFa_dian_.I; } set { ZhenFa_dian_.I = value; } }



    /// <summary>
    /// Runs before any Start, so other objects' Start methods can already use diymap and
    /// Diymap_data.
    /// </summary>
    private void Awake()
    {
        diymap = this;
        _diymap_data = GetComponent<DiyMap_Data>();
    }
    /// <summary>
    /// Builds the tiles listed in DiyMap_awake, fills the spawn transforms and links the route
    /// markers; the lists it reads must be populated before this runs.
    /// </summary>
    void Start()
    {
        DiyMap_Start_DiKuai();
        print("测试阶段_测完删除");
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnDestroy()
    {
        diymap = null;
    }

    bool JzUi_open { get; set; }
    /// <summary>
    /// Vector2Int.left, which is (-1,0), serves as "no cell selected". Valid cells have x ≥ 0, so
    /// it can never collide with a real cell.
    /// </summary>
    Vector2Int JD { get; set; } = Vector2Int.left;
    public SpriteRenderer Jd_tu { get; set; }
    public SpriteRenderer Jd_tu1 { get; set; }
    public Animation JzUi_dh;
    public Zhenfa_Ui ui_zhenfa { get; set; }
    /// <summary>
    /// Handles a tap on the map. The tap is snapped to a cell, the action buttons are enabled to
    /// fit the cell's contents, and the cell is then selected, deselected or refused based on
    /// is_dulu. The cell is always forwarded to click_uizhenfa at the end, unless the early return
    /// fires first.
    /// </summary>
    public void click_zb(RaycastHit hit)
    {
        Vector2Int zb = Point_ZH_Zuobiao(hit.point);
        Vector3 zhpoint = Zuobiao_Zh_Point(zb);
        UI_Zuobiao_text.text = zb.ToString();
        // An existing tile on which both IS_hd and IS_cai are false ignores the tap completely: no
        // button, cursor or formation UI change takes place.
        if (DiyMap_Start.ContainsKey(zb))
        {
            if (!DiyMap_Start[zb].IS_hd() && !DiyMap_Start[zb].IS_cai())
            {
                return;
            }
        }


        // An empty cell, or one whose current layer is 基_建路, allows building a tower base or an
        // obstacle. An occupied cell allows only removal, unless it is a 基_塔基 tile holding tower
        // data; then removal is disabled, and the UI_Zhen button is enabled only if the tile has
        // formation matches.
        if (!DiyMap_Start.ContainsKey(zb) || DiyMap_Start[zb].now_ceng == DiyMap_enum_ModDiKuai.基_建路)
        {
            UI_Ta.interactable = true;
            UI_ZAW.interactable = true;
            UI_Cai.interactable = false;
            this.UI_Zhen.interactable = false;
        }
        else
        {
            UI_Ta.interactable = false;
            UI_ZAW.interactable = false;
            UI_Cai.interactable = true;
            if (DiyMap_Start[zb].now_ceng == DiyMap_enum_ModDiKuai.基_塔基 && DiyMap_Start[zb].ta_diji.tadata != null)
            {
                UI_Cai.interactable = false;
                if (DiyMap_Start[zb].zf_pp.Count > 0)
                {
                    this.UI_Zhen.interactable = true;
                }
                else
                {
                    this.UI_Zhen.interactable = false;
                }
            }
        }




        zhpoint = zhpoint + Vector3.up * 0.1f;

        bool duzan = is_dulu(zb);

        // The selection cursor is created lazily on the first tap from Data_DiKuai[2] and reused
        // afterwards. Its child "ZhiZhen1" copies the parent's colour.
        if (Jd_tu == null)
        {
            this.Jd_tu = Instantiate(Diymap_data.Data_DiKuai[2], zhpoint, Diymap_data.Data_DiKuai[2].transform.rotation).GetComponent<SpriteRenderer>();
            Jd_tu1 = Jd_tu.transform.Find("ZhiZhen1").GetComponent<SpriteRenderer>();
        }


        // Tapping the already selected cell again hides the cursor and clears the selection.
        if (JD == zb)
        {
            this.Jd_tu.gameObject.SetActive(false);
            JD = Vector2Int.left;
            JzUi_open = false;
            JzUi_dh.Play("DiyMap_UiJz_close");
        }
        else
        {


            // The cell is selected only if blocking it would still leave every route leg passable.
            // Otherwise the cursor is shown in red with a different sprite and the selection is
            // cleared, so later build buttons do nothing.
            if (duzan)
            {
                JD = zb;
                if (DiyMap_Start.ContainsKey(JD))
                {
                    if (DiyMap_Start[JD].now_ceng == DiyMap_enum_ModDiKuai.基_塔基 || DiyMap_Start[JD].now_ceng == DiyMap_enum_ModDiKuai.基_障碍_互)
                    {
                        Jd_tu.color = new Color(1, 1, 0.5f, 1);
                    }
                    else
                    {
                        Jd_tu.color = new Color(0.5f, 1, 0.5f, 1);
                    }
                }
                else
                {
                    Jd_tu.color = new Color(0.5f, 1, 0.5f, 1);
                }

                Jd_tu1.color = Jd_tu.color;
                Jd_tu.sprite = GameData.gamedata.tupian[107];
                JzUi_open = true;

                JzUi_dh.Play("DiyMap_UiJz_open");
            }
            else
            {
                Jd_tu.color = new Color(1, 0, 0, 1);
                Jd_tu1.color = Jd_tu.color;
                Jd_tu.sprite = GameData.gamedata.tupian[108];
                JD = Vector2Int.left;
                JzUi_open = false;
                JzUi_dh.Play("DiyMap_UiJz_close");
            }
            this.Jd_tu.transform.position = zhpoint;
            this.Jd_tu.gameObject.SetActive(true);


        }



        // This runs after the selection logic, so formation-panel taps also move the cursor.
        click_uizhenfa(zb);

    }

    /// <summary>
    /// Identical to the single-argument click_zb, except that it prints the cell instead of writing
    /// UI_Zuobiao_text, and with open true a repeat tap on the selected cell keeps it selected
    /// instead of toggling it off.
    /// </summary>
    public void click_zb(RaycastHit hit, bool open)
    {
        Vector2Int zb = Point_ZH_Zuobiao(hit.point);
        Vector3 zhpoint = Zuobiao_Zh_Point(zb);
        print(zb);
        if (DiyMap_Start.ContainsKey(zb))
        {
            if (!DiyMap_Start[zb].IS_hd() && !DiyMap_Start[zb].IS_cai())
            {
                return;
            }
        }


        if (!DiyMap_Start.ContainsKey(zb) || DiyMap_Start[zb].now_ceng == DiyMap_enum_ModDiKuai.基_建路)
        {
            UI_Ta.interactable = true;
            UI_ZAW.interactable = true;
            UI_Cai.interactable = false;
            this.UI_Zhen.interactable = false;
        }
        else
        {
            UI_Ta.interactable = false;
            UI_ZAW.interactable = false;
            UI_Cai.interactable = true;
            if (DiyMap_Start[zb].now_ceng == DiyMap_enum_ModDiKuai.基_塔基 && DiyMap_Start[zb].ta_diji.tadata != null)
            {
                UI_Cai.interactable = false;
                if (DiyMap_Start[zb].zf_pp.Count > 0)
                {
                    this.UI_Zhen.interactable = true;
                }
                else
                {
                    this.UI_Zhen.interactable = false;
                }
            }
        }




        zhpoint = zhpoint + Vector3.up * 0.1f;

        bool duzan = is_dulu(zb);

        if (Jd_tu == null)
        {
            this.Jd_tu = Instantiate(Diymap_data.Data_DiKuai[2], zhpoint, Diymap_data.Data_DiKuai[2].transform.rotation).GetComponent<SpriteRenderer>();
            Jd_tu1 = Jd_tu.transform.Find("ZhiZhen1").GetComponent<SpriteRenderer>();
        }


        if (JD == zb && open == false)
        {
            this.Jd_tu.gameObject.SetActive(false);
            JD = Vector2Int.left;
            JzUi_open = false;
            JzUi_dh.Play("DiyMap_UiJz_close");
        }
        else
        {

            if (duzan)
            {
                JD = zb;
                if (DiyMap_Start.ContainsKey(JD))
                {
                    if (DiyMap_Start[JD].now_ceng == DiyMap_enum_ModDiKuai.基_塔基 || DiyMap_Start[JD].now_ceng == DiyMap_enum_ModDiKuai.基_障碍_互)
                    {
                        Jd_tu.color = new Color(1, 1, 0.5f, 1);
                    }
                    else
                    {
                        Jd_tu.color = new Color(0.5f, 1, 0.5f, 1);
                    }
                }
                else
                {
                    Jd_tu.color = new Color(0.5f, 1, 0.5f, 1);
                }

                Jd_tu1.color = Jd_tu.color;
                Jd_tu.sprite = GameData.gamedata.tupian[107];
                JzUi_open = true;

                JzUi_dh.Play("DiyMap_UiJz_open");
            }
            else
            {
                Jd_tu.color = new Color(1, 0, 0, 1);
                Jd_tu1.color = Jd_tu.color;
                Jd_tu.sprite = GameData.gamedata.tupian[108];
                JD = Vector2Int.left;
                JzUi_open = false;
                JzUi_dh.Play("DiyMap_UiJz_close");
            }
            this.Jd_tu.transform.position = zhpoint;
            this.Jd_tu.gameObject.SetActive(true);


        }



        click_uizhenfa(zb);

    }

    /// <summary>
    /// Does nothing unless the formation panel exists and is active. Taps are interpreted relative
    /// to the panel's anchor cell ui_zhenfa.JD.
    /// </summary>
    void click_uizhenfa(Vector2Int zb)
    {
        if (ui_zhenfa == null || ui_zhenfa.gameObject.activeInHierarchy == false)
        {
            return;
        }

        // A second tap on the anchor within 60 frames of the first one places the formation.
        // Resetting timed to 0 means a third quick tap only records a new time and does not place
        // again.
        if (zb == ui_zhenfa.JD && ui_zhenfa.timed + 60 >= Time.frameCount)
        {
            click_uizhenfa_Taji();
            ui_zhenfa.timed = 0;
        }
        else if (zb == ui_zhenfa.JD)
        {
            ui_zhenfa.timed = Time.frameCount;
        }


        // This check is separate from the anchor check above. A tap exactly three cells from the
        // anchor passes a direction code 1–4 (up, down, left, right) to ui_move; for example, with
        // anchor (5,5), a tap on (5,8) sends 1.
        if (zb == ui_zhenfa.JD + Vector2Int.up * 3)
        {
            ui_zhenfa.ui_move(1);
        }
        else if (zb == ui_zhenfa.JD + Vector2Int.down * 3)
        {
            ui_zhenfa.ui_move(2);
        }
        else if (zb == ui_zhenfa.JD + Vector2Int.left * 3)
        {
            ui_zhenfa.ui_move(3);
        }
        else if (zb == ui_zhenfa.JD + Vector2Int.right * 3)
        {
            ui_zhenfa.ui_move(4);
        }
        else if (zb == ui_zhenfa.JD + Vector2Int.right * 2 + Vector2Int.up * 3)
        {
            // The cell two right and three up from the anchor, (7,8) for anchor (5,5), hides the
            // panel.
            ui_zhenfa.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Validates the whole formation before placing anything, so a failure leaves the map
    /// unchanged.
    /// </summary>
    void click_uizhenfa_Taji()
    {
        // One base is needed per pattern entry: a pattern of 4 cells with Taji at 3 is rejected.
        if (Taji < ui_zhenfa.zhenfa.ZF_b.Count)
        {
            GameData.gamedata.ui_top.top_tishi("塔基不足", Color.red);
            return;
        }

        foreach (var item in ui_zhenfa.zhenfa.ZF_b)
        {

            Vector2Int zb = ui_zhenfa.JD + item.Key;
            // Every pattern cell must lie within 0..DiyMap_size-1 on both axes.
            if (zb.x < 0 || zb.y < 0 || zb.x > DiyMap_size.x - 1 || zb.y > DiyMap_size.y - 1)
            {
                GameData.gamedata.ui_top.top_tishi("阵法超出界限", Color.red);
                return;
            }
            // A cell that already has a tile counts as free only if its current layer is 基_建路.
            if (this.DiyMap_Start.ContainsKey(ui_zhenfa.JD + item.Key))
            {
                if (this.DiyMap_Start[ui_zhenfa.JD + item.Key].now_ceng != DiyMap_enum_ModDiKuai.基_建路)
                {
                    GameData.gamedata.ui_top.top_tishi("塔基已被占用", Color.red);
                    return;
                }

            }
        }

        // Each placement call clears the selection and refreshes the counters, and it re-checks
        // stock cell by cell.
        foreach (var item in ui_zhenfa.zhenfa.ZF_b)
        {
            button_jz(1001, ui_zhenfa.JD + item.Key);
        }
    }
    /// <summary>
    /// Applies a build to the selected cell JD and does nothing while nothing is selected.
    /// </summary>
    public void button_jz(int mod)
    {
        if (JD == Vector2Int.left)
        {
            return;
        }
        bool dao = false;
        // Only the obstacle and tower-base layers consume stock. Any other mod leaves dao false
        // and shows the shortage message without building.
        switch ((DiyMap_enum_ModDiKuai)mod)
        {
            case DiyMap_enum_ModDiKuai.基_障碍_互:
                dao = zhangaiwu > 0;

                if (dao)
                {
                    zhangai_now++;

                }

                break;
            case DiyMap_enum_ModDiKuai.基_塔基:
                dao = Taji > 0;
                if (dao)
                {
                    Taji_now++;
                }

                break;
        }
        if (dao)
        {
            Fk_sc_gh(JD, (DiyMap_enum_ModDiKuai)mod);
        }
        else
        {
            GameData.gamedata.ui_top.top_tishi("存量不足", Color.red);
            print((DiyMap_enum_ModDiKuai)mod + "- 存量不够");
        }
        // The selection is cleared whether or not the build succeeded, so the player must tap
        // again for the next action.
        Ui_suo();


        UI_new();

    }

    /// <summary>
    /// Same as button_jz(int), but it targets zb directly and does not need a selection; it is used
    /// for multi-cell formation placement.
    /// </summary>
    public void button_jz(int mod, Vector2Int zb)
    {


        bool dao = false;
        switch ((DiyMap_enum_ModDiKuai)mod)
        {
            case DiyMap_enum_ModDiKuai.基_障碍_互:
                dao = zhangaiwu > 0;

                if (dao)
                {
                    zhangai_now++;

                }

                break;
            case DiyMap_enum_ModDiKuai.基_塔基:
                dao = Taji > 0;
                if (dao)
                {
                    Taji_now++;
                }

                break;
        }
        if (dao)
        {
            Fk_sc_gh(zb, (DiyMap_enum_ModDiKuai)mod);
        }
        else
        {
            GameData.gamedata.ui_top.top_tishi("存量不足", Color.red);
            print((DiyMap_enum_ModDiKuai)mod + "- 存量不够");
        }
        Ui_suo();
        UI_new();

    }
    /// <summary>
    /// Closes open windows, then removes the selected tile's top layer and returns its stock to the
    /// matching counter.
    /// </summary>
    public void button_cai()
    {
        GameData.gamedata.gamectrl.Close_Allwin();
        if (JD != Vector2Int.left)
        {
            if (DiyMap_Start.ContainsKey(JD))
            {
                if (DiyMap_Start[JD].IS_cai())
                {
                    // Removal needs IS_cai to be true and no tower standing on the tile.
                    if (DiyMap_Start[JD].ta_diji == null || DiyMap_Start[JD].ta_diji.tadata == null)
                    {
                        if (DiyMap_Start[JD].now_ceng == DiyMap_enum_ModDiKuai.基_障碍_互)
                        {
                            zhangai_now--;
                        }
                        else if (DiyMap_Start[JD].now_ceng == DiyMap_enum_ModDiKuai.基_塔基)
                        {
                            Taji_now--;
                        }
                        // The tile stays in DiyMap_Start; only its top layer is reset, and shipei
                        // is called afterwards.
                        DiyMap_Start[JD].BiaoCeng = DiyMap_enum_ModDiKuai.无;
                        DiyMap_Start[JD].shipei();
                    }
                }
            }
        }
        Ui_suo();
        UI_new();
    }

    /// <summary>
    /// Needs Jd_tu to exist already, which click_zb ensures by creating it on the first tap.
    /// </summary>
    void Ui_suo()
    {
        this.Jd_tu.gameObject.SetActive(false);
        JD = Vector2Int.left;
        JzUi_open = false;
        JzUi_dh.Play("DiyMap_UiJz_close");
        UI_Ta.interactable = false;
        UI_ZAW.interactable = false;
        UI_Cai.interactable = false;
    }

    /// <summary>
    /// Shows remaining tower-base stock, remaining obstacle stock and formation points.
    /// </summary>
    public void UI_new()
    {
        UI_Ta_text.text = Taji.ToString();
        UI_ZAW_text.text = zhangaiwu.ToString();
        UI_Zhen_text.text = Zhenfa_dian.ToString();
    }

    /// <summary>
    /// Creates a tile from Data_DiKuai[0] at the cell's world position, named "x,y", with 基_建路 as
    /// its base layer and mod on top, or only swaps the top layer of an existing tile. shipei runs
    /// in both cases after the layers are set.
    /// </summary>
    public void Fk_sc_gh(Vector2Int zb, DiyMap_enum_ModDiKuai mod)
    {
        if (!DiyMap_Start.ContainsKey(zb))
        {
            GameObject temp = Instantiate(Diymap_data.Data_DiKuai[0],
            new Vector3(zb.x * ZhuanKuai_size, 0, zb.y * ZhuanKuai_size),
             Diymap_data.Data_DiKuai[0].transform.rotation, this.transform);
            temp.name = zb.x + "," + zb.y;
            DiyMap_DiKuai dikuai = temp.GetComponent<DiyMap_DiKuai>();
            dikuai.ZuoBiao = new Vector2Int(zb.x, zb.y);
            dikuai.JiCeng = DiyMap_enum_ModDiKuai.基_建路;
            dikuai.BiaoCeng = mod;
            DiyMap_Start.Add(dikuai.ZuoBiao, dikuai);
            dikuai.shipei();
        }
        else
        {
            DiyMap_Start[zb].BiaoCeng = mod;

            DiyMap_Start[zb].shipei();
        }
    }


    /// <summary>
    /// Rebuilds the tower set through YouTa on each call and opens the match panel only if the
    /// selected cell holds a tower with at least one formation match.
    /// </summary>
    public void Button_Ui_Zhenfa()
    {

        Dictionary<Vector2Int, DiyMap_DiKuai> taku = YouTa();

        if (!taku.ContainsKey(JD))
        {
            return;
        }
        if (taku[JD].zf_pp.Count == 0)
        {
            return;
        }

        this.ui_zhenfapz.xianshi_Pp(taku[JD]);
    }

    /// <summary>
    /// The formation panel is instantiated once from Data_DiKuai[5] and reused, then framed on
    /// pattern zf at the current selection.
    /// </summary>
    public void test_Button_UiZhenFa(ZhenFa zf)
    {
        if (ui_zhenfa == null)
        {
            ui_zhenfa = Instantiate(Diymap_data.Data_DiKuai[5]).GetComponent<Zhenfa_Ui>();
        }
        this.ui_zhenfa.kuang(zf, JD);
    }




    /// <summary>
    /// Refreshes the formation strip. Entry objects are pooled: they are created only when the pool
    /// is smaller than list_Zhenfa and are never destroyed. All entries are hidden, and then the
    /// first list_Zhenfa.Count are filled and shown.
    /// </summary>
    public void Zhenfa_zs_sc()
    {

        ZFB_bt.text = "阵 法 图(" + list_Zhenfa.Count + ")";
        Ui_ZhenfaShu.text = list_Zhenfa.Count.ToString();
        while (list_ui_zhenfazs.Count < list_Zhenfa.Count)
        {
            Ui_ZhenFaZs temp = Instantiate(ui_zhanfazs, ui_zhenfabiao).GetComponent<Ui_ZhenFaZs>();
            list_ui_zhenfazs.Add(temp);
            Vector3 pos = temp.transform.position;
            // The offset grows with each new entry: entries 1, 2 and 3 move right by 185, 540 and
            // 895.
            pos.x += ui_zhanfazs_jl * (list_ui_zhenfazs.Count - 1) + 185;
            temp.transform.position = pos;
        }


        for (int a = 0; a < list_ui_zhenfazs.Count; a++)
        {
            list_ui_zhenfazs[a].gameObject.SetActive(false);
        }

        for (int a = 0; a < list_Zhenfa.Count; a++)
        {
            list_ui_zhenfazs[a].zhanshi(list_Zhenfa[a], a);
            list_ui_zhenfazs[a].gameObject.SetActive(true);
        }
        Vector2 temp_V = ui_zhenfabiao.sizeDelta;
        // The width follows the pool size, not the visible count: a pool of 3 gives (355 + 5) × 3
        // = 1080.
        temp_V.x = (ui_zhanfazs_jl + 5) * list_ui_zhenfazs.Count;

        ui_zhenfabiao.sizeDelta = temp_V;
        ui_zhenfabiao.pivot = new Vector2(0, 0);
    }


    /// <summary>
    /// Builds the tiles listed in DiyMap_awake, exposes the spawn points and chains the route
    /// markers.
    /// </summary>
    void DiyMap_Start_DiKuai()
    {

        for (int a = 0; a < DiyMap_awake.Count; a++)
        {
            // The first entry for a coordinate wins and later duplicates are skipped. Entries
            // whose layer is 基_建路 or 无 get no tile.
            if (!DiyMap_Start.ContainsKey(new Vector2Int(DiyMap_awake[a].ZuoBiao.x, DiyMap_awake[a].ZuoBiao.y)))
            {
                if (DiyMap_awake[a].Ceng == DiyMap_enum_ModDiKuai.基_建路 || DiyMap_awake[a].Ceng == DiyMap_enum_ModDiKuai.无) { continue; }
                GameObject temp = Instantiate(Diymap_data.Data_DiKuai[0],
            new Vector3(DiyMap_awake[a].ZuoBiao.x * ZhuanKuai_size, 0, DiyMap_awake[a].ZuoBiao.y * ZhuanKuai_size),
             Diymap_data.Data_DiKuai[0].transform.rotation, this.transform);
                temp.name = DiyMap_awake[a].ZuoBiao.x + "," + DiyMap_awake[a].ZuoBiao.y;
                DiyMap_DiKuai dikuai = temp.GetComponent<DiyMap_DiKuai>();
                dikuai.ZuoBiao = new Vector2Int(DiyMap_awake[a].ZuoBiao.x, DiyMap_awake[a].ZuoBiao.y);
                dikuai.JiCeng = DiyMap_awake[a].Ceng;
                DiyMap_Start.Add(dikuai.ZuoBiao, dikuai);
                dikuai.shipei();

            }
        }


        // The spawn array is replaced with one transform per chuguaikou entry, in list order.
        GameData.gamedata.gamechuguai.chuguaikou.chuguaidian = new Transform[chuguaikou.Count];
        for (int a = 0; a < chuguaikou.Count; a++)
        {
            GameData.gamedata.gamechuguai.chuguaikou.chuguaidian[a] = chuguaikou[a].transform;
        }

        // Each marker is pointed at the next one, and the last one wraps back to the first: with 3
        // markers, 0→1, 1→2, 2→0.
        for (int a = 0; a < lubiao.Count; a++)
        {
            if ((a + 1) != lubiao.Count)
            {
                lubiao[a].lubiao_shezhizb(lubiao[a + 1].transform, lubiao[a].ZuoBiao, a.ToString());
            }
            else
            {
                lubiao[a].lubiao_shezhizb(lubiao[0].transform, lubiao[a].ZuoBiao, a.ToString());
            }
        }



    }

    /// <summary>
    /// Returns true when zb lies inside the map, i.e. 0 ≤ x &lt; DiyMap_size.x and 0 ≤ y &lt;
    /// DiyMap_size.y.
    /// </summary>
    bool chaochu_DiyMap_size(Vector2Int zb)
    {
        if (zb.x >= 0 && zb.x < DiyMap_size.x && zb.y >= 0 && zb.y < DiyMap_size.y)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Checks the legs (0,1), (1,2) … (n-2,n-1) between route markers, treating zb as blocked. It
    /// returns false on the first leg with no path and true only if every checked leg succeeds.
    /// With fewer than two markers, no leg is checked and the result is false.
    /// </summary>
    public bool is_dulu(Vector2Int zb)
    {
        bool aa = false;
        for (int a = 0; a < lubiao.Count; a++)
        {
            if ((lubiao.Count - 1) == a)
            {
                break;
            }
            if (!Zaw1_huoqu_lujing(zb, lubiao[a].ZuoBiao, lubiao[a + 1].ZuoBiao))
            {
                return false;
            }
            aa = true;
        }
        return aa;
    }


    /// <summary>
    /// Reachability test from qidian to zhongdian that avoids obstacle cells and the probe cell
    /// zaw1. The search only stops early when it reaches the goal, so a false result means it
    /// exhausted every reachable cell.
    /// </summary>
    private bool Zaw1_huoqu_lujing(Vector2Int zaw1, Vector2Int qidian, Vector2Int zhongdian)
    {
        Vector2Int startPos = qidian;
        Vector2Int endPos = zhongdian;


        Dictionary<Vector2Int, int> search = new Dictionary<Vector2Int, int>();
        Dictionary<Vector2Int, int> costs = new Dictionary<Vector2Int, int>();
        Dictionary<Vector2Int, Vector2Int> obstacle = zhangai;
        Dictionary<Vector2Int, Vector2Int> route = new Dictionary<Vector2Int, Vector2Int>();
        Dictionary<Vector2Int, Vector2Int> comeFromPos = new Dictionary<Vector2Int, Vector2Int>();

        // route marks cells as already queued, so each cell is queued at most once and the loop
        // ends.
        search.Add(startPos, GetHeuristic(startPos));
        costs.Add(startPos, 0);
        route.Add(startPos, startPos);
        // This entry gives the start a comeFromPos key. When start and goal are the same cell, the
        // loop breaks on its first pass and the result is true.
        comeFromPos.Add(startPos, endPos);
        while (search.Count > 0)
        {
            // The search expands the queued cell with the smallest heuristic next. The heuristic
            // only sets the visiting order, not whether the goal is found.
            Vector2Int currentPos = GetShortestPos(search);
            if (currentPos.Equals(endPos))
                break;

            // Neighbours are filtered by bounds, obstacles, already queued cells and zaw1. A goal
            // cell equal to zaw1 therefore can never be reached unless it is also the start.
            List<Vector2Int> canExplorePos = kezoulu(currentPos, route, obstacle, zaw1);
            foreach (var pos in canExplorePos)
            {
                if (!route.ContainsKey(pos))
                {
                    costs.Add(pos, costs[currentPos] + 1);
                    search.Add(pos, GetHeuristic(pos));
                    comeFromPos.Add(pos, currentPos);
                    route.Add(pos, pos);
                }
            }
        }

        // A goal cell has a comeFromPos key only if it was queued.
        if (comeFromPos.ContainsKey(endPos))
        {
            return true;
        }

        return false;
    }
    private List<Vector2Int> kezoulu(Vector2Int tg, Dictionary<Vector2Int, Vector2Int> chaguo, Dictionary<Vector2Int, Vector2Int> zawd)
    {
        List<Vector2Int> back = new List<Vector2Int>();
        Vector2Int you = tg + Vector2Int.right, shang = tg + Vector2Int.up, zuo = tg + Vector2Int.left, xia = tg + Vector2Int.down;
        if (chaochu_DiyMap_size(zuo) && !zawd.ContainsKey(zuo) && !chaguo.ContainsKey(zuo))
        {
            back.Add(zuo);
        }

        if (chaochu_DiyMap_size(you) && !zawd.ContainsKey(you) && !chaguo.ContainsKey(you))
        {
            back.Add(you);
        }

        if (chaochu_DiyMap_size(shang) && !zawd.ContainsKey(shang) && !chaguo.ContainsKey(shang))
        {
            back.Add(shang);
        }


        if (chaochu_DiyMap_size(xia) && !zawd.ContainsKey(xia) && !chaguo.ContainsKey(xia))
        {
            back.Add(xia);
        }

        return back;
    }

    /// <summary>
    /// Lists the in-bounds orthogonal neighbours of tg, checked in the order left, right, up, down,
    /// that are neither in zawd nor in chaguo and are not yupan.
    /// </summary>
    private List<Vector2Int> kezoulu(Vector2Int tg, Dictionary<Vector2Int, Vector2Int> chaguo, Dictionary<Vector2Int, Vector2Int> zawd, Vector2Int yupan)
    {
        List<Vector2Int> back = new List<Vector2Int>();
        Vector2Int you = tg + Vector2Int.right, shang = tg + Vector2Int.up, zuo = tg + Vector2Int.left, xia = tg + Vector2Int.down;
        if (yupan != zuo && chaochu_DiyMap_size(zuo) && !zawd.ContainsKey(zuo) && !chaguo.ContainsKey(zuo))
        {
            back.Add(zuo);
        }

        if (yupan != you && chaochu_DiyMap_size(you) && !zawd.ContainsKey(you) && !chaguo.ContainsKey(you))
        {
            back.Add(you);
        }

        if (yupan != shang && chaochu_DiyMap_size(shang) && !zawd.ContainsKey(shang) && !chaguo.ContainsKey(shang))
        {
            back.Add(shang);
        }


        if (yupan != xia && chaochu_DiyMap_size(xia) && !zawd.ContainsKey(xia) && !chaguo.ContainsKey(xia))
        {
            back.Add(xia);
        }

        return back;
    }
    /// <summary>
    /// Holds a cell's Manhattan distance to the first spawn tile (qd) and to the first goal tile
    /// (zd); qdzd is their sum.
    /// </summary>
    class xh
    {
        public xh(int _qd, int _zd)
        {
            qd = _qd;
            zd = _zd;
        }
        public int qd { get; set; }
        public int zd { get; set; }
        public int qdzd { get { return qd + zd; } }
    }

    /// <summary>
    /// Per-cell heuristic cache; it lives as long as the component and is shared by every search.
    /// </summary>
    Dictionary<Vector2Int, xh> ZDxh = new Dictionary<Vector2Int, xh>();

    /// <summary>
    /// Needs chuguaikou and zhongdian to be non-empty. It returns the cached distance to
    /// zhongdian[0] if there is one. Otherwise it computes and caches both distances: for posA
    /// (2,3) and goal (5,1), |−3| + |2| = 5.
    /// </summary>
    int GetHeuristic(Vector2Int posA)
    {

        Vector2Int posB = chuguaikou[0].ZuoBiao;
        Vector2Int posC = zhongdian[0].ZuoBiao;
        if (ZDxh.ContainsKey(posA))
        {
            return ZDxh[posA].zd;
        }

        int dx = posA.x - posC.x, dy = posA.y - posC.y;
        int abs = (dx < 0 ? -dx : dx) + (dy < 0 ? -dy : dy);

        dx = posA.x - posB.x; dy = posA.y - posB.y;
        int abs1 = (dx < 0 ? -dx : dx) + (dy < 0 ? -dy : dy);

        xh _xh = new xh(abs1, abs);
        ZDxh.Add(posA, _xh);
        return _xh.zd;
    }
    /// <summary>
    /// Linear scan for the smallest value; on ties, the entry enumerated first is kept. The chosen
    /// entry is removed from search, so each call pops one cell.
    /// </summary>
    private Vector2Int GetShortestPos(Dictionary<Vector2Int, int> search)
    {
        KeyValuePair<Vector2Int, int> shortestPos =
            new KeyValuePair<Vector2Int, int>(Vector2Int.zero, int.MaxValue);

        foreach (var pos in search)
        {
            if (pos.Value < shortestPos.Value)
            {
                shortestPos = pos;
            }
        }
        search.Remove(shortestPos.Key);
        return shortestPos.Key;
    }



    /// <summary>
    /// Filled by Zf_Pp and read by Get_Dikuai; it stays null until Zf_Pp has run.
    /// </summary>
    public Dictionary<Vector2Int, DiyMap_DiKuai> taku { get; set; }
    /// <summary>
    /// Rebuilds formation matches from scratch. Every tower's match list is cleared first, and then
    /// each tower is tried as the centre of each formation.
    /// </summary>
    public void Zf_Pp()
    {
        taku = YouTa();

        print("塔数量-" + taku.Count);
        taku_pp_Clear(taku);
        foreach (var taji in taku)
        {

            for (int b = 0; b < list_Zhenfa.Count; b++)
            {
                // A formation is tried only where this tower's ta_fl equals the pattern entry at
                // the zero offset.
                if (list_Zhenfa[b].ZF_b[Vector2Int.zero] == taji.Value.ta_diji.tadata.ta_fl)
                {


                    Vector2Int _jd1 = taji.Key;
                    bool zb_pp = false;
                    // Every pattern cell, offset from this tower, must hold a tower with the
                    // required ta_fl; the first mismatch stops the check. For a pattern {(0,0):A,
                    // (1,0):B}, tower A at (4,4) matches only if a B tower stands at (5,4).
                    foreach (var item in list_Zhenfa[b].ZF_b)
                    {
                        Vector2Int temp = _jd1 + item.Key;
                        if (taku.ContainsKey(temp) && taku[temp].ta_diji.tadata.ta_fl == item.Value)
                        {
                            zb_pp = true;
                        }
                        else
                        {
                            zb_pp = false;
                            break; ;
                        }
                    }



                    if (zb_pp)
                    {

                        print("ppcg");
                        // One shared match object is added to every tower in the pattern, and the
                        // zero-offset tower is its centre Zx. A tower that fits several patterns
                        // collects several matches.
                        ZhenFa_Pp zhenfapz = new ZhenFa_Pp();
                        zhenfapz.zhenfa = list_Zhenfa[b];
                        foreach (var item in list_Zhenfa[b].ZF_b)
                        {
                            Vector2Int temp = _jd1 + item.Key;
                            taku[temp].zf_pp.Add(zhenfapz);
                            zhenfapz.tapf.Add(taku[temp]);
                            if (item.Key == Vector2Int.zero)
                            {
                                zhenfapz.Zx = taku[temp];
                            }
                            print("添加阵法pp" + zhenfapz.GetHashCode() + " data=" + zhenfapz.zhenfa.zf_name + "|" + zhenfapz.Zx.ZuoBiao + "|" + list_Zhenfa_sy.Count);
                        }
                        // The code 100 grants the formation skill. Any other code only produces a
                        // log line.
                        int byzf_bs = zhenfapz.issy_zhenfa();
                        if (byzf_bs == 100)
                        {
                            zhenfapz.Set_ppjineng();
                            print("赋予阵法技能- :" + zhenfapz.zhenfa.zf_name);
                        }
                        else if (byzf_bs == 101)
                        {
                            print("阵法已经被使用过/次数限制 :" + zhenfapz.zhenfa.zf_name);
                        }
                        else
                        {
                            print("阵法中某个塔,阵法未解除 :" + zhenfapz.zhenfa.zf_name);
                        }

                    }
                }


            }
        }
    }

    void taku_pp_Clear(Dictionary<Vector2Int, DiyMap_DiKuai> taku)
    {
        foreach (var item in taku)
        {
            item.Value.zf_pp.Clear();
        }
    }

    /// <summary>
    /// Returns a new dictionary on each call, holding the DiyMap_Taji entries whose tile has tower
    /// data.
    /// </summary>
    public Dictionary<Vector2Int, DiyMap_DiKuai> YouTa()
    {
        Dictionary<Vector2Int, DiyMap_DiKuai> Taku = new Dictionary<Vector2Int, DiyMap_DiKuai>();
        foreach (var item in this.DiyMap_Taji)
        {
            if (item.Value.ta_diji.tadata != null)
            {
                Taku.Add(item.Key, item.Value);
            }
        }
        return Taku;
    }

    /// <summary>
    /// Searches taku, so Zf_Pp must have run before this; it returns the first tile whose tower
    /// data equals ta, or null.
    /// </summary>
    public DiyMap_DiKuai Get_Dikuai(TaData ta)
    {
        foreach (var item in taku)
        {
            if (item.Value.ta_diji.tadata == ta)
            {
                return item.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Does nothing when the tower's tile has no current match (now_zfpp is null).
    /// </summary>
    public void Clear_zhenfa(TaData ta)
    {
        DiyMap_DiKuai temp = Get_Dikuai(ta);
        if (temp.now_zfpp == null)
        {
            return;
        }
        temp.now_zfpp.Clear_zhenfa();
    }


    /// <summary>
    /// Adds a formation with the next int_zhenfa number, refreshes the strip, and raises formation
    /// points and both stock limits by 10.
    /// </summary>
    public void button_test()
    {
        ZhenFa _zf = new ZhenFa(int_zhenfa);

        list_Zhenfa.Add(_zf);
        this.Zhenfa_zs_sc();
        this.Zhenfa_dian += 10;
        this.zhangai_max += 10;
        this.Taji_max += 10;
    }

    /// <summary>
    /// Forwards the wave number to the reward panel.
    /// </summary>
    public void JK_Jiangli_3x1(int bo)
    {
        this.ui_jl3x1.Suiji_JL_3x1(bo);
    }
    /// <summary>
    /// Adds one to each stock limit and refreshes the counter texts.
    /// </summary>
    public void JK_Jiangli_Sboss()
    {
        this.Taji_max++;
        this.zhangai_max++;
        this.UI_new();
    }
}
