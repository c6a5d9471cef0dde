/*
 * Builds a grid of tile objects, keeps the stock, placed-count and price rules for barricades and
 * tower bases, links the monster waypoints, and marks the tiles whose blocking would leave a spawn
 * point with no route to the goal. Awake_ must run before Start_: Awake_ fills the reward table
 * and creates Map_chi, and Start_ needs that grid to apply presets, chain waypoints and run
 * FengLu_jisuan. Map_button then edits the selected tile JiaoDian, moves money and the *_now
 * counters, and reruns FengLu_jisuan so fengdian and the red markers stay current. Pathfinding
 * works on the grid coordinates held in each tile's zb_dipi.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//地图管理
public class Map_guanli : MonoBehaviour {
    /// <summary>
    /// Static handle to this component, set in Awake_.
    /// </summary>
    public static Map_guanli Get_Map_guanli;
    /// <summary>
    /// 地图存放的位置
    /// </summary>
    public Transform map_cunfang;
    /// <summary>
    /// 地砖的游戏物体
    /// </summary>
    public GameObject map_diji;
    /// <summary>
    /// 地图的样子
    /// </summary>
    public Mesh[] map_mesh;
    /// <summary>
    /// 建筑(1格)
    /// </summary>
    public GameObject[] jianzhu_1;
    /// <summary>
    /// 建筑(2格)
    /// </summary>
    public GameObject[] jianzhu_2;
    /// <summary>
    /// 建筑(4格)
    /// </summary>
    public GameObject[] jianzhu_4;
    /// <summary>
    /// 建筑(6格)
    /// </summary>
    public GameObject[] jianzhu_6;

    /// <summary>
    /// 怪物的游戏物体
    /// </summary>
    public GameObject[] Npc;
    /// <summary>
    /// 怪物的出动点
    /// </summary>
    public List<Map>  chuguaikou;
    /// <summary>
    /// 怪物的目标点
    /// </summary>
    public List<Map>  zhongdian;
    /// <summary>
    /// 怪物绕过的检查点
    /// </summary>
    public List<Map>  jianchadian;
    /// <summary>
    /// 科技点加成

    /// </summary>
    public int game_keji_jidi;

    /// <summary>
    /// 地图数据
    /// </summary>
    public Map[,] Map_chi;
    /// <summary>
    /// 地图大小
    /// </summary>
    public Vector2Int Map_size;
    /// <summary>
    /// 地皮属性
    /// </summary>
    public MapMod yushe_dipi;
    /// <summary>
    /// 固定障碍属性
    /// </summary>
    public MapMod yushe_gudingzhangai;
    /// <summary>
    /// 预设地区赋值数据
    /// </summary>
    public Map_yushe[] yushe;
    /// <summary>
    /// 障碍的坐标
    /// </summary>
    public List<Vector2Int> zhangai {
        // Builds a new list on every read by scanning all tiles whose Is_zaw() is true. Because
        // the list is fresh, callers may add extra walls to it without changing the grid.
        get {
            List<Vector2Int> zaibiao = new List<Vector2Int>();
            for (int i = 0; i < Map_chi.GetLength(0); i++) {
                for (int y = 0; y < Map_chi.GetLength(1); y++) {
                    if (Map_chi[i, y].Is_zaw()) {
                        zaibiao.Add(Map_chi[i, y].zb_dipi);
                    }
                }
            }
            return zaibiao;
        }
    }
    /// <summary>
    /// 奖励领取位置
    /// </summary>
    public int jiangliliqu = 0;
    /// <summary>
    /// Map window root, shown or hidden by WinOpenAndClose.
    /// </summary>
    public UI_MapMod UI;
    /// <summary>
    /// 当前选中的地块
    /// </summary>
    public Map JiaoDian;
    /// <summary>
    /// 路障
    /// </summary>
    public int Luzhang = 0;
    /// <summary>
    /// Luzhang is the stock granted by rewards and Luzhang_now is how many are placed. Building
    /// needs stock greater than placed, and the placed count also sets the next price in
    /// money_jisuan. The Taji pairs below follow the same rule.
    /// </summary>
    public int Luzhang_now = 0;
    /// <summary>
    /// 塔基1
    /// </summary>
    public int Taji_1 = 0;
    public int Taji_1_now = 0;
    /// <summary>
    /// 塔基2
    /// </summary>
    public int Taji_2 = 0;
    public int Taji_2_now = 0;
    /// <summary>
    /// 塔基4
    /// </summary>
    public int Taji_4 = 0;
    public int Taji_4_now = 0;
    /// <summary>
    /// 塔基6
    /// </summary>
    public int Taji_6 = 0;
    public int Taji_6_now = 0;
    /// <summary>
    /// 奖励表(300个位置口袋)
    /// 0路障(路障+1)
    /// 1塔基1(塔基1+1)
    /// 2塔基2(塔基2+1)
    /// 3塔基4(塔基4+1)
    /// 4塔基6(塔基6+1)
    /// 5路障(路障+1)
    /// 6路障(路障+1)
    /// 7路障(路障+1)
    /// 8塔基2(塔基2+1)
    /// 9路障(路障+1)
    /// 10路障(路障+1)
    /// 11加曲(怪物数量+10)
    /// 12加曲(怪物数量+10)
    /// </summary>
    public int[] jianglibiao = new int[300];

    /// <summary>
    /// 地图打开关闭
    /// </summary>
    /// <param name="open"></param>
    public void WinOpenAndClose(bool open) {
        if(open == true) {
            UI.gameObject.SetActive(open);
        } else {
            UI.gameObject.SetActive(open);
        }
    }

    //场景打开后,生成地图
    public void Awake_() {
        // Both references are set before the map exists, so the instance is reachable while the
        // grid is built.
        Get_Map_guanli = this;
        GameData.gamedata.MapGuanli=this;
        SC_Tajijiangli();
        SC_map();
    }

    public List<Vector2Int> fengdian;

    /// <summary>
    /// Needs Map_chi from Awake_, since presets and path checks index into it.
    /// </summary>
    public void Start_() {
        Mpayushe();
        FengLu_jisuan();
    }
    /// <summary>
    /// 生成地图

    /// </summary>

    private void SC_map() {
        // The first index is x, sized Map_size.x, and the second is y, sized Map_size.y.
        Map_chi = new Map[Map_size.x, Map_size.y];
        for (int x = 0; x < Map_chi.GetLength(0); x++) {
            for (int y = 0; y < Map_chi.GetLength(1); y++) {
                // Tiles are 30 units apart with a -240 offset, and grid y maps to world X while
                // grid x maps to world Z. For example, [2,5] is placed at (5*30-240, 0, 2*30-240)
                // = (-90, 0, -180).
                GameObject go = Instantiate(map_diji, new Vector3(y * 30 - 240, 0, x * 30 - 240), Quaternion.Euler(0, 0, 0), map_cunfang);
                Map_chi[x, y] = go.GetComponent<Map>();
                // Pathfinding uses these stored coordinates to go from a tile back to its grid
                // cell.
                Map_chi[x, y].zb_dipi.x = x;
                Map_chi[x, y].zb_dipi.y = y;
                go.name += "-" + x + "," + y;
                // The outer ring gets the 边缘 mod with dipi 3, and every inner tile gets mesh 0,
                // dipi 0 and yushe_dipi.
                if (x == 0 || x == Map_chi.GetLength(0) - 1 || y == 0 || y == Map_chi.GetLength(1) - 1) {
                    Map_chi[x, y].pipei_mod(MapMod.边缘);
                    Map_chi[x, y].dipi = 3;
                } else {
                    Map_chi[x, y].meshfilter.mesh = map_mesh[0];
                    Map_chi[x, y].dipi = 0;
                    Map_chi[x, y].pipei_mod(yushe_dipi);
                }
            }
        }
    }
    /// <summary>
    /// 随机生成奖励

    /// </summary>
    private void SC_Tajijiangli() {
        for (int i = 0; i < jianglibiao.Length; i++) {
            // The int overload of Random.Range excludes the upper bound, so each entry is 0 to 12,
            // matching the 13 cases in jiangli_lingqu.
            jianglibiao[i] = Random.Range(0, 13);
        }
    }
    /// <summary>

    /// 领取奖励
    /// </summary>
    /// <param name="sl">领取的数量</param>
    public string jiangli_lingqu(int sl) {
        // Reads sl consecutive entries from jiangliliqu, wrapping after 300, and then raises every
        // base below 100. For example, sl=3 with jiangliliqu=298 reads entries 298, 299 and 0 and
        // leaves jiangliliqu at 1. The returned text starts with "," and lists each grant.
        string jj = ",";
        for (int i = 0; i < sl; i++) {
            // Six of the 13 values give a barricade and two give 塔基2, while 1, 3 and 4 give one
            // each of the other bases. Values 11 and 12 go to the monster counter.
            switch (jianglibiao[jiangliliqu]) {
                case 0:
                case 5:
                case 6:
                case 7:
                case 9:
                case 10:
                Luzhang += 1;
                jj += " [路障]";
                break;
                case 1:
                Taji_1 += 1;
                jj += " [塔基1]";
                break;
                case 2:
                case 8:
                Taji_2 += 1;
                jj += " [塔基2]";
                break;
                case 3:
                Taji_4 += 1;
                jj += " [塔基4]";
                break;
                case 4:
                Taji_6 += 1;
                jj += " [塔基6]";
                break;
                case 11:
                case 12:
                // Adds 10 to GameData.gamedata.gamevictory.shibai.
                GameData.gamedata.gamevictory.shibai += 10;
                jj += " [怪物上限+10]";
                break;
            }
            jiangliliqu++;
            // The wrap point 300 equals jianglibiao's length, so the index stays in range.
            if (jiangliliqu >= 300) {
                jiangliliqu = 0;
            }
        }
        // Each non-null base whose keji_now is below 100 gains sl, clamped to 100, and its UI is
        // refreshed. For example, 98 + 5 gives 103, which is stored as 100. Bases already at 100
        // are skipped and add no text. With sl = 0, a base below 100 still appends " [基地+0]".
        if (Game_Keji.get_gamekeji_jidi.Count > 0) {
            for (int i2 = 0; i2 < Game_Keji.get_gamekeji_jidi.Count; i2++) {
                if (Game_Keji.get_gamekeji_jidi[i2] != null) {
                    if (Game_Keji.get_gamekeji_jidi[i2].keji_now < 100) {
                        Game_Keji.get_gamekeji_jidi[i2].keji_now += sl;
                        jj += " [基地+" + sl + "]";
                        if (Game_Keji.get_gamekeji_jidi[i2].keji_now > 100) {
                            Game_Keji.get_gamekeji_jidi[i2].keji_now = 100;
                        }
                        Game_Keji.get_gamekeji_jidi[i2].jidi_ui.update_jidiui(Game_Keji.get_gamekeji_jidi[i2].keji_max, Game_Keji.get_gamekeji_jidi[i2].keji_now);
                    }
                }
            }
        }
        return jj;
    }

    /// <summary>
    /// 属性转换

    /// </summary>
    private void Mpayushe() {
        // Applies each preset mod at its coordinate. Coordinates outside Map_size throw.
        for (int i = 0; i < yushe.Length; i++) {
            Map_chi[yushe[i].zuobiao.x, yushe[i].zuobiao.y].pipei_mod(yushe[i].mod);
        }
        //给出出生区t路标赋值
        GameData.gamedata.gamechuguai.chuguaikou.chuguaidian = new Transform[chuguaikou.Count];
        for (int i = 0; i < GameData.gamedata.gamechuguai.chuguaikou.chuguaidian.Length; i++) {
            GameData.gamedata.gamechuguai.chuguaikou.chuguaidian[i] = chuguaikou[i].lubiao.transform;
        }
        //出生区到终点怪物寻路路线

        if (jianchadian.Count > 0) {
            for (int i = 0; i < chuguaikou.Count; i++) {
                LuBiao lb = chuguaikou[i].lubiao;
                lb.next_lubiao = new Transform[] { jianchadian[0].lubiao.transform };
            }
        } else {
            for (int i = 0; i < chuguaikou.Count; i++) {
                LuBiao lb = chuguaikou[i].lubiao;
                lb.next_lubiao = new Transform[] { zhongdian[0].lubiao.transform };
            }
        }
        // The last checkpoint points to the goal and every other one points to its successor.
        for (int i = 0; i < jianchadian.Count; i++) {
            LuBiao lb = jianchadian[i].lubiao;
            if (i + 1 == jianchadian.Count) {
                lb.next_lubiao = new Transform[] { zhongdian[0].lubiao.transform };
            } else {
                lb.next_lubiao = new Transform[] { jianchadian[i + 1].lubiao.transform };
            }
        }
        //终点

        LuBiao lb1 = zhongdian[0].lubiao;
        // The goal's next list holds every spawn's transform, in chuguaikou order.
        lb1.next_lubiao = new Transform[chuguaikou.Count];
        for (int i = 0; i < lb1.next_lubiao.Length; i++) {
            lb1.next_lubiao[i] = chuguaikou[i].lubiao.transform;
        }
    }

    /// <summary>
    /// 使用UI
    /// </summary>
    /// <param name="b">选择</param>
    public void Map_button(int b) {
        // With no selected tile, nothing happens, not even the money refresh at the end.
        if (JiaoDian == null) {
            return;
        }
        // b selects 0 demolish, 1 barricade, and 2 to 5 for tower bases 1, 2, 4 and 6. Any other
        // value only refreshes the money UI.
        switch (b) {
            case 0://拆建筑逻辑
            // Demolition is refused if any base slot under the building holds a tower.
            if (IS_diji_tadata()) {
                    GameData.gamedata.ui_top.top_tishi("建筑上有防御塔,不能拆除." , Color.red);
                } else {
                    // Runs before pipei_mod, so the tile's mod is read while it still names the
                    // building and that placed count drops by one. No money is returned.
                    chaichu_jianzhu(JiaoDian.mod, -1);
                    JiaoDian.pipei_mod(yushe_dipi);
                    WinOpenAndClose(false);
                // Every build or demolition changes the walls, so the critical tiles are
                // recomputed.
                FengLu_jisuan();
                // The effect is spawned only when FPS.fps_open() returns false.
                if (FPS.fps_open() == false) {
                    GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[76], JiaoDian.transform.position + Vector3.up * 3f, default(Quaternion));
                }
            }
                break;
            case 1://建造路障
            // Needs a road tile, stock above the placed count, and enough money. Messages check
            // stock first and then money, so a tile that fails only IS_lumian shows no message.
            if (JiaoDian.IS_lumian()&& Luzhang > Luzhang_now && GameData.gamedata.money >= money_jisuan(MapMod.路障)) {
                    JiaoDian.pipei_mod(MapMod.路障);
                    // The price is taken before the counter rises, so the first barricade costs
                    // 0*50 = 0 and the second costs 50.
                    GameData.gamedata.money -= money_jisuan(MapMod.路障);
                    chaichu_jianzhu(MapMod.路障, 1);
                    WinOpenAndClose(false);
                FengLu_jisuan();
                if (FPS.fps_open() == false) {
                    GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[76], JiaoDian.transform.position + Vector3.up * 3f, default(Quaternion));
                }
            }else if (Luzhang<=Luzhang_now) {
                    GameData.gamedata.ui_top.top_tishi("(路障)存量不够." , Color.red);
                }else if(GameData.gamedata.money < money_jisuan(MapMod.路障)) {
                    GameData.gamedata.ui_top.top_tishi("铜币不够." , Color.red);
                }
                break;
            case 2://建造塔基1
            // Follows the same flow as case 1, using the 塔基1 counters and 200 per base already
            // placed.
            if (JiaoDian.IS_lumian() && Taji_1 > Taji_1_now && GameData.gamedata.money >= money_jisuan(MapMod.塔基1)) {
                    JiaoDian.pipei_mod(MapMod.塔基1);
                    GameData.gamedata.money -= money_jisuan(MapMod.塔基1);
                    chaichu_jianzhu(MapMod.塔基1, 1);
                    WinOpenAndClose(false);
                FengLu_jisuan();
                if (FPS.fps_open() == false) {
                    GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[76], JiaoDian.transform.position + Vector3.up * 3f, default(Quaternion));
                }
            }else if (Taji_1 <= Taji_1_now) {
                    GameData.gamedata.ui_top.top_tishi("(塔基1)存量不够." , Color.red);
                } else if (GameData.gamedata.money < money_jisuan(MapMod.塔基1)) {
                    GameData.gamedata.ui_top.top_tishi("铜币不够." , Color.red);
                }
                break;
            case 3:
            // Follows the same flow for 塔基2, at 300 per placed base.
            if (JiaoDian.IS_lumian() && Taji_2 > Taji_2_now && GameData.gamedata.money >= money_jisuan(MapMod.塔基2)) {
                    JiaoDian.pipei_mod(MapMod.塔基2);
                    GameData.gamedata.money -= money_jisuan(MapMod.塔基2);
                    chaichu_jianzhu(MapMod.塔基2, 1);
                    WinOpenAndClose(false);
                FengLu_jisuan();
                if (FPS.fps_open() == false) {
                    GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[76], JiaoDian.transform.position + Vector3.up * 3f, default(Quaternion));
                }
            }else if (Taji_2 <= Taji_2_now) {
                    GameData.gamedata.ui_top.top_tishi("(塔基2)存量不够." , Color.red);
                } else if (GameData.gamedata.money < money_jisuan(MapMod.塔基2)) {
                    GameData.gamedata.ui_top.top_tishi("铜币不够." , Color.red);
                }
                break;
            case 4:
            // Follows the same flow for 塔基4, at 400 per placed base.
            if (JiaoDian.IS_lumian() && Taji_4 > Taji_4_now && GameData.gamedata.money >= money_jisuan(MapMod.塔基4)) {
                    JiaoDian.pipei_mod(MapMod.塔基4);
                    GameData.gamedata.money -= money_jisuan(MapMod.塔基4);
                    chaichu_jianzhu(MapMod.塔基4, 1);
                    WinOpenAndClose(false);
                FengLu_jisuan();
                if (FPS.fps_open() == false) {
                    GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[76], JiaoDian.transform.position + Vector3.up * 3f, default(Quaternion));
                }
            } else if (Taji_4 <= Taji_4_now) {
                    GameData.gamedata.ui_top.top_tishi("(塔基4)存量不够." , Color.red);
                } else if (GameData.gamedata.money < money_jisuan(MapMod.塔基4)) {
                    GameData.gamedata.ui_top.top_tishi("铜币不够." , Color.red);
                }
                break;
            case 5:
            // Follows the same flow for 塔基6, at 500 per placed base.
            if (JiaoDian.IS_lumian() && Taji_6 > Taji_6_now && GameData.gamedata.money >= money_jisuan(MapMod.塔基6)) {
                    JiaoDian.pipei_mod(MapMod.塔基6);
                    GameData.gamedata.money -= money_jisuan(MapMod.塔基6);
                    chaichu_jianzhu(MapMod.塔基6, 1);
                    WinOpenAndClose(false);
                FengLu_jisuan();
                if (FPS.fps_open() == false) {
                    GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[76], JiaoDian.transform.position + Vector3.up * 3f, default(Quaternion));
                }
            }else if (Taji_6 <= Taji_6_now) {
                    GameData.gamedata.ui_top.top_tishi("(塔基6)存量不够." , Color.red);
                } else if (GameData.gamedata.money < money_jisuan(MapMod.塔基6)) {
                    GameData.gamedata.ui_top.top_tishi("铜币不够." , Color.red);
                }
                break;
        }
        // Runs after every case, whether it succeeded or failed.
        GameData.gamedata.ui_top.ui_new_money();
    }
    /// <summary>
    /// 建造的金额计算

    /// </summary>
    /// <param name="mod">计算的类型</param>
    /// <returns></returns>
    public int money_jisuan(MapMod mod) {
        // The price is the number already placed times a unit price. For example, Taji_2_now = 2
        // gives 2*300 = 600. Mods not listed cost 0.
        int zj = 0;
        switch (mod) {
            case MapMod.路障:
            zj = Luzhang_now * 50;
            break;
            case MapMod.塔基1:
            zj = Taji_1_now * 200;
            break;
            case MapMod.塔基2:
            zj = Taji_2_now * 300;
            break;
            case MapMod.塔基4:
            zj = Taji_4_now * 400;
            break;
            case MapMod.塔基6:
            zj = Taji_6_now * 500;
            break;
            default:
            zj = 0;
            break;
        }
        // A negative placed count gives a negative product, which is clamped here to 0.
        if (zj < 0) {
            zj = 0;
        }
        return zj;
    }
    /// <summary>
    /// 是否底座有塔

    /// </summary>
    private bool IS_diji_tadata() {
        // Returns false when the tile has no building.
        if (JiaoDian.jianzhu != null) {
            for (int i = 0; i < JiaoDian.jianzhu.get_diji.Length; i++) {
                if (JiaoDian.jianzhu.get_diji[i].tadata != null) {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 拆除建筑的计算

    /// </summary>
    /// <param name="mod">计算的类型</param>
    /// <param name="i">写入的数</param>
    private void chaichu_jianzhu(MapMod mod , int i) {
        // Adds i to the placed counter for mod; other mods change nothing.
        switch (mod) {
            case MapMod.路障:
            Luzhang_now += i;
            break;
            case MapMod.塔基1:
            Taji_1_now += i;
            break;
            case MapMod.塔基2:
            Taji_2_now += i;
            break;
            case MapMod.塔基4:
            Taji_4_now += i;
            break;
            case MapMod.塔基6:
            Taji_6_now += i;
            break;
        }
    }

    //风路运算
    public void FengLu_jisuan() {
        // Hides every marker, then for each spawn finds a route to zhongdian[0]. Each tile on that
        // route is tried as an extra wall, and if that leaves no route the tile is tinted
        // translucent red, shown and recorded. A tile shared by several spawns' routes can be
        // added to fengdian more than once.
        Color yanse = new Color(1, 0, 0, 0.2f);
        for (int x = 0; x < Map_chi.GetLength(0); x++) {
            for (int y = 0; y < Map_chi.GetLength(1); y++) {
                Map_chi[x, y].Spr.gameObject.SetActive(false);
            }
        }
        fengdian.Clear();
        for (int i = 0; i < chuguaikou.Count; i++) {
            // When no route exists, huoqu_lujing returns null and lujing returns an empty list, so
            // that spawn marks nothing.
            var jilu = huoqu_lujing(chuguaikou[i].zb_dipi, zhongdian[0].zb_dipi);
            var lujing_jilu = lujing(jilu, chuguaikou[i].zb_dipi, zhongdian[0].zb_dipi);
            for (int p = 0; p < lujing_jilu.Count; p++) {
                // The route list includes zhongdian[0] itself, and walling the goal makes it
                // unreachable, so whenever a route exists the goal tile is always marked.
                if (Zaw1_huoqu_lujing(lujing_jilu[p] , chuguaikou[i].zb_dipi, zhongdian[0].zb_dipi) == null) {
                    Map_chi[lujing_jilu[p].x, lujing_jilu[p].y].Spr.color = yanse;
                    Map_chi[lujing_jilu[p].x , lujing_jilu[p].y].Spr.gameObject.SetActive(true);
                    fengdian.Add(lujing_jilu[p]);
                }
            }
        }
    }
    //返回路径
    /// <summary>
    /// 移动路径
    /// </summary>
    /// <param name="lu">路径</param>
    /// <param name="qidian">起点</param>
    /// <param name="zhongdian">终点</param>
    /// <returns></returns>
    private List<Vector2Int> lujing(Dictionary<Vector2Int, Vector2Int> lu , Vector2Int qidian , Vector2Int zhongdian) {
        // Walks parent links back from the goal until it reaches the start. The list runs from the
        // goal toward the start and leaves the start out. For example, links (1,3)→(1,2)→(1,1)
        // with start (1,1) give [(1,3),(1,2)].
        var lujing = new List<Vector2Int>();
        if (lu != null) {
            var cur = zhongdian;
            while (cur != qidian) {
                var to = lu[cur];
                lujing.Add(cur);
                cur = to;
            }
        }
        return lujing;
    }

    //路径寻找
    /// <param name="qidian">起点</param>
    /// <param name="zhongdian">终点</param>
    /// <returns></returns>
    private Dictionary<Vector2Int, Vector2Int>  huoqu_lujing(Vector2Int qidian, Vector2Int zhongdian) {
        // A best-first search ordered only by GetHeuristic; score is filled in but never consulted
        // for ordering. Each cell gets its parent when first discovered and is never re-parented,
        // so the route found may not be the shortest.
        var play = qidian;
        var goal = zhongdian;
        var queue = new Dictionary<Vector2Int, int>();
        var score = new Dictionary<Vector2Int, int>();
        var wall = zhangai;

        var checkedPos = new List<Vector2Int>();
        var search = new Dictionary<Vector2Int, Vector2Int>();//路径

        queue.Add(play, GetHeuristic(play, goal));
        score.Add(play, 0);
        checkedPos.Add(play);
        // The start's entry points at the goal, but lujing stops at the start and never follows
        // it. If start equals goal, the goal key already exists and the dictionary is returned.
        search.Add(play, goal);

        // The loop ends when the goal is dequeued or the frontier empties. Success is then judged
        // by whether the goal was ever discovered.
        while (queue.Count > 0) {
            var current = GetShortestPos(queue);
            if (current.Equals(goal)) {
                break;
            }
            var pos = kezoulu(current, checkedPos, wall);
            foreach (var next in pos) {
                if (!checkedPos.Contains(next)) {
                    score.Add(next, score[current] + 1);
                    queue.Add(next, GetHeuristic(next, goal));
                    search.Add(next, current);
                    checkedPos.Add(next);
                }
            }
        }
        if (search.ContainsKey(goal)) {
            return search;
        }
        return null;
    }

    /// <summary>
    /// 障碍对寻路的影响

    /// </summary>
    /// <param name="zaw1">新加入的障碍</param>
    /// <param name="qidian">路径起点</param>
    /// <param name="zhongdian">路径终点</param>
    /// <returns></returns>
    private Dictionary<Vector2Int, Vector2Int> Zaw1_huoqu_lujing(Vector2Int zaw1, Vector2Int qidian, Vector2Int zhongdian) {
        // Identical search to huoqu_lujing with one added wall. zhangai returns a new list, so
        // adding zaw1 leaves the grid untouched.
        var play = qidian;
        var goal = zhongdian;
        var queue = new Dictionary<Vector2Int, int>();
        var score = new Dictionary<Vector2Int, int>();
        var wall = zhangai;
        wall.Add(zaw1);

        var checkedPos = new List<Vector2Int>();
        var search = new Dictionary<Vector2Int, Vector2Int>();//路径

        queue.Add(play, GetHeuristic(play, goal));
        score.Add(play, 0);
        checkedPos.Add(play);
        search.Add(play, goal);

        while (queue.Count > 0) {
            var current = GetShortestPos(queue);
            if (current.Equals(goal)) {
                break;
            }
            var pos = kezoulu(current, checkedPos, wall);
            foreach (var next in pos) {
                if (!checkedPos.Contains(next)) {
                    score.Add(next, score[current] + 1);
                    queue.Add(next, GetHeuristic(next, goal));
                    search.Add(next, current);
                    checkedPos.Add(next);
                }
            }
        }
        if (search.ContainsKey(goal)) {
            return search;
        }
        return null;
    }

    /// <summary>
    /// 当前坐标可走路径返回
    /// </summary>
    /// <param name="tg">当前坐标</param>
    /// <param name="chaguo">已查过位置</param>
    /// <param name="zawd">障碍物</param>
    /// <returns></returns>
    private List<Vector2Int> kezoulu(Vector2Int tg, List<Vector2Int> chaguo, List<Vector2Int> zawd) {
        // Returns the four-way neighbours in the order left, up, down, right, skipping walls and
        // checked cells. Each bound checks only the axis that changed, and both List.Contains
        // calls are linear scans.
        var pos = new List<Vector2Int>();

        var up = tg + Vector2Int.up;
        var down = tg + Vector2Int.down;
        var left = tg + Vector2Int.left;
        var right = tg + Vector2Int.right;

        if (left.x >= 0 && !zawd.Contains(left) && !chaguo.Contains(left)) {
            pos.Add(left);
        }
        if (up.y < Map_size.y && !zawd.Contains(up) && !chaguo.Contains(up)) {
            pos.Add(up);
        }
        if (down.y >= 0 && !zawd.Contains(down) && !chaguo.Contains(down)) {
            pos.Add(down);
        }
        if (right.x < Map_size.x && !zawd.Contains(right) && !chaguo.Contains(right)) {
            pos.Add(right);
        }
        return pos;
    }
    /// <summary>
    /// 临近节点代价计算（曼哈顿算法）
    /// </summary>
    private int GetHeuristic(Vector2Int posA, Vector2Int posB) {
        // For example, (2,3) and (5,1) give 3 + 2 = 5.
        return Mathf.Abs(posA.x - posB.x) + Mathf.Abs(posA.y - posB.y);
    }
    /// <summary>
    /// 获取可行的最短路径
    /// </summary>
    private Vector2Int GetShortestPos(Dictionary<Vector2Int, int> search) {
        // A linear scan for the lowest value. The strict < keeps the first minimum in enumeration
        // order on ties, and the key is removed from the frontier. It is only called while the
        // frontier is non-empty.
        var min = new KeyValuePair<Vector2Int, int>(Vector2Int.zero, int.MaxValue);
        foreach (var i in search) {
            if (i.Value < min.Value) {
                min = i;
            }
        }
        search.Remove(min.Key);
        return min.Key;
    }
}
