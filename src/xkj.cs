using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 点击对应的系科，显示系科介绍
/// </summary>
[System.Serializable]
public class xkj
{
    //系科名字
    public string xkj_name;
    //系科分类
    public xkj_fl Xkj_fl;
    //系科介绍
    public string xkj_jieshao;
    //系科图片
    public Sprite xkj_img;
    //系科需要耗费的钱财
    public int xkj_feiyong;
    //系科选择解锁的人
    public List<string> xkj_jiesuo;
    //系科之间的冲突，只能选择一个
    public List<string> xkj_chongtu;
}
/// <summary>
/// 保存系科
/// </summary>
public class baoxkj
{
    public xkj[] xkj=new xkj[0];
    public baoxkj(xkj[] x)
    {
        // Keeps a reference to the passed array, so later changes to it show here.
        this.xkj = x;
    }
}
