// Stand-in for the QuickSDK sign-in and billing plug-in (namespace quicksdk): not the real SDK.
// Sign-in gives one local user (uid from the QUICKSDK_UID setting, default "local-user"); a payment never completes.
using System;
using UnityEngine;

namespace quicksdk
{
    public enum FuncType
    {
        Undefined,
        RealNameVerify,
    }

    public class GameRoleInfo
    {
        public string serverID, serverName, gameRoleName, gameRoleID, gameRoleBalance, vipLevel, gameRoleLevel,
            partyName, roleCreateTime, gameRoleGender, gameRolePower, partyId, professionId, profession,
            partyRoleId, partyRoleName, friendlist;
    }

    public class OrderInfo
    {
        public string goodsID, goodsName, goodsDesc, quantifier, extrasParams, callbackUrl, cpOrderID;
        public int count;
        public double amount;
        public float price;
    }

    public class UserInfo
    {
        public string uid;
    }

    public class PayResult
    {
        public string cpOrderID, extraParam;
    }

    /// <summary>The game's listener receives the SDK's answers through these calls.</summary>
    public abstract class QuickSDKListener : MonoBehaviour
    {
        public abstract void onInitSuccess();
        public abstract void onLoginSuccess(UserInfo userInfo);
        public abstract void onLogoutSuccess();
        public abstract void onPayFailed(PayResult payResult);
        public abstract void onExitSuccess();
    }

    public class QuickSDK
    {
        static QuickSDK instance;
        QuickSDKListener listener;
        bool inited;

        public static QuickSDK getInstance()
        {
            if (instance == null) instance = new QuickSDK();
            return instance;
        }

        public void Init() { inited = true; if (listener) listener.onInitSuccess(); }
        public void setListener(QuickSDKListener l) { listener = l; if (inited) l.onInitSuccess(); }

        public void login()
        {
            if (!inited || listener == null) return;
            string uid = Environment.GetEnvironmentVariable("QUICKSDK_UID");
            listener.onLoginSuccess(new UserInfo { uid = string.IsNullOrEmpty(uid) ? "local-user" : uid });
        }

        public void logout() { if (listener) listener.onLogoutSuccess(); }

        public GameRoleInfo role; // the last role reported
        public void enterGame(GameRoleInfo r) { role = r; }
        public void createRole(GameRoleInfo r) { role = r; }

        // No payment service stands behind this stand-in: every order fails unpaid.
        public void pay(OrderInfo order, GameRoleInfo r)
        {
            listener.onPayFailed(new PayResult { cpOrderID = order.cpOrderID, extraParam = order.extrasParams });
        }

        // No channel function stands behind this stand-in.
        public bool isFunctionSupported(FuncType type) { return false; }
        public void callFunction(FuncType type) { }
        public bool isChannelHasExitDialog() { return false; }
        public void exit() { listener.onExitSuccess(); }
        public int channelType() { return 0; }
    }
}
