/*
 * A DIY-map tile has a base layer from the map preset and an optional surface layer placed by the
 * player; now_ceng gives the surface when one is set. shipei reads that effective layer and syncs
 * the tile's child objects (tower base, obstacle look, road marker) and its entries in DiyMap's
 * tables. It must be called again after either layer changes. lubiao_shezhizb then links this
 * tile's marker to the next point on the route.
 */
using System.Collections.Generic;
using UnityEngine;

//DIY地图地块: 基层(地图预设) + 表层(玩家放置的塔基/障碍), 名字为 "x,y"
public class DiyMap_DiKuai : MonoBehaviour
{
    public Vector2Int ZuoBiao;                      //地块坐标
    public DiyMap_enum_ModDiKuai JiCeng;            //基层
    public DiyMap_enum_ModDiKuai BiaoCeng;          //表层, 无=没有放置

    //当前生效的层: 有表层取表层, 否则取基层
    public DiyMap_enum_ModDiKuai now_ceng
    {
        get
        {
            // Example: base 基_建路 with surface 基_塔基 gives 基_塔基. Setting the surface back to 无 falls
            // back to 基_建路.
            return BiaoCeng != DiyMap_enum_ModDiKuai.无 ? BiaoCeng : JiCeng;
        }
    }

    public DIJI ta_diji;                                    //塔基(塔建在上面), 预制体里的子物体, 表层为塔基时启用
    public List<ZhenFa_Pp> zf_pp = new List<ZhenFa_Pp>();   //包含这块的阵法匹配
    public ZhenFa_Pp now_zfpp;                              //正在使用的阵法匹配
    public GameObject zhangai_obj;                          //障碍外观, 预制体里的子物体
    public LuBiao lubiao;                                   //本地块的路标(出怪口 路标 终点用), 预制体里的子物体

    //可建造: 空路或塔基
    public bool IS_hd()
    {
        // IS_hd uses the effective layer, so a base-layer tower base counts as buildable too.
        return now_ceng == DiyMap_enum_ModDiKuai.基_建路 || now_ceng == DiyMap_enum_ModDiKuai.基_塔基;
    }

    //可拆除: 只有玩家放置的表层(塔基/可移动障碍)
    public bool IS_cai()
    {
        // IS_cai only checks the surface layer, so bases and obstacles from the preset can never
        // be removed.
        return BiaoCeng == DiyMap_enum_ModDiKuai.基_塔基 || BiaoCeng == DiyMap_enum_ModDiKuai.基_障碍_互;
    }

    //按当前层适配外观/碰撞/塔基, 并登记到 DiyMap 的 DiyMap_Taji/zhangai/chuguaikou/zhongdian/lubiao
    public void shipei()
    {
        DiyMap dm = DiyMap.diymap;
        DiyMap_enum_ModDiKuai ceng = now_ceng;
        //塔基: 塔建好后塔基隐藏(塔站在上面), 没塔时显示
        bool taji = ceng == DiyMap_enum_ModDiKuai.基_塔基;
        if (taji)
        {
            dm.DiyMap_Taji[ZuoBiao] = this;
            // When a tower already stands on the base, the base stays as it is instead of being
            // shown again.
            if (ta_diji.tadata == null)
            {
                ta_diji.gameObject.SetActive(true);
            }
        }
        else
        {
            dm.DiyMap_Taji.Remove(ZuoBiao);
            ta_diji.gameObject.SetActive(false);
        }
        //障碍: 固定障碍 可移动障碍 塔基(塔基也挡路)
        bool zaw = taji || ceng == DiyMap_enum_ModDiKuai.基_障碍 || ceng == DiyMap_enum_ModDiKuai.基_障碍_互;
        if (zaw)
        {
            // zhangai stores the coordinate as both key and value and is used as a set of blocked
            // tiles.
            dm.zhangai[ZuoBiao] = ZuoBiao;
        }
        else
        {
            dm.zhangai.Remove(ZuoBiao);
        }
        // Tower bases block the path but don't show the obstacle model.
        zhangai_obj.SetActive(zaw && !taji);
        //路标登记: 出怪口 路标 终点 都是怪物路线上的点, 按生成顺序
        dengji(dm.chuguaikou, ceng == DiyMap_enum_ModDiKuai.出怪口);
        dengji(dm.zhongdian, ceng == DiyMap_enum_ModDiKuai.终点);
        bool shi = ceng == DiyMap_enum_ModDiKuai.出怪口 || ceng == DiyMap_enum_ModDiKuai.路标 || ceng == DiyMap_enum_ModDiKuai.终点;
        dengji(dm.lubiao, shi);
        lubiao.gameObject.SetActive(shi);
    }

    void dengji(List<DiyMap_DiKuai> list, bool shi)
    {
        if (shi)
        {
            // The Contains check stops repeated shipei calls from adding the tile twice, so the
            // list keeps first-registration order.
            if (!list.Contains(this))
            {
                list.Add(this);
            }
        }
        else
        {
            list.Remove(this);
        }
    }

    //设置本地块路标: 下一个路标, 路标坐标, 序号
    public void lubiao_shezhizb(Transform next, Vector2Int zb, string xuhao)
    {
        // Replaces the marker's successor list with a single-element array holding next.
        lubiao.next_lubiao = new Transform[] { next };
        lubiao.DiyMap_Lubiao = zb;
        lubiao.biaoti = xuhao;
    }
}
