/*
 * Builds a purchase confirmation popup for several kinds of shop entry and sends the purchase
 * request when a buy button is clicked. Create loads the prefab under the shop layout and fills it
 * from a card pack. The other setup methods fill it for items and heroes, hidden items with one
 * button per price, stair-shop rewards and guild-shop rewards. Each setup method stores the entry
 * id, the price and the selected shop object in fields. Click handlers then compare those prices
 * with the player's balances in Globals, call NetSender, and destroy the popup. Child widgets are
 * found by path under this object and cached through weak references.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using TCG;

[BindInterface(typeof(ITemplateShopCheckBuyUI))]
public class TemplateShopCheckBuyUI : TemplateBase
{
	private const string m_back_PATH = "MainWidget/BackBtn";
	/// <summary>
	/// Each GameObject or component property calls searchComponent with its own name as the cache
	/// key. Later reads reuse the cached object until its weak reference is collected.
	/// </summary>
	public virtual  GameObject m_back
	{
	    get
	    {
			return searchComponent("m_back",m_back_PATH);
		}
	}
	private const string m_rmbbuy_PATH = "MainWidget/BtnGrid/BuyByRMB";
	public virtual  GameObject m_rmbbuy
	{
	    get
	    {
			return searchComponent("m_rmbbuy",m_rmbbuy_PATH);
		}
	}
	private const string m_goldbuy_PATH = "MainWidget/BtnGrid/BuyByGold";
	public virtual  GameObject m_goldbuy
	{
	    get
	    {
			return searchComponent("m_goldbuy",m_goldbuy_PATH);
		}
	}
	private const string m_otherbuy_PATH = "MainWidget/BtnGrid/BuyByOther";
	public virtual  GameObject m_otherbuy
	{
	    get
	    {
			return searchComponent("m_otherbuy",m_otherbuy_PATH);
		}
	}
	private const string m_piece_PATH = "MainWidget/Piece";
	public virtual  GameObject m_piece
	{
	    get
	    {
			return searchComponent("m_piece",m_piece_PATH);
		}
	}
    private const string m_TipBtn_PATH = "MainWidget/TipBtn";
    public virtual  GameObject m_TipBtn
    {
        get
        {
            return searchComponent("m_TipBtn", m_TipBtn_PATH);
        }
    }
	private const string m_viewtenPath_PATH = "Prefab/UI/TemplateUI/ShopUI/TemplateViewTenCard";
	public virtual  GameObject m_viewtenPath
	{
	    get
	    {
			return searchComponent("m_viewtenPath",m_viewtenPath_PATH);
		}
	}


	/// <summary>
	/// Each RespondData_ wrapper hands its widget's path constant, the data module, the field name
	/// and the responder to the base RespondData, typed to that widget's component.
	/// </summary>
	private void RespondData_BuyName(IDataModule interestDataMdl , string interestDataField , ViewHandlerDelegate<UILabel> responder)
	{
		this.RespondData<UILabel> (BuyName_PATH, interestDataMdl , interestDataField , responder) ;
	}



	private void RespondData_ItemNum(IDataModule interestDataMdl , string interestDataField , ViewHandlerDelegate<UILabel> responder)
	{
		this.RespondData<UILabel> (ItemNum_PATH, interestDataMdl , interestDataField , responder) ;
	}



    private void RespondData_BuyItem(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
	{
		this.RespondData<UISprite> (BuyItem_PATH, interestDataMdl , interestDataField , responder) ;
	}



    private void RespondData_RmbLabel(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		this.RespondData<UILabel> (RmbLabel_PATH, interestDataMdl , interestDataField , responder) ;
	}



    private void RespondData_GoldLabel(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
		this.RespondData<UILabel> (GoldLabel_PATH, interestDataMdl , interestDataField , responder) ;
	}


	private void RespondData_Rare(IDataModule interestDataMdl , string interestDataField , ViewHandlerDelegate<UISprite> responder)
	{
        this.RespondData<UISprite>(Rare_PATH, interestDataMdl, interestDataField, responder);
	}


    private void RespondData_Des(IDataModule interestDataMdl , string interestDataField , ViewHandlerDelegate<UILabel> responder)
	{
        this.RespondData<UILabel>(Des_PATH, interestDataMdl, interestDataField, responder);
    }


    private void RespondData_Slider(IDataModule interestDataMdl , string interestDataField , ViewHandlerDelegate<UISlider> responder)
	{
        this.RespondData<UISlider>(Slider_PATH, interestDataMdl, interestDataField, responder);
	}



	private void RespondData_BtnGrid(IDataModule interestDataMdl , string interestDataField , ViewHandlerDelegate<UIGrid> responder)
	{
        this.RespondData<UIGrid>(BtnGrid_PATH, interestDataMdl, interestDataField, responder);
	}



	/// <summary>
	/// Filled in OnSafeAwake and null-checked before use. The buy handlers use it to remove or
	/// clear the purchased shop entry.
	/// </summary>
	private LayoutShopUI shopui;
	/// <summary>
	/// Id of the entry being bought, sent to the server by every buy handler. The hidden-item
	/// buttons replace it through the handler arguments.
	/// </summary>
	private int nid;
	/// <summary>
	/// Gold and RMB prices that the buy handlers compare with the player's balances. The stair-shop
	/// setup reuses m_rmb for its item cost.
	/// </summary>
	private int m_gold;
	private int m_rmb;
	/// <summary>
	/// Shop list object for the entry being bought. The buy handlers destroy it or hand it to
	/// shopui.DeleteItem on success.
	/// </summary>
	private GameObject m_selectObj;
	/// <summary>
	/// Set only when the card-pack setup takes its free branch. OnGoldBuyHero reads it to let a
	/// type 2 purchase through without enough gold.
	/// </summary>
	private bool m_isFreeBag;

	/// <summary>
	/// Set by Create after setup. Invoked by finishedBuy and by a successful RMB purchase.
	/// </summary>
	private Action m_onFinishedBuy;

    /// <summary>
    /// Passes the TEMPLATE depth to the base class. Create obtains or adds the component on the
    /// instantiated prefab rather than constructing it.
    /// </summary>
    private TemplateShopCheckBuyUI()
		: base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}
	/// <summary>
	/// Maps property names to weak references of found widgets, so caching does not keep destroyed
	/// UI alive by itself.
	/// </summary>
	private Dictionary<string,WeakReference> _componentCache= new Dictionary<string,WeakReference> ();
	public virtual Dictionary<string,WeakReference> componentCache
	{
		get
		{
			return _componentCache;
		}
	}

    private const string BuyName_PATH = "MainWidget/Name";
    public virtual UILabel BuyName
    {
        get
        {
            return this.searchComponent<UILabel>("BuyName", BuyName_PATH);
        }
    }

    private const string ItemNum_PATH = "MainWidget/Num";
    public virtual UILabel ItemNum
    {
        get
        {
            return this.searchComponent<UILabel>("ItemNum", ItemNum_PATH);
        }
    }

    private const string BuyItem_PATH = "MainWidget/Icon";
    public virtual UISprite BuyItem
    {
        get
        {
            return this.searchComponent<UISprite>("BuyItem", BuyItem_PATH);
        }
    }
    private const string RmbLabel_PATH = "MainWidget/BtnGrid/BuyByRMB/Num";
    public virtual UILabel RmbLabel
    {
        get
        {
            return this.searchComponent<UILabel>("RmbLabel", RmbLabel_PATH);
        }
    }
    private const string GoldLabel_PATH = "MainWidget/BtnGrid/BuyByGold/Num";
    public virtual UILabel GoldLabel
    {
        get
        {
            return this.searchComponent<UILabel>("GoldLabel", GoldLabel_PATH);
        }
    }
	private const string Rare_PATH = "MainWidget/Rare";
	public virtual UISprite Rare
	{
	    get
	    {
	        return this.searchComponent<UISprite>("Rare", Rare_PATH);
	    }
	}

    private const string Des_PATH = "MainWidget/Descriton";
    public virtual UILabel Des
    {
        get
        {
            return this.searchComponent<UILabel>("Des", Des_PATH);
        }
    }
    private const string Slider_PATH = "MainWidget/Slider";
	public virtual UISlider Slider
	{
	    get
	    {
			return this.searchComponent<UISlider>("Slider", Slider_PATH);
	    }
	}

    private const string BtnGrid_PATH = "MainWidget/BtnGrid";
    public virtual UIGrid BtnGrid
    {
        get 
        {
            return this.searchComponent<UIGrid>("BtnGrid", BtnGrid_PATH);
        }
    }


    /// <summary>
    /// Returns the component T on the child at path, searching only when no cache entry exists or
    /// its weak target is null. The path must exist under this object's transform.
    /// </summary>
    private T searchComponent<T>(string name , string path) where T : UnityEngine.Component
	{
        UnityEngine.Object variable = null;
		
		WeakReference wr; componentCache.TryGetValue(name, out wr);
		// Equals(null, x) is the static object.Equals, which is true only for a null reference. A
		// missing dictionary entry and a collected target both lead to a fresh search.
		if(Equals(null, wr) || Equals (null, wr.Target)) 
		{	//从未被加载过或已被释放
			variable = transform.FindChild(path).GetComponent<T>();
			wr = new WeakReference(variable);
			componentCache[name] = wr; 
		}
		else
		{	//被加载过且依然存在内存中（尚未被释放）
			variable = wr.Target as T ;
		}


        return variable as T ;
    }
    
	/// <summary>
	/// Same caching scheme as the generic overload, but stores and returns the child's GameObject
	/// itself.
	/// </summary>
	private GameObject searchComponent(string name , string path)
	{
        UnityEngine.Object variable = null;
		
		WeakReference wr; componentCache.TryGetValue(name, out wr);
		if(Equals(null, wr) || Equals (null, wr.Target)) 
		{	//从未被加载过或已被释放
			variable = transform.FindChild(path).gameObject;
			wr = new WeakReference(variable);
			componentCache[name] = wr; 
		}
		else
		{	//被加载过且依然存在内存中（尚未被释放）
			variable = wr.Target as GameObject ;
		}

        return variable as GameObject;
    }




	/// <summary>
	/// Decides whether the tip button is shown. It must be set before SetCheckinfoOther runs, since
	/// that method reads it.
	/// </summary>
	bool displayTips = true; 
    private const string BuyCheckUIPrefabPath = "Prefab/UI/TemplateUI/ShopUI/TemplateCheckBuyUI";

    /// <summary>
    /// The prefab is parented to the transform of the open LayoutShopUI. That layout must be open
    /// when Create is called.
    /// </summary>
    public static TemplateShopCheckBuyUI Create(IShopCardInfo model, Action onFinishedBuy = null, bool displayTip = true) //创建购买页面，传入物品信息，回调（可无）以及是否显示红色的“?”（可无）  
    {

        GameObject uiPrefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(BuyCheckUIPrefabPath);
        GameObject go = MonoBehaviour.Instantiate(uiPrefab) as GameObject;

        // Reuses the component if the prefab already carries it, otherwise adds one, so each popup
        // has exactly one controller.
        TemplateShopCheckBuyUI tpl = go.GetComponent<TemplateShopCheckBuyUI>();
        if (tpl == null) tpl = go.AddComponent<TemplateShopCheckBuyUI>();

        go.transform.parent = Singleton<UIManager>.Instance.FindUI<LayoutShopUI>().transform;
        // Zero position and unit scale after reparenting, so the popup sits centred at its
        // authored size inside the shop layout.
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;

        tpl.displayTips = displayTip;
        tpl.SetCheckinfoOther(model);
        
        // Assigned after SetCheckinfoOther. This is in time because the callback is only read when
        // a button is clicked.
        tpl.m_onFinishedBuy = onFinishedBuy;

        return tpl;
    }


    /// <summary>
    /// Runs the optional completion callback. The card-pack buy buttons call this before entering
    /// the buy handler.
    /// </summary>
    void finishedBuy()
    {
        if (m_onFinishedBuy != null) m_onFinishedBuy();
    }



    //UI初始化
    protected override void OnSafeAwake()
	{ 
	    //Sold Out
		MGUtility.GetObj(this.gameObject, "MainWidget/SoldOut").SetActive(false);
		// Cached so the buy handlers can update the shop list without searching for the layout
		// again.
		shopui = Singleton<UIManager>.Instance.FindUI<LayoutShopUI>();

        //返回
        RespondButtonClick(m_back, OnCloseClick);

        // When TeachManager reports the main teach type, a teach state update is sent for this
        // layout opening.
        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH))
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, new object[2] { TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI, 56 });
    }

	/// <summary>
	/// All three buy buttons get the same caption from message 157. SetHiddenItemInfo uses the same
	/// message for its generated buttons.
	/// </summary>
	protected override void OnSafeStart()
	{
		//购买按钮
		UILabel rmbBuyLabel = MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/BtnGrid/BuyByRMB/Label");
		rmbBuyLabel.text = MessageManager.Instance.GetMessageInfo(157);
		
		UILabel goldBuyLabel = MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/BtnGrid/BuyByGold/Label");
		goldBuyLabel.text = MessageManager.Instance.GetMessageInfo(157);
		
		UILabel otherBuyLabel = MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/BtnGrid/BuyByOther/Label");
		otherBuyLabel.text = MessageManager.Instance.GetMessageInfo(157);
	}


	/// <summary>
	/// Card-pack setup called by Create. bonusFactor scales prices, and bonusType lists which
	/// currencies the factor applies to: "1" for RMB and "2" for gold.
	/// </summary>
	public void SetCheckinfoOther(IShopCardInfo cardbag, float bonusFactor = 1.0f, string[] bonusType = null)
	{
        nid = cardbag.ID;
        // Both stored prices are scaled by bonusFactor whatever bonusType holds. For example, Rmb
        // 100 and factor 0.8 give m_rmb 80, truncated toward zero by the int cast.
        m_rmb = (int)((float)cardbag.Rmb * bonusFactor);
        m_gold = (int)((float)cardbag.Gold * bonusFactor);

        // The icon comes from the OpenBagAtals atlas. It is drawn pixel-perfect and then enlarged
        // to 1.6 times.
        MGUtility.ChangeAtlas(this.BuyItem, "OpenBagAtals", cardbag.BagSprite , false);
        this.BuyItem.MakePixelPerfect();
        this.BuyItem.transform.localScale = new Vector3 (1.6f, 1.6f, 1.6f);

        this.BuyName.text = cardbag.Name;

        this.Rare.gameObject.SetActive(false);
        // The tip button's visibility follows the displayTip argument given to Create.
        m_TipBtn.SetActive(this.displayTips);
        this.Des.text = MessageManager.Instance.GetMessageInfo(882);


        //免费时去掉rmb购买
        if (Globals.Instance.m_havenewcardbag.Count == 0 && cardbag.BagType == 1)
        {
            m_rmbbuy.SetActive(false);
            GoldLabel.text = MessageManager.Instance.GetMessageInfo(884);
            m_isFreeBag = true;
        }
        else
        {
            if ((cardbag.Rmb > 0))
            {
                // The factor applies to RMB only when bonusType contains "1".
                float rmbFactor = bonusFactor;
                if (bonusType == null) rmbFactor = 1.0f;
                else if (System.Array.IndexOf(bonusType, "1") == -1) rmbFactor = 1.0f;

                // Example: Rmb 100, bonusFactor 0.8 and bonusType {"1"} show 80. With bonusType
                // null or lacking "1", the label shows 100.
                int price = (int)((float)cardbag.Rmb * rmbFactor);

                if (Globals.Instance.m_userData.m_nRmb >= price)
                {
                    RmbLabel.text = price.ToString();
                }
                else
                {
                    // A red colour prefix is prepended when the balance is below the price. The
                    // same pattern is used for every price label in this class.
                    RmbLabel.text = GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + price.ToString();
                }
            }
            else
            {
                m_rmbbuy.SetActive(false);
            }

            if ((cardbag.Gold > 0))
            {
                // The factor applies to gold only when bonusType contains "2".
                if (bonusType == null) bonusFactor = 1.0f;
                else if (System.Array.IndexOf(bonusType, "2") == -1) bonusFactor = 1.0f;

                // bonusFactor is the parameter itself, so after the checks above it may already be
                // reset to 1. Example: Gold 50, factor 0.5, bonusType {"1"} gives a label of 50.
                int price = (int)((float)cardbag.Gold * bonusFactor);

                if (Globals.Instance.m_userData.m_nGold >= price)
                {
                    GoldLabel.text = price.ToString();
                }
                else
                {
                    GoldLabel.text = GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + price.ToString();
                }
            }
            else
            {
                m_goldbuy.SetActive(false);
            }
        }


        // Called after buttons are hidden, so the remaining buttons close up in the grid.
        BtnGrid.Reposition();

        // The tip button and the icon both open the card-list view for this pack. The icon's
        // BoxCollider is enabled so it can receive the click.
        RespondButtonClick(m_TipBtn, go => CreateViewTen(cardbag));

        BuyItem.gameObject.GetComponent<BoxCollider>().enabled = true;
        RespondButtonClick(BuyItem.gameObject, go => CreateViewTen(cardbag));

        // Card-pack buttons use purchase type 2. finishedBuy runs first, then the buy handler runs
        // with the stored nid and prices.
        RespondButtonClick(m_rmbbuy, go => { finishedBuy(); OnRmbBuyHero(2); });
        RespondButtonClick(m_goldbuy, go => { finishedBuy(); OnGoldBuyHero(2); });
    }

    /// <summary>
    /// Returns early unless both this object and its parent are present. The view is attached to
    /// the popup's parent, so it appears beside the popup rather than inside it.
    /// </summary>
    void CreateViewTen(IShopCardInfo cardbag)
    {
        //检查gameobject是否被销毁
        if (this.gameObject == null || this.gameObject.transform.parent.gameObject == null) return;

        GameObject shopItem = TemplateViewTenCard.Create(cardbag).gameObject;
        TemplateViewTenCard viewTen = shopItem.GetComponent<TemplateViewTenCard>();
        Singleton<UIManager>.Instance.Attach(this.gameObject.transform.parent.gameObject, shopItem);
    }

	
	public void SetHiddenItemInfo(List<ShopItemInfo> listBuyInfo, GameObject m_SelectObj, Action handle= null)
	{
		// Null or empty input changes nothing: no fields are set and no buttons are made.
		if (listBuyInfo == null || listBuyInfo.Count == 0) {
			return;
		}
		
		m_selectObj = m_SelectObj;
		
		// Icon, name and description come only from the first entry. The other entries contribute
		// just their buy buttons.
		MGUtility.ChangeAtlas(BuyItem, listBuyInfo[0].m_itemInfo.strAtlas, listBuyInfo[0].m_itemInfo.strIcon, false);
		BuyItem.MakePixelPerfect();
		BuyItem.transform.localScale = Vector3.one * 1.4f;
		
		BuyName.text = string.Concat(listBuyInfo[0].Name);
		Des.text = listBuyInfo[0].m_itemInfo.strDes;

		Rare.gameObject.SetActive(false);

		// The standard button grid is hidden. The buttons built below go into
		// MainWidget/NewBtnGrid instead.
		BtnGrid.gameObject.SetActive(false);
		
		//member of listBuyInfo is shop item
		UIGrid newBtnGrid = MGUtility.GetCompt<UIGrid>(this.gameObject, "MainWidget/NewBtnGrid");
		// One button per entry. shopitem is declared inside the loop, so each click lambda
		// captures its own entry and price.
		for (int i=0; i<listBuyInfo.Count; i++)
		{
			ShopItemInfo shopitem = listBuyInfo[i];
			// Entries with Gold above 0 are priced in gold, all others in RMB. Example: Gold 0 and
			// Rmb 30 give a diamond button showing 30, compared with m_nRmb.
			string prefabPath = (shopitem.Gold > 0) ? "Prefab/UI/TemplateUI/ShopUI/Btn/GoldBuyBtn" : "Prefab/UI/TemplateUI/ShopUI/Btn/DiamondBuyBtn";
			int nNeedCount = (shopitem.Gold > 0) ? shopitem.Gold : shopitem.Rmb;
            int haveCount = shopitem.Gold > 0 ? Globals.Instance.m_userData.m_nGold : Globals.Instance.m_userData.m_nRmb;
			GameObject btnPrefab = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(prefabPath)) as GameObject;
			
			MGUtility.GetCompt<UILabel>(btnPrefab, "Label").text = MessageManager.Instance.GetMessageInfo(157);
            if ((haveCount) >= nNeedCount)
            {
                MGUtility.GetCompt<UILabel>(btnPrefab, "Num").text = nNeedCount.ToString();
            }
            else
            {
                MGUtility.GetCompt<UILabel>(btnPrefab, "Num").text = GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + nNeedCount.ToString();
            }
			
			// The description line formats message 276 with the entry's item count.
			MGUtility.GetCompt<UILabel>(btnPrefab, "Desc").text = string.Format(MessageManager.Instance.GetMessageInfo(276), shopitem.ItemNum.ToString());
			
			// Clicking calls the buy handler with type 1, passing the entry's Index as the id and
			// its price. Zero or negative values keep the stored nid and price, since the handler
			// only overrides with values above 0.
			RespondButtonClick(btnPrefab, go => {
				if (shopitem.Gold > 0)
				{
					OnGoldBuyHero(1, shopitem.Index, nNeedCount, handle);
				}
				else
				{
					OnRmbBuyHero(1, shopitem.Index, nNeedCount, handle);
				}
			});
			
			Singleton<UIManager>.Instance.Attach(newBtnGrid.gameObject, btnPrefab);
		}
		
		// Repositioned once after all buttons are attached, so the grid lays them out together.
		newBtnGrid.Reposition();
		
	}



    /// <summary>
    /// Setup for a hero or item priced in RMB and gold. isHero is -1 for the hero path; any other
    /// value is also used as the rarity sprite name.
    /// </summary>
    public void SetCheckInfo(int m_BuyId, int nItemID, string m_Name, string m_Atlas, string m_Sprite, int m_RmbCost, int m_GoldCost, int isHero, GameObject m_SelectObj)
	{
        m_selectObj = m_SelectObj;
        nid = m_BuyId;
        m_rmb = m_RmbCost;
        m_gold = m_GoldCost;

        MGUtility.ChangeAtlas(this.BuyItem, m_Atlas, m_Sprite , false);
        if (isHero == -1)
        {
            BuyName.text = MessageManager.Instance.GetMessageInfo(257) + m_Name;
            Rare.gameObject.SetActive(false);
            // The description message id is offset from the buy id. For example, m_BuyId 5 reads
            // message 163.
            this.Des.text = MessageManager.Instance.GetMessageInfo(m_BuyId + 158);

            HeroSkinInfo info;
            StaticData.ms_heroDic.TryGetValue(m_BuyId, out info);
            // Both alignment labels show strViceAlign from the hero entry keyed by m_BuyId.
            MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/AligmentLabel").text = info.strViceAlign;
            MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/AligmentIcon").text = info.strViceAlign;
        }
        else
        {
            // Only the item path resizes the icon, to 1.4 times pixel-perfect size. The hero path
            // keeps the sprite's current size.
            this.BuyItem.MakePixelPerfect();
            this.BuyItem.transform.localScale = Vector3.one * 1.4f;

            EquipInfo equipinfo;
            string strTitle = string.Empty;
            StaticData.ms_equipDic.TryGetValue(nItemID, out equipinfo);

            // The title prefix follows the equip type 0 to 3. Other equip types leave it empty,
            // and items with no equip entry use message 272.
            if (equipinfo != null)
            {
                switch (equipinfo.nEquipType)
                {
                    case 0:
                        strTitle = MessageManager.Instance.GetMessageInfo(258);  //武器名字
                        break;
                    case 1:
                        strTitle = MessageManager.Instance.GetMessageInfo(269);  //衣服名字
                        break;
                    case 2:
                        strTitle = MessageManager.Instance.GetMessageInfo(270);  //裤子名字
                        break;
                    case 3:
                        strTitle = MessageManager.Instance.GetMessageInfo(271);  //饰品名字
                        break;
                }
            }
            else
            { 
                strTitle = MessageManager.Instance.GetMessageInfo(272);  //数码玩偶名字
            }

            this.BuyName.text = strTitle + m_Name;

            // Items show rarity through the Rare sprite, named by the isHero value, for example
            // "3".
            this.Rare.spriteName = isHero.ToString();

            ItemInfo itemTypeInfo;
            StaticData.ms_itemInfoDic.TryGetValue(nItemID, out itemTypeInfo);
            // Non-equip items use their item description. Equip items, or ids without item info,
            // fall through to the equip entry.
            if (itemTypeInfo != null && itemTypeInfo.itemType != ItemInfo.ITEM_TYPE.EQUIP)
            {
                this.Des.text = itemTypeInfo.strDes;
            }
            else
            {
                EquipInfo equipInfo;
                StaticData.ms_equipDic.TryGetValue(nItemID, out equipInfo);

                if (equipInfo != null)
                {
                    int nEdlPro = equipInfo.nAlignment;
                    this.Des.text = equipInfo.strEduipDes;

                    // Alignment 1 to 5 reads message alignment + 1000, for example 3 reads 1003.
                    // Zero or negative values leave the label unchanged.
                    if (nEdlPro > 0 && nEdlPro < 6)
                    {
                        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/EquipLabel").text = MessageManager.Instance.GetMessageInfo(nEdlPro + 1000);
                    }
                    else if (nEdlPro > 5)
                    {
                        // Alignment above 5 indexes the element list directly. The first id in
                        // strHeroID plus 905 picks the message, so "12,15" reads message 917.
                        ElementInfo elementinfo = StaticData.GetDataList<ElementInfo>(StaticData.DataType.DT_ElementInfo)[nEdlPro];
                        string[] strId = elementinfo.strHeroID.Split(',');
                        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/EquipLabel").text = MessageManager.Instance.GetMessageInfo(int.Parse(strId[0]) + 905);
                    }
                }
            }  
        }

        // Prices of 0 or less hide that currency's button. With both at 0, no buy button remains.
        if ( m_RmbCost > 0 )
        {
            if (Globals.Instance.m_userData.m_nRmb >= m_RmbCost)
            {
                RmbLabel.text = m_RmbCost.ToString();
            }
            else
            {
                RmbLabel.text = GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + m_RmbCost.ToString();
            }
        }
        else
        {
            m_rmbbuy.SetActive(false);
        }

        if (m_GoldCost > 0)
        {
            if (Globals.Instance.m_userData.m_nGold >= m_GoldCost)
            {
                GoldLabel.text = m_GoldCost.ToString();
            }
            else
            {
                GoldLabel.text = GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + m_GoldCost.ToString();
            }
        }
        else
        {
            m_goldbuy.SetActive(false);
        }

        BtnGrid.Reposition();

        // Item and hero purchases use type 1, so the server reply decides whether the shop entry
        // is removed.
        RespondButtonClick(m_rmbbuy, go => OnRmbBuyHero(1));
        RespondButtonClick(m_goldbuy, go => OnGoldBuyHero(1));
    }


	
	/// <summary>
	/// Stair-shop setup: the price is paid in item 711002 through the m_otherbuy button. m_rmb
	/// stores that price for OnOtherBuy.
	/// </summary>
	public void SetCheckinfoOther(StairShopInfo shopinfo, ItemInfo iteminfo, float bonusFactor)
	{
		//购买
		RespondButtonClick(m_otherbuy, OnOtherBuy);
		
		nid = shopinfo.nID;
		// Example: nNeedScore 200 and bonusFactor 0.5 store 100. The same value is recomputed
		// below as needJiangZhang.
		m_rmb = (int)(shopinfo.nNeedScore * bonusFactor);
		
		MGUtility.ChangeAtlas(this.BuyItem, iteminfo.strAtlas, iteminfo.strIcon , false);
		this.BuyItem.MakePixelPerfect();
		this.BuyItem.transform.localScale = Vector3.one * 1.4f;
		
		this.BuyName.text = string.Concat(iteminfo.strName);
		
		//描述
		this.Des.text = iteminfo.strDes;
		
		//物品数量
		if (shopinfo.nItemNum > 1)
		{
			ItemNum.gameObject.SetActive(true);
			ItemNum.text = shopinfo.nItemNum.ToString();
		}

		//碎片商店
		if (iteminfo.itemType == ItemInfo.ITEM_TYPE.CHIP)
		{
			// For chips linked to a card, the description is replaced by a progress slider of
			// owned against needed fragments. The name is tinted by the card's rarity colour.
			m_piece.SetActive(true);
			if (iteminfo.contactitem != 0)
			{
				Slider.gameObject.SetActive(true);
				Des.text = string.Empty;
				
				int haveNum = Globals.Instance.m_Items.getItemNum(shopinfo.nItemId);
				
				CardInfo card = null;
				StaticData.ms_cardConfigDic.TryGetValue(iteminfo.contactitem, out card);
				
				BuyName.text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)card.nRare) + BuyName.text;

				int needNum = card.nFragmentNum;
				
				MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/Slider/Label").text = haveNum.ToString() + "/" + needNum.ToString();
				// Example: 3 owned and 10 needed show "3/10" and a slider value of 0.3.
				Slider.value = (float)haveNum / (float)needNum;
				
				MGUtility.ChangeAtlas(Rare, "EquipRare", card.nRare.ToString(), false);
				
				// Pressing the icon creates a card view under LayoutPvPMenu, and releasing
				// destroys it. The flag stops a second press from creating a duplicate while one
				// is shown.
				bool isCardViewDisplayed = false;
                TemplateCardView cardView = null;
				GameObject m_CardViewPath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");
				
				UIEventListener.Get(BuyItem.gameObject).onPress = delegate(GameObject go, bool state) {
					if (state)  {
						if (isCardViewDisplayed) return;
						isCardViewDisplayed = true;
						GameObject inst = GameObject.Instantiate(m_CardViewPath) as GameObject;
						inst.transform.parent = Singleton<UIManager>.Instance.FindUI<LayoutPvPMenu>().gameObject.transform;
						inst.transform.localPosition = Vector3.zero;
						inst.transform.localScale = Vector3.one;

                        cardView = inst.GetComponent<TemplateCardView>();
                        cardView.DisplayCard(card.nID);
					}
					else  {
						isCardViewDisplayed = false;
						Destroy(cardView.gameObject);
                    }
                };
			}
		}

		// Only the other-currency button stays visible in this mode.
		m_rmbbuy.SetActive(false);
		m_goldbuy.SetActive(false);
		m_otherbuy.SetActive(true);
		MGUtility.ChangeAtlas(MGUtility.GetCompt<UISprite>(m_otherbuy, "Icon"), "CardBuild", "title_4" , false);
		bool isgray = false;
		int needJiangZhang = (int)(shopinfo.nNeedScore * bonusFactor);
		
		// Short balance marks the button gray. A gray button has its collider disabled below, so
		// it cannot be clicked.
		if (Globals.Instance.m_Items.getItemNum(711002) >= needJiangZhang)
		{
			MGUtility.GetCompt<UILabel>(m_otherbuy, "Num").text = needJiangZhang.ToString();
		}
		else
		{
			isgray = true;
			MGUtility.GetCompt<UILabel>(m_otherbuy, "Num").text = GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + needJiangZhang.ToString();
		}
		
		
		// An id already in m_stairshopData is shown as sold out and disabled.
		if (Globals.Instance.m_stairshopData.Contains(nid))
		{
			isgray = true;
			MGUtility.GetObj(this.gameObject, "MainWidget/SoldOut").SetActive(true);
		}
		
		m_otherbuy.GetComponent<UISprite>().Gray = isgray;
		m_otherbuy.GetComponent<Collider>().enabled = !isgray;
		
		BuyItem.gameObject.GetComponent<BoxCollider>().enabled = true;
		
		// When the required stair is below the player's season best, the button is disabled. The
		// description moves down and shows message 751 with that stair's battle name.
		if (shopinfo.nNeedStair < Globals.Instance.m_userData.m_seasonBestStair)
		{
			StairInfo s_stair = null;
			StaticData.ms_stairlistDic.TryGetValue(shopinfo.nNeedStair, out s_stair);
			
			m_otherbuy.GetComponent<UISprite>().Gray = true;
			m_otherbuy.GetComponent<BoxCollider>().enabled = false;
			Des.transform.localPosition = new Vector3(Des.transform.localPosition.x, -166.25f, 0);
			Des.text = GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + MessageManager.Instance.GetMessageInfo(751) + s_stair.BattleName;
		}
		
	}




    /// <summary>
    /// Guild-shop setup. The cost is paid with the item whose icon comes from item 711003. callback
    /// is passed on to the guild buy request.
    /// </summary>
    public void SetCheckinfoOther(GuildShopItemData shopinfo, ItemInfo iteminfo, Action<int> callback=null)
	{
		nid = shopinfo.ID.Value;

		MGUtility.ChangeAtlas(this.BuyItem, iteminfo.strAtlas, iteminfo.strIcon , false);
		this.BuyItem.MakePixelPerfect();
		this.BuyItem.transform.localScale = Vector3.one * 1.4f;
		
		this.BuyName.text = string.Concat(iteminfo.strName);
		//descript
		this.Des.text = iteminfo.strDes;
		
		//物品数量
		if (shopinfo.ItemNum.Value > 1)
		{
			ItemNum.gameObject.SetActive(true);
			ItemNum.text = shopinfo.ItemNum.Value.ToString();
		}
		
		//卡牌碎片
		if(iteminfo.itemType == ItemInfo.ITEM_TYPE.CHIP)
		{
			m_piece.SetActive(true);
			if(iteminfo.contactitem != 0)
			{
				Slider.gameObject.SetActive(true);
				this.Des.text = string.Empty;
				
				int haveNum = Globals.Instance.m_Items.getItemNum(shopinfo.ItemID.Value);
				
				CardInfo card = null;
				StaticData.ms_cardConfigDic.TryGetValue(iteminfo.contactitem, out card);
				
				this.BuyName.text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)card.nRare) + this.BuyName.text;
				
				int needNum = card.nFragmentNum;
				
				MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/Slider/Label").text = haveNum.ToString() + "/" + needNum.ToString();
				this.Slider.value = (float)haveNum / (float)needNum;
				
				MGUtility.ChangeAtlas(this.Rare, "EquipRare", card.nRare.ToString() , false);
				
				bool isCardViewDisplayed = false;
                TemplateCardView cardView = null;
				GameObject m_CardViewPath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");
				
				UIEventListener.Get(this.BuyItem.gameObject).onPress = delegate(GameObject go, bool state) {
					if(state) {
						if (isCardViewDisplayed) return;
						isCardViewDisplayed = true;
                        GameObject inst = GameObject.Instantiate(m_CardViewPath) as GameObject;
						inst.transform.parent = Singleton<UIManager>.Instance.FindUI<LayoutPvPMenu>().gameObject.transform;
						inst.transform.localPosition = Vector3.zero;
						inst.transform.localScale = Vector3.one;

                        cardView = inst.GetComponent<TemplateCardView>();
                        cardView.DisplayCard(card.nID);
					}
					else {
						isCardViewDisplayed = false;
						Destroy(cardView.gameObject);
                    }
                };
			}
		}
		
		this.m_rmbbuy.SetActive(false);
		this.m_goldbuy.SetActive(false);
		this.m_otherbuy.SetActive(true);
		string itemiconname = StaticData.ms_itemInfoDic[711003].strIcon;
		MGUtility.ChangeAtlas(MGUtility.GetCompt<UISprite>(this.m_otherbuy, "Icon"), "CardBuild", itemiconname , false);
		// The cost is shown without comparing against any balance. isgray stays false, so the
		// button is always enabled here.
		MGUtility.GetCompt<UILabel>(this.m_otherbuy, "Num").text = shopinfo.CostNum.Value.ToString();

		bool isgray = false;
		this.m_otherbuy.GetComponent<UISprite>().Gray = isgray;
		this.m_otherbuy.GetComponent<Collider>().enabled = !isgray;
		
		this.BuyItem.gameObject.GetComponent<BoxCollider>().enabled = true;
		
		// The click sends the guild buy with nid and the caller's callback, then closes the popup
		// at once without waiting for the reply.
		RespondButtonClick(m_otherbuy, go => { Singleton<NetSender>.Instance.C2S_GUILD_SHOP_BUY(nid, callback); DestoryObj(this.gameObject); });
	}

	void OnGuildShopBuy(GameObject go)
	{
		Debug.Log("OnGuildShopBuy");
	}
	
	private void OnOkBtnHandle(GameObject obj)
	{
		DestoryObj(this.gameObject);
	}


	/// <summary>
	/// type 1 waits for the server reply before running handle and updating the shop. type 2 sends
	/// the card-pack buy and updates the list immediately. The RMB path passes 1 as the request's
	/// second argument.
	/// </summary>
	private void OnRmbBuyHero(int type, int _nID = -1, int _needRmb = -1, Action handle = null)  //rmb购买
	{
        // Values above 0 replace the stored id and price. The default of -1 keeps the values from
        // setup.
        if (_nID > 0) nid = _nID;
        if (_needRmb > 0) m_rmb = _needRmb;

        // Enough RMB means the request is sent. Otherwise the purchase layout opens, if paying is
        // enabled, and the popup closes either way.
        if (m_rmb <= Globals.Instance.m_userData.m_nRmb)  //钱够
        {
            if (type == 1)
            {
                // On error code 0, handle runs, a money refresh event is sent, and the selected
                // entry is removed from the shop list.
                Singleton<NetSender>.Instance.C2S_BUY_HERO_INFO(nid, 1, (errCode) =>
                {
                    if (errCode == 0)
                    {
						if (handle != null) handle();
                        EventManager.SendEvent(GameEvent.EventType.UI_Refresh_Money);
						if (shopui != null) 
							shopui.DeleteItem(this.m_selectObj);
					}
                });
            }
            else if (type == 2)
            {
                Singleton<NetSender>.Instance.C2S_SHOP_BUY_CARD(nid, 1 , null);
                DestoryObj(this.m_selectObj);
				if(shopui != null)
					shopui.ClearShopGrid();
			}
			
			// The card-pack buttons already call finishedBuy before this handler, so with enough
			// RMB the callback runs from both places.
			if (m_onFinishedBuy != null)m_onFinishedBuy();
			DestoryObj(this.gameObject);
		}
		else
		{
            // A zero IS_ENABLE_PAY value skips opening the purchase layout, but the popup still
            // closes.
            int isOpenChargeMark = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY);

            if (isOpenChargeMark != 0)
            {
                Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase,0);  
            }

            DestoryObj(this.gameObject);
        }
	}



    /// <summary>
    /// Same flow as OnRmbBuyHero but for gold, passing 0 as the request's second argument and
    /// opening the purchase layout with argument 1.
    /// </summary>
    private void OnGoldBuyHero(int type, int _nID = -1, int _needGold = -1, Action handle = null)  //金币购买
	{
        // Example: a hidden-item button passes Index 7 and price 40, so nid becomes 7 and m_gold
        // becomes 40 before the checks.
        if (_nID > 0) nid = _nID;
        if (_needGold > 0) m_gold = _needGold;

        //有免费如果钱不够，充值
        if (m_gold > Globals.Instance.m_userData.m_nGold && Globals.Instance.m_havenewcardbag.Count != 0)
        {
            Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase,1);
            DestoryObj(this.gameObject);
        }
        //无免费如果钱不够，充值
        else if ((type == 1 || !m_isFreeBag) && m_gold > Globals.Instance.m_userData.m_nGold && Globals.Instance.m_havenewcardbag.Count == 0)
        {
            Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase, 1);
            DestoryObj(this.gameObject);
        }
		else
		{
			// Reached for a free type 2 pack even if gold is short. This lets the free pack
			// shown by SetCheckinfoOther go through.
			if (type == 1)
            {
                // On error code 0, handle runs, the selected entry is removed, and a money refresh
                // event is sent.
                Singleton<NetSender>.Instance.C2S_BUY_HERO_INFO(nid, 0, (errCode) =>
                {
                    if (errCode == 0)
					{
						if (handle != null) handle();
						if(shopui != null) 
							shopui.DeleteItem(this.m_selectObj);
						EventManager.SendEvent(GameEvent.EventType.UI_Refresh_Money);
					}
                });
            }
            else if (type == 2)
            {
                Singleton<NetSender>.Instance.C2S_SHOP_BUY_CARD(nid, 0 , null);
                DestoryObj(this.m_selectObj);
				if(shopui != null)
					shopui.ClearShopGrid();
			}
			DestoryObj(this.gameObject);
		}
	}


	/// <summary>
	/// Sends the stair-shop buy only when the count of item 711002 covers m_rmb. The popup closes
	/// in both cases.
	/// </summary>
	private void OnOtherBuy(GameObject obj)
	{
		if (m_rmb <= Globals.Instance.m_Items.getItemNum(711002))
		{
			Singleton<NetSender>.Instance.C2S_STAIR_SHOP_BUY(nid, null);
		}
		DestoryObj(this.gameObject);
	}

	
	
	/// <summary>
	/// Destroys at once instead of at frame end, so the popup or shop entry is gone before the
	/// handler returns. Null is ignored.
	/// </summary>
	private void DestoryObj(GameObject obj)
	{
		if (obj != null)
			DestroyImmediate(obj);
	}
}
