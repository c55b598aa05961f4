/*
 * Drives one draggable favor-action card in the NGUI interface. Init copies a
 * FavorData.FavorActionData record into the card's labels and textures, keeps the cost label in
 * step with the record's reactive cost string, and wires the change button. OnSafeStart attaches
 * drag handling to the main widget and forwards each drag event to the public callbacks. While a
 * drag is under way, the root UIWidget is swapped for a high-depth UIPanel. Child components are
 * reached through properties that look up each path under this transform and keep the result in a
 * weak-reference cache.
 */
using System;
using System.Collections.Generic;
using TCG;
using UnityEngine;


[BindInterface(typeof(ITemplateActionCard))]
public class TemplateActionCard : TemplateBase
{

	/// <summary>
	/// Child paths relative to this transform; each property below pairs one path with a cache key,
	/// and the RespondData helpers reuse the same paths.
	/// </summary>
	private const string m_ChangeBtn_PATH = "ChangeBtn";
	private const string m_MainWidget_PATH = "MainWidget";
	private const string m_actionName_PATH = "MainWidget/ActionName";
	private const string m_Icon_PATH = "MainWidget/Icon";
	private const string m_CoinIcon_PATH = "MainWidget/CostCoinWidget/CoinIcon";
	private const string m_CostNum_PATH = "MainWidget/CostCoinWidget/CostNum";
	private const string m_RewardIcon_PATH = "MainWidget/GetRewardWidget/RewardIcon";
	private const string m_RewardNum_PATH = "MainWidget/GetRewardWidget/RewardNum";
	private const string m_FavorRewardIcon_PATH = "MainWidget/GetFavorWidget/RewardIcon";
	private const string m_FavorRewardNum_PATH = "MainWidget/GetFavorWidget/RewardNum";
	private const string m_Alignment_PATH = "MainWidget/Alignment";
	private const string m_IconFram_PATH = "MainWidget/IconFram";
	private const string m_NeedLevel_PATH = "MainWidget/NeedLevel";
	private const string m_labCoolDown_PATH = "MainWidget/cooldown";
	private const string m_currencyIcon_PATH = "MainWidget/FramWidget/Icon";

	private UIDragDropItem m_dragHandle;
	private UIEventListener m_eventListener;
	private FavorData.FavorActionData m_favorActionData;

	/// <summary>
	/// Maps a property name such as "m_CostNum" to a weak reference to the found object, so
	/// repeated reads skip the transform search without the cache itself keeping the object alive.
	/// </summary>
	private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();

	public TemplateActionCard() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

	public virtual Dictionary<string, WeakReference> componentCache { get { return _componentCache; } }

	public virtual GameObject m_ChangeBtn { get { return this.searchComponent("m_ChangeBtn", m_ChangeBtn_PATH); } }
	public virtual UIWidget m_MainWidget { get { return this.searchComponent<UIWidget>("m_MainWidget", m_MainWidget_PATH); } }
	public virtual UILabel m_actionName { get { return this.searchComponent<UILabel>("m_actionName", m_actionName_PATH); } }
	public virtual UITexture m_Icon { get { return this.searchComponent<UITexture>("m_Icon", m_Icon_PATH); } }
	public virtual UISprite m_CoinIcon { get { return this.searchComponent<UISprite>("m_CoinIcon", m_CoinIcon_PATH); } }
	public virtual UILabel m_CostNum { get { return this.searchComponent<UILabel>("m_CostNum", m_CostNum_PATH); } }
	public virtual UISprite m_RewardIcon { get { return this.searchComponent<UISprite>("m_RewardIcon", m_RewardIcon_PATH); } }
	public virtual UILabel m_RewardNum { get { return this.searchComponent<UILabel>("m_RewardNum", m_RewardNum_PATH); } }
	public virtual UISprite m_FavorRewardIcon { get { return this.searchComponent<UISprite>("m_FavorRewardIcon", m_FavorRewardIcon_PATH); } }
	public virtual UILabel m_FavorRewardNum { get { return this.searchComponent<UILabel>("m_FavorRewardNum", m_FavorRewardNum_PATH); } }
	public virtual UITexture m_Alignment { get { return this.searchComponent<UITexture>("m_Alignment", m_Alignment_PATH); } }
	public virtual UITexture m_IconFram { get { return this.searchComponent<UITexture>("m_IconFram", m_IconFram_PATH); } }
	public virtual GameObject m_NeedLevel { get { return this.searchComponent("m_NeedLevel", m_NeedLevel_PATH); } }
	public virtual UILabel m_labCoolDown { get { return this.searchComponent<UILabel>("m_labCoolDown", m_labCoolDown_PATH); } }
	public virtual UISprite m_currencyIcon { get { return this.searchComponent<UISprite>("m_currencyIcon", m_currencyIcon_PATH); } }

	/// <summary>
	/// Returns the cached component when the entry exists and its target has not been collected;
	/// otherwise it finds the child at path, takes its T component and replaces the entry. A second
	/// read of m_CostNum, for example, returns the cached UILabel with no FindChild call.
	/// </summary>
	private T searchComponent<T>(string name, string path) where T : Component
	{
		object foundObject = null;
		WeakReference weakref = null;
		componentCache.TryGetValue(name, out weakref);
		if (object.Equals(null, weakref) || object.Equals(null, weakref.Target)) {
			foundObject = this.transform.FindChild(path).GetComponent<T>();
			weakref = new WeakReference(foundObject);
			componentCache[name] = weakref;
		} else {
			foundObject = (T)weakref.Target;
		}
		return (T)foundObject;
	}

	/// <summary>
	/// Same cache logic as the generic overload, but it stores the child GameObject itself, for
	/// entries such as m_ChangeBtn and m_NeedLevel that are used as objects.
	/// </summary>
	private GameObject searchComponent(string name, string path)
	{
		object foundObject = null;
		WeakReference weakref = null;
		componentCache.TryGetValue(name, out weakref);
		if (object.Equals(null, weakref) || object.Equals(null, weakref.Target)) {
			foundObject = this.transform.FindChild(path).gameObject;
			weakref = new WeakReference(foundObject);
			componentCache[name] = weakref;
		} else {
			foundObject = (GameObject)weakref.Target;
		}
		return (GameObject)foundObject;
	}

	/// <summary>
	/// Each helper passes its fixed child path, together with the module, field and responder, to
	/// RespondData.
	/// </summary>
	private void RespondData_MainWidget(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIWidget> responder){
		this.RespondData<UIWidget>(m_MainWidget_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_actionName(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder){
		this.RespondData<UILabel>(m_actionName_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_Icon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder){
		this.RespondData<UITexture>(m_Icon_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_CoinIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder){
		this.RespondData<UISprite>(m_CoinIcon_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_CostNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder){
		this.RespondData<UILabel>(m_CostNum_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_RewardIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder){
		this.RespondData<UISprite>(m_RewardIcon_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_RewardNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder){
		this.RespondData<UILabel>(m_RewardNum_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_FavorRewardIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder){
		this.RespondData<UISprite>(m_FavorRewardIcon_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_FavorRewardNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder){
		this.RespondData<UILabel>(m_FavorRewardNum_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_Alignment(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder){
		this.RespondData<UITexture>(m_Alignment_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_IconFram(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder){
		this.RespondData<UITexture>(m_IconFram_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_labCoolDown(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder){
		this.RespondData<UILabel>(m_labCoolDown_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_currencyIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder){
		this.RespondData<UISprite>(m_currencyIcon_PATH, interestDataMdl, interestDataField, responder);
	}

	/// <summary>
	/// Fills the card from one action record and stores it, since the change-button handler and
	/// OnChatInfoChanged read it later.
	/// </summary>
	public void Init(FavorData.FavorActionData favorActionData)
	{
		m_actionName.text = favorActionData.favorAction.Name;
		// The cost label follows the record's reactive string instead of being set once; the
		// subscription is added to Disposable so its release is tied to the template.
		favorActionData.ReactCostStr.SubscribePublish((s) => {m_CostNum.text = s; }).AddTo(Disposable);
		m_RewardNum.text = favorActionData.favorAction.RewardNum.ToString();
		m_FavorRewardNum.text = favorActionData.favorAction.Favor.ToString();
		m_actionName.text = favorActionData.favorAction.Name;
		// Texture paths are built by appending record values, so an icon value of 12 loads
		// "Card/CardIcon/12"; the one Alignment value picks both the badge and the frame.
		m_Icon.mainTexture = GameDataManager.Instance.LoadObject<Texture2D>("Card/CardIcon/"+ favorActionData.favorAction.nIcon);
		m_Alignment.mainTexture = GameDataManager.Instance.LoadObject<Texture2D>("Hero/ActionCardFrame/love_" + favorActionData.favorAction.Alignment);
		m_IconFram.mainTexture = GameDataManager.Instance.LoadObject<Texture2D>("Hero/ActionCardFrame/loveFrame_" + favorActionData.favorAction.Alignment);
		// The level badge shows only when a favor level is required: a requirement of 0 hides it,
		// while 3 shows it with the text "3".
		m_NeedLevel.SetActive(favorActionData.favorAction.FavorLevelRequire > 0);
		m_NeedLevel.GetComponent<UILabel>().text = favorActionData.favorAction.FavorLevelRequire.ToString();
		RewardItemData rewardItemData = new RewardItemData(favorActionData.favorAction.RewardId);
		MGUtility.ChangeAtlas(m_RewardIcon, rewardItemData.m_itemInfo.strAtlas, rewardItemData.strIcon);
		// The button is drawn gray when cards cannot currently be refreshed.
		m_ChangeBtn.GetComponent<UISprite>().Gray = !Globals.Instance.m_favorInfo.m_CardRefreshable;
		m_favorActionData = favorActionData;
		RespondButtonClick(m_ChangeBtn, btn => {
			// The global flag is checked again at click time because it can change after Init drew
			// the button.
			if (!Globals.Instance.m_favorInfo.m_CardRefreshable) return;
			m_favorActionData.ChangeCardWithIdx();
		});
	}
	protected override void OnSafeDestroy()
	{
		
	}
	/// <summary>
	/// Disables the main widget's collider during cooldown, so the card stops getting clicks and
	/// drags; passing false enables it again. It returns with no change when the widget is missing
	/// or has no box collider.
	/// </summary>
	public void RefreshCoolDownState(bool bIsCDing)
	{
		if(m_MainWidget == null || !m_MainWidget.hasBoxCollider)
			return;
		m_MainWidget.collider.enabled = !bIsCDing;
	}

	/// <summary>
	/// Callers must assign all four callbacks before the card is dragged, because the handlers in
	/// OnSafeStart invoke them with no null check.
	/// </summary>
	public Action<GameObject> onDragStart { get; set; }
	public Action<Vector2> onDrag { get; set; }
	public Action<GameObject> onDragEnd { get; set; }
	public Action<GameObject, GameObject> onDrop{get;set;}

	protected override void OnSafeStart()
	{
		// Drag support is added at runtime to the main widget, with no restriction on drag
		// direction.
		m_dragHandle = m_MainWidget.gameObject.AddComponent<UIDragDropItem>();
		m_dragHandle.restriction = UIDragDropItem.Restriction.None;
		m_eventListener= UIEventListener.Get(m_MainWidget.gameObject);
		m_eventListener.onDragStart = go => {
			Debug.Log("$$$ actionCard start Drag");
			// During a drag, the UIWidget on this object is removed and a UIPanel of depth 1000
			// takes its place, so the card draws above other UI. The object is deactivated around
			// the swap and shown again once the panel exists.
			UIWidget mainWidget = this.GetComponent<UIWidget>();
			mainWidget.gameObject.SetActive(false);
			DestroyImmediate(mainWidget);
			UIPanel widgetPanel = this.gameObject.AddComponent<UIPanel>();
			widgetPanel.depth = 1000;
			widgetPanel.gameObject.SetActive(true);
			onDragStart(go);
		};
		m_eventListener.onDrag = (go, delta) => {
			onDrag(delta);
		};
		m_eventListener.onDragEnd = go => {
			// Reverses the drag-start swap: the panel is removed if it is present, and a UIWidget
			// is added back only when none is left.
			UIPanel widgetPanel = this.gameObject.GetComponent<UIPanel>();
			if(widgetPanel !=null)
			{
				DestroyImmediate(widgetPanel);
			}
			UIWidget mainWidget = this.GetComponent<UIWidget>();
			if(mainWidget == null)
			{
				mainWidget = this.gameObject.AddComponent<UIWidget>();
			}
			// The object is toggled off and on to refresh it after the component swap, before
			// onDragEnd runs.
			mainWidget.gameObject.SetActive(false);
			mainWidget.gameObject.SetActive(true);
			
			onDragEnd(go);
		};
		m_eventListener.onDrop = (go, obj) => {
			onDrop(go, obj);
		};
	}

	void onCostStrChanged(string costStr)
	{
		m_CostNum.text= costStr;
	}

	/// <summary>
	/// Ignores its arguments and rereads the cost from the stored record, so Init must have run
	/// first; onCostStrChanged instead takes the new text directly.
	/// </summary>
	void OnChatInfoChanged(params object[] args)
	{
		m_CostNum.text = m_favorActionData.CostStr;
	}
}
