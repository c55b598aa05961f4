/*
 * Builds one selectable entry in a hero list and tracks whether its "new" badge is shown. Create
 * stores the hero and a reactive selected-hero property shared with the other items. OnSafeStart
 * fills the name, icon and lock badge, then subscribes so the highlight shows only while the
 * selection equals this hero. It reads a per-hero dictionary stored as JSON under the
 * FAVOR_ICON_NEW user pair and updates this hero's entry. It saves the dictionary back, and a
 * click selects the hero and turns a badge value of 1 into 2.
 */
using System;
using System.Collections.Generic;
using TCG;
using static FavorData;
using UnityEngine;
using UniRx;

[BindInterface(typeof(ITemplateHeroSelectItem))]
public class TemplateHeroSelectItem : TemplateBase
{
    private const string m_HeroIcon_PATH = "SprHeadIcon";
    private const string m_heightLight_PATH = "hl";
    private const string m_Name_PATH = "Name";
    private const string m_Lock_PATH = "Lock";
    private const string m_newIcon_PATH = "newIcon";
    private const string PrefabPath = "Prefab/UI/TemplateUI/GALUI/TemplateHeroSelectItem";

    FavorHeroData m_favorHero = null;

    /// <summary>
    /// Shared by all items created with the same property; writing it on click moves the highlight
    /// across every subscribed item.
    /// </summary>
    IReactiveProperty<FavorHeroData> m_selectedHero;

    /// <summary>
    /// Same weak-reference cache scheme as the other template widgets: key is the property name,
    /// entries refetched only when missing or collected.
    /// </summary>
    private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();

    public TemplateHeroSelectItem() : base(UIDefine.UI_DEPTH.TEMPLATE)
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

    public virtual UISprite m_newIcon
    {
        get { return searchComponent<UISprite>("m_newIcon", m_newIcon_PATH); }
    }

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

    private void RespondData_newIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_newIcon_PATH, interestDataMdl, interestDataField, responder);
    }

    public static TemplateHeroSelectItem Create(FavorHeroData model, IReactiveProperty<FavorHeroData> selectedHero)
    {
        GameObject AssetRef = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefabPath);
        GameObject ObjRef = GameObject.Instantiate(AssetRef) as GameObject;
        TemplateHeroSelectItem mono = ObjRef.GetComponent<TemplateHeroSelectItem>();
        if (mono == null) mono = ObjRef.AddComponent<TemplateHeroSelectItem>();
        mono.m_favorHero = model;
        mono.m_selectedHero = selectedHero;
        return mono;
    }

    /// <summary>
    /// Refreshes only icon and name; lock, highlight and badge are left as OnSafeStart set them,
    /// and nothing happens before Create assigned a hero.
    /// </summary>
    public override void ReInit()
    {
        if (m_favorHero == null)
        {
            return;
        }
        m_HeroIcon.spriteName = m_favorHero.HeadIcon;
        m_Name.text = m_favorHero.CurHeroSkin.IconName;
    }

    protected override void OnSafeStart()
    {
        m_Name.text = m_favorHero.CurHeroSkin.IconName;
        m_HeroIcon.spriteName = m_favorHero.HeadIcon;
        m_Lock.gameObject.SetActive(!m_favorHero.IsHeroUnlock);
        m_HeroIcon.Gray = !m_favorHero.IsHeroUnlock;

        // The hero skin's stage id selects an entry in the static enter info table; with no entry
        // the level check below stays false.
        BattleEnterInfo enterInfo = null;
        StaticData.ms_dicEnterInfo.TryGetValue(m_favorHero.CurHeroSkin.nStageId, out enterInfo);
        bool isLockByRankLv = false;
        if (enterInfo != null)
        {
            // isLockByRankLv is true when the player level reaches the stage's nUnlockLv, e.g.
            // level 10 against nUnlockLv 8; the lock badge is then hidden even for a hero not yet
            // unlocked, while the gray tint set above remains.
            isLockByRankLv = Globals.Instance.m_userData.m_nLv >= enterInfo.nUnlockLv;
            m_Lock.gameObject.SetActive(!m_favorHero.IsHeroUnlock && !isLockByRankLv);
        }

        // Adding the subscription to Disposable ties its lifetime to that container rather than
        // leaving it open.
        m_selectedHero.SubscribePublish(data =>
        {
            m_heightLight.gameObject.SetActive(data == m_favorHero);
        }).AddTo(Disposable);

        // Stays empty when nothing is stored, so this hero's entry is then created by the else
        // branch below.
        Dictionary<string,int> dataList = new Dictionary<string, int>();

        string iconNewKey = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.FAVOR_ICON_NEW);

        if (!string.IsNullOrEmpty(iconNewKey))
        {
            try
            {
                // If parsing throws, dataList is still the empty dictionary, so the catch seeds
                // only this hero's entry and the saved value later holds just that entry.
                dataList = Pathfinding.Serialization.JsonFx.JsonReader.Deserialize<Dictionary<string, int>>(iconNewKey);
            }
            catch (Exception e)
            {
                Debug.Log(e.Message);
                dataList[m_favorHero.curFavorHero.ID.ToString()] = m_favorHero.IsHeroUnlock == false && isLockByRankLv == true ? 1 : 0;
            }
        }

        // Values: 1 shows the badge and 2 marks a badge already clicked. An existing entry is
        // raised to 1 when the hero is locked but the level is reached, unless it is 2, so a
        // clicked badge never reappears. A new entry gets 1 in that case, otherwise 0.
        if (dataList.ContainsKey(m_favorHero.curFavorHero.ID.ToString()))
        {
            if (!m_favorHero.IsHeroUnlock && isLockByRankLv)
            {
                if (dataList[m_favorHero.curFavorHero.ID.ToString()] != 2)
                {
                    dataList[m_favorHero.curFavorHero.ID.ToString()] = 1;
                }
            }
        }
        else
        {
            dataList[m_favorHero.curFavorHero.ID.ToString()] = m_favorHero.IsHeroUnlock == false && isLockByRankLv == true ? 1 : 0;
        }

        m_newIcon.gameObject.SetActive(dataList[m_favorHero.curFavorHero.ID.ToString()] == 1 ? true : false);
        // The handler rereads the stored JSON instead of dataList, so it sees entries other items
        // saved after this one started, and it changes only this hero's value.
        RespondButtonClick(this.gameObject, go => 
        {
            m_selectedHero.Value = m_favorHero;
            Dictionary<string, int> dataList1 = Pathfinding.Serialization.JsonFx.JsonReader.Deserialize<Dictionary<string, int>>(Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.FAVOR_ICON_NEW));
            // Indexes the key directly; it exists because OnSafeStart saves this hero's entry
            // before any click can run.
            if (dataList1[m_favorHero.curFavorHero.ID.ToString()] == 1)
            {
                dataList1[m_favorHero.curFavorHero.ID.ToString()] = 2;
                m_newIcon.gameObject.SetActive(dataList1[m_favorHero.curFavorHero.ID.ToString()] == 1 ? true : false);
                Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.FAVOR_ICON_NEW, Pathfinding.Serialization.JsonFx.JsonWriter.Serialize(dataList1));
            }
        });
        // Runs on every start, writing this hero's computed entry back so later reads and clicks
        // find it.
        Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.FAVOR_ICON_NEW, Pathfinding.Serialization.JsonFx.JsonWriter.Serialize(dataList));
    }
}
