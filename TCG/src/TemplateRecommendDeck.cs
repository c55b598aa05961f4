/*
 * Shows a recommended-deck window with two toggle tabs: system recommendations and the user's
 * collected decks. Each tab is a scroll grid bound to a list on the injected rdMdl. The system
 * grid is built by HelpToCreateScrollList. The user grid is rebuilt by hand and keeps only decks
 * for the current hero. The close button asks an open LayoutArrayCard to create a new deck and
 * then pops the window down. A UI_CLOSE_DECKRECOMMEND event also closes it; that handler is
 * registered at start and removed on destroy.
 */
using System.Collections;
using TCG;
using UnityEngine;

public class TemplateRecommendDeck : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/ArrayCard/RecommendDeck/TemplateRecommendDeck";

    private const string DECK_CELL_PATH = "Prefab/UI/TemplateUI/ArrayCard/RecommendDeck/TemplateDeckCell";

    [InjectData]
    private RecommendDeckModule rdMdl;

    public TemplateRecommendDeck()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeStart()
    {
        //  文字赋值===========================
        // 界面显示 系统推荐 右侧
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/SystemRecBtn/Label1").text = MessageManager.Instance.GetMessageInfo(199);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/SystemRecBtn/Label2").text = MessageManager.Instance.GetMessageInfo(199);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/UserCollectionBtn/Label1").text = MessageManager.Instance.GetMessageInfo(190);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/UserCollectionBtn/Label2").text = MessageManager.Instance.GetMessageInfo(190);

        // Both toggles share group 70, so in NGUI selecting one tab deselects the other.
        MGUtility.GetCompt<UIToggle>(this.gameObject, "MainWidget/SystemRecBtn").group = MGUtility.GetCompt<UIToggle>(this.gameObject, "MainWidget/UserCollectionBtn").group = 70;
        // The system tab starts selected, matching the ChangeRecommendList(true) call below.
        MGUtility.GetCompt<UIToggle>(this.gameObject, "MainWidget/SystemRecBtn").Set(true);

        //默认把系统推荐列表选项卡选出来
        ChangeRecommendList(true);
        // 点击右上角 的  关闭窗口
        this.RespondButtonClick("MainWidget/CloseBtn", go =>
        {
            // Without an open LayoutArrayCard, the button only closes the window.
            LayoutArrayCard arrayCardUI = Singleton<UIManager>.Instance.FindUI<LayoutArrayCard>();
            if (arrayCardUI != null)
            {
                arrayCardUI.CreateNewDeck(null);
            }

            Singleton<UIManager>.Instance.Popdown(this.gameObject);
        });

        this.RespondButtonClick("MainWidget/SystemRecBtn", go =>
        {
            ChangeRecommendList(true);
        });

        this.RespondButtonClick("MainWidget/UserCollectionBtn", go =>
        {
            ChangeRecommendList(false);
        });

        RespondData<UIGrid>("MainWidget/SystemContainer/ScrollView/SystemDeckGrid", rdMdl, "systemRecommendList", HelpToCreateScrollList(DECK_CELL_PATH));

        RespondData<UIGrid>("MainWidget/UserContainer/ScrollView/UserDeckGrid", rdMdl, "userCollectionList", args =>
        {
            // A value that is not an IList does nothing, leaving the previous cells in place.
            IList datas = args.updateData.Value as IList;
            if (datas != null)
            {
                //先清除上次遗留的cell
                foreach (Transform t in args.target.GetChildList())
                {
                    // DestroyImmediate removes old cells at once, so Reposition below lays out
                    // only the new ones.
                    GameObject.DestroyImmediate(t.gameObject);
                }

                for (int i = 0; i < datas.Count; i++)
                {
                    DeckCellData data = datas[i] as DeckCellData;
                    if (data == null)
                    {
                        continue;
                    }

                    // Only decks for the current hero get a cell. For example, with curHeroID 3
                    // and jobIds [3, 5, 3], two cells are created.
                    if (data.jobId.Value != rdMdl.curHeroID.Value)
                    {
                        continue;
                    }

                    GameObject go = Singleton<UIManager>.Instance.Popup(DECK_CELL_PATH, datas[i] as IDataModule);
                    //挂载到父节点上,设置、刷新没必要写在这里，内置里面已经MonoBehavior了
                    args.target.AddChild(go.transform);
                    // Position and scale are reset after parenting so each cell sits where the
                    // grid places it.
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                }

                // Called once after all cells are added, so the grid is laid out a single time.
                args.target.Reposition();
            }
        });
        // Paired with the UnRegisterEvent in OnSafeDestroy so the handler does not outlive the
        // window.
        EventManager.RegisterEvent(GameEvent.EventType.UI_CLOSE_DECKRECOMMEND, OnClose);
    }

    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_CLOSE_DECKRECOMMEND, OnClose);
    }

    public override void ReInit()
    {
        UIPanel scrollpanel = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/SystemContainer/ScrollView");
        // Both scroll panels are set two above this window's depth; for example, m_nDepth 10 gives
        // 12.
        scrollpanel.depth = m_nDepth + 2;
        scrollpanel = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/UserContainer/ScrollView");
        scrollpanel.depth = m_nDepth + 2;
    }

    /// <summary>
    ///  显示系统推荐，或者玩家自己的收藏 的列表
    /// </summary>
    private void ChangeRecommendList(bool bIsSysRec)
    {
        // Both containers are hidden first so exactly one is visible afterwards.
        MGUtility.GetObj(this.gameObject, "MainWidget/SystemContainer").SetActive(false);
        MGUtility.GetObj(this.gameObject, "MainWidget/UserContainer").SetActive(false);

        if (bIsSysRec)
        {
            MGUtility.GetObj(this.gameObject, "MainWidget/SystemContainer").SetActive(true);
            // Only the system tab asks the module to rebuild its list. The user tab just becomes
            // visible and shows what its binding last built.
            rdMdl.ChangeSysRecDCDataByJobID();
        }
        else
        {
            MGUtility.GetObj(this.gameObject, "MainWidget/UserContainer").SetActive(true);

        }
    }

    private void OnClose(params object[] args)
    {
        // Uses Unity's null check on the object, so a window already destroyed is not popped down
        // again.
        if (this.gameObject != null)
        {
            Singleton<UIManager>.Instance.Popdown(this.gameObject);
        }
    }
}
