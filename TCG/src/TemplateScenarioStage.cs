/*
 * Draws one stage row of the PVE list and handles its gift icon and reward claim. viewData is
 * filled through the InjectData attribute rather than assigned here, and every binding listens to
 * its CurStageId. Pressing the gift icon opens a reward preview through ShowRewardItem, and
 * releasing it destroys the preview; objShowGift holds the one open preview. When the stage id
 * updates and the award is claimable, the row sends the claim and fills the shared reward list as
 * GetLeftReward in TemplateScenario does.
 */
using TCG;
using UnityEngine;

public class TemplateScenarioStage : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplateScenarioStage";
    public TemplateScenarioStage() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    [InjectData]
    private ScenarioStageDataModule viewData;
    private GameObject objShowGift = null;

    protected override void OnSafeStart()
    {
        RespondData<Transform>("MainWidget/NewIcon", viewData, viewData.CurStageId.Name, args =>
            {
                args.target.gameObject.SetActive(viewData.IsNewStage);
            });

        RespondData<UILabel>("MainWidget/NameTxt", viewData, viewData.CurStageId.Name, args =>
            {
                args.target.text = viewData.StageName;
            });

        RespondData<Transform>("MainWidget/NormalBorder", viewData, viewData.CurStageId.Name, args =>
            {
                // The normal and last-stage borders exclude each other, so exactly one of the pair
                // is active for any stage.
                args.target.gameObject.SetActive(! viewData.IsLastStage);
            });

        RespondData<Transform>("MainWidget/LastBorder", viewData, viewData.CurStageId.Name, args =>
            {
                args.target.gameObject.SetActive(viewData.IsLastStage);
            });

        RespondData<UILabel>("MainWidget/DescTxt", viewData, viewData.CurStageId.Name, args =>
            {
                args.target.text = viewData.StageDescription;
            });

        RespondData<UISprite>("MainWidget/GiftIcon", viewData, viewData.CurStageId.Name, args =>
            {
                args.target.Gray = false;
            });

        RespondData<UITexture>("MainWidget/BossAvatar/Texture", viewData, viewData.CurStageId.Name, args =>
            {
                args.target.mainTexture = GameDataManager.Instance.LoadObject<Texture>(viewData.StageBossAvatar);
                args.target.Gray = ! viewData.IsStagePass;
            });

        RespondData<UISprite>("MainWidget/ButtonArea", viewData, viewData.CurStageId.Name, args =>
            {
                args.target.Gray = !viewData.IsStagePass;
            });

        // A stage that is not passed has a gray avatar and a gray button with its collider off.
        RespondData<Collider>("MainWidget/ButtonArea", viewData, viewData.CurStageId.Name, args =>
            {
                args.target.enabled = viewData.IsStagePass;
            });

        RespondButtonClick("MainWidget/ButtonArea", go =>
            {
                LayoutBattlePVE.StageInterface(viewData.CurStageId.Value);
            });

        UIEventListener.Get(MGUtility.GetObj(this.gameObject, "MainWidget/GiftIcon")).onPress = (GameObject obj, bool state) =>
        {
            if (state)
            {
                // A preview opens only if none is open. The first reward slot is tried, and the
                // second is shown only when the first shows nothing.
                if (objShowGift == null)
                {
                    if (ShowRewardItem(viewData.info.nRewardItem1, viewData.info.nRewardItemNum1))
                    {

                    }
                    else
                    {
                        ShowRewardItem(viewData.info.nRewardItem2, viewData.info.nRewardItemNum2);
                    }
                }
            }
            else
            {
                // Releasing destroys the preview and clears the field so the next press can open
                // one.
                if (objShowGift != null)
                {
                    GameDataManager.Instance.DestroyObject(objShowGift);
                    objShowGift = null;
                }
            }
        };

        RespondData(viewData, viewData.CurStageId.Name, _ =>
            {
                // Nothing happens for a stage whose award is not claimable. Otherwise the claim is
                // sent on each stage id update.
                if(!viewData.IsStageAwardEnabled)
                    return;

				NetSender.Instance.C2S_STAGE_REWARD(viewData.CurStageId.Value, err =>
				{
					if (err == ErrorCode.SUCCESS)
					{
						MGUtility.GetCompt<UISprite>(this.gameObject, "MainWidget/GiftIcon").Gray = false;
						//清除按钮特效，将奖励放入buffer中
						ModuleGIMainMenu.Instance.m_pveData.rewardContent.Clear();
						if (viewData.info != null)
						{
							if (viewData.info.nRewardItem1 > 0)
							{
								teltaRix.DrawReward reward1 = new teltaRix.DrawReward();
								reward1.rewardId = viewData.info.nRewardItem1;
								reward1.rewardNum = viewData.info.nRewardItemNum1;
								ModuleGIMainMenu.Instance.m_pveData.rewardContent.Add(reward1);
							}
							if (viewData.info.nRewardItem2 > 0)
							{
								teltaRix.DrawReward reward2 = new teltaRix.DrawReward();
								reward2.rewardId = viewData.info.nRewardItem2;
								reward2.rewardNum = viewData.info.nRewardItemNum2;
								ModuleGIMainMenu.Instance.m_pveData.rewardContent.Add(reward2);
							}

							if (ModuleGIMainMenu.Instance.m_pveData.rewardContent.Count > 0)
								UIManager.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.CARD_BAG_OPEN, new object[] { TemplateCardBagOpen.TYPE.FROM_OTHER });
						}
					}
				});
        });
    }

    private bool ShowRewardItem(int id, int num)
    {
        // Returns false with nothing shown when the PVE layout is not open or the id is in neither
        // table.
        bool bReturn = false;
        LayoutBattlePVE findUI = Singleton<UIManager>.Instance.FindUI<LayoutBattlePVE>();
        if (null == findUI)
        {
            return bReturn;
        }
        ItemInfo info = null;
        // The id is looked up as an item first, then as a card. An item preview gets the count,
        // while a card preview shows only the card and ignores num.
        StaticData.ms_itemInfoDic.TryGetValue(id, out info);
        if (info != null)
        {
            bReturn = true;
            GameObject drawItem = GameDataManager.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateDrawItemForPVE");
            objShowGift = NGUITools.AddChild(findUI.gameObject, drawItem);
            TemplateDrawItemUI itemUI = objShowGift.GetComponent<TemplateDrawItemUI>();
            // The preview is two above the PVE layout's depth, one above the panels
            // TemplateScenario raises to that depth plus one.
            itemUI.SetParentDepth(findUI.m_nDepth + 2);
            itemUI.ReInit(info.nID, num);
        }
        else
        {
            CardInfo cardInfo = null;
            StaticData.ms_cardConfigDic.TryGetValue(id, out cardInfo);
            if (cardInfo != null)
            {
                bReturn = true;
                GameObject cardview = GameDataManager.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");
                objShowGift = NGUITools.AddChild(findUI.gameObject, cardview);
                TemplateCardView cardUI = objShowGift.GetComponent<TemplateCardView>();
                cardUI.SetParentDepth(findUI.m_nDepth + 2);
                cardUI.DisplayCard(id);
            }
        }
        return bReturn;
    }
}
