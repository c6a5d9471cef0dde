/// <summary>
/// 小波物种(GameChuguai 当前小波,随战斗存档)
/// </summary>
[System.Serializable]
public class xiaobo
{
    /// <summary>
    /// These public serializable fields let a saved battle restore the current wave.
    /// </summary>
    public int moxing;              //物种(GameData.Guai 下标)
    public ShuXing shuxing;         //护甲属性
    public int shu;                 //还要出的次数(多怪模式每次出多只)
    public bool laoban;             //末尾出老板
}
