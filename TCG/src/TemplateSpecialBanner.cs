/*
 * Shows the banner for the current special chapter page, with its icon, name, chapter award and
 * daily award. Prev and Next call into ScenarioDataModule. When SWITCH_SPECIAL_TAB_PAGE fires,
 * RefreshData rebuilds a ScenarioDataModule for that page's chapter key and rewires both award
 * buttons to it. A successful daily reward queues a TemplateCardBagOpen popup of type FROM_OTHER.
 */
using System.Linq;
using TCG;
using UnityEngine;

public class TemplateSpecialBanner : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplateSpecialBanner";

    public TemplateSpecialBanner() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        EventManager.RegisterEvent(GameEvent.EventType.SWITCH_SPECIAL_TAB_PAGE, RefreshData);
    }

    protected override void OnSafeStart()
    {
        RespondButtonClick("PrevButton",
            delegate { ScenarioDataModule.PreSpecialChapter(); });

        RespondButtonClick("NextButton",
            delegate { ScenarioDataModule.NextSpecialChapter(); });
    }

    /// <summary>
    /// Event entry point. args[0] must be a boxed int page index.
    /// </summary>
    private void RefreshData(object[] args)
    {
        int page = (int) args[0];
        RefreshData(page);
    }

    private void RefreshData(int page)
    {
        var chapter = ScenarioDataModule.chapterStageList.ElementAt(page);
        // A fresh module built from the page's chapter key. The award click handlers below capture
        // it, so they act on the chapter shown at the last refresh.
        ScenarioDataModule viewData = new ScenarioDataModule();
        viewData.Init(0, chapter.Key);
        MGUtility.GetCompt<UITexture>(gameObject, "ChapterIcon").mainTexture =
            Singleton<GameDataManager>.Instance.LoadObject<Texture>(viewData.ChapterBanner);
        MGUtility.GetCompt<UILabel>(gameObject, "ChapterName").text = viewData.ChapterName;
        // The chapter award is grayed once the chapter's id is in the PVE data's rewarded list.
        MGUtility.GetCompt<UISprite>(gameObject, "AwardPanel/Award").Gray =
            ModuleGIMainMenu.Instance.m_pveData.chapterRewardedList.Contains(viewData.CurChapterId.Value);
        MGUtility.GetCompt<UISprite>(gameObject, "DailyAwardPanel/DailyAward").Gray =
            !viewData.IsChapterDailyAwardEnabled;
        // The icon is grayed when the chapter's stage-package ticket is not owned, as in
        // TemplateChapter.
        var ticketId = ScenarioDataModule.GetTicketIdOfChapter(viewData.CurChapterId.Value);
        var ownedTicket = Globals.Instance.m_ShopMgr.OwnedStagePackage.Contains(ticketId);
        MGUtility.GetCompt<UITexture>(gameObject, "ChapterIcon").Gray = !ownedTicket;

        // Each button's visibility comes from ScenarioDataModule's own PreBtnEnable and
        // NextBtnEnable flags.
        MGUtility.GetObj(gameObject, "PrevButton").SetActive(ScenarioDataModule.PreBtnEnable);
        MGUtility.GetObj(gameObject, "NextButton").SetActive(ScenarioDataModule.NextBtnEnable);

        // Opens the chapter reward window attached to this banner. Its callback re-grays the award
        // according to IsChapterAwardEnabled.
        RespondButtonClick("AwardPanel/Award", delegate
        {
            var prefabObj =
                Singleton<GameDataManager>.Instance.LoadObject<GameObject>(
                    "Prefab/UI/TemplateUI/PVEPrefab/TemplateCRUI");
            var m_Ui = Instantiate(prefabObj) as GameObject;
            Singleton<UIManager>.Instance.Attach(gameObject, m_Ui);
            var m_ChapterReward = m_Ui.GetComponent<TemplateChapterReward>();
            m_ChapterReward.SetChapterReward(viewData.chapterInfo, () =>
            {
                MGUtility.GetCompt<UISprite>(gameObject, "AwardPanel/Award").Gray = !viewData.IsChapterAwardEnabled;
            });
        });
        RespondButtonClick("DailyAwardPanel/DailyAward", delegate
        {
            // Requests the daily chapter reward for the shown chapter. On error code 0 the sprite
            // is re-grayed and the card bag popup is queued to display the PVE reward content.
            Singleton<NetSender>.Instance.C2S_CHAPTER_REWARD_DAY_REWARD(viewData.CurChapterId.Value, err =>
            {
                if (err == 0)
                {
                    MGUtility.GetCompt<UISprite>(gameObject, "DailyAwardPanel/DailyAward").Gray =
                        !viewData.IsChapterDailyAwardEnabled;
                    Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.CARD_BAG_OPEN,
                        TemplateCardBagOpen.TYPE.FROM_OTHER);
                }
            });
        });
    }

    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.SWITCH_SPECIAL_TAB_PAGE, RefreshData);
    }
}
