using UnityEngine;

/// <summary>
/// 选中框/范围框: 跟着选中的目标, 范围框按塔的范围缩放
/// </summary>
public class UI_Kuang_Diren : MonoBehaviour {
    /// <summary>
    /// 跟随的目标
    /// </summary>
    public GameObject guai;
    /// <summary>
    /// 范围框对应的塔
    /// </summary>
    public TaData tadata;

    /// <summary>
    /// 马上移到目标上
    /// </summary>
    public void NEW() {
        gensui();
    }

    void Update() {
        gensui();
        if (tadata) {
            transform.localScale = new Vector3(tadata.zong_fanwei * 0.5f, tadata.zong_fanwei * 0.5f, tadata.zong_fanwei * 0.5f);
        }
    }

    //回到缓存池时清空
    void OnDisable() {
        guai = null;
        tadata = null;
    }

    /// <summary>
    /// 跟随(高度不变)
    /// </summary>
    void gensui() {
        if (guai) {
            Vector3 pos = guai.transform.position;
            transform.position = new Vector3(pos.x, transform.position.y, pos.z);
        }
    }
}
