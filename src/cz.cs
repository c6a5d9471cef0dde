/// <summary>
/// 充值记录（服务器的充值ID和金币）
/// </summary>
[System.Serializable]
public class cz
{
    public int id;
    public int money;

    /// <summary>
    /// Copies both arguments unchanged, with no range or duplicate check.
    /// </summary>
    public cz(int id, int money)
    {
        this.id = id;
        this.money = money;
    }
}
