/*
 * Handles per-frame input: a left-button release picks an object under the cursor by raycast and
 * opens the matching marker and panel, while mouse, keyboard, wheel and touch input move
 * game_camera, which is then kept inside a box. Update runs picking first, then PC and touch
 * movement, and clamps the position every second frame. xuanding, fanwei, SHENGJI, JIANZAO and
 * DIREN remember what the last pick opened. Close_Allwin destroys or hides each of them and sets
 * it to null, and it runs at the start of every pick, so a new pick replaces the old one.
 * shengjikuang opens the same UI_SHENGJI view for a given TaData without a raycast.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CodeControl;

public class GameCtrl : MonoBehaviour {


    [Header("相机")]
    public GameObject game_camera;
    [Header("相机_鼠标移动速率")]
    public float seep_camera;
    [Header("相机_键盘移动速率")]
    public float seep_jianpan;
    [Header("相机_手机移动速率")]
    public float seep_camera_phone;
    [Header("相机_放大缩小速率")]
    public float fangda_seep_camera;
    [Header("相机范围")]
    public float maxX_camera;
    public float minX_camera;
    public float maxZ_camera;
    public float minZ_camera;
    public float maxY_camera;
    public float minY_camera;
    //相机拖动
    private Vector3 mouse_position;
    /// <summary>
    /// The two finger positions from the last moving pinch frame, compared against the current ones
    /// in isEnlarge.
    /// </summary>
    private Vector2 oldPosition1;
    private Vector2 oldPosition2;

    /// <summary>
    /// True only between a right-button press and its release, so a drag needs a press seen by this
    /// component.
    /// </summary>
    private bool camera_open;
    //选中框
    private GameObject xuanding;
    private GameObject fanwei;

    /// <summary>
    /// Non-null while that panel is open through this component; Close_Allwin uses null to skip
    /// panels that are already closed.
    /// </summary>
    private UI_SHENGJI SHENGJI;
    private UI_JIANZAO JIANZAO;
    private UI_Diren DIREN;



    [Header("预设_选中框_地人")]
    public GameObject Kuang_Xuanding;
    [Header("预设_选中框_范围")]
    public GameObject Kuang_Fanwei;
    [Header("预设_选中框_范围辅助")]
    public GameObject Kuang_Fanwei_fuzhu;
    [Header("预设_选中框_地人")]
    public GameObject Kuang_Diren;
    [Header("UI脚本")]
    public UI_SHENGJI UI_SHENGJI;
    public UI_JIANZAO UI_JIANZAO;
    public UI_Diren UI_DIREN;
    public TISHIKUANG TISHIKUANG;

    [Header("摄像机位置")]
    public bool IS_camera_y_150;
    public bool IS_camera_y_180;
    public bool IS_camera_y_230;
    // Update is called once per frame
    void Update () {
        // Picking runs before this frame's camera movement.
        ctrl_xuanding();//选定单位页面
        ctrl_camera_PC();//控制相机_PC
        ctrl_camera_phone();//控制相机_手机


        // Clamping runs only on even frames, so after moving, the camera can stay outside the
        // bounds for one frame.
        if (Time.frameCount % 2 == 0) //性能优化
        {
            camera_maxmin();//相机位置的控制

        }

    }


    /// <summary>
    /// 选定界面_控制
    /// </summary>
    private void ctrl_xuanding()
    {
        // Acts on a left-button release only when TD_static.IsUi() is false. The previous
        // selection is torn down first, even if the ray then hits nothing.
        if (Input.GetMouseButtonUp(0)&&!TD_static.IsUi())
        {
            Close_Allwin();

            if (GameData.gamedata.MapGuanli != null)
            {
                GameData.gamedata.MapGuanli.WinOpenAndClose(false);
            }

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;


            LayerMask layer;
            // Layer bitmask for the raycast. A hit on a layer that has no case below does nothing
            // beyond the closing already done.
            layer = 1639168;


            if (Physics.Raycast(ray, out hit, Mathf.Infinity, layer))
            {
                // Dispatches first on the hit object's layer, then on its tag.
                switch (hit.transform.gameObject.layer)
                {
                    case 8: //Guai
                        // -90 degrees about X; every marker spawned in this component uses this
                        // same rotation.
                        Quaternion quaternion = Quaternion.Euler(-90, 0, 0);
                        Vector3 vector = new Vector3(hit.transform.position.x, hit.transform.position.y, hit.transform.position.z);
                        xuanding = GameData.gamedata.chu_GameObject(Kuang_Xuanding, vector, quaternion);
                        UI_Kuang_Diren kuangdiren = xuanding.GetComponent<UI_Kuang_Diren>();
                        kuangdiren.guai = hit.transform.gameObject;

                        // The tag picks the panel: Ta opens UI_SHENGJI with a range marker, DIJI
                        // opens UI_JIANZAO, and YiDongJianZhu only shows a prompt. Any other tag
                        // keeps just the marker.
                        if (hit.transform.tag == "Ta")
                        {
                            SHENGJI = UI_SHENGJI;
                            UI_SHENGJI.gameObject.SetActive(true);
                            TaData tadata = hit.transform.GetComponent<TaData>();
                            
                            // TA_FL.辅助 gets the Kuang_Fanwei_fuzhu prefab and all other kinds get
                            // Kuang_Fanwei. In both cases the marker receives the object and its
                            // TaData.
                            if (tadata.ta_fl==TA_FL.辅助)
                            {
                                fanwei = GameData.gamedata.chu_GameObject(Kuang_Fanwei_fuzhu, vector, quaternion);
                                UI_Kuang_Diren fanwei_2 = fanwei.GetComponent<UI_Kuang_Diren>();
                                fanwei_2.guai = hit.transform.gameObject;
                                fanwei_2.tadata = tadata;
                            }
                            else
                            {
                                fanwei = GameData.gamedata.chu_GameObject(Kuang_Fanwei, vector, quaternion);
                                UI_Kuang_Diren fanwei_2 = fanwei.GetComponent<UI_Kuang_Diren>();
                                fanwei_2.guai = hit.transform.gameObject;
                                fanwei_2.tadata = tadata;
                            }



                            // The marker scale is half of zong_fanwei on every axis; for example,
                            // zong_fanwei 20 gives a scale of (10, 10, 10).
                            fanwei.transform.localScale = new Vector3(tadata.zong_fanwei * 0.5f, tadata.zong_fanwei * 0.5f, tadata.zong_fanwei * 0.5f);


                            // tadata is assigned before NEW(), so NEW works on the picked object.
                            SHENGJI.tadata = hit.transform.GetComponent<TaData>();
                            SHENGJI.NEW();
                            // In DIY map mode the click is also passed to DiyMap.diymap.click_zb
                            // with true as the second argument.
                            if (GameData.gamedata.isDiyMap&&DiyMap.diymap!=null)
                            {
                                DiyMap.diymap.click_zb(hit, true);
                            }

                            
                        }
                        else if (hit.transform.tag == "DIJI")
                        {
                            // The panel is kept in JIANZAO so Close_Allwin can reset its diji and
                            // hide it later.
                            JIANZAO = UI_JIANZAO;
                            UI_JIANZAO.gameObject.SetActive(true);
                            UI_JIANZAO jianzao = JIANZAO;
                            jianzao.diji = hit.transform.gameObject;
                            if (GameData.gamedata.isDiyMap && DiyMap.diymap != null)
                            {
                                DiyMap.diymap.click_zb(hit, true);
                            }
                            
                        }
                        else if(hit.transform.tag=="YiDongJianZhu")
                        {
                            TISHIKUANG.da_tishi("插着钥匙的汽车", "插着钥匙的汽车,随便上个人都能开走.", Color.yellow);
                        }



                        break;
                    case 9://RenWu

                        Quaternion quaternion_diren = Quaternion.Euler(-90, 0, 0);
                        // This marker sits at y = 1 under the object, whereas the layer-8 marker
                        // uses the object's own height.
                        Vector3 vector_diren = new Vector3(hit.transform.position.x, 1, hit.transform.position.z);
                        xuanding = GameData.gamedata.chu_GameObject(Kuang_Diren, vector_diren, quaternion_diren);
                        UI_Kuang_Diren kuanguai = xuanding.GetComponent<UI_Kuang_Diren>();
                        kuanguai.guai = hit.transform.gameObject;
                        // NEW is called only after guai is set.
                        kuanguai.NEW();


                        UI_DIREN.gameObject.SetActive(true);
                        DIREN = UI_DIREN;
                       
                        GuaiData guaidata = hit.transform.GetComponent<GuaiData>();
                        UI_Diren diren = UI_DIREN;
                        
                        // guaidata is set before NEW(), so the panel shows the picked object's
                        // GuaiData.
                        diren.guaidata = guaidata;
                        diren.NEW();
                        break;
                    case 16://UI
                        // These four tags share one plain prompt built from the LuBiao title and
                        // content.
                        if (hit.transform.tag == "LuBiao_HP" || hit.transform.tag == "LuBiao_JIA" || hit.transform.tag == "SX_ZhuanHuan" || hit.transform.tag == "ChuanSongMen")
                        {
                            LuBiao luBiao = CHI.Get_CHI.GetChi_LuBiao(hit.transform.gameObject);
                            TISHIKUANG.da_tishi(luBiao.biaoti, luBiao.neirong, Color.yellow);
                        }
                        else if (hit.transform.tag == "LuBiao_YH")
                        {
                            LuBiao luBiao = CHI.Get_CHI.GetChi_LuBiao(hit.transform.gameObject);
                            // LuBiao_YH and LuBiao_JD also pass gamekeji to the prompt.
                            TISHIKUANG.da_tishi(luBiao.biaoti, luBiao.neirong, Color.yellow , luBiao.gamekeji);
                        }
                        else if (hit.transform.tag == "LuBiao_JD")
                        {
                            LuBiao luBiao = CHI.Get_CHI.GetChi_LuBiao(hit.transform.gameObject);
                            
                            TISHIKUANG.da_tishi(luBiao.biaoti, luBiao.neirong, Color.yellow , luBiao.gamekeji);
                        }
                        else if (hit.transform.tag == "LuBiao_T15")
                        {
                            LuBiao luBiao = CHI.Get_CHI.GetChi_LuBiao(hit.transform.gameObject);
                            // When tu15 and its fanghuzhao exist and LuBiao_zy is 3, the title
                            // gets gedang_now in red and poduen_jiangli after a dollar sign. For
                            // example, 5 and 200 give title + ":<color=red>5</color> $200".
                            if (GameData.gamedata.gamechuguai.tu15 && GameData.gamedata.gamechuguai.tu15.fanghuzhao&&luBiao.LuBiao_zy==3)
                            {
                                TISHIKUANG.da_tishi(luBiao.biaoti+":<color=red>"+ GameData.gamedata.gamechuguai.tu15.fanghuzhao.gedang_now+"</color> $"+ GameData.gamedata.gamechuguai.tu15.fanghuzhao.poduen_jiangli, luBiao.neirong, Color.yellow);
                            }
                            else
                            {
                                TISHIKUANG.da_tishi(luBiao.biaoti, luBiao.neirong, Color.yellow);
                            }
                        }
                        else if (hit.transform.tag == "LuBiao_T16")
                        {
                            LuBiao luBiao = CHI.Get_CHI.GetChi_LuBiao(hit.transform.gameObject);
                            // Uses the same title format as LuBiao_T15, but reads tu16.
                            if (GameData.gamedata.gamechuguai.tu16 && GameData.gamedata.gamechuguai.tu16.fanghuzhao && luBiao.LuBiao_zy == 3)
                            {
                                TISHIKUANG.da_tishi(luBiao.biaoti + ":<color=red>" + GameData.gamedata.gamechuguai.tu16.fanghuzhao.gedang_now + "</color> $" + GameData.gamedata.gamechuguai.tu16.fanghuzhao.poduen_jiangli, luBiao.neirong, Color.yellow);
                            }
                        }
                        else if (hit.transform.tag == "DiyMap_LuBiao")
                        {
                            // DIY map markers are passed to click_zb with only the hit.
                            DiyMap.diymap.click_zb(hit);
                        }
                        break;
                    case 19://Map
                        Map map_class = hit.transform.GetComponent<Map>();
                        // Map-layer hits call MouseUp on the Map component.
                        map_class.MouseUp();
                        break;
                    case 20://地形（DiyMap）
                        // Terrain hits go to DiyMap.diymap.click_zb with only the hit.
                        DiyMap.diymap.click_zb(hit);
                        break;
                }



            }
        }
    }

    /// <summary>
    /// 相机控制_PC
    /// </summary>
    private void ctrl_camera_PC()
    {
        //相机拖动（通过坐标）
        if (Input.GetMouseButtonDown(1))
        {
            mouse_position = Input.mousePosition;
            camera_open = true;
        }
        if (Input.GetMouseButtonUp(1))
        {
            camera_open = false;
        }
        if (Input.GetMouseButton(1) && camera_open)
        {
            // This is the offset from the press point, not the change since the last frame. For
            // example, 50 px right with seep_camera 0.01 and mingandu 0.8 moves 0.5 units every
            // frame.
            Vector3 new_mouse_position = Input.mousePosition - mouse_position;
            float x = new_mouse_position.x * seep_camera*(GameData.gamedata.mingandu+0.2f);
            float z = new_mouse_position.y * seep_camera * (GameData.gamedata.mingandu + 0.2f);

            // Translate uses the camera's local axes by default, so z moves along the camera's
            // facing direction.
            game_camera.transform.Translate(x, 0, z);
        }
        else
        {
            //相机拖动（通过键盘）
            float x = Input.GetAxis("Horizontal") * seep_jianpan* seep_camera * (GameData.gamedata.mingandu + 0.2f);
            float z = Input.GetAxis("Vertical") * seep_jianpan* seep_camera * (GameData.gamedata.mingandu + 0.2f);
            game_camera.transform.Translate(x, 0, z);
        }

        //滚轮
        if (Input.mouseScrollDelta != new Vector2(0, 0))
        {
            // Moves along negative local Y for positive scroll. For example, a scroll of 1 with
            // fangda_seep_camera 0.5 translates by -5.
            game_camera.transform.Translate(0, -fangda_seep_camera * Input.mouseScrollDelta.y*10f, 0);
        }

    }


    /// <summary>
    /// 相机控制_手机
    /// </summary>
    private void ctrl_camera_phone()
    {
        //左滑
        if (Input.touchCount == 1)
        {
            // A moving single finger shifts the camera opposite to its delta, unless
            // TD_static.IsUi() is true.
            if (Input.GetTouch(0).phase == TouchPhase.Moved&&!TD_static.IsUi())
            {
                Vector3 touchDeltaPosition = Input.GetTouch(0).deltaPosition;
                game_camera.transform.Translate(-touchDeltaPosition.x* seep_camera_phone*0.8f,0, -touchDeltaPosition.y * seep_camera_phone * 0.8f);
            }
        }
        //双指双击放大，缩小
        if (Input.touchCount > 1&&!TD_static.IsUi())
        {
            // With more than two touches, only the first two count; movement of either one
            // triggers a step.
            if (Input.GetTouch(0).phase == TouchPhase.Moved ||
                Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                var tempPosition1 = Input.GetTouch(0).position;
                var tempPosition2 = Input.GetTouch(1).position;
                // Each moving frame takes one fixed step however far the fingers moved: spreading
                // goes toward negative local Y and pinching toward positive.
                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2))
                {
                    game_camera.transform.Translate(0,-fangda_seep_camera , 0);
                }
                else
                {
                    game_camera.transform.Translate(0,fangda_seep_camera , 0);
                }
                // Kept for comparison on the next moving pinch frame.
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;
                
            }
        }
        
    }

    ///<summary>
    ///通过坐标判断方向的变化: 放大或缩小
    /// </summary>
    private bool isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两指的位置（oP1和oP2）和此次触摸两指的位置（nP1和nP2）
        var leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        // Euclidean distances between the two fingers, before and now.
        var leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
        // Only a strictly larger new distance counts as spreading. For example, 100 px before and
        // 120 px now returns true, while an equal distance returns false.
        if (leng1 < leng2)
        {
            //放大手势
            return true;
        }
        else
        {
            //缩小手势
            return false;
        }
    }
    /// <summary>
    /// 相机位置矫正
    /// </summary>
    private void camera_maxmin()
    {
        //对相机Y轴的判断，解决山的遮挡

        if (game_camera.transform.position.y>=200)
        {
            // IS_camera_y_150 turns on at y >= 200, while IS_camera_y_180 and IS_camera_y_230 both
            // turn on at y >= 300.
            IS_camera_y_150 = true;
        }
        else
        {
            IS_camera_y_150 = false;
        }
        if (game_camera.transform.position.y >= 300)
        {
            IS_camera_y_180 = true;
        }
        else
        {
            IS_camera_y_180 = false;
        }
        if (game_camera.transform.position.y >=300)
        {
            IS_camera_y_230 = true;
        }
        else
        {
            IS_camera_y_230 = false;
        }



        //y
        if (game_camera.transform.position.y > maxY_camera)
        {
            // Each axis is clamped separately by rewriting the position. For example, y 520 with
            // maxY_camera 500 becomes 500 while x and z stay. If a min exceeds its max, the min
            // check runs second and wins.
            game_camera.transform.position = new Vector3(game_camera.transform.position.x, maxY_camera, game_camera.transform.position.z);

        }
        if (game_camera.transform.position.y < minY_camera)
        {
            game_camera.transform.position = new Vector3(game_camera.transform.position.x, minY_camera, game_camera.transform.position.z);

        }
        //x
        if (game_camera.transform.position.x > maxX_camera)
        {
            game_camera.transform.position = new Vector3(maxX_camera, game_camera.transform.position.y, game_camera.transform.position.z);

        }
        if (game_camera.transform.position.x < minX_camera)
        {
            game_camera.transform.position = new Vector3(minX_camera, game_camera.transform.position.y, game_camera.transform.position.z);
        }
        //z
        if (game_camera.transform.position.z > maxZ_camera)
        {
            game_camera.transform.position = new Vector3(game_camera.transform.position.x, game_camera.transform.position.y, maxZ_camera);
        }
        if (game_camera.transform.position.z < minZ_camera)
        {
            game_camera.transform.position = new Vector3(game_camera.transform.position.x, game_camera.transform.position.y, minZ_camera);
        }

    }

    /// <summary>
    /// 升级界面-目前被测试_的按钮使用
    /// </summary>
    /// <param name="tadata_"></param>
    public void shengjikuang(TaData tadata_)
    {
        // Repeats the Ta branch of ctrl_xuanding for a given TaData. It does not call Close_Allwin
        // or forward to DiyMap itself, and the range marker receives only guai.
        Quaternion quaternion = Quaternion.Euler(-90, 0, 0);
        Vector3 vector = new Vector3(tadata_.transform.position.x, tadata_.transform.position.y, tadata_.transform.position.z);
        xuanding = GameData.gamedata.chu_GameObject(Kuang_Xuanding, vector, quaternion);
        UI_Kuang_Diren kuangdiren = xuanding.GetComponent<UI_Kuang_Diren>();
        kuangdiren.guai = tadata_.transform.gameObject;

        SHENGJI = UI_SHENGJI;
        UI_SHENGJI.gameObject.SetActive(true);

        if (tadata_.ta_fl == TA_FL.辅助)
        {
            fanwei = GameData.gamedata.chu_GameObject(Kuang_Fanwei_fuzhu, vector, quaternion);
            UI_Kuang_Diren fanwei_2 = fanwei.GetComponent<UI_Kuang_Diren>();
            fanwei_2.guai = tadata_.transform.gameObject;
        }
        else
        {
            fanwei = GameData.gamedata.chu_GameObject(Kuang_Fanwei, vector, quaternion);
            UI_Kuang_Diren fanwei_2 = fanwei.GetComponent<UI_Kuang_Diren>();
            fanwei_2.guai = tadata_.transform.gameObject;
        }



        // Same scale rule as in picking: half of zong_fanwei on each axis.
        fanwei.transform.localScale = new Vector3(tadata_.zong_fanwei * 0.5f, tadata_.zong_fanwei * 0.5f, tadata_.zong_fanwei * 0.5f);


        SHENGJI.tadata = tadata_;
        SHENGJI.NEW();
    }


    public void Close_Allwin()
    {
        // Each reference is handled only when non-null and then set to null, so a second call
        // skips these blocks.
        if (xuanding != null)
        {
            GameData.gamedata.shan_GameObject(xuanding);
            xuanding = null;
        }
        if (fanwei != null)
        {
            GameData.gamedata.shan_GameObject(fanwei);
            fanwei = null;
        }
        if (SHENGJI != null)
        {
            UI_SHENGJI shengji = SHENGJI;
            // Before hiding UI_SHENGJI, this runs button_fencha_shengji_quxiao, hides zhuxi and
            // clears tadata.
            shengji.button_fencha_shengji_quxiao();
            shengji.zhuxi.gameObject.SetActive(false);
            shengji.tadata = null;
            SHENGJI.gameObject.SetActive(false);
            SHENGJI = null;
        }
        if (JIANZAO!=null)
        {
            UI_JIANZAO jianzao = JIANZAO;
            // UI_JIANZAO runs color_huanyuan and has tadata and diji cleared before it is hidden.
            jianzao.color_huanyuan();
            jianzao.tadata = null;
            jianzao.diji = null;
            JIANZAO.gameObject.SetActive(false);
            JIANZAO = null;
        }
        if (DIREN!=null)
        {
            DIREN.gameObject.SetActive(false);
            DIREN = null;
        }
        // In DIY map mode, ui_zhenfapz is also hidden if it is active in the hierarchy.
        if (GameData.gamedata.isDiyMap && DiyMap.diymap.ui_zhenfapz.gameObject.activeInHierarchy)
        {
            DiyMap.diymap.ui_zhenfapz.gameObject.SetActive(false);
        }

        
    }
}
