/// <summary>
/// 子弹效果(塔发射时交给 ZIDAN,击中时交给 GONGJI.xiaoguo)
/// </summary>
[System.Serializable]
public class zidan_xiaoguo
{
    //伤害(发射时的总攻击)
    public long shanghai;
    //伤害类别(GuaiData.SH)
    public int lei;
    //属性
    public ShuXing shuxing;
}
