/// <summary>
/// 指挥建筑 鼓舞：攻击力+10%/级
/// </summary>
public class Guwu : ZhiHui_BUFF {
    protected override int dengji { get { return TD_static.guwu; } }
    protected override void fang(TaData ta) { ta.guwu = this; }
}
