/*
 * Renders one date-action entry for a favoured hero. Create instantiates the prefab and injects
 * the action and hero models, so it must run before OnSafeStart reads them. OnSafeStart fills the
 * name, favour gain, reward icon and bonus-scaled reward amount, and binds the cost icon and cost
 * text to the model's reactive values. It also grays the entry whenever it is unusable: level too
 * low, cost unaffordable, action already used by the hero, or shared date count at the global
 * maximum. Clicking a usable entry can play a random story, then spends the action card and may
 * show a scaled reward panel.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using UniRx;

[BindInterface(typeof(ITemplateDateActionItem))]
public class TemplateDateActionItem : TemplateBase
{
	#region fields
	/// <summary>
	/// Holds weak references, so a widget whose target has been collected is searched for again on
	/// its next read.
	/// </summary>
	private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();
	public virtual Dictionary<string, WeakReference> componentCache { get { return _componentCache; } }

	public TemplateDateActionItem() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}
	
	private const string m_name_PATH = "name";
	public virtual UILabel m_name
	{
		get { return this.searchComponent<UILabel>("m_name", m_name_PATH); }
	}
	private const string m_rewardIcon_PATH = "rewardIcon";
	public virtual UISprite m_rewardIcon
	{
		get { return this.searchComponent<UISprite>("m_rewardIcon", m_rewardIcon_PATH); }
	}
	private const string m_costIcon_PATH = "costIcon";
	public virtual UISprite m_costIcon
	{
		get { return this.searchComponent<UISprite>("m_costIcon", m_costIcon_PATH); }
	}
	private const string m_costNum_PATH = "costNum";
	public virtual UILabel m_costNum
	{
		get { return this.searchComponent<UILabel>("m_costNum", m_costNum_PATH); }
	}
	private const string m_bg_PATH = "bg";
	public virtual UISprite m_bg
	{
		get { return this.searchComponent<UISprite>("m_bg", m_bg_PATH); }
	}
	private const string m_multiple_PATH = "multiple";
	public virtual UILabel m_multiple
	{
		get { return this.searchComponent<UILabel>("m_multiple", m_multiple_PATH); }
	}
	private const string m_bonusNum_PATH = "bonusNum";
	public virtual UILabel m_bonusNum
	{
		get { return this.searchComponent<UILabel>("m_bonusNum", m_bonusNum_PATH); }
	}
	private const string m_favorGain_PATH = "favorGain";
	public virtual UILabel m_favorGain
	{
		get { return this.searchComponent<UILabel>("m_favorGain", m_favorGain_PATH); }
	}
	
	private T searchComponent<T>(string name, string path) where T : Component
	{
		UnityEngine.Object obj = null;
		WeakReference objWeak;
		componentCache.TryGetValue(name, out objWeak);
		
		// A missing key and a collected target are handled alike: the path is searched again and
		// the cache entry is overwritten.
		if(null == objWeak || null == objWeak.Target)
		{
			obj = this.transform.FindChild(path).GetComponent<T>();
			objWeak = new WeakReference(obj);
			componentCache[name] = objWeak;
		}
		else
		{
			obj = (T)objWeak.Target;
		}
		
		return (T)obj;
	}

	private GameObject searchComponent(string name, string path)
	{
		UnityEngine.Object obj = null;
		WeakReference objWeak;
		componentCache.TryGetValue(name, out objWeak);
		
		if(null == objWeak || null == objWeak.Target)
		{
			obj = this.transform.FindChild(path).gameObject;
			objWeak = new WeakReference(obj);
			componentCache[name] = objWeak;
		}
		else
		{
			obj = (GameObject)objWeak.Target;
		}
		
		return (GameObject)obj;
	}
	#endregion
		
	#region view
	
	/// <summary>
	/// Each RespondData_ wrapper passes one widget's fixed path, together with a data module, field
	/// and handler, to the base RespondData.
	/// </summary>
	private void RespondData_name(TCG.IDataModule interestDataMdl, string interestDataField,  TCG.ViewHandlerDelegate<UILabel> responder)
	{
		this.RespondData(m_name_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_rewardIcon(TCG.IDataModule interestDataMdl, string interestDataField,  TCG.ViewHandlerDelegate<UISprite> responder)
	{
		this.RespondData(m_rewardIcon_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_costIcon(TCG.IDataModule interestDataMdl, string interestDataField,  TCG.ViewHandlerDelegate<UISprite> responder)
	{
		this.RespondData(m_costIcon_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_costNum(TCG.IDataModule interestDataMdl, string interestDataField,  TCG.ViewHandlerDelegate<UILabel> responder)
	{
		this.RespondData(m_costNum_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_bg(TCG.IDataModule interestDataMdl, string interestDataField,  TCG.ViewHandlerDelegate<UISprite> responder)
	{
		this.RespondData(m_bg_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_multiple(TCG.IDataModule interestDataMdl, string interestDataField,  TCG.ViewHandlerDelegate<UILabel> responder)
	{
		this.RespondData(m_multiple_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_bonusNum(TCG.IDataModule interestDataMdl, string interestDataField,  TCG.ViewHandlerDelegate<UILabel> responder)
	{
		this.RespondData(m_bonusNum_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_favorGain(TCG.IDataModule interestDataMdl, string interestDataField,  TCG.ViewHandlerDelegate<UILabel> responder)
	{
		this.RespondData(m_favorGain_PATH, interestDataMdl, interestDataField, responder);
	}
	#endregion
	
	/// <summary>
	/// Prefab path loaded through GameDataManager by Create.
	/// </summary>
	const string prefabPath = "Prefab/UI/TemplateUI/GALUI/TemplateDateActionItem";

	/// <summary>
	/// Set only by Create; read in OnSafeStart and in the click handler.
	/// </summary>
	FavorData.FavorActionData model;
	FavorData.FavorHeroData heroModel;

	/// <summary>
	/// Reward multiplier, set in OnSafeStart and reused in the click handler, so the amount shown
	/// and the reward amounts passed to the reward panel use the same factor.
	/// </summary>
	float bonusFactor = 1f;
	FavorData favorData { get { return Globals.Instance.m_favorInfo; } }

	public static TemplateDateActionItem Create(FavorData.FavorActionData model, FavorData.FavorHeroData heroModel = null)
	{
		var res = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(prefabPath);
		var go = (Instantiate(res) as GameObject);
		// Reuses the component if the prefab already carries one; otherwise it adds one.
		var com = go.GetComponent<TemplateDateActionItem>();
		if (com == null) com = go.AddComponent<TemplateDateActionItem>();
		com.model = model;
		com.heroModel = heroModel;
		return com;
	}

	protected override void OnSafeStart()
	{
		m_name.text = model.favorAction.Name;

		m_favorGain.text = MessageManager.Instance.GetMessageInfo(957) + " +" + model.favorAction.Favor ;
		var itemData = new RewardItemData(model.favorAction.RewardId);
		if (model.favorAction.RewardId == 1) { //代表金币
			itemData.m_itemInfo.strAtlas = "cardbuild";
			itemData.strIcon = "title_1";
		}

		// Swaps the reward sprite's atlas and sprite in one call, using the gold override when it
		// applies.
		MGUtility.ChangeAtlas(m_rewardIcon, itemData.m_itemInfo.strAtlas, itemData.strIcon);

		//奖励倍率处理

		ActivityMgr.ActivityData activity = Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByType((int)ActivityDefine.ACTIVITY_TYPE.FAVOR_REWRD_BONUS);
		if (activity != null) {
			m_multiple.gameObject.SetActive(true);
			// Multiple is in tenths: a Multiple of 15 gives a bonusFactor of 1.5, and the same
			// value is formatted into the multiplier label.
			bonusFactor = activity.Activity.Multiple * .1f;
			m_multiple.text = string.Format(MessageManager.Instance.GetMessageInfo(956), bonusFactor);

		}else{
			m_multiple.gameObject.SetActive(false);
			bonusFactor = 1f;
		}

		// The cast truncates toward zero: a RewardNum of 7 with a factor of 1.5 gives 10.5, shown
		// as "+10".
		m_bonusNum.text = "+" + (int)(model.favorAction.RewardNum * bonusFactor);
		//体力芯片，没有多倍
		model.ReactCostAltasName.SubscribePublish(spriteName => {
			if(spriteName != null){
				MGUtility.ChangeAtlas(m_costIcon, spriteName.AtlasName, spriteName.SpriteName);
			}
		}).AddTo(this.Disposable);

		model.ReactCostStr.SubscribePublish(s => {m_costNum.text = s;}).AddTo(this.Disposable);

		var enoughLevel = heroModel.ReactLv.Select(lv => lv >= model.favorAction.FavorLevelRequire);
		var enoughCost = model.ReactIsAfford;
		var dateCountEnough = favorData.UsedDateCount;
		// The same rule is evaluated synchronously and used as the read-only property's initial
		// value, so obActive.Value is meaningful before CombineLatest has emitted.
		var beforeActiveState = (heroModel.ReactLv.Value >= model.favorAction.FavorLevelRequire) && model.ReactIsAfford.Value
			&& !heroModel.UsedActions.Contains(model) && favorData.UsedDateCount.Value < GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.DEFAULT_DATE_MAX_COUNT);
		// CombineLatest fires only after all four sources have emitted, and again on any change.
		// The UsedActions membership is only rechecked when one of those sources emits.
		var obActive = Observable.CombineLatest(enoughLevel, enoughCost, dateCountEnough, favorData.UsedDateCount, 
			(lvMatch, afford, usedAction, usedCount) => {
			return lvMatch && afford && !heroModel.UsedActions.Contains(model) && usedCount < GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.DEFAULT_DATE_MAX_COUNT);
		}).ToReadOnlyReactiveProperty(beforeActiveState);
		
		// The background, reward icon and cost icon go gray whenever the entry is not usable.
		obActive.SubscribeWith(b => {
			m_bg.Gray = !b;
			m_rewardIcon.Gray = !b;
			m_costIcon.Gray = !b;
		}).AddTo(this.Disposable);


		// The whole entry acts as the button; clicks do nothing while obActive.Value is false.
		RespondButtonClick(gameObject, go => {
			if(obActive.Value){
				// When a story is returned, the action card is spent only in the cut scene's
				// completion callback. With no story, the card is spent only if the action has a
				// reward, so an action with neither a story nor a reward does nothing on click.
				var story = Globals.Instance.m_favorInfo.RandomFavorStory(model, heroModel);
				if(story != null){
					var storyId = story.StoryID;
					story.SetTrigged(); //1. 设置已经出现
					Globals.Instance.m_cutSceneMgr.PlayCutScene(storyId, () => { //2. 播放剧情
						favorData.UseActionCard(model.favorAction.ID, heroModel.curFavorHero.ID, (i) => {
							if (model.favorAction.HasReward) {
								//3. 之后展示奖励
								var res =  TemplateRewardUI.Create(MessageManager.Instance.GetMessageInfo(964), true);
								//由于需要显示多倍的数量，所以转成一个数组dict传给模板函数
								Dictionary<int, int> rewardIdDict = new Dictionary<int, int>();
								foreach(var keyvalue in model.favorAction.AllRewards){
									// Each reward amount is truncated after scaling; for example,
									// 3 with a factor of 1.5 becomes 4.
									rewardIdDict[keyvalue.Key] = (int)(keyvalue.Value * bonusFactor);
								}
								res.Init(rewardIdDict);
								var tr = res.transform;
								// The panel is reparented under the UI manager's root, then its
								// scale is reset to one and its depth is set to 1000.
								tr.parent = Singleton<UIManager>.Instance.Root;
								tr.localScale = Vector3.one;
								res.SetParentDepth(1000);
							}
						});
					});
				}else if (model.favorAction.HasReward) { //如果没有剧情，则直接弹下面的奖励面板
					favorData.UseActionCard(model.favorAction.ID, heroModel.curFavorHero.ID, (i) => {
						var res =  TemplateRewardUI.Create(MessageManager.Instance.GetMessageInfo(964), true);
						// Here the rewards are scaled by the bonus factor too, matching the story
						// path.
						Dictionary<int, int> rewardIdDict = new Dictionary<int, int>();
						foreach(var keyvalue in model.favorAction.AllRewards){
							rewardIdDict[keyvalue.Key] = (int)(keyvalue.Value * bonusFactor);
						}
						res.Init(rewardIdDict);
						var tr = res.transform;
						tr.parent = Singleton<UIManager>.Instance.Root;
						tr.localScale = Vector3.one;
						res.SetParentDepth(1000);
					});
				}
			}

		});

	}

}
