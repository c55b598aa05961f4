/*
 * Shows the reward panel for one rank stair and lets the player collect it. Create instantiates
 * the prefab, reuses or adds the component, and stores the stair data and an optional callback.
 * OnSafeStart then fills the localized labels, the rank atlas sprite, the stair texture and the
 * level texts, and wires the collect button, whose handler runs the callback and closes the panel.
 * Children are located by path and cached weakly per instance under the key each property passes.
 */
using TCG;
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Season reward panel for a rank stair; the collect button runs the optional callback and then
/// closes the panel.
/// </summary>
[BindInterface(typeof(ITemplatePVPSeason))]
public class TemplatePVPSeason : TemplateBase
{
    private const string NumIcon_PATH = "NumIcon";
    private const string LevelIcon_PATH = "LevelIcon";
    private const string PreviousLevel_PATH = "previousLevelLab";
    private const string NextLevel_PATH = "nextLevelLab";
    private const string GetRewardBtn_PATH = "GetRewardBtn";
    private const string m_stairScore_PATH = "StairScore";
    private const string PrefabPath = "Prefab/UI/TemplateUI/PVPTreasure/TemplatePVPSeason";
    /// <summary>
    /// Set by Create and read only in OnSafeStart; a null stair makes OnSafeStart throw at its
    /// first member access.
    /// </summary>
    RankStair stairData;
    /// <summary>
    /// May be null, since Create defaults it; the click handler checks before invoking it.
    /// </summary>
    Action OnFinished;
    /// <summary>
    /// Per-instance weak cache shared by both searchComponent overloads; two properties passing the
    /// same key would share one entry and one cast.
    /// </summary>
    private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();

    public TemplatePVPSeason() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public virtual Dictionary<string, WeakReference> componentCache
    {
        get { return _componentCache; }
    }

    public virtual UISprite NumIcon
    {
        // Here the cache key equals the path, unlike the m_-prefixed keys of the other properties;
        // keys only need to be unique per child.
        get { return searchComponent<UISprite>(NumIcon_PATH, NumIcon_PATH); }
    }

    /// <summary>
    /// A UITexture rather than a sprite, so its image is set through mainTexture with a loaded
    /// Texture2D instead of a sprite name.
    /// </summary>
    public virtual UITexture LevelIcon
    {
        get { return searchComponent<UITexture>(LevelIcon_PATH, LevelIcon_PATH); }
    }

    /// <summary>
    /// The cache key "PreviousLevel" differs from the searched path "previousLevelLab"; only the
    /// path must match the prefab hierarchy.
    /// </summary>
    public virtual UILabel PreviousLevel
    {
        get { return searchComponent<UILabel>("PreviousLevel", PreviousLevel_PATH); }
    }

    public virtual UILabel NextLevel
    {
        get { return searchComponent<UILabel>("NextLevel", NextLevel_PATH); }
    }

    public virtual UISprite GetRewardBtn
    {
        get { return searchComponent<UISprite>(GetRewardBtn_PATH, GetRewardBtn_PATH); }
    }

    public virtual UILabel m_stairScore
    {
        get { return searchComponent<UILabel>("m_stairScore", m_stairScore_PATH); }
    }

    /// <summary>
    /// Returns the live cached component, or finds the child by path under this transform, caches
    /// it weakly under name and returns it; an unknown path throws instead of caching null.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : Component
    {
        WeakReference reference;
        componentCache.TryGetValue(name, out reference);
        if (reference == null || reference.Target == null)
        {
            T comp = transform.FindChild(path).GetComponent<T>();
            componentCache[name] = new WeakReference(comp);
            return comp;
        }
        return (T)reference.Target;
    }

    private GameObject searchComponent(string name, string path)
    {
        WeakReference reference;
        componentCache.TryGetValue(name, out reference);
        if (reference == null || reference.Target == null)
        {
            GameObject obj = transform.FindChild(path).gameObject;
            componentCache[name] = new WeakReference(obj);
            return obj;
        }
        return (GameObject)reference.Target;
    }

    /// <summary>
    /// Each RespondData_ wrapper passes its child path, not its cache key, to the base RespondData
    /// with the data module, field name and handler.
    /// </summary>
    private void RespondData_NumIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(NumIcon_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_LevelIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
    {
        RespondData<UITexture>(LevelIcon_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_PreviousLevel(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(PreviousLevel_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_NextLevel(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(NextLevel_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_GetRewardBtn(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(GetRewardBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_stairScore(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_stairScore_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// Without onfinished, collecting only closes the panel. Every call clones the prefab, so each
    /// panel holds its own stair data, callback and cache.
    /// </summary>
    public static TemplatePVPSeason Create(RankStair stairData, Action onfinished = null)
    {
        GameObject AssetRef = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefabPath);
        GameObject ObjRef = GameObject.Instantiate(AssetRef) as GameObject;
        TemplatePVPSeason mono = ObjRef.GetComponent<TemplatePVPSeason>();
        if (mono == null) mono = ObjRef.AddComponent<TemplatePVPSeason>();
        mono.stairData = stairData;
        mono.OnFinished = onfinished;
        return mono;
    }

    protected override void OnSafeStart()
    {
		//奖励领取
		MGUtility.GetCompt<UILabel>(this.gameObject,"GetRewardBtn/Label").text  = MessageManager.Instance.GetMessageInfo(604);
        //赛季轮次信息
        MGUtility.GetCompt<UILabel>(this.gameObject, "FramWidget/Title").text = MessageManager.Instance.GetMessageInfo(4028);

        // Legendary stairs show a score label and hide the rank number icon; the other stairs do
        // the opposite.
        MGUtility.ChangeAtlas(NumIcon.gameObject, "RankLevelAtlas",stairData.RankNum.ToString());
        // The texture path comes from StairRank, e.g. rank 3 loads "Opening/RankLevel/3".
        LevelIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(string.Format("Opening/RankLevel/{0}", stairData.StairRank));
        // The displayed previous level counts down from 25, e.g. oldStair 5 shows level 20; an
        // oldStair over 25 gives a negative number.
        int level = 25 - Globals.Instance.m_userData.oldStair;
        // Message 1702 serves as a format string with the computed level as argument {0}; a
        // message without that placeholder shows no number.
        this.PreviousLevel.text = string.Format(MessageManager.Instance.GetMessageInfo(1702), level);
        // The stair's BattleName fills argument {0} of message 1703.
        this.NextLevel.text = string.Format(MessageManager.Instance.GetMessageInfo(1703), stairData.BattleName);
        // Concatenating with an empty string turns the score into its string form for the label.
        this.m_stairScore.text=stairData.StairScore+"";
        m_stairScore.gameObject.SetActive(stairData.IsLegend);
        NumIcon.gameObject.SetActive(!stairData.IsLegend);
        // The callback runs before Close, so the caller acts while the panel still exists.
        RespondButtonClick(GetRewardBtn.gameObject, go =>
        {
              // If the callback throws, Close is never reached and the panel stays open.
              if (OnFinished != null)
              {
                  OnFinished();
              }
              Close(); 
        });
    }
}
