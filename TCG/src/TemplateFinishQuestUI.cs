/*
 * Quest-completion view that lays out rewards in two sections inside a table, one for cards and
 * one for items. Named children are resolved lazily through searchComponent and cached in
 * _componentCache. ReInit fills the sections from a reward list, building card entries from
 * textures produced by Prerender and item entries from a reward item prefab. Textures handed to
 * the card callback are kept in m_cachedTex and released in OnSafeDestroy, and OnSafeStart wires
 * the close area and sets fixed label texts from MessageManager.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using TCG;

[BindInterface(typeof(ITemplateFinishQuestUI))]
public class TemplateFinishQuestUI : TemplateBase, ITemplateFinishQuestUI, IComBindExtension
{
	const string m_QuestName_PATH = @"MainWidget/QuestName";
	const string m_RewardTable_PATH = @"MainWidget/RewardTable";
	const string m_TemplateQuestRewardCard_PATH = @"MainWidget/RewardTable/TemplateQuestRewardCard";
	const string m_TemplateRewardCardGrid_PATH = @"MainWidget/RewardTable/TemplateQuestRewardCard/MainWidget/Grid";
	const string m_TemplateQuestRewardItem_PATH = @"MainWidget/RewardTable/TemplateQuestRewardItem";
	const string m_TemplateRewardItemGrid_PATH = @"MainWidget/RewardTable/TemplateQuestRewardItem/MainWidget/Grid";
	const string m_closeTriggerArea_PATH = @"MainWidget/FramWidget/BlackPanel/BlackBG";
	/// <summary>
	/// Resource paths loaded through GameDataManager.LoadObject and instantiated once per reward;
	/// unlike the _PATH constants, they are not relative to this transform.
	/// </summary>
	const string rewardIconPath = @"Prefab/UI/TemplateUI/QuestUI/TemplateQRItem";
	const string rewardCardIconPath = @"Prefab/UI/TemplateUI/QuestUI/TemplateQRCard1";



	private Dictionary<string, UnityEngine.Object> _componentCache;
	/// <summary>
	/// Holds every texture given to a card callback so OnSafeDestroy can release it through
	/// Prerender.
	/// </summary>
	private ArrayList m_cachedTex;

    /// <summary>
    /// Both collections are created here, so componentCache is already set when any accessor runs.
    /// </summary>
    public TemplateFinishQuestUI() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
        m_cachedTex = new ArrayList();
        _componentCache = new Dictionary<string, UnityEngine.Object>();
    }

    public virtual Dictionary<string, UnityEngine.Object> componentCache {  get { return _componentCache;}}
    


    public virtual UILabel m_QuestName {  get { return searchComponent<UILabel>("m_QuestName", m_QuestName_PATH);} }
    
    public virtual UITable m_RewardTable {  get { return searchComponent<UITable>("m_RewardTable", m_RewardTable_PATH);} }
    
    public virtual UIWidget m_TemplateQuestRewardCard {  get { return searchComponent<UIWidget>("m_TemplateQuestRewardCard", m_TemplateQuestRewardCard_PATH);} }
    
    public virtual UIGrid m_TemplateRewardCardGrid {  get { return searchComponent<UIGrid>("m_TemplateRewardCardGrid", m_TemplateRewardCardGrid_PATH);} }
    
    public virtual UIWidget m_TemplateQuestRewardItem {  get { return searchComponent<UIWidget>("m_TemplateQuestRewardItem", m_TemplateQuestRewardItem_PATH);} }
    
    public virtual UIGrid m_TemplateRewardItemGrid {  get { return searchComponent<UIGrid>("m_TemplateRewardItemGrid", m_TemplateRewardItemGrid_PATH);} }



	//Clickable control: Quad, collider  must not be null.
	public virtual GameObject m_closeTriggerArea { get { return searchComponent("m_closeTriggerArea", m_closeTriggerArea_PATH); } }


	/// <summary>
	/// Returns the cached entry for name; only when that is a null reference does it find the child
	/// at path and cache its T component. If the component is absent, null is cached and the next
	/// call searches again.
	/// </summary>
	T searchComponent<T>(string name, string path) where T : Component
    {
        UnityEngine.Object com = null;
        componentCache.TryGetValue(name, out com);
        if(object.Equals(null, com))
        {
            com = transform.FindChild(path).GetComponent<T>();
            componentCache[name] = com;
        }
        return (T)com;
    }

    /// <summary>
    /// Same cache lookup as the generic overload, but stores the child GameObject itself, as used
    /// for the click target m_closeTriggerArea.
    /// </summary>
    GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object com = null;
        componentCache.TryGetValue(name, out com);
        if (object.Equals(null, com))
        {
            com = transform.FindChild(path).gameObject;
            componentCache[name] = com;
        }
        return (GameObject)com;
    }
    
    /// <summary>
    /// Each RespondData_ helper passes its element's path to the base RespondData, along with the
    /// data module, field name and a responder typed for that element.
    /// </summary>
    void RespondData_QuestName(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_QuestName_PATH, interestDataMdl, interestDataField, responder);
    }
    
    void RespondData_RewardTable(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UITable> responder)
    {
        RespondData<UITable>(m_RewardTable_PATH, interestDataMdl, interestDataField, responder);
    }
    
    void RespondData_TemplateQuestRewardCard(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIWidget> responder)
    {
        RespondData<UIWidget>(m_TemplateQuestRewardCard_PATH, interestDataMdl, interestDataField, responder);
    }
    
    void RespondData_TemplateRewardCardGrid(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder)
    {
        RespondData<UIGrid>(m_TemplateRewardCardGrid_PATH, interestDataMdl, interestDataField, responder);
    }
    
    void RespondData_TemplateQuestRewardItem(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIWidget> responder)
    {
        RespondData<UIWidget>(m_TemplateQuestRewardItem_PATH, interestDataMdl, interestDataField, responder);
    }
    
    void RespondData_TemplateRewardItemGrid(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder)
    {
        RespondData<UIGrid>(m_TemplateRewardItemGrid_PATH, interestDataMdl, interestDataField, responder);
    }

    protected override void OnSafeDestroy()
    {
        // Entries are only ever added to m_cachedTex, so textures collected over several ReInit
        // calls are all released here at destruction.
        foreach (Texture2D tex in m_cachedTex)
        {
            Prerender.ReleaseTexture(tex);
        }
    }

    public void ReInit(QuestInfo.IRewardList[] rewards)
    {
        // A section is shown only if at least one reward of its kind exists: two cards and no
        // items shows the card section and hides the item one, and an empty array hides both.
        bool hasCard = Array.Exists(rewards, info => info.isCard);
        bool hasItem = Array.Exists(rewards, info => !info.isCard);
        m_TemplateQuestRewardCard.gameObject.SetActive(hasCard);
        m_TemplateQuestRewardItem.gameObject.SetActive(hasItem);

        // Entries are appended to the grids without removing earlier children, so each call adds
        // to what is already there.
        Array.ForEach(rewards, reward =>
        {
            if (reward.isCard)
            {
                // The card entry is built inside this callback, so it exists only once Prerender
                // invokes it with the texture.
                Prerender.CreateCardTex(reward.RewardID, 256, (Texture tex) =>
                {
                    GameObject cardObj = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(rewardCardIconPath)) as GameObject;
                    UITexture cardTex = cardObj.GetComponent<UITexture>();
                    m_TemplateRewardCardGrid.AddChild(cardObj.transform);
                    cardObj.transform.localScale = Vector3.one;
                    // repositionNow asks the NGUI grid to lay out its children again on its next
                    // update, taking in the new entry.
                    m_TemplateRewardCardGrid.repositionNow = true;
                    cardTex.mainTexture = tex;
                    m_cachedTex.Add(tex);
                }, null, 0);
            }
            else
            {
                GameObject itemObj = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(rewardIconPath)) as GameObject;
                TemplateRewardItem rewardItem = itemObj.GetComponent<TemplateRewardItem>();
                // Item rewards carry a count, passed as reward.RewardNum, while card entries get
                // none.
                RewardItemData itemData = new RewardItemData(reward.RewardID);
                rewardItem.SetRewardAtt(itemData, true, reward.RewardNum, true, string.Empty, true);
                m_TemplateRewardItemGrid.AddChild(rewardItem.transform);
                rewardItem.transform.localScale = Vector3.one;
                m_TemplateRewardItemGrid.repositionNow = true;
            }
        });
        // The table is flagged after the grids are filled so it re-lays the two sections around
        // their new contents.
        m_RewardTable.repositionNow = true;
    }

    protected override void OnSafeStart()
    {
        // Clicking the black background area closes the view through OnCloseClick.
        RespondButtonClick(m_closeTriggerArea, OnCloseClick);
        // Label texts come from MessageManager by message ID, with a colon appended to the intro
        // label.
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/OKBtn/Label").text = MessageManager.Instance.GetMessageInfo(604);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/Label").text = MessageManager.Instance.GetMessageInfo(2950);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/IntroLab").text = MessageManager.Instance.GetMessageInfo(1900) + ":";
    }
}
