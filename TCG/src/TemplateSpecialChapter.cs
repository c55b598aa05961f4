/*
 * Lists the special chapters as a grid of TemplateChapter entries. It hands off to the
 * chapter-info view when one is clicked, or when the player returns from a campaign battle.
 * Red-point state for each chapter lives in ScenarioDataModule, is seeded here for chapters not
 * yet recorded, and is saved when this template is destroyed. After the grid is built, coroutines
 * fix panel depths once layout has run and reopen the last played chapter.
 */
using TCG;
using UnityEngine;
using System.Collections;
using System.Linq;

public class TemplateSpecialChapter : TemplateBase
{
	public	const	string RES_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplateSpecialChapter";
	UIGrid	_grid;
	UIScrollView _scroll;
	public TemplateSpecialChapter(): base(UIDefine.UI_DEPTH.TEMPLATE) { }
	protected override void OnSafeAwake()
	{
		_grid		= MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ScrollView/Grid");
		_scroll		= MGUtility.GetCompt<UIScrollView>(gameObject, "MainWidget/ScrollView");
	}
	protected override void OnSafeStart()
	{
		for (int i = 0; i < ScenarioDataModule.chapterStageList.Keys.Count; i++)
		{
			int key = ScenarioDataModule.chapterStageList.Keys.ElementAt(i);
			var item = Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/PVEPrefab/TemplateChapter")) as GameObject;
			item.transform.SetParent(_grid.transform);
			item.transform.localScale = Vector3.one;

			// When a chapter is first seen, its red point is seeded: 0 if its stage package is
			// owned, -1 if not. Only 0 shows the point.
			if (!ScenarioDataModule.GetCampaignRedpointDic().ContainsKey(key.ToString()))
			{
				bool res = Globals.Instance.m_ShopMgr.OwnedStagePackage.Contains(key);
				ScenarioDataModule.SetCampaignRedointInfo(key, res ? 0 : -1);
			}

			TemplateChapter chapter = item.GetComponent<TemplateChapter>();
			// i is the chapter's position in key order, and it is later sent as the page index.
			chapter.RefreshData(i, key, ScenarioDataModule.GetCampaignRedpointDic()[key.ToString()] == 0);

			UIEventListener.Get(item).onClick = (obj) =>
			{
				TemplateChapter _chapter = obj.GetComponent<TemplateChapter>();
				_chapter.CloseRedpoint();

				Transform _chapterUIParent = gameObject.transform.parent;
				// This list is popped down before the info for the chapter's index is requested
				// and the PVE red points elsewhere are refreshed.
				Singleton<UIManager>.Instance.Popdown(gameObject);
				EventManager.SendEvent(GameEvent.EventType.SHOW_SPACIAL_CHAPTER_INFO, new object[] { _chapter.index });
				EventManager.SendEvent(GameEvent.EventType.MAINUI_PVE_STAGE_REDPOINT_UPDATE);
				EventManager.SendEvent(GameEvent.EventType.LAYOUT_BATTLE_PVE_REDPOINT_UPDATE);
			};
		}
		_grid.Reposition();

		StartCoroutine(OffsetScroll());
		StartCoroutine(EnterLastChapter());

        EnterLastChapter();

	}

    /// <summary>
    /// Waits one frame. If the player came from a campaign battle, it then jumps straight to that
    /// campaign's page; clearing m_battleEnterInfo makes this happen only once.
    /// </summary>
    IEnumerator EnterLastChapter()
    {
        yield return null;

        if (BattleData.Instance.m_battleEnterInfo == null || BattleData.Instance.m_battleEnterInfo.nCampaignID <= 0)
            yield break;

        int page = ScenarioDataModule.GetPageIdxOfTicketId(BattleData.Instance.m_battleEnterInfo.nCampaignID);
        Singleton<UIManager>.Instance.Popdown(gameObject);
        EventManager.SendEvent(GameEvent.EventType.SHOW_SPACIAL_CHAPTER_INFO, new object[] { page });

        BattleData.Instance.m_battleEnterInfo = null;
    }

	protected override void OnSafeDestroy()
	{
		ScenarioDataModule.SaveCampaignRedpointInfoNow();
	}

	/// <summary>
	/// Runs at end of frame, after the grid is laid out. It lifts the scroll panel one above
	/// LayoutBattlePVE's depth, gives each chapter's own panel that same depth, and finally sets
	/// TeachManager's start flag.
	/// </summary>
	IEnumerator OffsetScroll()
	{
		yield return new WaitForEndOfFrame();

		UIPanel fk_sv = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/ScrollView");
		UIGrid fk_grid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ScrollView/Grid");

		fk_sv.GetComponent<UIScrollView>().Press(true);
		fk_sv.GetComponent<UIScrollView>().Press(false);
		float fk_diff = fk_grid.GetChildList().Count * fk_grid.cellHeight - fk_sv.GetViewSize().y;

		LayoutBattlePVE pve = Singleton<UIManager>.Instance.FindUI<LayoutBattlePVE>();
		if (pve != null)
		{
			fk_sv.depth = pve.m_nDepth + 1;

			for (int i = 0; i < fk_grid.transform.childCount; i++)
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
