using UnityEngine;
[System.Serializable]
public class OBJ_TIME
{//元素存储时间
    public GameObject obj;//元素
    public float now;//时间
    //初始化
    public OBJ_TIME(GameObject obj)
    {
        this.obj = obj;//游戏物体
        // Time.time at construction, in seconds since the game started.
        now = Time.time;//获取游戏开始经过的时间
    }
}
