/*
 * Toggles an animation: each call plays "close" if the last call played "open", and "open"
 * otherwise, so the first call plays "open".
 */
using UnityEngine;

public class Test_button : MonoBehaviour {
    [SerializeField]
    Animation test_dh;
    bool open;
    public void test_button()
    {
        if(open)
        {
            test_dh.Play("close");
            open = false;
        }
        else
        {
            test_dh.Play("open");
            open = true;
        }
    }
}
