/*
 * Hides its own game object at start on every platform except Android and iPhone.
 */
using UnityEngine;
//摄像头模式
public class PcDuan : MonoBehaviour {
    //开始游戏
    void Start () {
        if(Application.platform!=RuntimePlatform.Android&&Application.platform!=RuntimePlatform.IPhonePlayer)
        {
            gameObject.SetActive(false);
        }						
	}
}
