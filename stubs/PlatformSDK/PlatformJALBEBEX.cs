// Stand-in for the JALBEBEX platform SDK (sign-in, role report, payment): signs in the account the player last typed (or a local guest); a payment answers unpaid.
using System.Collections;
using UnityEngine;

public static class PlatformJALBEBEX
{
    const string KEY_GUEST_ACCOUNT = "PlatformJALBEBEX.GuestAccount";
    const string KEY_GUEST_TOKEN = "PlatformJALBEBEX.GuestToken";

    static string s_accountId;
    static string s_token;

    /// <summary>
    /// The result the SDK sends back (as "5,&lt;result&gt;" to Globals.AndroidCallBack) after a
    /// payment: CANCEL, nothing paid, unless a test sets it otherwise.
    /// </summary>
    public static string PayResult = "CANCEL";

    /// <summary>
    /// Signs in: the account saved by the game's own login (TemplateLoginAndRegister), else a
    /// guest account made once on this machine and kept in PlayerPrefs.
    /// </summary>
    public static void InitSDK()
    {
        string token;
        int accountId;
        if (Singleton<PlayerPrefsManager>.Instance.TryAndGetServerToken(out token, out accountId))
        {
            s_accountId = accountId.ToString();
            s_token = token;
        }
        else
        {
            if (!PlayerPrefs.HasKey(KEY_GUEST_ACCOUNT))
            {
                PlayerPrefs.SetString(KEY_GUEST_ACCOUNT, "guest" + new System.Random().Next(100000, 1000000));
                PlayerPrefs.SetString(KEY_GUEST_TOKEN, System.Guid.NewGuid().ToString("N"));
                PlayerPrefs.Save();
            }
            s_accountId = PlayerPrefs.GetString(KEY_GUEST_ACCOUNT);
            s_token = PlayerPrefs.GetString(KEY_GUEST_TOKEN);
        }
        Debug.Log("PlatformJALBEBEX: signed in as " + s_accountId);
    }

    /// <summary>The signed-in account; false before InitSDK.</summary>
    public static bool GetUserInfo(out string accid, out string tocken, out string sergmntflg)
    {
        accid = s_accountId;
        tocken = s_token;
        sergmntflg = string.Empty;
        return !string.IsNullOrEmpty(s_accountId);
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
