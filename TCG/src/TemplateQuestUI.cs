/*
 * Shows one quest row with name, progress and description labels, a reward grid, and get, go-to
 * and refresh buttons. Each ReInit overload, for main, daily or challenge quests, builds a refresh
 * action that rewrites the labels and rebuilds the rewards. It runs that action once and stores it
 * in quest.OnRefresh so the quest can replay it, then decides which buttons show and what they
 * send. FillReward adds an item template for each ordinary reward and a Prerender-built texture
 * for each card reward. The latest such texture is kept in m_CachedTex and released when the row
 * is destroyed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[BindInterface(typeof(ITemplateQuestUI))]
public class TemplateQuestUI : TemplateBase, ITemplateQuestUI, IComBindExtension
{
    #region PATH定义

    /// <summary>
    /// Paths are relative to this row's transform. The child name QuestIntrovuce differs from the
    /// property m_QuestIntroduction, so renaming one does not rename the other.
    /// </summary>
    private const string m_GetBtn_PATH = "MainWidget/GetBtn";
    private const string m_RefreshBtn_PATH = "MainWidget/RefreshBtn";
    private const string m_GotoBtn_PATH = "MainWidget/GotoBtn";
    private const string m_QuestName_PATH = "MainWidget/QuestName";
    private const string m_QuestNow_PATH = "MainWidget/QuestNow";
    private const string m_QuestNeed_PATH = "MainWidget/QuestNeed";
    private const string m_QuestIntroduction_PATH = "MainWidget/QuestIntrovuce";
    private const string m_RewardGrid_PATH = "MainWidget/RewardGrid";
    private const string m_RewardArea_PATH = "MainWidget/RewardArea";

    #endregion

    /// <summary>
    /// 额外组件挂载缓存
    /// </summary>
    Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();
    /// <summary>
    /// Backs both searchComponent overloads. Entries are keyed by property name, so keys must not
    /// collide.
    /// </summary>
    public virtual Dictionary<string, UnityEngine.Object> componentCache
    {
        get { return _componentCache; }
    }

    public TemplateQuestUI() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    #region 组件填充方法
    public virtual UISprite m_GetBtn
    {
        get { return searchComponent<UISprite>("m_GetBtn", m_GetBtn_PATH); }
    }

    public virtual UISprite m_RefreshBtn
    {
        get { return searchComponent<UISprite>("m_RefreshBtn", m_RefreshBtn_PATH); }
    }

    public virtual UISprite m_GotoBtn
    {
        get { return searchComponent<UISprite>("m_GotoBtn", m_GotoBtn_PATH); }
    }


    public virtual UILabel m_QuestName
    {
        get { return searchComponent<UILabel>("m_QuestName", m_QuestName_PATH); }
    }

    public virtual UILabel m_QuestNow
    {
        get { return searchComponent<UILabel>("m_QuestNow", m_QuestNow_PATH); }
    }

    public virtual UILabel m_QuestNeed
    {
        get { return searchComponent<UILabel>("m_QuestNeed", m_QuestNeed_PATH); }
    }


    public virtual UILabel m_QuestIntroduction
    {
        get { return searchComponent<UILabel>("m_QuestIntroduction", m_QuestIntroduction_PATH); }
    }

    public virtual UIGrid m_RewardGrid
    {
        get { return searchComponent<UIGrid>("m_RewardGrid", m_RewardGrid_PATH); }
    }

    public virtual GameObject m_RewardArea
    {
        get { return searchComponent("m_RewardArea", m_RewardArea_PATH); }
    }

    #endregion

    #region 组件搜索方法
    /// <summary>
    /// The first access finds the child by path and caches its T component, and later calls reuse
    /// it until the cached reference is null. A path missing under this transform makes FindChild
    /// return null, and the following call then throws.
    /// </summary>
    T searchComponent<T>(string name, string path) where T : UnityEngine.Component
    {
        UnityEngine.Object result = null;
        componentCache.TryGetValue(name, out result);
        if (Equals(null, result))
        {
            result = transform.FindChild(path).GetComponent<T>();
            componentCache[name] = result;
        }
        return result as T;
    }

    /// <summary>
    /// Uses the same lookup but caches the child's GameObject. m_RewardArea uses it so that ReInit
    /// can remove its children.
    /// </summary>
    GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object result = null;
        componentCache.TryGetValue(name, out result);
        if (Equals(null, result))
        {
            result = transform.FindChild(path).gameObject;
            componentCache[name] = result;
        }
        return result as GameObject;
    }
    #endregion

    #region 数据响应方法
    /// <summary>
    /// Each wrapper forwards the widget path, the watched data-module field and the handler to the
    /// base RespondData.
    /// </summary>
    void RespondData_GetBtn(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_GetBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_RefreshBtn(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_RefreshBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_GotoBtn(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_GotoBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_QuestName(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_QuestName_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_QuestNow(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_QuestNow_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_QuestNeed(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_QuestNeed_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_QuestIntroduction(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_QuestIntroduction_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_RewardGrid(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder)
    {
        RespondData(m_RewardGrid_PATH, interestDataMdl, interestDataField, responder);
    }
    #endregion

    /// <summary>
    /// Prefabs loaded through GameDataManager: one per ordinary reward entry and one per card
    /// reward entry.
    /// </summary>
    const string rewardIconPath = "Prefab/UI/TemplateUI/QuestUI/TemplateQRItem";
    const string rewardCardIconPath = "Prefab/UI/TemplateUI/QuestUI/TemplateQRCard";

    public void Init()
    {
    }

    /// <summary>
    /// Edge size passed to Prerender.CreateCardTex for every card reward.
    /// </summary>
    const int bakeTexSize = 256;
    /// <summary>
    /// Holds the texture from the most recent card callback; OnSafeDestroy hands it back to
    /// Prerender.ReleaseTexture.
    /// </summary>
    public Texture m_CachedTex = null;

    protected override void OnSafeDestroy()
    {
        if (m_CachedTex != null)
        {
            Prerender.ReleaseTexture(m_CachedTex);
        }
    }

    /// <summary>
    /// Fills the button and progress captions from the message table by id each time the row
    /// starts. The QuestNow caption gets a trailing colon.
    /// </summary>
    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/GotoBtn/Label").text = MessageManager.Instance.GetMessageInfo(2102);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/GetBtn/Label").text = MessageManager.Instance.GetMessageInfo(2103);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/RefreshBtn/Label").text = MessageManager.Instance.GetMessageInfo(760);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/QuestNow/Label").text = MessageManager.Instance.GetMessageInfo(2911)+":";
    }

    /// <summary>
    /// The parent grid is read before DestroyImmediate, because this transform is gone afterwards.
    /// The immediate destroy lets Reposition lay out the remaining rows without this one. The
    /// parent must carry a UIGrid.
    /// </summary>
    void OnClose()
    {
        UIGrid parentGrid = transform.parent.GetComponent<UIGrid>();
        DestroyImmediate(gameObject);
        parentGrid.Reposition();
    }

    /// <summary>
    /// Walks quest.AllRewards in order. A card reward's entry is created only inside the Prerender
    /// callback, so it joins the grid when the texture is delivered. Other rewards are instantiated
    /// at once from the reward id and amount.
    /// </summary>
    void FillReward(QuestInfo.IQuest quest)
    {
        quest.AllRewards.ForEach((QuestInfo.IRewardList info) =>
        {
            if (info.isCard)
            {
                Prerender.CreateCardTex(info.RewardID, bakeTexSize, (Texture tex) =>
                {
                    GameObject tempTexturePrefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(rewardCardIconPath);
                    GameObject ch = GameObject.Instantiate(tempTexturePrefab) as GameObject;
                    m_RewardGrid.AddChild(ch.transform);
                    ch.transform.localScale = Vector3.one;
                    // Scale and position are reset after the entry is added, so it starts at unit
                    // size at the grid's origin.
                    ch.transform.localPosition = Vector3.zero;
                    UITexture lab = ch.GetComponent<UITexture>();
                    lab.mainTexture = tex;
                    m_CachedTex = tex;
                });
            }
            else
            {
                GameObject tempTexturePrefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(rewardIconPath);
                GameObject ch = GameObject.Instantiate(tempTexturePrefab) as GameObject;
                TemplateRewardItem itemTemplate = ch.GetComponent<TemplateRewardItem>();
                RewardItemData itemData = new RewardItemData(info.RewardID);
                itemTemplate.SetRewardAtt(itemData, true, info.RewardNum);
                m_RewardGrid.AddChild(itemTemplate.transform);
                ch.transform.localScale = Vector3.one;
                ch.transform.localPosition = Vector3.zero;
            }
        });
    }

    /// <summary>
    /// Main-quest version. The refresh action reads the quest's fields every time it runs, so
    /// replaying it through quest.OnRefresh shows the current progress.
    /// </summary>
    public void ReInit(QuestInfo.QuestInstance<QuestInfo.MainQuestInfo> quest)
    {
        System.Action refreshAction = () =>
        {
            m_QuestName.text = quest.QuestInfo.Name;
            // Numbers become text by string concatenation; a need of 10 and progress of 3 show as
            // "10" and "3".
            m_QuestNeed.text = quest.QuestInfo.ProgressNeedNum + "";
            m_QuestNow.text = quest.currentProgress + "";
            m_QuestIntroduction.text = quest.QuestInfo.Comment;
            m_RefreshBtn.alpha = 0;
            // Old reward entries are destroyed immediately rather than at frame end. The grid
            // therefore holds only the new entries when repositionNow asks it to lay out again.
            m_RewardGrid.GetChildList().ForEach(child => GameObject.DestroyImmediate(child.gameObject));
            FillReward(quest.QuestInfo);
            m_RewardGrid.repositionNow = true;
            // Removes only the first child of m_RewardArea, and Destroy takes effect at the end of
            // the frame.
            if( m_RewardArea.transform.childCount  > 0)
                GameObject.Destroy(m_RewardArea.transform.GetChild(0).gameObject);
        };
        refreshAction();
        quest.OnRefresh = refreshAction;
        // A finished quest shows only the get button. OnFinished queues the QUEST_FINISH popup
        // with the quest's rewards.
        if (quest.IsComplete)
        {
            m_GetBtn.alpha = 1;
            m_GotoBtn.alpha = 0;
            quest.OnFinished = (QuestInfo.MainQuestInfo questInfo) =>
            {
                Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.QUEST_FINISH, new object[] { questInfo.AllRewards });
            };
            // Assigning onClick replaces any earlier handler, so repeated ReInit calls do not
            // stack clicks. The reward request is keyed by GroupId and its result code is ignored.
            UIEventListener.Get(m_GetBtn.gameObject).onClick = (GameObject btn) =>
            {
                Singleton<NetSender>.Instance.CS_MAIN_QUESTION_REWARD(quest.QuestInfo.GroupId, (int code) => { });
            };

        }
        else
        {
            // An unfinished quest drops any earlier finish popup handler. It shows the go-to
            // button only when the quest names an entry other than LayoutNone.
            quest.OnFinished = null;
            m_GetBtn.alpha = 0;
            m_GotoBtn.alpha = 0;
            // The quest's entry number is cast to LAYOUT_TYPE. The click handler captures it
            // together with the entry parameter passed to QuickEntrance.
            UIDefine.LAYOUT_TYPE questEntryType = (UIDefine.LAYOUT_TYPE)quest.QuestInfo.QuestEntry;
            if (questEntryType != UIDefine.LAYOUT_TYPE.LayoutNone)
            {
                m_GotoBtn.alpha = 1;
                UIEventListener.Get(m_GotoBtn.gameObject).onClick = (GameObject btn) =>
                {
                    Singleton<UIManager>.Instance.QuickEntrance(questEntryType, quest.QuestInfo.QuestEntryParameter);
                };
            }
        }
    }

    /// <summary>
    /// Daily version. It matches the main version except that the reward request is
    /// CS_DAILY_QUESTION_REWARD keyed by the quest's ID instead of a group id.
    /// </summary>
    public void ReInit(QuestInfo.QuestInstance<QuestInfo.DailyQuestInfo> quest)
    {
        System.Action refreshAction = () =>
        {
            m_QuestName.text = quest.QuestInfo.Name;
            m_QuestNeed.text = quest.QuestInfo.ProgressNeedNum + "";
            m_QuestNow.text = quest.currentProgress + "";
            m_QuestIntroduction.text = quest.QuestInfo.Comment;
            m_RefreshBtn.alpha = 0;
            m_RewardGrid.GetChildList().ForEach(child => GameObject.DestroyImmediate(child.gameObject));
            FillReward(quest.QuestInfo);
            m_RewardGrid.repositionNow = true;

            if (m_RewardArea.transform.childCount > 0)
                GameObject.Destroy(m_RewardArea.transform.GetChild(0).gameObject);
        };
        refreshAction();
        quest.OnRefresh = refreshAction;
        if (quest.IsComplete)
        {
            m_GetBtn.alpha = 1;
            m_GotoBtn.alpha = 0;
            quest.OnFinished = (QuestInfo.DailyQuestInfo questInfo) =>
            {
                Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.QUEST_FINISH, new object[] { questInfo.AllRewards });
            };
            UIEventListener.Get(m_GetBtn.gameObject).onClick = (GameObject btn) =>
            {
                Singleton<NetSender>.Instance.CS_DAILY_QUESTION_REWARD(quest.QuestInfo.ID, (int code) => { });
            };
        }
        else
        {
            m_GetBtn.alpha = 0;
            m_GotoBtn.alpha = 0;
            quest.OnFinished = null;
            UIDefine.LAYOUT_TYPE questEntryType = (UIDefine.LAYOUT_TYPE)quest.QuestInfo.QuestEntry;
            if (questEntryType != UIDefine.LAYOUT_TYPE.LayoutNone)
            {
                m_GotoBtn.alpha = 1;
                UIEventListener.Get(m_GotoBtn.gameObject).onClick = (GameObject btn) =>
                {
                    Singleton<UIManager>.Instance.QuickEntrance(questEntryType, quest.QuestInfo.QuestEntryParameter);
                };
            }
        }
    }

    /// <summary>
    /// Challenge version. The refresh action leaves the refresh button visible and leaves
    /// OnFinished untouched. The button is grayed when ChallengeQuestRefreshed is false; when it is
    /// true, a click sends CS_CHALLENGE_QUEST_CHANGE with this quest's ID.
    /// </summary>
    public void ReInit(QuestInfo.QuestInstance<QuestInfo.ChallengeQuestInfo> quest)
    {
        System.Action refreshAction = () =>
        {
            m_QuestName.text = quest.QuestInfo.Name;
            m_QuestNeed.text = quest.QuestInfo.ProgressNeedNum + "";
            m_QuestNow.text = quest.currentProgress + "";
            m_QuestIntroduction.text = quest.QuestInfo.Comment;
            m_RefreshBtn.alpha = 1;
            m_RewardGrid.GetChildList().ForEach(child => GameObject.DestroyImmediate(child.gameObject));
            FillReward(quest.QuestInfo);
            m_RewardGrid.repositionNow = true;

            if (m_RewardArea.transform.childCount > 0)
                GameObject.Destroy(m_RewardArea.transform.GetChild(0).gameObject);
        };
        refreshAction();
        quest.OnRefresh = refreshAction;
        if (!Globals.Instance.m_questInfo.ChallengeQuestRefreshed)
        {
            m_RefreshBtn.Gray = true;
        }
        else
        {
            m_RefreshBtn.Gray = false;
            UIEventListener.Get(m_RefreshBtn.gameObject).onClick = (GameObject btn) =>
            {
               Singleton<NetSender>.Instance.CS_CHALLENGE_QUEST_CHANGE(quest.QuestInfo.ID);
            };
        }
        // Get and go-to stay hidden for challenge quests whatever their completion state.
        m_GotoBtn.alpha = 0;
        m_GetBtn.alpha = 0;
    }
}
