/// <summary>
/// 指挥建筑 成长：经验+100%/级
/// </summary>
public class ChengZhang : ZhiHui_BUFF {
    /// <summary>
    /// The level is read from the static TD_static.chengzhang.
    /// </summary>
    protected override int dengji { get { return TD_static.chengzhang; } }
    protected override float meiji { get { return 1f; } }
    /// <summary>
    /// Attaches this building to the tower through TaData.chengzhang.
    /// </summary>
    protected override void fang(TaData ta) { ta.chengzhang = this; }
}
