using UnityEngine;

/// <summary>
/// 攻击：子弹击中怪物时的伤害与效果(GameData.JINENG)
/// </summary>
public class GONGJI : MonoBehaviour {
    public void xiaoguo(zidan_xiaoguo xiaoguo, TaData tadata, GuaiData guaidata, ZIDAN zidan)
    {
        throw new System.NotImplementedException();
    }
}
