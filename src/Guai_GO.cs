/*
 * Moves one monster along a NavMeshAgent through a chain of LuBiao waypoints and applies each
 * waypoint's effect when the monster touches it. FixedUpdate holds the agent still while the game
 * is stopped or while xuanyun_time is positive, and counts that timer down by scaled frame time.
 * OnTriggerEnter reads the LuBiao component from the touched object, then branches on its tag.
 * Most branches pick a random next waypoint and change GuaiData (armor type, money, healing, size,
 * speed). Teleport branches deactivate the object, move it and reactivate it. go_nextlubiao
 * records now_go, so that fh can later detour the agent to the spawn point and Go_tu can resume
 * toward now_go. Guai_SH just bundles a damage value and its kind with tower and monster data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Guai_GO:MonoBehaviour
{
    [SerializeField]
    NavMeshAgent nav;
    /// <summary>
    /// Last destination given through go_nextlubiao; Go_tu returns to it, and DiyMap_now_go turns
    /// it into a grid cell.
    /// </summary>
    public Vector3 now_go;
    /// <summary>
    /// Seconds the agent stays halted. With UI_BIANSU.SU at 2, a value of 1 runs out after 0.5 real
    /// seconds, because FixedUpdate subtracts deltaTime*SU.
    /// </summary>
    public float xuanyun_time;
    public GuaiData guaidata;
    static Dictionary<string, int> bi;
    /// <summary>
    /// Grid cell of now_go, compared in the DiyMap_LuBiao branch against the waypoint's cell and
    /// the first zhongdian cell.
    /// </summary>
    public Vector2Int DiyMap_now_go
    {
        get { return Point_ZH_Zuobiao(now_go); }
    }
    void FixedUpdate()
    {
        // Clearing the timer before the check means 霸体 monsters never pause from xuanyun_time,
        // only from Game_stop.
        if (guaidata.guai_jineng.get_guai_jineng == Guai_JiNeng_enum.霸体) 
        {
            xuanyun_time = 0;
        }
        if (GameData.gamedata.Game_stop || xuanyun_time>0) 
        {
            // isStopped is written only when it has to change.
            if (nav.isStopped==false)
            {
                nav.isStopped = true;
            }
            // The timer is frozen while the game is stopped, so it resumes where it left off.
            if (!GameData.gamedata.Game_stop) 
            {
                // The timer can drop below zero; any value of zero or less lets the agent move
                // again.
                xuanyun_time-=Time.deltaTime*UI_BIANSU.SU;
            }
            
        }
        else if (nav.isStopped == true) 
        {
            nav.isStopped = false;
        }
    }
    public void go_nextlubiao(Vector3 lubiao) 
    {
        // now_go is stored before pathing so that fh and Go_tu can later return to this same
        // target.
        now_go = lubiao;
        nav.SetDestination(lubiao);
    }
    public void fh() 
    {
        // Temporarily aims the agent at the first spawn point. now_go is left untouched, so Go_tu,
        // called 0.05 seconds later, restores the old target.
        nav.SetDestination(GameData.gamedata.gamechuguai.chuguaikou.chuguaidian[0].position);
        Invoke("Go_tu",0.05f);
    }
    void Go_tu() 
    {
        // Skips the call if the object was made inactive before the delayed call ran, because an
        // inactive agent cannot take a destination.
        if (gameObject.activeInHierarchy)
        {
            nav.SetDestination(now_go);
        }
    }
    void OnTriggerEnter(Collider other)
    {
       // Only layer 16 colliders act as waypoints; every other trigger is ignored.
       if (other.gameObject.layer == 16)
       {
           // Fetched once before the tag switch; every branch below reads this LuBiao.
           LuBiao lubiao = CHI.Get_CHI.GetChi_LuBiao(other.gameObject);
           switch (other.tag)
           {
               case "LuBiao":
                   // With no next waypoints the monster keeps heading to its current now_go.
                   if (lubiao.next_lubiao.Length > 0)
                   {
                       go_nextlubiao(lubiao.next_lubiao[
                           UnityEngine.Random.Range(0, lubiao.next_lubiao.Length)].position);
                   }
                   break;
            case "ChuanSongMen":
                // Deactivating, moving the transform and reactivating restarts the agent at the
                // new spot instead of walking there. The same pattern is reused by the other
                // teleport branches.
                gameObject.SetActive(false);
                transform.position = lubiao.next_lubiao[UnityEngine.Random.Range(0, lubiao.next_lubiao.Length)].position;
                gameObject.SetActive(true);
                guaidata.zhanshu_Remove();
                if (GameData.gamedata.IS_Texiao) 
                {
                    GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[43], other.transform.position,new Quaternion());
                }
                // This branch also lowers shibai by one and refreshes the top UI.
                GameData.gamedata.gamevictory.shibai--;
                GameData.gamedata.ui_top.ui_new();
                GameData.gamedata.ui_top.top_tishi("怪物容纳上限-1", Color.red);
                //传送到A点 若容纳怪物上限-1
                break;
               case "ChuanSongMen_1":
                   gameObject.SetActive(false);
                   transform.position = lubiao.next_lubiao[UnityEngine.Random.Range(0, lubiao.next_lubiao.Length)].position;
                   gameObject.SetActive(true);
                   guaidata.zhanshu_Remove();
                   //传送到A点//无惩罚
                   break;
               // Teleports like ChuanSongMen and also takes one point from keji_now. When keji_now
               // reaches zero or less, shibai is set to 0 and shibai_jiancha is run with nowGuai.
               case "LuBiao_JD":
                   gameObject.SetActive(false);
                   transform.position =lubiao.next_lubiao[UnityEngine.Random.Range(0,lubiao.next_lubiao.Length)].position;
                   gameObject.SetActive(true);
                   guaidata.zhanshu_Remove();
                   lubiao.gamekeji.keji_now -= 1;
                   lubiao.gamekeji.jidi_ui.update_jidiui(lubiao.gamekeji.keji_max,lubiao.gamekeji.keji_now);
                   if (GameData.gamedata.IS_Texiao)
                   {
                       GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[43], other.transform.position, new Quaternion());
                   }
                   lubiao.dh.Play();
                   if (lubiao.gamekeji.keji_now>0)
                   {
                       GameData.gamedata.ui_top.top_tishi("怪物入侵基地,基地血量还剩"+lubiao.gamekeji.keji_now, Color.red);
                   }
                   else
                   {
                       GameData.gamedata.ui_top.top_tishi("基地已经被怪物入侵....任务失败", Color.red);
                       GameData.gamedata.gamevictory.shibai = 0;
                       GameData.gamedata.gamevictory.shibai_jiancha(GameData.gamedata.nowGuai);
                       GameData.gamedata.ui_top.ui_new_nowguai();
                   }
                   break;
               case "SX_ZhuanHuan":
                   if (lubiao.next_lubiao.Length > 0)
                   {
                       go_nextlubiao(lubiao.next_lubiao[UnityEngine.Random.Range(0, lubiao.next_lubiao.Length)].position);
                   }
                   lubiao.dh.Play();
                   // Swaps armor type in pairs, 地 and 火, 水 and 风. Any other type stays as it is,
                   // and the health bar is rebuilt afterwards.
                   switch (guaidata.hujia_leixing) 
                   {
                       case ShuXing.地:
                           guaidata.hujia_leixing = ShuXing.火;
                           break;
                       case ShuXing.水:
                           guaidata.hujia_leixing = ShuXing.风;
                           break;
                       case ShuXing.火:
                           guaidata.hujia_leixing = ShuXing.地;
                           break;
                       case ShuXing.风:
                           guaidata.hujia_leixing = ShuXing.水;
                           break;
                   }
                   guaidata.xuetiao.newxuetiao();
                   break;
               case "LuBiao_YH":
                   // Example: Renkou 10, no 老板 title and 有钱人1 give money_bei 2*1.5 = 3 and money_s
                   // 30. With keji_now 2 the gain is (int)(30*1.2 + 2) = 38.
                   float money_bei=0;
                   if (guaidata.chenghao == "老板")
                   {
                       money_bei = 4;
                   }
                   else
                   {
                       money_bei = 2;
                   }
                   if (guaidata.guai_jineng.get_guai_jineng == Guai_JiNeng_enum.有钱人1)
                   {
                       money_bei *= 1.5f;
                   }
                   else if (guaidata.guai_jineng.get_guai_jineng ==  Guai_JiNeng_enum.有钱人2)
                   {
                       money_bei *= 2f;
                   }
                   int money_s = (int)(guaidata.Renkou*money_bei);
                   guaidata.money +=(int) (money_s * (1 + lubiao.gamekeji.keji_now*0.1f)+lubiao.gamekeji.keji_now);
                   if (lubiao.next_lubiao.Length > 0)
                   {
                       go_nextlubiao(lubiao.next_lubiao[UnityEngine.Random.Range(0,lubiao.next_lubiao.Length)].position);
                   }
                   lubiao.dh.Play();
                   break;
               case "LuBiao_HP":
                   if (lubiao.next_lubiao.Length > 0)
                   {
                       go_nextlubiao(lubiao.next_lubiao[UnityEngine.Random.Range(0,lubiao.next_lubiao.Length)].position);
                   }
                   int hp_bei = 0;
                   if (guaidata.chenghao == "老板")
                   {
                       hp_bei = 15;
                   }
                   else
                   {
                       hp_bei = 30;
                   }
                   // Integer math: Hp_max 250 with hp_bei 30 heals 250*30/100 = 75. The 老板 title
                   // halves the rate to 15 percent.
                   guaidata.ziliao(guaidata.Hp_max*hp_bei/100);
                   lubiao.dh.Play();
                   break;
               case "LuBiao_JIA":
                   if (lubiao.next_lubiao.Length > 0)
                   {
                       go_nextlubiao(lubiao.next_lubiao[UnityEngine.Random.Range(0,lubiao.next_lubiao.Length)].position);
                   }
                   // The rise is a truncated tenth plus one, so 5 becomes 6 and even a value of 0
                   // grows to 1.
                   guaidata.hujia_ += (int)(guaidata.hujia_ * 0.1f)+1;
                   guaidata.mokang_ += (int)(guaidata.mokang_ * 0.1f)+1;
                   // A scale above 8 is reset to 8 on the next hit; otherwise it grows by 10
                   // percent, so x never exceeds 8.8.
                   if (guaidata.tran.localScale.x>8)
                   {
                       guaidata.tran.localScale=new Vector3(8,8,8);
                   }
                   else
                   {
                       guaidata.tran.localScale *= 1.1f;
                   }
                   lubiao.dh.Play();
                   break;
               // The four SX branches route on and then set a fixed armor type each, rebuilding
               // the health bar.
               case "LuBiao_SX1":
                   if (lubiao.next_lubiao.Length > 0)
                   {
                       go_nextlubiao(lubiao.next_lubiao[UnityEngine.Random.Range(0,lubiao.next_lubiao.Length)].position);
                   }
                   guaidata.hujia_leixing = ShuXing.地;
                   guaidata.xuetiao.newxuetiao();
                   break;
               case "LuBiao_SX2":
                   if (lubiao.next_lubiao.Length > 0)
                   {
                       go_nextlubiao(lubiao.next_lubiao[UnityEngine.Random.Range(0,lubiao.next_lubiao.Length)].position);
                   }
                   guaidata.hujia_leixing = ShuXing.火;
                   guaidata.xuetiao.newxuetiao();
                   break;
               case "LuBiao_SX3":
                   if (lubiao.next_lubiao.Length > 0)
                   {
                       go_nextlubiao(lubiao.next_lubiao[UnityEngine.Random.Range(0,lubiao.next_lubiao.Length)].position);
                   }
                   guaidata.hujia_leixing = ShuXing.水;
                   guaidata.xuetiao.newxuetiao();
                   break;
               case "LuBiao_SX4":
                   if (lubiao.next_lubiao.Length > 0)
                   {
                       go_nextlubiao(lubiao.next_lubiao[UnityEngine.Random.Range(0,lubiao.next_lubiao.Length)].position);
                   } 
                   guaidata.hujia_leixing = ShuXing.风;
                   guaidata.xuetiao.newxuetiao();
                   break;
               case "LuBiao_T15":
                   // Cases 1 to 3 never call go_nextlubiao, so the monster keeps its current
                   // target. Case 4 routes on and copies tu15.sx as its armor type. Any other
                   // LuBiao_zy does nothing.
                   switch (lubiao.LuBiao_zy)
                   {
                       case 1:
                           kouqian();
                           // The rise here is 20 percent plus one, and both armor and mokang_ are
                           // capped at 1000000.
                           guaidata.hujia_ += (int)(guaidata.hujia_ * 0.2f)+1;
                           if (guaidata.hujia_>1000000)
                           {
                               guaidata.hujia_=1000000;
                           }
                           guaidata.mokang_ +=(int) (guaidata.mokang_ * 0.2f)+1;
                           if (guaidata.mokang_>1000000)
                           {
                               guaidata.mokang_=1000000;
                           }
                           if (guaidata.tran.localScale.x>8)
                           {
                               guaidata.tran.localScale = new Vector3(8, 8, 8);
                           }
                           else
                           {
                               guaidata.tran.localScale *= 1.2f;
                           }
                           lubiao.dh.Play();
                           break;
                       case 2:
                           kouqian();
                           // Healing applies only below full health, but the money is charged
                           // either way.
                           if (guaidata.Hp_now<guaidata.Hp_max)
                           {
                               int z = 0;
                               if (guaidata.chenghao=="老板")
                               {
                                   z = 15;
                               }
                               else
                               {
                                   z = 30;
                               }
                               guaidata.ziliao(guaidata.Hp_max * z / 100);
                           }
                           lubiao.dh.Play();
                           break;
                       case 3:
                           kouqian();
                           lubiao.dh.Play();
                           break;
                       case 4:
                           if (lubiao.next_lubiao.Length>0)
                           {
                               go_nextlubiao(lubiao.next_lubiao[UnityEngine.Random.Range(0,lubiao.next_lubiao.Length)].position);
                           }
                           guaidata.hujia_leixing = GameData.gamedata.gamechuguai.tu15.sx;
                           guaidata.xuetiao.newxuetiao();
                           break;
                   }
                   break;
               case "LuBiao_JiaSu":
                   if (lubiao.next_lubiao.Length>0)
                   {
                       go_nextlubiao(lubiao.next_lubiao[UnityEngine.Random.Range(0,lubiao.next_lubiao.Length)].position);
                   }
                   // Calls jc_sudu with 0.5 and then LIJI_jiansu, in that order.
                   guaidata.jc_sudu(0.5f);
                   guaidata.LIJI_jiansu();
                   break;
               case "DiyMap_LuBiao":
                   // Acts only when the monster's target cell is this waypoint's own cell, so
                   // crossing other DiyMap waypoints on the way does not redirect it.
                   if (DiyMap_now_go == lubiao.DiyMap_Lubiao)
                   {
                       // On the first zhongdian cell the monster is also teleported to
                       // next_lubiao[0] with the same deactivate, move and reactivate pattern.
                       if (DiyMap_now_go == DiyMap.diymap.zhongdian[0].ZuoBiao)
                       {
                           go_nextlubiao(lubiao.next_lubiao[0].position);
                           gameObject.SetActive(false);
                           transform.position = lubiao.next_lubiao[0].position;
                           gameObject.SetActive(true);
                           
                       }
                       else
                       {
                           go_nextlubiao(lubiao.next_lubiao[0].position);
                       }
                   }
                   break;
           }
       } 
    }
    /// <summary>
    /// Divides x and z by ZhuanKuai_size and adds 0.5 before the int cast. With a size of 2, x =
    /// 5.2 gives 2.6 + 0.5 = 3.1, which becomes cell 3.
    /// </summary>
    Vector2Int Point_ZH_Zuobiao(Vector3 point) 
    {
        return new Vector2Int((int)(point.x / DiyMap.diymap.ZhuanKuai_size+0.5f)
            ,(int)(point.z / DiyMap.diymap.ZhuanKuai_size+0.5f));
    }
    /// <summary>
    /// Takes a third of positive money, at least 1. For example, 7 drops to 5 and 2 drops to 1;
    /// zero or negative money is left unchanged.
    /// </summary>
    void kouqian() 
    {
        if (guaidata.money>0)
        {
            int k = 0;
            k = guaidata.money / 3;
            if (k==0)
            {
                k = 1;
            }
            guaidata.money -= k;
            if (guaidata.money<0)
            {
                guaidata.money = 0;
            }
        }
    }
}
/// <summary>
/// Holds the damage amount SH and its kind SH_LEI together with the tower and the monster. The
/// constructor takes them in the order S, S_L, T, G, which differs from the field order.
/// </summary>
class Guai_SH
{
    public GuaiData guaidata;
    public TaData tadata;
    public int SH_LEI;
    public int SH;
    public Guai_SH(int S,int S_L,TaData T,GuaiData G) 
    {
        SH = S; 
        SH_LEI = S_L;
        guaidata=G;
        tadata = T;
    }
}
