/*
 * Holds the small UI behaviours used around the game. They include a hover tooltip, the settings
 * panel that keeps its toggles in PlayerPrefs, a self-removing timed message, and the combination
 * list with its row builder and jump buttons. The rest are name entry with word masking, a
 * rotating tip banner downloaded at start, and floating world-space text. Most of them read or
 * write the GameData.gamedata or TD_static shared state rather than each other.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RDG;
using UnityEngine.EventSystems;
using System;
/// <summary>
/// 银藏
/// </summary>
public class ui_map_yincangxing : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
{
    public GameObject text;

    /// <summary>
    /// Shows the linked text object while the pointer is over this element and hides it on exit.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        text.SetActive(true);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        text.SetActive(false);
    }
}

/// <summary>
/// 图形界面UI_角色改造类
/// </summary>
//UI_角色改造
public class UI_MapMod : MonoBehaviour {
    /// <summary>
    /// Holds only inspector references and has no behaviour of its own.
    /// </summary>
    public Text Biaoti, Miaoshu;
    public UI_MapMod_Button[] Button;
}
/// <summary>
/// UI_角色改造按钮
/// </summary>
//UI_角色改造按钮
public class UI_MapMod_Button : MonoBehaviour {
    public Text money, shuliang;
    public Image tupian;
}
/// <summary>
/// 图形界面UI_设置类
/// </summary>
//UI_设置界面
public class UI_shezhi: MonoBehaviour {
    //特效运动怪物
    [SerializeField]
    private Image texiao, jingbao, xuetiao, shengyin, jiadian,jiadian_2 , yinle;
    //保存时间
    [SerializeField]
    private Text baocun;
    //画质选项菜单
    [SerializeField]
    private Dropdown huazhi;

    [SerializeField]
    private Slider mingan;

    /// <summary>
    /// Start also serves as the refresh routine: every button handler flips a PlayerPrefs key and
    /// calls it again. A missing key reads as 0, so every option shows red (off) until it is first
    /// set to 1.
    /// </summary>
    private void Start()
    {
        if (PlayerPrefs.GetInt("IS_Texiao") == 1)
        {
            texiao.color = Color.green;
        }
        else
        {
            texiao.color = Color.red;
        }

        if (PlayerPrefs.GetInt("IS_Jingbao") == 1)
        {
            jingbao.color = Color.green;
        }
        else
        {
            jingbao.color = Color.red;
        }

        if (PlayerPrefs.GetInt("IS_Xuetiao") == 1)
        {
            xuetiao.color = Color.green;
        }
        else
        {
            xuetiao.color = Color.red;
        }

        if (PlayerPrefs.GetInt("IS_Shengyin") == 1)
        {
            shengyin.color = Color.green;
        }
        else
        {
            shengyin.color = Color.red;
        }
        if (PlayerPrefs.GetInt("IS_Yinle") == 1)
        {
            yinle.color = Color.green;
        }
        else
        {
            yinle.color = Color.red;
        }

        if (PlayerPrefs.GetInt("IS_Jiadian") == 1)
        {
            jiadian.color = Color.green;
            jiadian_2.color = Color.green;
        }
        else
        {
            jiadian.color = Color.red;
            // When off, the second indicator turns grey rather than red.
            jiadian_2.color = Color.grey;
        }

        // Sensitivity defaults to 1 and is written back when absent. It is always mirrored into
        // GameData.gamedata.mingandu.
        if (PlayerPrefs.HasKey("YIDONG_MINGAN")) {
            mingan.value = PlayerPrefs.GetFloat("YIDONG_MINGAN");
            GameData.gamedata.mingandu = mingan.value;
        }
        else
        {
            PlayerPrefs.SetFloat("YIDONG_MINGAN", 1);
            mingan.value = 1;
            GameData.gamedata.mingandu = mingan.value;
        }

        // The quality setting is applied only if it was saved before. click_huazhi then re-applies
        // the level, which also plays the click sound.
        if (PlayerPrefs.HasKey("HUAZHI"))
        {
            switch (PlayerPrefs.GetInt("HUAZHI"))
            {
                case 0:
                    huazhi.value = 0;
                    break;
                case 1:
                    huazhi.value = 1;
                    break;
                case 2:
                    huazhi.value = 2;
                    break;
            }
            click_huazhi();
        }
        //更新存档时间
        if (PlayerPrefs.HasKey(TD_static.gameid + "zhandou_save"))
        {
            baocun.text = GameData.gamedata.Load().name;
        }
        else baocun.text = "暂无存档";
        // new_shezhi runs last, after all preferences above are read.
        GameData.gamedata.new_shezhi();
    }
    /// <summary>
    /// 按钮设置
    /// </summary>
    public void button_shezhi()
    {
        GameData.gamedata.gamesource.playsource(8, 1, 1);
        // Opening the panel pauses the game through UI_BIANSU and re-reads all settings, while
        // closing it only hides the panel.
        if (this.gameObject.activeInHierarchy)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(true);
            UI_BIANSU.ui_biansu.zanting();
            Start();
        }
    }
    /// <summary>
    /// 按钮特效
    /// </summary>
    public void button_texiao()
    {
        GameData.gamedata.gamesource.playsource(8, 1, 1);
        // Flips between 0 and 1, and a first click on an unset key stores 1. The same pattern is
        // used by the other toggle buttons.
        if (PlayerPrefs.GetInt("IS_Texiao") == 1)
        {
            PlayerPrefs.SetInt("IS_Texiao", 0);
        }
        else
        {
            PlayerPrefs.SetInt("IS_Texiao", 1);
        }
        Start();
    }
    /// <summary>
    /// 按钮警报
    /// </summary>
    public void button_jingbao()
    {
        GameData.gamedata.gamesource.playsource(8, 1, 1);
        if (PlayerPrefs.GetInt("IS_Jingbao") == 1)
        {
            PlayerPrefs.SetInt("IS_Jingbao", 0);
        }
        else
        {
            PlayerPrefs.SetInt("IS_Jingbao", 1);
        }
        Start();
    }
    /// <summary>
    /// 按钮血条
    /// </summary>
    public void button_xuetiao()
    {
        GameData.gamedata.gamesource.playsource(8, 1, 1);
        if (PlayerPrefs.GetInt("IS_Xuetiao") == 1)
        {
            PlayerPrefs.SetInt("IS_Xuetiao", 0);
        }
        else
        {
            PlayerPrefs.SetInt("IS_Xuetiao", 1);
        }
        Start();
    }
    /// <summary>
    /// 按钮声音
    /// </summary>
    public void button_shengyin()
    {
        GameData.gamedata.gamesource.playsource(8, 1, 1);
        if (PlayerPrefs.GetInt("IS_Shengyin") == 1)
        {
            PlayerPrefs.SetInt("IS_Shengyin", 0);
        }
        else
        {
            PlayerPrefs.SetInt("IS_Shengyin", 1);
        }
        Start();
    }

    /// <summary>
    /// 音乐
    /// </summary>
    public void button_yinle()
    {
        GameData.gamedata.gamesource.playsource(8, 1, 1);
        if (PlayerPrefs.GetInt("IS_Yinle") == 1)
        {
            PlayerPrefs.SetInt("IS_Yinle", 0);
        }
        else
        {
            PlayerPrefs.SetInt("IS_Yinle", 1);
        }
        Start();
    }
    /// <summary>
    /// 加点模式
    /// </summary>
    public void button_jiadian()
    {
        GameData.gamedata.gamesource.playsource(8, 1, 1);
        if (PlayerPrefs.GetInt("IS_Jiadian") == 1)
        {
            PlayerPrefs.SetInt("IS_Jiadian", 0);
        }
        else
        {
            PlayerPrefs.SetInt("IS_Jiadian", 1);
        }
        Start();
    }

    /// <summary>
    /// 按钮保存
    /// </summary>
    public void button_save()
    {
        GameData.gamedata.gamesource.playsource(8, 1, 1);
        // Only raises the now_save flag. Start is re-run one second later so the label shows
        // whatever save exists by then.
        GameData.gamedata.now_save = true;
        Invoke("Start", 1);
    }
    /// <summary>
    /// 按钮返回平台
    /// </summary>
    public void button_return()
    {
        GameData.gamedata.gamesource.playsource(8, 1, 1);
        // Time.timeScale is global and persists across scene loads, so it is reset to 1 before
        // scene index 1 loads asynchronously.
        Time.timeScale = 1;
        StartCoroutine(loading());
    }
    /// <summary>
    /// 选中画质菜单
    /// </summary>
    public void click_huazhi()
    {
        GameData.gamedata.gamesource.playsource(8, 1, 1);
        // Dropdown index 0, 1 and 2 map to quality levels 5, 3 and 0, and the index is stored.
        // Every case targets 60 fps, and any other index changes nothing.
        switch (huazhi.value)
        {
            case 0:
                QualitySettings.SetQualityLevel(5);
                PlayerPrefs.SetInt("HUAZHI", 0);
                Application.targetFrameRate = 60;
                break;
            case 1:
                QualitySettings.SetQualityLevel(3);
                PlayerPrefs.SetInt("HUAZHI", 1);
                Application.targetFrameRate = 60;
                break;
            case 2:
                QualitySettings.SetQualityLevel(0);
                PlayerPrefs.SetInt("HUAZHI", 2);
                Application.targetFrameRate = 60;
                break;
        }
    }
    /// <summary>
    /// Slider callback that saves the sensitivity and copies it into GameData.
    /// </summary>
    public void mingandu()
    {
        PlayerPrefs.SetFloat("YIDONG_MINGAN", mingan.value);
        GameData.gamedata.mingandu = mingan.value;
    }
    //加载场景
    IEnumerator loading()
    {
        yield return UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(1);
    }
}
/// <summary>
/// UI_提示倒计时
/// </summary>
public class UI_tishi : MonoBehaviour {
    [SerializeField]
    private float cd;

    private float die_time;

    private void OnEnable()
    {
        // Time.time is scaled, so the lifetime is multiplied by timeScale. For example, cd 2 at
        // speed 2 sets the end 4 game-seconds ahead, which is still about 2 real seconds.
        die_time = cd * Time.timeScale + Time.time;
    }

    private void Update()
    {
        if (die_time < Time.time) {
            // Removal goes through GameData's shan_GameObject rather than Destroy.
            GameData.gamedata.shan_GameObject(this.gameObject);
        }
    }
}
/// <summary>
/// UI_组合
/// </summary>
public class UI_Z_zuheZS : MonoBehaviour
{
    public UI_zuhejieshao ui;
    public zuhe zuhe;

    public List<Image> ta;
    public List<Image> jineng;

    public RectTransform rect;

    public Image ys;

    public Text zuhe_text,name_text;

    /// <summary>
    /// NEW must run before the row is added to ui.list_jieshao, because the current count serves as
    /// this row's index. The index sets the alternating shade and a downward offset of 105 per row,
    /// so the third row (count 2) is light grey and moves down by 210. ta needs at least tj.Length
    /// images, and jineng needs five.
    /// </summary>
    public void NEW(zuhe z,UI_zuhejieshao u)
    {
        this.ui = u;
        this.zuhe = z;
        if (ui.list_jieshao.Count % 2 == 0)
        {
            ys.color = new Color(0.9f, 0.9f, 0.9f, 1);
        }
        else
        {
            ys.color = Color.white;
        }
        //组合数量
        zuhe_text.text = this.zuhe.tj.Length + "组合";
        name_text.text = this.zuhe.zuhe_name;
        //组合图标
        for (int i = 0; i < this.zuhe.tj.Length; i++)
        {
            // Each element of tj is cast to int and used as an index into the parent's tu sprite
            // array.
            ta[i].sprite = ui.tu[(int)this.zuhe.tj[i]];
            ta[i].gameObject.SetActive(true);
        }
        //组合技能
        if (this.zuhe.jl_1.Length > 0)
        {
            // Only the first skill of each jl array supplies an icon, and slots for empty arrays
            // stay hidden.
            this.jineng[0].sprite = this.zuhe.jl_1[0].get_jineng_tubiao();
            this.jineng[0].gameObject.SetActive(true);
        }
        if (this.zuhe.jl_2.Length > 0)
        {
            this.jineng[1].sprite = this.zuhe.jl_2[0].get_jineng_tubiao();
            this.jineng[1].gameObject.SetActive(true);
        }
        if (this.zuhe.jl_3.Length > 0)
        {
            this.jineng[2].sprite = this.zuhe.jl_3[0].get_jineng_tubiao();
            this.jineng[2].gameObject.SetActive(true);
        }
        if (this.zuhe.jl_4.Length > 0)
        {
            this.jineng[3].sprite = this.zuhe.jl_4[0].get_jineng_tubiao();
            this.jineng[3].gameObject.SetActive(true);
        }
        if (this.zuhe.jl_5.Length > 0)
        {
            this.jineng[4].sprite = this.zuhe.jl_5[0].get_jineng_tubiao();
            this.jineng[4].gameObject.SetActive(true);
        }
        rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, rect.anchoredPosition.y - 105 * ui.list_jieshao.Count);
    }
}
/// <summary>
/// UI_组合介绍
/// </summary>
public class UI_zuhejieshao : MonoBehaviour
{
    public GameObject gdata;
    private void Awake()
    {
        // If no GameData singleton exists yet, one is taken from the child named "Game" under
        // gdata, so this screen can run on its own.
        if (GameData.gamedata==null)
        {
            GameData.gamedata = gdata.transform.Find("Game").GetComponent<GameData>();
        }
    }
    public GameObject ui_jieshao;
    public Game_zuhe zuhe;

    public Sprite[] tu;

    public RectTransform uitudi;

    public List<UI_Z_zuheZS> list_jieshao;

    void Start()
    {
        SC_ui();
        // Content height is 70 plus 105 per row, e.g. 10 rows give 1120.
        uitudi.sizeDelta = new Vector2(uitudi.sizeDelta.x, 70 + (list_jieshao.Count * 105));
    }
    /// <summary>
    /// 生成UI
    /// </summary>
    private void SC_ui()
    {
        // Rows come either from the Game_zuhe lists, in size order 1, 2, 4, 6, or from
        // TD_static.Zuhexml in its own order.
        if (!TD_static.Is_Zuhexml_data)
        {
            //生成单组合
            for (int i = 0; i < zuhe.zuhe_1.Count; i++)
            {
                UI_Z_zuheZS u1 = sc_zuhetiao(zuhe.zuhe_1[i]);
                zh1++;
            }
            //生成双组合
            for (int i = 0; i < zuhe.zuhe_2.Count; i++)
            {
                UI_Z_zuheZS u1 = sc_zuhetiao(zuhe.zuhe_2[i]);
                zh2++;
            }
            //生成4组合
            for (int i = 0; i < zuhe.zuhe_4.Count; i++)
            {
                UI_Z_zuheZS u1 = sc_zuhetiao(zuhe.zuhe_4[i]);
                zh4++;
            }
            //生成6组合
            for (int i = 0; i < zuhe.zuhe_6.Count; i++)
            {
                UI_Z_zuheZS u1 = sc_zuhetiao(zuhe.zuhe_6[i]);
                zh6++;
            }
        }
        else
        {
            for (int i = 0; i < TD_static.Zuhexml.Count; i++)
            {
                UI_Z_zuheZS u1 = sc_zuhetiao(TD_static.Zuhexml[i]);
                // Lengths other than 1, 2, 4 and 6 are listed but not counted.
                switch (TD_static.Zuhexml[i].tj.Length)
                {
                    case 1:
                        zh1++;
                        break;
                    case 2:
                        zh2++;
                        break;
                    case 4:
                        zh4++;
                        break;
                    case 6:
                        zh6++;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Per-size row counts, filled once by SC_ui and used by button_xuanze to compute scroll
    /// offsets.
    /// </summary>
    int zh1, zh2, zh4, zh6;
    private UI_Z_zuheZS sc_zuhetiao(zuhe zh)
    {
        // The row is created under the scroll content, set up, and only then added to the list.
        UI_Z_zuheZS a = Instantiate(ui_jieshao, uitudi).GetComponent<UI_Z_zuheZS>();
        a.NEW(zh, this);
        list_jieshao.Add(a);

        return a;
    }
    /// <summary>
    /// 选中UI
    /// </summary>
    public void button_xuanze(int x)
    {
        // Scrolls the content so a group starts at the top. x 0 is the start, and 1, 2 and 3 skip
        // past the singles, the pairs and the fours. For example, with 4 singles, x 1 moves to
        // 4*105 = 420. Other values do nothing.
        int y = 0;

        if (x == 0)
        {
            y = 0;
            uitudi.anchoredPosition = new Vector2(0, y);
        }
        else if (x == 1)
        {
            y = zh1;
            uitudi.anchoredPosition = new Vector2(0, y * 105);
        }
        else if (x == 2)
        {
            y = zh1 + zh2;
            uitudi.anchoredPosition = new Vector2(0, y * 105);
        }
        else if (x == 3)
        {
            y = zh1 + zh2 + zh4;
            uitudi.anchoredPosition = new Vector2(0, y * 105);
        }
    }

}

/// <summary>
/// 图形化界面USER录入
/// </summary>
public class user_luru : MonoBehaviour
{
    [SerializeField]
    private InputField name_text;

    private string[] SentiWords;

    public void click_luru_user()
    {
        // The name must be 1 to 7 characters long.
        if (name_text.text.Length > 7 || name_text.text.Length <= 0)
        {
            GameStart.gamestart.tishi.win_text("提示", "称号长度(7)并不能为空！");
            return;
        }
        //获取本地存档
        TD_static.Load_GAMESAVEDATA();
        TD_static.static_GAMEDATASAVE.user_name = name_text.text;
        TD_static.static_GAMEDATASAVE.is_name = true;
        TD_static.Save_GAMEDATASAVE();
        // The leaderboard coroutine runs on GameStart, so deactivating this panel right after does
        // not stop it. When pxb exists but IS_JILU is false, the panel stays as it is.
        if (TD_static.pxb != null)
        {
            if (TD_static.pxb.IS_JILU)
            {
                if (!TD_static.static_GAMEDATASAVE.is_name)
                {//需要录入名字
                    this.gameObject.SetActive(true);
                }
                else
                {//开始录入排行版
                    GameStart.gamestart.StartCoroutine(GameStart.gamestart.jl_pxb());
                    this.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            this.gameObject.SetActive(false);
        }
        GameStart.gamestart.tishi.win_text("录入成功", TD_static.static_GAMEDATASAVE.user_name);
    }
    /// <summary>
    /// LoadWWW启动协同程序进行，将数组加载进去
    /// </summary>
    /// <returns></returns>
    IEnumerator LoadWWW()
    {
        WWW www;
        if (Application.platform == RuntimePlatform.Android)
        {
            www = new WWW(Application.streamingAssetsPath + "/MG_ziku.txt");
            print(Application.streamingAssetsPath);
        }
        else
        {
            www = new WWW("file://" + Application.streamingAssetsPath + "/MG_ziku.txt");
        }
        yield return www;
        if (!www.Equals(string.Empty) && !www.Equals(null))
        {
            // The word list is separated by the "、" character.
            SentiWords = www.text.Split(new char[] { '、' });
        }
        yield break;
    }
    /// <summary>
    /// 协动启动www
    /// </summary>
    void Start()
    {   //启动www协同方法
        // The coroutine is started by name. The listener masks words on every edit of the input
        // field.
        StartCoroutine("LoadWWW");
        //添加监听事件当输入改变的时候触发
        name_text.onValueChanged.AddListener(OnValueChanged);
    }
    /// <summary>
    /// 字符替换,当SentiWords数组改变的时候执行字符替换
    /// </summary>
    public void OnValueChanged(string t)
    {
        // Masking is skipped until the word list has loaded.
        if (SentiWords == null)
        {   //判断SentiWords是否为空为空则不进行执行替换
            return;
        }
        //循环数组 SentiWords当前的数组填充
        foreach (string word in SentiWords)
        {   //当输入框中的字放到数组中进行便利
            // Empty entries are skipped. Each match is replaced with the same number of asterisks,
            // so a two-character word becomes "**".
            if (t.Contains(word) && !word.Equals(string.Empty))
            {   //进行遍历查询
                Debug.Log("包含敏感词汇:" + word + ",需要进行替换");
                //输入框中的文字
                string tmp = name_text.text;
                //敏感词的字数
                int count = word.ToCharArray().Length;
                //将其转换位字符
                string tmp1 = string.Empty;
                for (int i = 0; i < count; i++)
                {
                    tmp1 += "*";
                }
                //输出对应的替换项
                Debug.Log(tmp.Replace(word, tmp1));
                //获取输入框中的值，进行替换
                tmp = tmp.Replace(word, tmp1);
                //将其替换到输入框中
                name_text.text = tmp;
            }
        }
    }
}

/// <summary>
/// 用户名字UI
/// </summary>
public class user_name_text : MonoBehaviour
{
    [SerializeField]
    private Text t;


    /// <summary>
    /// The name is copied every frame, so it updates as soon as the saved name changes.
    /// </summary>
    void Update()
    {
        t.text =TD_static.static_GAMEDATASAVE.user_name;
    }
}
/// <summary>
/// 小提示
/// </summary>
public class XiaoTiShi : MonoBehaviour
{
    public Text tishi_text;

    private string[] tishi;


    public float XH_TIME;

    private float t;

    private int jd;

    void Start()
    {
        StartCoroutine(dow_tishi());
    }

    void Update()
    {
        // t counts down, and once below zero the next tip is shown and t resets to XH_TIME. Tips
        // cycle from the start, even indexes in cyan and odd ones in white. Nothing shows until
        // the download has filled tishi.
        if (t < 0)
        {
            if (tishi == null) return;
            if (jd >= tishi.Length)
            {
                jd = 0;
            }
            tishi_text.text = tishi[jd];
            if (jd % 2 == 0)
            {
                tishi_text.color = Color.cyan;
            }
            else
            {
                tishi_text.color = Color.white;
            }
            jd++;
            t = XH_TIME;
        }
        else
        {
            t -= Time.deltaTime;
        }
    }

    IEnumerator dow_tishi()
    {
        string w ="http://tips.example/KHD/tishi/";

        WWW tishi_www = new WWW(w + "data.html");

        yield return tishi_www;

        // On a download error the whole banner is deactivated and stays hidden.
        if (tishi_www.error == null)
        {
            data_cj(tishi_www.text);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    void data_cj(string t)
    {
        // Tips are separated by '|'.
        tishi = t.Split(new char[] {'|'});
    }
}

public class up_3dtext : MonoBehaviour {
    [SerializeField]
    private TextMesh Text;

    /// <summary>
    /// Sets the colour and text of the 3D text mesh.
    /// </summary>
    public void NEW(string nr, Color ys)
    {
        Text.color = ys;
        Text.text = nr;
    }
}

public class upleve_texiao : MonoBehaviour {
    public Transform text3d;
    public float speed;
    void Update()
    {
        // Translate uses local space, so the text rises along its own up axis, which OnEnable
        // aligns with the camera's.
        text3d.Translate(Vector3.up * Time.deltaTime * speed);
    }
    private void OnEnable()
    {
        // Copying the camera rotation makes the text face the view, and it starts from this
        // object's position.
        text3d.rotation = GameData.gamedata.camera_1.transform.rotation;
        text3d.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
    }
}
/// <summary>
/// UI哪咤
/// </summary>
public class Ui_ZhongJi : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public GameObject UI_obj;
    public Text UI;
    public void OnPointerDown(PointerEventData eventData)
    {
        // Lines are built with a literal backslash-n and converted to real newlines afterwards. A
        // section appears only when its list has entries, and fractions show as percentages, e.g.
        // 0.2 gives "+20%". The panel stays visible only while the pointer is held down.
        string str = "所有塔加成\\n";
        if (GameData.gamedata.Gs_xstc.Count > 0)
        {
            str += "\\n迅速填充:换弹速度+" + GameData.gamedata.xstc_jc * 100 + "%";
        }
        if (GameData.gamedata.Gs_dyck.Count > 0)
        {
            str += "\\n弹药仓库:最大弹仓+" + GameData.gamedata.dyck_jc * 100 + "% (最少+1)";
        }
        if (GameData.gamedata.Gs_cyjx.Count > 0)
        {
            str += "\\n超越极限:最大等级" + GameData.gamedata.cyjx_jc + " (最少+1)";
        }
        UI.text = str;
        UI.text = UI.text.Replace("\\n","\n");
        UI_obj.gameObject.SetActive(true);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        UI_obj.gameObject.SetActive(false);
    }
}
