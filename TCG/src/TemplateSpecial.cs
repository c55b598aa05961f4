/*
 * Shows the stage list for one special chapter page. When SWITCH_SPECIAL_TAB_PAGE fires with a
 * page index, RefreshItem reuses pooled stage items in the grid, hides the spares and re-lays the
 * grid. OffsetScroll then waits two frames, settles the scroll view and lifts the panel depths
 * above the PVE battle layout. The event is registered in OnSafeAwake and removed in
 * OnSafeDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TCG;
using UnityEngine;

public class TemplateSpecial : TemplateBase
{
    public delegate void GetLeftRewardCallback(ScenarioStageDataModule data);

    public const string RES_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplateSpecial";

    /// <summary>
    /// Pool of stage item objects. It grows to the largest page seen and is never shrunk, and
    /// entries beyond the current page are only hidden.
    /// </summary>
    private readonly List<GameObject> _itemObjs = new List<GameObject>();

    public TemplateSpecial() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    /// <summary>
    /// Fetched from the shared repository on each access, not cached.
    /// </summary>
    private ScenarioDataModule viewData => DataRepository.GlobalRepo.FetchDataModule<ScenarioDataModule>();

    /// <summary>
    /// True only when this is not the last chapter, the next chapter is not yet enabled, and the
    /// last stage has been passed.
    /// </summary>
    private bool LockVisible
    {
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

    protected override void OnSafeAwake()
    {
        EventManager.RegisterEvent(GameEvent.EventType.SWITCH_SPECIAL_TAB_PAGE, RefreshPageData);
    }

    private void RefreshPageData(object[] args)
    {
        // args[0] must be a boxed int page index. It is used as a position in chapterStageList.
        int page = (int) args[0];
        RefreshItem(page);
    }

    protected override void OnSafeStart()
    {
    }

    private void RefreshItem(int page)
    {
        // ElementAt takes the page-th entry in enumeration order. Its value is the stage list, so
        // an index past the end throws.
        var chapter = ScenarioDataModule.chapterStageList.ElementAt(page);
        var grid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ScrollRect/ScrollView/Container/Grid");
        for (int i = 0; i < chapter.Value.Count; i++)
        {
            GameObject item = null;
            if (i < _itemObjs.Count)
            {
                item = _itemObjs[i];
            }
            else
            {
                item = Singleton<UIManager>.Instance.CreateObject("Prefab/UI/TemplateUI/PVEPrefab/TemplateSpecialStage",
                    grid.gameObject);
                grid.AddChild(item.transform);
                _itemObjs.Add(item);
            }

            item.SetActive(true);
            // Items are renamed by position so that the grid orders them by their index.
            item.name = i.ToString();
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            item.GetComponent<TemplateSpecialStage>().Init(chapter.Value[i]);
        }

        for (int i = chapter.Value.Count; i < _itemObjs.Count; i++)
        {
            _itemObjs[i].SetActive(false);
        }

        // hideInactive keeps the hidden spare items from taking grid cells during Reposition.
        grid.hideInactive = true;
        grid.repositionNow = true;
        grid.Reposition();

        StartCoroutine(OffsetScroll());
        // Stores the page after the items are built.
        ScenarioDataModule.SetCurSpecialPage(page);
    }

    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.SWITCH_SPECIAL_TAB_PAGE, RefreshPageData);
    }

    private IEnumerator OffsetScroll()
    {
        // Two end-of-frame waits give the grid and panels time to apply the repositioning before
        // sizes are read.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        var sv = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/ScrollRect/ScrollView");
        var grid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ScrollRect/ScrollView/Container/Grid");
        // A press and release on the scroll view makes it settle its content position.
        sv.GetComponent<UIScrollView>().Press(true);
        sv.GetComponent<UIScrollView>().Press(false);
        var diff = grid.GetChildList().Count * grid.cellHeight - sv.GetViewSize().y;
        var to = viewData.IndexOfTheNewStage * grid.cellHeight;

        // If the PVE battle layout is open, this panel, both banner award panels and each stage's
        // own panel are given a depth one above it, so they draw on top.
        var ui = Singleton<UIManager>.Instance.FindUI<LayoutBattlePVE>();
        if (ui != null)
        {
            sv.depth = ui.m_nDepth + 1;
            MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/Banner/DailyAwardPanel").depth = sv.depth;
            MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/Banner/AwardPanel").depth = sv.depth;
            for (int i = 0; i < grid.transform.childCount; i++)
            {
                var _panel = grid.transform.GetChild(i).GetComponent<UIPanel>();
                if (null != _panel)
                {
                    _panel.depth = sv.depth;
                }
            }
        }

        // Sets the tutorial start flag only after the list is laid out and its depths are set.
        Singleton<TeachManager>.Instance.m_bIsStart = true;
    }
}
