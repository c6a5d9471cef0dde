using UnityEngine;

/// <summary>
/// Says when a monster skill is applied: once, every second, on hit, or on death.
/// </summary>
public enum Guai_JiNeng_leixing {
    一次,//有些技能只需要设置一次
    每秒,//有些技能需要设置每秒
    击中,//有些技能需要设置击中(固定范围)
    死亡,//有些技能要设置死亡
}
