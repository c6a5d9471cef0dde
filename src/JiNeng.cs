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
    public void set_jineng(jineng jn,TaData ta)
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
}
