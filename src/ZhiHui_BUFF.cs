/*
 * Applies a timed tower buff. Start reads TaData, sets jiacheng and dle from the subclass's level,
 * calls fang and attaches an effect to the turret. Update counts dle down, scaled by UI_BIANSU.SU
 * and paused while Game_stop is set, then removes the effect and this component.
 */
using UnityEngine;

/// <summary>
/// 指挥建筑给塔的增益 (激励, 鼓舞, 成长, 范围探测): 跟头脑(Tounao)一样, 炮台上放特效, 时间到了自己移除
/// </summary>
public abstract class ZhiHui_BUFF : MonoBehaviour {
    public float dle;
    public float jiacheng;
    TaData tadata;
    GameObject texiao;
    //科技等级
    protected abstract int dengji { get; }
    //每级加成
    protected virtual float meiji { get { return 0.1f; } }
    //放到塔上
    protected abstract void fang(TaData ta);

    void Start () {
        tadata = GetComponent<TaData>();
        // Level 3 with the default step gives 1.3 and 39 seconds.
        jiacheng = 1 + dengji * meiji;
        dle = 30 + dengji * 3;
        fang(tadata);
        Vector3 pos = tadata.paotai.position;
        pos.y += 9;
        texiao = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[18], pos, tadata.paotai.rotation);
        texiao.transform.parent = tadata.paotai;
        texiao.GetComponent<texiao>().NEW(gameObject,true);
        GameData.gamedata.gamesource.playsource(12, 1f, 3f);
    }

    void Update () {
        if (!GameData.gamedata.Game_stop)
        {
            dle -= Time.deltaTime * UI_BIANSU.SU;
        }
        if(0>dle)
        {
            texiao.GetComponent<texiao>().Del();
            Destroy(this);
        }
    }
}
