/// <summary>
/// 指挥建筑 范围探测：范围+10%/级
/// </summary>
public class Fanwei : ZhiHui_BUFF {
    protected override int dengji { get { return TD_static.fanwei; } }
    /// <summary>
    /// Stores this building in TaData.fanwei, as ChengZhang uses chengzhang.
    /// </summary>
    protected override void fang(TaData ta) { ta.fanwei = this; }
}
