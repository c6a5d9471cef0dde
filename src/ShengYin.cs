/*
 * NEW plays one clip from GameData's clip list at the given volume and stores a lifetime.
 * FixedUpdate then adds Time.deltaTime until the total passes that lifetime, resets it, and hands
 * this object to CHI.Get_CHI.Destroy_ShengYin.
 */
using UnityEngine;

public class ShengYin : MonoBehaviour {
    //音效数据
    public AudioSource source;
    float del_time;//删减时间
    float now_time;//当前已用时间
    public float CHI_TIME;//存在
    public int shengyin_leixing;
    void FixedUpdate()
    {
        if(now_time > del_time)
        {
            now_time = 0;
            del();
        }
        else
        {
            now_time += Time.deltaTime;
        }
    }

    void del()
    {
        CHI.Get_CHI.Destroy_ShengYin(this);
    }
    /// <summary>
    /// 新建
    /// </summary>
    /// <param name="yin"></param>
    /// <param name="yinliang"></param>
    public void NEW(int yin,float yinliang,float deltime)
    {
        source.PlayOneShot(GameData.gamedata.gamesource.audioclip[yin], yinliang);
        this.del_time = deltime;
    }
}
