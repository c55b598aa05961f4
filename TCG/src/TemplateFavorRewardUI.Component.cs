/*
 * Gives TemplateFavorRewardUI lazily resolved, cached access to six elements of its hierarchy
 * through extension methods. Each accessor reads its own fixed key from the instance's
 * componentCache. Only when that lookup gives a null reference does it resolve the child by path,
 * store the result under the same key and return it cast to its type. Later calls therefore skip
 * the hierarchy search, and since all accessors share one dictionary, their keys must stay
 * distinct.
 */
using UnityEngine;
using System;


public static class TemplateFavorRewardUI_ComExt
{
    const string m_TemplateFavorRewardUI_PATH = @"";
    /// <summary>
    /// Paths are relative to the TemplateFavorRewardUI transform and are passed unchanged to
    /// Transform.FindChild.
    /// </summary>
    const string m_RewardGird_PATH = @"RewardScrollView/RewardGrid";
    const string m_RewardBackBtn_PATH = @"BackBtn";
    const string m_GetRewardBtn_PATH = @"GetRewardBtn";
    const string m_BlackBg_PATH = @"FramWidget/BlackBg";
    const string m_CantGetRewardLab_PATH = @"CantGetRewardLab";
    
    public static UIPanel m_TemplateFavorRewardUI(this TemplateFavorRewardUI mono)
    {
        UnityEngine.Object com = null;
        mono.componentCache.TryGetValue("m_TemplateFavorRewardUI", out com);
        
        // object.Equals(null, com) is true only for a null reference, so a missing key or a stored
        // null triggers a fresh search, while any non-null entry is returned as is.
        if(object.Equals(null, com))
        {
            // If GetComponent finds no UIPanel, null is cached and the search repeats on the next
            // call; if the path is absent, FindChild yields null and this line throws.
            com = mono.transform.FindChild(m_TemplateFavorRewardUI_PATH).GetComponent<UIPanel>();
            mono.componentCache["m_TemplateFavorRewardUI"] = com;
        }
        return (UIPanel)com;
    }
    
    public static UIGrid m_RewardGird(this TemplateFavorRewardUI mono)
    {
        UnityEngine.Object com = null;
        mono.componentCache.TryGetValue("m_RewardGird", out com);
        
        if(object.Equals(null, com))
        {
            com = mono.transform.FindChild(m_RewardGird_PATH).GetComponent<UIGrid>();
            mono.componentCache["m_RewardGird"] = com;
        }
        return (UIGrid)com;
    }
    
    /// <summary>
    /// The button, background and label-object accessors cache the child GameObject itself, not a
    /// component on it.
    /// </summary>
    public static GameObject m_RewardBackBtn(this TemplateFavorRewardUI mono)
    {
        UnityEngine.Object com = null;
        mono.componentCache.TryGetValue("m_RewardBackBtn", out com);
        
        if(object.Equals(null, com))
        {
            com = mono.transform.FindChild(m_RewardBackBtn_PATH).gameObject;
            mono.componentCache["m_RewardBackBtn"] = com;
        }
        return (GameObject)com;
    }
    
    public static GameObject m_GetRewardBtn(this TemplateFavorRewardUI mono)
    {
        UnityEngine.Object com = null;
        mono.componentCache.TryGetValue("m_GetRewardBtn", out com);
        
        if(object.Equals(null, com))
        {
            com = mono.transform.FindChild(m_GetRewardBtn_PATH).gameObject;
            mono.componentCache["m_GetRewardBtn"] = com;
        }
        return (GameObject)com;
    }
    
    public static GameObject m_BlackBg(this TemplateFavorRewardUI mono)
    {
        UnityEngine.Object com = null;
        mono.componentCache.TryGetValue("m_BlackBg", out com);
        
        if(object.Equals(null, com))
        {
            com = mono.transform.FindChild(m_BlackBg_PATH).gameObject;
            mono.componentCache["m_BlackBg"] = com;
        }
        return (GameObject)com;
    }
    
    public static GameObject m_CantGetRewardLab(this TemplateFavorRewardUI mono)
    {
        UnityEngine.Object com = null;
        mono.componentCache.TryGetValue("m_CantGetRewardLab", out com);
        
        if(object.Equals(null, com))
        {
            com = mono.transform.FindChild(m_CantGetRewardLab_PATH).gameObject;
            mono.componentCache["m_CantGetRewardLab"] = com;
        }
        return (GameObject)com;
    }
    
}
