using UnityEngine;

/// <summary>
/// 0 means none; other values must stay unique.
/// </summary>
public enum YunShi {
    无 = 0,
    地元素 = 1,
    火元素 = 2,
}
