/*
 * Drives waves from FixedUpdate once game_start is set. The countdown next_time_CHUGUAI, scaled by
 * UI_BIANSU.SU, calls xiayibo at zero. While chuguai_ing is true, chuguai runs one spawn step per
 * second of scaled time. A wave spawns its regular group first, then elites, then the boss, and
 * then reports tasks and clears chuguai_ing. xiayibo also pays interest from towers' lixi and
 * picks the wave's model, attribute and skill. chu derives each monster's stats from wave,
 * difficulty and a multiplier.
 */
using UnityEngine;

/// <summary>
/// 出怪：波数 难度 小波,GameData.gamechuguai
/// 每波 bo_time 秒; 每波一个小波(10次,每秒一次),每5波末尾出精英,每10波末尾出老板
/// </summary>
public class GameChuguai : MonoBehaviour {
    //难度
    public int nandu;
    public float nandu_xishu;
    //波数
    public int now_bo;
    public Guai_JiNeng_enum gjn;        //下一波或者末尾boss职业技能
    xiaobo now_xiaobo;                  //小波物种
    public int nowjingying;             //精英
    //出怪
    public float next_time_CHUGUAI;
    public bool chuguai_ing;
    public bool game_start;
    public ChuGuaiKou chuguaikou = new ChuGuaiKou();
    public float bo_time = 30;          //每波时间
    float chuguai_time;                 //出怪间隔计时
    //利息: 场上塔的利息技能之和,最高5%
    public float money_xs
    {
        // Example: three towers with lixi 0.02 sum to 0.06, capped to 0.05. With no towers the
        // result is 0.
        get
        {
            float xs = 0;
            foreach (TaData ta in CHI.Get_CHI.CHI_Tadata.Values)
            {
                xs += ta.lixi;
            }
            return Mathf.Min(xs, 0.05f);
        }
    }
    //地图15 16
    public Tu15 tu15;
    public Tu16 tu16;

    public xiaobo Get_now_xiaobo()
    {
        return now_xiaobo;
    }
    public void Set_now_xiaobo(xiaobo xb)
    {
        now_xiaobo = xb;
    }

    void FixedUpdate()
    {
        GameData gamedata = GameData.gamedata;
        if (!game_start || gamedata.Game_stop)
        {
            return;
        }
        // Both timers use game time multiplied by the speed setting, so at speed 2 a 30-second
        // wave passes in 15 real seconds.
        float dt = Time.deltaTime * UI_BIANSU.SU;
        //倒计时
        next_time_CHUGUAI -= dt;
        if (next_time_CHUGUAI <= 0)
        {
            // This fires even while a wave is still spawning. xiayibo then replaces now_xiaobo and
            // nowjingying, so the unspawned rest of the old wave is dropped.
            xiayibo();
        }
        //出怪
        if (chuguai_ing)
        {
            chuguai_time -= dt;
            if (chuguai_time <= 0)
            {
                // Resetting to 1 instead of adding 1 allows at most one spawn step per fixed step.
                chuguai_time = 1;
                chuguai();
            }
        }
        // The cast truncates. For example, 75.6 seconds becomes 75 and shows as "01:15".
        int miao = (int)next_time_CHUGUAI;
        gamedata.ui_top.uitext_new_time((miao / 60).ToString("00") + ":" + (miao % 60).ToString("00"));
    }

    /// <summary>
    /// 下一波: 波数 利息 小波 精英 技能
    /// </summary>
    void xiayibo()
    {
        GameData gamedata = GameData.gamedata;
        now_bo++;
        next_time_CHUGUAI = bo_time;
        gamedata.ui_top.uitext_bo(now_bo);
        //利息
        if (money_xs > 0)
        {
            //利息按千分比整算(技能都是0.1%的整数倍,浮点相加会差一点)
            long lixi = gamedata.money * (long)System.Math.Round(money_xs * 1000) / 1000;
            // Interest per wave is capped at 800, or 1000 with the lixi tech.
            int shangxian = gamedata.game_xkj.lixi ? 1000 : 800;
            if (lixi > shangxian)
            {
                lixi = shangxian;
            }
            gamedata.money += lixi;
            gamedata.tj_tongbi += (int)lixi;
            gamedata.ui_top.ui_new_money();
        }
        //小波物种
        xiaobo xb = new xiaobo();
        // Integer Random.Range excludes its upper bound, giving a model index from 0 to Length-1
        // and an attribute from 0 to 3.
        xb.moxing = Random.Range(0, gamedata.Guai.Length);
        xb.shuxing = (ShuXing)Random.Range(0, 4);
        xb.shu = 10;
        xb.laoban = now_bo % 10 == 0;
        now_xiaobo = xb;
        //精英
        nowjingying = 0;
        if (now_bo % 5 == 0 && !xb.laoban)
        {
            // Example: wave 5 gives 1 elite and wave 55 gives 2. Waves 10, 20 and so on are boss
            // waves and get no elites.
            nowjingying = 1 + now_bo / 50;
        }
        gjn = suiji_jineng();
        if (xb.laoban)
        {
            gamedata.ui_top.top_tishi("第" + now_bo + "波 老板来袭", Color.red);
        }
        else if (nowjingying > 0)
        {
            gamedata.ui_top.top_tishi("第" + now_bo + "波 精英来袭", Color.yellow);
        }
        chuguai_ing = true;
        // Zero means the first spawn step runs on the next fixed step.
        chuguai_time = 0;
        //自定义地图: 每波三选一奖励
        if (gamedata.isDiyMap)
        {
            DiyMap.diymap.JK_Jiangli_3x1(now_bo);
        }
    }

    /// <summary>
    /// 随机技能: 波数越高技能等级越高
    /// </summary>
    Guai_JiNeng_enum suiji_jineng()
    {
        // Waves 1 to 19 allow skill level 1, waves 20 to 39 allow level 2, and so on.
        int dengji = 1 + now_bo / 20;
        int shu = System.Enum.GetValues(typeof(Guai_JiNeng_enum)).Length;
        Guai_JiNeng jn = new Guai_JiNeng();
        while (true)
        {
            // Picks from enum values 1 and up, never value 0, and retries until the skill's level
            // fits the cap. At least one skill must be within level 1 for this loop to end.
            Guai_JiNeng_enum e = (Guai_JiNeng_enum)Random.Range(1, shu);
            jn.set_guai_jineng = e;
            if (jn.dengji <= dengji)
            {
                return e;
            }
        }
    }

    /// <summary>
    /// 出一次怪: 小波 → 精英 → 老板, 出完提交任务
    /// </summary>
    void chuguai()
    {
        GameData gamedata = GameData.gamedata;
        xiaobo xb = now_xiaobo;
        if (xb.shu > 0)
        {
            xb.shu--;
            // When the multi-monster setting is on, each step spawns guai_shu_chuguai monsters
            // instead of one.
            int n = TD_static.Static_duoguai ? TD_static.guai_shu_chuguai : 1;
            for (int i = 0; i < n; i++)
            {
                chu(xb, "", 1, Guai_JiNeng_enum.无, 1);
            }
        }
        else if (nowjingying > 0)
        {
            nowjingying--;
            chu(xb, "多强精英", 3, gjn, 1.5f);
        }
        else if (xb.laoban)
        {
            xb.laoban = false;
            chu(xb, "老板", 6, gjn, 2);
        }
        else
        {
            //本波出完
            chuguai_ing = false;
            // Task check 1 runs first. Task check 3 runs only if the game wasn't stopped by then.
            gamedata.gamevictory.tijiaorenwu(1, now_bo);
            if (!gamedata.Game_stop)
            {
                gamedata.gamevictory.tijiaorenwu(3, now_bo);
            }
            return;
        }
        // Failure is checked against the current monster count after every spawn step.
        gamedata.gamevictory.shibai_jiancha(gamedata.nowGuai);
    }

    /// <summary>
    /// 在随机出怪点出一只怪, 数值按波数 难度 倍数
    /// </summary>
    void chu(xiaobo xb, string chenghao, int beishu, Guai_JiNeng_enum jineng, float daxiao)
    {
        GameData gamedata = GameData.gamedata;
        Transform dian = chuguaikou.chuguaidian[Random.Range(0, chuguaikou.chuguaidian.Length)];
        GuaiData gd = CHI.Get_CHI.Instantiate_GuaiData(xb.moxing, gamedata.Guai[xb.moxing], dian.position, dian.rotation);
        // Example: wave 10 at factor 1 gives 10+20+100/5 = 50 hp; a boss (beishu 6) gets 300.
        // now_bo*now_bo/5 is integer division.
        int hp = (int)((10 + now_bo * 2 + now_bo * now_bo / 5) * nandu_xishu * beishu);
        // now_bo/3 is passed twice to new_guai_shezhi; wave 10 gives 3.
        int jia = now_bo / 3;
        gd.new_guai_shezhi(hp, xb.shuxing, jia, jia, 15, (2 + now_bo / 10) * beishu, beishu, chenghao, Vector3.one * daxiao, beishu, jineng);
        gd.bo = now_bo;
        // Starts the monster walking toward the next road marker from its spawn point.
        gd.guaigo.go_nextlubiao(dian.position);
    }
}
