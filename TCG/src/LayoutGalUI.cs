/*
 * Drives the hero favor screen: a ring carousel of full-size hero views, a selector bar of hero
 * icons, and drag-and-drop action cards that raise a hero's favor. One reactive value,
 * focusedHero, is the hub. FillAll, SetFocusedHeroWithID and the carousel's snap step write it,
 * and it is also passed to each selector icon. The subscriptions made in OnSafeStart repaint the
 * name, buttons, favor bars and unlock text from it and start a forced focus animation. The
 * carousel keeps its views in the circular order of allGirlNode, and a coroutine lays them out
 * each frame from the selected node outward using three curve assets loaded in OnSafeAwake.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UniRx;

[BindInterfaceAttribute(typeof(ILayoutGalUI))]
public class LayoutGalUI : UIBase {
	/// <summary>
	/// Paths are relative to this layout's transform; the accessors pass them to FindChild and the
	/// RespondData_ helpers pass them to RespondData.
	/// </summary>
	const string m_BackBtnPanel_PATH = "MainWidget/BackBtnPanel";
	const string m_HeroScrollView_PATH = "MainWidget/HeroScrollView";
	const string m_LeftArrow_PATH = "MainWidget/HeroScrollView/LeftArrow";
	const string m_rightArrow_PATH = "MainWidget/HeroScrollView/RightArrow";
	/// <summary>
	/// Same path as m_HeroScrollView, but cached under its own key, so the panel and the scroll
	/// view on that node are looked up independently.
	/// </summary>
	const string m_GirlGridScroll_PATH = "MainWidget/HeroScrollView";
	const string m_HeroGrid_PATH = "MainWidget/HeroScrollView/HeroGrid";
	const string m_Back_PATH = "MainWidget/BackBtnPanel/BackBtn";
	const string m_OutPanel_PATH = "MainWidget/OutPanel";
	const string m_ActionCardGrid_PATH = "MainWidget/OutPanel/ActionCardGrid";
	const string m_TemplateChoseGirlUI_PATH = "MainWidget/TemplateChooseGirlUI";
	const string m_GirlGrid_PATH = "MainWidget/TemplateChooseGirlUI/HeroGrid";
	const string m_LayoutViewFavorShow_PATH = "MainWidget/LayoutViewFavorShow";
	const string m_Tips_PATH = "MainWidget/OutPanel/Tips";
	const string m_girlListLeftArrow_PATH = "MainWidget/OutPanel/LeftArrow";
	const string m_girlListRightArrow_PATH = "MainWidget/OutPanel/RightArrow";
	const string m_favorLv_PATH = "MainWidget/HeartWidget";
	const string m_favorLvNum_PATH = "MainWidget/HeartWidget/FavorLv";
	const string m_favorProgress_PATH = "MainWidget/Slider";
	const string m_story_PATH = "MainWidget/StoryBtn";
	const string m_storyLit_PATH = "MainWidget/StoryBtn/lit";
	const string m_storyHl_PATH = "MainWidget/StoryBtn/hl";
	const string m_date_PATH = "MainWidget/HeroScrollView/DateBtn";
	const string m_detail_PATH = "MainWidget/HeroScrollView/DetailBtn";
	const string m_rewards_PATH = "MainWidget/HeroScrollView/BoxBtn";
	const string m_unlock_PATH = "MainWidget/UnlockBtn";
	const string m_unlockLab_PATH = "MainWidget/UnlockBtn/Label";
	const string m_heroName_PATH = "MainWidget/HeroName";
	const string m_favorProgressLab_PATH = "MainWidget/FavorProgressLab";
	const string m_heroSelectBar_PATH = "MainWidget/HeroSelectBar/Grid";
	const string m_SetGalBtn_PATH = "MainWidget/HeroScrollView/SetGalBtn";
	const string TemplateGirlViewPath = "Prefab/UI/TemplateUI/GALUI/TemplateGirlView";
	const string TemplateActionCardPath = "Prefab/UI/TemplateUI/GALUI/TemplateActionCard";
	const string TemplateChooseGirlUIPath = "Prefab/UI/TemplateUI/GALUI/TemplateChooseGirlUI";
	const string TemplateEasyGirlUIPath = "Prefab/UI/TemplateUI/GALUI/TemplateEasyGirlUI";
	const string tempalteFavorRewardPath = "Prefab/UI/TemplateUI/GALUI/TemplateFavorRewardUI";
	const string TemplateGirlFullPrefab = "Prefab/UI/TemplateUI/GALUI/TemplateGirlFull";
	/// <summary>
	/// Maps a view's local x to a curve time in the carousel: time = 0.5 + x * 0.0015625, so x = 0
	/// gives 0.5, x = 320 gives 1.0 and x = -320 gives 0.0.
	/// </summary>
	const float dragWidthFact = 0.0015625f;
	/// <summary>
	/// Horizontal spacing scale: a neighbour is placed dragOffsetFact * posCurve(time) units left
	/// or right of the node it is laid out from.
	/// </summary>
	const float dragOffsetFact = 350f;

	/// <summary>
	/// Maps accessor names to weak references of found children, so a path is searched again only
	/// when the reference's target is gone.
	/// </summary>
	Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();

	TemplateActionCard m_ActiveActionCard;
	/// <summary>
	/// Component added in OnSafeAwake; it runs the forced focus animations started by the
	/// focusedHero subscription, apart from the drag coroutine kept in cor.
	/// </summary>
	CoroutineMgr CoroutineMgr;
	/// <summary>
	/// The enumerator last handed to CoroutineMgr for a forced focus animation.
	/// </summary>
	IEnumerator focuseAnimation;
	/// <summary>
	/// Hero ID that FillAll focuses. It starts as the current home hero and is overwritten by
	/// SetFocusedHeroWithID even when no view matches.
	/// </summary>
	int DefaultFocusedHeroId;

	// Dictionary of focusedHero and it's head icon on the selectbar
	Dictionary<FavorData.FavorHeroData, GameObject> HeroData2HeroIcon = new Dictionary<FavorData.FavorHeroData, GameObject>();

	// data model observer
	IReactiveProperty<FavorData.FavorHeroData> focusedHero = new ReactiveProperty<FavorData.FavorHeroData>();

	/// <summary>
	/// Each full carousel view mapped to its hero. FillGirlFull adds entries, DestroyCurGirlFull
	/// removes them, and focusedHero2Go inverts the map on demand.
	/// </summary>
	Dictionary<GameObject, FavorData.FavorHeroData> focusedGo2Hero = new Dictionary<GameObject, FavorData.FavorHeroData>();

	BetterList<TemplateActionCard> m_allActionCard = new BetterList<TemplateActionCard>();

	Animator m_cachedAnimator;

	/// <summary>
	/// Portrait transforms in m_GirlGrid mapped to heroes and back. Drop tests, match checks,
	/// sorting and the favor-gain animation all look heroes up here, and a transform missing from
	/// the map is treated as not a portrait.
	/// </summary>
	Dictionary<Transform, FavorData.FavorHeroData> trans2HeroData = new Dictionary<Transform, FavorData.FavorHeroData>();
	Dictionary<FavorData.FavorHeroData, Transform> heroData2Trans = new Dictionary<FavorData.FavorHeroData, Transform>();
	/// <summary>
	/// Widget depth of the focused view, saved by DestroyCurGirlFull so its rebuilt replacement
	/// keeps the same draw order.
	/// </summary>
	int focusedHeroDepth;
	/// <summary>
	/// Carousel views in ring order. FillGirlFull appends to it, and the layout coroutine wraps
	/// from Last to First and back.
	/// </summary>
	LinkedList<GameObject> allGirlNode = new LinkedList<GameObject>();
	/// <summary>
	/// Node the carousel coroutine lays out from; null stops the coroutine at its next frame.
	/// </summary>
	LinkedListNode<GameObject> selectedGirl;
	CurveHandle posCurveHandle;
	CurveHandle scaleCurveHandle;
	CurveHandle alphaCurveHandle;
	/// <summary>
	/// Handle of the drag-driven carousel coroutine, kept so a new drag can stop the running one.
	/// </summary>
	Coroutine cor;
	/// <summary>
	/// When true, the carousel coroutine snaps a node to the centre instead of only laying out
	/// around the selected one.
	/// </summary>
	bool restore;
	bool focuseAciton;

	public LayoutGalUI() : base(UIDefine.LAYOUT_TYPE.LayoutGalUI, UIDefine.UI_DEPTH.LAYOUT) {
	}

	public virtual Dictionary<string, WeakReference> componentCache {
		get { return _componentCache; }
	}

	public virtual UIPanel m_BackBtnPanel {
		get { return searchComponent<UIPanel>("m_BackBtnPanel", m_BackBtnPanel_PATH); }
	}

	public virtual UIPanel m_HeroScrollView {
		get { return searchComponent<UIPanel>("m_HeroScrollView", m_HeroScrollView_PATH); }
	}

	public virtual GameObject m_LeftArrow {
		get { return searchComponent("m_LeftArrow", m_LeftArrow_PATH); }
	}

	public virtual GameObject m_rightArrow {
		get { return searchComponent("m_rightArrow", m_rightArrow_PATH); }
	}

	public virtual UIScrollView m_GirlGridScroll {
		get { return searchComponent<UIScrollView>("m_GirlGridScroll", m_GirlGridScroll_PATH); }
	}

	public virtual UIGrid m_HeroGrid {
		get { return searchComponent<UIGrid>("m_HeroGrid", m_HeroGrid_PATH); }
	}

	public virtual GameObject m_Back {
		get { return searchComponent("m_Back", m_Back_PATH); }
	}

	public virtual UIPanel m_OutPanel {
		get { return searchComponent<UIPanel>("m_OutPanel", m_OutPanel_PATH); }
	}

	public virtual UIGrid m_ActionCardGrid {
		get { return searchComponent<UIGrid>("m_ActionCardGrid", m_ActionCardGrid_PATH); }
	}

	public virtual UIPanel m_TemplateChoseGirlUI {
		get { return searchComponent<UIPanel>("m_TemplateChoseGirlUI", m_TemplateChoseGirlUI_PATH); }
	}

	public virtual UIGrid m_GirlGrid {
		get { return searchComponent<UIGrid>("m_GirlGrid", m_GirlGrid_PATH); }
	}

	public virtual UILabel m_Tips {
		get { return searchComponent<UILabel>("m_Tips", m_Tips_PATH); }
	}

	public virtual GameObject m_girlListLeftArrow {
		get { return searchComponent("m_girlListLeftArrow", m_girlListLeftArrow_PATH); }
	}

	public virtual GameObject m_girlListRightArrow {
		get { return searchComponent("m_girlListRightArrow", m_girlListRightArrow_PATH); }
	}

	public virtual UIProgressBar m_favorLv {
		get { return searchComponent<UIProgressBar>("m_favorLv", m_favorLv_PATH); }
	}

	public virtual UILabel m_favorLvNum {
		get { return searchComponent<UILabel>("m_favorLvNum", m_favorLvNum_PATH); }
	}

	public virtual UIProgressBar m_favorProgress {
		get { return searchComponent<UIProgressBar>("m_favorProgress", m_favorProgress_PATH); }
	}

	public virtual UISprite m_story {
		get { return searchComponent<UISprite>("m_story", m_story_PATH); }
	}

	public virtual UITexture m_storyLit {
		get { return searchComponent<UITexture>("m_storyLit", m_storyLit_PATH); }
	}

	public virtual UISprite m_storyHl {
		get { return searchComponent<UISprite>("m_storyHl", m_storyHl_PATH); }
	}

	public virtual UISprite m_date {
		get { return searchComponent<UISprite>("m_date", m_date_PATH); }
	}

	public virtual UISprite m_detail {
		get { return searchComponent<UISprite>("m_detail", m_detail_PATH); }
	}

	public virtual UISprite m_rewards {
		get { return searchComponent<UISprite>("m_rewards", m_rewards_PATH); }
	}

	public virtual UISprite m_unlock {
		get { return searchComponent<UISprite>("m_unlock", m_unlock_PATH); }
	}

	public virtual UILabel m_unlockLab {
		get { return searchComponent<UILabel>("m_unlockLab", m_unlockLab_PATH); }
	}

	public virtual UILabel m_heroName {
		get { return searchComponent<UILabel>("m_heroName", m_heroName_PATH); }
	}

	public virtual UILabel m_favorProgressLab {
		get { return searchComponent<UILabel>("m_favorProgressLab", m_favorProgressLab_PATH); }
	}

	public virtual UIGrid m_heroSelectBar {
		get { return searchComponent<UIGrid>("m_heroSelectBar", m_heroSelectBar_PATH); }
	}

	public virtual UIToggle m_SetGalBtn {
		get { return searchComponent<UIToggle>("m_SetGalBtn", m_SetGalBtn_PATH); }
	}

	/// <summary>
	/// Returns the cached component while its weak reference still has a target; otherwise it finds
	/// the child at path, caches it under name and returns it. A path with no child makes FindChild
	/// return null and the chained GetComponent call throw.
	/// </summary>
	T searchComponent<T>(string name, string path) where T : Component {
		WeakReference reference;
		componentCache.TryGetValue(name, out reference);
		if (reference == null || reference.Target == null) {
			T component = transform.FindChild(path).GetComponent<T>();
			componentCache[name] = new WeakReference(component);
			return component;
		}
		return (T)reference.Target;
	}

	/// <summary>
	/// Same cache as the generic overload, but it stores the child GameObject itself, for widgets
	/// used only as objects such as buttons and arrows.
	/// </summary>
	GameObject searchComponent(string name, string path) {
		WeakReference reference;
		componentCache.TryGetValue(name, out reference);
		if (reference == null || reference.Target == null) {
			GameObject child = transform.FindChild(path).gameObject;
			componentCache[name] = new WeakReference(child);
			return child;
		}
		return (GameObject)reference.Target;
	}

	/// <summary>
	/// Each RespondData_ helper binds the widget at a fixed path to a data module field through the
	/// base RespondData, reusing the accessors' path constants.
	/// </summary>
	void RespondData_BackBtnPanel(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIPanel> responder) {
		RespondData<UIPanel>(m_BackBtnPanel_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_HeroScrollView(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIPanel> responder) {
		RespondData<UIPanel>(m_HeroScrollView_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_GirlGridScroll(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIScrollView> responder) {
		RespondData<UIScrollView>(m_GirlGridScroll_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_HeroGrid(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder) {
		RespondData<UIGrid>(m_HeroGrid_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_OutPanel(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIPanel> responder) {
		RespondData<UIPanel>(m_OutPanel_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_ActionCardGrid(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder) {
		RespondData<UIGrid>(m_ActionCardGrid_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_TemplateChoseGirlUI(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIPanel> responder) {
		RespondData<UIPanel>(m_TemplateChoseGirlUI_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_GirlGrid(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder) {
		RespondData<UIGrid>(m_GirlGrid_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_LayoutViewFavorShow(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIPanel> responder) {
		RespondData<UIPanel>(m_LayoutViewFavorShow_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_Tips(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder) {
		RespondData<UILabel>(m_Tips_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_favorLv(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIProgressBar> responder) {
		RespondData<UIProgressBar>(m_favorLv_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_favorLvNum(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder) {
		RespondData<UILabel>(m_favorLvNum_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_favorProgress(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIProgressBar> responder) {
		RespondData<UIProgressBar>(m_favorProgress_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_story(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder) {
		RespondData<UISprite>(m_story_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_storyLit(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UITexture> responder) {
		RespondData<UITexture>(m_storyLit_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_storyHl(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder) {
		RespondData<UISprite>(m_storyHl_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_date(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder) {
		RespondData<UISprite>(m_date_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_detail(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder) {
		RespondData<UISprite>(m_detail_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_rewards(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder) {
		RespondData<UISprite>(m_rewards_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_unlock(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder) {
		RespondData<UISprite>(m_unlock_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_unlockLab(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder) {
		RespondData<UILabel>(m_unlockLab_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_heroName(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder) {
		RespondData<UILabel>(m_heroName_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_favorProgressLab(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder) {
		RespondData<UILabel>(m_favorProgressLab_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_heroSelectBar(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder) {
		RespondData<UIGrid>(m_heroSelectBar_PATH, interestDataMdl, interestDataField, responder);
	}

	void RespondData_SetGalBtn(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIToggle> responder) {
		RespondData<UIToggle>(m_SetGalBtn_PATH, interestDataMdl, interestDataField, responder);
	}

	/// <summary>
	/// Linear scan of the selector icons for the hero whose current favor record has heroId;
	/// returns null when none matches.
	/// </summary>
	public GameObject FindGameObjectWithHeroId(int heroId) {
		foreach (KeyValuePair<FavorData.FavorHeroData, GameObject> kvp in HeroData2HeroIcon) {
			if (kvp.Key.curFavorHero.ID == heroId) {
				return kvp.Value;
			}
		}
		return null;
	}

	/// <summary>
	/// Builds a new inverse of focusedGo2Hero on every read, at the cost of one pass over all
	/// views. If two views pointed at one hero, the last one enumerated would win.
	/// </summary>
	Dictionary<FavorData.FavorHeroData, GameObject> focusedHero2Go {
		get {
			Dictionary<FavorData.FavorHeroData, GameObject> dict = new Dictionary<FavorData.FavorHeroData, GameObject> ();
			foreach (var kvp in focusedGo2Hero) {
				dict [kvp.Value] = kvp.Key;
			}
			return dict;
		}
	}

	/// <summary>
	/// Null before FillAll runs, or when no home hero matched DefaultFocusedHeroId.
	/// </summary>
	public FavorData.FavorHeroData GetFocusedHero() {
		return focusedHero.Value;
	}

	/// <summary>
	/// Records heroId for later FillAll calls, then focuses the hero with that ID if it already has
	/// a carousel view; otherwise the focus is left unchanged.
	/// </summary>
	public void SetFocusedHeroWithID(int heroId) {
		DefaultFocusedHeroId = heroId;
		foreach (KeyValuePair<FavorData.FavorHeroData, GameObject> kvp in focusedHero2Go) {
			if (kvp.Key.curFavorHero.ID == DefaultFocusedHeroId) {
				focusedHero.Value = kvp.Key;
				break;
			}
		}
	}

	/// <summary>
	/// Objects that are not carousel views are ignored, for example a view already removed by
	/// DestroyCurGirlFull.
	/// </summary>
	void SetFocusedHero(GameObject go) {
		if (focusedGo2Hero.ContainsKey(go)) {
			focusedHero.Value = focusedGo2Hero[go];
		}
	}

	/// <summary>
	/// Portrait whose BackLight is lit while an action card is dragged; OnDragActionCard turns it
	/// off before lighting another.
	/// </summary>
	Transform activeEaseGirl {
		get;
		set;
	}

	/// <summary>
	/// Runs before OnSafeStart, so CoroutineMgr and the three curve handles exist before any focus
	/// change starts a carousel animation.
	/// </summary>
	protected override void OnSafeAwake () {
		CoroutineMgr = gameObject.AddComponent<CoroutineMgr>();
		DefaultFocusedHeroId = Globals.Instance.m_favorInfo.CurrentHomeHero.curFavorHero.ID;

		posCurveHandle = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/GALUI/GirlPosCurve").GetComponent<CurveHandle>();
		scaleCurveHandle = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/GALUI/GirlScaleCurve").GetComponent<CurveHandle>();
		alphaCurveHandle = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/GALUI/GirlAlphaCurve").GetComponent<CurveHandle>();

		m_SetGalBtn.onChange.Add(new EventDelegate(() => {
			if (!m_SetGalBtn.value) {
				// 不是主界面女仆，不能取消
				m_SetGalBtn.GetComponent<BoxCollider>().enabled = true;
			} else if (m_SetGalBtn.value && focusedHero != null) {
				// 主界面女仆刷新后，禁止再点击防误操作
				m_SetGalBtn.GetComponent<BoxCollider>().enabled = false;

				// Checking the toggle makes the focused hero the home hero; RefreshGirlFull and
				// the focus subscription later compare CurrentHomeHero against the focused hero to
				// set the toggle.
				Globals.Instance.m_favorInfo.SetActiveHomeHero(focusedHero.Value);
			}
		}));
	}

	/// <summary>
	/// Handler for UI_REFRESH_GAL. It ignores args and refreshes only the focused hero's selector
	/// icon and full view, so focusedHero must be set.
	/// </summary>
	public void RefreshUI(object[] args) {
		RefreshGirlGrid();
		RefreshGirlFull();
	}

	/// <summary>
	/// Sets the home toggle and the name, then replaces the focused view. DestroyCurGirlFull must
	/// run first so focusedHeroDepth holds the old depth when FillGirlFull applies it. The new view
	/// is appended to allGirlNode, so it moves to the end of the ring order.
	/// </summary>
	void RefreshGirlFull() {
		m_SetGalBtn.value = Globals.Instance.m_favorInfo.CurrentHomeHero == focusedHero.Value;
		m_heroName.text = focusedHero.Value.CurHeroSkin.strHeroName;
	
		DestroyCurGirlFull();
		FillGirlFull(focusedHero.Value, true);
	}

	/// <summary>
	/// Throws KeyNotFoundException if the focused hero has no view. The view is unlinked from
	/// allGirlNode and focusedGo2Hero before it closes, so the carousel and the inverse lookup stop
	/// seeing it.
	/// </summary>
	void DestroyCurGirlFull() {
		GameObject curGirl = focusedHero2Go[focusedHero.Value];
		TemplateGirlFull tgf = curGirl.GetComponent<TemplateGirlFull>();
		focusedHeroDepth = tgf.GetComponent<UIWidget>().depth;
		allGirlNode.Remove(curGirl);
		focusedGo2Hero.Remove(curGirl);
		tgf.Close();
	}

	/// <summary>
	/// Throws if the focused hero has no selector icon; only that icon is reinitialised.
	/// </summary>
	void RefreshGirlGrid() {
		GameObject item = HeroData2HeroIcon[focusedHero.Value];
		TemplateHeroSelectItem tsi = item.GetComponent<TemplateHeroSelectItem>();
		tsi.ReInit();
	}

	/// <summary>
	/// Stacks panels above this layout's depth m_nDepth: scroll view +1, selector bar panel +3,
	/// choose list +4, out panel +5. The back button panel uses the BACK_BTN base plus the count of
	/// open layouts.
	/// </summary>
	public override void ReInit() {
		if (m_BackBtnPanel != null) {
			m_BackBtnPanel.depth = (int)UIDefine.UI_DEPTH.BACK_BTN + Singleton<UIManager>.Instance.m_nLayoutCount;
		}
		if (m_TemplateChoseGirlUI != null) {
			m_TemplateChoseGirlUI.depth = m_nDepth + 4;
		}
		if (m_HeroScrollView != null) {
			m_HeroScrollView.depth = m_nDepth + 1;
		}
		if (m_OutPanel != null) {
			m_OutPanel.depth = m_nDepth + 5;
		}
		// The depth goes on the selector grid's nearest parent panel, not on the grid itself.
		UIPanel heroSelectBar = NGUITools.FindInParents<UIPanel> (m_heroSelectBar.gameObject);
		heroSelectBar.depth = m_nDepth + 3;
	}

	/// <summary>
	/// Creates a carousel view and a selector icon for every home hero, then focuses the hero
	/// matching DefaultFocusedHeroId. Find yields null when none matches, and the OnSafeStart
	/// subscriptions skip null. restore is set so a running carousel coroutine snaps to the centre,
	/// and both grids are repositioned for their new children.
	/// </summary>
	public void FillAll() {
		List<FavorData.FavorHeroData> _data_ = Globals.Instance.m_favorInfo.AllHomeHeros;
		_data_.ForEach(delegate (FavorData.FavorHeroData data) {
			FillGirlView2Unlock(data);
		});

		focusedHero.Value = _data_.Find(delegate (FavorData.FavorHeroData data) {
			return data.curFavorHero.ID == DefaultFocusedHeroId;
		});

		restore = true;

		m_HeroGrid.repositionNow = true;
		m_ActionCardGrid.repositionNow = true;

		RespondButtonClick(m_girlListLeftArrow, delegate(GameObject btn) {
			m_GirlGridScroll.Flip (false, m_HeroGrid);
		});

		RespondButtonClick(m_girlListRightArrow, delegate(GameObject btn) {
			m_GirlGridScroll.Flip (true, m_HeroGrid);
		});
	}

	/// <summary>
	/// Orders the portraits with FavorHeroData.Sort. Any pair involving a transform not in
	/// trans2HeroData compares as equal (0).
	/// </summary>
	void SortGirlChooseList() {
		m_GirlGrid.sorting = UIGrid.Sorting.Custom;
		m_GirlGrid.onCustomSort = ((Transform a, Transform b) => {
			if (trans2HeroData.ContainsKey(a) && trans2HeroData.ContainsKey(b)) {
				int comp = FavorData.FavorHeroData.Sort(trans2HeroData[a], trans2HeroData[b]);
				return comp;
			} else {
				return 0;
			}
		});
		m_GirlGrid.repositionNow = true;
	}

	/// <summary>
	/// Returns the first portrait, in grid order, whose MainWidget box collider bounds overlap the
	/// active card's; otherwise null. Any exception, such as a missing child or ActiveActionCard
	/// being null, is logged and that portrait is skipped. With no active card every check fails
	/// and null is returned.
	/// </summary>
	Transform CheckDropDown() {
		foreach(Transform child in m_GirlGrid.GetChildList()) {
			try {
				BoxCollider girlSelect = child.FindChild("MainWidget").collider as BoxCollider;
				BoxCollider actionCard = ActiveActionCard.transform.FindChild("MainWidget").collider as BoxCollider;
					
				Bounds selectBounds = girlSelect.bounds;
				Bounds actionCardBounds = actionCard.bounds;

				if (selectBounds.Intersects(actionCardBounds)) {
					return child;
				}
			} catch (Exception e) {
				UnityEngine.Debug.Log("$$$ CheckDropDown Exception:" + e.StackTrace);
			}
		}
		return null;
	}

	TemplateActionCard ActiveActionCard {
		get { return m_ActiveActionCard; }
		set { m_ActiveActionCard = value; }
	}

	/// <summary>
	/// True while base layer 0 is in the state named WindowIn; OnDragActionCardEnd requires this
	/// before a drop counts.
	/// </summary>
	bool isGirlSelectBoxDispay {
		get {
			return m_cachedAnimator.GetCurrentAnimatorStateInfo(0).IsName("WindowIn");
		}
	}

	/// <summary>
	/// Passes fadein as the BoolAction parameter through the sound manager, then re-enables the
	/// animator so the transition plays.
	/// </summary>
	void enableGirlSelectBox(bool fadein) {
		Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_cachedAnimator, "BoolAction", fadein);
		m_cachedAnimator.enabled = true;
	}

	/// <summary>
	/// A drop is applied only when the select box is showing, the card overlaps a portrait and that
	/// hero accepts the card; every other case closes the box and tweens the card back. A card that
	/// cannot be afforded also opens the heart purchase layout.
	/// </summary>
	void OnDragActionCardEnd(GameObject go, FavorData.FavorActionData favorActionData) {
		Transform trans = CheckDropDown();
		bool isGirlPortrait = trans != null && trans2HeroData.ContainsKey(trans);
		bool isMatchActionCard = isGirlPortrait && trans2HeroData[trans].MatchActionCard(favorActionData);
		if (isGirlSelectBoxDispay && isGirlPortrait && isMatchActionCard) {
			FavorData.FavorHeroData favorHero = trans2HeroData[trans];
			if (favorActionData.isAfford) {

				// The card is hidden at once, before the UseActionCardWithIdx result arrives; a
				// non-zero errCode shows it again.
				GameObject activeCardObject = ActiveActionCard.gameObject;
				activeCardObject.SetActive(false);
				// 道具使用
				Globals.Instance.m_favorInfo.UseActionCardWithIdx(favorActionData.CardIdx, favorHero.curFavorHero.ID, (errCode) => {
					if (errCode == 0) {
						if (activeCardObject != null) {
							ActiveActionCard.gameObject.SetActive(false);
							ActiveActionCard = null;
							m_ActionCardGrid.repositionNow = true;
						}

						if (heroData2Trans.ContainsKey(favorHero)) {
							Animator animator = heroData2Trans[favorHero].GetComponent<Animator>();
							UILabel heartNum = MGUtility.GetCompt<UILabel>(heroData2Trans[favorHero].gameObject, "MainWidget/NumWidget/HeartNum");
							// Example: an action that grants 5 favor shows +5.
							heartNum.text = "+" + favorActionData.favorAction.Favor;
							animator.enabled = true;
							Singleton<SoundManager>.Instance.PlaySFXWithAnim(animator, "enable");
							SkeletonAnimation spine = MGUtility.GetCompt<SkeletonAnimation>(heroData2Trans[favorHero].gameObject, "MainWidget/Spine");
							spine.Reset();

							StartCoroutine(AnimatorTracerHelper.OnAnimationFinished(animator, "onfinished", () => {
								if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH)) {
									EventManager.SendEvent(
									GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA,
									TeachManager.MAIN_STATE_TYPE.ON_FAVOR_ADD,
									true);
								}

								// Sort List
								SortGirlChooseList();

								// turn girl pic off
								enableGirlSelectBox(false);

								// check story
								StartCoroutine(AnimatorTracerHelper.OnAnimationFinished(m_cachedAnimator, "WindowOut2", () => {
									// RandomFavorStory may return null. Either way onReward shows
									// the favor reward, after the cutscene when there is one.
									FavorData.FavorStoryData story = Globals.Instance.m_favorInfo.RandomFavorStory(favorActionData,favorHero);
									if (story != null) {
										story.SetTrigged();
										int storyId = story.StoryID;
										Globals.Instance.m_cutSceneMgr.PlayCutScene(storyId, ()=>{
											onReward(null, favorActionData);
										});
									} else {
										onReward(null, favorActionData);

									}
								}));
							}));
						}
					} else {
						if (activeCardObject != null) {
							activeCardObject.SetActive(true);
							m_ActionCardGrid.repositionNow = true;
						}
						enableGirlSelectBox(false);

						ResetActiveActionCard(go);
					}
					// Repositions after either outcome so the grid closes or reopens the card's
					// slot.
					m_ActionCardGrid.repositionNow = true;
				} );
			}
			else {
				enableGirlSelectBox(false);

				ResetActiveActionCard(go);

				Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase, (int)PurchaseTypeEnum.HEART);
			}
		} else {
			enableGirlSelectBox(false);

			ResetActiveActionCard(go);
		}
	}

	/// <summary>
	/// Runs on every drag step. It lights BackLight on the portrait under the card only when that
	/// hero accepts the card, moves the light when the card passes to another portrait and clears
	/// it when the card is over nothing. Does nothing while favor info is locked.
	/// </summary>
	void OnDragActionCard(Vector2 delta, FavorData.FavorActionData favorActionData) {
		if (Globals.Instance.m_favorInfo.IsLock) {
			return;
		}

		Transform trans = CheckDropDown();
		bool isGirlPortrait = trans != null && trans2HeroData.ContainsKey(trans);
		bool isMatchActionCard = isGirlPortrait && trans2HeroData[trans].MatchActionCard(favorActionData);

		if (isMatchActionCard) {
			trans.FindChild("MainWidget/BackLight").gameObject.SetActive (true);

			if (activeEaseGirl != null && activeEaseGirl != trans) {
				activeEaseGirl.FindChild("MainWidget/BackLight").gameObject.SetActive (false);
			}
			activeEaseGirl = trans;
		} else if (activeEaseGirl != null) {
			activeEaseGirl.FindChild ("MainWidget/BackLight").gameObject.SetActive (false);
			activeEaseGirl = null;
		}
	}

	/// <summary>
	/// Clears the active card and animates the dragged object back: scale from 0.3 to 1 over 0.5 s,
	/// and position to zero over 1 s.
	/// </summary>
	void ResetActiveActionCard(GameObject go) {
		ActiveActionCard = null;
		TweenScale ts = UITweener.Begin<TweenScale>(go, 0.5f);
		ts.from = Vector3.one * 0.3f;
		ts.to = Vector3.one;
		TweenPosition tp = UITweener.Begin<TweenPosition>(go, 1);
		tp.to = Vector3.zero;
	}

	/// <summary>
	/// Creates a full view under m_HeroGrid, appends it to the ring and registers it for drag
	/// input. reset true is the rebuild path: it restores the saved depth, takes the scale curve's
	/// centre value (time 0.5) and places the view at the centre. Otherwise the view starts at
	/// alpha 0 until the carousel coroutine sets alpha from the curve.
	/// </summary>
	void FillGirlFull(FavorData.FavorHeroData model, bool reset = false) {
		TemplateGirlFull _gfull = TemplateGirlFull.Create(model);
		m_HeroGrid.AddChild(_gfull.transform);

		// fill girl params
		_gfull.name = model.skinId.ToString();
		_gfull.transform.localScale = Vector3.one;
		// Starts 50 units right of centre; the carousel layout replaces this position once it
		// runs.
		_gfull.transform.localPosition = Vector3.right * 50;

		LinkedListNode<GameObject> _node = new LinkedListNode<GameObject>(_gfull.gameObject);
		allGirlNode.AddLast(_node);

		focusedGo2Hero[_gfull.gameObject] = model;

		NGUITools.AddWidgetCollider(_gfull.gameObject);

		UIEventListener l = _gfull.gameObject.AddComponent<UIEventListener>();
		l.onDragStart = onDragGirlStart;
		l.onDrag = onDragGirl;
		l.onDragEnd = onDragGirlEnd;

		if (reset) {
			// 如果界面刷新完成后底图深度发生变化，处理这里的深度问题
			_gfull.FillDepth(focusedHeroDepth);
			_gfull.transform.localScale = Vector3.one * scaleCurveHandle.Eval(.5f);
			_gfull.transform.localPosition = Vector3.zero;
		} else {
			UIWidget w = _gfull.GetComponent<UIWidget>();
			w.alpha = 0;
		}
	}

	/// <summary>
	/// Each hero gets two views, a carousel view and a selector icon that receives focusedHero,
	/// both keyed by the same hero object.
	/// </summary>
	void FillGirlView2Unlock(FavorData.FavorHeroData model) {
		FillGirlFull(model);

		TemplateHeroSelectItem _gview = TemplateHeroSelectItem.Create(model, focusedHero);
		_gview.name = model.curFavorHero.ID + "";
		// Fill in selector bar
		m_heroSelectBar.AddChild(_gview.transform);

		_gview.transform.localScale = Vector3.one;

		HeroData2HeroIcon[model] = _gview.gameObject;
	}

	/// <summary>
	/// Carousel layout coroutine; it runs once per frame until selectedGirl is null. When restore
	/// is set it first picks a centre node, once. With forceFocuse it keeps selectedGirl; otherwise
	/// it takes the view with the smallest absolute x and focuses its hero. It then slides that
	/// node to x = 0 and lays every other node out from it in both directions.
	/// </summary>
	IEnumerator transformGirlItem(bool forceFocuse = false) {
		float restorePorgress = 0f;
		bool calculateCenterFinish = false;
		while (true) {
			if (selectedGirl == null || selectedGirl.Value == null) {
				yield break;
			}

			if (restore) {
				if (!calculateCenterFinish) {
					LinkedListNode<GameObject> centerHero = selectedGirl;
					if (forceFocuse) {
					} else {
						float distanceMini = float.MaxValue;

						LinkedListNode<GameObject> nearestNode = null;
						foreach (GameObject node in allGirlNode) {
							float dis = Mathf.Abs(node.transform.localPosition.x);
							// The strict comparison keeps the first view in list order when two
							// are equally near.
							if (distanceMini > dis) {
								distanceMini = dis;
								nearestNode = allGirlNode.Find(node);
								centerHero = nearestNode;
							}
						}

						// reset cur heroth
						SetFocusedHero(nearestNode.Value);
					}

					// assign selected girl to center hero
					selectedGirl = centerHero;
					calculateCenterFinish = true;
				}

				// Finishes only after more than one second of summed frame time, and once the node
				// is within 0.1 of the origin. Clearing selectedGirl, cor and restore lets the
				// next drag or focus start fresh.
				if (restorePorgress > 1f
				    && Vector3.Distance(Vector3.zero, selectedGirl.Value.transform.localPosition) < 0.1f) {
					restorePorgress = 0f;
					selectedGirl = null;
					forceFocuse = false;
					cor = null;
					restore = false;

					yield break;
				}
				// Vector3.Slerp clamps t to 1, so once restorePorgress passes 1 the node lands
				// exactly on zero and the exit test above succeeds on the next frame.
				restorePorgress += Time.deltaTime;

				selectedGirl.Value.transform.localPosition = Vector3.Slerp(selectedGirl.Value.transform.localPosition, 
				                                                           Vector3.zero,
				                                                           restorePorgress);
			}

			// The walk covers half the ring each way. Example with five views A B C D E and C
			// selected: halfCount is 2, so boundary is E. The left loop styles C, B, A and places
			// B, A, then E, wrapping from First to Last. The right loop styles C and D and places
			// D, then E, so E ends at the position from the right side.
			int halfCount = Mathf.FloorToInt(selectedGirl.List.Count * 0.5f);
			LinkedListNode<GameObject> boundary = selectedGirl;
			int idx = 0;
			while (idx < halfCount) {
				boundary = boundary.Next != null ? boundary.Next : boundary.List.First;
				idx ++;
			}
			LinkedListNode<GameObject> left = selectedGirl;
			int i = 0;
			while (true) {
				LinkedListNode<GameObject> previous = left.Previous == null ? left.List.Last : left.Previous;
				Vector3 pos = left.Value.transform.localPosition;
				// time maps this node's x to curve time (see dragWidthFact). The previous node is
				// put dragOffsetFact * posCurve(time) to the left of this one, so spacing changes
				// as the curve bends.
				float time = .5f + left.Value.transform.localPosition.x * dragWidthFact;
				previous.Value.transform.localPosition = new Vector3(-dragOffsetFact, 0, 0) * 
					posCurveHandle.Eval(time) + pos;
				left.Value.transform.localScale = Vector3.one * scaleCurveHandle.Eval(time);
				UIWidget wgt = left.Value.GetComponent<UIWidget>();
				wgt.alpha = alphaCurveHandle.Eval(time);
				// Depth peaks at the centre: time 0.5 gives 1, time 0.52 gives 0 and time 0.6
				// gives -4, so the view nearest x = 0 draws on top.
				int depth = Mathf.CeilToInt( 1 - Mathf.Abs( 0.5f - time) * 50);
				wgt.GetComponent<TemplateGirlFull>().FillDepth(depth);
				if (boundary != previous) {
					left = previous;
				} else {
					break;
				}
				i ++;
			}

			LinkedListNode<GameObject> right = selectedGirl;
			i = 0;
			while (true) {
				// Mirror of the left walk: next is placed to the right and wraps from Last to
				// First.
				LinkedListNode<GameObject> next = right.Next == null ? right.List.First : right.Next;
				Vector3 pos = right.Value.transform.localPosition;
				float time = .5f + right.Value.transform.localPosition.x * dragWidthFact;
				next.Value.transform.localPosition = new Vector3(dragOffsetFact, 0, 0) * 
					posCurveHandle.Eval(time) + pos;
				right.Value.transform.localScale = Vector3.one * scaleCurveHandle.Eval(time);
				UIWidget wgt = right.Value.GetComponent<UIWidget>();
				wgt.alpha = alphaCurveHandle.Eval(time);
				int depth = Mathf.CeilToInt(1 - Mathf.Abs( 0.5f - time) * 50);
				wgt.GetComponent<TemplateGirlFull>().FillDepth(depth);
				if (boundary != next) {
					right = next;
				} else {
					break;
				}
				i ++;
			}

			yield return null;
		}
	}

	/// <summary>
	/// Replaces any running layout coroutine with a new one centred on the dragged view, with
	/// snapping off until the drag ends. allGirlNode.Find returns null for an object not in the
	/// ring, and that ends the new coroutine on its first frame.
	/// </summary>
	void onDragGirlStart(GameObject go) {
		if (cor != null) {
			StopCoroutine(cor);
			cor = null;
		}
		restore = false;
		selectedGirl = allGirlNode.Find(go);
		cor = StartCoroutine(transformGirlItem());
	}

	void onDragGirl(GameObject go, Vector2 vec) {
		if (selectedGirl == null) {
			return;
		}
	}

	/// <summary>
	/// Lets the running coroutine snap the view nearest x = 0 to the centre and focus its hero.
	/// </summary>
	void onDragGirlEnd(GameObject go) {
		restore = true;
	}

	void onFavorRefreshed(object[] args) {
		FillAll();
	}

	/// <summary>
	/// Unregisters the refresh handler and clears the card-source hero ID, so OnSafeStart will not
	/// open the detail layout on the next visit. It then writes FAVOR_ICON_NEW back with its
	/// current value and true, and unloads unused assets.
	/// </summary>
	protected override void OnSafeDestroy() {
		EventManager.UnRegisterEvent(GameEvent.EventType.UI_REFRESH_GAL);
		Globals.Instance.m_favorInfo.m_nHeroIDByCardSource = 0;

		Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.FAVOR_ICON_NEW, Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.FAVOR_ICON_NEW), true);

		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Order matters: the focusedHero subscriptions are set up before FillAll assigns the first
	/// hero, and m_cachedAnimator is taken before any card drop can query it.
	/// </summary>
	protected override void OnSafeStart() {
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/Label").text = MessageManager.Instance.GetMessageInfo(960);
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/HeroScrollView/SetGalBtn/label").text = MessageManager.Instance.GetMessageInfo(961);
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/HeroScrollView/BoxBtn/Label").text = MessageManager.Instance.GetMessageInfo(910);
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/HeroScrollView/DateBtn/Label").text = MessageManager.Instance.GetMessageInfo(960);
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/HeroScrollView/DetailBtn/Label").text = MessageManager.Instance.GetMessageInfo(962);
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/StoryBtn/Label").text = MessageManager.Instance.GetMessageInfo(963);

		// RefreshUI runs on each UI_REFRESH_GAL event until OnSafeDestroy unregisters it.
		EventManager.RegisterEvent(GameEvent.EventType.UI_REFRESH_GAL, RefreshUI);

		// display review reward
		RespondButtonClick(m_rewards.gameObject, (go) => {
			ReviewReward(null, this.focusedHero.Value);
		});

		// coordinate request
		RespondButtonClick(m_date.gameObject, (GameObject go) => {
			// The date view is parented to the UI root, not to this layout, so it sits outside
			// this layout's panels.
			TemplateDateAction dateAction = TemplateDateAction.Create(focusedHero.Value);
			dateAction.transform.parent = Singleton<UIManager>.Instance.Root;
			dateAction.transform.localScale = Vector3.one;
		});

		RespondButtonClick(m_detail.gameObject, (GameObject go) => 
		{
			// show girl property
			Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutViewFavorShow, false);
		});
		// story check/play
		RespondButtonClick(m_story.gameObject, (GameObject go) => {
			// A triggerable hero plays its cutscene; otherwise a TemplateFavorFun panel opens one
			// depth above this layout's panel.
			if (focusedHero.Value.IsTriggerable) {
				focusedHero.Value.PlayCutscene((data) => {
				});
			} else {
				TemplateFavorFun ftf = TemplateFavorFun.Create(focusedHero.Value);
				ftf.transform.parent = gameObject.transform;
				ftf.transform.localScale = Vector3.one;
				ftf.GetComponent<UIPanel>().depth = GetComponent<UIPanel>().depth + 1;
			}
		});
		RespondButtonClick(m_unlock.gameObject, (go) => {
			//unlock
			BattleEnterInfo beinfo;
			// Unlocking needs a BattleEnterInfo for the skin's stage and a player level of at
			// least its nUnlockLv; otherwise the click does nothing.
			StaticData.ms_dicEnterInfo.TryGetValue(focusedHero.Value.CurHeroSkin.nStageId, out beinfo);
			bool conditionSatisfied = beinfo != null && Globals.Instance.m_userData.m_nLv >= beinfo.nUnlockLv;
			if (conditionSatisfied) {
				Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutBattlePVE, beinfo.nID);
			}
		});

		// model binder
		focusedHero
		.Where(data => data != null)
		.Subscribe(data => {
			// Runs for every non-null focus change. Unlocked heroes show the favor widgets and the
			// home toggle; locked heroes show the unlock button instead.
			m_heroName.text = data.CurHeroSkin.strHeroName;
		
			m_rewards.gameObject.SetActive(data.IsHeroUnlock);
			m_date.gameObject.SetActive(data.IsHeroUnlock);
			m_detail.gameObject.SetActive(data.IsHeroUnlock);
			m_story.gameObject.SetActive(data.IsHeroUnlock);
			m_favorProgress.gameObject.SetActive(data.IsHeroUnlock);
			m_favorLv.gameObject.SetActive(data.IsHeroUnlock);
			m_favorProgressLab.gameObject.SetActive(data.IsHeroUnlock);

			m_unlock.gameObject.SetActive(!data.IsHeroUnlock);
			// if this hero is locked
			if (!data.IsHeroUnlock) {
				// show condition text
				BattleEnterInfo beinfo;
				// Example: with nUnlockLv 20 and player level 15, the label uses message 954
				// formatted with 20 and the button is grayed. At level 20, message 953 shows and
				// the button is not grayed. Without stage info the label keeps its old text.
				StaticData.ms_dicEnterInfo.TryGetValue(data.CurHeroSkin.nStageId, out beinfo);
				if (beinfo != null) {
					bool conditionSatisfied = Globals.Instance.m_userData.m_nLv >= beinfo.nUnlockLv;
					m_unlockLab.text = conditionSatisfied
						? MessageManager.Instance.GetMessageInfo(953)
							: string.Format(MessageManager.Instance.GetMessageInfo(954), beinfo.nUnlockLv);
					m_unlock.Gray = !conditionSatisfied;
        }
				m_SetGalBtn.gameObject.SetActive(false);
			} else {
				m_SetGalBtn.gameObject.SetActive(true);
			}

			// Applies only when the hero has a carousel view. The ring recentres on it through
			// CoroutineMgr, which is cleared first so it runs a single forced focus animation, and
			// the toggle shows whether this is the home hero.
			if (focusedHero2Go.ContainsKey(focusedHero.Value)) {
				selectedGirl = allGirlNode.Find(focusedHero2Go[focusedHero.Value]);
				restore = true;
				focuseAnimation = transformGirlItem(true);
				CoroutineMgr.ClearAll();
				CoroutineMgr.AddCoroutine(focuseAnimation);

				m_SetGalBtn.value = Globals.Instance.m_favorInfo.CurrentHomeHero == focusedHero.Value;
			}
		}).AddTo(Disposable);

		// cache girl heart
		IObservable<IObservable<float>> reactProgress = focusedHero
			.Where(data => data != null)
			.Select(data => data.ReactExpProgress.AsObservable());

		// Each of the four streams maps the focused hero to one of its reactive fields, and Switch
		// follows only the latest hero's stream. A change on a hero that lost focus therefore no
		// longer updates the widgets. All four are tied to Disposable.
		reactProgress
			.Switch()
			.SubscribePublish(i => {
				m_favorProgress.value = i;
			})
			.AddTo(Disposable);

		// cache experience
		IObservable<IObservable<string>> reactStr = focusedHero
			.Where(data => data != null)
			.Select(data => data.ReactExpStr.AsObservable());

		reactStr
			.Switch()
			.SubscribePublish(s => {
				m_favorProgressLab.text = s;
			})
			.AddTo(Disposable);

		// cahe girl level
		IObservable<IObservable<int>> reactLv = focusedHero
			.Where(data => data != null)
			.Select(data => data.ReactLv.AsObservable());

		reactLv
			.Switch()
			.SubscribePublish(i => {
				m_favorLvNum.text = i + "";
			})
			.AddTo(Disposable);

		// may or may not BATTLE mark
		IObservable<IObservable<FavorInfo.FavorHero>> lastCheck = focusedHero
			.Where(data => data != null)
			.Select(data => data.ReactLastTriggerBattle.AsObservable());

		lastCheck
			.Switch()
			.SubscribePublish(hero => {
				// The highlight shows while the hero's last battle trigger holds a value.
				m_storyHl.gameObject.SetActive(hero != null);
			})
			.AddTo(Disposable);
		
		Singleton<SoundManager>.Instance.PlayBGM("harem");
		// Must be set before any drop reaches isGirlSelectBoxDispay or enableGirlSelectBox.
		m_cachedAnimator = GetComponent<Animator>();

		RespondButtonClick (m_Back, (btn) => {
			Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutGalUI);
			Singleton<SoundManager>.Instance.PlayBGM("normal");
			OnUIBack();
		});

		// First fill: builds all views and sets the first focus, which the subscriptions above
		// turn into widget state.
		FillAll();
		m_cachedAnimator.Rebind();
		// show girl prop
		if (Globals.Instance.m_favorInfo.m_nHeroIDByCardSource > 0) {
			// When the screen was opened for a specific hero (m_nHeroIDByCardSource above 0) and
			// that hero is among CurrentFavorHero, the detail layout opens once; null entries are
			// skipped.
			foreach (var data in Globals.Instance.m_favorInfo.CurrentFavorHero) {
				if (data == null || data.curFavorHero == null || data.curFavorHero.ID != Globals.Instance.m_favorInfo.m_nHeroIDByCardSource) 
				{
					continue;
				}
				Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutViewFavorShow, false);
				break;
			}
		}
	}

	/// <summary>
	/// Closes this layout, restores the normal music, then runs the base back handling.
	/// </summary>
	public override void OnUIBack() {
		Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutGalUI);
		Singleton<SoundManager>.Instance.PlayBGM("normal");
		base.OnUIBack();
	}

	/// <summary>
	/// Instantiates the reward popup as a child of this layout at unit scale and shows the reward
	/// for the used card.
	/// </summary>
	void onReward(GameObject go, FavorData.FavorActionData favorActionData) {
		GameObject preAward = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(tempalteFavorRewardPath);
		GameObject award = UnityEngine.Object.Instantiate(preAward) as GameObject;
		TemplateFavorRewardUI tUI = award.GetComponent<TemplateFavorRewardUI>();
		// 心情奖励不用显示
		tUI.m_CantGetRewardLab.SetActive(false);
		tUI.DisplayReward(favorActionData);
		award.transform.parent = transform;
		award.transform.localScale = Vector3.one;
	}

	/// <summary>
	/// Opens the reward review view for the given hero as a child of this layout at unit scale.
	/// </summary>
	void ReviewReward(GameObject go, FavorData.FavorHeroData favorHeroData) {
		TemplateFavorRewardView tfrv = TemplateFavorRewardView.Create();
		tfrv.ReInit(favorHeroData);

		tfrv.transform.parent = transform;
		tfrv.transform.localScale = Vector3.one;
	}
}
