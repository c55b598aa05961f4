/*
 * Extension methods giving TemplateFavorRewardView cached access to its black background object
 * and its reward UIGrid. They use the same lookup as the other component extensions: read a fixed
 * key from componentCache, and only on a null reference search the child path, cache the result
 * and return it.
 */
using UnityEngine;
using System;


public static class TemplateFavorRewardView_ComExt
{
    const string m_BlackBg_PATH = @"BlackBg";
    const string m_RewardViewGridList_PATH = @"GalScrollView/RewardViewGrid";
    
    public static GameObject m_BlackBg(this TemplateFavorRewardView mono)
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
    
    /// <summary>
    /// A child without a UIGrid is cached as null, so the next call searches again.
    /// </summary>
    public static UIGrid m_RewardViewGridList(this TemplateFavorRewardView mono)
    {
        UnityEngine.Object com = null;
        mono.componentCache.TryGetValue("m_RewardViewGridList", out com);
        
        if(object.Equals(null, com))
        {
            com = mono.transform.FindChild(m_RewardViewGridList_PATH).GetComponent<UIGrid>();
            mono.componentCache["m_RewardViewGridList"] = com;
        }
        return (UIGrid)com;
    }
    
}
