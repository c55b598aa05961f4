/*
 * code generator        : Json2MonoUI.exe
 * code template version : v2.0
 * Json2MonoUI version   : 1.0.0.0
 * generated at          : 10/18/2016 3:06:10 PM
 */

using System;
using UnityEngine;

#region GeneratedExtension方案(可支持多人协同)

/// <summary>
/// Extension methods give TemplateFriendTalkUI lazy access to its chat widgets. They use the same
/// pattern: on a miss, look up the path under the instance's transform and store the result in
/// mono.componentCache under the method's name.
/// </summary>
public static class TemplateFriendTalkUI_ComExt
{
    #region private_widgets_path
    private const string m_ChatInput_PATH = "MainWidget/ChatInput";
	/// <summary>
	/// ChatTextList and ChatWidget point at the same child. They fetch different component types
	/// from it and cache them under separate keys, so both return non-null only if that child
	/// carries both components.
	/// </summary>
	private const string m_ChatTextList_PATH = "MainWidget/ChatWidget";
	private const string m_ChatWidget_PATH = "MainWidget/ChatWidget";
	private const string m_BackBtn_PATH = "MainWidget/BackBtn";
	private const string m_PlayerName_PATH = "MainWidget/PlayerName";
	#endregion

    #region public_widgets_external_access
	/// <summary>
	/// For example, the first call finds MainWidget/ChatInput, stores its UIInput under
	/// "m_ChatInput", and later calls return the stored value without searching.
	/// </summary>
	public static UIInput m_ChatInput(this TemplateFriendTalkUI mono)
    {
        UnityEngine.Object result = null;

        mono.componentCache.TryGetValue("m_ChatInput", out result);
        if (object.Equals(null, result))
        {
			result = mono.transform.FindChild(m_ChatInput_PATH).GetComponent<UIInput>();
            mono.componentCache["m_ChatInput"] = result;
        }

        return (UIInput)(object)result;
    }
	public static UITextList m_ChatTextList(this TemplateFriendTalkUI mono)
    {
        UnityEngine.Object result = null;

        mono.componentCache.TryGetValue("m_ChatTextList", out result);
        if (object.Equals(null, result))
        {
			result = mono.transform.FindChild(m_ChatTextList_PATH).GetComponent<UITextList>();
            mono.componentCache["m_ChatTextList"] = result;
        }

        return (UITextList)(object)result;
    }
	public static UIWidget m_ChatWidget(this TemplateFriendTalkUI mono)
    {
        UnityEngine.Object result = null;

        mono.componentCache.TryGetValue("m_ChatWidget", out result);
        if (object.Equals(null, result))
        {
			result = mono.transform.FindChild(m_ChatWidget_PATH).GetComponent<UIWidget>();
            mono.componentCache["m_ChatWidget"] = result;
        }

        return (UIWidget)(object)result;
    }
	/// <summary>
	/// Returns and caches the child GameObject itself rather than a component on it.
	/// </summary>
	public static GameObject m_BackBtn(this TemplateFriendTalkUI mono)
    {
        UnityEngine.Object result = null;

        mono.componentCache.TryGetValue("m_BackBtn", out result);
        if (object.Equals(null, result))
        {
			result = mono.transform.FindChild(m_BackBtn_PATH).gameObject;
            mono.componentCache["m_BackBtn"] = result;
        }

        return (GameObject)(object)result;
    }
	/// <summary>
	/// This PlayerName lives under MainWidget. Paths are resolved per class against each instance's
	/// own transform, so this does not clash with TemplateFriendInfoUI's top-level "PlayerName".
	/// </summary>
	public static UILabel m_PlayerName(this TemplateFriendTalkUI mono)
    {
        UnityEngine.Object result = null;

        mono.componentCache.TryGetValue("m_PlayerName", out result);
        if (object.Equals(null, result))
        {
			result = mono.transform.FindChild(m_PlayerName_PATH).GetComponent<UILabel>();
            mono.componentCache["m_PlayerName"] = result;
        }

        return (UILabel)(object)result;
    }
	#endregion
}
#endregion
