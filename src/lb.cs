/// <summary>
/// 领取的礼包
/// </summary>
[System.Serializable]
public class lb
{
    //激活码
    public string jhm;
    //礼包类别，同一类别只能领一次
    public string libaolei;
    //金币
    public int jinbi;
    //银币
    public int yinbi;

    /// <summary>
    /// Copies the four values unchanged; this constructor does not check the once-per-category
    /// rule.
    /// </summary>
    public lb(string jhm, string libaolei, int jinbi, int yinbi)
    {
        this.jhm = jhm;
        this.libaolei = libaolei;
        this.jinbi = jinbi;
        this.yinbi = yinbi;
    }
}
