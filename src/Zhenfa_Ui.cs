/*
 * Shows the outline of a formation on the map grid. kuang places the object at a map coordinate,
 * hides every cached cell frame, then shows one frame per required cell of the formation and tints
 * that frame's child sprite by the tower kind for the cell. b_FK creates frames only on first use
 * and caches them in two dictionaries keyed by cell offset, so reusing or moving the outline just
 * toggles existing frames. ui_move shifts the stored coordinate one step, and Yc hides the outline
 * when DiyMap.IS_zhenfa_sy returns true for the current formation.
 */
using System.Collections.Generic;
using UnityEngine;
public class Zhenfa_Ui : MonoBehaviour
{

    /// <summary>
    /// 元素阵法
    /// </summary>
    public ZhenFa zhenfa;

    //记录阵法ui坐标
    private Vector2Int jd;


    //记录位置生成框，
    public Dictionary<Vector2Int, SpriteRenderer> fkz = new Dictionary<Vector2Int, SpriteRenderer>(); //记录生成的框;
    /// <summary>
    /// Child sprite of each frame in fkz, under the same keys; this is the part that gets recolored
    /// for each required cell.
    /// </summary>
    public Dictionary<Vector2Int, SpriteRenderer> fkz_x = new Dictionary<Vector2Int, SpriteRenderer>(); //记录生成的框;
    public int timed;

    GameObject GKuang
    { get { return DiyMap_Data.diymap_data.Data_DiKuai[4]; } }

    int ZhuanKuai_size
    { get { return DiyMap.diymap.ZhuanKuai_size; } }



    public Vector2Int JD { get { return jd; } }

    /// <summary>
    /// 生成阵法框
    /// </summary>
    /// <param name="zf">阵法数据</param>
    /// <param name="JD">地图坐标</param>
    public void kuang(ZhenFa zf, Vector2Int JD)
    {
        zhenfa = zf;
        jd = JD;
        // Set before any frame is built, because b_FK computes the world position of new frames
        // from this transform's position.
        this.transform.position =  DiyMap.diymap.Zuobiao_Zh_Point(JD);
        this.gameObject.SetActive(true);

        //先隐藏所有位置的框
        foreach (KeyValuePair<Vector2Int, SpriteRenderer> i in fkz)
        {
            i.Value.gameObject.SetActive(false);
        }

        //生成必须占位子的框
        foreach (KeyValuePair<Vector2Int, TA_FL> i in zf.ZF_b)
        {
            //生成单个框
            b_FK(i.Key).gameObject.SetActive(true);

            //更新必须占用颜色
            fkz_x[i.Key].sprite = TD_static.tatu(i.Value);
        }
    }

    //生成单格框
    private SpriteRenderer b_FK(Vector2Int v2)
    {
        if (!fkz.ContainsKey(v2))
        {
            SpriteRenderer lz = GameObject.Instantiate(GKuang, this.transform).GetComponent<SpriteRenderer>();
            // Offset in world units. Cell (2,-1) with ZhuanKuai_size 5 lands 10 along x and 5 back
            // along z from the parent, at height 0.1.
            lz.transform.position = new Vector3(transform.position.x + v2.x * ZhuanKuai_size, 0.1f,
                transform.position.z + v2.y * ZhuanKuai_size);
            lz.name = "ZF-" + v2;
            fkz.Add(v2, lz);
            // Expects the frame prefab's first child to carry the tint SpriteRenderer.
            fkz_x.Add(v2, lz.transform.GetChild(0).GetComponent<SpriteRenderer>());
        }

        return fkz[v2];
    }

    /// <summary>
    /// 阵法隐藏
    /// </summary>
    public void Yc()
    {
        // An outline that is already hidden needs no check.
        if (!this.gameObject.activeInHierarchy)
            return;

        bool t = true;
        if (!DiyMap.diymap.IS_zhenfa_sy(zhenfa))
            t = false;

        if (t)
        {
            this.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// ui移动
    /// </summary>
    /// <param name="fx"></param>
    public void ui_move(int fx)
    {
        Vector2Int add = new Vector2Int();

        // 1 is up, 2 down, 3 left and 4 right. Any other value leaves add at zero, so the outline
        // stays where it is.
        switch (fx)
        {
            case 1:
                add = Vector2Int.up;
                break;
            case 2:
                add = Vector2Int.down;
                break;
            case 3:
                add = Vector2Int.left;
                break;
            case 4:
                add = Vector2Int.right;
                break;
        }

        transform.position = DiyMap.diymap.Zuobiao_Zh_Point(jd + add);
        jd = jd + add;
    }
}
