// The parts of the battle scenes that the waves and monsters need: on each monster prefab (GameData.Guai) its
// model renderer and health bar, the shield of the shield skills (Texiao_on[26]), and on the enemy panel its
// buff icons with their tooltip.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Adds the monster prefabs' renderer and health bar, the monster shield and the enemy panel's buff icons.</summary>
    static void Waves(GameData gd)
    {
        foreach (GameObject p in gd.Guai)
        {
            GuaiData g = p.GetComponent<GuaiData>();
            g.renderers = new Renderer[] { p.AddComponent<MeshRenderer>() };
            g.xuetiao = Obj("xuetiao", p.transform).AddComponent<Guai_xuetiao>();
            g.xuetiao.guaidata = g;
            Fill(g.xuetiao);
        }
        GameObject huzhao = Obj("防护罩", gd.Texiao_on[26].transform, 11);
        huzhao.AddComponent<SphereCollider>().radius = 4;
        huzhao.AddComponent<Fangyuzhao>();
        UI_Diren diren = gd.gamectrl.UI_DIREN;
        zhuxi zx = Panel<zhuxi>(diren.transform, "zhuxi");
        diren.buff = new Image[5];
        for (int i = 0; i < diren.buff.Length; i++)
        {
            diren.buff[i] = Obj("buff" + i, diren.transform).AddComponent<Image>();
            on_zhuxi_Diren_buff b = diren.buff[i].gameObject.AddComponent<on_zhuxi_Diren_buff>();
            Inspector(b, "ui_diren", diren);
            Inspector(b, "zhuxi", zx);
            Inspector(b, "buff_i", i);
        }
    }
}
