/// <summary>
/// 指挥建筑 激励：攻速+10%/级
/// </summary>
public class JiLi : ZhiHui_BUFF {
    protected override int dengji { get { return TD_static.jili; } }
    protected override void fang(TaData ta) { ta.jili = this; }
}
