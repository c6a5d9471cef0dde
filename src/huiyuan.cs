using UnityEngine;

/// <summary>
/// 会员
/// </summary>
public class huiyuan : MonoBehaviour
{
    //会员数据已经取得
    public bool IS_hy_data;
}
