/*
 * Builds the shop's per-tab listings from static shop tables (StaticData), leaving out whatever
 * the player already owns according to Globals.Instance. Each data property rebuilds a filtered
 * list from those tables on every access, except the tab list, which is sorted once and cached.
 * GetTabIndex and the obsolete ShopTab2ItemsMap group those entries by each tab's Group and order
 * them: whole-line IUIStyle entries first, then other IUIStyle entries, then non-IUIStyle entries
 * in their collected order. RegistEvent and UnReigstEvent attach and detach OnResourceChanged,
 * which asks the UI to refresh the shop list when character info changes or a card bag is bought.
 */
using System.Collections.Generic;
using System;
using TCG;

public class ShopMgr
{
    public Dictionary<int, int> cardBagCurBuyCount = new Dictionary<int, int>();    //每次打开商城时候，已看到的卡包数量
    /// <summary>
    /// Maps each tab to a UniRx observable collection of its entries; nothing in this class reads
    /// or writes it after initialization.
    /// </summary>
    public Dictionary<ShopTabNameInfo, UniRx.ReactiveCollection<ITabIndex>> _reactShopTab2ItemsMapList = 
    new Dictionary<ShopTabNameInfo, UniRx.ReactiveCollection<ITabIndex>>();

    public ShopMgr()
    {
    }

    /// <summary>
    /// The three factories return new default instances behind the shop interfaces, so callers need
    /// not reference the concrete TCG types.
    /// </summary>
    public IShopHeroInfo CreateShopHero()
    {
        return new ShopHeroInfo();
    }

    public IShopItemInfo CreateShopItem()
    {
        return new ShopItemInfo();
    }

    public IShopCardInfo CreateShopCard()
    {
        return new ShopCardInfo();
    }

    public List<TCG.ShopHeroInfo> ShopHeroDatas
    {
        get
        {
            // 后台配置的英雄
            var heroInfoList = StaticData.GetDataList<HeroSkinInfo>(StaticData.DataType.DT_HeroInfo);

            // 服务器发过来的英雄
            var heroShopInfos = new List<TCG.ShopHeroInfo>(StaticData.ms_shopherolistDic.Values);
            // The result holds placeholder heroes built from configuration first, followed by the
            // server-sent heroes.
            var ShopHeros = new List<TCG.ShopHeroInfo>();

            // 英雄不在背包，且不在多人才配置表里，且没有服务器传过来的
            var heroInfos = heroInfoList.FindAll((HeroSkinInfo info) =>
            {
                // Hero id 100 is excluded in both passes. A configured hero gets a placeholder
                // only when the player does not own it and no server entry carries its id.
                return !Globals.Instance.m_favorInfo.AllHeroId.Contains(info.nID) && info.nID != 100 && !heroShopInfos.Exists((TCG.ShopHeroInfo heroInfo) => { return heroInfo.ID == info.nID; });
            });

            heroInfos.ForEach((HeroSkinInfo info) =>
            {
                // Placeholders are always put in Group 2 and marked not buyable, so they land in
                // whichever tab has Group 2.
                var hero = new TCG.ShopHeroInfo() { ID = info.nID, Group = 2, heroBuyable = false };
                ShopHeros.Add(hero);
            });

            // 过滤单机英雄
            var heroList = heroShopInfos.FindAll((TCG.ShopHeroInfo info) =>
            {
                return !Globals.Instance.m_favorInfo.AllHeroId.Contains(info.ID) && info.ID != 100;
            });

            ShopHeros.AddRange(heroList);

            return ShopHeros;
        }
    }

    public List<ShopCardInfo> ShopCardDatas
    {
        get
        {
            // Keeps only card bags whose ID is not in Globals.Instance.m_havecardbag.
            var ShopCards = new List<ShopCardInfo>(StaticData.ms_shopcardbagDic.Values);
            ShopCards = ShopCards.FindAll((ShopCardInfo info) =>
            {
                return !Globals.Instance.m_havecardbag.Contains(info.ID);
            });
            return ShopCards;
        }
    }

    public List<TCG.ShopItemInfo> ShopItemDatas
    {
        get
        {
            var ShopItems = new List<TCG.ShopItemInfo>(StaticData.ms_shopitemDic.Values);
            ShopItems = ShopItems.FindAll((TCG.ShopItemInfo info) =>
            {
                // An item is listed only while the player holds none of it and it is not flagged
                // hidden.
                return Globals.Instance.m_Items.getItemNum(info.ID) == 0 && !info.IsHide;
            });
            return ShopItems;
        }
    }

    public List<ShopStageUnlock> ShopStageUnlock
    {
        get
        {
            var stageUnlocks = StaticData.ms_shopStageUnlock.FindAll((ShopStageUnlock unlock) =>
             {
                 // Owned packages are read from the ShopMgr stored on Globals.Instance, not from
                 // this instance's field.
                 return !Globals.Instance.m_ShopMgr.OwnedStagePackage.Exists((int id) =>
                  {
                      return id == unlock.ID;
                  });
             });
            return stageUnlocks;
        }
    }

    /// <summary>
    /// Cache for ShopTabNameDatas, filled on first access. Later changes to
    /// StaticData.ms_shopTabName are not picked up.
    /// </summary>
    List<ShopTabNameInfo> sortedTabInfoList;
    public List<ShopTabNameInfo> ShopTabNameDatas
    {
        get
        {
            if (sortedTabInfoList == null)
            {
                sortedTabInfoList = new List<ShopTabNameInfo>(StaticData.ms_shopTabName);
                // Sorts ascending by Order. For example, tabs with Order 3, 1, 2 come out as 1, 2,
                // 3. Tabs with equal Order may end up in any relative order, because List.Sort is
                // not stable.
                sortedTabInfoList.Sort((ShopTabNameInfo info, ShopTabNameInfo nameInfo) =>
                    {
                        if (info.Order < nameInfo.Order)
                        {
                            return -1;
                        }
                        else if (info.Order > nameInfo.Order)
                        {
                            return 1;
                        }
                        return 0;
                    });
            }
            return sortedTabInfoList;
        }
    }

    [System.Obsolete]
    public Dictionary<ShopTabNameInfo, List<ITabIndex>> ShopTab2ItemsMap
    {
        get
        {
            // Every property used below rebuilds its list on each call, so here they run once per
            // tab.
            var map = new Dictionary<ShopTabNameInfo, List<ITabIndex>>();
            ShopTabNameDatas.ForEach(info =>
            {
                if (!map.ContainsKey(info))
                {
                    map[info] = new List<ITabIndex>();
                }

              var heroTab = ShopHeroDatas.FindAll(child => info.Group == child.Group);
              map[info].AddRange(heroTab.ToArray());

              var cardbagTab = ShopCardDatas.FindAll(child => info.Group == child.Group);
              map[info].AddRange(cardbagTab.ToArray());

              var itemTab = ShopItemDatas.FindAll(child => info.Group == child.Group);
              map[info].AddRange(itemTab.ToArray());

              var stageTab = ShopStageUnlock.FindAll(unlock => info.Group == unlock.Group);
              map[info].AddRange(stageTab.ToArray());

              // A snapshot of the collected order. The comparator uses it because List.Sort is
              // unstable and would otherwise be free to shuffle entries it reports as equal.
              var oldOrder = new List<ITabIndex>(map[info]);
              map[info].Sort((ITabIndex A, ITabIndex B) =>
                    {
                        // Ranking: whole-line IUIStyle first, then other IUIStyle, then
                        // non-IUIStyle. For example, [plain X, style S (not whole-line), style W
                        // (whole-line)] sorts to [W, S, X]. Entries inside the same IUIStyle group
                        // compare equal, so their relative order is not guaranteed.
                        if (A is IUIStyle && B is IUIStyle)
                        {
                            if (((A as IUIStyle).IsStandWholeLine && (B as IUIStyle).IsStandWholeLine) ||
                                (!(A as IUIStyle).IsStandWholeLine && !(B as IUIStyle).IsStandWholeLine))
                            {
                                return 0;
                            }

                            return (A as IUIStyle).IsStandWholeLine ? -1 : 1;
                        }
                        else if (!(A is IUIStyle) && !(B is IUIStyle))
                        {
                            // Non-IUIStyle entries keep their snapshot order by comparing their
                            // positions in oldOrder.
                            var indexA = oldOrder.IndexOf(A);
                            var indexB = oldOrder.IndexOf(B);
                            if (indexA == indexB)
                                return 0;
                            else
                                return indexA < indexB ? -1 : 1;
                        }
                        else if (A is IUIStyle && !(B is IUIStyle))
                        {
                            return -1;
                        }
                        else if (!(A is IUIStyle) && B is IUIStyle)
                        {
                            return 1;
                        }
                        return 0;
                    });

          });

            return map;
        }
    }

    /// <summary>
    /// Collects a tab's card bags, then items, then stage unlocks, all matching the tab's Group and
    /// applying the same ownership filters as the data properties. Heroes are not gathered here.
    /// </summary>
    public List<ITabIndex> GetTabIndex(ShopTabNameInfo info)
    {
      var tabIndexList = new List<ITabIndex>();

      foreach (var child in StaticData.ms_shopcardbagDic)
      {
          // Null dictionary values are skipped before Group is read.
          if (child.Value == null || child.Value.Group != info.Group) continue;
          if (Globals.Instance.m_havecardbag.Contains(child.Value.ID)) continue;
          tabIndexList.Add(child.Value);
      }

      foreach (var child in StaticData.ms_shopitemDic)
      {
          if (child.Value == null || child.Value.Group != info.Group)
              continue;
          if (child.Value.IsHide)
              continue;

          // Any nonzero count of the item, however small, removes it from the tab.
          if (Globals.Instance.m_Items.getItemNum(child.Value.ID) != 0)
          {
              continue;
          }

          tabIndexList.Add(child.Value);
      }

      var unlocks = ShopStageUnlock.FindAll((unlock) =>
      {
          return info.Group == unlock.Group;
      });
      tabIndexList.AddRange(unlocks.ToArray());

      // Same ordering as ShopTab2ItemsMap, plus an extra rule for pairs of card bags in the same
      // IUIStyle group.
      var oldOrder = new List<ITabIndex>(tabIndexList);
      tabIndexList.Sort((ITabIndex A, ITabIndex B) =>
                   {
                       if (A is IUIStyle && B is IUIStyle)
                       {
                           if (((A as IUIStyle).IsStandWholeLine && (B as IUIStyle).IsStandWholeLine) ||
                               (!(A as IUIStyle).IsStandWholeLine && !(B as IUIStyle).IsStandWholeLine))
                           {
                               if (A is ShopCardInfo && B is ShopCardInfo)
                               {
                                   // A PreferentialShort bag goes ahead of a bag whose BagType
                                   // compares lower as an enum value. For example,
                                   // PreferentialShort against a lower type returns -1. Against a
                                   // higher type, or another PreferentialShort, it returns 0.
                                   if ((A as ShopCardInfo).BagType == ItemBagType.PreferentialShort && (A as ShopCardInfo).BagType > (B as ShopCardInfo).BagType)
                                   {
                                       return -1;
                                   }

                                   if ((B as ShopCardInfo).BagType == ItemBagType.PreferentialShort && (B as ShopCardInfo).BagType > (A as ShopCardInfo).BagType)
                                   {
                                       return 1;
                                   }

                                   return 0;
                               }
                               return 0;
                           }

                           return (A as IUIStyle).IsStandWholeLine ? -1 : 1;
                       }
                       else if (!(A is IUIStyle) && !(B is IUIStyle))
                       {
                           var indexA = oldOrder.IndexOf(A);
                           var indexB = oldOrder.IndexOf(B);
                           if (indexA == indexB)
                               return 0;
                           else
                               return indexA < indexB ? -1 : 1;
                       }
                       else if (A is IUIStyle && !(B is IUIStyle))
                       {
                           return -1;
                       }
                       else if (!(A is IUIStyle) && B is IUIStyle)
                       {
                           return 1;
                       }
                       return 0;
                   });
        return tabIndexList;
    }

    /// <summary>
    /// Registered as the handler for both events. It always requests a shop-list UI update first,
    /// so the list refreshes even when args is null or empty.
    /// </summary>
    private void OnResourceChanged(object[] args)
    {
        EventManager.SendEvent(GameEvent.EventType.UI_UPDATE_SHOP_LIST);

        if (args != null && args.Length > 0)
        {
            // Only when the first argument's text is "BuyCardBag" does it queue the card-bag-open
            // popup, marked as coming from the shop.
            if (args[0].ToString() == "BuyCardBag")
            {
                Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.CARD_BAG_OPEN, new object[] { TemplateCardBagOpen.TYPE.FROM_SHOP });
            }
        }
    }

    /// <summary>
    /// Ids of stage packages the player owns. The list object is fixed, but its contents can
    /// change, and ShopStageUnlock reads them on each access.
    /// </summary>
    public readonly List<int> OwnedStagePackage = new List<int>();

    /// <summary>
    /// Pair each call with UnReigstEvent, which removes the same handler from the same two event
    /// types.
    /// </summary>
    public void RegistEvent()
    {
        EventManager.RegisterEvent(GameEvent.EventType.UI_CHAR_INFO_CHANGED, OnResourceChanged);
        EventManager.RegisterEvent(GameEvent.EventType.UI_Buy_Card_Bag, OnResourceChanged);
    }

    public void UnReigstEvent()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_CHAR_INFO_CHANGED, OnResourceChanged);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_Buy_Card_Bag, OnResourceChanged);
    }
}
