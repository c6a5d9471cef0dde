/*
 * Holds one map tile's type and matches its building, waypoint registration and build UI to it.
 * pipei_mod is the entry for type changes: it rebuilds the building only when needed, keeps
 * Map_guanli's spawn, checkpoint and end lists in step, and shows or retags the tile's waypoint.
 * Is_zaw and IS_lumian answer pathing and building questions from the type and
 * Map_guanli.fengdian. MouseUp fills the shared build window from this tile.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 地块(Map_guanli 生成的一格地图, 预设 map_diji 上)
/// </summary>
public class Map : MonoBehaviour {
    /// <summary>
    /// 地块坐标(Map_chi 的下标)
    /// </summary>
    public Vector2Int zb_dipi;
    /// <summary>
    /// 当前地块属性
    /// </summary>
    public MapMod mod;
    /// <summary>
    /// 地皮样式(0 内部, 3 边缘)
    /// </summary>
    public int dipi;
    /// <summary>
    /// 地皮的网格
    /// </summary>
    public MeshFilter meshfilter;
    /// <summary>
    /// 风路标记(红色:堵住就断路)
    /// </summary>
    public SpriteRenderer Spr;
    /// <summary>
    /// 本地块的路标(出怪点 检查点 终点用)
    /// </summary>
    public LuBiao lubiao;
    /// <summary>
    /// 地块上的建筑(塔基)
    /// </summary>
    public JianZhu jianzhu;

    /// <summary>
    /// 匹配属性: 设置地块属性, 换上对应的建筑, 登记路标
    /// </summary>
    /// <param name="mod_">新的属性</param>
    public void pipei_mod(MapMod mod_) {
        Map_guanli mg = Map_guanli.Get_Map_guanli;
        //同属性且建筑还在就不重建(载入后预设会再赋值一次,塔挂在建筑下面)
        if (!(mod_ == mod && jianzhu != null)) {
            mod = mod_;
            // The old building is destroyed with its children before the new prefab is placed as a
            // child of this tile; 塔基4_野生 reuses the four-slot prefab, and other types get none.
            if (jianzhu != null) {
                Destroy(jianzhu.gameObject);
                jianzhu = null;
            }
            GameObject[] jz = null;
            switch (mod) {
                case MapMod.塔基1: jz = mg.jianzhu_1; break;
                case MapMod.塔基2: jz = mg.jianzhu_2; break;
                case MapMod.塔基4:
                case MapMod.塔基4_野生: jz = mg.jianzhu_4; break;
                case MapMod.塔基6: jz = mg.jianzhu_6; break;
            }
            if (jz != null && jz.Length > 0) {
                GameObject go = Instantiate(jz[0], transform.position, transform.rotation, transform);
                jianzhu = go.GetComponent<JianZhu>();
            }
        }
        //路标登记
        dengji(mg.chuguaikou, mod == MapMod.出怪点);
        dengji(mg.jianchadian, mod == MapMod.检查点);
        dengji(mg.zhongdian, mod == MapMod.终点_传送);
        if (lubiao != null) {
            // Only spawn, checkpoint and end tiles show their waypoint; the end one gets a new tag
            // and text, and all others go back to the LuBiao tag.
            bool shi = mod == MapMod.出怪点 || mod == MapMod.检查点 || mod == MapMod.终点_传送;
            lubiao.gameObject.SetActive(shi);
            if (mod == MapMod.终点_传送) {
                lubiao.tag = "ChuanSongMen";
                lubiao.biaoti = "终点";
                lubiao.neirong = "怪物到达终点会被传送回出怪点,怪物容纳上限-1.";
            } else {
                lubiao.tag = "LuBiao";
            }
        }
    }

    /// <summary>
    /// Adds without duplicates and removes otherwise, so repeated calls leave at most one entry.
    /// </summary>
    void dengji(List<Map> list, bool shi) {
        if (shi) {
            if (!list.Contains(this)) {
                list.Add(this);
            }
        } else {
            list.Remove(this);
        }
    }

    /// <summary>
    /// 是否障碍(怪物不能通过)
    /// </summary>
    public bool Is_zaw() {
        // Any MapMod value not listed counts as an obstacle.
        switch (mod) {
            case MapMod.路面:
            case MapMod.路面_不可操作:
            case MapMod.出怪点:
            case MapMod.检查点:
            case MapMod.塔基_非路障:
            case MapMod.终点_传送:
            case MapMod.银行:
            case MapMod.路面_火:
            case MapMod.路面_水:
            case MapMod.基地:
                return false;
        }
        return true;
    }

    /// <summary>
    /// 是否可建造的路面(风路上的地块不能建造)
    /// </summary>
    public bool IS_lumian() {
        switch (mod) {
            case MapMod.路面:
            case MapMod.塔基_非路障:
            case MapMod.路面_火:
            case MapMod.路面_水:
                // A buildable type still fails if its coordinate is on the wind path.
                return !Map_guanli.Get_Map_guanli.fengdian.Contains(zb_dipi);
        }
        return false;
    }

    /// <summary>
    /// 点击地块: 设为焦点, 打开建造界面
    /// 按钮 0拆除 1路障 2塔基1 3塔基2 4塔基4 5塔基6 (同 Map_guanli.Map_button)
    /// </summary>
    public void MouseUp() {
        Map_guanli mg = Map_guanli.Get_Map_guanli;
        mg.JiaoDian = this;
        mg.UI.Biaoti.text = mod.ToString();
        if (IS_lumian()) {
            mg.UI.Miaoshu.text = "可以建造路障和塔基.";
        } else if (mg.fengdian.Contains(zb_dipi)) {
            mg.UI.Miaoshu.text = "风路:堵住就断路,不能建造.";
        } else {
            mg.UI.Miaoshu.text = "不能建造.";
        }
        MapMod[] jz = { MapMod.路障, MapMod.塔基1, MapMod.塔基2, MapMod.塔基4, MapMod.塔基6 };
        int[] cun = { mg.Luzhang - mg.Luzhang_now, mg.Taji_1 - mg.Taji_1_now, mg.Taji_2 - mg.Taji_2_now, mg.Taji_4 - mg.Taji_4_now, mg.Taji_6 - mg.Taji_6_now };
        // Buttons 1–5 show the cost and remaining count for the types in jz; the bound also stops
        // early if the UI has fewer buttons.
        for (int i = 0; i < jz.Length && i + 1 < mg.UI.Button.Length; i++) {
            mg.UI.Button[i + 1].money.text = mg.money_jisuan(jz[i]).ToString();
            mg.UI.Button[i + 1].shuliang.text = cun[i].ToString();
        }
        //拆除按钮只在玩家建的路障和塔基上出现(边缘 固定路障 不能拆)
        mg.UI.Button[0].gameObject.SetActive(System.Array.IndexOf(jz, mod) >= 0);
        mg.WinOpenAndClose(true);
    }
}
