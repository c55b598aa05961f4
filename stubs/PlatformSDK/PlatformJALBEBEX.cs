// Stand-in for the JALBEBEX platform SDK (sign-in, role report, payment): signs in the account the player logged in with in the game's account window (or a local guest); a payment answers unpaid.
using System.Collections;
using UnityEngine;

public static class PlatformJALBEBEX
{
    const string KEY_GUEST_ACCOUNT = "PlatformJALBEBEX.GuestAccount";

    static string s_accountId;

    /// <summary>
    /// The result the SDK sends back (as "5,&lt;result&gt;" to Globals.AndroidCallBack) after a
    /// payment: CANCEL, nothing paid, unless a test sets it otherwise.
    /// </summary>
    public static string PayResult = "CANCEL";

    /// <summary>
    /// Signs in. The first call of a run with an account saved by the game's own login
    /// (TemplateLoginAndRegister) signs in that account at once; otherwise the SDK's sign-in window
    /// stands as the game's own account window, on the login menu, where the player logs in,
    /// registers or goes on as a guest.
    /// </summary>
    public static void InitSDK()
    {
        string token;
        int accountId;
        bool saved = Singleton<PlayerPrefsManager>.Instance.TryAndGetServerToken(out token, out accountId);
        bool window = s_accountId != null || !saved;
        s_accountId = saved ? accountId.ToString() : string.Empty;
        if (window && GameObject.Find("/UI Root/LayoutLoginMenu") != null && EngineLoop.FindByPath("UI Root/LayoutLoginMenu/TemplateLoginAndRegister") == null)
            Singleton<UIManager>.Instance.Popup(TemplateLoginAndRegister.RES_PATH, UIDefine.LAYOUT_TYPE.LayoutLoginMenu, TemplateLoginAndRegister.InitArgs.DEFAULT);
        Debug.Log("PlatformJALBEBEX: " + (window ? "sign-in window" : "signed in as account " + s_accountId));
    }

    /// <summary>
    /// The signed-in account: the one saved by the game's login, else a guest made once on this
    /// machine and kept in PlayerPrefs (a guest has no token: the server knows it by its id);
    /// false before InitSDK.
    /// </summary>
    public static bool GetUserInfo(out string accid, out string tocken, out string sergmntflg)
    {
        sergmntflg = string.Empty;
        accid = null;
        tocken = string.Empty;
        if (s_accountId == null) return false;
        int accountId;
        if (Singleton<PlayerPrefsManager>.Instance.TryAndGetServerToken(out tocken, out accountId))
        {
            accid = accountId.ToString();
            return true;
        }
        if (!PlayerPrefs.HasKey(KEY_GUEST_ACCOUNT))
        {
            PlayerPrefs.SetString(KEY_GUEST_ACCOUNT, "guest" + new System.Random().Next(100000, 1000000));
            PlayerPrefs.Save();
        }
        accid = PlayerPrefs.GetString(KEY_GUEST_ACCOUNT);
        tocken = string.Empty;
        return true;
    }

    /// <summary>Reports the role entering a server; nothing is sent anywhere.</summary>
    public static void Login(int serverId, int level, string roleName)
    {
        Debug.Log(string.Format("PlatformJALBEBEX: role {0} (level {1}) on server {2}", roleName, level, serverId));
    }

    /// <summary>Starts a payment; the SDK answers on the next frame with PayResult.</summary>
    public static void JALBEBEXPay(string productId, int money, string extra, string tradeNo)
    {
        Debug.Log(string.Format("PlatformJALBEBEX: pay {0} ({1}) for order {2}: {3}", productId, money, tradeNo, PayResult));
        if (Globals.Instance != null)
            Globals.Instance.StartCoroutine(AnswerPay("5," + PayResult));
    }

    static IEnumerator AnswerPay(string message)
    {
        yield return null;
        if (Globals.Instance != null)
            Globals.Instance.SendMessage("AndroidCallBack", message);
    }

    /// <summary>Reports a month card bought; nothing is sent anywhere.</summary>
    public static void BuyMonthVip()
    {
        Debug.Log("PlatformJALBEBEX: month card reported");
    }
}
