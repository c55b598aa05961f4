/*
 * Extension methods give TemplateFavorRewardList lazy lookup of its reward grid, level bar and
 * HaveGet object by child path. Each result is stored in the target's componentCache under its own
 * key as a plain UnityEngine.Object reference, not a weak reference as in the template classes. A
 * result is searched for again only when the stored reference is null.
 */
using UnityEngine;

public static class TemplateFavorRewardList_ComExt {

    #region Properties

    // Component configures
    const string m_RewardGrid_PATH = "RewardGrid";
    const string m_LevelProgress_PATH = "LevelSlider";
    const string m_HaveGet_PATH = "HaveGet";

    public static UIGrid m_RewardGrid(this TemplateFavorRewardList mono) {

        UnityEngine.Object comp = null;
        mono.componentCache.TryGetValue("m_RewardGrid", out comp);
        // object.Equals tests the C# reference, so a missing key leaves comp null and triggers the
        // FindChild lookup.
        if (object.Equals(null, comp))
        {
            comp = mono.transform.FindChild(m_RewardGrid_PATH).GetComponent<UIGrid>();
            mono.componentCache["m_RewardGrid"] = comp;
        }

        return comp as UIGrid;
    }

    public static UIProgressBar m_LevelProgress(this TemplateFavorRewardList mono) {

        UnityEngine.Object comp = null;
        mono.componentCache.TryGetValue("m_LevelProgress", out comp);
        if (object.Equals(null, comp))
        {
            comp = mono.transform.FindChild(m_LevelProgress_PATH).GetComponent<UIProgressBar>();
            mono.componentCache["m_LevelProgress"] = comp;
        }

        return comp as UIProgressBar;
    }

    public static GameObject m_HaveGet(this TemplateFavorRewardList mono) {

        UnityEngine.Object go = null;
        mono.componentCache.TryGetValue("m_HaveGet", out go);
        if (object.Equals(null, go))
        {
            go = mono.transform.FindChild(m_HaveGet_PATH).gameObject;
            mono.componentCache["m_HaveGet"] = go;
        }

        return go as GameObject;
    }
    #endregion

}
