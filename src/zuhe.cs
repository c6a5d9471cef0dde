using UnityEngine;
/// <summary>
/// 塔组合（配方）：由 Zuhe_Data.xml 的 Zh 读入，按条件数量分到 Game_zuhe 的 1/2/4/6 格列表
/// </summary>
[System.Serializable]
public class zuhe
{
    //组合名字
    public string zuhe_name;
    //条件：需要的塔分类，数量 1/2/4/6
    public TA_FL[] tj = new TA_FL[0];
    //组合技能1-5，每组按等级排列，界面显示第一个
    public JiNeng[] jl_1 = new JiNeng[0];
    public JiNeng[] jl_2 = new JiNeng[0];
    public JiNeng[] jl_3 = new JiNeng[0];
    public JiNeng[] jl_4 = new JiNeng[0];
    public JiNeng[] jl_5 = new JiNeng[0];
}
