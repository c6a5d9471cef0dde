using UnityEngine;

//加密int: 内存里只存 值*随机key, 防止内存修改器直接搜到数值 (同 GameData.money 的做法)
public class int_JM
{
    int i_;
    // key 从 1 开始, 第一次写入前读到的是 0
    int key_ = 1;

    public int I
    {
        get
        {
            return i_ / key_;
        }
        set
        {
            key_ = TD_static.Range(2, 26);
            i_ = value * key_;
        }
    }
}
