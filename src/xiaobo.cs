/// <summary>
/// 小波物种(GameChuguai 当前小波,随战斗存档)
/// </summary>
[System.Serializable]
public class xiaobo
{
}
