/*
 * Shows one chapter entry with its banner, name and red point. The icon is grayed when the
 * chapter's stage ticket is not owned, and CloseRedpoint both hides the red point and records it
 * for the chapter.
 */
using System;
using TCG;
public class TemplateChapter : TemplateBase
{
    public int index { get; set; }
    public const string RES_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplateChapter";
    /// <summary>
    /// Starts at -1 until RefreshData runs. CloseRedpoint sends whatever value it holds.
    /// </summary>
    private int chapterId = -1;

    public TemplateChapter() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
    }

    protected override void OnSafeStart()
    {
    }

    public void RefreshData(int idx, int chapterId, Boolean needRedpoint = false)
    {
        index = idx;
        this.chapterId = chapterId;

        // A fresh module is built for this chapter only, instead of the shared repository copy, so
        // the banner and name come from chapterId.
        ScenarioDataModule viewData = new ScenarioDataModule();
        viewData.Init(0, chapterId);

        MGUtility.GetCompt<UITexture>(gameObject, "ChapterIcon").mainTexture =
            Singleton<GameDataManager>.Instance.LoadObject<UnityEngine.Texture>(viewData.ChapterBanner);
        MGUtility.GetCompt<UILabel>(gameObject, "ChapterName").text = viewData.ChapterName;
        MGUtility.GetObj(gameObject, "redpoint").SetActive(needRedpoint);

        var ticketId = ScenarioDataModule.GetTicketIdOfChapter(chapterId);
        var ownedTicket = Globals.Instance.m_ShopMgr.OwnedStagePackage.Contains(ticketId);
        // The icon is grayed when the chapter's stage-package ticket is not among the shop
        // manager's owned packages.
        MGUtility.GetCompt<UITexture>(gameObject, "ChapterIcon").Gray = !ownedTicket;
    }

    protected override void OnSafeDestroy()
    {
    }

    public void CloseRedpoint()
    {
        MGUtility.GetObj(gameObject, "redpoint").SetActive(false);
        // Records the red point state 1 for this chapter after the dot is hidden.
        ScenarioDataModule.SetCampaignRedointInfo(chapterId, 1);
    }
}
