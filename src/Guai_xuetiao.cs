using UnityEngine;

/// <summary>
/// 怪物血条(GuaiData.xuetiao)
/// </summary>
public class Guai_xuetiao : MonoBehaviour {
    /// <summary>
    /// 刷新血条(生命 属性颜色)
    /// </summary>
    public void newxuetiao()
    {
        throw new System.NotImplementedException();
    }
}
