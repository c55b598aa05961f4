/*
 * code generator        : Json2MonoUI.exe
 * code template version : v2.0
 * Json2MonoUI version   : 1.0.0.0
 * generated at          : 10/24/2016 3:31:04 PM
 */

using System;
using UnityEngine;

#region GeneratedExtension方案(可支持多人协同)

/// <summary>
/// Extension methods give TemplateFriendOtherUI lazy access to its four state widgets under
/// MainWidget. Each method caches its result in mono.componentCache. Because the out argument is a
/// UnityEngine.Object, that dictionary must store UnityEngine.Object values directly, with no weak
/// references.
/// </summary>
public static class TemplateFriendOtherUI_ComExt
{
    private const string m_FindFriendWidget_PATH = "MainWidget/FindFriendWidget";
    private const string m_CantFindFriendWidget_PATH = "MainWidget/CantFindFriendWidget";
    /// <summary>
    /// These strings spell "Chanllenge" and must match the child names in the hierarchy, not the
    /// method names.
    /// </summary>
    private const string m_WaitChallengeWidget_PATH = "MainWidget/WaitChanllengeWidget";
    private const string m_EndChallengeWidget_PATH = "MainWidget/EndChanllengeWidget";


    public static UIWidget m_FindFriendWidget(this TemplateFriendOtherUI mono)
    {
        UnityEngine.Object result = null;

        // TryGetValue leaves result null when the key is absent. object.Equals(null, result) is a
        // plain reference test, so the search runs only when the key is absent or holds a null
        // reference.
        mono.componentCache.TryGetValue("m_FindFriendWidget", out result);
        if (object.Equals(null, result))
        {
            // A missing child makes FindChild return null, and the GetComponent call then throws.
            // A child without a UIWidget stores null, so the next call searches again.
            result = mono.transform.FindChild(m_FindFriendWidget_PATH).GetComponent<UIWidget>();
            mono.componentCache["m_FindFriendWidget"] = result;
        }

        return (UIWidget)(object)result;
    }
    public static UIWidget m_CantFindFriendWidget(this TemplateFriendOtherUI mono)
    {
        UnityEngine.Object result = null;

        mono.componentCache.TryGetValue("m_CantFindFriendWidget", out result);
        if (object.Equals(null, result))
        {
            result = mono.transform.FindChild(m_CantFindFriendWidget_PATH).GetComponent<UIWidget>();
            mono.componentCache["m_CantFindFriendWidget"] = result;
        }

        return (UIWidget)(object)result;
    }
    public static UIWidget m_WaitChallengeWidget(this TemplateFriendOtherUI mono)
    {
        UnityEngine.Object result = null;

        mono.componentCache.TryGetValue("m_WaitChallengeWidget", out result);
        if (object.Equals(null, result))
        {
            result = mono.transform.FindChild(m_WaitChallengeWidget_PATH).GetComponent<UIWidget>();
            mono.componentCache["m_WaitChallengeWidget"] = result;
        }

        return (UIWidget)(object)result;
    }
    public static UIWidget m_EndChallengeWidget(this TemplateFriendOtherUI mono)
    {
        UnityEngine.Object result = null;

        mono.componentCache.TryGetValue("m_EndChallengeWidget", out result);
        if (object.Equals(null, result))
        {
            result = mono.transform.FindChild(m_EndChallengeWidget_PATH).GetComponent<UIWidget>();
            mono.componentCache["m_EndChallengeWidget"] = result;
        }

        return (UIWidget)(object)result;
    }
}

#endregion
