using System.Collections.Generic;
using UnityEngine;

//阵法技能组: 同一技能的 1~3 级, 阵法等级越高取越高级的技能
[System.Serializable]
public class DiyMap_JnZh
{
    public string name;                             //技能组名称(阵法名前缀)
    public int Fen;                                 //技能组分数(计入阵法分数)
    public List<jineng> zu = new List<jineng>();    //zu[0]=1级

    //取 dengji 级技能(1起), 超出则取最高级
    public jineng get_jn(int dengji)
    {
        // dengji must be at least 1 and zu must not be empty. For example, dengji 5 with three
        // levels gives zu[2].
        return zu[Mathf.Min(dengji, zu.Count) - 1];
    }
}
