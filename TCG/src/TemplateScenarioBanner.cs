/*
 * Draws the chapter banner and its controls. Every data binding listens to the module's
 * CurChapterId. A change of chapter id therefore redraws the icon, name, award states and
 * Prev/Next buttons together. The buttons call into the module or the server to claim rewards or
 * change chapter.
 */
using System;
using TCG;
using UnityEngine;

public class TemplateScenarioBanner : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplateScenarioBanner";
    public TemplateScenarioBanner() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    private ScenarioDataModule viewData
    {
        get { return DataRepository.GlobalRepo.FetchDataModule<ScenarioDataModule>(); }
    }

    protected override void OnSafeStart()
    {
        RespondData<UITexture>("ChapterIcon", viewData, viewData.CurChapterId.Name, args =>
            {
                args.target.mainTexture = GameDataManager.Instance.LoadObject<Texture>(viewData.ChapterBanner);
            });

        RespondData<UILabel>("ChapterName", viewData, viewData.CurChapterId.Name, args =>
            {
                args.target.text = viewData.ChapterName;
            });

        RespondData<UISprite>("AwardPanel/Award", viewData, viewData.CurChapterId.Name, args =>
            {
                // The chapter award is grayed when the current chapter id is already in the main
                // menu's rewarded list.
                args.target.Gray = ModuleGIMainMenu.Instance.m_pveData.chapterRewardedList.Contains(viewData.CurChapterId.Value);
            });

        RespondData<UISprite>("DailyAwardPanel/DailyAward", viewData, viewData.CurChapterId.Name, args =>
            {
                args.target.Gray = !viewData.IsChapterDailyAwardEnabled;
            });

        RespondData(viewData, "CurChapterId", args =>
            {
                // Each arrow is hidden at its end of the chapter range. Otherwise it is shown, and
                // when that move is not enabled it is grayed with its collider turned off.
                MGUtility.GetCompt<UISprite>(this.gameObject, "PrevButton").Gray = !viewData.IsPrevChapterEnabled;
                MGUtility.GetCompt<BoxCollider>(this.gameObject, "PrevButton").enabled = viewData.IsPrevChapterEnabled;
                MGUtility.GetObj(this.gameObject, "PrevButton").SetActive(!viewData.IsFirstChapter);

                MGUtility.GetCompt<UISprite>(this.gameObject, "NextButton").Gray = !viewData.IsNextChapterEnabled;
                MGUtility.GetCompt<BoxCollider>(this.gameObject, "NextButton").enabled = viewData.IsNextChapterEnabled;
                MGUtility.GetObj(this.gameObject, "NextButton").SetActive(!viewData.IsLastChapter);
            });
        
        RespondButtonClick("AwardPanel/Award", _ =>
            {
                // The reward window is built from a prefab and attached under this banner. Its
                // callback regrays the award icon from IsChapterAwardEnabled.
                var go = Instantiate(GameDataManager.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/PVEPrefab/TemplateCRUI")) as GameObject;
                UIManager.Instance.Attach(this.gameObject, go);
                var view = go.GetComponent<TemplateChapterReward>();
                view.SetChapterReward(viewData.chapterInfo, () =>
                    {
                        MGUtility.GetCompt<UISprite>(this.gameObject, "AwardPanel/Award").Gray = ! viewData.IsChapterAwardEnabled;
                    });
            });

        RespondButtonClick("DailyAwardPanel/DailyAward", _ =>
            {
				// Claims the daily award for the current chapter. Only on success is the icon
				// regrayed and the card bag popup queued.
				NetSender.Instance.C2S_CHAPTER_REWARD_DAY_REWARD(viewData.CurChapterId.Value, err =>
				{
					if (err == ErrorCode.SUCCESS)
					{
						MGUtility.GetCompt<UISprite>(this.gameObject, "DailyAwardPanel/DailyAward").Gray = !viewData.IsChapterDailyAwardEnabled;
						UIManager.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.CARD_BAG_OPEN, new object[] { TemplateCardBagOpen.TYPE.FROM_OTHER });
					}
				});
            });

        RespondButtonClick("PrevButton", _ =>
            {
                viewData.GotoPrevChapter();
            });

        RespondButtonClick("NextButton", _ =>
            {
                viewData.GotoNextChapter();
            });
    }

    protected override void OnSafeDestroy()
    {
    }
}
