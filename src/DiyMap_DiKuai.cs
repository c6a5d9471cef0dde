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
            return BiaoCeng != DiyMap_enum_ModDiKuai.无 ? BiaoCeng : JiCeng;
        }
    }

    public DIJI ta_diji;                                    //塔基(塔建在上面)
    public List<ZhenFa_Pp> zf_pp = new List<ZhenFa_Pp>();   //包含这块的阵法匹配
    public ZhenFa_Pp now_zfpp;                              //正在使用的阵法匹配

    //可建造: 空路或塔基
    public bool IS_hd()
    {
        return now_ceng == DiyMap_enum_ModDiKuai.基_建路 || now_ceng == DiyMap_enum_ModDiKuai.基_塔基;
    }

    //可拆除: 只有玩家放置的表层(塔基/可移动障碍)
    public bool IS_cai()
    {
        return BiaoCeng == DiyMap_enum_ModDiKuai.基_塔基 || BiaoCeng == DiyMap_enum_ModDiKuai.基_障碍_互;
    }

    //按当前层适配外观/碰撞/塔基, 并登记到 DiyMap 的 DiyMap_Taji/zhangai/chuguaikou/zhongdian/lubiao
    public void shipei()
    {
        // DIY地图编辑器的行为, 后续任务
        throw new System.NotImplementedException();
    }

    //设置本地块路标: 下一个路标, 路标坐标, 序号
    public void lubiao_shezhizb(Transform next, Vector2Int zb, string xuhao)
    {
        // DIY地图编辑器的行为(路标在 shipei 里生成), 后续任务
        throw new System.NotImplementedException();
    }
}
