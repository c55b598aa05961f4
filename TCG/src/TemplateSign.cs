/*
 * Renders one day of the monthly sign-in from a MonthSignInfo. Data bindings set the background
 * tint and sign mark from IsSigned, the title from Index, the icon from Id and the count from Num.
 * Pressing the background shows a card preview for items linked to a card, or an item tip for
 * other items. Clicking it sends a sign request when Signable is true. The Id binding stores the
 * looked-up ItemInfo in item, which the press handler reads, so a press before that binding has
 * run does nothing. Create instantiates the prefab and returns its component without parenting it
 * anywhere.
 */
using UnityEngine;
using System.Collections.Generic;
using TCG;

public class TemplateSign : TemplateBase {
	private const string PrefabPath = "Prefab/UI/TemplateUI/MonthSign/TemplateSign";
	
	public TemplateSign() : base(UIDefine.UI_DEPTH.TEMPLATE){}

	public static TemplateSign Create()
	{
		GameObject threeDayPrefab =
			  Singleton<GameDataManager>.Instance.LoadObject
			  <GameObject>(PrefabPath);
		GameObject threeDayObj = Object.Instantiate (threeDayPrefab) as GameObject;
		TemplateSign threeDay = threeDayObj.GetComponent<TemplateSign>();
		return threeDay;
	}

	/// <summary>
	/// Must be set before OnSafeStart, because every binding registered there reads from it.
	/// </summary>
	private MonthSignInfo m_monthSignInfo;
    /// <summary>
    /// Holds the card preview while a press lasts; while it is non-null, another press adds no
    /// second preview.
    /// </summary>
    GameObject cardViewObj;
    ItemInfo item;
	protected override void OnSafeStart ()
	{
		RespondData<UISprite> ("Bg", m_monthSignInfo, "IsSigned",
			(ViewHandlerArgs<UISprite> args) => 
				{
					// Signed days are tinted grey (180 per channel) and show the Sign child;
					// unsigned days stay white with Sign hidden.
					bool signed = (bool)args.updateData.Value;
					args.target.color = signed? new Color32(180,180,180,255)
                                              : new Color32(255,255,255,255);
                    MGUtility.GetObj(gameObject, "Sign").SetActive(signed);
				});

        UIEventListener.Get(MGUtility.GetObj(gameObject, "Bg")).onPress = delegate(GameObject obj, bool state) 
        {
            if (item == null) return;
            // Items with a positive contactitem are previewed as a card. A press on an item whose
            // id is absent from the card config has no effect.
            if(item.contactitem > 0)
            {
                CardInfo card = null;
                StaticData.ms_cardConfigDic.TryGetValue(item.contactitem, out card);
                if (card == null) return;

                if(state)
                {
                    if (cardViewObj != null) return;

                    // The preview is parented to LayoutAdvanceReward. If that layout is not found,
                    // nothing is shown and cardViewObj stays null.
                    LayoutAdvanceReward layout = Singleton<UIManager>.Instance.FindUI<LayoutAdvanceReward> ();

                    if (layout != null)
                    {
                        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");

                        cardViewObj = NGUITools.AddChild(layout.gameObject, prefab);
                        TemplateCardView view = cardViewObj.GetComponent<TemplateCardView>();

                        view.DisplayCard(card.nID);
                    }
                }
                else
                {
                    // Release destroys the preview and clears the field so the next press can
                    // create a new one.
                    Object.Destroy(cardViewObj);
                    cardViewObj = null;
                }                
            }
            else
            {
                if (state) TipsManager.Instance.ShowItemTips(item, gameObject);
                else TipsManager.Instance.Hide();
            }
        };

		RespondButtonClick ("Bg",
			(GameObject btn)=>
				{
					// A request is sent only while Signable is true, and an error code other than
					// 0 ends the callback. Otherwise a reward popup titled with message 1904
					// receives the day's item id and count; for example, Id 7 and Num 2 give the
					// dictionary {7: 2}.
					if(m_monthSignInfo.Signable.Value)
						Globals.Instance.m_AdvanceRewardMgr
					       .Sign((int errorCode)=>{
							if(errorCode != 0)
								return;

                              string itemname =
								      MessageManager.Instance.GetMessageInfo(1904);

                              RewardItemData rewardItem =
								     new RewardItemData(m_monthSignInfo.Id.Value);
                              if(rewardItem != null)
								      Singleton<UIManager>.Instance
                                        .AddPopupWindowData(
							              UIDefine.POPUPWINDOW_TYPE
							                     .REWARD_UI,
									      new object[]
							                 { itemname,
							                  true,
                               new Dictionary<int,int>(){
                                   {m_monthSignInfo.Id.Value,m_monthSignInfo.Num.Value}} }
							        );
							  else
									  Singleton<UIManager>.Instance
						                .AddPopupWindowData(
							              UIDefine.POPUPWINDOW_TYPE
							                     .REWARD_UI,
							              new object[]
							                 { itemname,
							                  true,
							                  new List<RewardItemData> { rewardItem } }
							            );
						   });
				});
		RespondData<UILabel> ("Title/Label", m_monthSignInfo, "Index",
			(ViewHandlerArgs<UILabel> args) => 
				{
					// The Index value is shown as text by concatenating it to an empty string.
					args.target.text = "" + args.updateData.Value;
				});
		RespondData<UISprite> ("Icon", m_monthSignInfo, "Id",
			(ViewHandlerArgs<UISprite> args) => 
				{
                    // The id must exist in ms_itemInfoDic, or the indexer throws before item is
                    // set.
                    item = StaticData.ms_itemInfoDic[(int)args.updateData.Value];
                    GameObject obj = MGUtility.GetObj(args.target.gameObject, "Piece");
                    obj.SetActive(item.itemType == ItemInfo.ITEM_TYPE.CHIP);
                    MGUtility.GetObj(args.target.gameObject, "Rare").SetActive(item.itemType == ItemInfo.ITEM_TYPE.CHIP);
		            string icon;
                    if (item.nID == 1) {
                        icon = "07";    //仓库钥匙
                    }
                    else if (item.nID == 2) {
                        icon = "05";    //活动钥匙 
                    }
                    else {
                        icon = item.strIcon;
                    }
                    // Ids below 101 take their sprite from the MonthSign atlas, others from the
                    // item's own atlas. For example, id 2 uses sprite "05" from MonthSign, while
                    // id 150 uses its strIcon from its strAtlas.
                    MGUtility.ChangeAtlas(args.target.gameObject, item.nID < 101 ? "MonthSign" : item.strAtlas, icon);
                    args.target.MakePixelPerfect();
                    
                    // MakePixelPerfect has already sized the sprite natively. Chip items are then
                    // forced to a fixed 61 by 61 size, and their Rare child shows the sprite named
                    // by nRare.
                    if (item.itemType == ItemInfo.ITEM_TYPE.CHIP)
                    {
                        args.target.GetComponent<UISprite>().width = 61;
                        args.target.GetComponent<UISprite>().height = 61;
                        MGUtility.GetCompt<UISprite>(args.target.gameObject, "Rare").spriteName = item.nRare.ToString();
                    }
				});
		RespondData<UILabel> ("Num", m_monthSignInfo, "Num",
                  (ViewHandlerArgs<UILabel> args) =>
                  {
                      // The count gets an x prefix, so 3 displays as x3.
                      args.target.text = "x"+(int)args.updateData.Value;
                  });
	}
}
