/*
 * Shows a panel offering the player's PVP season treasure box and starts the reward sequence when
 * the box is tapped. Create builds the panel from its prefab and stores the stair data and a
 * completion callback. OnSafeStart fills the texts, picks the box sprite from the stair data and
 * wires the box to a season-reward request. The reply opens the rewards panel, then the season
 * panel, then queues a rank popup and finally runs the callback. Child widgets are found by path
 * and kept in a weak-reference cache keyed by name.
 */
using System;
using System.Collections.Generic;

using TCG;
using DG.Tweening;
using tcgData;
using teltaRix;
using UnityEngine;

[BindInterface(typeof(ITemplatePVPTreasure))]
public class TemplatePVPTreasure : TemplateBase
{
    /// <summary>
    /// treasureBtn uses its path as its cache key, while the other widgets use their property
    /// names.
    /// </summary>
    private const string treasureBtn_PATH = "treasureBtn";
    public virtual UISprite treasureBtn
    {
        get
        {
            return searchComponent<UISprite>(treasureBtn_PATH, treasureBtn_PATH);
        }
    }
    private const string pvpLevellab_PATH = "PvPLevel";
    public virtual UILabel pvpLevellab
    {
        get
        {
            return searchComponent<UILabel>("pvpLevellab", pvpLevellab_PATH);
        }
    }
    private const string title_PATH = "Title";
    public virtual UILabel title
    {
        get
        {
            return searchComponent<UILabel>("title", title_PATH);
        }
    }

    public virtual Dictionary<String, WeakReference> componentCache
    {
        get
        {
            return _componentCache;
        }
    }

    private Dictionary<String, WeakReference> _componentCache = new Dictionary<String, WeakReference>();

    /// <summary>
    /// Looks up the cached weak reference by name. The child is found again by path only when there
    /// is no entry or its target has been collected, and the fresh reference replaces the old
    /// entry.
    /// </summary>
    private T searchComponent<T>(String name, String path) where T : Component
    {
        UnityEngine.Object obj = null;
        WeakReference weakRef;
        componentCache.TryGetValue(name, out weakRef);
        if (Equals(null, weakRef) || Equals(null, weakRef.Target))
        {
            obj = transform.FindChild(path).GetComponent<T>();
            weakRef = new WeakReference(obj);
            componentCache[name] = weakRef;
        }
        else
        {
            obj = (T)weakRef.Target;
        }
        return (T)obj;
    }

    /// <summary>
    /// Same cache lookup as the generic overload, but it returns the child's GameObject rather than
    /// one of its components.
    /// </summary>
    private GameObject searchComponent(String name, String path)
    {
        UnityEngine.Object obj = null;
        WeakReference weakRef;
        componentCache.TryGetValue(name, out weakRef);
        if (Equals(null, weakRef) || Equals(null, weakRef.Target))
        {
            obj = transform.FindChild(path).gameObject;
            weakRef = new WeakReference(obj);
            componentCache[name] = weakRef;
        }
        else
        {
            obj = (GameObject)weakRef.Target;
        }
        return (GameObject)obj;
    }

    /// <summary>
    /// Binds a data-module field to the named child by passing that child's path to the base
    /// RespondData.
    /// </summary>
    private void RespondData_treasureBtn(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(treasureBtn_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_pvpLevellab(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(pvpLevellab_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_title(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(title_PATH, interestDataMdl, interestDataField, responder);
    }



    private const string PrefabPath = "Prefab/UI/TemplateUI/PVPTreasure/TemplatePVPTreasure";
    RankStair stairData;
    Action onfinished;
    public TemplatePVPTreasure()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    /// <summary>
    /// OnSafeStart reads stairData, so both fields must already be set when it runs. If the prefab
    /// lacks this component, it is added to the new instance.
    /// </summary>
    public static TemplatePVPTreasure Create(RankStair stairData, Action onfinished)
    {
        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefabPath);
        GameObject gameObj = GameObject.Instantiate(prefab) as GameObject;
        var com = gameObj.GetComponent<TemplatePVPTreasure>();
        if (com == null) com = gameObj.AddComponent<TemplatePVPTreasure>();
        com.stairData = stairData;
        com.onfinished = onfinished;
        return com;
    }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(gameObject, title_PATH).text = MessageManager.Instance.GetMessageInfo(2965);
        MGUtility.GetCompt<UILabel>(gameObject, "FrameAndBGWidget/Label").text = MessageManager.Instance.GetMessageInfo(2966);

        // The box sprite is chosen by name from the PVPTreasure atlas using stairData.TreasureBox.
        MGUtility.ChangeAtlas(treasureBtn.gameObject, "PVPTreasure", stairData.TreasureBox);
        // Takes the previous month: on 31 March, AddMonths(-1) gives 28 or 29 February. That date
        // is formatted with message 1701 as the pattern and inserted into message 1700.
        var DTM = TimeMgr.CurrentDateTime.AddMonths(-1);
        pvpLevellab.text = string.Format(MessageManager.Instance.GetMessageInfo(1700), DTM.ToString(MessageManager.Instance.GetMessageInfo(1701)));

        // Each click sends C2S_SEASON_REWARD. The request's subscription is added to this
        // template's Disposable.
        RespondButtonClick(treasureBtn.gameObject, (go) =>
        {
            Singleton<NetSender>.Instance.C2S_SEASON_REWARD(scenario =>
            {
            }, proto =>
            {
                // When a rewardId repeats, the last entry wins for both the amount and the split
                // flag. A reward counts as split only when split equals 1.
                var rewards = new Dictionary<int, int>();
                var isSplit = new Dictionary<int, bool>();
                var rst = proto as S2C_DrawCardInfo;
                rst.rewards.ForEach(reward =>
                {
                    rewards[reward.rewardId] = reward.rewardNum;
                    isSplit[reward.rewardId] = reward.split == 1;
                });
                // The panels are chained through their callbacks: rewards panel, then season
                // panel, then rank popup, then onfinished. Each step waits for the one before it
                // to finish.
                var displayer = TemplatePVPTreasureRewards.Create(rewards, isSplit, () =>
                {
                    var curVarges = TemplatePVPSeason.Create(stairData, () =>
                    {
                        // The popup gets the old and new stair scores and the first-trigger flag.
                        // The current star and stair values are each passed twice.
                        Singleton<UIManager>.Instance.AddPopupWindowData2(UIDefine.POPUPWINDOW_TYPE.RANK_UI, false,true,
                        new object[]{Globals.Instance.m_userData.m_oldStairScore, stairData.StairScore, 
                        stairData.IsFirstTrigger, Globals.Instance.m_userData.m_star, Globals.Instance.m_userData.m_star, Globals.Instance.m_userData.m_stair, Globals.Instance.m_userData.m_stair});
                        // onfinished runs only after the rank popup has been queued, and only if
                        // it is not null.
                        if (onfinished != null) onfinished();
                    });
                    // Setting the parent keeps the world scale, so the local scale is reset to one
                    // to match the UI root.
                    curVarges.transform.parent = Singleton<UIManager>.Instance.Root;
                    curVarges.transform.localScale = Vector3.one;
                });
                displayer.transform.parent = Singleton<UIManager>.Instance.Root;
                displayer.transform.localScale = Vector3.one;
                // This panel closes as soon as the rewards panel exists. The closures keep
                // stairData and onfinished for the later steps.
                Close();
            }).AddTo(Disposable);
        });
    }
}
