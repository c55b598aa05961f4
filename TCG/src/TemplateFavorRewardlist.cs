/*
 * Shows one favor level's reward row: a progress bar for the level, a claimed marker and a grid of
 * reward icons. Create instantiates the row prefab, and ReInit fills it. Each reward becomes an
 * item template when its ID is in the item table, otherwise a card template when the ID is in the
 * card config. An ID found in neither table adds nothing. The UI references come from BindTarget
 * properties whose getters go through TemplateFavorRewardList_ComExt, with componentCache exposed
 * for IComBindExtension.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TemplateFavorRewardList : TemplateBase,IComBindExtension
{
    const string TemplatePVEReward2     = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward2";
    const string TemplateFavorRewardListPath = "Prefab/UI/TemplateUI/GALUI/TemplateFavorRewardList";
	public	Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();
	public Dictionary<string,UnityEngine.Object> componentCache { get { return _componentCache ; }}

    [BindTarget("RewardGrid")]
    private UIGrid m_RewardGrid { get { return TemplateFavorRewardList_ComExt.m_RewardGrid(this); } }

    [BindTarget("LevelSlider")]
    private UIProgressBar m_LevelProgress { get { return TemplateFavorRewardList_ComExt.m_LevelProgress(this); } }

    [BindTarget("HaveGet")]
    private GameObject m_HaveGet { get { return TemplateFavorRewardList_ComExt.m_HaveGet(this); } }

    readonly List<Texture> m_cachedTex =
        new List<Texture>();

    /// <summary>
    /// Each level adds 0.125 to the progress bar.
    /// </summary>
    private const float maxStarFact = 0.125f;
    

    public TemplateFavorRewardList():base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }   


    public static TemplateFavorRewardList Create()
    {
        GameObject templateObj =Singleton<GameDataManager>.Instance.LoadObject(TemplateFavorRewardListPath) as GameObject;
        GameObject obj = GameObject.Instantiate(templateObj) as GameObject;
        TemplateFavorRewardList com = obj.GetComponent<TemplateFavorRewardList>();
        
        return com;
    }

    
    public void ReInit(
        FavorData.FavorHeroData favorHero,
        System.Collections.Generic.List<FavorInfo.FavorHero.Reward> list,
        int lv,
        bool isRewardGotten
        )
    {
        // Level 4 gives 0.5 and level 8 gives 1.0.
        this.m_LevelProgress.value = maxStarFact * lv;
        this.m_HaveGet.SetActive(isRewardGotten);

        var templateRewardPrefab = Singleton<GameDataManager>.Instance.LoadObject(TemplatePVEReward2) as GameObject;

        ReleaseCachedTex();

        // The item table is checked first, so an ID present in both tables is shown as an item.
        list.ForEach(reward => {
            if (StaticData.ms_itemInfoDic.ContainsKey(reward.RewardID))
            {
                GameObject templateReward = GameObject.Instantiate(templateRewardPrefab) as GameObject;
                TemplateRewardItem templateRewardItem = templateReward.GetComponent<TemplateRewardItem>();

                templateRewardItem.SetRewardAtt(reward, true, reward.RewardNum, true, string.Empty, true); 

                m_RewardGrid.AddChild(templateReward.transform);
                // The position and scale are reset after AddChild so that each reward sits in the
                // grid's own space.
                templateReward.transform.localPosition = Vector3.zero;
                templateReward.transform.localScale = Vector3.one;
            }
            else if (StaticData.ms_cardConfigDic.ContainsKey(reward.RewardID))
            {
                TemplateChapterBaseArrayCard chapterCard = TemplateChapterBaseArrayCard.Create(reward.RewardID, reward.RewardNum, 256, true, 1.5f, 0.3f);
                UIPanel cardPnl = chapterCard.GetComponent<UIPanel>();
                // The card's own UIPanel component is removed before it is placed in the grid.
                GameObject.Destroy(cardPnl) ;
                m_RewardGrid.AddChild(chapterCard.transform);
            }
        });
        
    }

    /// <summary>
    /// Releases each texture through Prerender and empties the list, so calling it again frees
    /// nothing twice.
    /// </summary>
    private void ReleaseCachedTex()
    {
        m_cachedTex.ForEach((tex) => {
            Prerender.ReleaseTexture(tex);
        });

        m_cachedTex.Clear();
    }

    
    
    protected override void OnSafeStart() 
    {
        // Label text is message 964 followed by a colon.
        MGUtility.GetCompt<UILabel>(gameObject,"Fram/Label").text = MessageManager.Instance.GetMessageInfo(964) + ":";
    }

    protected override void OnSafeDestroy()
    {
        ReleaseCachedTex();
    }
}
