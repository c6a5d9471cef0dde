using UnityEngine;

/// <summary>
/// 建筑: 带塔基的建筑, 有引擎的是移动建筑(汽车)
/// </summary>
public class JianZhu : MonoBehaviour {
    /// <summary>
    /// 建筑上的塔基
    /// </summary>
    public DIJI[] get_diji = new DIJI[0];
    /// <summary>
    /// 引擎(移动建筑沿路标开走, 没有就是固定建筑)
    /// </summary>
    public Guai_GO yinqin;

    void Awake() {
        for (int i = 0; i < get_diji.Length; i++) {
            get_diji[i].g_jianzhu = this;
        }
    }

    /// <summary>
    /// 匹配: 建筑上的塔按组合配方匹配组合技能
    /// </summary>
    public void pp() {
        throw new System.NotImplementedException();
    }
}
