using UnityEngine;

/// <summary>
/// 出怪口(GameChuguai.chuguaikou):出怪点由 Map_guanli 或 DiyMap 填入
/// </summary>
[System.Serializable]
public class ChuGuaiKou
{
    public Transform[] chuguaidian;     //出怪点
}
