/*
 * Popup text that closes on the first left click at least 0.1 s after it is enabled, so the click
 * that opened it does not close it.
 */
using UnityEngine;
using UnityEngine.UI;

public class zhuxi : MonoBehaviour
{
    public Text text;
    float yanchi_time;//延迟事件保证不冲突按钮

    public void NEW(string i,Color c)
    {
        text.color = c;
        text.text = i;
        // Turns a literal backslash-n in the input into real line breaks.
        text.text = text.text.Replace(@"\n", "\n");
    }


    private void Update()
    {
        if(Input.GetMouseButtonDown(0)&&(Time.time>yanchi_time))
        {
            this.gameObject.SetActive(false);
        }
    }
    private void OnEnable()
    {
        yanchi_time = Time.time + 0.1f;
    }
}
