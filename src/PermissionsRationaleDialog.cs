/*
 * Shows a centered modal camera-permission prompt on every GUI pass until answered; Yes requests
 * Android camera access, and either button hides it for good.
 */
using UnityEngine;
using UnityEngine.Android;

public class PermissionsRationaleDialog : MonoBehaviour
{
    private const int kDialogWidth = 300;
    private const int kDialogHeight = 100;
    private bool windowOpen = true;//弹窗口

    private void DoMyWindow(int windowID)
    {//窗口
        GUI.Label(new Rect(10, 20, kDialogWidth - 20, 50), "是否开启摄像头权限.");//标签

        if (GUI.Button(new Rect(10, kDialogHeight - 30, 100, 20), "No"))//按钮
        {
            windowOpen = false;//关闭窗口
        }
        if (GUI.Button(new Rect(kDialogWidth - 110, kDialogHeight - 30, 100, 20), "Yes"))
        {
            Permission.RequestUserPermission(Permission.Camera);//获取手机摄像头
            // Nothing resets windowOpen, so the prompt never returns, whatever the user answers.
            windowOpen = false;//关闭窗口
        }
    }
    void OnGUI()
    {//OnGUI不断执行
     // Set up the window location and size
        if (windowOpen)
        {
            // Centers the dialog; for example, a 1080x1920 screen gives a top-left corner of (390,
            // 910).
            Rect windowRect = new Rect((Screen.width / 2) - (kDialogWidth / 2), (Screen.height / 2) - (kDialogHeight / 2), kDialogWidth, kDialogHeight);
            GUI.ModalWindow(0, windowRect, DoMyWindow, "权限提示");
        }
    }
}
