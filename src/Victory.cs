/// <summary>
/// 关卡任务
/// </summary>
[System.Serializable]
public class Victory
{
    //任务类型：1 完成怪物波数 2 完成boss波数 3 存活波数
    public int RenWu;
    //任务的波数
    public int Bo;
    //任务描述
    public string RenWu_miaoshu;
    //已完成
    public bool IS_wancheng;
}
