using UnityEngine;
using UnityEngine.UI;

//通关排行榜
public class map_paixingbang : MonoBehaviour {

    [SerializeField] private Text biaoti; //可调整关卡名字标签
    [SerializeField] private Text neirong;//关卡排行榜内容

    public GameObject lj;
    /// <summary>
    /// 新的关卡信息

    /// </summary>
    /// <param name="bt">排行榜页面 标题</param>
    /// <param name="nr">排行榜页面 内容</param>
    public void NEW_pxb(string bt , string nr) {

        biaoti.text = bt;//关卡标题编辑

        neirong.text = nr;//关卡内容编辑
        // Turns two-character "\n" sequences in the content string into real line breaks.
        neirong.text = neirong.text.Replace("\\n", "\n");

        this.gameObject.SetActive(true);
    }
    //不需要则关闭菜单
    private void Update() {
        // Holding the left button anywhere outside UI hides the panel.
        if (Input.GetMouseButton(0) && !TD_static.IsUi()) {
            this.gameObject.SetActive(false);
        }
    }
}
