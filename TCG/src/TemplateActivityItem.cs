/*
 * Builds one collapsible row in an activity list from an activity class record, and creates its
 * child rows. Create loads the prefab, then sets the record, which OnSafeStart reads. OnSafeStart
 * fills the header and creates a sub-item for each qualifying sub-activity in the grid, and it
 * destroys the row if the grid ends up with one child or none. It can also show an
 * exchange-currency box and a red-point badge. Tapping the row tweens the detail panel between
 * collapsed and full size, while a coroutine re-lays out the parent table each frame. The
 * UI_REFRESH_ITEM event, registered on awake and removed on destroy, re-runs the emptiness and
 * currency checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TCG;

[BindInterface(typeof(ITemplateActivityItem))]
public class TemplateActivityItem : TemplateBase
{
    /// <summary>
    /// Child paths are relative to this row's transform. The cached component properties and the
    /// RespondData wrappers both resolve widgets through these paths, so renaming a prefab node
    /// means changing it here.
    /// </summary>
    private static class PATH
    {
        //常规路径
        public const string m_Title_PATH = "Title";
        public const string m_SystemIcon_PATH = "System";
        public const string m_ProgressLabBg_PATH = "Sprite";
        public const string m_ProgressLab_PATH = "Progress";
        public const string m_Type_PATH = "Type";
        public const string m_Description_PATH = "Detail/Description";
        public const string m_Detail_PATH = "Detail";
        public const string m_ActivityGrid_PATH = "Detail/SubActivityScroll/Grid";
        public const string m_EndDate_PATH = "Detail/EndDate";
        public const string m_EndTime_PATH = "Detail/EndTime";
        public const string m_ProgressBar_PATH = "Detail/Progress";
        public const string m_ProgressBarLab_PATH = "Detail/Progress/Label";
        public const string m_Rewards_PATH = "Detail/Rewards";
        public const string m_GetRewards_PATH = "Detail/Get";
        public const string m_GetRewardLab_PATH = "Detail/Get/Label";
        public const string m_DetailBg_PATH = "Detail/bg";
		public const string m_TipLabel_PATH = "Detail/TipLabel";
        public const string m_redpoint_PATH = "redpoint";
        public const string m_redpointNum_PATH = "redpointNum";
        public const string m_redpointNumLable_PATH = "redpointNum/LabNum";

        public const string m_InfoBtn_PATH = "InfoBtn";

        public const string m_ItemExchangeIconObj_PATH = "Detail/ItemExchangeIconObj";
        public const string m_ItemExchangeIcon_PATH = "Detail/ItemExchangeIconObj/icon";
        public const string m_ItemExchangeName_PATH = "Detail/ItemExchangeIconObj/name";
        public const string m_ItemExchangeNum_PATH = "Detail/ItemExchangeIconObj/num";
    }

    /// <summary>
    /// Prefab instantiated by Create.
    /// </summary>
    private const string PrefabPath = "Prefab/UI/TemplateUI/Activity/TemplateActivityItem";

    private const string TemplatePVEReward2 = "Prefab/UI/TemplateUI/MailUI/TemplateMailRewardUI";
    private const string TemplateBaseArrayCard = "Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard";
    /// <summary>
    /// Folder prefix joined with the record's BGIcon name to load the row background texture.
    /// </summary>
    private const string ACITIVITY_BG_PATH = "Opening/AcitivityBG/";

    /// <summary>
    /// Set only by Create, and read from OnSafeStart onward, so a row built any other way has no
    /// record to display.
    /// </summary>
    private ActivityMgr.ActivityClassData activity;
    /// <summary>
    /// True from the start of a detail tween until its finish callback; ExpandDetail ignores taps
    /// while it is set.
    /// </summary>
    public bool IsExpanding = false;
    /// <summary>
    /// State the detail panel is heading to: ExpandDetail flips it as soon as a tween starts, not
    /// when the tween ends.
    /// </summary>
    public bool IsExpand = false;
    /// <summary>
    /// Receives this row's GameObject name after a collapse tween finishes.
    /// </summary>
    public Action<string> OnCloseDetailCallback;
    /// <summary>
    /// Receives this row's GameObject name after an expand tween finishes.
    /// </summary>
    public Action<string> OnOpenDetailCallback;
    /// <summary>
    /// Raised whenever the sub-activity grid repositions and when the row removes itself after an
    /// item refresh.
    /// </summary>
    public Action OnCloseRefresh;
    /// <summary>
    /// Given the tapped object's name before expanding; returning true swallows the tap, but the
    /// red point is already cleared by then.
    /// </summary>
    public Predicate<string> OnObjClicked;

    UITable m_parentTable;
    public TemplateActivityItem() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    /// <summary>
    /// Scale (1,0,1) flattens the detail panel to zero height so the row starts collapsed;
    /// ExpandDetail tweens between this value and Vector3.one.
    /// </summary>
    protected override void OnSafeAwake()
    {
        Vector3 v = Vector3.right + Vector3.forward;
        m_Detail.transform.localScale = v;
		// Paired with the UnRegisterEvent in OnSafeDestroy.
		EventManager.RegisterEvent(GameEvent.EventType.UI_REFRESH_ITEM, OnSubItemBtnBehaviour);
    }

    protected override void OnSafeStart()
    {
        // Nearest UITable above this row; ExpandDetail and updateTable reposition it so rows below
        // move as the detail panel grows or shrinks.
        m_parentTable = NGUITools.FindInParents<UITable>(gameObject);
        m_ActivityGrid.onReposition += OnGridReposition;
        m_Title.text = this.activity.ClassInfo.Title;
        m_EndDate.text = this.activity.ClassInfo.ActivityTime;

        m_Description.text = this.activity.ClassInfo.Description;
        // Indexes the first icon unconditionally, so the record needs at least one
        // DiscountTypeIcons entry.
        this.m_SystemIcon.spriteName = activity.ClassInfo.DiscountTypeIcons[0];
        // The type badge needs a second icon entry; with only one, the badge object is hidden.
        if (1 < activity.ClassInfo.DiscountTypeIcons.Count)
        {
            this.m_Type.spriteName = activity.ClassInfo.DiscountTypeIcons[1];
        }
        else
        {
            m_Type.gameObject.SetActive(false);
        }
        UITexture tex = MGUtility.GetCompt<UITexture>(gameObject, "BGTexture");
        tex.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(ACITIVITY_BG_PATH + activity.ClassInfo.BGIcon) as Texture;

        // Sub-activities are filtered by class type: for ItemExchange a sub-item is made only
        // while LimitShopBuyCountLeft is above zero, and for other types only when Num is zero or
        // more. For example, a Num of -1 is skipped.
        this.activity.ActiveSubActivitys.ForEach(data =>
        {
            TemplateActivitySubItem subItem = null;
            if (activity.ClassInfo.Type == ActivityClassInfo.ActivityClassType.ItemExchange)
            {
                if (data.LimitShopBuyCountLeft > 0)
                {
                    subItem = TemplateActivitySubItem.Create(data, activity.ClassType);
                }
            }
            else
            {
                if (data.Num >= 0)
                {
                    subItem = TemplateActivitySubItem.Create(data, activity.ClassType);
                }
            }

            if (null != subItem)
            {
                // Assigning transform.parent keeps the world scale, so the local scale is reset to
                // one afterward so the sub-item isn't shrunk or stretched by the grid's scale.
                subItem.transform.parent = m_ActivityGrid.transform;
                subItem.transform.localScale = Vector3.one;
            }
        });

        // A grid with one child or none counts as having nothing to show. Unity defers Destroy to
        // the end of the frame, so the rest of this method still runs on the doomed row.
        if (m_ActivityGrid.transform.childCount <= 1)
        {
            GameObject.Destroy(this.gameObject);
        }
		
		//活动道具兑换道具处理
        if (activity.ActiveSubActivitys.Count > 0)
        {
            // The exchange box is tied to the first active sub-activity: if a limit-shop config
            // entry matches its activity ID, the box shows the item spent and how much the player
            // has.
            LimitShopItemInfo limitInfo = StaticData.ms_limitShopItemConfig.Find(_item => _item.ActivityID == activity.ActiveSubActivitys[0].Activity.ID);
            if (limitInfo != null)
            {
                m_ItemExchangeIconObj.SetActive(true);
                RewardItemData rewardData = new RewardItemData(limitInfo.UseItemID);
                // IDs 1 and 2 take their display name from message texts, and any other ID looks
                // up the item table, which must contain that ID. All three branches take the icon
                // the same way.
                switch (limitInfo.UseItemID)
                {
                    case 1:
                        MGUtility.ChangeAtlas(m_ItemExchangeIcon, rewardData.m_itemInfo.strAtlas, rewardData.strIcon, false);
                        m_ItemExchangeName.text = MessageManager.Instance.GetMessageInfo(1514);
                        break;
                    case 2:
                        MGUtility.ChangeAtlas(m_ItemExchangeIcon, rewardData.m_itemInfo.strAtlas, rewardData.strIcon, false);
                        m_ItemExchangeName.text = MessageManager.Instance.GetMessageInfo(1518);
                        break;
                    default:
                        MGUtility.ChangeAtlas(m_ItemExchangeIcon, rewardData.m_itemInfo.strAtlas, rewardData.strIcon, false);
                        m_ItemExchangeName.text = StaticData.ms_itemInfoDic[limitInfo.UseItemID].strName;
                        break;
                }
                // getCurrency maps IDs 1 and 2 to user-data balances and reads every other ID from
                // the item inventory.
                m_ItemExchangeNum.text = getCurrency(limitInfo.UseItemID).ToString();
            }

        }
        // Runs after the sub-items are built so the badge matches the record's current red-point
        // count.
        RefreshRedPoint();
        // Laying out the grid here triggers OnGridReposition, which refreshes anchors and raises
        // OnCloseRefresh.
        m_ActivityGrid.Reposition();
        // The info button clears the red point and opens a popup with InnerDescription, parented
        // under the UI root rather than this row so it isn't clipped by the list.
        RespondButtonClick(m_InfoBtn.gameObject, (go) =>
        {
            this.activity.ClearRedPointState();
            RefreshRedPoint();
            var infoUI = TemplateActivityInfo.Create(activity.ClassInfo.InnerDescription);
            infoUI.transform.parent = GameObject.Find("/UI Root").transform;
            infoUI.transform.localScale = Vector3.one;
        });

        // A tap anywhere on the row goes to ExpandDetail, which either opens or closes the detail
        // panel.
        RespondButtonClick(gameObject, ExpandDetail);

        //如果父节点下的第一个孩子是Item，则展开。
        if (transform.parent.GetChild(0) == transform)
        {
            ExpandDetail(gameObject);
        }
    }

    /// <summary>
    /// Runs on UI_REFRESH_ITEM. If the grid is down to one child or none, it removes the row,
    /// clears its red point and raises OnCloseRefresh. Otherwise it refreshes the badge and, when a
    /// limit-shop entry exists, the currency count.
    /// </summary>
    private void OnSubItemBtnBehaviour(object[] objs)
    {
        if (m_ActivityGrid.transform.childCount <= 1)
        {
            GameObject.Destroy(this.gameObject);
            activity.ClearRedPointState();
            RefreshRedPoint();
            if (OnCloseRefresh != null)
            {
                OnCloseRefresh();
            }
            return;
        }

        // Reads the first sub-activity, so the non-removal path relies on ActiveSubActivitys
        // holding at least one entry.
        LimitShopItemInfo limitInfo = StaticData.ms_limitShopItemConfig.Find(_item => _item.ActivityID == activity.ActiveSubActivitys[0].Activity.ID);
        activity.ClearRedPointState();
        RefreshRedPoint();
        if (limitInfo == null)
        {
            return;
        }
        m_ItemExchangeNum.text = getCurrency(limitInfo.UseItemID).ToString();
    }

    /// <summary>
    /// Hooked to the grid's onReposition in OnSafeStart and cleared in OnSafeDestroy.
    /// </summary>
    private void OnGridReposition()
    {
        updateAnchors();
        if (OnCloseRefresh != null)
        {
            OnCloseRefresh();
        }
    }

    /// <summary>
    /// Returns the player's current amount of the given currency or item ID.
    /// </summary>
    private int getCurrency(int id)
    {
        if (id > 0 && id <= 2)
        {
            // 1砖石，2金币
            int[] a = { 0, Globals.Instance.m_userData.m_nRmb, Globals.Instance.m_userData.m_nGold };
            // The array's slot 0 is filler so the ID can index directly. For example, id 2 gives
            // a[2], the m_nGold value. IDs of 0 or below, and above 2, fall through to the
            // inventory count.
            return a[id];
        }

        return Globals.Instance.m_Items.getItemNum(id);
    }

    /// <summary>
    /// Recharge and ItemExchange classes show a numbered badge, and every other class shows a plain
    /// dot. Each branch toggles only its own badge and leaves the other one as it is.
    /// </summary>
    private void RefreshRedPoint()
    {
        int num = activity.GetActivityClassRedPointNum();
        if (activity.ClassInfo.Type == ActivityClassInfo.ActivityClassType.Recharge ||
                activity.ClassInfo.Type == ActivityClassInfo.ActivityClassType.ItemExchange)
        {
            if (num > 0)
            {
                m_redpointNum.gameObject.SetActive(true);
                m_redpointNumLable.text = num.ToString();
            }
            else
            {
                m_redpointNum.gameObject.SetActive(false);
            }
            return;
        }
        if (num > 0)
        {
            m_redpoint.gameObject.SetActive(true);
        }
        else
        {
            m_redpoint.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows a card preview under the UI root when state is true and destroys it when false. A
    /// second show while one is already open does nothing, and a widget with no card info does
    /// nothing.
    /// </summary>
    private void ShowCardTip(GameObject go, bool state)
    {
        BaseArrayCard baseArrayCard = go.GetComponent<BaseArrayCard>();
        if (baseArrayCard.m_cardInfo == null)
        {
            return;
        }
        if (state)
        {
            if (m_objCardView != null)
            {
                return;
            }
            GameObject card1 = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");
            m_objCardView = NGUITools.AddChild(GameObject.Find("/UI Root"), card1);
            TemplateCardView tv = m_objCardView.GetComponent<TemplateCardView>();
            tv.DisplayCard(baseArrayCard.m_cardInfo.nID);
        }
        else
        {
            Singleton<GameDataManager>.Instance.DestroyObject(m_objCardView);
            m_objCardView = null;
        }
    }

    /// <summary>
    /// Clears the red point, offers the tap to OnObjClicked, then tweens the detail panel toward
    /// the opposite of IsExpand over 0.2 seconds. For example, with IsExpand false the scale goes
    /// from (1,0,1) to one, IsExpand becomes true, and on finish OnOpenDetailCallback fires.
    /// </summary>
    public void ExpandDetail(GameObject go)
    {
        activity.ClearRedPointState();
        RefreshRedPoint();
        if (OnObjClicked != null && OnObjClicked(go.name))
        {
            return;
        }

        //显示副活动详情
        Vector3 v = Vector3.right + Vector3.forward;
        Vector3 one = Vector3.one;
        // Taps during a running tween are dropped, so the coroutine and tween are never doubled.
        if (IsExpanding)
            return;

        // The parent table must follow the panel's changing height every frame, so this coroutine
        // runs until the tween's finish callback stops it.
        var co = this.StartCoroutine(updateTable());
        TweenScale ts = UITweener.Begin<TweenScale>(m_Detail.gameObject, 0.2f);
        ts.from = IsExpand ? one : v;
        ts.to = IsExpand ? v : one;

        // The finish callback reads IsExpand after it has been flipped below, so it reports the
        // state just reached.
        ts.SetOnFinished(() =>
        {
            this.StopCoroutine(co);
            // One last reposition and anchor update after the coroutine stops, so the final size
            // is laid out even if the tween ended between coroutine steps.
            m_parentTable.Reposition();
            updateAnchors();
            IsExpanding = false;
            if (IsExpand)
            {
                if(OnOpenDetailCallback != null)
                {
                    OnOpenDetailCallback(gameObject.name);
                }
            }
            else
            {
                if(OnCloseDetailCallback != null)
                {
                    OnCloseDetailCallback(gameObject.name);
                }
            }
        });
        // Both flags change after the tween is set up but in the same frame, so the tween's
        // direction comes from the value IsExpand had before this call.
        IsExpanding = true;
        IsExpand = !IsExpand;
    }
    
    /// <summary>
    /// Loops with no exit of its own: only the StopCoroutine in ExpandDetail's finish callback, or
    /// the row's destruction, ends it.
    /// </summary>
    IEnumerator updateTable()
    {
        while (true)
        {
            m_parentTable.Reposition();
            updateAnchors();
            yield return null;
        }
    }

    /// <summary>
    /// Re-evaluates the anchors of the Get button and the detail background so they follow the
    /// detail panel as its size changes.
    /// </summary>
    void updateAnchors()
    {
        this.m_GetRewards.UpdateAnchors();
        this.m_DetailBg.UpdateAnchors();
    }
    #region 数据监听相应

    /// <summary>
    /// Each RespondData_ wrapper passes one child path from PATH to the base RespondData together
    /// with the data module, field name and typed responder.
    /// </summary>
    void RespondData_Title(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData(PATH.m_Title_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_SystemIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData(PATH.m_SystemIcon_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_ProgressLabBg(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData(PATH.m_ProgressLabBg_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_ProgressLab(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData(PATH.m_ProgressLab_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_Type(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData(PATH.m_Type_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_Description(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData(PATH.m_Description_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_Detail(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIWidget> responder)
    {
        this.RespondData(PATH.m_Detail_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_ActivityGrid(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIGrid> responder)
    {
        this.RespondData(PATH.m_ActivityGrid_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_EndDate(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData(PATH.m_EndDate_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_EndTime(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData(PATH.m_EndTime_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_ProgressBar(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIProgressBar> responder)
    {
        this.RespondData(PATH.m_ProgressBar_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_ProgressBarLab(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData(PATH.m_ProgressBarLab_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_Rewards(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIGrid> responder)
    {
        this.RespondData(PATH.m_Rewards_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_GetRewards(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData(PATH.m_GetRewards_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_GetRewardLab(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData(PATH.m_GetRewardLab_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_DetailBg(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData(PATH.m_DetailBg_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_TipLabel(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData(PATH.m_TipLabel_PATH, interestDataMdl, interestDataField, responder);
    }
	void RespondData_redpoint(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData(PATH.m_redpoint_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_redpointNumLable(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData(PATH.m_redpointNumLable_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_InfoBtn(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData(PATH.m_InfoBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_ItemExchangeIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData(PATH.m_ItemExchangeIcon_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_ItemExchangeName(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData(PATH.m_ItemExchangeName_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_ItemExchangeNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData(PATH.m_ItemExchangeNum_PATH, interestDataMdl, interestDataField, responder);
    }
    #endregion

    #region 组件快捷访问
    /// <summary>
    /// Weak references, keyed by property name, to resolved child components and objects, so
    /// repeated property reads skip the transform search.
    /// </summary>
    private Dictionary<string, System.WeakReference> _componentCache = new Dictionary<string, System.WeakReference>();
    /// <summary>
    /// On a miss, or once the referenced object has been garbage collected, looks up the child by
    /// path, takes its component and stores it. The null test is a plain reference check, so a
    /// destroyed Unity object that is still referenced keeps coming back from the cache.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : UnityEngine.Component
    {
        UnityEngine.Object obj = null;
        WeakReference weakRef;
        componentCache.TryGetValue(name, out weakRef);
        if (object.Equals(null, weakRef)
            || object.Equals(null, weakRef.Target))
        {
            // A path that no longer exists under this transform makes FindChild return null, and
            // the GetComponent call then throws.
            obj = transform.FindChild(path).GetComponent<T>();
            weakRef = new WeakReference(obj);
            componentCache[name] = weakRef;
        }
        else
        {
            obj = (T)weakRef.Target;
        }
        return (T)(object)obj;
    }
    /// <summary>
    /// Same cache-then-search pattern as the generic overload, but returns the child's GameObject
    /// for nodes that are only toggled active.
    /// </summary>
    private GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object obj = null;
        WeakReference weakRef;
        componentCache.TryGetValue(name, out weakRef);
        if (object.Equals(null, weakRef)
            || object.Equals(null, weakRef.Target))
        {
            obj = transform.FindChild(path).gameObject;
            weakRef = new WeakReference(obj);
            componentCache[name] = weakRef;
        }
        else
        {
            obj = (GameObject)weakRef.Target;
        }
        return (GameObject)(object)obj;
    }
    /// <summary>
    /// Virtual so a subclass can supply its own cache.
    /// </summary>
    public virtual Dictionary<string, System.WeakReference> componentCache { get { return _componentCache; } }
    /// <summary>
    /// Each widget property goes through searchComponent, so the first read finds the child and
    /// later reads return the cached reference.
    /// </summary>
    public virtual UILabel m_Title { get { return searchComponent<UILabel>("m_Title", PATH.m_Title_PATH); } }
    public virtual UISprite m_SystemIcon { get { return searchComponent<UISprite>("m_SystemIcon", PATH.m_SystemIcon_PATH); } }
    public virtual UISprite m_ProgressLabBg { get { return searchComponent<UISprite>("m_ProgressLabBg", PATH.m_ProgressLabBg_PATH); } }
    public virtual UILabel m_ProgressLab { get { return searchComponent<UILabel>("m_ProgressLab", PATH.m_ProgressLab_PATH); } }
    public virtual UISprite m_Type { get { return searchComponent<UISprite>("m_Type", PATH.m_Type_PATH); } }
    public virtual UILabel m_Description { get { return searchComponent<UILabel>("m_Description", PATH.m_Description_PATH); } }
    public virtual UIWidget m_Detail { get { return searchComponent<UIWidget>("m_Detail", PATH.m_Detail_PATH); } }
    public virtual UIGrid m_ActivityGrid { get { return searchComponent<UIGrid>("m_ActivityGrid", PATH.m_ActivityGrid_PATH); } }
    public virtual UILabel m_EndDate { get { return searchComponent<UILabel>("m_EndDate", PATH.m_EndDate_PATH); } }
    public virtual UILabel m_EndTime { get { return searchComponent<UILabel>("m_EndTime", PATH.m_EndTime_PATH); } }
    public virtual UIProgressBar m_ProgressBar { get { return searchComponent<UIProgressBar>("m_ProgressBar", PATH.m_ProgressBar_PATH); } }
    public virtual UILabel m_ProgressBarLab { get { return searchComponent<UILabel>("m_ProgressBarLab", PATH.m_ProgressBarLab_PATH); } }
    public virtual UIGrid m_Rewards { get { return searchComponent<UIGrid>("m_Rewards", PATH.m_Rewards_PATH); } }
    public virtual UISprite m_GetRewards { get { return searchComponent<UISprite>("m_GetRewards", PATH.m_GetRewards_PATH); } }
    public virtual UILabel m_GetRewardLab { get { return searchComponent<UILabel>("m_GetRewardLab", PATH.m_GetRewardLab_PATH); } }
    public virtual UISprite m_DetailBg { get { return searchComponent<UISprite>("m_DetailBg", PATH.m_DetailBg_PATH); } }
    public virtual UILabel m_TipLabel { get { return searchComponent<UILabel>("m_TipLabel", PATH.m_TipLabel_PATH); } }
    public virtual UISprite m_redpoint { get { return searchComponent<UISprite>("m_redpoint", PATH.m_redpoint_PATH); } }
    public virtual GameObject m_redpointNum { get { return searchComponent("m_redpointNum", PATH.m_redpointNum_PATH); } }
    public virtual UILabel m_redpointNumLable { get { return searchComponent<UILabel>("m_redpointNumLable", PATH.m_redpointNumLable_PATH); } }
    public virtual UISprite m_InfoBtn { get { return searchComponent<UISprite>("m_InfoBtn", PATH.m_InfoBtn_PATH); } }
    public virtual GameObject m_ItemExchangeIconObj { get { return searchComponent("m_ItemExchangeIconObj", PATH.m_ItemExchangeIconObj_PATH); } }
    public virtual UISprite m_ItemExchangeIcon { get { return searchComponent<UISprite>("m_ItemExchangeIcon", PATH.m_ItemExchangeIcon_PATH); } }
    public virtual UILabel m_ItemExchangeName { get { return searchComponent<UILabel>("m_ItemExchangeName", PATH.m_ItemExchangeName_PATH); } }
    public virtual UILabel m_ItemExchangeNum { get { return searchComponent<UILabel>("m_ItemExchangeNum", PATH.m_ItemExchangeNum_PATH); } }
    #endregion
    /// <summary>
    /// Loads and instantiates the row prefab, reuses its TemplateActivityItem component or adds
    /// one, then stores the record and index. The record must be set here before OnSafeStart runs.
    /// </summary>
    public static TemplateActivityItem Create(ActivityMgr.ActivityClassData activity, int index)
    {
        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateActivityItem.PrefabPath);
        GameObject itemObject = GameObject.Instantiate(prefab) as GameObject;
        TemplateActivityItem item = itemObject.GetComponent<TemplateActivityItem>();
        if (item == null) item = itemObject.AddComponent<TemplateActivityItem>();

        item.activity = activity;
        item.index = index;
        return item;
    }

    int index = -1;
    /// <summary>
    /// Holds the open card preview from ShowCardTip; null whenever no preview is shown, which is
    /// what blocks a second one.
    /// </summary>
    GameObject m_objCardView;

    protected override void OnSafeDestroy()
    {
		// Matches the registration in OnSafeAwake.
		EventManager.UnRegisterEvent(GameEvent.EventType.UI_REFRESH_ITEM, OnSubItemBtnBehaviour);
        // Assigning null removes every onReposition subscriber on the grid, not only
        // OnGridReposition.
        m_ActivityGrid.onReposition = null;
        base.OnSafeDestroy();
    }
}
