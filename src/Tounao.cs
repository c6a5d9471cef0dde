/// <summary>
/// 指挥建筑 头脑风暴：智慧+5%/级
/// </summary>
public class Tounao : ZhiHui_BUFF {
    protected override int dengji { get { return TD_static.tounao; } }
    protected override float meiji { get { return 0.05f; } }
    protected override void fang(TaData ta) { ta.tounao = this; }
}
