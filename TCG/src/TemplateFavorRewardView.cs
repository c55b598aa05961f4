/*
 * Shows a hero's favor rewards as one row per level that has rewards, each row marked unlocked
 * when its level is not above the hero's current level. Create instantiates the prefab and returns
 * its component. ReInit fills the grid and connects the background click, so it must be called
 * before the view responds to that click. Each call to ReInit adds rows without removing earlier
 * ones.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TemplateFavorRewardView : TemplateBase, IComBindExtension
{
	// Prefab (the precise path, relative to the 'Resources' folder, excluding file extension).
	const string TemplateFavorRewardViewPath = "Prefab/UI/TemplateUI/GALUI/TemplateFavorRewardView";
    Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();

    public TemplateFavorRewardView() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public Dictionary<string, UnityEngine.Object> componentCache
    {
        get { return _componentCache; }
    }

    [BindTarget("BlackBg")]
    GameObject m_BlackBg
    {
        get { return TemplateFavorRewardView_ComExt.m_BlackBg(this); }
    }

    [BindTarget("GalScrollView/RewardViewGrid")]
    UIGrid m_RewardViewGridList
    {
        get { return TemplateFavorRewardView_ComExt.m_RewardViewGridList(this); }
    }
	
    /// <summary>
    /// Loads and instantiates the prefab without a parent; the caller must place the returned view.
    /// </summary>
    public static TemplateFavorRewardView Create()
    {
        GameObject oFavorRewardViewWidget = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateFavorRewardViewPath);
        GameObject oFavorRewardView       = UnityEngine.Object.Instantiate(oFavorRewardViewWidget) as GameObject;
        TemplateFavorRewardView templateFavorRewardView = oFavorRewardView.GetComponent<TemplateFavorRewardView>();
        return templateFavorRewardView;
    }

    public void ReInit (FavorData.FavorHeroData favorHeroData)
    {
        foreach (var list in favorHeroData.AllRewardOfCurrentHero)
        {
            if (list.Value.Count > 0)
            {
                // A level is unlocked once the hero's favor level reaches it: with Lv 3, levels 1
                // to 3 are unlocked and level 4 is not.
                bool bUnlocked = (list.Key <= favorHeroData.Lv) ? true : false; // If this level is unlocked?
                TemplateFavorRewardList templateFavorRewardList = TemplateFavorRewardList.Create();
                templateFavorRewardList.ReInit(favorHeroData, list.Value, list.Key, bUnlocked);
                this.m_RewardViewGridList.AddChild(templateFavorRewardList.transform);
                // Position and scale are reset after AddChild so each row sits at the grid's own
                // scale before the grid repositions it.
                templateFavorRewardList.transform.localPosition = Vector3.zero;
                templateFavorRewardList.transform.localScale = Vector3.one;
            }
        }

        this.m_RewardViewGridList.repositionNow = true;

        RespondButtonClick(m_BlackBg, OnCloseClick);
    }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "FrameAndBGWidget/Label").text = MessageManager.Instance.GetMessageInfo(964);
    }
}
