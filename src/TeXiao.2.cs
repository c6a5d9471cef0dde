/*
 * Two values with explicit codes: 枪口特效 is 0, 射箭特效 is 1.
 */
using UnityEngine;

public enum TeXiao {
    枪口特效 = 0,
    射箭特效 = 1,
}
