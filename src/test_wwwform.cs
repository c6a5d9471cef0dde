/*
 * Uploads a save string once at Start. www_form builds a form with uid, sbm and the PlayerPrefs
 * value under GAMEDATASAVE, which is empty when the key is unset. The coroutine overload then
 * posts it with WWW and logs either the error or the response text.
 */
using UnityEngine;
using System.Collections;

public class test_wwwform : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
        www_form();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void www_form()
    {
        string UrlPath = "http://www.game-data.example/KHD/gamesave.php";
        WWWForm wForm = new WWWForm();
        wForm.AddField("uid", "UidTest");
        wForm.AddField("sbm", "sbm_666"); 
        wForm.AddField("save", PlayerPrefs.GetString("GAMEDATASAVE"));
        StartCoroutine(www_form(UrlPath, wForm));
    }
    IEnumerator www_form(string _url, WWWForm _wForm)//异步请求数据协程
    {
        /*
         这是一个类似回调的创建，网络请求通常需要时间，
         将参数传入，WWW类会直接返回，不会卡住当前帧，就可以执行其他操作。
         当请求得到数据时，就将他赋值给postdate类。完成请求。
         */
        WWW postData = new WWW(_url, _wForm); //请求的接口     
        yield return postData;
        // A non-null error means the request failed, so only the error is logged.
        if (postData.error != null)
        {
            Debug.Log(postData.error);
        }
        else
        {
            Debug.Log(postData.text);
        }
    }
}
