/*
 * Builds a preview popup for a shop card bag and lets the player buy it with diamonds (m_nRmb).
 * Create instantiates the prefab and calls SetBagCard. SetBagCard relies on the widgets and the
 * card, item and card-view prefabs that OnSafeAwake prepares, and fills in the price, the name and
 * a grid with one entry per distinct card plus up to four bonus items. OnSafeStart enables the buy
 * button only when the price is affordable. A click either looks up a deposit module or sends a
 * shop buy request, then removes the matching shop entry, clears the shop grid and destroys this
 * popup.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using TCG;


public class TemplateViewTenCard : TemplateBase {
	
	private GameObject m_CardViewPath;
	private GameObject m_CardPath;
	private GameObject m_ItemPath;
	
	private UILabel m_label;
	
	private UIWidget m_BuyBtn;
	private UILabel m_BuyNum;
	
	private Action m_onFinishedBuy;
	
	/// <summary>
	/// Bag ID from SetBagCard; it is used for the buy request and to find the shop entry named
	/// CardShopBuy_ followed by the ID.
	/// </summary>
	private int nid;
	private int cost;
	
	private LayoutShopUI shopui;
	
	private IShopCardInfo m_shopCardInfo;

	public TemplateViewTenCard()
		:base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}
	
	public static TemplateViewTenCard Create(IShopCardInfo cardbag, Action buy = null)
	{
		GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateViewTenCard");
		
		GameObject go = Instantiate(prefab) as GameObject;
		
		TemplateViewTenCard list = go.GetComponent<TemplateViewTenCard>();
		// Stored before SetBagCard because OnRmbBuyHero later reads its Deposit.
		list.m_shopCardInfo = cardbag;
		list.SetBagCard(cardbag);
		return list;
	}

	protected override void OnSafeAwake()
	{
		
		// These fields hold loaded prefabs despite their names; each grid entry or card view is
		// instantiated from them.
		m_CardPath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard");
		m_ItemPath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateDrawItemUI");
		m_CardViewPath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");
		
		m_label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Label");
		m_BuyBtn = MGUtility.GetCompt<UIWidget>(gameObject, "MainWidget/Buy");
		m_BuyNum = MGUtility.GetCompt<UILabel>(m_BuyBtn.gameObject, "Num");
		// Null when no shop layout is open; OnRmbBuyHero checks for null before clearing its grid.
		shopui = UIManager.Instance.FindUI<LayoutShopUI>();
	}
	
	protected override void OnSafeStart()
	{
		// Graying the button and disabling its collider from the same comparison make an
		// unaffordable button look inactive and ignore clicks; the handler still rechecks the
		// price.
		m_BuyBtn.gameObject.GetComponent<UISprite>().Gray = cost > Globals.Instance.m_userData.m_nRmb;
		m_BuyBtn.gameObject.GetComponent<Collider>().enabled = cost <= Globals.Instance.m_userData.m_nRmb;
		RespondButtonClick(m_BuyBtn.gameObject, go=>{
			if(cost <= Globals.Instance.m_userData.m_nRmb)
			{
				finishedBuy();
				OnRmbBuyHero();
			}
		});
		
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Buy/Label").text = MessageManager.Instance.GetMessageInfo(157);
	}
	
	private void finishedBuy()
	{
		if(m_onFinishedBuy != null)
		{
			m_onFinishedBuy();
		}
	}
	
	private void DestoryObj(GameObject obj)
	{
		if(obj != null)
			DestroyImmediate(obj);
	}

	void OnRmbBuyHero()
	{
		// A positive Deposit only looks up the deposit module with that ID; otherwise
		// C2S_SHOP_BUY_CARD is sent with the bag ID and 1.
		if(m_shopCardInfo.Deposit > 0)
		{
			DepositModule module = Singleton<PurchaseMgr>.Instance.purchaseModule.diamonPurchaseModules.Value.Find(
				data => data.ID.Value == m_shopCardInfo.Deposit
			);
		}
		else
		{
			Singleton<NetSender>.Instance.C2S_SHOP_BUY_CARD(nid, 1);
		}
		
		// For nid 12 this searches for CardShopBuy_12; a missing object yields null, which
		// DestoryObj ignores.
		GameObject obj = GameObject.Find("CardShopBuy_" + nid.ToString());
		
		DestoryObj(obj);
		
		if(shopui != null)
		{
			shopui.ClearShopGrid();
		}
		if(m_onFinishedBuy != null)
		{
			m_onFinishedBuy();
		}
		DestoryObj(this.gameObject);
	}

	public override void ReInit ()
	{
		UIPanel panel = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/DrawTenWidget");
		if(panel != null)
		{
			// Puts the card grid's panel one above this template's depth so it draws over the
			// popup's own panel.
			panel.depth = m_nDepth + 1;
		}
	}
	public void SetBagCard(IShopCardInfo cardbag)
	{
		int itemnum = 1;
		cost = cardbag.Rmb;
		// A bag with no price hides the buy button, though the price label is still filled in.
		if(cost <= 0)
		{
			m_BuyBtn.gameObject.SetActive(false);
		}
		if(cost <= Globals.Instance.m_userData.m_nRmb)
		{
			m_BuyNum.text = cardbag.Rmb.ToString();
		}
		else
		{
			m_BuyNum.text = GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + cardbag.Rmb.ToString();
		}
		nid = cardbag.ID;
		m_label.text = cardbag.Name + MessageManager.Instance.GetMessageInfo(883);

		// Counts duplicates so each distinct ID gets one grid entry: CardLst [5, 5, 7] yields 5
		// with count 2 and 7 with count 1.
		Dictionary<int, int> cardDics = new Dictionary<int, int>();
		foreach(var cardid in cardbag.CardLst)
		{
			if(!cardDics.ContainsKey(cardid))
			{
				cardDics[cardid] = 1;
			}
			else
			{
				cardDics[cardid] += 1;
			}
		}

		foreach(var cardDic in cardDics)
		{
			int cardid = cardDic.Key;
			// IDs above 600000 are drawn with the item prefab; all others use the array card
			// prefab.
			bool isItem = cardid > 600000;
			if(isItem)
			{
				GameObject go = Instantiate(m_ItemPath) as GameObject;
				TemplateDrawItemUI cardview = go.GetComponent<TemplateDrawItemUI>();
				cardview.ReInit(cardid,cardDic.Value);
				MGUtility.GetCompt<UIGrid>(gameObject , "MainWidget/DrawTenWidget/Grid").AddChild(go.transform);
				go.transform.localPosition = Vector3.zero;
				go.transform.localRotation = Quaternion.identity;
				go.transform.localScale = Vector3.one*0.5f;
			}
			else
			{
				GameObject go = Instantiate(m_CardPath) as GameObject;
				go.name = m_CardPath.name;

				BaseArrayCard cardview = go.GetComponent<BaseArrayCard>();
				// Stops the card from scaling on press, since pressing it is used to open the card
				// view.
				UIButtonScale buttonScale = cardview.GetComponent<UIButtonScale>();
				if (buttonScale != null)
				{
					buttonScale.enabled = false;
				}
				cardview.SetArrayCardData(cardid,cardDic.Value,false);
				MGUtility.GetCompt<UIGrid>(gameObject , "MainWidget/DrawTenWidget/Grid").AddChild(go.transform);
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = Vector3.one*0.5f;

				var listener = UIEventListener.Get(cardview.gameObject);
				// These are captured by the press handler, so each card keeps its own flag and
				// view; the flag stops a second view from opening before release.
				bool isCardViewDisplayed = false;
				TemplateCardView cardView = null;

				// Pressing shows a TemplateCardView for this card under the popup's parent;
				// releasing destroys that view.
				listener.onPress += (pressedObj, state) => 
				{
					if (state)
					{
						if (isCardViewDisplayed)
						{
							return;
						}

						isCardViewDisplayed = true;

						GameObject cardViewPrefab = Instantiate(m_CardViewPath) as GameObject;			
						UIManager.Instance.Attach(gameObject.transform.parent.gameObject, cardViewPrefab);
						cardView = cardViewPrefab.GetComponent<TemplateCardView>();
						cardView.DisplayCard(cardid);
					}
					else
					{
						isCardViewDisplayed = false;
						Destroy(cardView.gameObject);
					}

				};
				itemnum++;
			}
		}
		
		// Up to four bonus items follow the cards. Each is added only when its ID exists in the
		// item table and its count is positive.
		if(StaticData.ms_itemInfoDic.ContainsKey(cardbag.Item1) && cardbag.ItemNum1 > 0)
		{
			GameObject go = Instantiate(m_ItemPath) as GameObject;
			TemplateDrawItemUI cardview = go.GetComponent<TemplateDrawItemUI>();
			cardview.ReInit(cardbag.Item1,cardbag.ItemNum1);
			MGUtility.GetCompt<UIGrid>(gameObject , "MainWidget/DrawTenWidget/Grid").AddChild(go.transform);
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one*0.5f;
		}
		if(StaticData.ms_itemInfoDic.ContainsKey(cardbag.Item2) && cardbag.ItemNum2 > 0)
		{
			GameObject go = Instantiate(m_ItemPath) as GameObject;
			TemplateDrawItemUI cardview = go.GetComponent<TemplateDrawItemUI>();
			cardview.ReInit(cardbag.Item2,cardbag.ItemNum2);
			MGUtility.GetCompt<UIGrid>(gameObject , "MainWidget/DrawTenWidget/Grid").AddChild(go.transform);
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one*0.5f;
		}
		if(StaticData.ms_itemInfoDic.ContainsKey(cardbag.Item3) && cardbag.ItemNum3 > 0)
		{
			GameObject go = Instantiate(m_ItemPath) as GameObject;
			TemplateDrawItemUI cardview = go.GetComponent<TemplateDrawItemUI>();
			cardview.ReInit(cardbag.Item3,cardbag.ItemNum3);
			MGUtility.GetCompt<UIGrid>(gameObject , "MainWidget/DrawTenWidget/Grid").AddChild(go.transform);
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one*0.5f;
		}
		if(StaticData.ms_itemInfoDic.ContainsKey(cardbag.Item4) && cardbag.ItemNum4 > 0)
		{
			GameObject go = Instantiate(m_ItemPath) as GameObject;
			TemplateDrawItemUI cardview = go.GetComponent<TemplateDrawItemUI>();
			cardview.ReInit(cardbag.Item4,cardbag.ItemNum4);
			MGUtility.GetCompt<UIGrid>(gameObject , "MainWidget/DrawTenWidget/Grid").AddChild(go.transform);
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one*0.5f;
		}
	}
	
	
}
