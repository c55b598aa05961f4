/*
 * Team shop panel that lists every item from the multi-shop config and marks the ones already
 * bought as sold out. OnSafeAwake builds one MultiShopItemData per config row through Init and
 * registers OnRefreshShop for UI_TEAM_REFRESH_SHOP. That handler, also reached through
 * SetMultiShopInfo, updates the sold-out flags, destroys the previous item objects and puts a
 * fresh TemplateShopItemUI for each data entry into the grid. The refresh button checks the price
 * of the next refresh against the team score before it asks for confirmation.
 */
using UnityEngine;
using System.Collections.Generic;

public class TemplateMultiShopUI : TemplateBase
{
    // 상점 아이템 경로
    const string SHOP_ITEM_PATH = "Prefab/UI/TemplateUI/ShopForAllUI/TemplateShopItemUI";

    UISprite m_sprRefresh;                  // 갱신버튼
    UIGrid m_gridShopItem;                  // 상점아이템 Grid

    /// <summary>
    /// The data entries are created once and kept. The object list is emptied and refilled on every
    /// refresh.
    /// </summary>
    List<MultiShopItemData> m_listMultiShopItemData = new List<MultiShopItemData>();
    List<GameObject> m_listObjMultiShopItem = new List<GameObject>();

    GameObject m_obj;

    public TemplateMultiShopUI()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_gridShopItem = MGUtility.GetCompt<UIGrid>(m_obj, "MainWidget/ItemScrollView/ItemGrid");
        m_sprRefresh = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/RefreshBtn");

        Init();
        UIEventListener.Get(m_sprRefresh.gameObject).onClick = OnClickRefrshShopItems;

        EventManager.RegisterEvent(GameEvent.EventType.UI_TEAM_REFRESH_SHOP, OnRefreshShop);
    }

    void Init()
    {
        List<MultiShopItemInfo> listMultiShopItemInfo = StaticData.GetDataList<MultiShopItemInfo>(StaticData.DataType.DT_MultiShopItem_Config);

        for (int i = 0; i < listMultiShopItemInfo.Count; i++)
        {
            MultiShopItemData multiShopItemData = new MultiShopItemData(listMultiShopItemInfo[i].nID);
            m_listMultiShopItemData.Add(multiShopItemData);
        }
    }

    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_TEAM_REFRESH_SHOP, OnRefreshShop);
    }

    void OnClickRefrshShopItems(GameObject obj)
    {
        int nGold = 0;

        // The next refresh number is capped at m_nMaxRefresh before its price is looked up. With a
        // maximum of 5, a count of 2 looks up refresh 3, while a count of 5 or more looks up
        // refresh 5.
        if (ModuleGIMainMenu.Instance.m_teamBattleData.m_nRefreshShopCount + 1 > BuyMaxInfo.m_nMaxRefresh)
        {
            nGold = BuyMaxInfo.m_dicRefreshTeamShop[BuyMaxInfo.m_nMaxRefresh];
        }
        else
        {
            nGold = BuyMaxInfo.m_dicRefreshTeamShop[ModuleGIMainMenu.Instance.m_teamBattleData.m_nRefreshShopCount + 1];
        }

        // Too little score shows error message 1017 and stops. Otherwise the confirmation carries
        // the computed price.
        if (ModuleGIMainMenu.Instance.m_teamBattleData.m_nCurScore < nGold)
        {
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1017, null);
            return;
        }

        ModuleGIMainMenu.Instance.OnPushCheckUI(CheckUIType.RefreshTeamShop, 0, 711001, nGold);
    }

    public void SetMultiShopInfo()
    {
        OnRefreshShop(null);
    }

    void OnRefreshShop(object[] args)
    {
        // Each flag is set from scratch, so an item that is missing from the bought list shows as
        // available again.
        for (int i = 0; i < m_listMultiShopItemData.Count; i++)
        {
            bool bBought = false;

            for (int j = 0; j < ModuleGIMainMenu.Instance.m_teamBattleData.m_listAlreadyBuyItem.Count; j++)
            {
                if (m_listMultiShopItemData[i].m_nID == ModuleGIMainMenu.Instance.m_teamBattleData.m_listAlreadyBuyItem[j])
                {
                    bBought = true;
                    m_listMultiShopItemData[i].m_isSoldOut = true;
                    break;
                }
            }

            if (!bBought)
            {
                m_listMultiShopItemData[i].m_isSoldOut = false;
            }
        }

        // DestroyImmediate removes the old rows at once, so they are no longer grid children when
        // Reposition runs at the end of RefreshShopInfo.
        for (int i = (m_listObjMultiShopItem.Count - 1); i >= 0; i--)
        {
            DestroyImmediate(m_listObjMultiShopItem[i]);
        }

        m_listObjMultiShopItem.Clear();

        RefreshShopInfo();
    }

    void RefreshShopInfo()
    {
        for (int i = 0; i < m_listMultiShopItemData.Count; ++i)
        {
            GameObject shopItemObj = Instantiate(Singleton<GameDataManager>.Instance.LoadObject(SHOP_ITEM_PATH)) as GameObject;
            shopItemObj.name = "TemplateShopItemUI";
            Singleton<UIManager>.Instance.Attach(m_gridShopItem.gameObject, shopItemObj);
            TemplateShopItem scriptShopItem = shopItemObj.GetComponent<TemplateShopItem>();
            scriptShopItem.SetShopItemInfo(m_listMultiShopItemData[i]);
            m_listObjMultiShopItem.Add(shopItemObj);
        }

        // Lays out the rows just attached.
        m_gridShopItem.Reposition();
    }
}
