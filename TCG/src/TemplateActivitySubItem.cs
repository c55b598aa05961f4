/*
 * Builds and drives one row of an activity list. The static factory instantiates the row prefab
 * and stores the activity data and class type. On start, the row fills its labels, enables or
 * disables its action button according to the class type, and fills the reward grid with item,
 * card, hero or icon widgets. Child widgets are found by hierarchy path and cached through weak
 * references keyed by property name. A button click either sends a reward or shop-buy request, or
 * closes the activity layout and jumps to another UI. Both server callbacks broadcast a refresh
 * event, which the row itself listens for between start and destroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[BindInterfaceAttribute(typeof(ITemplateActivitySubItem))]
public class TemplateActivitySubItem : TemplateBase
{
     /// <summary>
     /// Child paths are relative to this object's transform and are shared by the cached properties
     /// below and the RespondData wrappers. Nested paths such as "Get/Label" walk down through
     /// intermediate children.
     /// </summary>
     private const string m_BGTexture_PATH = "BGTexture";
     private const string m_Rewards_PATH = "Rewards";
     private const string m_ProgressLabel_PATH = "ProgressLabel";
     private const string m_GetRewards_PATH = "Get";
     private const string m_GetRewardLab_PATH = "Get/Label";
     private const string m_Description_PATH = "Description";
     private const string m_ExchangeTypeUI_PATH = "ExchangeTypeUI";
     private const string m_itemLeftNum_PATH = "ExchangeTypeUI/ItemLeft/Label";
     private const string m_needCoinNum_PATH = "ExchangeTypeUI/Currency/Label";
     private const string m_currencyIcon_PATH = "ExchangeTypeUI/Currency/CurrencyIcon";
     /// <summary>
     /// Prefab paths are loaded through GameDataManager.LoadObject and then instantiated.
     /// </summary>
     private const string PrefabPath = "Prefab/UI/TemplateUI/Activity/TemplateActivitySubItem";
     private const string TemplatePVEReward2 = "Prefab/UI/TemplateUI/MailUI/TemplateMailRewardUI";
     private const string TemplateBaseArrayCard = "Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard";
     private const string ActivityUIIconPath = "Prefab/UI/TemplateUI/Activity/ActivityUIIcon";
     private const string HeroIconPath = "Prefab/UI/TemplateUI/Activity/TemplateHeroUI";

     /// <summary>
     /// Create sets this field before OnSafeStart runs. OnSafeStart, the click handler and
     /// RefreshUI all dereference it without a null check.
     /// </summary>
     private ActivityMgr.ActivityData activity;
     /// <summary>
     /// Selects the label text, the button rule, the reward-grid layout and the click outcome in
     /// OnSafeStart.
     /// </summary>
     private ActivityClassInfo.ActivityClassType UIType;
     /// <summary>
     /// Nearest UIGrid ancestor, found at start. It is laid out again after this row destroys
     /// itself, so the remaining rows close the gap.
     /// </summary>
     private UIGrid m_parentGrid;
     private Action OnBtnBehaviour;
     /// <summary>
     /// Holds the single card preview opened by ShowCardTip. While it is non-null, further
     /// press-downs open no second preview.
     /// </summary>
     private GameObject m_objCardView;

     //Cache the components
     private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();

     public TemplateActivitySubItem():base(UIDefine.UI_DEPTH.TEMPLATE)
     {}

     /// <summary>
     /// searchComponent reads the cache through this virtual property, so an override changes where
     /// lookups are stored.
     /// </summary>
     public virtual Dictionary<string, WeakReference> componentCache
     {
          get
          {
               return _componentCache;
          }
     }

     /// <summary>
     /// Each widget property resolves through searchComponent. The first access pays for a
     /// FindChild call, and later accesses reuse the cached reference while its target is still
     /// alive.
     /// </summary>
     public virtual UISprite m_BGTexture
     {
          get
          {
               return searchComponent<UISprite>("m_BGTexture", m_BGTexture_PATH);
          }
     }
     public virtual UIGrid m_Rewards
     {
          get
          {
               return searchComponent<UIGrid>("m_Rewards", m_Rewards_PATH);
          }
     }
     public virtual UILabel m_ProgressLabel
     {
          get
          {
               return searchComponent<UILabel>("m_ProgressLabel", m_ProgressLabel_PATH);
          }
     }
     public virtual UIButton m_GetRewards
     {
          get
          {
               return searchComponent<UIButton>("m_GetRewards", m_GetRewards_PATH);
          }
     }
     public virtual UILabel m_GetRewardLab
     {
          get
          {
               return searchComponent<UILabel>("m_GetRewardLab", m_GetRewardLab_PATH);
          }
     }
     public virtual UILabel m_Description
     {
          get
          {
               return searchComponent<UILabel>("m_Description", m_Description_PATH);
          }
     }
     /// <summary>
     /// This property uses the non-generic overload because it needs the GameObject itself rather
     /// than a component.
     /// </summary>
     public virtual GameObject m_ExchangeTypeUI
     {
          get
          {
               return searchComponent("m_ExchangeTypeUI", m_ExchangeTypeUI_PATH);
          }
     }
     public virtual UILabel m_itemLeftNum
     {
          get
          {
               return searchComponent<UILabel>("m_itemLeftNum", m_itemLeftNum_PATH);
          }
     }
     public virtual UILabel m_needCoinNum
     {
          get
          {
               return searchComponent<UILabel>("m_needCoinNum", m_needCoinNum_PATH);
          }
     }
     public virtual UISprite m_currencyIcon
     {
          get
          {
               return searchComponent<UISprite>("m_currencyIcon", m_currencyIcon_PATH);
          }
     }


     //A unified method to search and cache object if needed.
     private T searchComponent< T >(string name, string path) where T : Component
     {
          // Looks the name up in the cache. On a miss it finds the child by path, takes its
          // component and stores a fresh weak reference under the same name.
          UnityEngine.Object t = null;
          WeakReference wr;
          componentCache.TryGetValue(name, out wr);
          // A missing entry or a target the garbage collector has reclaimed both count as a miss.
          // The WeakReference never keeps the component alive by itself.
          if (object.Equals(null, wr) || object.Equals(null, wr.Target))
          {
               t = transform.FindChild(path).GetComponent<T>();
               wr = new WeakReference(t);
               // Indexer assignment replaces any stale entry for this name instead of throwing on
               // a duplicate key.
               componentCache[name] = wr;
          }

          else
          {
               // On a hit, the stored target is returned without touching the hierarchy again.
               t = (T)wr.Target;
          }

          return (T)t;
     }


     //A unified method to search and cache object if needed.
     private GameObject searchComponent(string name, string path)
     {
          // Same caching scheme as the generic overload, but it stores the child's GameObject
          // instead of a component.
          UnityEngine.Object t = null;
          WeakReference wr;
          componentCache.TryGetValue(name, out wr);
          if (object.Equals(null, wr) || object.Equals(null, wr.Target))
          {
               t = transform.FindChild(path).gameObject;
               wr = new WeakReference(t);
               componentCache[name] = wr;
          }

          else
          {
               t = (GameObject)wr.Target;
          }

          return (GameObject)t;
     }

     /// <summary>
     /// Each RespondData wrapper forwards its fixed child path, together with the data module,
     /// field name and responder, to the base RespondData&lt;T&gt;. Callers therefore never repeat
     /// the path strings.
     /// </summary>
     private void RespondData_BGTexture(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
     {
          this.RespondData<UISprite>(m_BGTexture_PATH, interestDataMdl, interestDataField, responder);
     }

     private void RespondData_Rewards(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder)
     {
          this.RespondData<UIGrid>(m_Rewards_PATH, interestDataMdl, interestDataField, responder);
     }

     private void RespondData_ProgressLabel(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
     {
          this.RespondData<UILabel>(m_ProgressLabel_PATH, interestDataMdl, interestDataField, responder);
     }

     private void RespondData_GetRewards(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIButton> responder)
     {
          this.RespondData<UIButton>(m_GetRewards_PATH, interestDataMdl, interestDataField, responder);
     }

     private void RespondData_GetRewardLab(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
     {
          this.RespondData<UILabel>(m_GetRewardLab_PATH, interestDataMdl, interestDataField, responder);
     }

     private void RespondData_Description(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
     {
          this.RespondData<UILabel>(m_Description_PATH, interestDataMdl, interestDataField, responder);
     }

     private void RespondData_itemLeftNum(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
     {
          this.RespondData<UILabel>(m_itemLeftNum_PATH, interestDataMdl, interestDataField, responder);
     }

     private void RespondData_needCoinNum(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
     {
          this.RespondData<UILabel>(m_needCoinNum_PATH, interestDataMdl, interestDataField, responder);
     }

     private void RespondData_currencyIcon(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
     {
          this.RespondData<UISprite>(m_currencyIcon_PATH, interestDataMdl, interestDataField, responder);
     }

     /// <summary>
     /// Factory for a row: it loads and instantiates the prefab, then injects the activity and
     /// class type that OnSafeStart needs.
     /// </summary>
     public static TemplateActivitySubItem Create(ActivityMgr.ActivityData activity, ActivityClassInfo.ActivityClassType ClassType)
     {
          GameObject prefab = GameDataManager.Instance.LoadObject<GameObject>(PrefabPath);
          GameObject go = Instantiate(prefab) as GameObject;
          // The object name carries the activity ID, so activity ID 12 yields
          // "TemplateActivitySubItem12".
          go.name = "TemplateActivitySubItem" + activity.Activity.ID;
          TemplateActivitySubItem item = go.GetComponent<TemplateActivitySubItem>();
          // Adds the script when the prefab does not already carry it, so the returned item is
          // never null here.
          if (item == null) item = go.AddComponent<TemplateActivitySubItem>();
          // These assignments must happen before OnSafeStart, which reads both fields.
          item.activity= activity;
          item.UIType = ClassType;
          return item;
     }

     protected override void OnSafeStart()
     {
          // Registration here is paired with the unregister in OnSafeDestroy, so RefreshUI fires
          // only while the row exists.
          EventManager.RegisterEvent(GameEvent.EventType.UI_REFRESH_ITEM, RefreshUI);
          // Sets the default button text. Class types that the switch does not set, or only partly
          // set, keep this text.
          m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2103);
          m_Description.text = activity.Activity.Description;
          // Cached now because the click callbacks need the grid after this object has already
          // been destroyed.
          m_parentGrid = NGUITools.FindInParents<UIGrid>(this.gameObject);
          switch (UIType)
          {
               case ActivityClassInfo.ActivityClassType.Recharge:// 领取奖励
                    m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2103);

                    // Claimable once Num reaches MaxNum. For example, Num 3 and MaxNum 5 disable
                    // the button and show the remaining count 2, formatted into message 2105.
                    if (activity.Num >= activity.MaxNum)
                    {
                         m_GetRewards.isEnabled = true;
                         m_ProgressLabel.gameObject.SetActive(false);
                    }
                    else
                    {
                         m_GetRewards.isEnabled = false;
                         m_ProgressLabel.gameObject.SetActive(true);
                         m_ProgressLabel.text = string.Format(MessageManager.Instance.GetMessageInfo(2105), activity.MaxNum - activity.Num);
                    }
                    break;

               case ActivityClassInfo.ActivityClassType.Discount:// 前往充值
                    m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2102);
                    break;
               case ActivityClassInfo.ActivityClassType.Arena:// 前往竞技场
                    m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2102);
                    break;
               case ActivityClassInfo.ActivityClassType.Double:// 前往活动副本
                    m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2102);
                    break;
               case ActivityClassInfo.ActivityClassType.VsBattle:// 领取奖励
                    // VsBattle, DealDamage, SummonMinion and DrawCards all share this rule. The
                    // button is enabled at Num >= MaxNum, and the progress label shows
                    // "Num/MaxNum", for example "3/5".
                    m_GetRewards.isEnabled = activity.Num >= activity.MaxNum;
                    m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2103);
                    m_ProgressLabel.text = string.Format(MessageManager.Instance.GetMessageInfo(2108), activity.Num + "/" + activity.MaxNum);
                    break;

               case ActivityClassInfo.ActivityClassType.ItemExchange:// 前往神秘背包
                    // Find returns the first limit-shop config whose ActivityID matches this
                    // activity.
                    LimitShopItemInfo _itemInfo = StaticData.ms_limitShopItemConfig.Find((LimitShopItemInfo _item) =>
                    {
                         return _item.ActivityID == activity.Activity.ID;
                    });
                    // Enabled only when the held amount of the cost currency or item covers the
                    // price and at least one purchase is left. For example, holding 80 against a
                    // price of 100 disables the button.
                    m_GetRewards.isEnabled = getCurrency(_itemInfo.UseItemID) >= _itemInfo.UseItemNum && activity.LimitShopBuyCountLeft > 0;
                    m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2107);
                    break;

               case ActivityClassInfo.ActivityClassType.DealDamage:
                    m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2103);
                    m_GetRewards.isEnabled = activity.Num >= activity.MaxNum;
                    m_ProgressLabel.text = string.Format(MessageManager.Instance.GetMessageInfo(2109), activity.Num + "/" + activity.MaxNum);
                    break;

               case ActivityClassInfo.ActivityClassType.SummonMinion:
                    m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2103);
                    m_GetRewards.isEnabled = activity.Num >= activity.MaxNum;
                    m_ProgressLabel.text = string.Format(MessageManager.Instance.GetMessageInfo(2110), activity.Num + "/" + activity.MaxNum);
                    break;

               case ActivityClassInfo.ActivityClassType.StairReward://前往充值
                    m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2102);
                    break;
               case ActivityClassInfo.ActivityClassType.Login:// 领取奖励
                    m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2103);
                    break;
               case ActivityClassInfo.ActivityClassType.DrawCards:
                    m_GetRewards.isEnabled = activity.Num >= activity.MaxNum;
                    m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2103);
                    m_ProgressLabel.text = string.Format(MessageManager.Instance.GetMessageInfo(2112), activity.Num + "/" + activity.MaxNum);
                    break;
          }

          // Click handler. The first branch handles claimable rewards and returns; otherwise
          // control continues to the exchange, login or jump branches.
          RespondButtonClick(m_GetRewards.gameObject, (GameObject go) =>
         {
              // The && short-circuit means HasReward2Get.Value is read only when HasReward is
              // true.
              if (activity.HasReward && activity.HasReward2Get.Value)
              {
                   // Because && binds tighter than ||, this condition holds for Recharge,
                   // VsBattle, DealDamage, SummonMinion and DrawCards.
                   if (UIType != ActivityClassInfo.ActivityClassType.Login &&UIType == ActivityClassInfo.ActivityClassType.Recharge || UIType == ActivityClassInfo.ActivityClassType.VsBattle || UIType == ActivityClassInfo.ActivityClassType.DealDamage || UIType == ActivityClassInfo.ActivityClassType.SummonMinion || UIType == ActivityClassInfo.ActivityClassType.DrawCards)
                   {
                        Singleton<NetSender>.Instance.C2S_ACTIVITY_REWARD(activity.Activity.ID, (int err) =>
                        {
                             // On success, shows the reward popup under the UI root and removes
                             // this row. The refresh event below is sent whether or not err is
                             // zero.
                             if (err == 0)
                             {
                                  TemplateRewardUI temp = TemplateRewardUI.Create(MessageManager.Instance.GetMessageInfo(2101), true);
                                  temp.Init(activity.AllRewards);
                                  temp.transform.parent = Singleton<UIManager>.Instance.Root;
                                  temp.transform.localScale = Vector3.one;
                                  // The row is destroyed immediately, before Reposition, so the
                                  // grid lays out without it in the same frame.
                                  DestroyImmediate(gameObject);
                                  m_parentGrid.Reposition();
                             }
                             EventManager.SendEvent(GameEvent.EventType.UI_REFRESH_ITEM);
                        });
                        // Prevents a claim from also falling into the jump branch below. Claimable
                        // types without a pending reward continue on and jump to Jump2UI instead.
                        return;
                   }
              }
              if (UIType == ActivityClassInfo.ActivityClassType.ItemExchange)//前往神秘背包
              {
                   LimitShopItemInfo _itemInfo = StaticData.ms_limitShopItemConfig.Find((LimitShopItemInfo _item) =>
                   {
                        return _item.ActivityID == activity.Activity.ID;
                   });
                   // Without a matching shop entry, the click does nothing.
                   if (_itemInfo == null)
                   {
                        return;
                   }
                   Singleton<NetSender>.Instance.C2S_LIMIT_SHOP_BUY(_itemInfo.ID, (int err) =>
                   {
                        if (err == 0)
                        {
                             TemplateRewardUI temp = TemplateRewardUI.Create(MessageManager.Instance.GetMessageInfo(2101), true);
                             // The popup lists exactly one reward, mapping the configured item ID
                             // to the configured item count.
                             Dictionary<int, int> re = new Dictionary<int, int>();
                             re[_itemInfo.ItemID] = _itemInfo.ItemNum;
                             temp.Init(re);
                             temp.transform.parent = Singleton<UIManager>.Instance.Root;
                             temp.transform.localScale = Vector3.one;
                             // The row stays after a successful purchase while purchases remain.
                             // It is removed only when the remaining count is zero or less.
                             if (activity.LimitShopBuyCountLeft <= 0)
                             {
                                  DestroyImmediate(gameObject);
                                  // Unlike the claim branches, this only flags the grid, so layout
                                  // happens on the grid's next update rather than immediately.
                                  m_parentGrid.repositionNow = true;
                             }
                        }
                        EventManager.SendEvent(GameEvent.EventType.UI_REFRESH_ITEM);
                   });
              }
              else if (UIType == ActivityClassInfo.ActivityClassType.Login)//领取奖励
             {
                  // Login rows claim directly without the HasReward check. On success they follow
                  // the same popup, destroy and reposition sequence as the claim branch.
                  Singleton<NetSender>.Instance.C2S_ACTIVITY_REWARD(activity.Activity.ID, (int err) =>
                  {
                       if (err == 0)
                       {
                            TemplateRewardUI temp = TemplateRewardUI.Create(MessageManager.Instance.GetMessageInfo(2101), true);
                            temp.Init(activity.AllRewards);
                            temp.transform.parent = Singleton<UIManager>.Instance.Root;
                            temp.transform.localScale = Vector3.one;
                            DestroyImmediate(gameObject);
                            m_parentGrid.Reposition();
                       }
                       EventManager.SendEvent(GameEvent.EventType.UI_REFRESH_ITEM);
                  });
             }
             else
             {
                  // Jump2UI must exactly match a LAYOUT_TYPE name, or Enum.Parse throws
                  // ArgumentException. The activity layout is destroyed before the target is
                  // opened.
                  UIDefine.LAYOUT_TYPE type = (UIDefine.LAYOUT_TYPE)Enum.Parse(typeof(UIDefine.LAYOUT_TYPE), activity.Activity.Jump2UI);
                  Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutActivity);
                  Singleton<UIManager>.Instance.QuickEntrance(type);
             }
         });

          // Fills the reward grid according to the class type: hero, exchange item, system icon,
          // or the full reward list.
          if (UIType == ActivityClassInfo.ActivityClassType.VsBattle )
          {
               // A nonzero Var2 shows a single hero widget created from that value instead of the
               // reward items.
               if (activity.Activity.Var2 != 0)
               {
                    TemplateHeroUI temp = TemplateHeroUI.Create(activity.Activity.Var2);
                    temp.transform.parent = m_Rewards.gameObject.transform;
                    m_Rewards.Reposition();
               }
               else
               {

                    GameObject prefab = GameDataManager.Instance.LoadObject<GameObject>(TemplatePVEReward2);
                    List<ItemInfo> temItem = StaticData.GetDataList<ItemInfo>(StaticData.DataType.DT_Item_Config);
                    foreach (var reward in activity.AllRewards)
                    {
                         // Reward keys of zero or below are skipped.
                         if (reward.Key <= 0)
                         {
                              continue;
                         }
                         // Only IDs found in the item config get a widget here. Card IDs are not
                         // rendered in this branch.
                         if (!temItem.Exists((ItemInfo info) => { return info.nID == reward.Key; }))
                         {
                              continue;
                         }
                         GameObject go = Instantiate(prefab) as GameObject;
                         UIWidget wid = go.GetComponent<UIWidget>();
                         // Raises the widget depth to 6 so it draws at that layer within the row.
                         wid.depth = 6;
                         TemplateRewardItem item = go.GetComponent<TemplateRewardItem>();
                         // The second argument is true only for Recharge, so in this VsBattle
                         // branch it is always false.
                         item.SetRewardAtt(new RewardItemData(reward.Key), UIType == ActivityClassInfo.ActivityClassType.Recharge, reward.Value);
                         item.transform.parent = m_Rewards.gameObject.transform;
                         item.transform.localScale = Vector3.one;
                    }
                    m_Rewards.Reposition();
               }
          }
          else if (UIType == ActivityClassInfo.ActivityClassType.ItemExchange)
          {
               // An exchange row shows the single item it sells, taken from the limit-shop entry,
               // as either an item widget or a card widget.
               GameObject prefab = GameDataManager.Instance.LoadObject<GameObject>(TemplatePVEReward2);
               GameObject prefabCard = GameDataManager.Instance.LoadObject<GameObject>(TemplateBaseArrayCard);
               List<ItemInfo> temItem = StaticData.GetDataList<ItemInfo>(StaticData.DataType.DT_Item_Config);
               List<CardInfo> temCard = StaticData.GetDataList<CardInfo>(StaticData.DataType.DT_CardInfo);
               LimitShopItemInfo _itemInfo = StaticData.ms_limitShopItemConfig.Find((LimitShopItemInfo _item) =>
               {
                    return _item.ActivityID == activity.Activity.ID;
               });

               if (_itemInfo != null)
               {
                    // Item config is checked first. An ID that also appears in the card config is
                    // shown as an item.
                    if (temItem.Exists((ItemInfo info) => { return info.nID == _itemInfo.ItemID; }))
                    {
                         GameObject go = Instantiate(prefab) as GameObject;
                         UIWidget wid = go.GetComponent<UIWidget>();
                         wid.depth = 6;
                         TemplateRewardItem item = go.GetComponent<TemplateRewardItem>();
                         item.SetRewardAtt(new RewardItemData(_itemInfo.ItemID), true, _itemInfo.ItemNum);
                         m_Rewards.AddChild(item.transform);
                         item.transform.localScale = Vector3.one;
                    }else if (temCard.Exists((CardInfo info) => { return info.nID == _itemInfo.ItemID; }))
                    {
                         GameObject go = Instantiate(prefabCard) as GameObject;
                         BaseArrayCard card = go.GetComponent<BaseArrayCard>();
                          card.SetArrayCardData(_itemInfo.ItemID);
                         m_Rewards.AddChild(card.transform);
                         // Cards are scaled to 0.3 on x and y, with z set to 0.
                         card.transform.localScale = new Vector3(0.3f,0.3f,0);
                         // Pressing the card opens a preview and releasing it closes the preview,
                         // through ShowCardTip.
                         UIEventListener.Get(go).onPress = ShowCardTip;
                    }
               }

               // Shows the exchange panel with purchases left, held versus needed amounts, and the
               // currency icon.
               m_ExchangeTypeUI.SetActive(true);
               m_itemLeftNum.text = string.Format(MessageManager.Instance.GetMessageInfo(2106), activity.LimitShopBuyCountLeft);
               m_needCoinNum.text = getCurrency(_itemInfo.UseItemID) + "/" + _itemInfo.UseItemNum;
               GameDefine.SpecialIconData sid;
               // Only the icon data from the out parameter is used here; the affordability result
               // is discarded.
               CanDrawContinue(_itemInfo.UseItemID, _itemInfo.UseItemNum, out sid);
               MGUtility.ChangeAtlas(m_currencyIcon, sid.m_strAtlasName, sid.m_strIconName, false);
          }
          else if (!activity.HasReward || UIType == ActivityClassInfo.ActivityClassType.DealDamage || UIType == ActivityClassInfo.ActivityClassType.SummonMinion)
          {
               if (! string.IsNullOrEmpty(activity.Activity.SystemIcon))
               {
                    m_Rewards.gameObject.SetActive(true);
                    GameObject prefab = GameDataManager.Instance.LoadObject<GameObject>(ActivityUIIconPath);

                    GameObject go = Instantiate(prefab) as GameObject;
                    UISprite sp = go.GetComponent<UISprite>();
                    sp.spriteName = activity.Activity.SystemIcon;
                    go.transform.parent = m_Rewards.gameObject.transform;
                    // Resizes the sprite to its native pixel size before the grid lays it out.
                    sp.MakePixelPerfect();
                    m_Rewards.Reposition();
               }
               else
               {
                    m_Rewards.gameObject.SetActive(false);
               }
          }
          else
          {
               // Default case: one widget for each reward entry with a positive key. Item IDs
               // become reward items and card IDs become small pressable cards; IDs in neither
               // config are skipped.
               GameObject prefab = GameDataManager.Instance.LoadObject<GameObject>(TemplatePVEReward2);
               GameObject prefabCard = GameDataManager.Instance.LoadObject<GameObject>(TemplateBaseArrayCard);

               List<ItemInfo> temItem = StaticData.GetDataList<ItemInfo>(StaticData.DataType.DT_Item_Config);
               List<CardInfo> temCard = StaticData.GetDataList<CardInfo>(StaticData.DataType.DT_CardInfo);
               foreach (var reward in activity.AllRewards)
               {
                    if (reward.Key <= 0)
                    {
                         continue;
                    }
                    if (temItem.Exists((ItemInfo info) => { return info.nID == reward.Key; }))
                    {
                         GameObject go = Instantiate(prefab) as GameObject;
                         UIWidget wid = go.GetComponent<UIWidget>();
                         wid.depth = 6;
                         TemplateRewardItem item = go.GetComponent<TemplateRewardItem>();
                         // Passes true as the second argument only when the row is a Recharge
                         // activity.
                         item.SetRewardAtt(new RewardItemData(reward.Key), UIType == ActivityClassInfo.ActivityClassType.Recharge, reward.Value);
                         m_Rewards.AddChild(item.transform);
                         item.transform.localScale = Vector3.one;
                    }
                    else if (temCard.Exists((CardInfo info)=> { return info.nID == reward.Key; }))
                    {
                         GameObject go = Instantiate(prefabCard) as GameObject;
                         BaseArrayCard card = go.GetComponent<BaseArrayCard>();
                         card.SetArrayCardData(reward.Key);
                         m_Rewards.AddChild(card.transform);
                         card.transform.localScale = new Vector3(0.3f, 0.3f, 0);
                         UIEventListener.Get(go).onPress = ShowCardTip;
                    }
               }
          }
     }
     /// <summary>
     /// Press handler for reward cards. Press-down opens one shared card preview under the UI root,
     /// and release destroys it.
     /// </summary>
     private void ShowCardTip(GameObject go, bool state)
     {
         // Cards without card info ignore presses entirely, so no preview opens and nothing is
         // destroyed.
         if (go.GetComponent<BaseArrayCard>().m_cardInfo == null) return;
         if (state)
         {
             if (m_objCardView != null)
                 return;

             GameObject cardView = GameDataManager.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");

             // The preview is parented to the object named "UI Root" at scene root, found by name,
             // so it appears above the list.
             m_objCardView = NGUITools.AddChild(GameObject.Find("/UI Root"), cardView);

             TemplateCardView cardView_Comp = m_objCardView.GetComponent<TemplateCardView>();
             cardView_Comp.DisplayCard(go.GetComponent<BaseArrayCard>().m_cardInfo.nID);

         }
         else
         {
             // Release destroys the preview and clears the field, so the next press can open a new
             // one.
             GameDataManager.Instance.DestroyObject(m_objCardView);
             this.m_objCardView = null;
         }

     }
     /// <summary>
     /// IDs 1 and 2 read user balances from the array: 1 gives m_nRmb and 2 gives m_nGold. Any
     /// other ID, including 0 and negatives, is looked up as an item count.
     /// </summary>
     int getCurrency(int id)
     {
          if (id > 0 && id <= 2)
          {
               int[] curs =
               {
                    0,
                    Globals.Instance.m_userData.m_nRmb,
                    Globals.Instance.m_userData.m_nGold,
               };
               return curs[id];
          }
          return Globals.Instance.m_Items.getItemNum(id);
     }
     bool CanDrawContinue(int priceType, int price, out GameDefine.SpecialIconData iconData)
     {
          // Price types 1 and 2 map directly onto SpecialIconType values, and any other type uses
          // Other_Item. For example, 2 casts to value 2, while 501 becomes Other_Item with 501
          // passed as the ID.
          GameDefine.SpecialIconType sipType = priceType > 0 && priceType < 3 ? (GameDefine.SpecialIconType)priceType : GameDefine.SpecialIconType.Other_Item;
          iconData = GameDefine.GetSpecialIconData(sipType, priceType);
          // Returns whether the current holding of that currency or item covers the price.
          return getCurrency(priceType) >= price;
     }
     /// <summary>
     /// Handler for UI_REFRESH_ITEM, sent after every claim or purchase attempt. It recomputes the
     /// exchange labels and button state from current data.
     /// </summary>
     public void RefreshUI(object[] objs)
     {
          LimitShopItemInfo _itemInfo = StaticData.ms_limitShopItemConfig.Find((LimitShopItemInfo _item) =>
          {
               return _item.ActivityID == activity.Activity.ID;
          });
          // Rows whose activity has no limit-shop entry leave the event unhandled, so only
          // exchange rows change here.
          if (_itemInfo == null)
          {
               return;
          }
          m_itemLeftNum.text = string.Format(MessageManager.Instance.GetMessageInfo(2106), activity.LimitShopBuyCountLeft);
          m_needCoinNum.text = getCurrency(_itemInfo.UseItemID) + "/" + _itemInfo.UseItemNum;
          // Uses the same enable rule as OnSafeStart, so the button turns off once funds fall
          // short or the purchases run out.
          m_GetRewards.isEnabled = getCurrency(_itemInfo.UseItemID) >= _itemInfo.UseItemNum && activity.LimitShopBuyCountLeft > 0;
     }
     protected override void OnSafeDestroy()
     {
          // Unregisters the handler so the event system stops calling RefreshUI on a destroyed
          // row.
          EventManager.UnRegisterEvent(GameEvent.EventType.UI_REFRESH_ITEM, RefreshUI);
     }
}
