/*
 * Gives TemplateWriteMailUI lazily cached access to five children of its mail-writing form. Each
 * accessor looks in the instance's componentCache under its own key. When nothing is cached there,
 * it finds the child by a fixed path, stores either the GameObject or the named component, and
 * returns it cast to that type. Later calls on the same instance skip the search.
 */
using UnityEngine;

public static class TemplateWriteMailUI_ComExt
{
    public static GameObject m_BackBtn(this TemplateWriteMailUI mono)
    {
        UnityEngine.Object obj = null;
        mono.componentCache.TryGetValue("m_BackBtn", out obj);
        // The static object.Equals(null, obj) is true only when obj is a null reference, for
        // example when the key has never been stored.
        if (object.Equals(null, obj))
        {
            // FindChild gives null for a path that does not exist, so a missing child fails here
            // with a NullReferenceException instead of being cached.
            obj = mono.transform.FindChild(m_BackBtn_PATH).gameObject;
            mono.componentCache["m_BackBtn"] = obj;
        }
        // The cast only works because each key is written by a single accessor, always with the
        // same type.
        return (GameObject)obj;
    }

    public static UILabel m_ChoosePlayerBtn(this TemplateWriteMailUI mono)
    {
        UnityEngine.Object obj = null;
        mono.componentCache.TryGetValue("m_ChoosePlayerBtn", out obj);
        if (object.Equals(null, obj))
        {
            // What this returns is the UILabel component on that child, not its GameObject.
            obj = mono.transform.FindChild(m_ChoosePlayerBtn_PATH).GetComponent<UILabel>();
            mono.componentCache["m_ChoosePlayerBtn"] = obj;
        }
        return (UILabel)obj;
    }

    public static UIInput m_TitleInput(this TemplateWriteMailUI mono)
    {
        UnityEngine.Object obj = null;
        mono.componentCache.TryGetValue("m_TitleInput", out obj);
        if (object.Equals(null, obj))
        {
            obj = mono.transform.FindChild(m_TitleInput_PATH).GetComponent<UIInput>();
            mono.componentCache["m_TitleInput"] = obj;
        }
        return (UIInput)obj;
    }

    public static UIInput m_ContentInput(this TemplateWriteMailUI mono)
    {
        UnityEngine.Object obj = null;
        mono.componentCache.TryGetValue("m_ContentInput", out obj);
        if (object.Equals(null, obj))
        {
            obj = mono.transform.FindChild(m_ContentInput_PATH).GetComponent<UIInput>();
            mono.componentCache["m_ContentInput"] = obj;
        }
        return (UIInput)obj;
    }

    public static GameObject m_SendBtn(this TemplateWriteMailUI mono)
    {
        UnityEngine.Object obj = null;
        mono.componentCache.TryGetValue("m_SendBtn", out obj);
        if (object.Equals(null, obj))
        {
            obj = mono.transform.FindChild(m_SendBtn_PATH).gameObject;
            mono.componentCache["m_SendBtn"] = obj;
        }
        return (GameObject)obj;
    }

    /// <summary>
    /// These paths are relative to the TemplateWriteMailUI's own transform, and the accessors above
    /// only work while the hierarchy matches them.
    /// </summary>
    private const string m_BackBtn_PATH = "MainWidget/BackPanel/BackBtn";

    private const string m_ChoosePlayerBtn_PATH = "MainWidget/ChoosePlayerBtn";

    private const string m_TitleInput_PATH = "MainWidget/TitleInput";

    private const string m_ContentInput_PATH = "MainWidget/ContentInput";

    private const string m_SendBtn_PATH = "MainWidget/SendBtn";
}
