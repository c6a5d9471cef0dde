/*
 * Connects the game to QuickSDK. Awake registers this object as TD_static.Qui_sdk and keeps it
 * across scene loads. ini must then attach it as the SDK listener before any callbacks arrive. The
 * on* methods pass requests straight to the SDK, and the overridden callbacks update
 * TD_static.IS_ini and IS_denglu and the cached user id.
 */
using UnityEngine;
using UnityEngine.UI;
using quicksdk;

/// <summary>
/// QuickSDK 的监听: 初始化, 登录, 登出, 角色上报, 支付
/// </summary>
public class EventHandle : QuickSDKListener
{
    public Text text_test; //测试信息

    /// <summary>
    /// Empty until a login succeeds, and reset to empty on logout, so get_uid returns "" when
    /// nobody is logged in.
    /// </summary>
    string uid = "";

    void Awake()
    {
        TD_static.Qui_sdk = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ini()
    {
        QuickSDK.getInstance().setListener(this);
    }

    public string get_uid()
    {
        return uid;
    }

    //渠道号
    public int get_qudao()
    {
        return QuickSDK.getInstance().channelType();
    }

    public void onLogin()
    {
        QuickSDK.getInstance().login();
    }

    public void onLogout()
    {
        QuickSDK.getInstance().logout();
    }

    public void onEnterGame(GameRoleInfo role)
    {
        QuickSDK.getInstance().enterGame(role);
    }

    public void onCreatRole(GameRoleInfo role)
    {
        QuickSDK.getInstance().createRole(role);
    }

    public void onPay(OrderInfo order, GameRoleInfo role)
    {
        QuickSDK.getInstance().pay(order, role);
    }

    //实名认证
    public void onSmrz()
    {
        // Real-name verification is requested only when the current channel reports support for
        // it.
        if (QuickSDK.getInstance().isFunctionSupported(FuncType.RealNameVerify))
        {
            QuickSDK.getInstance().callFunction(FuncType.RealNameVerify);
        }
    }

    public override void onInitSuccess()
    {
        TD_static.IS_ini = true;
    }

    public override void onLoginSuccess(UserInfo userInfo)
    {
        uid = userInfo.uid;
        TD_static.IS_denglu = true;
    }

    public override void onLogoutSuccess()
    {
        uid = "";
        TD_static.IS_denglu = false;
    }

    public override void onPayFailed(PayResult payResult)
    {
        if (text_test)
        {
            text_test.text += "pay failed " + payResult.cpOrderID;
        }
    }

    public override void onExitSuccess()
    {
        // The SDK's exit-success callback quits the application.
        Application.Quit();
    }
}
