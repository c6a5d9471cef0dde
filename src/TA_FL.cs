/*
 * Thirteen explicitly numbered values, 0 to 12; Ui_ZhenFaZs turns each into a cell sprite.
 */
using UnityEngine;

public enum TA_FL {
    全局 = 0,
    枪 = 1,
    弓 = 2,
    近战 = 3,
    炸弹 = 4,
    喷射 = 5,
    辅助 = 6,
    战术 = 7,
    能量 = 8,
    资源 = 9,
    元素 = 10,
    电 = 11,
    实习生 = 12,
}
