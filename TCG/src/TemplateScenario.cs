/*
 * Builds the PVE stage list for the current chapter and scrolls it to the newest stage.
 * OnSafeStart calls ScenarioInfo, which first passes GetLeftReward to the module's previous-stage
 * reward check and then binds the stage list. Each list update rebuilds the grid, places the
 * next-chapter lock under it and starts OffsetScroll. That coroutine sets the scroll bar, raises
 * panel depths above the PVE layout and then sets the tutorial manager's start flag. viewData is
 * fetched from the global repository on every access.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TCG;
using UnityEngine;

/// <summary>
/// PVE关卡界面
/// </summary>
public class TemplateScenario : TemplateBase
{

    public const string RES_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplateScenario";
    public TemplateScenario() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    private ScenarioDataModule viewData
    {
        get { return DataRepository.GlobalRepo.FetchDataModule<ScenarioDataModule>(); }
    }

    private bool LockVisible
    {
        // The lock shows only when a later chapter exists, it is not yet enabled, and this
        // chapter's last stage is passed. If any one of these fails, the lock is hidden.
        get
        {
            if (viewData.IsLastChapter)
            {
                return false;
            }
            if (viewData.IsNextChapterEnabled)
            {
                return false;
            }
            if (!viewData.IsLastStagePassed)
            {
                return false;
            }
            return true;
        }
    }

    public delegate void GetLeftRewardCallback(ScenarioStageDataModule data);

    /// <summary>
    /// Sends a reward claim for the given stage. On success, the shared reward list is cleared and
    /// refilled from the stage's two slots, skipping any slot whose item id is 0 or less. The card
    /// bag popup is queued only if at least one slot was added.
    /// </summary>
    void GetLeftReward(ScenarioStageDataModule value)
    {
		NetSender.Instance.C2S_STAGE_REWARD(value.CurStageId.Value, err =>
		{
			if (err == ErrorCode.SUCCESS)
			{
				ModuleGIMainMenu.Instance.m_pveData.rewardContent.Clear();
				if (value.info != null)
				{
					if (value.info.nRewardItem1 > 0)
					{
						teltaRix.DrawReward reward1 = new teltaRix.DrawReward();
						reward1.rewardId = value.info.nRewardItem1;
						reward1.rewardNum = value.info.nRewardItemNum1;
						ModuleGIMainMenu.Instance.m_pveData.rewardContent.Add(reward1);
					}
					if (value.info.nRewardItem2 > 0)
					{
						teltaRix.DrawReward reward2 = new teltaRix.DrawReward();
						reward2.rewardId = value.info.nRewardItem2;
						reward2.rewardNum = value.info.nRewardItemNum2;
						ModuleGIMainMenu.Instance.m_pveData.rewardContent.Add(reward2);
					}

					if (ModuleGIMainMenu.Instance.m_pveData.rewardContent.Count > 0)
						UIManager.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.CARD_BAG_OPEN, new object[] { TemplateCardBagOpen.TYPE.FROM_OTHER });
				}
			}
		});
    }

    private void ScenarioInfo()
    {
        viewData.CheckRecPrevStageReward(GetLeftReward);
        RespondData<UIGrid>("MainWidget/ScrollRect/ScrollView/Container/Grid", viewData, viewData.StageList.Name, args =>
        {
            var stageList = args.updateData.Value as IList;
            if (stageList != null)
            {
                var containerTrans = args.target.GetChildList();
                foreach (var nodeTrans in containerTrans)
                {
                    // DestroyImmediate removes the old rows at once, so the child counts read
                    // below and in OffsetScroll include only the new rows.
                    UnityEngine.Object.DestroyImmediate(nodeTrans.gameObject);
                }

                for (int i = 0; i < stageList.Count; i++)
                {
                    // Each row is created through Popup with its own stage module, then moved into
                    // the grid with position and scale reset.
                    var stageItem = UIManager.Instance.Popup("Prefab/UI/TemplateUI/PVEPrefab/TemplateScenarioStage",
                        stageList[i] as IDataModule);
                    args.target.AddChild(stageItem.transform);
                    stageItem.name = i.ToString();
                    stageItem.transform.localPosition = Vector3.zero;
                    stageItem.transform.localScale = Vector3.one;
                }

                args.target.Reposition();
            }

            bool lockActive = LockVisible;
            var LockObj = MGUtility.GetObj(this.gameObject, "MainWidget/ScrollRect/ScrollView/Container/NextChapterLock");
            LockObj.SetActive(lockActive);
            var LockLbl = MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/ScrollRect/ScrollView/Container/NextChapterLock/Text");
            LockLbl.text = string.Format(MessageManager.Instance.GetMessageInfo(908), viewData.LevelOfUnlockNextChapter);
            if (lockActive)
            {
                //解锁锁
                UIGrid grid = MGUtility.GetCompt<UIGrid>(this.gameObject, "MainWidget/ScrollRect/ScrollView/Container/Grid");
                // Places the lock right under the last row. For example, 5 rows with cellHeight
                // 120 give a height of 600, so the lock goes to y -600 before the table is laid
                // out again.
                float height = grid.GetChildList().Count * grid.cellHeight;
                var lockGeting = MGUtility.GetObj(this.gameObject, "MainWidget/ScrollRect/ScrollView/Container/NextChapterLock");
                lockGeting.transform.localPosition = new Vector3(0, -height, 0);                
                UITable table = MGUtility.GetCompt<UITable>(this.gameObject, "MainWidget/ScrollRect/ScrollView/Container");
                table.Reposition();
            }
            else
            {
                MGUtility.GetObj(this.gameObject, "MainWidget/ScrollRect/ScrollView/Container/NextChapterLock").transform.localPosition = new Vector3(0, 0, 0);
            }

            args.target.repositionNow = true;
            args.target.Reposition();

            StartCoroutine(OffsetScroll());

        });
    }

    protected override void OnSafeStart()
    {
        ScenarioInfo();
    }

    protected override void OnSafeDestroy()
    {
    }

    IEnumerator OffsetScroll()
    {
        // Two frame ends pass before anything is measured, so the Reposition calls above have been
        // applied.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        var fk_sv = MGUtility.GetCompt<UIPanel>(this.gameObject, "MainWidget/ScrollRect/ScrollView");
        var fk_grid = MGUtility.GetCompt<UIGrid>(this.gameObject, "MainWidget/ScrollRect/ScrollView/Container/Grid");
        var fk_bar = MGUtility.GetCompt<UIScrollBar>(this.gameObject, "MainWidget/ScrollRect/ScrollBar");

        // A press and a release are sent to the scroll view before the bar value is set.
        fk_sv.GetComponent<UIScrollView>().Press(true);
        fk_sv.GetComponent<UIScrollView>().Press(false);

        // The bar value is the newest stage's offset divided by the scrollable length. For
        // example, 10 rows of 100 in a 400-high view give 600. Index 3 gives 300, so the value is
        // 0.5. Index 8 gives about 1.33, which is clamped to 1.
        var fk_diff = fk_grid.GetChildList().Count * fk_grid.cellHeight - fk_sv.GetViewSize().y;
        var fk_to = viewData.IndexOfTheNewStage * fk_grid.cellHeight;
        fk_bar.value = Mathf.Clamp(fk_to / fk_diff, 0, 1);


        LayoutBattlePVE pve = Singleton<UIManager>.Instance.FindUI<LayoutBattlePVE>();
        if (pve != null)
        {
            // Only when the PVE layout is open are the list panel, both award panels and any row
            // panels set one above its depth.
            fk_sv.depth = pve.m_nDepth + 1;
            MGUtility.GetCompt<UIPanel>(this.gameObject, @"MainWidget/Banner/DailyAwardPanel").depth = fk_sv.depth;
            MGUtility.GetCompt<UIPanel>(this.gameObject, @"MainWidget/Banner/AwardPanel").depth = fk_sv.depth;
            for (int i = 0; i < fk_grid.transform.childCount; ++i)
            {
                UIPanel panel = fk_grid.transform.GetChild(i).GetComponent<UIPanel>();
                if (null != panel)
                {
                    panel.depth = fk_sv.depth;
                }
            }
        }
        Singleton<TeachManager>.Instance.m_bIsStart = true;
    }

}
