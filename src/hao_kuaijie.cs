using UnityEngine;

/// <summary>
/// 快捷方式栏(主动技能快捷键, GameData.hao_kjj 有技能时显示)
/// </summary>
public class hao_kuaijie : MonoBehaviour {
}
