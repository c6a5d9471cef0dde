/*
 * A coroutine that downloads DiyMap_JnZh.xml from StreamingAssets and, on success, replaces
 * DiyMap_Data.Data_JnZh with the parsed groups. On a download error it only logs, leaving the old
 * list in place. It must finish before any ZhenFa is built.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Text;

//登录场景: 载入DIY地图阵法技能组 StreamingAssets/DiyMap_JnZh.xml -> DiyMap_Data.Data_JnZh
public class load_DiyMap_JnZh : MonoBehaviour
{
    public IEnumerator DiyMap_ZhJn_load()
    {
        WWW xml = new WWW(Application.streamingAssetsPath + "/DiyMap_JnZh.xml");
        yield return xml;
        if (xml.error == null)
        {
            JnZh_ReadXMLMono(xml);
            Debug.Log("DiyMap_ZhJn_load ok");
        }
        else
        {
            Debug.Log("DiyMap_ZhJn_load error " + xml.error);
        }
    }

    // <DiyMap_JnZh><Zu><Name/><Fen/><Jn_list>技能名</Jn_list>...</Zu>...</DiyMap_JnZh>
    void JnZh_ReadXMLMono(WWW getDate)
    {
        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver, DTDs and external entities are not fetched.
        xmlDoc.XmlResolver = null;
        // The bytes are decoded as UTF-8 and a leading byte-order mark is trimmed, so LoadXml sees
        // the root element first.
        xmlDoc.LoadXml(Encoding.UTF8.GetString(getDate.bytes, 0, getDate.bytes.Length).TrimStart('\uFEFF'));
        List<DiyMap_JnZh> jnzh = new List<DiyMap_JnZh>();
        foreach (XmlNode node in xmlDoc.SelectSingleNode("DiyMap_JnZh").ChildNodes)
        {
            if (node.Name != "Zu")
            {
                continue;
            }
            DiyMap_JnZh zu = new DiyMap_JnZh();
            foreach (XmlNode node2 in node.ChildNodes)
            {
                switch (node2.Name)
                {
                    case "Name":
                        zu.name = node2.InnerText;
                        break;
                    case "Fen":
                        // A failure here or in Enum.Parse throws and ends the load before the list
                        // is assigned.
                        zu.Fen = int.Parse(node2.InnerText);
                        break;
                    case "Jn_list":        //按技能名, 不依赖枚举序号
                        // Each Jn_list element adds one skill, and repeated names are kept.
                        zu.zu.Add((jineng)System.Enum.Parse(typeof(jineng), node2.InnerText.Trim()));
                        break;
                }
            }
            jnzh.Add(zu);
        }
        DiyMap_Data.Data_JnZh = jnzh;
    }
}
