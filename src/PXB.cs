/// <summary>
/// 战斗结束后等待上传的排行榜记录
/// </summary>
public class PXB
{
    //是否上传
    public bool IS_JILU;
    //地图
    public int map;
    //难度
    public int nandu;
    //波数
    public int bo;
    //杀怪数
    public int shaguai;
    //多怪等级
    public int Dg_Nd;

    public PXB(int map, int nandu, int bo, int shaguai, int dg_nd)
    {
        this.map = map;
        this.nandu = nandu;
        this.bo = bo;
        this.shaguai = shaguai;
        this.Dg_Nd = dg_nd;
        IS_JILU = true;
    }
}
