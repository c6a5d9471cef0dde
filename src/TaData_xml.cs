/*
 * Downloads two XML game tables, one describing each Ta by ID and one listing Zh combinations,
 * parses them into TaXML and zuhe objects, and publishes the results through TD_static fields and
 * flags. Each table follows the same path: a coroutine fetches the remote file, the matching
 * ReadXMLMono method parses it and accepts it only when a version element is present, and the
 * matching error method falls back first to a copy saved through IOHelper under a fixed key and
 * then to a file in StreamingAssets. Ta_load_data and Zuhe_load_data then copy the accepted data
 * into GameData, loading it synchronously through the fallback if the download has not finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.Globalization;
public class TaData_xml : MonoBehaviour {
    static Dictionary<string, int> bk;
    static Dictionary<string, int> bl;
    /// <summary>
    /// Returns the first node matching the XPath NodeName, or null when nothing matches; callers
    /// pass a bare root element name, so a document whose root has a different name yields null.
    /// </summary>
    public XmlNode SelectNodeFromXmlDocument(XmlDocument XmlDoc, string NodeName)
    {
        XmlNode node = XmlDoc.SelectSingleNode(NodeName);
        return node;
    }
    /// <summary>
    /// Runs as a coroutine: yielding the WWW suspends it until the download finishes. The file name
    /// carries TD_static.game_bb, so each value of it selects its own Ta table, and any request
    /// error hands over to TaXml_error instead of parsing.
    /// </summary>
    public IEnumerator TaXml_load()
    {
        WWW xml = new WWW("http://www.game-data.example/KHD/Ta_Data_"+ TD_static.game_bb + ".xml");
        yield return xml;
        if (xml.error == null)
        {
            TaXml_ReadXMLMono(xml);
            Debug.Log("TaXml_load ok");
        }
        else
        {
            Debug.Log("TaXml_load error");
            TaXml_error();
        }
    }
    /// <summary>
    /// Parses a downloaded or local Ta table and, only if it carries a positive TaData_BB value,
    /// replaces TD_static.Taxml_data and saves a copy for TaXml_error to reuse later; otherwise the
    /// fallback runs.
    /// </summary>
    public void TaXml_ReadXMLMono(WWW getDate)
    {
        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver, DTDs and external entities referenced by the file are not fetched
        // while loading.
        xmlDoc.XmlResolver = null;
        // The raw bytes are decoded as UTF-8; a leading byte order mark survives decoding as the
        // character U+FEFF.
        string guai_xml_text = Encoding.UTF8.GetString(getDate.bytes, 0, getDate.bytes.Length);
        // Strips a BOM followed by exactly this declaration so the parser starts at the root
        // element; a file with a differently written declaration, or no BOM, is passed through
        // unchanged. A malformed document throws here, outside the try below.
        xmlDoc.LoadXml(guai_xml_text.Replace("\uFEFF<?xml version=\"1.0\" encoding=\"UTF-8\"?>", string.Empty));
        XmlNodeList nodeList = null;
        try
        {
            // A missing Ta_Data root makes SelectNodeFromXmlDocument return null, and reading
            // ChildNodes then throws, which the catch turns into the fallback path.
            nodeList = SelectNodeFromXmlDocument(xmlDoc, ("Ta_Data")).ChildNodes;
        }
        catch
        {
            TaXml_error();
            return;
        }
        Dictionary<int, TaXML> taxml = new Dictionary<int, TaXML>();
        // Set only by a TaData_BB child with a value above zero; since it is checked after the
        // loop, that element may appear before or after the Ta entries.
        bool su_cl = false;
        foreach (XmlNode node in nodeList)
        {
            switch (node.Name)
            {
                case "Ta":
                    // Fields whose element is missing or empty keep their defaults, so a Ta
                    // without an ID is stored under key 0.
                    TaXML taxml2 = new TaXML();
                    foreach (XmlNode node2 in node.ChildNodes)
                    {
                        switch (node2.Name)
                        {
                            case "ID":
                                if (!string.IsNullOrEmpty(node2.InnerText))
                                {
                                    // int.Parse throws on non-numeric text and nothing here
                                    // catches it, so one bad value aborts the whole parse.
                                    taxml2.Ta_id = int.Parse(node2.InnerText);
                                }
                                break;
                            case "ShuXing":
                                if (!string.IsNullOrEmpty(node2.InnerText))
                                {
                                    taxml2.Ta_shuxing = (ShuXing)int.Parse(node2.InnerText);
                                }
                                break;
                            case "Gj":
                                if (!string.IsNullOrEmpty(node2.InnerText))
                                {
                                    taxml2.Ta_Gj = int.Parse(node2.InnerText);
                                }
                                break;
                            case "Fw":
                                if (!string.IsNullOrEmpty(node2.InnerText))
                                {
                                    taxml2.Ta_Fw = int.Parse(node2.InnerText);
                                }
                                break;
                            case "Zh":
                                if (!string.IsNullOrEmpty(node2.InnerText))
                                {
                                    taxml2.Ta_Zh = int.Parse(node2.InnerText);
                                }
                                break;
                            case "Zd":
                                if (!string.IsNullOrEmpty(node2.InnerText))
                                {
                                    taxml2.Ta_Zd = int.Parse(node2.InnerText);
                                }
                                break;
                            case "Rk":
                                if (!string.IsNullOrEmpty(node2.InnerText))
                                {
                                    taxml2.Ta_Rk = int.Parse(node2.InnerText);
                                }
                                break;
                            case "Money":
                                if (!string.IsNullOrEmpty(node2.InnerText))
                                {
                                    taxml2.Ta_Money = int.Parse(node2.InnerText);
                                }
                                break;
                            case "Gs":
                                if (!string.IsNullOrEmpty(node2.InnerText))
                                {
                                    // Invariant culture makes a value such as 1.5 parse the same
                                    // way on devices whose locale uses a comma as the decimal
                                    // separator.
                                    taxml2.Ta_Gs = float.Parse(node2.InnerText, CultureInfo.InvariantCulture);
                                }
                                break;
                            case "Hd":
                                if (!string.IsNullOrEmpty(node2.InnerText))
                                {
                                    taxml2.Ta_Hd = float.Parse(node2.InnerText, CultureInfo.InvariantCulture);
                                }
                                break;
                            case "Jy":
                                if (!string.IsNullOrEmpty(node2.InnerText))
                                {
                                    taxml2.Ta_Jy = float.Parse(node2.InnerText, CultureInfo.InvariantCulture);
                                }
                                break;
                            case "Name":
                                if (!string.IsNullOrEmpty(node2.InnerText))
                                {
                                    taxml2.Ta_name = node2.InnerText;
                                }
                                break;
                            case "JieShao":
                                if (!string.IsNullOrEmpty(node2.InnerText))
                                {
                                    taxml2.Ta_jieshao = node2.InnerText;
                                }
                                break;
                            case "JN":
                                foreach (XmlNode node3 in node2.ChildNodes)
                                {
                                    if (node3.Name == "Jn_list")
                                    {
                                        // Each Jn_list child adds one jineng, cast from its
                                        // integer, in document order; unlike the other fields an
                                        // empty value is not skipped, and int.Parse throws on it.
                                        taxml2.Ta_Jn.Add((jineng)int.Parse(node3.InnerText));
                                    }
                                }
                                break;
                        }
                    }
                    // Dictionary.Add throws on a duplicate Ta_id, so IDs must be unique within the
                    // file.
                    taxml.Add(taxml2.Ta_id, taxml2);
                    break;
                case "TaData_BB":
                    // Example: a value of 3 accepts the table, while 0, a negative number or an
                    // empty element leave su_cl false; non-numeric text throws.
                    if (!string.IsNullOrEmpty(node.InnerText) && int.Parse(node.InnerText) > 0)
                    {
                        su_cl = true;
                    }
                    break;
            }
        }
        if (su_cl)
        {
            // The dictionary is assigned before Is_Taxml_data is raised, so code that checks the
            // flag sees the new data; the copy saved under TaData_xml is what TaXml_error loads
            // later.
            TD_static.Taxml_data = taxml;
            IOHelper.SetData("TaData_xml", taxml);
            TD_static.Is_Taxml_data = true;
        }
        else
        {
            TaXml_error();
        }
    }
    /// <summary>
    /// Fallback when the remote Ta table cannot be used: reuse the last accepted table if one
    /// exists under the TaData_xml key, otherwise read the bundled StreamingAssets file and parse
    /// it through TaXml_ReadXMLMono.
    /// </summary>
    public void TaXml_error()
    {
        if (PlayerPrefs.HasKey("TaData_xml"))
        {
            Debug.Log("TaXml_load error !! TaXml_error yong jiu de");
            // Reads the saved data back with the same key and casts it to the dictionary type that
            // TaXml_ReadXMLMono stored.
            TD_static.Taxml_data = (Dictionary<int, TaXML>)IOHelper.GetData("TaData_xml", typeof(Dictionary<int, TaXML>));
            TD_static.Is_Taxml_data = true;
        }
        else
        {
            Debug.Log("TaXml_load error !! TaXml_error yong bei fen");
            WWW bf = new WWW(Application.streamingAssetsPath + "/Ta_Data_" + TD_static.game_bb + ".xml");
            // Spins the calling thread until the local read completes, so this method returns only
            // after parsing, which lets Ta_load_data use the data right after calling it.
            while (!bf.isDone) { }//等本地文件读完
            TaXml_ReadXMLMono(bf);
        }
    }
    /// <summary>
    /// Same download flow as TaXml_load, but the combination table has one fixed file name with no
    /// game_bb part.
    /// </summary>
    public IEnumerator ZuheXml_load()
    {
        WWW xml = new WWW("http://www.game-data.example/KHD/Zuhe_Data.xml");
        yield return xml;
        if (xml.error == null)
        {
            ZuheXml_ReadXMLMono(xml);
            Debug.Log("ZuheXml_load ok");
        }
        else
        {
            Debug.Log("ZuheXml_load error");
            ZuheXml_error();
        }
    }
    /// <summary>
    /// Parses the combination table into a list of zuhe in document order and accepts it when a
    /// Zuhe_BB element exists; on acceptance it replaces TD_static.Zuhexml and saves it under
    /// ZuheData_xml.
    /// </summary>
    public void ZuheXml_ReadXMLMono(WWW getDate)
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        string guai_xml_text = Encoding.UTF8.GetString(getDate.bytes, 0, getDate.bytes.Length);
        xmlDoc.LoadXml(guai_xml_text.Replace("\uFEFF<?xml version=\"1.0\" encoding=\"UTF-8\"?>", string.Empty));
        XmlNodeList nodeList = null;
        try
        {
            nodeList = SelectNodeFromXmlDocument(xmlDoc, ("Zuhe_Data")).ChildNodes;
        }
        catch
        {
            ZuheXml_error();
            return;
        }
        List<zuhe> GAMEDATA_xml = new List<zuhe>();

       
        // Unlike the Ta table, Zuhe_BB is accepted on presence alone: even an empty Zuhe_BB
        // element sets the flag.
        bool su_cl = false;
        foreach (XmlNode node in nodeList)
        {
            switch (node.Name)
            {
                case "Zuhe_BB":
                    su_cl = true;
                    break;
                case "Zh":
                    zuhe xx = new zuhe();
                    foreach (XmlNode node2 in node.ChildNodes)
                    {
                        switch (node2.Name)
                        {
                            case "Zh_name":
                                xx.zuhe_name = node2.InnerText;
                                break;
                            case "Tj":		//条件位置数量膨胀
                                // The array is sized by all children of Tj, so a child that is not
                                // a Tj_list, or is empty, still takes a slot and keeps the default
                                // TA_FL value; for example three Tj_list entries plus one comment
                                // node give a length of four, which decides the bucket in
                                // Zuhe_load_data.
                                xx.tj = new TA_FL[node2.ChildNodes.Count];
                                for (int i = 0; i < node2.ChildNodes.Count; i++)
                                {
                                    if (!string.IsNullOrEmpty(node2.ChildNodes[i].InnerText) && node2.ChildNodes[i].Name == "Tj_list")
                                    {
                                        xx.tj[i] = (TA_FL)int.Parse(node2.ChildNodes[i].InnerText);
                                    }
                                }
                                break;
                            case "Ji_1":			//组合技能1膨胀
                                // Slots for children that are not Ji_1_list, or are empty, stay
                                // null; each filled slot is a new JiNeng set up from the jineng
                                // integer with a null second argument. Ji_2 to Ji_5 below follow
                                // the same pattern with their own list element names.
                                xx.jl_1 = new JiNeng[node2.ChildNodes.Count];
                                for (int i = 0; i < node2.ChildNodes.Count; i++)
                                {
                                    if (!string.IsNullOrEmpty(node2.ChildNodes[i].InnerText) && node2.ChildNodes[i].Name == "Ji_1_list")
                                    {
                                        JiNeng x = new JiNeng();
                                        x.set_jineng(((jineng)int.Parse(node2.ChildNodes[i].InnerText)), null);

                                        xx.jl_1[i] = x;
                                    }
                                }
                                break;
                            case "Ji_2":			//组合技能2膨胀
                                xx.jl_2 = new JiNeng[node2.ChildNodes.Count];
                                for (int i = 0; i < node2.ChildNodes.Count; i++)
                                {
                                    if (!string.IsNullOrEmpty(node2.ChildNodes[i].InnerText) && node2.ChildNodes[i].Name == "Ji_2_list")
                                    {
                                        JiNeng x = new JiNeng();
                                        x.set_jineng(((jineng)int.Parse(node2.ChildNodes[i].InnerText)), null);

                                        xx.jl_2[i] = x;
                                    }
                                }
                                break;
                            case "Ji_3":			//组合技能3膨胀
                                xx.jl_3 = new JiNeng[node2.ChildNodes.Count];
                                for (int i = 0; i < node2.ChildNodes.Count; i++)
                                {
                                    if (!string.IsNullOrEmpty(node2.ChildNodes[i].InnerText) && node2.ChildNodes[i].Name == "Ji_3_list")
                                    {
                                        JiNeng x = new JiNeng();
                                        x.set_jineng(((jineng)int.Parse(node2.ChildNodes[i].InnerText)), null);

                                        xx.jl_3[i] = x;
                                    }
                                }
                                break;
                            case "Ji_4":			//组合技能4膨胀
                                xx.jl_4 = new JiNeng[node2.ChildNodes.Count];
                                for (int i = 0; i < node2.ChildNodes.Count; i++)
                                {
                                    if (!string.IsNullOrEmpty(node2.ChildNodes[i].InnerText) && node2.ChildNodes[i].Name == "Ji_4_list")
                                    {
                                        JiNeng x = new JiNeng();
                                        x.set_jineng(((jineng)int.Parse(node2.ChildNodes[i].InnerText)), null);

                                        xx.jl_4[i] = x;
                                    }
                                }
                                break;
                            case "Ji_5":			//组合技能5膨胀
                                xx.jl_5 = new JiNeng[node2.ChildNodes.Count];
                                for (int i = 0; i < node2.ChildNodes.Count; i++)
                                {
                                    if (!string.IsNullOrEmpty(node2.ChildNodes[i].InnerText) && node2.ChildNodes[i].Name == "Ji_5_list")
                                    {
                                        JiNeng x = new JiNeng();
                                        x.set_jineng(((jineng)int.Parse(node2.ChildNodes[i].InnerText)), null);

                                        xx.jl_5[i] = x;
                                    }
                                }
                                break;
                        }
                    }
                    // Every Zh element is added even if parts are missing, so tj or any jl array
                    // may stay null for an entry.
                    GAMEDATA_xml.Add(xx);
                    break;
            }
        }
        if (su_cl)
        {
            // As with the Ta table, the list is assigned before the flag is raised.
            TD_static.Zuhexml = GAMEDATA_xml;
            IOHelper.SetData("ZuheData_xml", GAMEDATA_xml);
            TD_static.Is_Zuhexml_data = true;
        }
        else
        {
            ZuheXml_error();
        }
    }
    /// <summary>
    /// Same fallback order as TaXml_error, using the ZuheData_xml key and the bundled
    /// Zuhe_Data.xml.
    /// </summary>
    public void ZuheXml_error()
    {
        if (PlayerPrefs.HasKey("ZuheData_xml"))
        {
            Debug.Log("ZuheXml_load error !! ZuheXml_error yong jiu de");
            TD_static.Zuhexml = (List<zuhe>)IOHelper.GetData("ZuheData_xml", typeof(List<zuhe>));
            TD_static.Is_Zuhexml_data = true;
        }
        else
        {
            Debug.Log("ZuheXml_load error !! ZuheXml_error yong bei fen");
            WWW bf = new WWW(Application.streamingAssetsPath + "/Zuhe_Data.xml");
            // Blocks until the local file is read, so Zuhe_load_data can use TD_static.Zuhexml
            // right after this returns.
            while (!bf.isDone) { }//等本地文件读完
            ZuheXml_ReadXMLMono(bf);
        }
    }
    /// <summary>
    /// Sorts the loaded combinations into GameData buckets by how many Tj slots each has; the lists
    /// are cleared first so repeated calls do not duplicate entries.
    /// </summary>
    public void Zuhe_load_data()
    {
        // If the download has not finished, the data is loaded synchronously from the saved copy
        // or the bundled file.
        if (!TD_static.Is_Zuhexml_data)
        {
            ZuheXml_error();
        }
        GameData gamedata = GameData.gamedata;
        gamedata.gamezuhe.zuhe_1.Clear();
        gamedata.gamezuhe.zuhe_2.Clear();
        gamedata.gamezuhe.zuhe_4.Clear();
        gamedata.gamezuhe.zuhe_6.Clear();
        for (int i = 0; i < TD_static.Zuhexml.Count; i++)
        {
            // Example: an entry whose Tj has four children lands in zuhe_4, while lengths other
            // than 1, 2, 4 or 6, such as 3, are left out of every bucket. Every entry needs a Tj
            // element here because tj.Length is read directly.
            switch (TD_static.Zuhexml[i].tj.Length)
            {
                case 1:
                    gamedata.gamezuhe.zuhe_1.Add(TD_static.Zuhexml[i]);
                    break;
                case 2:
                    gamedata.gamezuhe.zuhe_2.Add(TD_static.Zuhexml[i]);
                    break;
                case 4:
                    gamedata.gamezuhe.zuhe_4.Add(TD_static.Zuhexml[i]);
                    break;
                case 6:
                    gamedata.gamezuhe.zuhe_6.Add(TD_static.Zuhexml[i]);
                    break;
            }
        }
        print("zh-ok");
    }
    //每一把枪收件里的数据初始化
    public void Ta_load_data()
    {
        // Ensures the Ta table is loaded, synchronously through the fallback if the download has
        // not finished.
        if (!TD_static.Is_Taxml_data)
        {
            TaXml_error();
        }
        GameData gamedata = GameData.gamedata;
        // The Ta GameObject at index i takes the entry whose Ta_id equals i, so the table must
        // hold IDs 0 through gamedata.Ta.Length - 1; a missing ID throws KeyNotFoundException.
        for (int i = 0; i < gamedata.Ta.Length; i++)
        {
            TaData tadata = gamedata.Ta[i].GetComponent<TaData>();
            tadata.ta_name = TD_static.Taxml_data[i].Ta_name;
            tadata.Ta_jieshao = TD_static.Taxml_data[i].Ta_jieshao;
            tadata.shuxing = TD_static.Taxml_data[i].Ta_shuxing;
            tadata.JICHU_gongJi = TD_static.Taxml_data[i].Ta_Gj;
            tadata.JICHU_sudu = TD_static.Taxml_data[i].Ta_Gs;
            tadata.JICHU_fanwei = TD_static.Taxml_data[i].Ta_Fw;
            tadata.JICHU_jineng = TD_static.Taxml_data[i].Ta_Zh;
            tadata.DNACANG_MAX = TD_static.Taxml_data[i].Ta_Zd;
            // The current DANCANG starts at zero for every Ta, regardless of DNACANG_MAX.
            tadata.DANCANG = 0;
            tadata.DNACANG_HUANDAN_sudu = TD_static.Taxml_data[i].Ta_Hd;
            tadata.jingyan_beishu = TD_static.Taxml_data[i].Ta_Jy;
            tadata.renkou = TD_static.Taxml_data[i].Ta_Rk;
            tadata.mairu_money = TD_static.Taxml_data[i].Ta_Money;
            // beidong is cleared and rebuilt from Ta_Jn, one new JiNeng per jineng, so calling
            // this again does not stack entries.
            tadata.beidong.Clear();
            for (int j = 0; j < TD_static.Taxml_data[i].Ta_Jn.Count; j++)
            {
                JiNeng Jbeidong = new JiNeng();
                Jbeidong.set_jineng(TD_static.Taxml_data[i].Ta_Jn[j], null);
                tadata.beidong.Add(Jbeidong);
            }
        }
    }
}
/// <summary>
/// Plain record for one Ta entry as read from the XML; it is also the value type saved and read
/// back under TaData_xml. Fields with no element in the file keep their defaults.
/// </summary>
public class TaXML
{
    public int Ta_id;
    public string Ta_name;
    public string Ta_jieshao;
    public ShuXing Ta_shuxing;
    public int Ta_Gj;
    public float Ta_Gs;
    public int Ta_Fw;
    public int Ta_Zh;
    public int Ta_Zd;
    public float Ta_Hd;
    public float Ta_Jy;
    public int Ta_Rk;
    public int Ta_Money;
    /// <summary>
    /// Created here so TaXml_ReadXMLMono can add Jn_list values without creating the list first.
    /// </summary>
    public List<jineng> Ta_Jn = new List<jineng>();
}
