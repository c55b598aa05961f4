/*
 * Builds a reward tile from a prefab and shows a hero sprite picked by an integer ID. Create loads
 * and instantiates the prefab, reuses or adds the component, and stores the ID; OnSafeStart then
 * reads that ID and applies it to the icon found through the cached child lookup. Children are
 * located by path under the tile's transform and held weakly in a per-instance dictionary keyed by
 * property name.
 */
using TCG;
using static FavorData;
using System;
using System.Collections.Generic;
using UnityEngine;
using UniRx;

/// <summary>
/// Reward icon for a hero; the sprite name is the hero ID itself, e.g. ID 1005 selects sprite
/// "1005".
/// </summary>
[BindInterface(typeof(ITemplateHeroUI))]
public class TemplateHeroUI : TemplateBase
{
    private const string m_HeroIcon_PATH = "MainWidget/RewardIcon";
    private const string m_NameLab_PATH = "MainWidget/NameLab";
    private const string PrefabPath = "Prefab/UI/TemplateUI/Activity/TemplateHeroUI";
    /// <summary>
    /// Set only by Create; a tile made any other way keeps the default 0, so OnSafeStart would ask
    /// for sprite "0".
    /// </summary>
    private int heroID;
    /// <summary>
    /// Keys are property names, not paths; because entries are weak, a lookup repeats FindChild
    /// once its target has been collected.
    /// </summary>
    private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();

    public TemplateHeroUI() : base(UIDefine.UI_DEPTH.TEMPLATE)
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

    public virtual UILabel m_NameLab
    {
        get { return searchComponent<UILabel>("m_NameLab", m_NameLab_PATH); }
    }

    /// <summary>
    /// Returns the cached target while it is still alive; otherwise it searches the child path
    /// relative to this transform, stores the result under name, and returns it.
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
    /// Shares the dictionary with the generic overload and casts whatever it finds, so a key used
    /// here must not also be used for a component.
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
    /// Forwards the child path, not the cache key, together with the data module, field name and
    /// handler, to the base RespondData.
    /// </summary>
    private void RespondData_HeroIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_HeroIcon_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_NameLab(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_NameLab_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// The caller gives only an int ID; nothing checks that a matching sprite exists in the atlas.
    /// </summary>
    public static TemplateHeroUI Create(int heroID)
    {
        GameObject AssetRef = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefabPath);
        GameObject ObjRef = GameObject.Instantiate(AssetRef) as GameObject;
        TemplateHeroUI mono = ObjRef.GetComponent<TemplateHeroUI>();
        if (mono == null) mono = ObjRef.AddComponent<TemplateHeroUI>();
        // Only the ID is stored; the sprite is applied in OnSafeStart, so the icon keeps the
        // prefab's sprite until then.
        mono.heroID = heroID;
        return mono;
    }
    protected override void OnSafeStart()
    {
        // The name label is not written anywhere here, so it keeps whatever text the prefab holds.
        m_HeroIcon.spriteName = heroID.ToString();
        // Resizes the root widget to its native pixel size after the sprite is set.
        GetComponent<UIWidget>().MakePixelPerfect();
    }
}
