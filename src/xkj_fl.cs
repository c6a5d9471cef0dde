using UnityEngine;
/// <summary>
/// 系科分类（xkj.Xkj_fl）。src 里没有用到具体分类，所以没有成员。
/// </summary>
public enum xkj_fl {
}
