/*
 * Draws one special-stage entry in the PVE list. Init builds a ScenarioStageDataModule from the
 * battle entry info, and RefreshItem uses it to paint the name, description, borders, boss avatar
 * and enter button. The stage button and the gift icon read the stored _viewData, so both do
 * nothing until Init has run. When the stage's limited award is enabled, RefreshItem also asks the
 * server for it and, on success, queues a card-bag popup that lists the reward items.
 */
using TCG;
using UnityEngine;

public class TemplateSpecialStage : TemplateBase
{
	public	const	string RES_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplateSpecialStage";
	/// <summary>
	/// The reward preview shown while the gift icon is held; null when none is open.
	/// </summary>
	GameObject objShowGift = null;
	private ScenarioStageDataModule _viewData;

	public TemplateSpecialStage() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

	public void Init(BattleEnterInfo info)
	{
		ScenarioStageDataModule temp = new ScenarioStageDataModule();
		temp.Init(info);
		RefreshItem(temp);
	}

	protected override void OnSafeStart()
	{
		RespondButtonClick("MainWidget/ButtonArea", go =>
		{
			if (_viewData != null)
			{
				LayoutBattlePVE.StageInterface(_viewData.CurStageId.Value);
			}
		});
		UIEventListener.Get(MGUtility.GetObj(gameObject, "MainWidget/GiftIcon")).onPress = (obj, state) =>
		{
			if (_viewData == null) return;
			if (state)
			{
				if (objShowGift == null)
				{
					// Reward 1 is previewed, and reward 2 is tried only when reward 1 could not be
					// shown.
					if (!ShowRewardItem(_viewData.info.nRewardItem1, _viewData.info.nRewardItemNum1))
						ShowRewardItem(_viewData.info.nRewardItem2, _viewData.info.nRewardItemNum2);
				}
			}
			else
			{
				// Releasing the icon destroys the preview, so it lasts only while held.
				if (objShowGift != null)
				{
					Singleton<GameDataManager>.Instance.DestroyObject(objShowGift);
					objShowGift = null;
				}
			}
		};
	}

	/// <summary>
	/// 刷新item
	/// </summary>
	private void RefreshItem(ScenarioStageDataModule viewData)
	{
		_viewData = viewData;

		MGUtility.GetCompt<Transform>(gameObject, "MainWidget/NewIcon").gameObject.SetActive(viewData.IsNewSpecialStage);

		var rtNameTxt = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/NameTxt");
		rtNameTxt.text = viewData.StageName;
		MGUtility.GetCompt<Transform>(gameObject, "MainWidget/NormalBorder").gameObject.SetActive(!viewData.IsLastStage);
		MGUtility.GetCompt<Transform>(gameObject, "MainWidget/LastBorder").gameObject.SetActive(viewData.IsLastStage);
		var rtDescTxt = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/DescTxt");
		rtDescTxt.text = viewData.StageDescription;

		UISprite uisTmp = MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/GiftIcon");
		uisTmp.Gray = false;

		var bossAvatar = MGUtility.GetCompt<UITexture>(gameObject, "MainWidget/BossAvatar/Texture");
		bossAvatar.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>(viewData.StageBossAvatar);
		bossAvatar.Gray = !viewData.IsSpecialStagePass;


		var buttonArea = MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/ButtonArea");
		// Until the special stage is passed, the button is grayed and its collider is off, so it
		// cannot be clicked.
		buttonArea.Gray = !viewData.IsSpecialStagePass;
		buttonArea.collider.enabled = viewData.IsSpecialStagePass;
		if (!viewData.IsStageSpecialAwardEnabled) { return; }
		// Only error code 0 is acted on; the shared reward list is cleared first so it holds only
		// this stage's rewards.
		Singleton<NetSender>.Instance.C2S_STAGE_LIMIT_REWARD(viewData.CurStageId.Value, err =>
		{
			if (err == 0)
			{
				MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/GiftIcon").Gray = false;
				ModuleGIMainMenu.Instance.m_pveData.rewardContent.Clear();

				if (viewData.info != null)
				{
					// Reward slots with an id of 0 or less are skipped, and the popup is queued
					// only when at least one reward remains.
					if (viewData.info.nRewardItem1 > 0)
					{
						teltaRix.DrawReward reward = new teltaRix.DrawReward();
						reward.rewardId = viewData.info.nRewardItem1;
						reward.rewardNum = viewData.info.nRewardItemNum1;
						ModuleGIMainMenu.Instance.m_pveData.rewardContent.Add(reward);
					}

					if (viewData.info.nRewardItem2 > 0)
					{
						teltaRix.DrawReward reward = new teltaRix.DrawReward();
						reward.rewardId = viewData.info.nRewardItem2;
						reward.rewardNum = viewData.info.nRewardItemNum2;
						ModuleGIMainMenu.Instance.m_pveData.rewardContent.Add(reward);
					}

					if (ModuleGIMainMenu.Instance.m_pveData.rewardContent.Count > 0)
					{
						Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.CARD_BAG_OPEN, new object[] { TemplateCardBagOpen.TYPE.FROM_OTHER });
					}
				}
			}
		});
	}

	/// <summary>
	/// Returns true when it created a preview. It needs LayoutBattlePVE open as the parent, tries
	/// the item table before the card table, and sets the preview's parent depth two above that
	/// layout's depth.
	/// </summary>
	private bool ShowRewardItem(int id, int num)
	{
		bool flag = false;
		LayoutBattlePVE battlePVE = Singleton<UIManager>.Instance.FindUI<LayoutBattlePVE>();
		if (battlePVE == null)
			return flag;

		ItemInfo info = null;
		StaticData.ms_itemInfoDic.TryGetValue(id, out info);
		if (info != null)
		{
			flag = true;
			GameObject obj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateDrawItemForPVE");
			objShowGift = NGUITools.AddChild(battlePVE.gameObject, obj);
			var objInfo = objShowGift.GetComponent<TemplateDrawItemUI>();
			objInfo.SetParentDepth(battlePVE.m_nDepth + 2);
			objInfo.ReInit(info.nID, num);
		}
		else
		{
			CardInfo card = null;
			StaticData.ms_cardConfigDic.TryGetValue(id, out card);
			if (card != null)
			{
				flag = true;
				GameObject obj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");
				objShowGift = NGUITools.AddChild(battlePVE.gameObject, obj);
				var objInfo = objShowGift.GetComponent<TemplateCardView>();
				objInfo.SetParentDepth(battlePVE.m_nDepth + 2);
				objInfo.DisplayCard(id);
			}
		}
		return flag;
	}
}
