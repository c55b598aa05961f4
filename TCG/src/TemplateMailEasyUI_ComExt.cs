/*
 * Extension methods give TemplateMailEasyUI lazy access to its child widgets under MainWidget.
 * Each looks up the instance's componentCache by name, finds the child by path on a miss, and
 * caches the object.
 */
using System;
using UnityEngine;

public static class TemplateMailEasyUI_ComExt {
    private const string m_selectBtn_PATH = "MainWidget";
    public static GameObject m_selectBtn(this TemplateMailEasyUI mono) {
        UnityEngine.Object obj = null;
        mono.componentCache.TryGetValue("m_selectBtn", out obj);
        // object.Equals(null, obj) is a plain reference test, so only an absent or null entry
        // triggers a lookup; an entry holding a destroyed object is returned unchanged.
        if (object.Equals(null, obj)) {
            obj = mono.transform.FindChild(m_selectBtn_PATH).gameObject;
            mono.componentCache["m_selectBtn"] = obj;
        }
        return (GameObject)obj;
    }
    private const string m_GiftType_PATH = "MainWidget/GiftType";
    /// <summary>
    /// The cached value must be the UISprite stored here, since the cast below assumes that type
    /// for this key.
    /// </summary>
    public static UISprite m_GiftType(this TemplateMailEasyUI mono) {
        UnityEngine.Object obj = null;
        mono.componentCache.TryGetValue("m_GiftType", out obj);
        if (object.Equals(null, obj)) {
            obj = mono.transform.FindChild(m_GiftType_PATH).gameObject.GetComponent<UISprite>();
            mono.componentCache["m_GiftType"] = obj;
        }
        return (UISprite)obj;
    }
    private const string m_MailTitle_PATH = "MainWidget/MailTitle";
    public static UILabel m_MailTitle(this TemplateMailEasyUI mono) {
        UnityEngine.Object obj = null;
        mono.componentCache.TryGetValue("m_MailTitle", out obj);
        if (object.Equals(null, obj)) {
            obj = mono.transform.FindChild(m_MailTitle_PATH).gameObject.GetComponent<UILabel>();
            mono.componentCache["m_MailTitle"] = obj;
        }
        return (UILabel)obj;
    }


}
