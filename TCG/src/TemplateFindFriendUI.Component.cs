/*
 * Extension methods that give TemplateFindFriendUI cached access to its name input, the tip label
 * inside it, and its find and back buttons. Each looks up its key in componentCache, and only when
 * that gives a null reference resolves the child path under MainWidget, stores the result and
 * returns it, so repeated calls avoid searching the hierarchy.
 */
using UnityEngine;
using System;


public static class TemplateFindFriendUI_ComExt
{
    const string m_NameInput_PATH = @"MainWidget/NameInput";
    /// <summary>
    /// The tip path extends the input's path, so the label is resolved as a child of the name input
    /// object.
    /// </summary>
    const string m_NameTip_PATH = @"MainWidget/NameInput/NameTip";
    const string m_FindBtn_PATH = @"MainWidget/FineBtn";
    const string m_BackBtn_PATH = @"MainWidget/BackBtn";
    
    public static UIInput m_NameInput(this TemplateFindFriendUI mono)
    {
        UnityEngine.Object com = null;
        mono.componentCache.TryGetValue("m_NameInput", out com);
        
        if(object.Equals(null, com))
        {
            com = mono.transform.FindChild(m_NameInput_PATH).GetComponent<UIInput>();
            mono.componentCache["m_NameInput"] = com;
        }
        return (UIInput)com;
    }
    
    public static UILabel m_NameTip(this TemplateFindFriendUI mono)
    {
        UnityEngine.Object com = null;
        mono.componentCache.TryGetValue("m_NameTip", out com);
        
        if(object.Equals(null, com))
        {
            com = mono.transform.FindChild(m_NameTip_PATH).GetComponent<UILabel>();
            mono.componentCache["m_NameTip"] = com;
        }
        return (UILabel)com;
    }
    
    /// <summary>
    /// The buttons are returned as GameObjects; a missing path makes FindChild yield null and the
    /// .gameObject access throw.
    /// </summary>
    public static GameObject m_FindBtn(this TemplateFindFriendUI mono)
    {
        UnityEngine.Object com = null;
        mono.componentCache.TryGetValue("m_FindBtn", out com);
        
        if(object.Equals(null, com))
        {
            com = mono.transform.FindChild(m_FindBtn_PATH).gameObject;
            mono.componentCache["m_FindBtn"] = com;
        }
        return (GameObject)com;
    }
    
    public static GameObject m_BackBtn(this TemplateFindFriendUI mono)
    {
        UnityEngine.Object com = null;
        mono.componentCache.TryGetValue("m_BackBtn", out com);
        
        if(object.Equals(null, com))
        {
            com = mono.transform.FindChild(m_BackBtn_PATH).gameObject;
            mono.componentCache["m_BackBtn"] = com;
        }
        return (GameObject)com;
    }
    
}
