/*
 * Shows a text progress readout for an asynchronous load of build scene 1. load_start begins the
 * load with activation held back. async_Process, on each call, moves a displayed percentage toward
 * the real progress, then enables the button and lets the scene switch once it reaches 100.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Loading : MonoBehaviour
{
    [SerializeField]
    // 读条的文字。
    private Text text_jindu;

    [SerializeField]
    // 进入按钮显示。
    private Button button_jindu;

    [SerializeField]
    // 事件系统。
    private GameObject eve;

    // 异步
    private AsyncOperation async;

    // 加载进度
    private int nowProcess;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update () {
        
        
	}

    void async_Process()
    {
        if (async==null||nowProcess==100)
        {
            return;
        }
        int k;
        // While activation is held, Unity's progress stops at 0.9, so any value at or above 0.9
        // counts as 100.
        if(async.progress<0.9f)
        {
            k = (int)(async.progress * 100);
        }
        else
        {
            k = 100;
        }
        //1~100 加载进度
        if (nowProcess < k)
        {
            // Rises by only one point per call, so at real progress 0.5 it takes 50 calls to go
            // from 0 to 50.
            nowProcess++;
        }
        //未加载为100时显示文字
        if(nowProcess<100)
        {
            text_jindu.text = "正在加载中......   " + nowProcess + "%";
        }
        else
        {
            text_jindu.text = "... 登陆后进入游戏 ...";
            button_jindu.interactable = true;
        }
        if(nowProcess == 100)
        {
            async.allowSceneActivation = true;
        }

        
    }

    
    IEnumerator load_start()
    {
        async = SceneManager.LoadSceneAsync(1);
        async.allowSceneActivation = false;
        yield return async;
    }


}
