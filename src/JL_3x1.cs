using UnityEngine;

/// <summary>
/// Implicit values from 0, so the order defines the stored numbers.
/// </summary>
public enum JL_3x1 {
    阵法,
    障碍,
    塔基,
    强化塔基,
    阵法点,
    铜币,
    单位,
}
