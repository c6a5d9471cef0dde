/*
 * A two-value enum: 更换技能启动 is 0 and 定时启动 is 1.
 */
using UnityEngine;

public enum JN_SY {
    更换技能启动,
    定时启动,
}
