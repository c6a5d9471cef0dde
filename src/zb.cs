/*
 * At start, when PlayerPrefs holds gongji_dqzb equal to 1 (set by youbian's consistency check),
 * this hides the object. It also builds a text of user name, device id and gold and silver totals
 * under the key zb.
 */
using System.Collections.Generic;
using UnityEngine;

public class zb : MonoBehaviour
{



    // Use this for initialization
    void Start ()
    {
        if (PlayerPrefs.HasKey("gongji_dqzb") && PlayerPrefs.GetInt("gongji_dqzb") == 1)
        {
            this.gameObject.SetActive(false);

            Dictionary<string, string> m = new Dictionary<string, string>();
            string d = TD_static.static_GAMEDATASAVE.user_name + ";" + SystemInfo.deviceUniqueIdentifier +
                ";累金" + TD_static.static_GAMEDATASAVE.zj_jinbi +
                ";现金" + TD_static.static_GAMEDATASAVE.gamebi + ";累银" +
                TD_static.static_GAMEDATASAVE.keyanbi;
            m.Add("zb", d);
        }
    }

    // Update is called once per frame
    void Update ()
    {
		
	}
}
