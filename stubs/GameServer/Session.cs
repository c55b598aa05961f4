// Stand-in for the game server (part of the stubs/GameServer console program): one client
// connection, game or battle socket, in the client's packet framing (see the client's NetManager:
// 2-byte size, type, request, flag, 4-byte sequence number, message).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using teltaRix;

namespace GameServer
{
    public partial class Session
    {
        public const int HEAD_SIZE = 7;

        /// <summary>
        /// Request head -> the response heads sent back before its S2C_CONFIRM, each built from
        /// the player's state under that head's name.
        /// </summary>
        static readonly Dictionary<string, string[]> Answers = Routes(
            "C2S_FRIEND_FIGHT_INFO=S2C_FIGHT_INFO C2S_GROUP_CARD_INFO=S2C_GROUP_CARD_INFO C2S_GROUP_CARD_DELETE=S2C_GROUP_CARD_INFO " +
            "C2S_BALANCE= C2S_BUY_VITALITY=S2C_VITALITY_INFO C2S_SWEEP=S2C_STAGE_SWEEP_REWARD C2S_RECIPE=S2C_BAG_INFO " +
            "C2S_DRAW_REWARD_INFO=S2C_OWN_CARD_INFO,S2C_DRAW_REWARD_INFO C2S_ARENA_INFO=S2C_ARENA_INFO C2S_MAKE_CARD_INFO=S2C_OWN_CARD_INFO " +
            "C2S_MAIN_QUEST_REWARD=S2C_MAIN_QUEST_INFO C2S_DAILY_QUEST_REWARD=S2C_DAILY_QUEST_INFO C2S_QUEST_FINISH=S2C_DAILY_QUEST_INFO " +
            "C2S_CHALLENGE_QUEST_CHANGE=S2C_CHALLENGE_INFO C2S_FRIEND_INFO=S2C_FRIEND_INFO C2S_BUY_ELITE_COUNT=S2C_STAGE_COUNT_INFO " +
            "C2S_GET_CHAPTER_REWARD=S2C_STAGE_SCHEDULE_INFO C2S_FAVOR_INFO=S2C_FAVOR_INFO C2S_TEAM_SHOP_BUY=S2C_TEAM_SHOP_INFO " +
            "C2S_TEAM_SHOP_REFRESH=S2C_TEAM_SHOP_INFO C2S_MAIL_INFO=S2C_MAIL_INFO C2S_CDKEY_REWARD_INFO=S2C_CDKEY_REWARD_INFO " +
            "C2S_SET_COMMON_PAIR=S2C_COMMON_PAIR C2S_SET_USERNAME=S2C_LOGIN_CHAR_INFO C2S_WATCH_FRIEND=S2C_WATCH_FRIEND " +
            "C2S_SHOP_BUY=S2C_BAG_INFO C2S_STAIR_CHEST_START_OPEN=S2C_STAIR_CHEST_INFO C2S_STAIR_CHEST_OPEN=S2C_STAIR_CHEST_INFO " +
            "C2S_GUILD_CREATE=S2C_GUILD_INFO C2S_GUILD_JOIN=S2C_GUILD_INFO C2S_GUILD_JOIN_APPLY=S2C_GUILD_INFO C2S_GUILD_DELETE=S2C_GUILD_INFO " +
            "C2S_GUILD_EXIT=S2C_GUILD_INFO C2S_GUILD_GIVE_CHAIRMAN=S2C_GUILD_INFO C2S_GUILD_UPGRADE=S2C_GUILD_INFO " +
            "C2S_GUILD_DOWNGRADE=S2C_GUILD_INFO C2S_GUILD_CHANGE_QQ_NOTICE=S2C_GUILD_INFO C2S_GUILD_CHANGE_NEED_STAIR=S2C_GUILD_INFO " +
            "C2S_GUILD_CHANGE_IMAGE=S2C_GUILD_INFO C2S_GUILD_SHOW_GROUP_CARD=S2C_GUILD_INFO C2S_GUILD_SHOP_BUY=S2C_GUILD_INFO " +
            "C2S_GUILD_START_CHALLENGE=S2C_GUILD_INFO C2S_GUILD_CANCEL_CHALLENGE=S2C_GUILD_INFO C2S_GUILD_CHALLENGE=S2C_GUILD_INFO " +
            "C2S_GUILD_WATCH=S2C_WATCH_GUILD_INFO C2S_GUILD_SEARCH=S2C_SEARCH_GUILD_INFO C2S_GUILD_RECOMMEND=S2C_SEARCH_GUILD_INFO " +
            "C2S_GUILD_CHAT=S2C_GUILD_INTERACTIVE_INFO C2S_GUILD_VIEW_GROUP_CARD=S2C_VIEW_GROUP_CARD C2S_GUILD_VIEW_APPLY=S2C_GUILD_VIEW_APPLY " +
            "C2S_GUILD_START_CHANGE_SOUL=S2C_CHANG_SOUL_INFO C2S_GUILD_CANCEL_CHANGE_SOUL=S2C_CHANG_SOUL_INFO C2S_GUILD_CHANGE_SOUL=S2C_CHANG_SOUL_INFO " +
            "C2S_GUILD_PVE_INFO=S2C_GUILD_PVE_INFO C2S_BUY_GOLD=S2C_LOGIN_CHAR_INFO C2S_SHOP_BUY_CARD=S2C_SHOP_CARD_INFO,S2C_OWN_CARD_INFO,S2C_SHOP_CARD_REWARD " +
            "C2S_SIGN=S2C_SIGN_INFO C2S_SIGN_ADD=S2C_SIGN_INFO C2S_LV_REWARD=S2C_LV_REWARD_INFO C2S_GET_SEVEN_LOGIN_REWARD=S2C_LV_REWARD_INFO " +
            "C2S_STAIR_SHOP_BUY=S2C_STAIR_SHOP_INFO C2S_STAIR_SHOP_REFRESH=S2C_STAIR_SHOP_INFO " +
            "C2S_APPSTORE_DEPOSIT=S2C_APPSTORE_PURCHASE " +
            "C2S_MONTH=S2C_MONTH_INFO C2S_FIRST_DEPOSIT=S2C_FIRST_DEPOSIT C2S_SEVEN_DEPOSIT=S2C_SEVEN_DEPOSIT_INFO " +
            "C2S_START_SHOW_CARD=S2C_SHOW_CARD_INFO C2S_SHOW_CARD_INFO=S2C_SHOW_CARD_INFO C2S_SHOW_CARD_DELETE=S2C_SHOW_CARD_INFO " +
            "C2S_SHOW_CARD_DETAIL_INFO=S2C_SHOW_CARD_DETAIL_INFO C2S_SHOW_CARD_COLLECTION=S2C_SHOW_CARD_COLLECTION_INFO " +
            "C2S_VIP_REWARD=S2C_VIP_INFO C2S_SEASON_REWARD=S2C_NEW_SEASON_CHEST_REWARD_INFO C2S_SEASON_WATCH=S2C_STAIR_INFO " +
            "C2S_ACTIVITY_REWARD=S2C_ACTIVITY_INFO C2S_NEW_CHEST_REWARD=S2C_NEW_CHEST_REWARD_INFO C2S_STAGE_REWARD= " +
            "C2S_CHAPTER_REWARD_DAY_REWARD=S2C_CHAPTER_DAY_REWARD_INFO C2S_STAGE_BUY=S2C_STAGE_TICKET_INFO " +
            "C2S_LIMIT_SHOP_BUY=S2C_LIMIT_SHOP_INFO C2S_LIMIT_CHEST_START=S2C_LIMIT_CHEST_INFO C2S_HERO_CHANGE_SKIN=S2C_SKIN_INFO,S2C_FAVOR_INFO " +
            "C2S_STAGE_LIMIT_REWARD= C2S_BIND_ACCOUNT=");

        /// <summary>
        /// Requests that start a battle: answered with the battle room on this server's battle
        /// socket; the room's type is the battle type the client parses.
        /// </summary>
        static readonly Dictionary<string, string> Battles = new Dictionary<string, string>
        {
            { "C2S_START_PVE", "BATTLE_PVE" },
            { "C2S_START_PVP", "BATTLE_PVP" },
            { "C2S_GUILD_START_PVE", "BATTLE_PVE" },
        };

        /// <summary>
        /// Payments: nothing is paid here, so their confirmation carries an error. An order is
        /// made (C2S_WX_CREATE_DEPOSIT) for the billing SDK, which answers unpaid.
        /// </summary>
        static readonly HashSet<string> Unpaid = new HashSet<string> { "C2S_WX_REFRESH_DEPOSIT", "C2S_APPSTORE_DEPOSIT" };
        public const int UNPAID = -1;
        public const int TOKEN_REFUSED = 1;

        /// <summary>
        /// The players of the battle sockets are found by the room key handed out on the game
        /// socket.
        /// </summary>
        static readonly Dictionary<string, string> Rooms = new Dictionary<string, string>();
        /// <summary>The other player fought in a friend or guild battle's room, by room key.</summary>
        static readonly Dictionary<string, int> Foes = new Dictionary<string, int>();

        readonly TcpClient m_client;
        readonly NetworkStream m_stream;
        readonly bool m_battle;
        string m_key;

        public Session(TcpClient client, bool battle)
        {
            m_client = client;
            m_stream = client.GetStream();
            m_battle = battle;
        }

        static Dictionary<string, string[]> Routes(string text)
        {
            var d = new Dictionary<string, string[]>();
            foreach (string p in text.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = p.Split('=');
                d[kv[0]] = kv[1].Split(',', StringSplitOptions.RemoveEmptyEntries);
            }
            return d;
        }

        public void Run()
        {
            byte[] buffer = new byte[65536 + 2];
            int count = 0;
            try
            {
                while (true)
                {
                    if (count == buffer.Length) throw new InvalidDataException("packet too long");
                    int n = m_stream.Read(buffer, count, buffer.Length - count);
                    if (n <= 0) break;
                    count += n;
                    while (count >= 2)
                    {
                        int size = buffer[0] | (buffer[1] << 8);
                        if (size < HEAD_SIZE) throw new InvalidDataException("bad packet size " + size);
                        if (count < 2 + size) break;
                        int type = buffer[2];
                        int sno = BitConverter.ToInt32(buffer, 5);
                        byte[] body = new byte[size - HEAD_SIZE];
                        Buffer.BlockCopy(buffer, 2 + HEAD_SIZE, body, 0, body.Length);
                        count -= 2 + size;
                        Buffer.BlockCopy(buffer, 2 + size, buffer, 0, count);
                        try
                        {
                            Handle(type, sno, body);
                        }
                        catch (Exception e) when (!(e is IOException))
                        {
                            Console.WriteLine("request " + type + " failed: " + e);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("session ended: " + e.Message);
            }
            SocialLogout();
            m_client.Close();
        }

        /// <summary>A battle room of that kind for this player on the battle socket (foe: the other player fought, 0 none).</summary>
        void SendRoom(string battleType, int foe, int type, int sno)
        {
            string roomKey = Guid.NewGuid().ToString("N");
            lock (Rooms)
            {
                Rooms[roomKey] = m_key;
                Foes[roomKey] = foe;
            }
            Send("S2C_BATTLE_INFO", type, sno, new S2C_BattleRoomInfo { roomId = battleType, roomKey = roomKey, ip = "127.0.0.1", port = Program.Settings.BattlePort.ToString() });
        }

        /// <summary>
        /// Writes one packet: head, the request it answers, and the message; gives its bytes.
        /// </summary>
        byte[] Send(string head, int requestType, int sno, IProto message)
        {
            byte[] bytes = Frame(head, requestType, sno, message);
            lock (this)
            {
                m_stream.Write(bytes, 0, bytes.Length);
            }
            return bytes;
        }

        /// <summary>One packet's bytes: head, the request it answers, and the message.</summary>
        static byte[] Frame(string head, int requestType, int sno, IProto message)
        {
            byte[] body = message == null ? new byte[0] : message.Serialize();
            int size = HEAD_SIZE + body.Length;
            byte[] bytes = new byte[2 + size];
            bytes[0] = (byte)(size & 0xff);
            bytes[1] = (byte)(size >> 8);
            bytes[2] = (byte)Heads.S2C[head];
            bytes[3] = (byte)requestType;
            bytes[4] = 0;
            Buffer.BlockCopy(BitConverter.GetBytes(sno), 0, bytes, 5, 4);
            Buffer.BlockCopy(body, 0, bytes, 2 + HEAD_SIZE, body.Length);
            return bytes;
        }

        /// <summary>
        /// A response of the head's message type, from the player's state under that head, with
        /// the request's fields of the same names; a head whose message type the protocol part
        /// does not hold goes out with an empty message, which the client reads as its defaults.
        /// </summary>
        IProto Build(string head, object request)
        {
            string typeName;
            Type t = Heads.S2CType.TryGetValue(head, out typeName) ? Messages.Find(typeName) : null;
            if (t == null)
            {
                return null;
            }
            JsonObject state = m_key == null ? null : Program.Store.Player(m_key);
            JsonNode answer = TakeAnswer(head);
            object o = Program.Store.Read(() => Messages.Build(t, answer ?? (state == null ? null : state[head])));
            Messages.Overlay(o, request);
            return (IProto)o;
        }

        void Handle(int type, int sno, byte[] body)
        {
            string name = Heads.C2SName(type);
            if (name == null)
            {
                Console.WriteLine("unknown request head " + type);
                return;
            }
            string reqType;
            Heads.C2SType.TryGetValue(name, out reqType);
            object req = Messages.Parse(reqType, body);
            Console.WriteLine("{0} {1} {2}", m_battle ? "battle" : "game", name, req == null ? string.Empty : Messages.ToJson(req).ToJsonString());

            switch (name)
            {
            case "C2S_LOGIN":
                Login((PlatformUser)req, type, sno);
                return;
            case "C2S_HEART_INFO":
            case "C2S_SLOG_CLIENT":
                return;
            case "C2S_WX_CREATE_DEPOSIT":
                // The order the client hands to the billing SDK (PurchaseMgr.Process reads its
                // number and signature).
                Send("S2C_DEPOSIT_INFO", type, sno, new S2C_DepositInfo { depositId = Guid.NewGuid().ToString("N"), sign = new byte[0] });
                break;
            case "C2S_SERVER_TIME":
                {
                    S2C_ServerTime time = new S2C_ServerTime { serverTime = Now(), timezone = Program.Settings.TimeZone };
                    if (m_battle)
                    {
                        time.clientNo = req == null ? 0 : ((C2S_CommonIdInfo)req).id;
                    }
                    Send(m_battle ? "S2C_BATTLE_SERVER_TIME" : "S2C_SERVER_TIME", type, sno, time);
                }
                break;
            case "C2S_START_GAME":
                {
                    C2S_StartGame start = (C2S_StartGame)req;
                    lock (Rooms)
                    {
                        Rooms.TryGetValue(start.roomKey ?? string.Empty, out m_key);
                    }
                }
                break;
            }

            if (m_battle && AnswerBattle(name, req, type, sno))
            {
                return;
            }
            if (!m_battle && m_key != null && (AnswerSocial(name, req, type, sno) || AnswerDeckShare(name, req, type, sno)))
            {
                return;
            }

            // The arena's start is the one battle asked by a request kind.
            string battleType = name == "C2S_ARENA_INFO" && ((C2S_ArenaInfo)req).type == ARENA_MATCH ? "BATTLE_ARENA" : null;
            if (battleType != null || Battles.TryGetValue(name, out battleType))
            {
                if (m_key != null)
                {
                    Battle.Remember(m_key, req);
                }
                SendRoom(battleType, 0, type, sno);
            }

            if (m_key != null)
            {
                Remember(name, req);
                RememberQuestMail(name, req);
                RememberPvpFavour(name, req, type, sno);
                RememberShopDeck(name, req);
            }

            int error = name == "C2S_CDKEY_REWARD_INFO" && m_key != null ? GiftCode((C2S_CdKeyInfo)req) : m_refused;
            m_refused = 0;
            string[] heads;
            if (error == 0 && Answers.TryGetValue(name, out heads))
            {
                foreach (string head in heads)
                {
                    Send(head, type, sno, Build(head, req));
                }
            }
            else if (!Battles.ContainsKey(name) && name != "C2S_SERVER_TIME" && name != "C2S_START_GAME" && name != "C2S_WX_CREATE_DEPOSIT")
            {
                Console.WriteLine("no answer but the confirm for " + name);
            }
            S2C_ConfirmInfo confirm = new S2C_ConfirmInfo { sessionId = 0, errorCode = Unpaid.Contains(name) ? UNPAID : error, cno = sno };
            Send("S2C_CONFIRM", type, sno, confirm);
        }

        /// <summary>
        /// The battle socket's requests (Battle): each gets the messages that the client's battle
        /// waits for, then its S2C_CONFIRM; false for a request that is not a battle's.
        /// </summary>
        bool AnswerBattle(string name, object req, int type, int sno)
        {
            Battle battle = m_key == null ? null : Battle.OfUid((int)Program.Store.Read(() => Program.Store.Player(m_key)["S2C_LOGIN_CHAR_INFO"]["uid"]));
            int error = 0;
            switch (name)
            {
            case "C2S_START_GAME":
                if (m_key == null)
                {
                    error = Battle.REFUSED;
                    break;
                }
                {
                    int foe;
                    lock (Rooms)
                    {
                        Foes.TryGetValue(((C2S_StartGame)req).roomKey ?? string.Empty, out foe);
                    }
                    battle = new Battle(m_key, foe) { Socket = this };
                }
                Send("S2C_BATTLE_START", type, sno, battle.Start());
                break;
            case "C2S_BATTLE_RECONNECT":
                battle = Battle.OfUid(((C2S_CommonIdInfo)req).id);
                if (battle == null)
                {
                    error = Battle.REFUSED;
                    break;
                }
                m_key = battle.Key;
                battle.Socket = this;
                Send("S2C_BATTLE_RECONNECT", type, sno, battle.Reconnect());
                break;
            case "C2S_BATTLE_SAY":
                {
                    // A friend or guild battle's line goes to the other player's battle socket.
                    Battle foe = battle == null || battle.Foe == 0 ? null : Battle.OfUid(battle.Foe);
                    if (foe != null && foe.Socket != null)
                    {
                        Push(foe.Socket, "S2C_BATTLE_SAY", new JsonObject { ["id"] = ((S2C_CommonIdInfo)req).id }, 0, 0);
                    }
                }
                break;
            case "C2S_BATTLE_CHANGE_CARD":
            case "C2S_LAYOUT_CARD":
            case "C2S_BATTLE_ROLL_BACK":
            case "C2S_BATTLE_LAYOUT_END":
            case "C2S_BATTLE_PLAY_END":
            case "C2S_BATTLE_FAIL":
            case "C2S_STOP_PVP":
                if (battle == null)
                {
                    error = Battle.REFUSED;
                    break;
                }
                switch (name)
                {
                case "C2S_BATTLE_CHANGE_CARD":
                    {
                        S2C_BattleChangeInfo changed = battle.ChangeCards((C2S_BattleChangeInfo)req);
                        if (changed == null)
                        {
                            error = Battle.REFUSED;
                            break;
                        }
                        Send("S2C_BATTLE_CHANGE_CARD", type, sno, changed);
                        // The replay starts from the hand kept after the swap (the cards swapped away left out).
                        battle.Record(Frame("S2C_BATTLE_START", type, sno, battle.Start()));
                        battle.Record(Frame("S2C_BATTLE_CHANGE_CARD", type, sno, new S2C_BattleChangeInfo()));
                        Out(battle, "S2C_START_LAYOUT", type, sno, battle.NextRound());
                    }
                    break;
                case "C2S_LAYOUT_CARD":
                    {
                        S2C_LayoutReturn laid = battle.Lay((C2S_LayoutCard)req);
                        if (laid == null)
                        {
                            error = Battle.REFUSED;
                            break;
                        }
                        Out(battle, "S2C_LAYOUT_RETURN", type, sno, laid);
                    }
                    break;
                case "C2S_BATTLE_ROLL_BACK":
                    battle.RollBack();
                    break;
                case "C2S_BATTLE_LAYOUT_END":
                    // The replay holds the player's own plays of the round as a layout before the other side's.
                    battle.Record(Frame("S2C_BATTLE_LAYOUT_EVENT", type, sno, battle.PlayerLayout()));
                    Out(battle, "S2C_BATTLE_LAYOUT_EVENT", type, sno, battle.EnemyLayout());
                    Out(battle, "S2C_BATTLE_EVENT", type, sno, battle.RoundEvents());
                    if (battle.Winner != 0)
                    {
                        Out(battle, "S2C_BATTLE_END", type, sno, battle.End());
                        battle.Keep();
                        Ended(battle);
                    }
                    break;
                case "C2S_BATTLE_PLAY_END":
                    Out(battle, "S2C_START_LAYOUT", type, sno, battle.NextRound());
                    break;
                default:
                    Out(battle, "S2C_BATTLE_END", type, sno, battle.GiveUp());
                    battle.Keep();
                    Ended(battle);
                    break;
                }
                break;
            default:
                return false;
            }
            Send("S2C_CONFIRM", type, sno, new S2C_ConfirmInfo { sessionId = 0, errorCode = error, cno = sno });
            return true;
        }

        /// <summary>Sends one of the battle's messages, and keeps it for the battle's replay.</summary>
        void Out(Battle battle, string head, int requestType, int sno, IProto message)
        {
            battle.Record(Send(head, requestType, sno, message));
        }

        /// <summary>The campaign's stages: BattleEntryConfig rows of this type, which the PVE screen counts by their stage number.</summary>
        const int STAGE_CAMPAIGN = 2;

        /// <summary>The campaign stage passed, as the player's schedule keeps it; null for none.</summary>
        static tcgData.BattleEntryConfig PassedStage(JsonObject schedule)
        {
            return schedule["stageId"] == null ? null : Table<tcgData.BattleEntryConfig>().Find(s => s.ID == (int)schedule["stageId"]);
        }

        /// <summary>
        /// A battle's end kept in the player's progress, which the game socket is told: a campaign
        /// stage won (the stage of C2S_START_PVE) is passed when it is further on than the stage
        /// passed; an arena battle counts in the run.
        /// </summary>
        void Ended(Battle battle)
        {
            JsonObject state = Program.Store.Player(m_key);
            int uid = 0;
            string head = null;
            JsonNode progress = null;
            Program.Store.Change(() =>
            {
                uid = Uid(state);
                C2S_BattleDeck deck = battle.Request as C2S_BattleDeck;
                if (battle.Request is C2S_ArenaInfo)
                {
                    ArenaEnded(Under(state, "S2C_ARENA_INFO"), battle.Winner == uid);
                    head = "S2C_ARENA_INFO";
                }
                else if (deck != null && battle.Winner == uid)
                {
                    JsonObject schedule = Under(state, "S2C_STAGE_SCHEDULE_INFO");
                    tcgData.BattleEntryConfig stage = Table<tcgData.BattleEntryConfig>().Find(s => s.ID == deck.bossId && s.Type == STAGE_CAMPAIGN);
                    tcgData.BattleEntryConfig passed = PassedStage(schedule);
                    if (stage != null && (passed == null || stage.StageNumber > passed.StageNumber))
                    {
                        schedule["stageId"] = stage.ID;
                        head = "S2C_STAGE_SCHEDULE_INFO";
                    }
                }
                progress = head == null ? null : state[head].DeepClone();
            });
            if (head != null)
            {
                Push(OnlineOf(uid), head, progress, 0, 0);
            }
        }

        /// <summary>
        /// Keeps what the player sent that later answers show: the name chosen, the decks saved
        /// or deleted, the pairs set.
        /// </summary>
        void Remember(string name, object req)
        {
            JsonObject state = Program.Store.Player(m_key);
            Program.Store.Change(() =>
            {
                switch (name)
                {
                case "C2S_SET_USERNAME":
                    if (((C2S_SetUsername)req).username == null) break;
                    Under(state, "S2C_LOGIN_CHAR_INFO")["username"] = ((C2S_SetUsername)req).username;
                    break;
                case "C2S_GROUP_CARD_INFO":
                    {
                        JsonNode deck = Messages.ToJson(((C2S_GroupCardInfo)req).groupCardInfo);
                        if (deck == null || deck["cardIndex"] == null)
                        {
                            break;
                        }
                        JsonArray decks = Decks(state);
                        RemoveDeck(decks, (int)deck["cardIndex"]);
                        decks.Add(deck);
                    }
                    break;
                case "C2S_GROUP_CARD_DELETE":
                    RemoveDeck(Decks(state), ((C2S_BattleDeck)req).deckId);
                    break;
                case "C2S_MAKE_CARD_INFO":
                    {
                        // The cards made join the player's cards (what they cost is the client's check).
                        C2S_MakeCardInfo make = (C2S_MakeCardInfo)req;
                        JsonNode card = OwnCard(state, make.cardId);
                        card["num"] = (int)card["num"] + make.cardNum;
                    }
                    break;
                case "C2S_SET_COMMON_PAIR":
                    {
                        C2S_SetCommonPair pair = (C2S_SetCommonPair)req;
                        if (pair.key == null) break;
                        // Kept as S2C_COMMON_PAIR holds them: its answer and the login send them back.
                        JsonObject pairs = Under(state, "S2C_COMMON_PAIR");
                        if (pairs["commonPairs"] == null)
                        {
                            pairs["commonPairs"] = new JsonArray();
                        }
                        JsonArray list = pairs["commonPairs"].AsArray();
                        for (int i = list.Count - 1; i >= 0; i--)
                        {
                            if ((string)list[i]["key"] == pair.key) list.RemoveAt(i);
                        }
                        list.Add(new JsonObject { ["key"] = pair.key, ["value"] = pair.value ?? string.Empty });
                    }
                    break;
                case "C2S_GET_CHAPTER_REWARD":
                    {
                        // The chapters whose reward was taken go back in the campaign's schedule.
                        JsonObject schedule = Under(state, "S2C_STAGE_SCHEDULE_INFO");
                        // Taken once, and only when the chapter's last stage (its highest ID) is passed: else refused.
                        JsonArray taken = List(schedule, "chapterRewardList");
                        int chapter = ((S2C_CommonIdInfo)req).id;
                        tcgData.BattleEntryConfig last = Table<tcgData.BattleEntryConfig>().Where(s => s.Chapter == chapter).MaxBy(s => s.ID);
                        tcgData.BattleEntryConfig passed = PassedStage(schedule);
                        if (taken.Any(c => (int)c == chapter) || last == null || passed == null || passed.StageNumber < last.StageNumber)
                        {
                            m_refused = REFUSED_COUNT;
                            break;
                        }
                        taken.Add(chapter);
                    }
                    break;
                case "C2S_STAGE_REWARD":
                    {
                        // A stage's reward is taken once: the stages taken are kept beside the schedule (its message has no
                        // field of them, so they are not sent); a stage already listed is refused.
                        JsonArray taken = List(Under(state, "S2C_STAGE_SCHEDULE_INFO"), "stageRewardList");
                        int stage = ((C2S_CommonIdInfo)req).id;
                        if (taken.Any(s => (int)s == stage))
                        {
                            m_refused = REFUSED_COUNT;
                            break;
                        }
                        taken.Add(stage);
                    }
                    break;
                case "C2S_LIMIT_SHOP_BUY":
                    {
                        // An offer's buys are counted; one with none left (LimitShopItemConfig's BuyCount) is refused.
                        int id = ((C2S_CommonIdInfo)req).id;
                        tcgData.LimitShopItemConfig offer = Table<tcgData.LimitShopItemConfig>().Find(o => o.ID == id);
                        JsonArray counts = List(Under(state, "S2C_LIMIT_SHOP_INFO"), "buyCountInfo");
                        JsonNode count = FindBy(counts, "shopIndex", id);
                        int bought = count == null ? 0 : (int)count["buyCount"];
                        if (offer == null || bought >= offer.BuyCount)
                        {
                            m_refused = REFUSED_COUNT;
                            break;
                        }
                        if (count == null)
                        {
                            counts.Add(new JsonObject { ["shopIndex"] = id, ["buyCount"] = bought + 1 });
                        }
                        else
                        {
                            count["buyCount"] = bought + 1;
                        }
                    }
                    break;
                }
            });
        }

        static JsonObject Under(JsonObject state, string head)
        {
            if (state[head] == null)
            {
                state[head] = new JsonObject();
            }
            return state[head].AsObject();
        }

        static JsonArray Decks(JsonObject state)
        {
            JsonObject decks = Under(state, "S2C_GROUP_CARD_INFO");
            if (decks["groupCardInfo"] == null)
            {
                decks["groupCardInfo"] = new JsonArray();
            }
            return decks["groupCardInfo"].AsArray();
        }

        static void RemoveDeck(JsonArray decks, int cardIndex)
        {
            for (int i = decks.Count - 1; i >= 0; i--)
            {
                if (decks[i]["cardIndex"] != null && (int)decks[i]["cardIndex"] == cardIndex)
                {
                    decks.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// C2S_LOGIN: a saved token names an account (refused when the server does not know it);
        /// a guest or device login is known by its platform id. The player's state goes out under
        /// the heads newplayer.json lists, then S2C_LOGIN_END.
        /// </summary>
        void Login(PlatformUser user, int type, int sno)
        {
            string key;
            if (!string.IsNullOrEmpty(user.platformSession))
            {
                key = Program.Store.AccountOfToken(user.platformSession);
                if (key == null)
                {
                    Send("S2C_LOGIN_END", type, sno, new LoginReturn { errCode = TOKEN_REFUSED, serverTime = Now() });
                    return;
                }
            }
            else
            {
                key = "device:" + (user.platformId ?? string.Empty) + ":" + user.platformUid;
            }
            m_key = key;
            JsonObject state = Program.Store.Player(key);
            SocialLogin(type, sno);
            foreach (JsonNode head in Program.Store.LoginHeads)
            {
                // A limited chest is told only to a player who has one.
                if ((string)head == "S2C_LIMIT_CHEST_INFO" && Program.Store.Read(() => state["S2C_LIMIT_CHEST_INFO"]?["limitChest"]) == null) continue;
                Send((string)head, type, sno, Build((string)head, null));
            }
            Send("S2C_SERVER_TIME", type, sno, new S2C_ServerTime { serverTime = Now(), timezone = Program.Settings.TimeZone });
            string username = Program.Store.Read(() => (string)state["S2C_LOGIN_CHAR_INFO"]["username"]);
            Send("S2C_LOGIN_END", type, sno, new LoginReturn { errCode = 0, serverTime = Now(), bFirst = string.IsNullOrEmpty(username) ? 1 : 0 });
        }

        static int Now()
        {
            return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
    }
}
