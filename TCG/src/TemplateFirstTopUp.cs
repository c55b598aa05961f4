/*
 * First top-up offer window: Create instantiates it under the UI root, and OnSafeStart fills it
 * from firstTopModule and tracks deposit state from FirstTopUpModule. Reward entries from
 * firstTopModule.AllRewards are placed one per numbered area slot, and item rewards and hero skin
 * rewards are set up differently according to their key. The top-up button label is recomputed by
 * handlers registered through RespondData on hasDeposit and hasFirstDeposit. A click on that
 * button closes the window, then either opens the purchase layout or claims the first top-up
 * reward.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using TCG;

[BindInterface(typeof(ITemplateFirstTopUp))]
public class TemplateFirstTopUp : TemplateBase
{
    /// <summary>
    /// Component cache used by both searchComponent overloads, keyed by accessor name.
    /// </summary>
    private Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();
    const string m_BigImg_PATH = @"Center/BigImg";
    const string m_MidImg_PATH = @"Center/MidImg";
    const string m_Grid_PATH = @"Center/Panel/Grid";
    const string m_topUpBtn_PATH = @"Center/TopUp";
    const string m_block_PATH = @"Center";
    const string FirstTopUp = @"Prefab/UI/TemplateUI/FirstTopUp/TemplateFirstTopUp";
    const string RewardPrefab = @"Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward";
    /// <summary>
    /// Folder prefix to which OnSafeStart appends the module's Icon and CardIcon values to form
    /// texture resource paths.
    /// </summary>
    const string IconPath = @"Opening/CardShow/";

    private TCG.AdvertiseFirstTopModule firstTopModule;

    public TemplateFirstTopUp() : base(UIDefine.UI_DEPTH.TEMPLATE) {}


    public virtual Dictionary<string, UnityEngine.Object> componentCache { get { return _componentCache; } }
    public virtual UITexture m_BigImg { get { return searchComponent<UITexture>("m_BigImg", m_BigImg_PATH); } }
    public virtual UITexture m_MidImg { get { return searchComponent<UITexture>("m_MidImg", m_MidImg_PATH); } }
    public virtual UIGrid m_Grid { get { return searchComponent<UIGrid>("m_Grid", m_Grid_PATH); } }
    public virtual GameObject m_topUpBtn { get { return searchComponent("m_topUpBtn", m_topUpBtn_PATH); } }
    public virtual GameObject m_block { get { return searchComponent("m_block", m_block_PATH); } }

    T searchComponent<T>(string name, string path) where T : Component
    {
        UnityEngine.Object com = null;
        componentCache.TryGetValue(name, out com);
        if (object.Equals(null, com))
        {
            com = transform.FindChild(path).GetComponent<T>();
            componentCache[name] = com;
        }
        return (T)com;
    }
    GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object com = null;
        componentCache.TryGetValue(name, out com);
        if (object.Equals(null, com))
        {
            com = transform.FindChild(path).gameObject;
            componentCache[name] = com;
        }
        return (GameObject)com;
    }

    void RespondData_BigImg(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UITexture> responder)
    {
        RespondData<UITexture>(m_BigImg_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_MidImg(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UITexture> responder)
    {
        RespondData<UITexture>(m_MidImg_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_Grid(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder)
    {
        RespondData<UIGrid>(m_Grid_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// Loads and instantiates the window prefab, takes its TemplateFirstTopUp or adds one, and
    /// parents it under the scene's /UI Root object with unit scale and zero local position.
    /// GameObject.Find returns null when /UI Root is absent, which makes the parent assignment
    /// throw.
    /// </summary>
    public static TemplateFirstTopUp Create()
    {
        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(FirstTopUp);
        GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
        TemplateFirstTopUp firstTopUp = newObj.GetComponent<TemplateFirstTopUp>();
        if (firstTopUp == null) firstTopUp = newObj.AddComponent<TemplateFirstTopUp>();
        newObj.transform.parent = UnityEngine.GameObject.Find("/UI Root").transform;
        newObj.transform.localScale = Vector3.one;
        newObj.transform.localPosition = Vector3.zero;
        return firstTopUp;
    }

    protected override void OnSafeStart()
    {
        // Texture paths are built by concatenation: an Icon value of "x" gives Opening/CardShow/x.
        m_BigImg.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>(IconPath + firstTopModule.Icon.Value);
        m_MidImg.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>(IconPath + firstTopModule.CardIcon.Value);

        MGUtility.GetCompt<UILabel>(gameObject, "Center/Label1").text = MessageManager.Instance.GetMessageInfo(4022);
        MGUtility.GetCompt<UILabel>(gameObject, "Center/Label2").text = MessageManager.Instance.GetMessageInfo(4023);
        MGUtility.GetCompt<UILabel>(gameObject, "Center/Label3").text = MessageManager.Instance.GetMessageInfo(4024);

        GameObject RewardPrefabs = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(RewardPrefab);
        // Area slots are numbered from 1, and the loop stops at the first missing slot, so with
        // three slots and five rewards only the first three rewards are shown.
        int i = 1;
        foreach (var kv in firstTopModule.AllRewards)
        {
            if (MGUtility.GetObj(gameObject, "Center/Area/" + i.ToString()) == null)
                break;
            GameObject Area = MGUtility.GetObj(gameObject, "Center/Area/" + i.ToString());
            GameObject cObject = GameObject.Instantiate(RewardPrefabs) as GameObject;
            TemplateRewardItem rewardItem = cObject.GetComponent<TemplateRewardItem>();
            if (rewardItem == null) rewardItem = cObject.AddComponent<TemplateRewardItem>(); ;
            // Keys above 100000 are set up as item rewards with kv.Value as the count, and keys
            // 101 to 998 are treated as hero skins. Any other key leaves the instantiated entry
            // without reward data.
            if (kv.Key != 0 && kv.Key > 100000)
            {
                rewardItem.SetRewardAtt(new RewardItemData(kv.Key), false, kv.Value, true, string.Empty, false);
            }
            else if (kv.Key != 0 && (kv.Key > 100 && kv.Key < 999))
            {
                HeroSkinInfo skinInfo;
                // The skin entry supplies the hero name shown in the area, and its nID is passed
                // with "FirstTopUp" to MGUtility.ChangeAtlas for the RewardIcon.
                StaticData.ms_heroDic.TryGetValue(kv.Key, out skinInfo);

                MGUtility.GetObj(Area, "HeroName").SetActive(true);
                MGUtility.GetCompt<UILabel>(Area, "HeroName").text = skinInfo.strHeroName;

                // The entry's count, name and piece labels are hidden for skins, whose name is
                // shown on the area instead.
                MGUtility.GetObj(cObject, "MainWidget/NumLab").SetActive(false);
                MGUtility.GetObj(cObject, "MainWidget/NameLab").SetActive(false);
                MGUtility.GetObj(cObject, "MainWidget/Piece").SetActive(false);
                MGUtility.ChangeAtlas(MGUtility.GetObj(cObject, "MainWidget/RewardIcon"), "FirstTopUp", skinInfo.nID.ToString());
            }
            cObject.transform.parent = Area.transform;
            // Each entry sits at its area's origin at 90% scale.
            cObject.transform.localScale = Vector3.one * 0.9f;
            cObject.transform.localPosition = Vector3.zero;
            i++;
        }
        m_Grid.Reposition();
        TCG.FirstTopUpModule ftumodule = Globals.Instance.m_AdvanceRewardMgr.FirstTopUpModule;
        // Both handlers read both flags, so whichever field triggers the call, the label reflects
        // the current pair.
        RespondData(ftumodule, "hasDeposit", delegate (ViewHandlerArgs<UnityEngine.Component> args)
        {
            CheckFirstDepositStatus(ftumodule.hasDeposit.Value, ftumodule.hasFirstDeposit.Value);
        });
        RespondData(ftumodule, "hasFirstDeposit", delegate (ViewHandlerArgs<UnityEngine.Component> args)
        {
            CheckFirstDepositStatus(ftumodule.hasDeposit.Value, ftumodule.hasFirstDeposit.Value);
        });

        // Clicking the child named Background closes the window through OnCloseClick.
        RespondButtonClick("Background", OnCloseClick);

        RespondButtonClick(m_topUpBtn, delegate (GameObject btn)
        {
            // Unity's Destroy takes effect at the end of the frame, so the rest of this handler
            // still runs.
            Destroy(this.gameObject);
            
            // The module is read again at click time. With no deposit the purchase layout opens;
            // with a deposit but hasFirstDeposit still false the reward is claimed; when both are
            // true the click only closes the window.
            ftumodule = Globals.Instance.m_AdvanceRewardMgr.FirstTopUpModule;
            if (!ftumodule.hasDeposit.Value)
            {
                Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutPurchase, false);
            }
            else if (!ftumodule.hasFirstDeposit.Value)
            {
                Globals.Instance.m_AdvanceRewardMgr.GetFirstTopUpReward();
            }
        });
    }

    /// <summary>
    /// Picks the top-up button text from three states: no deposit uses message 2121, a deposit
    /// without the first-deposit flag uses 1901, and both set uses 604.
    /// </summary>
    void CheckFirstDepositStatus(bool bIsHasDeposit, bool bIsGetFirstDeposit)
    {
        if (!bIsHasDeposit)
        {
            MGUtility.GetCompt<UILabel>(gameObject, "Center/TopUp/Label").text = MessageManager.Instance.GetMessageInfo(2121);
        }
        else
        {
            if (!bIsGetFirstDeposit)
            {
                MGUtility.GetCompt<UILabel>(gameObject, "Center/TopUp/Label").text = MessageManager.Instance.GetMessageInfo(1901);
            }
            else
            {
                MGUtility.GetCompt<UILabel>(gameObject, "Center/TopUp/Label").text = MessageManager.Instance.GetMessageInfo(604);
            }
        }
    }
}
