/*
 * Homing projectile. zd must be called after spawning, because Update steers toward guaidata from
 * the first frame. It re-aims every 10th frame and moves with MoveTowards. Once the target is
 * inactive it drops the target, levels its pitch and flies straight on. OnEnable and OnDisable
 * reset the lifetime, stop flag and counters so an instance can be re-enabled, and every removal
 * goes through shan to CHI.
 */
using UnityEngine;

public class ZIDAN : MonoBehaviour {
    public int zidan_leixing;
    public float CHI_TIME;
    Transform tran;
    public GameObject zidan_mx;
    [System.NonSerialized]
    public Collider[] coll;
    public GuaiData guaidata;
    public TaData tadata;
    public float seep;
    /// <summary>
    /// Speed scales with UI_BIANSU.SU: seep 20 at SU 2 moves 40 units per second.
    /// </summary>
    float zidan_seep { get { return seep * UI_BIANSU.SU; } }
    public float maxTime;
    float die_time;
    public zidan_xiaoguo xiaoguo;
    public int gongjicishu;
    public bool stop;

    

    // Use this for initialization
    void Awake () {
        tran = transform;
    }
    public void zd(GuaiData g, TaData t, zidan_xiaoguo x)
    {
        guaidata = g;
        tadata = t;
        xiaoguo = x;
        look_guai();
    }
    public void look_guai()
    {
        tran.LookAt(guaidata.tran);
    }
    void zidan_go()
    {
        // After stop is set, the && short-circuits, so the nulled guaidata is never read again.
        if(!stop && guaidata.gameObject.activeInHierarchy)
        {
            if (Time.frameCount % 10 == 0)
            {
                look_guai();
            }
            tran.position = Vector3.MoveTowards(tran.position,
                guaidata.tran.position,zidan_seep*Time.deltaTime);
        }
        else
        {
            guaidata = null;
            stop = true;
            // Zeroes the x euler angle so the straight flight stays level instead of keeping its
            // last dive or climb.
            tran.rotation = Quaternion.Euler(0, tran.rotation.eulerAngles.y, tran.rotation.eulerAngles.z);
            tran.Translate(Vector3.forward*zidan_seep*Time.deltaTime);

        }

    }

    // Update is called once per frame
    void Update () {
        zidan_go();
    }
    void FixedUpdate()
    {
        // Removes the projectile once its lifetime runs out or its tadata no longer exists.
        if(die_time<0||!tadata)
        {
            shan();
        }
        else
        {
            die_time -= Time.deltaTime* UI_BIANSU.SU;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        int layer = other.gameObject.layer;
        switch (layer)
        {
            // Layer 9 applies the effect to the GuaiData of the hit object but does not remove the
            // projectile.
            case 9:
                GameData.gamedata.JINENG.xiaoguo(xiaoguo, tadata,
                    CHI.Get_CHI.GetChi_Guaidata(other.gameObject), this);
                break;
            case 11:
                // With wushihuduen set, the projectile passes through layer 11 untouched.
                if(!tadata.wushihuduen)
                {
                    other.GetComponent<Fangyuzhao>().jizhong(1+tadata.texiao_poduen);
                    shan();
                    GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[31], tran.position, tran.rotation);
                }
                break;
            case 12:
                shan();
                break;
        }
    }
    public void shan()
    {
        CHI.Get_CHI.Destroy_ZIDAN(this);
    }
    private void OnEnable()
    {
        stop = false;
        die_time = maxTime;
        // Hides the model mesh when IS_camera_y_230 or FPS.fps_open() is true, and shows it
        // otherwise.
        if (GameData.gamedata.gamectrl.IS_camera_y_230 || FPS.fps_open())
        {
            zidan_mx.gameObject.SetActive(false);
        }
        else
        {
            zidan_mx.gameObject.SetActive(true);
        }
    }
    private void OnDisable()
    {
        gongjicishu = 0;
        coll = null;
    }
}
