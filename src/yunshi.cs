/*
 * A timed magic stone. NEW sets the tower data, the countdown and the element. FixedUpdate counts
 * down, scaled by UI_BIANSU.SU, while the game runs, and fires once when the time drops below
 * zero. Earth damages and stuns monsters within the tower's tuyuansu_fw radius of the effect; fire
 * deals fire damage to monsters within 15 units. OnDisable clears the state so the object can be
 * reused by calling NEW again.
 */
using UnityEngine;

public enum YunShi
{
    无,
    地元素,
    火元素
}

public class yunshi : MonoBehaviour
{



    public texiao tx;//特效
    public YunShi lei;//云石类别
    public TaData tadata;
    public float go_time;///倒计时时间




    //计算
    private bool chufa;//魔法已经触发




    // Update is called once per frame
    void FixedUpdate()
    {
        //游戏结束停止计算
        if (GameData.gamedata.Game_stop)
        {
            return;
        }

        if (go_time < 0 && !chufa)
        {
            // Set before the blast, so the stone fires only once until OnDisable clears it.
            chufa = true;

            //根据类别触发魔法


            switch (lei)
            {
                case YunShi.地元素:
                    //魔法——地震
                    Boom_diyuansu();

                    break;
                case YunShi.火元素:
                    //魔法——火球
                    Boom_huoyuansu();

                    break;
            }
        }
        else
        {
            // At SU 2, a go_time of 3 runs out after 1.5 seconds of game time.
            go_time -= Time.deltaTime * UI_BIANSU.SU;
        }
    }

    void OnDisable()
    {
        chufa = false;
        lei = YunShi.无;
        tadata = null;
    }

    /// <summary>
    /// 创建
    /// </summary>
    /// <param name="ta"></param>
    /// <param name="time"></param>
    public void NEW(TaData ta, float time, YunShi ys)
    {
        tadata = ta;
        go_time = time;
        lei = ys;
    }
    



    /// <summary>
    /// 地元素
    /// </summary>
    void Boom_diyuansu()
    {
        //计算范围内怪物
        Collider[] boom = Physics.OverlapSphere(tx.transform.position, (float)tadata.tuyuansu_fw,512);//Guaiwu小于等于Int
        //术伤害
        long shanghai = (long)((tadata.zong_jineng * tadata.tuyuansu_xs));
        for (int i = 0; i < boom.Length; i++)
        {
            // Colliders with no monster data, and dead monsters, are skipped.
            GuaiData gd = CHI.Get_CHI.GetChi_Guaidata(boom[i].gameObject);
            if (gd != null && !gd.die)
            {
                gd.zhenshi_shanghai(shanghai, tadata);
                //震晕怪物
                gd.guaigo.xuanyun_time = tadata.tuyuansu_yun;
                gd.yanse();

                // With Shang_buff 20, a separate extra magic hit of 20% (300 of 1500) follows the
                // true damage.
                if(gd.Shang_buff>0)//额外增伤
                {
                    //实际术法伤害
                    gd.mofashanghai((long)(shanghai * gd.Shang_buff * 0.01f),tadata);
                }
            }
        }

    }

    /// <summary>
    /// 火元素
    /// </summary>
    void Boom_huoyuansu()
    {
        Collider[] boom = Physics.OverlapSphere(tx.transform.position, 15f,512);//Guaiwu小于等于Int


        long shanghai = (long)((tadata.zong_jineng * tadata.huoyuansu_xs));
        for (int i = 0; i < boom.Length; i++)
        {
            GuaiData gd = CHI.Get_CHI.GetChi_Guaidata(boom[i].gameObject);
            if (gd != null && !gd.die)
            {
                long _s = shanghai;
                // Here the buff scales the single hit instead: 1500 with Shang_buff 20 becomes
                // 1800.
                if (gd.Shang_buff > 0)//额外增伤
                {
                    //实际术法伤害
                    _s = (long)(_s * (gd.Shang_buff * 0.01f + 1));
                }

                gd.SH(1, _s, tadata, ShuXing.火);
            }
        }
    }
}
