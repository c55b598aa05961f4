/*
 * Fills reward grids with item and card rewards in two ways: ITemplateRewardUIExt does it for any
 * ITemplateRewardUI, and TemplateRewardUI is a popup with its own fixed prefabs. Each reward id is
 * looked up in the item table first and then the card table. Item rows are built right away, while
 * card rows get their texture later from Prerender. That texture is pushed onto a cache and
 * released by popping the cache when the owner is destroyed. For the popup, Create loads the
 * prefab, OnSafeAwake finds the grid, and only then can the Init overloads add rows through
 * InsertRewardItem.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared reward-filling helpers for any ITemplateRewardUI; the implementing type can supply its
/// own item or card prefab through the WithItemPrefab and WithCardPrefab interfaces.
/// </summary>
public static class ITemplateRewardUIExt
{
    const string TemplatePVEReward2     = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward2";
    const string TemplateChapterBaseArrayCard = "Prefab/UI/TemplateUI/PVEPrefab/TemplateChapterBaseArrayCard";
    const string TemplateRewardUIPrefabPath = "Prefab/UI/TemplateUI/Common/TemplateRewardUI";
    const string TemplateMailRewardUIPath  = "Prefab/UI/TemplateUI/MailUI/TemplateMailRewardUI";

    /// <summary>
    /// Textures come off the end of the owner's cache, so they are released in reverse order of
    /// arrival, and the cache is empty afterwards unless a null stopped the loop.
    /// </summary>
    public static void ReleaseCachedTex( this ITemplateRewardUI self)
    {
        if (self.m_cachedTex != null)
        {
            while (self.m_cachedTex.size > 0) // pop all 
            {
                Texture tex = self.m_cachedTex.Pop();
                // Stops at the first null entry; any textures still below it stay in the list
                // unreleased.
                if (tex == null) break;

                Prerender.ReleaseTexture(tex);
            }
        }
    }

    /// <summary>
    /// Rows are added in list order, and each id goes through the Transform overload of
    /// InsertRewardItem.
    /// </summary>
    public static void FillReward( this ITemplateRewardUI self, List<RewardItemData> rewardItems, UIGrid m_RewardGrid, bool rewardItemDispayTips)
    {
        rewardItems.ForEach((RewardItemData reward) => {
            // Every reward from this list is shown with a count of 1.
            self.InsertRewardItem(reward.m_nID, 1, m_RewardGrid, rewardItemDispayTips);
        });
    }

    /// <summary>
    /// Each dictionary value becomes the shown count, and rows follow the dictionary's enumeration
    /// order.
    /// </summary>
    public static void FillReward( this ITemplateRewardUI self, Dictionary<int, int> rewardItemIdWithNum, UIGrid m_RewardGrid, bool rewardItemDispayTips)
    {
        foreach (var row in rewardItemIdWithNum)
        {
            self.InsertRewardItem(row.Key, row.Value, m_RewardGrid, rewardItemDispayTips);
        }
    }

    /// <summary>
    /// Forwards the grid's transform to the Transform overload and drops the returned transform.
    /// </summary>
    public static void InsertRewardItem( this ITemplateRewardUI self ,int RewardID, int RewardNum, UIGrid m_RewardGrid, bool rewardItemDispayTips, bool rewardItemDisplayName = true)
    {
        self.InsertRewardItem( RewardID, RewardNum, m_RewardGrid.transform, rewardItemDispayTips, rewardItemDisplayName);
    }

    // return : inserted reward item transform
    public static Transform InsertRewardItem( this ITemplateRewardUI self ,int RewardID, int RewardNum, Transform m_RewardGrid, bool rewardItemDispayTips, bool rewardItemDisplayName = true)
    {
        // An id found in both tables is shown as an item. An id found in neither creates nothing
        // and returns null.
        if (StaticData.ms_itemInfoDic.ContainsKey(RewardID))
        {
            ITemplateRewardUIWithItemPrefab withItemPrefab = self as ITemplateRewardUIWithItemPrefab;
            bool freeItemPrefab = withItemPrefab != null;
            // Owners that implement ITemplateRewardUIWithItemPrefab supply their own prefab path;
            // all others get the mail reward prefab.
            GameObject templateRewardPrefab = Singleton<GameDataManager>.Instance.LoadObject(freeItemPrefab? withItemPrefab.TemplateRewardItem:TemplateMailRewardUIPath) as GameObject;
            GameObject obj = GameObject.Instantiate(templateRewardPrefab) as GameObject;
            var templateReward = obj.GetComponent<TemplateRewardItem>();
            // The two trailing flags set whether the row shows the item name and whether it shows
            // tips.
            templateReward.SetRewardAtt(new RewardItemData(RewardID), true, RewardNum, rewardItemDisplayName, string.Empty,
                                        rewardItemDispayTips);
            // Uses the grid's AddChild when the target has a UIGrid so the grid keeps its layout;
            // otherwise the object is just parented.
            UIGrid grid = m_RewardGrid.GetComponent<UIGrid>();
            if (grid != null)
            {
                grid.AddChild(obj.transform);
            }
            else
            {
                obj.transform.parent = m_RewardGrid;    
            }
            // Setting Transform.parent keeps the world transform, so the local scale and position
            // are reset to place the row at the parent's origin at unit size.
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            return obj.transform;
        }
        else if (StaticData.ms_cardConfigDic.ContainsKey(RewardID))
        {
            // Despite its name, this variable holds the card-prefab interface, not the item one.
            ITemplateRewardUIWithCardPrefab withItemPrefab = self as ITemplateRewardUIWithCardPrefab;
            bool freeCardPrefab = withItemPrefab != null;

            GameObject templateObj = Singleton<GameDataManager>.Instance.LoadObject(freeCardPrefab? withItemPrefab.TemplateRewardCard:TemplateChapterBaseArrayCard) as GameObject;
            GameObject obj = GameObject.Instantiate(templateObj) as GameObject;
            // The default card prefab holds its texture on a child named "Texture"; a custom card
            // prefab holds it on the root.
            UITexture cardTex = freeCardPrefab? obj.GetComponent<UITexture>() : (obj.transform.FindChild("Texture").GetComponent<UITexture>());

            // The texture can arrive after this method returns; it is recorded in the owner's
            // cache so the owner releases it.
            Prerender.CreateCardTex(RewardID, freeCardPrefab ? withItemPrefab.CardTexSize: 256, (tex) => {
                cardTex.mainTexture = tex;
                cardTex.MakePixelPerfect();
                self.m_cachedTex.Add(tex);
            });
            // Same rule as the item branch: use the grid's AddChild when the target has a UIGrid,
            // otherwise just parent the row.
            UIGrid grid = m_RewardGrid.GetComponent<UIGrid>();
            if (grid != null)
            {
                grid.AddChild(obj.transform);
            }
            else
            {
                obj.transform.parent = m_RewardGrid;    
            }
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            return obj.transform;
        }
        // Reached only when the id is in neither table.
        return null;
    }
}

/// <summary>
/// Reward popup listing item and card rewards in a grid, with an optional press-to-view for cards.
/// </summary>
public class TemplateRewardUI : TemplateBase
{
    const string TemplatePVEReward2     = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward2";
    const string TemplateChapterBaseArrayCard = "Prefab/UI/TemplateUI/PVEPrefab/TemplateChapterBaseArrayCard";
    const string TemplateRewardUIPrefabPath = "Prefab/UI/TemplateUI/Common/TemplateRewardUI";
    const string TemplateMailRewardUIPath  = "Prefab/UI/TemplateUI/MailUI/TemplateMailRewardUI";

    private UIGrid m_RewardGird { get; set; }
    /// <summary>
    /// Holds the single open card view; it stays null while no view is shown.
    /// </summary>
    private GameObject m_objCardView = null;

    /// <summary>
    /// Create sets this. It is passed to item rows as their tips flag and decides whether card rows
    /// get a press view.
    /// </summary>
    public bool rewardItemDispayTips = true;

    /// <summary>
    /// Card texture callbacks fill this cache, and OnSafeDestroy empties it.
    /// </summary>
    readonly BetterList<Texture> m_cachedTex =
        new BetterList<Texture>();


    public TemplateRewardUI():base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    /// <summary>
    /// The prefab must already carry a TemplateRewardUI, because the component is read, not added.
    /// A null or empty title becomes an empty label.
    /// </summary>
    public static TemplateRewardUI Create(string title = null, bool disPlayTips = true)
    {
        GameObject templateObj =Singleton<GameDataManager>.Instance.LoadObject(TemplateRewardUIPrefabPath) as GameObject;
        GameObject obj = GameObject.Instantiate(templateObj) as GameObject;
        TemplateRewardUI com = obj.GetComponent<TemplateRewardUI>();
        com.rewardItemDispayTips = disPlayTips;

        MGUtility.GetCompt<UILabel>(obj,"FramWidget/Title").text = string.IsNullOrEmpty(title)? string.Empty:title;

        return com;
    }


    /// <summary>
    /// Works like the extension's ReleaseCachedTex, but on this popup's own cache; a null entry
    /// ends the loop.
    /// </summary>
    private void ReleaseCachedTex()
    {
        if (m_cachedTex != null)
        {
            while (m_cachedTex.size > 0) // pop all 
            {
                Texture tex = m_cachedTex.Pop();
                if(tex == null) break;

                Prerender.ReleaseTexture(tex);
            }
        }
    }

    protected override void OnSafeAwake()
    {
        // InsertRewardItem adds rows to this grid, so Init only works after Awake has found it.
        m_RewardGird = MGUtility.GetCompt<UIGrid>(gameObject,"RewardScrollView/RewardGrid");
        // A click on the Block widget closes the popup through OnCloseClick.
        RespondButtonClick("FramWidget/Block",new UIEventListener.VoidDelegate(OnCloseClick));
    }

    protected override void OnSafeStart (){

        // The label text comes from the message table each time the popup starts.
        MGUtility.GetCompt<UILabel>(gameObject,"FrameAndBGWidget/Label").text = MessageManager.Instance.GetMessageInfo(1901);
    }

    protected override void OnSafeDestroy()
    {
        ReleaseCachedTex();
    }

    public override void ReInit()
    {

        UIPanel _TemplateOwner = MGUtility.GetCompt<UIPanel>(gameObject, "RewardScrollView");
        // The scroll view panel sits one depth above the template so the rewards draw over its
        // frame.
        _TemplateOwner.depth = this.m_nDepth + 1;

        base.ReInit();
    }

    /// <summary>
    /// Every reward from the list is shown with a count of 1.
    /// </summary>
    public void Init(List<RewardItemData> rewardItems) 
    {
        rewardItems.ForEach((RewardItemData reward) => {
            InsertRewardItem(reward.m_nID, 1 );
        });
    }

    /// <summary>
    /// Each dictionary value is the count shown for its id.
    /// </summary>
    public void Init(Dictionary<int, int> rewardItemIdWithNum) 
    {
        foreach (var row in rewardItemIdWithNum)
        {
            InsertRewardItem(row.Key, row.Value);
        }
    }

    /// <summary>
    /// Unlike the extension, this always uses the fixed mail and chapter prefabs and always adds
    /// rows to m_RewardGird. An id found in neither table is ignored.
    /// </summary>
    private void InsertRewardItem(int RewardID, int RewardNum )
    {
        if (StaticData.ms_itemInfoDic.ContainsKey(RewardID))
        {
            GameObject templateRewardPrefab = Singleton<GameDataManager>.Instance.LoadObject(TemplateMailRewardUIPath) as GameObject;
            GameObject obj = GameObject.Instantiate(templateRewardPrefab) as GameObject;
            var templateReward = obj.GetComponent<TemplateRewardItem>();
            templateReward.SetRewardAtt(new RewardItemData(RewardID), true, RewardNum, true, string.Empty, rewardItemDispayTips);
            m_RewardGird.AddChild(obj.transform);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
        }
        else if (StaticData.ms_cardConfigDic.ContainsKey(RewardID))
        {
            GameObject templateObj = Singleton<GameDataManager>.Instance.LoadObject(TemplateRewardUI.TemplateChapterBaseArrayCard) as GameObject;
            GameObject obj = GameObject.Instantiate(templateObj) as GameObject;
            // The chapter card prefab keeps its texture on a child named "Texture", so that
            // child's UITexture receives the render.
            UITexture cardTex = (obj.transform.FindChild("Texture").GetComponent<UITexture>());

            // Cards here are always rendered at 256, and each texture is cached so OnSafeDestroy
            // can release it.
            Prerender.CreateCardTex(RewardID, 256, (tex) => {
                cardTex.mainTexture = tex;
                cardTex.MakePixelPerfect();
                m_cachedTex.Add(tex);
            });

            m_RewardGird.AddChild(obj.transform);
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;

            // Card rewards only get a press view when tips are enabled.
            if(rewardItemDispayTips)
            {
                GameObject texObj= MGUtility.GetObj(obj, "Texture");
                // The press handler sits on the "Texture" child, and each card row gets its own
                // handler that captures RewardID.
                UIEventListener.Get(texObj).onPress = (GameObject o, bool isPress) =>
                {
                    CardInfo cInfo = null;
                    // The card config is looked up again on each press; if it is missing, the
                    // press does nothing.
                    StaticData.ms_cardConfigDic.TryGetValue(RewardID, out cInfo);
                    if(cInfo == null)
                    {
                        return;
                    }
                    if (isPress)
                    {
                        // Only one card view at a time; further presses while it is open are
                        // ignored.
                        if (m_objCardView != null)
                            return;
                        GameObject cardView = Singleton<GameDataManager>.Instance.LoadObject("Prefab/UI/TemplateUI/ShopUI/CardView") as GameObject;
                        // The view is added under the UI root so it is not clipped by the reward
                        // scroll view.
                        m_objCardView = NGUITools.AddChild(GameObject.Find("/UI Root"), cardView);
                        TemplateCardView templateCardView = m_objCardView.GetComponent<TemplateCardView>();
                        templateCardView.DisplayCard(cInfo.nID);
                    }
                    else
                    {
                        // Releasing the press destroys the view and clears the field, so the next
                        // press can open a new one.
                        Singleton<GameDataManager>.Instance.DestroyObject(m_objCardView);
                        m_objCardView = null;
                    }

                };                
            }
        }
        
    }
    
}
