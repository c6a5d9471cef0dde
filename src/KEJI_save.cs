/// <summary>
/// 存档里的一项科技（GAMEDATASAVE.kejishu）
/// </summary>
[System.Serializable]
public class KEJI_save
{
    //科技名，如 "多怪模式"、"电-特殊强化"
    public string keji_name;
    //当前等级
    public int nowji;
}
