/*
 * Runs the guild screen, whose tabs for searching, creating, chatting in the player's guild and
 * the shop share one toggle group. OnSafeStart wires everything: button clicks and input submits
 * send requests through NetSender, and RespondData callbacks redraw widgets when a named field of
 * a module changes. playerGuild.guildName decides whether the chat tab or the create tab is shown.
 * selfTradeStartTime starts the UpdateTradeCD countdown coroutine, and guildBossInfoMdl.bossCount
 * drives ReflushBossData. When the screen is destroyed it cancels a challenge still pending,
 * unloads unused assets and drops its icon event subscription.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System.Text;

#region 脚本工具生成的代码
public class LayoutGuild : UIBase
{
    TCG.PlayerGuildModule playerGuild;
    TCG.GuildDetailModule guildDetailMdl;
    TCG.GuildSearchModule guildSearchMdl;
    /// <summary>
    /// Local form model for the create page. It holds the typed name and the creation price, and a
    /// change to its guildName field updates the initial-letter label through RespondData.
    /// </summary>
    GuildCreateModule guildCreateMdl = new GuildCreateModule();
    TCG.GuildBossInfoModule guildBossInfoMdl;

    /// <summary>
    /// Registers this screen with the base class under the LayoutGuild type at the LAYOUT depth.
    /// </summary>
    public LayoutGuild() : base(UIDefine.LAYOUT_TYPE.LayoutGuild, UIDefine.UI_DEPTH.LAYOUT)
    {
    }
    protected override void OnSafeAwake()
    {
        // RefreshGuildIcon reads an int icon id from args[0]. The matching UnRegisterEvent in
        // OnSafeDestroy keeps the handler from running after this screen is gone.
        EventManager.RegisterEvent(GameEvent.EventType.SELECTED_ICON_VALUE, this.RefreshGuildIcon);
    }

    protected override void OnSafeDestroy()
    {
        // A status of 1 is the state in which the battle button is grayed out, so leaving the
        // screen in that state asks the server to cancel the challenge.
        if (playerGuild.selfChallengeStatus.Value == 1)
        {
            Singleton<NetSender>.Instance.C2S_GUILD_CANCEL_CHALLENGE(null);
        }
        StopCoroutine(UpdateTradeCD());

        // Frees assets no longer referenced, such as boss textures that ReflushBossData loaded.
        UnityEngine.Resources.UnloadUnusedAssets();
        EventManager.UnRegisterEvent(GameEvent.EventType.SELECTED_ICON_VALUE, this.RefreshGuildIcon);
    }
    protected override void OnSafeStart()
    {
        // Static texts are filled before any bindings are set up.
        InitLab();
        RespondButtonClick("Container/QueryGuildPage/TopBar/QueryButton", (go) =>
        {
            // searchContent is trimmed, so input made only of spaces sends no search request.
            var searchC = searchContent;
            if (!string.IsNullOrEmpty(searchC))
            {
                Singleton<NetSender>.Instance.C2S_GUILD_SEARCH(searchC, null);
            }
        });

        RespondButtonClick("Container/QueryGuildTab", (go) =>
        {
            // Only a player without a guild (guildId 0) gets the search field cleared and a fresh
            // recommendation request when opening this tab.
            if (playerGuild.guildId.Value == 0)
            {
                MGUtility.GetCompt<UILabel>(gameObject, "Container/QueryGuildPage/TopBar/GuildName/InputField/Label").text = string.Empty;
                Singleton<NetSender>.Instance.C2S_GUILD_RECOMMEND(null);
            }
        });

        // Each entry in guildSearchMdl.guilds becomes a row built from the detail-item prefab.
        RespondData<UIGrid>("Container/QueryGuildPage/ContentList", guildSearchMdl, guildSearchMdl.guilds.Name, HelpToCreateScrollList("Prefab/UI/TemplateUI/GuildUI/TemplateGuildDetailInfoItem"));

        // The form is reset each time the screen starts, and the price comes from the global
        // GUILD_CREATE_CONSUME value.
        guildCreateMdl.guildName.Value = string.Empty;
        guildCreateMdl.guildConsume.Value = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GUILD_CREATE_CONSUME);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/CreateGuildPage/CreateWidget/NameInput/Label").text = guildCreateMdl.guildName.Value;
        // Both the name and QQ labels start empty, because guildName was just cleared.
        MGUtility.GetCompt<UILabel>(gameObject, "Container/CreateGuildPage/CreateWidget/QQInput/Label").text = guildCreateMdl.guildName.Value;
        var priceL = MGUtility.GetCompt<UILabel>(gameObject, "Container/CreateGuildPage/CreateButton/PriceWidget/PriceLabel");
        priceL.text = guildCreateMdl.guildConsume.Value.ToString();
        // Copies the trimmed input into the model on every change, which fires the initial-letter
        // binding below.
        RespondInputChange("Container/CreateGuildPage/CreateWidget/NameInput", () =>
        {
            guildCreateMdl.guildName.Value = guildNameContent;
        });

        RespondData<UILabel>("Container/CreateGuildPage/CreateWidget/IconWidget/Label", guildCreateMdl, guildCreateMdl.guildName.Name, (args) =>
        {
            var name = args.updateData.Value as string;
            // Only the first character is shown, for example "Dragon" gives "D". An empty or null
            // name gives an empty label.
            args.target.text = string.IsNullOrEmpty(name) ? string.Empty : name.Substring(0, 1);
        });

        var guildIconData = StaticData.ms_dicGuildIconConfig.Values.ElementAt(0);

        RespondButtonClick("Container/CreateGuildPage/CreateButton", (go) =>
        {
            // The checks run in order: empty name (message 805), balance below the price (message
            // 806), then the word filter. The first failure stops the request.
            var guildName = guildCreateMdl.guildName.Value; // 公会名
            if (string.IsNullOrEmpty(guildName))
            {
                LogMgr.Log("Fail to create guild. No name!", LogType.Log);
                Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ONLYOK, 805);
                return;
            }                           
            if (Globals.Instance.m_userData.m_nRmb < guildCreateMdl.guildConsume.Value)
            {
                LogMgr.Log("Fail to create guild. No money!");
                Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, 806, () =>
                {
                    LogMgr.Log("TODO go to charge", LogType.Warning);
                });

                return;
            }
            if (!Singleton<UIToolsClass>.Instance.CheckWord(guildName, UIToolsClass.ShieldType.NAME))
            {
                return;
            }

            // guildQQContent is 0 when the QQ field is empty or not numeric. Any non-zero error
            // code from the server shows message 807.
            Singleton<NetSender>.Instance.C2S_GUILD_CREATE(guildName, guildQQContent, null, (int err) =>
            {
                if (err != 0)
                {
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ONLYOK, 807);
                }
            });
        });

        // Status 1 grays the button and status 0 enables it. Any other value, for example 2,
        // leaves it not gray but disabled.
        RespondData(playerGuild, playerGuild.selfChallengeStatus.Name, (go) =>
        {
            MGUtility.GetCompt<UISprite>(gameObject, "Container/ChatGuildPage/TopBar/BattleButton").Gray = playerGuild.selfChallengeStatus.Value == 1;
            MGUtility.GetCompt<UIButton>(gameObject, "Container/ChatGuildPage/TopBar/BattleButton").enabled = playerGuild.selfChallengeStatus.Value == 0;
        });

        RespondButtonClick("Container/ChatGuildPage/TopBar/BattleButton", (go) =>
        {
            // Opens the deck chooser in GUILD_PVP mode and sends the chosen group id to start the
            // challenge.
            TemplateGroupChooseWindow.Create(TemplateGroupChooseWindow.SHOW_TYPE.GUILD_PVP, groupCardId =>
            {
                Singleton<NetSender>.Instance.C2S_GUILD_START_CHALLENGE(groupCardId, null);
            });
        });

        // Shared by the detail button and the guild icon. It copies playerGuild into
        // guildDetailMdl before the popup opens, so the popup shows current data.
        System.Action onGuildDetailClick = () =>
        {
            guildDetailMdl.CopyFrom(playerGuild);
            Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildDetail", gameObject);
        };
        RespondButtonClick("Container/ChatGuildPage/TopBar/DetailButton", (btn) =>
        {
            onGuildDetailClick();
        });
        RespondButtonClick("Container/ChatGuildPage/TopBar/GuildIcon", (btn) =>
        {
            onGuildDetailClick();
        });

        RespondButtonClick("Container/ChatGuildPage/ShareButton", (go) =>
        {
            TemplateGroupChooseWindow.Create(TemplateGroupChooseWindow.SHOW_TYPE.GUILD_DISPLAY, groupCardId =>
            {
                Singleton<NetSender>.Instance.C2S_GUILD_SHOW_GROUP_CARD(groupCardId, null);
            });
        });

        RespondButtonClick("Container/ChatGuildPage/ChatButton", (go) =>
        {
            // The chat input is hidden. Clearing and selecting it opens text entry, and the text
            // is sent later by the submit handler.
            var chatIpt = MGUtility.GetCompt<UIInput>(gameObject, "Container/ChatGuildPage/HiddenInput");
            chatIpt.value = string.Empty;
            chatIpt.isSelected = true;
        });

        //cd时间
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/TradeButton/Label").text = MessageManager.Instance.GetMessageInfo(803);
       //生灵交易
        RespondButtonClick("Container/ChatGuildPage/TradeButton", (go) =>
        {
            // Opens the trade popup as a child of this screen.
            Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildTrade", gameObject);
        });
        RespondData(playerGuild, playerGuild.selfTradeStartTime.Name, (go) =>
        {
            MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/TradeCDLabel").text = string.Empty;
            var isCD = false;
            // Remaining cooldown is start + tradeCD - now. For example, start 1000, cooldown 3600
            // and now 2000 leave 2600, so the button is locked and the countdown coroutine starts.
            // If the cooldown has run out while trades remain, the cancel request is sent.
            if (playerGuild.selfTradeStartTime.Value + tradeCD - TimeMgr.CurrentTime > 0)
            {
                isCD = true;
                StartCoroutine(UpdateTradeCD());
            }
            else if (playerGuild.selfTradeRemainCout.Value > 0)
            {
                Singleton<NetSender>.Instance.C2S_GUILD_CANCEL_CHANGE_SOUL();//生灵冷却
            }
            MGUtility.GetCompt<UISprite>(gameObject, "Container/ChatGuildPage/TradeButton").Gray = isCD;
            MGUtility.GetCompt<UIButton>(gameObject, "Container/ChatGuildPage/TradeButton").enabled = !isCD;
        });

        // NGUI calls this for each typed character. Returning the character keeps it.
        MGUtility.GetCompt<UIInput>(gameObject, "Container/ChatGuildPage/HiddenInput").onValidate = delegate(string text, int charIndex, char addedChar)
        {
            // Inserting the character at the caret checks the text as it would read after the
            // keystroke, not the text before it.
            bool checkBool = !Singleton<UIToolsClass>.Instance.CheckWord(text.Insert(charIndex, addedChar.ToString()), UIToolsClass.ShieldType.CONTENT);
            if (checkBool)
            {
                return char.Parse("\0");
            }
            // Length is measured in bytes of the platform default encoding on the text before the
            // new character is added, and 80 or more rejects it; returning '\0' tells NGUI
            // to drop the typed character.
            if (System.Text.Encoding.Default.GetBytes(text).Length >= 80)
            {
                return char.Parse("\0");
            }
            return addedChar;
        };

        RespondInputSubmit("Container/ChatGuildPage/HiddenInput", () =>
        {
            // Submitting is ignored when the trimmed text is empty or fails the content word
            // filter.
            if (!string.IsNullOrEmpty(chatContent))
            {
                if (!Singleton<UIToolsClass>.Instance.CheckWord(chatContent, UIToolsClass.ShieldType.CONTENT))
                {
                    return;
                }
                // Random tag from 0 to 9998, so the send log and the reply log of one message can
                // be matched.
                var session = UnityEngine.Random.Range(0, 9999);
                LogMgr.Log(string.Format("[CHAT] session={0}, chatContent={1}", session, chatContent));

                Singleton<NetSender>.Instance.C2S_GUILD_CHAT(chatContent, (int err) =>
                {
                    // Placeholders are out of order on purpose: {2} is the error code and {1} is
                    // the content.
                    LogMgr.Log(string.Format("[CHAT] session={0}, errCode={2}, chatContent={1}", session, chatContent, err));
                });
            }
        });

        RespondData<UILabel>("Container/ChatGuildPage/TopBar/GuildIcon/ShortNameText", playerGuild, playerGuild.guildName.Name, (args) =>
        {
            var name = args.updateData.Value as string;
            // Same first-letter rule as the create page, applied to the current guild's name.
            args.target.text = string.IsNullOrEmpty(name) ? string.Empty : name.Substring(0, 1);
        });

        RespondData<UILabel>("Container/ChatGuildPage/TopBar/GuildIcon/NameText", playerGuild, playerGuild.guildName.Name, (args) =>
        {
            args.target.text = args.updateData.Value as string;
        });

        // The label text is built in UpdateMemberCount, because the maximum depends on the guild
        // level too. That is why the level binding below also calls it.
        RespondData<UILabel>("Container/ChatGuildPage/TopBar/TotalText", playerGuild, playerGuild.members.Name, (args) =>
        {
            UpdateMemberCount();
        });

        RespondData<UILabel>("Container/ChatGuildPage/TopBar/LevelText", playerGuild, playerGuild.lv.Name, (args) =>
        {
            args.target.text = playerGuild.lv.Value.ToString();
            UpdateMemberCount();
        });

        RespondData<TCG.GuildChatListControl>("Container/ChatGuildPage/ContentList", playerGuild, playerGuild.chatList.Name, (args) =>
        {
            // The chat list is handed to the list control, and then the table is repositioned so
            // the new rows are laid out.
            var list = args.updateData.Value as List<TCG.IDataModule>;
            args.target.UpdateList(list);
            MGUtility.GetCompt<UITable>(gameObject, "Container/ChatGuildPage/ContentList").Reposition();
        });

        RespondData<UISprite>("Container/ChatGuildPage/TopBar/GuildIcon/Icon", playerGuild, playerGuild.guildIconId.Name, (args) =>
        {
            // Icon id 0 hides the sprite. A known id loads the atlas at "Atlas/<atlas name>" and
            // sets the sprite from the icon config.
            args.target.gameObject.SetActive(playerGuild.guildIconId.Value != 0);
            TCG.GuildIconData data;
            if (StaticData.ms_dicGuildIconConfig.TryGetValue(playerGuild.guildIconId.Value, out data))
            {
                args.target.atlas = Singleton<GameDataManager>.Instance.LoadObject<UIAtlas>(string.Format("Atlas/{0}", data.Atlas.Value));
                args.target.spriteName = data.Icon.Value;
            }
        });

        // NGUI toggles with the same group number act as radio buttons, so only one of the four
        // tabs can be on at a time.
        MGUtility.GetCompt<UIToggle>(gameObject, "Container/ChatGuildTab").group
            = MGUtility.GetCompt<UIToggle>(gameObject, "Container/CreateGuildTab").group
            = MGUtility.GetCompt<UIToggle>(gameObject, "Container/ShopGuildTab").group //商店Toggle
            = MGUtility.GetCompt<UIToggle>(gameObject, "Container/QueryGuildTab").group
            = 50;

        RespondData(playerGuild, playerGuild.guildName.Name, (args) =>
        {
            // An empty guild name means no guild. The create tab is shown and selected and the
            // chat tab hidden, or the reverse when a name exists. The query and shop tabs are not
            // touched here.
            var isNoGuild = string.IsNullOrEmpty(args.updateData.Value as string);
            var guildPage = MGUtility.GetObj(gameObject, "Container/ChatGuildTab");
            guildPage.SetActive(!isNoGuild);
            guildPage.GetComponent<UIToggle>().Set(!isNoGuild);
            var crtGuildPage = MGUtility.GetObj(gameObject, "Container/CreateGuildTab");
            crtGuildPage.SetActive(isNoGuild);
            crtGuildPage.GetComponent<UIToggle>().Set(isNoGuild);
            
            if (!isNoGuild)
            {
                // Only a player with a guild requests the guild view and the boss info.
                Singleton<NetSender>.Instance.C2S_GUILD_WATCH(playerGuild.guildId.Value); //公会视察
                Singleton<NetSender>.Instance.C2S_GUILD_BOSS_INFO();  //公会Boss
            }
        });

        var backBtn = MGUtility.GetCompt<UISprite>(gameObject, "BackBtnPanel/BackBtn");
        // The back button hands control to the base class through OnUIBack.
        RespondButtonClick(backBtn.gameObject, (btn) =>
        {
            OnUIBack();
        });

        // The boss panel starts hidden with the chat list anchored at -102 from the top.
        // ReflushBossData shows the panel and moves the anchor to -400.
        var bossFight = MGUtility.GetCompt<UIWidget>(gameObject, "Container/ChatGuildPage/BossFight");
        bossFight.gameObject.SetActive(false);

        //上面的聊天框             
        var chatGuildContentList = MGUtility.GetCompt<UIPanel>(gameObject, "Container/ChatGuildPage/ContentList");
        chatGuildContentList.topAnchor.Set(chatGuildContentList.topAnchor.relative, -102);  
        // The boss info (S2C_GUILD_PVE_INFO) fills its count last: the panel follows it.
        RespondData(guildBossInfoMdl, guildBossInfoMdl.bossCount.Name, (go) => ReflushBossData());

        //公会Boss PVP
        {
            //答题信息
            RespondButtonClick("Container/ChatGuildPage/BossFight/Button_Info", (go) =>
            {
                // Opens the boss info popup as a child of this screen.
                Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildBossInfo", gameObject);
            });
            //打怪
            RespondButtonClick("Container/ChatGuildPage/BossFight/Button_Fight", (go) =>
            {
                //血量为0不能打
                if (guildBossInfoMdl.bossHp.Value == 0)
                {
                    // A dead boss (HP 0) cannot be fought, so the click does nothing.
                    return;
                }
                //次数用完不能打
                int maxCount = StaticData.ms_dicGuildPveConfig.Count;
                // bossCount is compared against the number of PVE config entries, so fighting
                // stops once the count reaches that number.
                if (guildBossInfoMdl.bossCount.Value >= maxCount)
                {
                    return;
                }
                TemplateGroupChooseWindow.Create(TemplateGroupChooseWindow.SHOW_TYPE.PVE_READY, groupCardId =>
                {
                    // The battle type is set before the request is sent.
                    BattleData.Instance.m_battleType = BATTLE_TYPE.BATTLE_PVP;
                    Singleton<NetSender>.Instance.C2S_GUILD_START_PVE(groupCardId, (int err) =>
                    {
                        if (err == 0)
                        {
                            // After a successful start, boss info is requested again so the panel
                            // shows the new count and HP.
                            Singleton<NetSender>.Instance.C2S_GUILD_BOSS_INFO(); //pvp战斗结束获取Boss信息0缩短信息交互
                        }
                    });
                });
            });
        }
        
        //商店列表
        {
            var shopToggle = MGUtility.GetCompt<UIToggle>(gameObject, "Container/ShopGuildTab");
            RespondButtonClick("Container/ShopGuildTab", (go) =>
            {
                // Each click on the shop tab rebuilds the shop list from scratch.
                ShowShopData();
            });
        }
    }

    /// <summary>
    /// Clears the shop grid, refills it with purchasable entries from the guild shop config, and
    /// updates the coin icon and count. A successful purchase calls it again, so items that reached
    /// their limit drop out.
    /// </summary>
    public void ShowShopData()
    {
        TCG.GuildShopItemData itemData = null;
        var shopBtnPrefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateHeroBuyUI");
        var grid = MGUtility.GetCompt<UIGrid>(gameObject, "Container/ShopGuildPage/list/ItemGrid");
        for (int i = 0; i < grid.transform.childCount; i++)
        {
            GameObject child = grid.transform.GetChild(i).gameObject;
            grid.RemoveChild(child.transform);
            GameObject.Destroy(child);
        }
        grid.repositionNow = true;
        //刷新活动
        for (var i = 1; i <= StaticData.ms_dicGuildShopConfig.Count; ++i)
        {
            StaticData.ms_dicGuildShopConfig.TryGetValue(i, out itemData);
            // Entries that IsShow rejects are skipped, and so are entries whose item has no
            // ItemInfo.
            if (itemData.IsShow())
            {
                ItemInfo itemInfo;
                StaticData.ms_itemInfoDic.TryGetValue(itemData.ItemID.Value, out itemInfo);
                if (itemInfo == null)
                {
                    continue;
                }
                


                // Equipment the player already holds is not offered again.
                if (itemInfo.itemType == ItemInfo.ITEM_TYPE.EQUIP && Globals.Instance.m_Items.getItemNum(itemInfo.nID) > 0)//装备是不可持有的，可以买的就是没拥有过的
                {
                    continue;
                }
                else if (itemInfo.contactitem < 100000 && itemInfo.contactitem > 10000)
                {
                    CardInfo cardInfo;
                    StaticData.ms_cardConfigDic.TryGetValue(itemInfo.contactitem, out cardInfo);
                    if (Globals.Instance.m_userCardGroupData.GetCardNum(cardInfo.nID) == (cardInfo.nRare > 3 ? 1 : 3))//神将是上限1个，其他卡牌上限3个
                    {
                        continue;
                    }
                }
                var item = (Instantiate(shopBtnPrefab) as GameObject).GetComponent<TemplateHeroBuyUI>();
                // The GameObject is named after the config key.
                item.name = i.ToString();
                item.SetParentDepth(m_nDepth);
                item.SetGuildBuyInfo(itemData, itemInfo, gameObject, (errCode) =>
                {
                    if (errCode == 0)
                    {
                        // Only a successful purchase (errCode 0) rebuilds the list.
                        ShowShopData();
                    }
                    else
                    {

                    }
                });
                item.transform.parent = grid.transform;
                // Scale is reset after reparenting so the item keeps its prefab size under the
                // grid.
                item.transform.localScale = new Vector3(1, 1, 1);
            }
        }
        grid.Reposition();
        // Item 711003 supplies the sprite shown at CoinIcon, and the player's held count of that
        // item is shown beside it.
        string num = StaticData.ms_itemInfoDic[711003].strIcon;
        MGUtility.ChangeAtlas(MGUtility.GetCompt<UISprite>(gameObject, "Container/ShopGuildPage/CoinIcon"), "CardBuild", num, false);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ShopGuildPage/CoinIcon/Num").text = Globals.Instance.m_Items.getItemNum(711003).ToString();
    }
  
    /// <summary>
    /// Event handler for SELECTED_ICON_VALUE. An id found in the icon config shows that sprite, and
    /// any other id hides the icon. Only spriteName is changed, while the guildIconId binding also
    /// swaps the atlas.
    /// </summary>
    private void RefreshGuildIcon(object[] args)
    {
        var iconId = (int)args[0];
        var icon = MGUtility.GetCompt<UISprite>(gameObject, "Container/ChatGuildPage/TopBar/GuildIcon/Icon");
        TCG.GuildIconData data;
        if (StaticData.ms_dicGuildIconConfig.TryGetValue(iconId, out data))
        {
            icon.gameObject.SetActive(true);
            icon.spriteName = data.Icon.Value;
        }
        else
        {
            icon.gameObject.SetActive(false);
        }
    }

    private void ReflushBossData()
    {
        // A bossId of 0 or -1 means no boss is active, so the panel is left as it is.
        if (guildBossInfoMdl.bossId.Value == 0 || guildBossInfoMdl.bossId.Value == -1)
        {
            return;
        }
        LogMgr.Log("公会Boss 开启");
        LogMgr.Log("bossId " + guildBossInfoMdl.bossId.Value);
        LogMgr.Log("bossHp " + guildBossInfoMdl.bossHp.Value);
        LogMgr.Log("bossCount " + guildBossInfoMdl.bossCount.Value);
        var chatGuildContentList = MGUtility.GetCompt<UIPanel>(gameObject, "Container/ChatGuildPage/ContentList");

        var bossFight = MGUtility.GetCompt<UIWidget>(gameObject, "Container/ChatGuildPage/BossFight");
        bossFight.gameObject.SetActive(true);
        // Showing the panel takes space at the top, so the chat list is pushed down to -400.
        chatGuildContentList.topAnchor.Set(chatGuildContentList.topAnchor.relative, -400f);
        
        TCG.GuildBossInfoData guildBossIdConfig = null;
        StaticData.ms_dicGuildBossIdConfig.TryGetValue(guildBossInfoMdl.bossId.Value, out guildBossIdConfig);
        UITexture bossIcon = MGUtility.GetCompt<UITexture>(gameObject, "Container/ChatGuildPage/BossFight/BossIcon");
        // The boss texture is reloaded only when none is set or the current one has a different
        // name.
        if (bossIcon.mainTexture != null)
        {
            if (bossIcon.mainTexture.name != guildBossIdConfig.BossIdPIC.Value)
            {
                bossIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Opening/PVE/" + guildBossIdConfig.BossIdPIC.Value);
            }
        }
        else
        {
            bossIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Opening/PVE/" + guildBossIdConfig.BossIdPIC.Value);
        }
        //我的贡献                       
        TCG.GuildBossPVEData curPveInfo = null;
        TCG.GuildBossPVEData nextPveInfo = null;
        // Entries are looked up by bossCount and bossCount + 1. With bossCount 2, the contribution
        // comes from entry 2 and the next fight's cost from entry 3.
        StaticData.ms_dicGuildPveConfig.TryGetValue(guildBossInfoMdl.bossCount.Value, out curPveInfo);
        StaticData.ms_dicGuildPveConfig.TryGetValue(guildBossInfoMdl.bossCount.Value + 1, out nextPveInfo);
        // With bossCount 0, both the contribution and the cost labels show 0 without reading
        // config.
        if(guildBossInfoMdl.bossCount.Value == 0)
        {
            MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/BossFight/Chrome/MyContribute/Label_MyContrbute").text = 0+"";
        }
        else
        {
            MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/BossFight/Chrome/MyContribute/Label_MyContrbute").text = curPveInfo.RewardNum1.Value + "";
        }      
        //打怪的价格
        if (guildBossInfoMdl.bossCount.Value == 0)
        {
            MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/BossFight/Button_Fight/Label_Cost").text = "0";
        }        
        else
        {
            // A missing next entry or a Need1 of 0 also shows a cost of 0.
            if(nextPveInfo == null || nextPveInfo.Need1.Value == 0)
            {
                MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/BossFight/Button_Fight/Label_Cost").text = "0";
            }
            else
            {
                // Need1 is cast to a SpecialIconType to choose the cost icon, and NeedNum1 is the
                // amount shown.
                GameDefine.SpecialIconData iconData = GameDefine.GetSpecialIconData((GameDefine.SpecialIconType)nextPveInfo.Need1.Value, 0);
                GameObject flowersOb = MGUtility.GetObj(gameObject, "Container/ChatGuildPage/BossFight/Button_Fight/flowers");
                MGUtility.ChangeAtlas(flowersOb, iconData.m_strAtlasName, iconData.m_strIconName);
                MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/BossFight/Button_Fight/Label_Cost").text = nextPveInfo.NeedNum1.Value + "";
            }         
        }

        //Boss血条                
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/BossFight/Chrome/Label_HP").text = guildBossInfoMdl.bossHp.Value + "/" + guildBossIdConfig.BossHp.Value;
        LogMgr.Log("guildBossIdConfig.BossHp.Value " + guildBossIdConfig.BossHp.Value);
        // Float division sets the bar, for example 250 out of 1000 gives 0.25.
        MGUtility.GetCompt<UISlider>(gameObject, "Container/ChatGuildPage/BossFight/Chrome/HP").value = guildBossInfoMdl.bossHp.Value / System.Convert.ToSingle(guildBossIdConfig.BossHp.Value);       
        // HP 0 swaps the status sprite to "bossjieshu", and any other HP shows "taofakaishi".
        if(guildBossInfoMdl.bossHp.Value == 0)
        {
            MGUtility.GetCompt<UISprite>(gameObject, "Container/ChatGuildPage/BossFight/Chrome/FightStatus/Sprite_FightIsOpen/").spriteName = "bossjieshu";
        }
        else
        {
            MGUtility.GetCompt<UISprite>(gameObject, "Container/ChatGuildPage/BossFight/Chrome/FightStatus/Sprite_FightIsOpen/").spriteName = "taofakaishi";
        }        
    }
    /// <summary>
    /// Counts down the trade cooldown once per frame. When it ends, it unlocks the trade button and
    /// stops.
    /// </summary>
    IEnumerator UpdateTradeCD()
    {
        int nRemainTime = 0;
        // Absolute end time of the cooldown, in the same units as TimeMgr.CurrentTime.
        int _cd = playerGuild.selfTradeStartTime.Value + tradeCD;
        while (true)
        {
            // Remaining time is end - now, capped at the end value itself, which only happens when
            // now is negative.
            nRemainTime = (_cd - TimeMgr.CurrentTime) > _cd ? _cd : (_cd - TimeMgr.CurrentTime);
            if (nRemainTime > 0)
            {
                TimeSpan cd = new TimeSpan(0, 0, nRemainTime);
                // Hours come from TotalHours, so they are not capped at 24. For example, 93784
                // seconds shows 26 hours, 3 minutes and 4 seconds.
                var hours = Mathf.FloorToInt(Convert.ToSingle(cd.TotalHours));
                MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/TradeCDLabel").text = string.Format(MessageManager.Instance.GetMessageInfo(815), hours, cd.Minutes, cd.Seconds);
            }
            else
            {
                MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/TradeCDLabel").text = string.Empty;
                MGUtility.GetCompt<UISprite>(gameObject, "Container/ChatGuildPage/TradeButton").Gray = false;
                MGUtility.GetCompt<UIButton>(gameObject, "Container/ChatGuildPage/TradeButton").enabled = true;
                // When the cooldown is over and trades remain, the cancel request is sent, as in
                // the selfTradeStartTime binding.
                if (playerGuild.selfTradeRemainCout.Value > 0)
                {
                    Singleton<NetSender>.Instance.C2S_GUILD_CANCEL_CHANGE_SOUL();//到时间了 取消生冷冻时间
                }
                yield break;
            }
            yield return null;
        }
    }
    /// <summary>
    /// Fills fixed texts from message ids. Both the highlighted and the plain label of each tab get
    /// the same text.
    /// </summary>
    private void InitLab()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "Container/CreateGuildTab/Highlight/Label").text = MessageManager.Instance.GetMessageInfo(830);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/CreateGuildTab/Label").text = MessageManager.Instance.GetMessageInfo(830);

        MGUtility.GetCompt<UILabel>(gameObject, "Container/CreateGuildPage/CreateWidget/Label").text = MessageManager.Instance.GetMessageInfo(830);

        MGUtility.GetCompt<UILabel>(gameObject, "Container/QueryGuildTab/Highlight/Label").text = MessageManager.Instance.GetMessageInfo(831);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/QueryGuildTab/Label").text = MessageManager.Instance.GetMessageInfo(831);

        MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildTab/Highlight/Label").text = MessageManager.Instance.GetMessageInfo(873);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildTab/Label").text = MessageManager.Instance.GetMessageInfo(873);

        MGUtility.GetCompt<UILabel>(gameObject, "Container/CreateGuildPage/CreateWidget/NameTitle/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(832);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/CreateGuildPage/CreateWidget/NameTitle/Label").text = MessageManager.Instance.GetMessageInfo(834);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/CreateGuildPage/CreateWidget/AvatarTitle/AvatarWidget/Label").text = MessageManager.Instance.GetMessageInfo(833);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/CreateGuildPage/CreateWidget/QQTitle/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(835);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/CreateGuildPage/CreateButton/Label").text = MessageManager.Instance.GetMessageInfo(836);

        MGUtility.GetCompt<UILabel>(gameObject, "Container/QueryGuildPage/TopBar/GuildName").text = MessageManager.Instance.GetMessageInfo(839);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/QueryGuildPage/TopBar/QueryButton/Label").text = MessageManager.Instance.GetMessageInfo(837);

        MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/TopBar/TotalLabel").text = MessageManager.Instance.GetMessageInfo(841);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/TopBar/LevelLabel").text = MessageManager.Instance.GetMessageInfo(840);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/TopBar/BattleButton/Label").text = MessageManager.Instance.GetMessageInfo(845);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/ShareButton/Label").text = MessageManager.Instance.GetMessageInfo(1621);//公会展示
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/ChatButton/Label").text = MessageManager.Instance.GetMessageInfo(846);
    }
    /// <summary>
    /// Puts both scroll list panels one level above this screen's depth.
    /// </summary>
    public override void ReInit()
    {
        var query = MGUtility.GetCompt<UIPanel>(gameObject, "Container/QueryGuildPage/ContentList");
        query.depth = m_nDepth + 1;
        var chat = MGUtility.GetCompt<UIPanel>(gameObject, "Container/ChatGuildPage/ContentList");
        chat.depth = m_nDepth + 1;
    }
    /// <summary>
    /// Writes "members/max" to the TotalText label, for example "12/30". A null member list counts
    /// as 0.
    /// </summary>
    void UpdateMemberCount()
    {
        var guildTotalLabel = MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/TopBar/TotalText");
        if (guildTotalLabel == null)
        {
            return;
        }
        var memberCount = playerGuild.members.Value == null ? 0 : playerGuild.members.Value.Count;
        // The global GUILD_MEMBER_MAX is used only when the guild level has no entry in the level
        // config.
        var memberMaxCount = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GUILD_MEMBER_MAX);
        tcgData.GuildLevelConfig guildLev = null;
        StaticData.ms_dicGuildLevelConfig.TryGetValue(playerGuild.lv.Value, out guildLev);
        if (guildLev != null)
        {
            memberMaxCount = guildLev.Member;
        }
        guildTotalLabel.text = string.Format("{0}/{1}", memberCount, memberMaxCount);
    }

    #region 变量包装
    /// <summary>
    /// Read live from the hidden chat input and trimmed on every access.
    /// </summary>
    string chatContent
    {
        get
        {
            return MGUtility.GetCompt<UIInput>(gameObject, "Container/ChatGuildPage/HiddenInput").value.Trim();
        }
    }
    string searchContent
    {
        get
        {
            // Read live from the search field on every access.
            return MGUtility.GetCompt<UIInput>(gameObject, "Container/QueryGuildPage/TopBar/GuildName/InputField").value.Trim();
        }
    }
    string guildNameContent
    {
        get
        {
            // Read live from the name input. OnSafeStart copies it into guildCreateMdl on each
            // change.
            return MGUtility.GetCompt<UIInput>(gameObject, "Container/CreateGuildPage/CreateWidget/NameInput").value.Trim();
        }
    }
    int guildQQContent
    {
        get
        {
            // Empty or non-numeric text gives 0, because TryParse leaves qqNum at 0 when it fails.
            var qqStr = MGUtility.GetCompt<UIInput>(gameObject, "Container/CreateGuildPage/CreateWidget/QQInput").value.Trim();
            int qqNum;
            int.TryParse(qqStr, out qqNum);
            return qqNum;
        }
    }
    int tradeCD
    {
        get
        {
            // Cooldown length, read from the global config on every access. It is added to
            // selfTradeStartTime, and UpdateTradeCD turns the remaining time into a TimeSpan of
            // seconds.
            return GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GUILD_TRADE_CD);
        }
    }
    #endregion

    /// <summary>
    /// Data container whose two handler names are passed to RespondData, so a change to a handler's
    /// value triggers the matching callback.
    /// </summary>
    class GuildCreateModule : TCG.DataContainer
    {
        public TCG.StrDataHandler guildName;
        public TCG.NumDataHandler<int> guildConsume;
    }
}
#endregion
