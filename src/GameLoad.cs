/*
 * Starts an asynchronous scene load, either from a battle save in PlayerPrefs or for a new game,
 * and sets shared TD_static state before the load begins. The loading coroutine holds scene
 * activation back. Each frame, Update moves a displayed percentage up by at most one toward the
 * real progress and activates the scene once the display reaches 100. Awake fetches the
 * StartUi_Dow on the same object, which is used for the loading text and panels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameLoad : MonoBehaviour
{
    private StartUi_Dow ui_dow;
    private AsyncOperation async;//添加异步过程         

    /// <summary>
    /// Target percentage derived from the load progress, from 0 to 100.
    /// </summary>
    private int process;
    /// <summary>
    /// Displayed percentage, which climbs by one per frame toward process.
    /// </summary>
    private int nowProcess;
    // Use this for initialization
    void Awake()
    {
        ui_dow = GetComponent<StartUi_Dow>();
    }

    // Update is called once per frame
    void Update()
    {
        if (async == null)
        {
            return;
        }
        // While activation is held back, Unity's progress stops at 0.9, so anything from 0.9 up
        // counts as 100; progress 0.45 gives 45.
        if (async.progress < 0.9f)
        {
            process = (int)(async.progress * 100);
        }
        else
        {
            process = 100;
        }
        // Stepping by one means the text needs at least 100 frames to reach 100%, even for a fast
        // load.
        if (nowProcess < process)
        {
            nowProcess++;
        }
        ui_dow.loading_text.text = "正在加载...." + nowProcess + "%";
        if (nowProcess == 100)
        {
            async.allowSceneActivation = true;
        }
    }
    public void load()
    {
        if (PlayerPrefs.HasKey(TD_static.gameid + "zhandou_save"))
        {
            SAVE save_cg = (SAVE)IOHelper.GetData(TD_static.gameid + "zhandou_save", typeof(SAVE));
            int cs_map = save_cg.map;
            // If either saved value is zero, both fall back to 6 and 5 together.
            if (save_cg.zz1 != 0 && save_cg.zz2 != 0)
            {
                TD_static.zz1 = save_cg.zz1;
                TD_static.zz2 = save_cg.zz2;
            }
            else
            {
                TD_static.zz1 = 6;
                TD_static.zz2 = 5;
            }
            StartCoroutine(loading(cs_map));
            TD_static.IS_load = true;
            ui_dow.loading_wawa.SetActive(true);
            ui_dow.button_Close();
        }
    }

    public void New_Game(int map, int nandu)
    {       
        StartCoroutine(loading(map));
        TD_static.IS_load = false;
        TD_static.nandu = nandu;
        // ZD_CS becomes one more than the saved ZD_S.
        TD_static.ZD_CS = TD_static.static_GAMEDATASAVE.ZD_S + 1;
        ui_dow.loading_wawa.SetActive(true);       
        ui_dow.windows_Close();
        ui_dow.button_Close();
    }
    private IEnumerator loading(int map)
    {
        async = SceneManager.LoadSceneAsync(map);
        // Holding activation leaves the moment of the scene switch to Update.
        async.allowSceneActivation = false;
        yield return async;
    }
}
