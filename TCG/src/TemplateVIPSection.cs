/*
 * Builds one section of the VIP screen for a single VIP level. Create instantiates the prefab and
 * stores the level data; the start hook then fills the title, adds one label per description line,
 * fills the reward grid and subscribes to the reward-pickable stream to grey out the reward icons.
 * The cached texture list supports ITemplateRewardUI and is released in the destroy hook.
 */
using UnityEngine;
using System.Collections.Generic;

[BindInterface(typeof(ITemplateVIPSection))]
public class TemplateVIPSection : TemplateBase, ITemplateRewardUI
{
    #region PATH
    const string PrefabPath = "Prefab/UI/TemplateUI/VIP/TemplateVIPSection";
    const string PrefabDescriptionPath = "Prefab/UI/TemplateUI/VIP/VIPDescription";

    const string m_Title_PATH = "Description/Title";
    const string m_Descriptions_PATH = "Description/descript";
    const string m_RewardSection_PATH = "RewardSection";
    const string m_Rewards_PATH = "RewardSection/rewards";
    #endregion

    #region cached object
    /// <summary>
    /// Same name-keyed weak-reference lookup cache as the other templates, holding the title label,
    /// the two grids and the reward section.
    /// </summary>
    Dictionary<string, System.WeakReference> _componentCache;
    public virtual Dictionary<string, System.WeakReference> componentCache { get { return _componentCache; } }
    public virtual UILabel m_Title { get { return searchComponent<UILabel>("m_Title", m_Title_PATH); } }
    public virtual UIGrid m_Descriptions { get { return searchComponent<UIGrid>("m_Descriptions", m_Descriptions_PATH); } }
    public virtual UnityEngine.GameObject m_RewardSection { get { return searchComponent("m_RewardSection", m_RewardSection_PATH); } }
    public virtual UIGrid m_Rewards { get { return searchComponent<UIGrid>("m_Rewards", m_Rewards_PATH); } }
    private T searchComponent<T>(string name, string path) where T : Component
    {
        Object comp = null;
        System.WeakReference weakRef;
        componentCache.TryGetValue(name, out weakRef);
        if (object.Equals(null, weakRef) || object.Equals(null, weakRef.Target))
        {
            comp = transform.FindChild(path).GetComponent<T>();
            weakRef = new System.WeakReference(comp);
            componentCache[name] = weakRef;
        }
        else
        {
            comp = (T)weakRef.Target;
        }
        return (T)comp;
    }

    private GameObject searchComponent(string name, string path)
    {
        Object comp = null;
        System.WeakReference weakRef;
        componentCache.TryGetValue(name, out weakRef);
        if (object.Equals(null, weakRef) || object.Equals(null, weakRef.Target))
        {
            comp = transform.FindChild(path).gameObject;
            weakRef = new System.WeakReference(comp);
            componentCache[name] = weakRef;
        }
        else
        {
            comp = (GameObject)weakRef.Target;
        }
        return (GameObject)comp;
    }
    #endregion

    VipMgr.VIPInfo vipInfo;
    
    // implement ITemplateRewardUI
    BetterList<Texture> _m_cachedTex;
    /// <summary>
    /// Texture list exposed for ITemplateRewardUI; OnSafeDestroy passes it to ReleaseCachedTex.
    /// </summary>
    public BetterList<Texture> m_cachedTex { get { return _m_cachedTex; } }

    /// <summary>
    /// Both collections are allocated here so componentCache and m_cachedTex are never null when
    /// the properties or reward helpers read them.
    /// </summary>
    public TemplateVIPSection(): base(UIDefine.UI_DEPTH.TEMPLATE) 
    {
        _m_cachedTex = new BetterList<Texture >();
        _componentCache = new Dictionary<string, System.WeakReference>();
    }

    /// <summary>
    /// Reuses a TemplateVIPSection already on the prefab or adds one, then stores vipInfo before
    /// the start hook runs, since OnSafeStart reads it at once.
    /// </summary>
    public static TemplateVIPSection Create(VipMgr.VIPInfo vipInfo)
    {
        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefabPath);
        GameObject instance = (GameObject)Instantiate(prefab);
        TemplateVIPSection template = instance.GetComponent<TemplateVIPSection>();
        if (template == null) template = instance.AddComponent<TemplateVIPSection>();
        template.vipInfo = vipInfo;
        return template;
    }

    protected override void OnSafeStart()
    {
        // The title is the letter l followed by the level number, so level 3 shows l3.
        m_Title.text = "l" + vipInfo.Level;
        GameObject prefabDescription = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefabDescriptionPath);
        // Each description string gets its own label instance under the grid; scale and position
        // are reset after parenting so the grid alone decides the layout.
        vipInfo.Descriptions.ForEach(s =>
        {
            GameObject instance = (GameObject)Instantiate(prefabDescription);
            UILabel label = instance.GetComponent<UILabel>();
            label.text = s;
            m_Descriptions.AddChild(label.transform);
            label.transform.localScale = Vector3.one;
            label.transform.localPosition = Vector3.zero;
        });

        if (vipInfo.HasReward)
        {
            this.FillReward(vipInfo.AllReward, m_Rewards, true);
            m_Rewards.Reposition();
        }

        // Each published value b sets the grey state of every reward icon: grey when b is false
        // and the level is a reward candidate. For example, b false with IsRewardCandiate true
        // greys the icons, while b true shows them in colour. The subscription is tied to the
        // template's Disposable.
        vipInfo.RewardPickable.SubscribePublish(b =>
        {
            if (vipInfo.HasReward)
            {
                m_Rewards.GetChildList().ForEach(transform1 =>
                {
                    UISprite rewardIconSprite = transform1.FindChild("MainWidget/RewardIcon").GetComponent<UISprite>();
                    rewardIconSprite.Gray = (!b && vipInfo.IsRewardCandiate);
                });
            }
        }).AddTo(Disposable);
        // The description grid is repositioned once, after all labels have been added.
        m_Descriptions.Reposition();
    }

    protected override void OnSafeDestroy()
    {
        this.ReleaseCachedTex();
    }
}
