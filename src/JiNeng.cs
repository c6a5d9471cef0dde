using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public partial class JiNeng
{
    [SerializeField]
    public jineng now_JINENG;
    TaData tadata;

    int[] jineng_int;
    float[] jineng_float;
    bool jineng_bool;

    public JiNeng() { }

    public int[] INT
    {
        get
        {
            return jineng_int;
        }

        set
        {
            jineng_int = value;
        }
    }

    public float[] FLOAT
    {
        get
        {
            return jineng_float;
        }

        set
        {
            jineng_float = value;
        }
    }

    public bool BOOL
    {
        get
        {
            return jineng_bool;
        }

        set
        {
            jineng_bool = value;
        }
    }

    /// <summary>
    /// Both must be set before zhudong is called, since it dereferences tadata on every path, even
    /// for skills that match no case.
    /// </summary>
    public void set_jineng(jineng jn,TaData ta = null)
    {
        now_JINENG = jn;
        tadata = ta;
    }
    public jineng get_jineng
    {
        get
        {
            return now_JINENG;
        }
    }

    Game_xkj game_xkj
    {
        get
        {
            return GameData.gamedata.game_xkj;
        }
    }
    /// <summary>
    /// Runs the selected skill's active effect, then always calls tadata.NEW so the owner's stats
    /// are rebuilt after any change.
    /// </summary>
    public void zhudong ()
    {
        switch (now_JINENG)
        {
            case jineng.乾坤1:
            case jineng.乾坤2:
            case jineng.乾坤3:
                // Flips the healing flag, so each activation of a 乾坤 tier turns the effect on or
                // off.
                if (tadata.texiao_huihuo_IS == true)
                    tadata.texiao_huihuo_IS = false;
                else
                    tadata.texiao_huihuo_IS = true;
                xiaoguo(tadata, JN_SY.更换技能启动);
                break;
            case jineng.土豪1:
            case jineng.土豪2:
            case jineng.土豪3:
                zd_tuhao();
                break;
        }
        // Runs after every branch, including a skill with no case.
        tadata.NEW();
    }
    // 技能效果：乾坤 开=水属性，关=地属性（总攻击、多重箭加成由 ta.NEW 按开关计算）
    public void xiaoguo(TaData ta, JN_SY sy)
    {
        if (now_JINENG == jineng.乾坤1 || now_JINENG == jineng.乾坤2 || now_JINENG == jineng.乾坤3)
            ta.shuxing = ta.texiao_huihuo_IS ? ShuXing.水 : ShuXing.地;
    }
    // 土豪(主动)：用500/1000/1500铜币，范围内友军总攻击、总智慧 +(30/40/50%+每40智慧1%)，持续1/2/3分钟，冷却3/4/5分钟（FLOAT[0] = 冷却结束时间）
    void zd_tuhao()
    {
        int lv = now_JINENG - jineng.土豪1 + 1;
        if ((FLOAT != null && Time.time < FLOAT[0]) || GameData.gamedata.money < 500 * lv)
            return;
        GameData.gamedata.money -= 500 * lv;
        FLOAT = new float[] { Time.time + 120 + 60 * lv };
        List<TaData> youjun = new List<TaData>();
        foreach (Collider c in Physics.OverlapSphere(tadata.transform.position, tadata.zong_fanwei, 1 << 8))
            if (c.tag == "Ta")
                youjun.Add(c.GetComponent<TaData>());
        GameData.gamedata.StartCoroutine(tuhao_buff(youjun, (20 + 10 * lv + tadata.zong_jineng / 40) / 100f, 60 * lv));
    }
    IEnumerator tuhao_buff(List<TaData> youjun, float jc, float time)   //jc: 光环加成(0.3 = 30%)
    {
        foreach (TaData ta in youjun) { ta.Guanghuan_gongji += jc; ta.Guanghuan_jineng += jc; ta.NEW(); }
        yield return new WaitForSeconds(time);
        foreach (TaData ta in youjun)
            if (ta) { ta.Guanghuan_gongji -= jc; ta.Guanghuan_jineng -= jc; ta.NEW(); }
    }
    // 技能图标（美术缺失：空白图）
    public Sprite get_jineng_tubiao()
    {
        return Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
    }
}
