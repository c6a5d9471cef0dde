using UnityEngine;

//DIY地图预设地块(Inspector 里填写), 开局由 DiyMap.DiyMap_Start_DiKuai 生成
[System.Serializable]
public class DiyMap_Awake
{
    public Vector2Int ZuoBiao;              //地块坐标
    public DiyMap_enum_ModDiKuai Ceng;      //基层类型
}
