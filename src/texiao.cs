/*
 * Drives an effect object that copies a target's position and rotation each frame and removes
 * itself either when its timer runs out or, with a zero Destroy_time, when the target is gone or
 * inactive.
 */
using UnityEngine;

public class texiao : MonoBehaviour {
    Transform tran;
    Transform genmubiao_tran;
    public yunshi yunshi;
    public Animator donghua;
    void Awake()
    {
        tran = transform;
    }
    public float Destroy_time;

    float die_time;
    [SerializeField]
    GameObject genmubiao;
    bool isbugenzhong;
    void Update()
    {
        if (genmubiao != null)
        {
            if (!isbugenzhong)
            {
                tran.position = genmubiao_tran.position;
                tran.rotation = genmubiao_tran.rotation;
            }
        }
    }
    void FixedUpdate()
    {
        // Example: Destroy_time 2 set up at time 10 gives die_time 12, and Del runs at the first
        // physics step after that.
        if (Destroy_time != 0)
        {
            if (die_time < Time.time)
            {
                Del();
            }
        }
        else
        {
            if (genmubiao == null || !genmubiao.activeInHierarchy)
            {
                Del();
            }
        }
    }
    public void NEW(GameObject genmubiao_,bool bu_gz)
    {
        genmubiao = genmubiao_;
        if (genmubiao != null)
        {
            genmubiao_tran = genmubiao.transform;
        }
        die_time = Time.time+Destroy_time;
        isbugenzhong = bu_gz;
    }
    public void NEW(GameObject genmubiao_)
    {

        genmubiao = genmubiao_;

        if (genmubiao != null)
        {
            genmubiao_tran = genmubiao.transform;
        }
        die_time = Time.time + Destroy_time;
    }
    /// <summary>
    /// Re-arms the timer from the stored target whenever the object is re-enabled; the one-argument
    /// NEW leaves isbugenzhong unchanged.
    /// </summary>
    private void OnEnable()
    {
        NEW(genmubiao);
        if (donghua)
        {
            donghua.speed = UI_BIANSU.SU;
        }
    }
    public void Del()
    {
        // Clearing the target stops Update from following it.
        genmubiao = null;
        GameData.gamedata.shan_GameObject(gameObject);
        tran.parent = GameData.gamedata.dxc_lujing;
    }
}
