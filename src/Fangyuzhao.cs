using UnityEngine;

/// <summary>
/// 防护罩(第11层):挡住子弹,每次击中减少格挡次数
/// 怪物的护罩(Texiao_on[26] 下的 "防护罩"),也是地图15 16的护罩
/// </summary>
public class Fangyuzhao : MonoBehaviour {
    public int gedang;              //格挡次数
    public int gedang_now;          //剩余格挡次数
    public int poduen_jiangli;      //破盾奖励
    public int boshu;               //波数
    public GameObject texiao_;      //护罩特效

    /// <summary>
    /// 击中 n:减少的格挡次数
    /// </summary>
    public void jizhong(int n)
    {
        // n may exceed the remaining count, so the value is clamped to 0 below.
        gedang_now -= n;
        if (gedang_now <= 0)
        {
            //破盾
            gedang_now = 0;
            // With texiao_ set this is a map shield. Otherwise the shield's parent must carry a
            // texiao.
            if (texiao_)
            {
                //地图护罩
                texiao_.SetActive(false);
            }
            else
            {
                //怪物护罩:特效回到缓存
                transform.parent.GetComponent<texiao>().Del();
            }
        }
    }
}
