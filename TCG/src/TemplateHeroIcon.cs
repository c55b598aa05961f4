/*
 * Builds a hero portrait widget from a prefab and fills it from one FavorHeroData once the base
 * class starts it. Create loads and instantiates the prefab, reuses or adds this component, and
 * stores the hero. OnSafeStart later reads that stored hero to set the name, icon sprite, toggle
 * state, lock badge and gray tint. Child widgets are found by path under this transform on first
 * access and kept as weak references, so a fresh lookup happens only when no entry exists or its
 * target has been collected.
 */
using TCG;
using static FavorData;
using System;
using System.Collections.Generic;
using UnityEngine;

[BindInterface(typeof(ITemplateHeroIcon))]
public class TemplateHeroIcon : TemplateBase
{
    private const string m_HeroIcon_PATH = "SprHeadIcon";
    private const string m_heightLight_PATH = "hl";
    private const string m_Name_PATH = "Name";
    private const string m_Lock_PATH = "Lock";
    private const string PrefabPath = "Prefab/UI/TemplateUI/GALUI/TemplateHeroIcon";
    /// <summary>
    /// Assigned only in Create; OnSafeStart dereferences it without a null check, so an instance
    /// made another way must have it set before start.
    /// </summary>
    FavorHeroData m_favorHero = null;
    /// <summary>
    /// Keyed by the property name, not the child path, so every accessor needs a distinct key.
    /// </summary>
    private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();

    public TemplateHeroIcon() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public virtual Dictionary<string, WeakReference> componentCache
    {
        get { return _componentCache; }
    }

    public virtual UISprite m_HeroIcon
    {
        get { return searchComponent<UISprite>("m_HeroIcon", m_HeroIcon_PATH); }
    }

    public virtual UISprite m_heightLight
    {
        get { return searchComponent<UISprite>("m_heightLight", m_heightLight_PATH); }
    }

    public virtual UILabel m_Name
    {
        get { return searchComponent<UILabel>("m_Name", m_Name_PATH); }
    }

    public virtual UISprite m_Lock
    {
        get { return searchComponent<UISprite>("m_Lock", m_Lock_PATH); }
    }

    /// <summary>
    /// On a missing entry or a collected target it finds the child by path and caches it; the path
    /// must exist under this transform, otherwise FindChild yields null and GetComponent throws.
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

    /// <summary>
    /// Shares the same cache as the typed overload, so a key used here must not also be used for a
    /// component, or the cast on the cached target fails.
    /// </summary>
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
    /// These wrappers pass the matching child path constant to the base RespondData, so callers
    /// supply only the data module, field and handler.
    /// </summary>
    private void RespondData_HeroIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_HeroIcon_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_heightLight(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_heightLight_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_Name(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_Name_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_Lock(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_Lock_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// The component is looked up first, so a prefab that already carries this script does not get
    /// a second copy.
    /// </summary>
    public static TemplateHeroIcon Create(FavorHeroData hero)
    {
        GameObject AssetRef = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefabPath);
        GameObject ObjRef = GameObject.Instantiate(AssetRef) as GameObject;
        TemplateHeroIcon mono = ObjRef.GetComponent<TemplateHeroIcon>();
        if (mono == null) mono = ObjRef.AddComponent<TemplateHeroIcon>();
        mono.m_favorHero = hero;
        return mono;
    }

    protected override void OnSafeStart()
    {
        m_Name.text = m_favorHero.CurHeroSkin.strHeroName;
        m_HeroIcon.spriteName = m_favorHero.HeadIcon;
        // The UIToggle must be on this object's root; the prefab has to carry one.
        UIToggle toggle = GetComponent<UIToggle>();
        // The toggle is on only when the current home hero compares equal, via ==, to this item's
        // hero.
        toggle.value = Globals.Instance.m_favorInfo.CurrentHomeHero == m_favorHero;
        // Lock badge and gray icon both follow IsHeroUnlock, so a locked hero shows the badge with
        // a grayed portrait.
        m_Lock.gameObject.SetActive(!m_favorHero.IsHeroUnlock);
        m_HeroIcon.Gray = !m_favorHero.IsHeroUnlock;
    }
}
