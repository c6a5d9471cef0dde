// The level table (TD_static.static_gk) as the menu scene holds it: one grid map and one DIY map.
using System.Collections.Generic;

public static partial class Scenes
{
    //grid map (Map_guanli) and DIY map (DiyMap): their build index is their map id
    public const int GridMap = 2, DiyMapId = 3;

    static GK Level(int map, string name, int wave)
    {
        var gk = new GK { map = map, get_ms = name, get_nandu = new[] { 0.75f, 1f, 1.5f }, get_shibai = new[] { 30, 25, 20 } };
        foreach (List<Victory> renwu in new[] { gk.renwu_jiandan, gk.renwu_putong, gk.renwu_kunnan })
        {
            renwu.Add(new Victory { RenWu = 1, Bo = wave, RenWu_miaoshu = "完成第" + wave + "波怪物" });
            renwu.Add(new Victory { RenWu = 2, Bo = wave * 2, RenWu_miaoshu = "击败第" + wave * 2 + "波BOSS" });
            renwu.Add(new Victory { RenWu = 3, Bo = wave * 3, RenWu_miaoshu = "存活" + wave * 3 + "波" });
            wave += 5;
        }
        return gk;
    }

    /// <summary>The level table that scene 1 hands to TD_static.static_gk.</summary>
    public static List<GK> Levels()
    {
        return new List<GK> { Level(GridMap, "草原", 5), Level(DiyMapId, "自由之地", 5) };
    }
}
