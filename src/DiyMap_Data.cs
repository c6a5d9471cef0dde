using System.Collections.Generic;
using UnityEngine;

//DIY地图数据: 地块预制表, 以及启动时载入的阵法技能组
public class DiyMap_Data : MonoBehaviour
{
    public static DiyMap_Data diymap_data;

    //预制表: [0]地块(DiyMap_DiKuai) [2]选中框(子物体ZhiZhen1) [4]阵法框 [5]阵法预览(Zhenfa_Ui) [6]UI小块(Image+子Image)
    public GameObject[] Data_DiKuai;

    //阵法技能组, 由 load_DiyMap_JnZh 在登录场景载入, 阵法(ZhenFa)从中抽取技能
    public static List<DiyMap_JnZh> Data_JnZh = new List<DiyMap_JnZh>();

    private void Awake()
    {
        diymap_data = this;
    }

    private void OnDestroy()
    {
        diymap_data = null;
    }
}
