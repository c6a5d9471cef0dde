/*
 * Four values with explicit codes 0 to 3 in declaration order.
 */
using UnityEngine;

public enum ShuXing {
    地 = 0,
    水 = 1,
    火 = 2,
    风 = 3,
}
