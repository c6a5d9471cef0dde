/// <summary>
/// 子弹效果(塔发射时交给 ZIDAN,击中时交给 GONGJI.xiaoguo)
/// </summary>
[System.Serializable]
public class zidan_xiaoguo
{
}
