/*
 * CHI is a per-scene pool and registry. It keeps monsters by object name, towers by string key,
 * and road markers cached by GameObject. Generic objects go back into the shared
 * GameData.gamedata.CHI_GameObject list, and chi_yuan records which prefab each one came from.
 * Bullets and sounds are kept in per-type stacks. Only objects created through chu_GameObject
 * carry a chi_yuan entry, so only they can be reused by it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 池：物体缓存(特效 子弹 声音)和场上怪物 塔 路标的登记,每个战斗场景一个
/// </summary>
public class CHI : MonoBehaviour {
    static CHI chi;
    /// <summary>
    /// Lazily creates a GameObject named "CHI" when no instance is held. AddComponent runs Awake at
    /// once, and Awake assigns the same instance.
    /// </summary>
    public static CHI Get_CHI
    {
        get
        {
            if (chi == null)
            {
                chi = new GameObject("CHI").AddComponent<CHI>();
            }
            return chi;
        }
    }
    void Awake()
    {
        // A CHI placed in the scene replaces whatever instance the static field held before, so
        // each battle scene uses its own pool.
        chi = this;
    }

    //场上怪物(键:物体名)
    public Dictionary<string, GuaiData> CHI_MapGuaidata = new Dictionary<string, GuaiData>();
    //场上的塔
    public Dictionary<string, TaData> CHI_Tadata = new Dictionary<string, TaData>();
    //路标
    Dictionary<GameObject, LuBiao> chi_lubiao = new Dictionary<GameObject, LuBiao>();
    //物体 -> 预制体
    Dictionary<GameObject, GameObject> chi_yuan = new Dictionary<GameObject, GameObject>();
    //子弹(按子弹类型)
    Dictionary<int, List<ZIDAN>> chi_zidan = new Dictionary<int, List<ZIDAN>>();
    //声音(按声音类型)
    Dictionary<int, List<ShengYin>> chi_shengyin = new Dictionary<int, List<ShengYin>>();
    /// <summary>
    /// Counter for monster names. Pre-increment gives "Guai1", "Guai2" and so on, keeping names
    /// unique as CHI_MapGuaidata keys within this instance.
    /// </summary>
    int guai_id;

    //-------
    //chu物体  缓存里有同一预制体的物体就拿出来,否则新建
    public GameObject chu_GameObject(GameObject chu, Vector3 p1, Quaternion r1)
    {
        List<OBJ_TIME> huancun = GameData.gamedata.CHI_GameObject;
        for (int i = 0; i < huancun.Count; i++)
        {
            GameObject obj = huancun[i].obj;
            // Cached objects destroyed elsewhere compare equal to null. They are dropped here, and
            // i-- keeps the loop on the element that shifted into this slot.
            if (obj == null)
            {
                huancun.RemoveAt(i);
                i--;
                continue;
            }
            GameObject yuan;
            // Only an object whose recorded prefab is exactly the requested one matches. Cached
            // objects without a chi_yuan entry are skipped.
            if (chi_yuan.TryGetValue(obj, out yuan) && yuan == chu)
            {
                // Removing the object from the cache before activating it means it cannot be
                // handed out twice.
                huancun.RemoveAt(i);
                obj.transform.position = p1;
                obj.transform.rotation = r1;
                obj.SetActive(true);
                return obj;
            }
        }
        GameObject xin = Instantiate(chu, p1, r1);
        // Recording the prefab lets shan_GameObject accept this object back and lets
        // chu_GameObject match it later.
        chi_yuan[xin] = chu;
        return xin;
    }
    //-------
    //删物体  隐藏并放回缓存
    public void shan_GameObject(GameObject shan)
    {
        shan.SetActive(false);
        // Objects not created by chu_GameObject are only deactivated, never cached.
        if (chi_yuan.ContainsKey(shan))
        {
            GameData.gamedata.CHI_GameObject.Add(new OBJ_TIME(shan));
        }
    }

    //怪物_____________________________
    public GuaiData Instantiate_GuaiData(int moxing, GameObject guai, Vector3 p1, Quaternion r1)
    {
        GameObject obj = Instantiate(guai, p1, r1);
        guai_id++;
        obj.name = "Guai" + guai_id;
        // The prefab must carry a GuaiData. moxing is the index of the prefab that GameChuguai
        // chose from gamedata.Guai.
        GuaiData gd = obj.GetComponent<GuaiData>();
        gd.moxing = moxing;
        return gd;
    }
    public void ADD_Guaidata(GuaiData gd)
    {
        // The indexer overwrites an existing entry with the same name rather than throwing.
        CHI_MapGuaidata[gd.gameObject.name] = gd;
    }
    /// <summary>
    /// 不是场上怪物时返回 null
    /// </summary>
    public GuaiData GetChi_Guaidata(GameObject obj)
    {
        GuaiData gd;
        // When the name is unknown, TryGetValue leaves gd as null, which is then returned.
        CHI_MapGuaidata.TryGetValue(obj.name, out gd);
        return gd;
    }

    //路标_____________________________
    public LuBiao GetChi_LuBiao(GameObject obj)
    {
        LuBiao lb;
        // The GetComponent result is cached on first lookup. A missing LuBiao is cached as null
        // too.
        if (!chi_lubiao.TryGetValue(obj, out lb))
        {
            lb = obj.GetComponent<LuBiao>();
            chi_lubiao[obj] = lb;
        }
        return lb;
    }

    //子弹_____________________________
    public ZIDAN Instantiate_ZIDAN(GameObject zidan, Vector3 p1, Quaternion r1)
    {
        ZIDAN zd;
        List<ZIDAN> huancun;
        // Pools are keyed by zidan_leixing, not by prefab, so different prefabs with the same type
        // value share one pool.
        int leixing = zidan.GetComponent<ZIDAN>().zidan_leixing;
        if (chi_zidan.TryGetValue(leixing, out huancun) && huancun.Count > 0)
        {
            // Taking from the end makes removal O(1). The most recently returned bullet is reused
            // first.
            zd = huancun[huancun.Count - 1];
            huancun.RemoveAt(huancun.Count - 1);
            zd.transform.position = p1;
            zd.transform.rotation = r1;
        }
        else
        {
            // A fresh bullet joins a pool only once Destroy_ZIDAN hands it back.
            zd = Instantiate(zidan, p1, r1).GetComponent<ZIDAN>();
        }
        zd.gameObject.SetActive(true);
        return zd;
    }
    public void Destroy_ZIDAN(ZIDAN zd)
    {
        //同一帧里已回池
        if (!zd.gameObject.activeSelf)
        {
            // An inactive bullet has already been pooled. Returning it again would put the same
            // bullet in the list twice.
            return;
        }
        zd.CHI_TIME = Time.time;
        zd.gameObject.SetActive(false);
        if (!chi_zidan.ContainsKey(zd.zidan_leixing))
        {
            chi_zidan[zd.zidan_leixing] = new List<ZIDAN>();
        }
        chi_zidan[zd.zidan_leixing].Add(zd);
    }

    //声音_____________________________
    public ShengYin Instantiate_ShengYin(int yin, GameObject shengyin)
    {
        ShengYin sy;
        List<ShengYin> huancun;
        if (chi_shengyin.TryGetValue(yin, out huancun) && huancun.Count > 0)
        {
            sy = huancun[huancun.Count - 1];
            huancun.RemoveAt(huancun.Count - 1);
        }
        else
        {
            // Only new instances need their type set. Pooled ones already carry it, since
            // Destroy_ShengYin files them under shengyin_leixing.
            sy = Instantiate(shengyin).GetComponent<ShengYin>();
            sy.shengyin_leixing = yin;
        }
        sy.gameObject.SetActive(true);
        return sy;
    }
    public void Destroy_ShengYin(ShengYin sy)
    {
        sy.CHI_TIME = Time.time;
        sy.gameObject.SetActive(false);
        if (!chi_shengyin.ContainsKey(sy.shengyin_leixing))
        {
            chi_shengyin[sy.shengyin_leixing] = new List<ShengYin>();
        }
        chi_shengyin[sy.shengyin_leixing].Add(sy);
    }
}
