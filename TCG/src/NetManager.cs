using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using teltaRix;

/// <summary>
/// The client's two connections, the game server and the battle server. Sockets are read on
/// background threads; what they read is queued and handed on during Update on the main thread
/// (Globals.Update polls it every frame).
/// Every packet, both ways, is framed as the battle record files are: a 2-byte size (little
/// endian) counting the 7 header bytes after it plus the payload, a type byte, a request byte
/// (in a server packet: the request it answers), a flag byte (bit 0 compressed, bit 1 encrypted;
/// always 0 here), a 4-byte sequence number, then the message bytes.
/// </summary>
public partial class NetManager : Singleton<NetManager>
{
    public const int HEAD_SIZE = 7;

    /// <summary>
    /// Collects the bytes read from a socket and cuts them into packets, whatever the reads' sizes:
    /// two packets in one read, or one packet over several reads.
    /// </summary>
    public class PacketBuffer
    {
        private byte[] m_data = new byte[4096];
        private int m_count;

        public void Append(byte[] data, int offset, int count)
        {
            if (m_count + count > m_data.Length)
            {
                Array.Resize(ref m_data, Math.Max(m_data.Length * 2, m_count + count));
            }
            Buffer.BlockCopy(data, offset, m_data, m_count, count);
            m_count += count;
        }

        /// <summary>
        /// Takes the next whole packet; false while its bytes have not all arrived. A packet whose
        /// head has no parser gives null, as Packet.Parse does.
        /// </summary>
        public bool TryRead(out Packet packet)
        {
            packet = null;
            if (m_count < 2)
            {
                return false;
            }
            int size = m_data[0] | (m_data[1] << 8);
            if (size < HEAD_SIZE)
            {
                throw new InvalidDataException("bad packet size " + size);
            }
            if (m_count < 2 + size)
            {
                return false;
            }
            Packet.PacketTypeS2C type = (Packet.PacketTypeS2C)m_data[2];
            int requestType = m_data[3];
            int sno = BitConverter.ToInt32(m_data, 5);
            byte[] body = new byte[size - HEAD_SIZE];
            Buffer.BlockCopy(m_data, 2 + HEAD_SIZE, body, 0, body.Length);
            m_count -= 2 + size;
            Buffer.BlockCopy(m_data, 2 + size, m_data, 0, m_count);
            packet = Packet.Parse(type, body, requestType, sno);
            return true;
        }
    }

    /// <summary>
    /// The bytes of one packet on the wire.
    /// </summary>
    public static byte[] Frame(int type, int requestType, int sno, byte[] body)
    {
        int bodyLen = body == null ? 0 : body.Length;
        int size = HEAD_SIZE + bodyLen;
        byte[] bytes = new byte[2 + size];
        bytes[0] = (byte)(size & 0xff);
        bytes[1] = (byte)(size >> 8);
        bytes[2] = (byte)type;
        bytes[3] = (byte)requestType;
        bytes[4] = 0;
        Buffer.BlockCopy(BitConverter.GetBytes(sno), 0, bytes, 5, 4);
        if (bodyLen > 0)
        {
            Buffer.BlockCopy(body, 0, bytes, 2 + HEAD_SIZE, bodyLen);
        }
        return bytes;
    }

    private class Connection
    {
        public Packet.SOCKET_TYPE m_type;
        public TcpClient m_client;
        public NetworkStream m_stream;
        public volatile bool m_closed;
        /// <summary>
        /// Closed by the client: what it read but was not yet handed on is dropped.
        /// </summary>
        public volatile bool m_dropped;
    }

    private enum NetEvent
    {
        CONNECTED,
        CONNECT_FAILED,
        DISCONNECTED,
    }

    private readonly object m_lock = new object();
    private readonly Queue<object[]> m_received = new Queue<object[]>();
    private readonly HashSet<int> m_lockedHeads = new HashSet<int>();
    private Connection m_game;
    private Connection m_battle;
    private int m_sno;

    public NetManager()
    {
    }

    public void Initialize()
    {
        lock (m_lock)
        {
            m_received.Clear();
        }
        m_lockedHeads.Clear();
    }

    /// <summary>
    /// Connects the game socket to a server of the server list; NETWORK_CONNECT_OK follows.
    /// </summary>
    public void BeginConnect(string host, int port)
    {
        Close(ref m_game);
        m_game = Open(Packet.SOCKET_TYPE.GAME_SOCKET, host, port);
    }

    public void BeginConnectBattleServerForReconnect(string host, int port)
    {
        Close(ref m_battle);
        m_battle = Open(Packet.SOCKET_TYPE.BATTLE_SOCKET, host, port);
    }

    /// <summary>
    /// bIsLock: the request's head stays locked (IsPackageLock) until a packet answering it comes.
    /// bIsCheckConnect: a request with no open connection is logged as an error.
    /// </summary>
    public void Send(Packet packet, bool bIsLock, bool bIsCheckConnect)
    {
        Connection conn = packet.m_socketType == Packet.SOCKET_TYPE.BATTLE_SOCKET ? m_battle : m_game;
        if (conn == null || conn.m_closed || conn.m_stream == null)
        {
            if (bIsCheckConnect)
            {
                LogMgr.Log("Send " + (Packet.PacketTypeC2S)packet.m_type + ": " + packet.m_socketType + " not connected", LogType.Error);
            }
            return;
        }
        if (bIsLock)
        {
            m_lockedHeads.Add(packet.m_type);
        }
        byte[] bytes = Frame(packet.m_type, 0, ++m_sno, packet.Serialize());
        try
        {
            conn.m_stream.Write(bytes, 0, bytes.Length);
        }
        catch (Exception e)
        {
            LogMgr.Log("Send failed: " + e.Message, LogType.Error);
            m_lockedHeads.Remove(packet.m_type);
        }
    }

    public bool IsPackageLock(Packet.PacketTypeC2S head)
    {
        return m_lockedHeads.Contains((int)head);
    }

    public void CloseBattleSer()
    {
        Close(ref m_battle);
    }

    public void Disconnect()
    {
        Close(ref m_game);
        Close(ref m_battle);
        m_lockedHeads.Clear();
    }

    public void OnRestartGame()
    {
        Disconnect();
        Initialize();
    }

    /// <summary>
    /// The battle could not be reconnected: drop the connections and go back to the title.
    /// </summary>
    public void ReConnectToTitle()
    {
        Disconnect();
        Globals.Instance.RestartGame();
    }

    public CardDataVo CreateCardDVByServerData(HandCard card)
    {
        CardDataVo vo = new CardDataVo(card.cardId);
        vo.m_nCardIndex = card.cardIndex;
        vo.m_nCurCost = card.cost;
        vo.m_nCurAtk = card.Atk;
        vo.m_nCurDef = card.Def;
        for (int i = 0; i < card.equipList.Count && i < vo.m_listEquip.Count; i++)
        {
            vo.m_listEquip[i] = card.equipList[i];
        }
        return vo;
    }

    /// <summary>
    /// Main thread, once a frame: hands on what the sockets read since the last frame (a battle
    /// record's packets are handed on by BattleRecord).
    /// </summary>
    public void Update()
    {
        while (true)
        {
            object[] item;
            lock (m_lock)
            {
                if (m_received.Count == 0)
                {
                    break;
                }
                item = m_received.Dequeue();
            }
            if (((Connection)item[0]).m_dropped)
            {
                continue;
            }
            if (item[1] is NetEvent)
            {
                OnNetEvent((Connection)item[0], (NetEvent)item[1], item[2] as string);
            }
            else
            {
                Dispatch((Packet)item[1]);
            }
        }
    }

    private void OnNetEvent(Connection conn, NetEvent ev, string error)
    {
        bool battle = conn.m_type == Packet.SOCKET_TYPE.BATTLE_SOCKET;
        switch (ev)
        {
        case NetEvent.CONNECTED:
            LogMgr.Log(conn.m_type + " connected", LogType.Log);
            EventManager.SendEvent(battle ? GameEvent.EventType.NETWORK_CONNECT_BATTLE_OK : GameEvent.EventType.NETWORK_CONNECT_OK);
            break;
        case NetEvent.CONNECT_FAILED:
            LogMgr.Log(conn.m_type + " connect failed: " + error, LogType.Error);
            if (!battle)
            {
                // Without its two arguments the login screen takes this as a failed login and
                // lets the player try again.
                EventManager.SendEvent(GameEvent.EventType.NETWORK_LOGIN_END);
            }
            break;
        case NetEvent.DISCONNECTED:
            LogMgr.Log(conn.m_type + " disconnected " + error, LogType.Warning);
            if (battle && conn == m_battle && Globals.Instance.m_gameStatus == GameDefine.GAME_STATUS.GAME_STA_BATTLE)
            {
                Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_BAT_RECONNECT);
            }
            break;
        }
    }

    /// <summary>
    /// Hands one server packet to the code that waits for its head.
    /// </summary>
    public void Dispatch(Packet packet)
    {
        m_lockedHeads.Remove(packet.m_requestType);
        Globals g = Globals.Instance;
        switch ((Packet.PacketTypeS2C)packet.m_type)
        {
        case Packet.PacketTypeS2C.S2C_CONFIRM:
            {
                // The head byte after the type names the request confirmed.
                S2C_ConfirmInfo info = (S2C_ConfirmInfo)packet.m_object;
                Singleton<NetSender>.Instance.OnConfirm(packet.m_requestType, info.errorCode);
            }
            break;
        case Packet.PacketTypeS2C.S2C_LOGIN_END:
            {
                LoginReturn info = (LoginReturn)packet.m_object;
                EventManager.SendEvent(GameEvent.EventType.NETWORK_LOGIN_END, info.errCode, info.serverTime);
                if (info.errCode == 0)
                {
                    g.OnLoginComplete(info.bFirst != 0);
                }
            }
            break;
        case Packet.PacketTypeS2C.S2C_LOGIN_CHAR_INFO:
            {
                S2C_LoginChar info = (S2C_LoginChar)packet.m_object;
                g.m_userData.m_nUserID = info.uid;
                g.m_userData.strUserName = info.username;
                g.m_userData.m_nLv = info.lv;
                g.m_userData.m_nExp = info.exp;
                g.m_userData.m_nGold = info.gold;
                g.m_userData.m_nRmb = info.rmb;
                g.m_userData.m_nTicket = info.ticket;
                // The title bar shows the player's name, level and money.
                EventManager.SendEvent(GameEvent.EventType.UI_REFRESH_TITLE);
            }
            break;
        case Packet.PacketTypeS2C.S2C_COMMON_PAIR:
            // The pairs the server keeps for the player (home hero, tutorial state, ...), by key name.
            foreach (CommonPair pair in ((S2C_SetCommonPair)packet.m_object).commonPairs)
            {
                UserData.COMMON_PAIR_KEY key;
                if (System.Enum.TryParse(pair.key, out key))
                {
                    g.m_userData.SetCommonPair(key, pair.value, false);
                }
            }
            break;
        case Packet.PacketTypeS2C.S2C_SERVER_TIME:
            {
                S2C_ServerTime info = (S2C_ServerTime)packet.m_object;
                TimeMgr.ServerTimeZone = info.timezone;
                TimeMgr.ServerSyncTime = info.serverTime;
            }
            break;
        case Packet.PacketTypeS2C.S2C_BATTLE_SERVER_TIME:
            {
                S2C_ServerTime info = (S2C_ServerTime)packet.m_object;
                TimeMgr.SetBatTime(info.clientNo, info.timezone, info.serverTime);
            }
            break;
        case Packet.PacketTypeS2C.S2C_BATTLE_INFO:
            {
                // The room to play in: kept for reconnecting, then the battle socket is opened and
                // NETWORK_CONNECT_BATTLE_OK starts the battle (Globals).
                S2C_BattleRoomInfo info = (S2C_BattleRoomInfo)packet.m_object;
                g.m_userData.m_strRoomType = info.roomId;
                g.m_userData.m_strRoomKey = info.roomKey;
                g.m_userData.m_strBatSerIp = info.ip;
                g.m_userData.m_strBatSerPort = info.port;
                EventManager.SendEvent(GameEvent.EventType.NETWORK_INTO_BATTLE_ROOM_OK);
                Close(ref m_battle);
                m_battle = Open(Packet.SOCKET_TYPE.BATTLE_SOCKET, info.ip, int.Parse(info.port));
            }
            break;
        case Packet.PacketTypeS2C.S2C_VIP_INFO:
            g.m_vipMgr.Process((S2C_VipInfo)packet.m_object);
            break;
        case Packet.PacketTypeS2C.S2C_DEPOSIT_INFO:
            Singleton<PurchaseMgr>.Instance.Process((S2C_DepositInfo)packet.m_object);
            break;
        case Packet.PacketTypeS2C.S2C_DRAW_REWARD_INFO:
            {
                // A draw's cards, for the shop's draw pack that asked (TemplateCardBag).
                CardShopData.DrawCardData draw = new CardShopData.DrawCardData();
                draw.Parse((S2C_DrawCardInfo)packet.m_object);
                EventManager.SendEvent(GameEvent.EventType.UI_DRAWCARD_GET_REWARD, draw);
            }
            break;
        case Packet.PacketTypeS2C.S2C_SHOP_CARD_INFO:
            // The card packs bought, which the shop leaves out; the last one opens (TemplateCardBagOpen).
            g.m_havecardbag.Clear();
            g.m_havecardbag.AddRange(((S2C_ShopCardInfo)packet.m_object).shopIndexList);
            break;
        case Packet.PacketTypeS2C.S2C_SHOP_CARD_REWARD:
            // A bought pack's cards, each [id, count, split]; the shop queues the pack-opening window.
            g.m_cardbagreward.Clear();
            ((S2C_RewardInfo)packet.m_object).rewards.ForEach(r => g.m_cardbagreward.Add(new List<int> { r.rewardId, r.rewardNum, r.split }));
            EventManager.SendEvent(GameEvent.EventType.UI_Buy_Card_Bag, "BuyCardBag");
            break;
        case Packet.PacketTypeS2C.S2C_DRAW_TIME_INFO:
            {
                // The free-draw timers of the shop's draw packs, one per pack id.
                g.m_userCardShopCD.m_dicPackID2ShopInfo.Clear();
                g.m_userCardShopCD.m_PackShopInfo.Clear();
                foreach (DrawCardTime t in ((S2C_DrawTimeInfo)packet.m_object).drawTimes)
                {
                    UserCardShopCD.DrawCardCD cd = new UserCardShopCD.DrawCardCD { drawId = t.drawId, drawTime = t.drawTime, drawCount = t.drawCount, tenDrawTime = t.tenDrawTime };
                    g.m_userCardShopCD.m_dicPackID2ShopInfo[t.drawId] = cd;
                    g.m_userCardShopCD.m_PackShopInfo.Add(cd);
                }
                g.m_userCardShopCD.CheckRedPoint();
            }
            break;
        case Packet.PacketTypeS2C.S2C_FRIEND_INFO:
            g.m_socialMgr.ProcessFriendInfo((S2C_FriendInfo)packet.m_object);
            break;
        case Packet.PacketTypeS2C.S2C_WATCH_FRIEND:
            // The guild's member view reads the watched player from PlayerWatchData, the rank list's row from RankMgr.
            TCG.InjectDataFiller.Fill(TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerWatchData>(), packet.m_object);
            g.m_socialMgr.ProcessFriendDetail((S2C_WatchInfo)packet.m_object);
            g.m_RankMgr.ProcessPlayerDetail((S2C_WatchInfo)packet.m_object);
            break;
        case Packet.PacketTypeS2C.S2C_CHAT_INFO:
            g.m_socialMgr.ProcessChat((S2C_ChatInfo)packet.m_object);
            break;
        case Packet.PacketTypeS2C.S2C_FIGHT_INFO:
            g.m_socialMgr.ProcessFriendBattle((S2C_FightInfo)packet.m_object);
            break;
        case Packet.PacketTypeS2C.S2C_GUILD_INFO:
        case Packet.PacketTypeS2C.S2C_WATCH_GUILD_INFO:
            {
                // The player's own guild, or the one viewed; id 0 means no guild. The image is
                // read as the icon id.
                S2C_GuildInfo info = (S2C_GuildInfo)packet.m_object;
                TCG.DataContainer guild = packet.m_type == (int)Packet.PacketTypeS2C.S2C_GUILD_INFO ? (TCG.DataContainer)TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule>() : TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.GuildDetailModule>();
                if (info.guildId == 0 && guild is TCG.PlayerGuildModule)
                {
                    ((TCG.PlayerGuildModule)guild).QuitGuild();
                    break;
                }
                TCG.InjectDataFiller.Fill(guild, info);
                guild["guildIconId"].Value = info.guildImage;
            }
            break;
        case Packet.PacketTypeS2C.S2C_SEARCH_GUILD_INFO:
            TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.GuildSearchModule>().guilds.Value = ((S2C_SearchGuildInfo)packet.m_object).guildList.ConvertAll(guild =>
            {
                TCG.GuildInfo row = TCG.InjectDataFiller.Fill(new TCG.GuildInfo(), guild);
                row.guildIconId.Value = guild.guildImage;
                return row;
            });
            break;
        case Packet.PacketTypeS2C.S2C_GUILD_INTERACTIVE_INFO:
            {
                // A challenge that names its opponent is over (taken, or withdrawn: the poster
                // itself) and leaves the chat; the player's own challenge open greys the Battle button.
                TCG.PlayerGuildModule playerGuild = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule>();
                List<TCG.GuildInteractiveData> chats = ((S2C_GuildInteractiveInfo)packet.m_object).interactiveList.ConvertAll(chat => TCG.InjectDataFiller.Fill(new TCG.GuildInteractiveData(), chat));
                Predicate<TCG.GuildInteractiveData> over = chat => chat.rtype.Value == (int)TCG.GuildInteractiveData.RTYPE.BATTLE && chat.oppUid.Value != 0;
                chats.FindAll(chat => chat.rtype.Value == (int)TCG.GuildInteractiveData.RTYPE.BATTLE && chat.uid.Value == g.m_userData.m_nUserID).ForEach(chat => playerGuild.selfChallengeStatus.Value = over(chat) ? 0 : 1);
                playerGuild.RemoveChatContent(chats.FindAll(over).ToArray());
                playerGuild.AddChatContent(chats.FindAll(chat => !over(chat)).ToArray());
            }
            break;
        case Packet.PacketTypeS2C.S2C_GUILD_VIEW_APPLY:
            // The players asking to join, which the leader's recruit list shows.
            TCG.InjectDataFiller.Fill(TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule>(), packet.m_object);
            break;
        case Packet.PacketTypeS2C.S2C_CHANG_SOUL_INFO:
            {
                // Rune trade offers join the guild chat (an offer already there takes the new counts);
                // the player's own offer also gives its trade time and the trades left.
                TCG.PlayerGuildModule playerGuild = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule>();
                List<ChangeSoulInfo> offers = ((S2C_ChangeSoulInfo)packet.m_object).changeSoulInfos;
                foreach (ChangeSoulInfo offer in offers.FindAll(o => o.uid == g.m_userData.m_nUserID))
                {
                    playerGuild.selfTradeRemainCout.Value = offer.remainCount;
                    playerGuild.selfTradeStartTime.Value = offer.startTime;
                }
                playerGuild.AddChatContent(offers.ConvertAll(offer => (TCG.IDataModule)TCG.InjectDataFiller.Fill(new TCG.ChangeSoulInfoData(), offer)).ToArray());
            }
            break;
        case Packet.PacketTypeS2C.S2C_GUILD_PVE_INFO:
            TCG.InjectDataFiller.Fill(TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.GuildBossInfoModule>(), packet.m_object);
            break;
        case Packet.PacketTypeS2C.S2C_MAIN_QUEST_INFO:
            g.m_questInfo.ProcessNetMassage((S2C_MainQuestInfo)packet.m_object);
            break;
        case Packet.PacketTypeS2C.S2C_DAILY_QUEST_INFO:
            g.m_questInfo.ProcessNetMassage((S2C_DailyQuestInfo)packet.m_object);
            break;
        case Packet.PacketTypeS2C.S2C_FAVOR_INFO:
            g.m_favorInfo.Process_S2C_HeroFavorInfo((S2C_HeroFavorInfo)packet.m_object);
            break;
        case Packet.PacketTypeS2C.S2C_LIMIT_SHOP_INFO:
            g.m_ActivityMgr.mActivityClasses.UpdateLimitShopInfo((S2C_LimitShopInfo)packet.m_object);
            break;
        case Packet.PacketTypeS2C.S2C_LV_REWARD_INFO:
            g.m_SevenBagMgr.ProcessLevelReward((S2C_LvRewardInfo)packet.m_object);
            g.m_AdvanceRewardMgr.Process((S2C_LvRewardInfo)packet.m_object);
            break;
        case Packet.PacketTypeS2C.S2C_SIGN_INFO:
            g.m_AdvanceRewardMgr.Process((S2C_SignInfo)packet.m_object);
            break;
        case Packet.PacketTypeS2C.S2C_MONTH_INFO:
            g.m_AdvanceRewardMgr.Process((S2C_MonthInfo)packet.m_object);
            break;
        case Packet.PacketTypeS2C.S2C_SEVEN_DEPOSIT_INFO:
            g.m_AdvanceRewardMgr.Process((S2C_SevenDepositInfo)packet.m_object);
            break;
        case Packet.PacketTypeS2C.S2C_CDKEY_REWARD_INFO:
            // A gift code's rewards, for the exchange window that sent the code.
            EventManager.SendEvent(GameEvent.EventType.UI_SHOW_EXCHANGE_REWARD, ((S2C_CdKeyRewardInfo)packet.m_object).rewards.ConvertAll(r => new RewardObjectData(r.rewardId, r.rewardNum)));
            break;
        case Packet.PacketTypeS2C.S2C_LIMIT_CHEST_INFO:
            {
                // The shop's limited chest: its pack id, and its end time once it has started.
                S2C_LimitChestInfo chest = (S2C_LimitChestInfo)packet.m_object;
                g.SetLimitChestInfo(chest.limitChest, chest.chestEndTime);
            }
            break;
        case Packet.PacketTypeS2C.S2C_MAIL_INFO:
            g.m_MailMgr.ProcessMailInfo((S2C_MailInfo)packet.m_object);
            break;
        case Packet.PacketTypeS2C.S2C_ACTIVITY_INFO:
            {
                // A first message replaces the activities; each one joins the class listing it.
                S2C_ActivityInfo info = (S2C_ActivityInfo)packet.m_object;
                if (info.bInit != 0)
                {
                    g.m_ActivityMgr.mActivityClasses.ClearData();
                }
                info.activityList.ForEach(g.m_ActivityMgr.mActivityClasses.AddRawActivity);
            }
            break;
        case Packet.PacketTypeS2C.S2C_STAIR_INFO:
            g.stairInfo = (S2C_StairInfo)packet.m_object;
            // The player's own ladder standing, which the rank and friend screens read.
            g.m_userData.m_stair = g.stairInfo.stair;
            g.m_userData.m_star = g.stairInfo.star;
            g.m_userData.m_stairScore = g.stairInfo.stairScore;
            g.m_userData.oldStair = g.stairInfo.oldStair;
            g.m_userData.m_seasonBestStair = g.stairInfo.seasonBestStair;
            g.m_userData.m_seasonBestScore = g.stairInfo.seasonBestScore;
            // A season ended: its review shows, and its stair chest while it is not taken.
            g.m_userData.hasPvPReview = g.stairInfo.oldStair != 0;
            g.m_userData.hasPickableReward = g.stairInfo.stairChest != 0;
            break;
        case Packet.PacketTypeS2C.S2C_RANK_INFO:
            g.m_RankMgr.Process((S2C_RankInfo)packet.m_object);
            break;
        case Packet.PacketTypeS2C.S2C_STAIR_SHOP_INFO:
            {
                // The rank shop: the goods already bought and the refreshes done; an open shop redraws.
                S2C_StairShopInfo shop = (S2C_StairShopInfo)packet.m_object;
                g.m_stairshopData.Clear();
                g.m_stairshopData.AddRange(shop.shopIndexList);
                g.m_stairResetcount = shop.resetCount;
                EventManager.SendEvent(GameEvent.EventType.UI_REFRESH_RANK_STORE);
            }
            break;
        case Packet.PacketTypeS2C.S2C_NEW_CHEST_INFO:
            {
                // The PvP menu's chests follow these fields through their bindings.
                S2C_NewChestInfo info = (S2C_NewChestInfo)packet.m_object;
                TCG.TreasureChestData chests = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.TreasureChestData>();
                chests.normalChestStartTime.Value = info.normalChestStartTime;
                chests.winChestStartTime.Value = info.winChestStartTime;
                chests.winCount.Value = info.winCount;
            }
            break;
        case Packet.PacketTypeS2C.S2C_NEW_CHEST_REWARD_INFO:
            // A chest's cards, which the pack-opening window shows as the PvP chest's.
            TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.TreasureChestData>().rewardList.Value = ((S2C_DrawCardInfo)packet.m_object).rewards;
            Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.CARD_BAG_OPEN, new object[] { TemplateCardBagOpen.TYPE.FROM_PVP });
            break;
        case Packet.PacketTypeS2C.S2C_ARENA_INFO:
            {
                // The arena run: its status, hero draft and deck, then the arena screen refreshes.
                S2C_ArenaInfo info = (S2C_ArenaInfo)packet.m_object;
                ArenaData arena = g.m_arenaData;
                arena.m_nStatus = info.status;
                arena.m_nHeroId = info.heroId;
                arena.m_nWin = info.win;
                arena.m_nFail = info.fail;
                arena.m_nBestWinNum = info.bestWin;
                arena.m_listHeroID.Clear();
                arena.m_listHeroID.AddRange(info.heroIdList);
                arena.m_listBaseCard.Clear();
                info.cardList.ForEach(c => arena.m_listBaseCard.Add(new CardInGroupData(c.cardId, c.num)));
                arena.m_cardGroupID = new int[][] { info.cardGroup1.ToArray(), info.cardGroup2.ToArray() };
                EventManager.SendEvent(GameEvent.EventType.UI_ARENA_REFRESH_STATUS);
                EventManager.SendEvent(GameEvent.EventType.UI_ARENA_REFRESH_CARD_GROUP);
                if (info.status == (int)GameDefine.ARENA_STATE_RECEIVER.CHOOSE)
                {
                    // The entry is paid: the pay window waiting for it gives way to the hero choice.
                    EventManager.SendEvent(GameEvent.EventType.UI_SHOW_WAITING_UI);
                }
            }
            break;
        case Packet.PacketTypeS2C.S2C_ARENA_REWARD_INFO:
            // The finished run's reward, which the arena's matching view shows.
            g.m_arenaData.m_listReward.Clear();
            ((S2C_ArenaRewardInfo)packet.m_object).rewards.ForEach(r => g.m_arenaData.m_listReward.Add(new RewardObjectData(r.rewardId, r.rewardNum)));
            EventManager.SendEvent(GameEvent.EventType.UI_SHOW_ARENA_REWARD);
            break;
        case Packet.PacketTypeS2C.S2C_OWN_CARD_INFO:
            g.m_userCardGroupData.Process((S2C_OwnCardInfo)packet.m_object);
            break;
        case Packet.PacketTypeS2C.S2C_GROUP_CARD_INFO:
            g.m_userCardGroupData.Process((S2C_GroupCardInfo)packet.m_object);
            break;
        case Packet.PacketTypeS2C.S2C_SHOW_CARD_INFO:
            // The decks players shared, which the deck store lists.
            TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.RecommendDeckModule>().serverRecommendList.Value = ((S2C_ShowCardInfo)packet.m_object).showCardList.ConvertAll(s =>
            {
                TCG.ServerRecommendDeckData d = new TCG.ServerRecommendDeckData();
                d.showCardIndex.Value = s.showCardIndex;
                d.jobId.Value = s.jobId;
                d.stair.Value = s.stair;
                d.stairScore.Value = s.stairScore;
                d.collectionCount.Value = s.collectionTime;
                d.showCardName.Value = s.showCardName;
                d.playerName.Value = s.playerName;
                return d;
            });
            break;
        case Packet.PacketTypeS2C.S2C_SHOW_CARD_DETAIL_INFO:
        case Packet.PacketTypeS2C.S2C_VIEW_GROUP_CARD:
            {
                // A shared deck, shown by the deck display in the mode its opener set (a guild
                // member's deck: the guild's share).
                S2C_GuildViewGroupCardInfo member = packet.m_object as S2C_GuildViewGroupCardInfo;
                teltaRix.GroupCardInfo deck = member != null ? member.groupCardInfo : ((S2C_ShowCardDetailInfo)packet.m_object).groupCardInfo;
                TCG.DeckDetailData detail = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.DeckDetailData>();
                if (member != null)
                {
                    detail.deckType.Value = (int)TCG.DeckDetailData.DeckType.GuildShare;
                }
                detail.cardList.Value = new List<TCG.DeckCardData>();
                foreach (teltaRix.CardInfo c in deck.cardList)
                {
                    int own;
                    g.m_userCardGroupData.owncardinfo.TryGetValue(c.cardId, out own);
                    detail.AddCard(c.cardId, own, c.num);
                }
                detail.equips.Value = deck.equipList;
                detail.groupCardName.Value = deck.name;
                detail.heroId.Value = deck.jobId;
                detail.deckIndex.Value = deck.cardIndex;
            }
            break;
        case Packet.PacketTypeS2C.S2C_SHOW_CARD_COLLECTION_INFO:
            // The shared decks the player collected, which the recommended decks list.
            TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.RecommendDeckModule>().userCollectionList.Value = ((S2C_ShowCardCollectionInfo)packet.m_object).collectionInfo.ConvertAll(c =>
            {
                TCG.DeckCellData d = new TCG.DeckCellData();
                d.type.Value = (int)TCG.DeckCellData.TYPE.CollectionDeck;
                d.jobId.Value = c.jobId;
                d.showCardIndex.Value = c.showCardIndex;
                d.showCardName.Value = c.showCardName;
                return d;
            });
            break;
        case Packet.PacketTypeS2C.S2C_BAG_INFO:
            {
                // bInit set: the whole bag; else the items listed, with their new counts.
                S2C_BagInfo info = (S2C_BagInfo)packet.m_object;
                if (info.bInit != 0)
                {
                    g.m_Items.Clear();
                }
                foreach (Item item in info.itemList)
                {
                    g.m_Items.setItemNum(item.itemId, item.itemNum);
                }
            }
            break;
        case Packet.PacketTypeS2C.S2C_SKIN_INFO:
            g.m_userSkinData.SetUserSkinData(((S2C_SkinInfo)packet.m_object).skinList);
            break;
        case Packet.PacketTypeS2C.S2C_STAGE_SCHEDULE_INFO:
            {
                // The furthest stage passed comes as its id; the campaign counts by its stage number.
                S2C_StageScheduleInfo info = (S2C_StageScheduleInfo)packet.m_object;
                PVEData pve = ModuleGIMainMenu.Instance.m_pveData;
                int num;
                if (BattleEnterInfo.m_dicDifStageNum.TryGetValue(info.stageId, out num))
                {
                    pve.m_nEliteStage = num;
                }
                else if (BattleEnterInfo.m_dicStageNum.TryGetValue(info.stageId, out num))
                {
                    pve.m_nNormalStage = num;
                }
                pve.chapterRewardedList = info.chapterRewardList;
            }
            break;
        case Packet.PacketTypeS2C.S2C_STAGE_STAR_INFO:
            {
                S2C_StageStarInfo info = (S2C_StageStarInfo)packet.m_object;
                PVEData pve = ModuleGIMainMenu.Instance.m_pveData;
                if (info.bInit != 0)
                {
                    pve.m_dicStageStar.Clear();
                }
                info.stageStarList.ForEach(s => pve.m_dicStageStar[s.stageId] = s.starNum);
            }
            break;
        case Packet.PacketTypeS2C.S2C_STAGE_COUNT_INFO:
            {
                S2C_StageCountInfo info = (S2C_StageCountInfo)packet.m_object;
                PVEData pve = ModuleGIMainMenu.Instance.m_pveData;
                if (info.bInit != 0)
                {
                    pve.m_dicStageCount.Clear();
                }
                info.stageCountList.ForEach(c => pve.m_dicStageCount[c.stageId] = new PVECountData(c.buyCount, c.maxCount, c.remainCount));
                EventManager.SendEvent(GameEvent.EventType.UI_PVE_REFRESH_COUNT);
            }
            break;
        case Packet.PacketTypeS2C.S2C_STAGE_SWEEP_REWARD:
            {
                // One sweep's rewards, shown by the sweep window.
                S2C_StageSweepReward info = (S2C_StageSweepReward)packet.m_object;
                ModuleGIMainMenu.Instance.m_pveData.m_listSweepRewards.Clear();
                ModuleGIMainMenu.Instance.m_pveData.m_listSweepRewards.Add(new SweepRewardData(info.rewards.ConvertAll(r => new RewardObjectData(r.rewardId, r.rewardNum))));
                EventManager.SendEvent(GameEvent.EventType.UI_PVE_REFESH_SWEEPREWARD);
            }
            break;
        case Packet.PacketTypeS2C.S2C_STAGE_BATTLE_END_REWARD:
            // A won stage's rewards, for the battle-end screen (TemplateBattleEnd).
            ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward = ((S2C_StageBattleEndReward)packet.m_object).rewards.ConvertAll(r => new RewardObjectData(r.rewardId, r.rewardNum));
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATTLE_END_REWARD);
            break;
        case Packet.PacketTypeS2C.S2C_STAGE_TICKET_INFO:
            {
                // The special campaigns' tickets the player holds and how far each is played.
                S2C_StageTicketInfo info = (S2C_StageTicketInfo)packet.m_object;
                PVEData pve = ModuleGIMainMenu.Instance.m_pveData;
                if (info.bInit != 0)
                {
                    pve.ShopChapterList.Clear();
                    pve.m_finishedTicketIndex.Clear();
                }
                foreach (StageTicketInfo ticket in info.stageTicketInfo)
                {
                    pve.ShopChapterList.Add(ticket);
                    pve.m_finishedTicketIndex[ticket.ticketId] = ticket.stageIndex;
                    if (!g.m_ShopMgr.OwnedStagePackage.Contains(ticket.ticketId))
                    {
                        g.m_ShopMgr.OwnedStagePackage.Add(ticket.ticketId);
                    }
                }
            }
            break;
        default:
            DispatchBattle(packet);
            break;
        }
        Singleton<NetSender>.Instance.OnRespond(packet.m_type, packet.m_object);
    }

    private Connection Open(Packet.SOCKET_TYPE type, string host, int port)
    {
        Connection conn = new Connection();
        conn.m_type = type;
        Thread thread = new Thread(() => ReadLoop(conn, host, port));
        thread.IsBackground = true;
        thread.Name = "NetManager " + type;
        thread.Start();
        return conn;
    }

    private void Close(ref Connection conn)
    {
        if (conn == null)
        {
            return;
        }
        conn.m_closed = true;
        conn.m_dropped = true;
        try
        {
            if (conn.m_client != null)
            {
                conn.m_client.Close();
            }
        }
        catch (Exception)
        {
        }
        conn = null;
    }

    private void Post(Connection conn, object what, string text)
    {
        lock (m_lock)
        {
            m_received.Enqueue(new object[] { conn, what, text });
        }
    }

    /// <summary>
    /// Background thread: connects, then reads until the connection ends.
    /// </summary>
    private void ReadLoop(Connection conn, string host, int port)
    {
        try
        {
            TcpClient client = new TcpClient();
            client.NoDelay = true;
            client.Connect(host, port);
            conn.m_client = client;
            conn.m_stream = client.GetStream();
            if (conn.m_closed)
            {
                client.Close();
                return;
            }
        }
        catch (Exception e)
        {
            if (!conn.m_closed)
            {
                Post(conn, NetEvent.CONNECT_FAILED, e.Message);
            }
            return;
        }
        Post(conn, NetEvent.CONNECTED, null);

        PacketBuffer buffer = new PacketBuffer();
        byte[] chunk = new byte[8192];
        string reason = string.Empty;
        try
        {
            while (!conn.m_closed)
            {
                int n = conn.m_stream.Read(chunk, 0, chunk.Length);
                if (n <= 0)
                {
                    break;
                }
                buffer.Append(chunk, 0, n);
                Packet packet;
                while (buffer.TryRead(out packet))
                {
                    if (packet != null)
                    {
                        Post(conn, packet, null);
                    }
                }
            }
        }
        catch (Exception e)
        {
            reason = e.Message;
        }
        if (!conn.m_closed)
        {
            conn.m_closed = true;
            Post(conn, NetEvent.DISCONNECTED, reason);
        }
    }
}
