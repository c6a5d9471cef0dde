using UnityEngine;

/// <summary>
/// 星科技窗口
/// </summary>
public class xingkeji : MonoBehaviour
{
}
