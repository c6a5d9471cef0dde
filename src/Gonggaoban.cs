/*
 * Fetches the notice title and body pages for the current game_bb, using separate PC pages on the
 * Windows player, and shows the panel only when both requests succeed. A mouse press outside the
 * UI closes it again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Gonggaoban : MonoBehaviour
{   
    /// <summary>
    /// 公告标题
    /// </summary>
    [SerializeField]
    private Text biaoti;
    /// <summary>
    /// 公告内容
    /// </summary>
    [SerializeField]
    private Text neirong;

    /// <summary>
    /// 公告的程序
    /// </summary>
    /// <returns></returns>
    public IEnumerator gg()
    {
        string nr_ = "http://www.velvaro.example/KHD/gg/"+TD_static.game_bb+"/qui/gonggao_nr.html";
        string bt_ = "http://www.velvaro.example/KHD/gg/" + TD_static.game_bb + "/qui/gonggao_bt.html";

        if(Application.platform == RuntimePlatform.WindowsPlayer)
        {
            nr_ = "http://www.velvaro.example/KHD/gg/" + TD_static.game_bb + "/qui/gonggao_nr_PC.html";
            bt_ = "http://www.velvaro.example/KHD/gg/" + TD_static.game_bb + "/qui/gonggao_bt_PC.html";
        }

        WWW nr = new WWW(nr_);
        WWW bt = new WWW(bt_);
        // Both requests are already running, so waiting on each in turn returns once both have
        // finished. On any error the panel is not activated.
        yield return nr;
        yield return bt;
        if (nr.error != null || bt.error != null)
        {
        }
        else
        {
            biaoti.text = bt.text;
            neirong.text = nr.text;
            // Literal backslash-n sequences in the body become real line breaks.
            neirong.text = neirong.text.Replace("\\n", "\n");
            gameObject.SetActive(true);
            // The sound plays only when the menu controller exists.
            if(GameStart.gamestart != null)
                GameStart.gamestart.shengyin_3.Play();
        }
        nr.Dispose();
        bt.Dispose();

        AssetBundle.UnloadAllAssetBundles(false);
        
    }
    private void Update()
    {
        // 这个一定要根据时实的情况来调整
        if (Input.GetMouseButton(0)&&!TD_static.IsUi())
        {
            gameObject.SetActive(false);
        }
    }
}
