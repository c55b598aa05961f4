// Stand-in for the game server (part of the stubs/GameServer console program): friends and guilds.
// Who asked whom, who is whose friend, the guilds with their members and chat, kept in the
// players' state and in the shared data; the players online are told at once. The rank lists are
// the players held, from their states. No game rules (no limits, costs or ranks beyond the
// founder's).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using teltaRix;

namespace GameServer
{
    public partial class Session
    {
        /// <summary>The game sockets of the players online, by uid.</summary>
        static readonly Dictionary<int, Session> Online = new Dictionary<int, Session>();

        /// <summary>Confirm error codes: no player or guild of that name or id; a name or a place taken.</summary>
        public const int NOT_FOUND = 2, TAKEN = 3;

        const int FRIEND_ADD = 1, FRIEND_ANSWER = 2, FRIEND_DELETE = 3, FRIEND_STATUS = 5, FRIEND_CHAT = 6;
        /// <summary>A player's status as its client sent it (GameDefine.UserStatus: -1 offline, 1 online, 10 in a battle ...).</summary>
        const int OFFLINE = -1, ONLINE = 1;
        const int CHAT = 1, MASTER = 3, MEMBER = 1;

        int m_uid;
        int m_status = ONLINE;

        /// <summary>
        /// At login: this player is online (its friends online are told), its friend list goes out
        /// with the login heads, and its guild and the guild's chat go out at once.
        /// </summary>
        void SocialLogin(int type, int sno)
        {
            JsonObject me = Program.Store.Player(m_key);
            m_uid = Uid(me);
            lock (Online)
            {
                Online[m_uid] = this;
            }
            Program.Store.Read(() =>
            {
                JsonArray friends = new JsonArray(), applies = new JsonArray();
                foreach (int uid in Ids(me, "friends")) AddOf(friends, uid, FriendJson);
                foreach (int uid in Ids(me, "friendApplies")) AddOf(applies, uid, ApplyJson);
                m_answers["S2C_FRIEND_INFO"] = new JsonObject { ["bInit"] = 1, ["friends"] = friends, ["applyList"] = applies };
                return 0;
            });
            JsonObject guild = GuildOf(me);
            Push(this, "S2C_GUILD_INFO", Program.Store.Read(() => GuildJson(guild)), type, sno);
            if (guild != null)
            {
                Push(this, "S2C_GUILD_INTERACTIVE_INFO", Program.Store.Read(() => new JsonObject { ["interactiveList"] = guild["chat"].DeepClone() }), type, sno);
                PushTrades(guild, type, sno);
            }
            TellFriends(me);
        }

        /// <summary>At logout: the time the player left is kept, and its friends online are told.</summary>
        void SocialLogout()
        {
            bool gone = false;
            lock (Online)
            {
                Session s;
                if (m_uid != 0 && Online.TryGetValue(m_uid, out s) && s == this)
                {
                    gone = Online.Remove(m_uid);
                }
            }
            if (m_uid != 0)
            {
                JsonObject me = Program.Store.Player(m_key);
                Program.Store.Change(() => me["lastTime"] = Now());
                if (gone) TellFriends(me);
            }
        }

        /// <summary>The friends online get this player as a friend row: its status now, or offline since its last time.</summary>
        static void TellFriends(JsonObject me)
        {
            JsonNode json = Program.Store.Read(() => new JsonObject { ["friends"] = new JsonArray(FriendJson(me)) });
            foreach (int uid in Program.Store.Read(() => Ids(me, "friends")))
            {
                Push(OnlineOf(uid), "S2C_FRIEND_INFO", json.DeepClone(), 0, 0);
            }
        }

        /// <summary>
        /// The friend and guild requests: answered here, with their S2C_CONFIRM (true), or left to
        /// the answers by head with the message set here (false).
        /// </summary>
        bool AnswerSocial(string name, object req, int type, int sno)
        {
            JsonObject me = Program.Store.Player(m_key);
            int error = 0;
            switch (name)
            {
            case "C2S_FRIEND_INFO":
                error = AnswerFriend(me, (C2S_FriendInfo)req, type, sno);
                break;
            case "C2S_FRIEND_FIGHT_INFO":
                error = AnswerFight((C2S_FriendFightInfo)req, type, sno);
                break;
            case "C2S_WATCH_FRIEND":
                {
                    JsonObject other = Program.Store.PlayerOfUid(((C2S_CommonIdInfo)req).id);
                    if (other == null)
                    {
                        error = NOT_FOUND;
                        break;
                    }
                    m_answers["S2C_WATCH_FRIEND"] = Program.Store.Read(() =>
                    {
                        // That player's arena best, rank (stair) and heroines, as its own state holds them.
                        JsonObject guild = GuildOf(other);
                        JsonArray heroes = new JsonArray();
                        foreach (JsonNode h in other["S2C_FAVOR_INFO"]?["heroFavors"]?.AsArray() ?? new JsonArray()) heroes.Add(h["heroId"].DeepClone());
                        JsonNode stair = other["S2C_STAIR_INFO"];
                        return (JsonNode)new JsonObject
                        {
                            ["lv"] = Num(other, "lv", 1), ["bestWin"] = other["S2C_ARENA_INFO"]?["bestWin"]?.DeepClone(), ["heroIdList"] = heroes, ["stair"] = stair?["stair"]?.DeepClone(),
                            ["star"] = stair?["star"]?.DeepClone(), ["stairScore"] = stair?["stairScore"]?.DeepClone(), ["guildName"] = guild == null ? string.Empty : (string)guild["guildName"],
                        };
                    });
                    return false;
                }
            case "C2S_RANK_INFO":
                {
                    // The players held, as their states hold them, ordered as the list asks: level (1), cards (2), ladder (3); no guild list.
                    int kind = ((C2S_CommonIdInfo)req).id;
                    JsonArray rows = Program.Store.Read(() =>
                    {
                        IEnumerable<JsonObject> all = Program.Store.AllPlayers().Select(RankJson);
                        all = kind == 1 ? all.OrderByDescending(r => (int)r["lv"])
                            : kind == 2 ? all.OrderByDescending(r => (int)r["cardNum"])
                            : kind == 3 ? all.OrderByDescending(r => (int)r["stairScore"]).ThenBy(r => (int)r["stair"]).ThenByDescending(r => (int)r["star"])
                            : Enumerable.Empty<JsonObject>();
                        return new JsonArray(all.ToArray());
                    });
                    Push(this, "S2C_RANK_INFO", new JsonObject { ["rankList"] = rows }, type, sno);
                }
                break;
            case "C2S_GUILD_CREATE":
                {
                    C2S_GuildCreateInfo create = (C2S_GuildCreateInfo)req;
                    JsonObject guilds = Program.Store.Shared("guilds");
                    if (GuildOf(me) != null || string.IsNullOrWhiteSpace(create.name) || FindGuild(g => (string)g["guildName"] == create.name) != null)
                    {
                        error = TAKEN;
                        break;
                    }
                    JsonObject guild = null;
                    Program.Store.Change(() =>
                    {
                        int id = guilds["next"] == null ? 1 : (int)guilds["next"];
                        guilds["next"] = id + 1;
                        guild = new JsonObject
                        {
                            ["guildId"] = id, ["guildName"] = create.name, ["lv"] = 1, ["exp"] = 0, ["guildImage"] = 0, ["qq"] = create.qq,
                            ["notice"] = create.notice ?? string.Empty, ["needStair"] = 0, ["isRecruitOpen"] = 1,
                            ["members"] = new JsonArray(new JsonObject { ["uid"] = m_uid, ["power"] = MASTER }), ["chat"] = new JsonArray(),
                        };
                        guilds[id.ToString()] = guild;
                        me["guildId"] = id;
                    });
                    Push(this, "S2C_GUILD_INFO", Program.Store.Read(() => GuildJson(guild)), type, sno);
                }
                break;
            case "C2S_GUILD_SEARCH":
            case "C2S_GUILD_RECOMMEND":
                {
                    string text = name == "C2S_GUILD_SEARCH" ? ((C2S_GuildInfo)req).name ?? string.Empty : string.Empty;
                    JsonArray rows = new JsonArray();
                    Program.Store.Read(() =>
                    {
                        foreach (var kv in Program.Store.Shared("guilds"))
                        {
                            if (kv.Value is JsonObject g && ((string)g["guildName"]).Contains(text, StringComparison.OrdinalIgnoreCase))
                            {
                                rows.Add(RowJson(g));
                            }
                        }
                        return 0;
                    });
                    Push(this, "S2C_SEARCH_GUILD_INFO", new JsonObject { ["guildList"] = rows }, type, sno);
                }
                break;
            case "C2S_GUILD_WATCH":
                {
                    JsonObject guild = FindGuild(g => (int)g["guildId"] == ((C2S_GuildInfo)req).id);
                    if (guild == null)
                    {
                        error = NOT_FOUND;
                        break;
                    }
                    Push(this, "S2C_WATCH_GUILD_INFO", Program.Store.Read(() => GuildJson(guild)), type, sno);
                }
                break;
            case "C2S_GUILD_JOIN":
                {
                    JsonObject guild = FindGuild(g => (int)g["guildId"] == ((C2S_GuildInfo)req).id);
                    if (guild == null)
                    {
                        error = NOT_FOUND;
                        break;
                    }
                    if (GuildOf(me) != null)
                    {
                        error = TAKEN;
                        break;
                    }
                    if (Program.Store.Read(() => (int)guild["isRecruitOpen"]) == 0)
                    {
                        error = GuildPlay(me, name, req, type, sno);
                        break;
                    }
                    JoinGuild(guild, me, this, type, sno);
                }
                break;
            case "C2S_GUILD_EXIT":
                {
                    JsonObject guild = GuildOf(me);
                    if (guild == null)
                    {
                        error = NOT_FOUND;
                        break;
                    }
                    Program.Store.Change(() =>
                    {
                        JsonArray members = guild["members"].AsArray();
                        for (int i = members.Count - 1; i >= 0; i--)
                        {
                            if ((int)members[i]["uid"] == m_uid) members.RemoveAt(i);
                        }
                        me.Remove("guildId");
                    });
                    Push(this, "S2C_GUILD_INFO", new JsonObject { ["guildId"] = 0 }, type, sno);
                    TellGuild(guild, 0, 0);
                }
                break;
            case "C2S_GUILD_CHANGE_QQ_NOTICE":
            case "C2S_GUILD_CHANGE_NEED_STAIR":
            case "C2S_GUILD_CHANGE_IMAGE":
            case "C2S_GUILD_UPGRADE":
            case "C2S_GUILD_DOWNGRADE":
            case "C2S_GUILD_GIVE_CHAIRMAN":
            case "C2S_GUILD_DELETE":
                error = ManageGuild(me, name, req, type, sno);
                break;
            case "C2S_GUILD_SHOP_BUY":
                // No rules of this are kept here: the answer is the player's guild as it is.
                Push(this, "S2C_GUILD_INFO", Program.Store.Read(() => GuildJson(GuildOf(me))), type, sno);
                break;
            case "C2S_GUILD_SHOW_GROUP_CARD":
            case "C2S_GUILD_START_CHALLENGE":
            case "C2S_GUILD_CANCEL_CHALLENGE":
            case "C2S_GUILD_CHALLENGE":
            case "C2S_GUILD_JOIN_APPLY":
                error = GuildPlay(me, name, req, type, sno);
                break;
            case "C2S_GUILD_PVE_INFO":
            case "C2S_GUILD_VIEW_APPLY":
            case "C2S_GUILD_VIEW_GROUP_CARD":
                error = GuildAnswer(me, name, req);
                if (error == 0)
                {
                    return false;
                }
                break;
            case "C2S_GUILD_START_CHANGE_SOUL":
            case "C2S_GUILD_CANCEL_CHANGE_SOUL":
            case "C2S_GUILD_CHANGE_SOUL":
                error = ChangeSoul(me, name, req, type, sno);
                break;
            case "C2S_GUILD_CHAT":
                {
                    JsonObject guild = GuildOf(me);
                    if (guild == null)
                    {
                        error = NOT_FOUND;
                        break;
                    }
                    JsonObject chat = null;
                    Program.Store.Change(() =>
                    {
                        JsonArray list = guild["chat"].AsArray();
                        chat = new JsonObject
                        {
                            ["rtype"] = CHAT, ["uid"] = m_uid, ["username"] = Name(me), ["chat"] = ((C2S_GuildChatInfo)req).chat ?? string.Empty,
                            ["guildInfoIndex"] = list.Count + 1, ["chatTime"] = Now(),
                        };
                        list.Add(chat);
                    });
                    foreach (Session s in MembersOnline(guild))
                    {
                        Push(s, "S2C_GUILD_INTERACTIVE_INFO", new JsonObject { ["interactiveList"] = new JsonArray(chat.DeepClone()) }, s == this ? type : 0, s == this ? sno : 0);
                    }
                }
                break;
            default:
                return false;
            }
            Send("S2C_CONFIRM", type, sno, new S2C_ConfirmInfo { sessionId = 0, errorCode = error, cno = sno });
            return true;
        }

        int AnswerFriend(JsonObject me, C2S_FriendInfo req, int type, int sno)
        {
            if (req.type == FRIEND_ADD)
            {
                JsonObject other = Program.Store.PlayerOfName(req.username);
                if (other == null || Uid(other) == m_uid)
                {
                    return NOT_FOUND;
                }
                int uid = Uid(other);
                Program.Store.Change(() => AddId(other, "friendApplies", m_uid));
                Push(OnlineOf(uid), "S2C_FRIEND_INFO", Program.Store.Read(() => new JsonObject { ["applyList"] = new JsonArray(ApplyJson(me)) }), 0, 0);
                return 0;
            }
            if (req.type == FRIEND_STATUS)
            {
                // The status the client sends (in a battle, choosing a deck, online again ...) is shown to the friends.
                m_status = req.status;
                TellFriends(me);
                return 0;
            }
            if (req.type != FRIEND_ANSWER && req.type != FRIEND_DELETE && req.type != FRIEND_CHAT)
            {
                return 0;
            }
            JsonObject peer = Program.Store.PlayerOfUid(req.uid);
            if (peer == null)
            {
                return NOT_FOUND;
            }
            switch (req.type)
            {
            case FRIEND_ANSWER:
                Program.Store.Change(() =>
                {
                    RemoveId(me, "friendApplies", req.uid);
                    if (req.agree == 1)
                    {
                        AddId(me, "friends", req.uid);
                        AddId(peer, "friends", m_uid);
                    }
                });
                if (req.agree == 1)
                {
                    Push(this, "S2C_FRIEND_INFO", Program.Store.Read(() => new JsonObject { ["friends"] = new JsonArray(FriendJson(peer)) }), type, sno);
                    Push(OnlineOf(req.uid), "S2C_FRIEND_INFO", Program.Store.Read(() => new JsonObject { ["friends"] = new JsonArray(FriendJson(me)) }), 0, 0);
                }
                else
                {
                    Push(this, "S2C_FRIEND_INFO", new JsonObject { ["removeList"] = new JsonArray(req.uid) }, type, sno);
                }
                break;
            case FRIEND_DELETE:
                Program.Store.Change(() =>
                {
                    RemoveId(me, "friends", req.uid);
                    RemoveId(peer, "friends", m_uid);
                });
                Push(this, "S2C_FRIEND_INFO", new JsonObject { ["removeList"] = new JsonArray(req.uid) }, type, sno);
                Push(OnlineOf(req.uid), "S2C_FRIEND_INFO", new JsonObject { ["removeList"] = new JsonArray(m_uid) }, 0, 0);
                break;
            case FRIEND_CHAT:
                Push(OnlineOf(req.uid), "S2C_CHAT_INFO", Program.Store.Read(() => new JsonObject { ["fromUid"] = m_uid, ["name"] = Name(me), ["message"] = req.message ?? string.Empty }), 0, 0);
                break;
            }
            return 0;
        }

        /// <summary>
        /// A member's rune trade offer (the rune it gives, the rune it wants, how many times), kept
        /// in its guild: started, withdrawn, or taken once by another member (who joins the offer's
        /// list); every member online gets the offer as it is now. No runes are counted here.
        /// </summary>
        int ChangeSoul(JsonObject me, string name, object req, int type, int sno)
        {
            JsonObject guild = GuildOf(me);
            if (guild == null)
            {
                return NOT_FOUND;
            }
            int owner = name == "C2S_GUILD_CHANGE_SOUL" ? ((C2S_CommonIdInfo)req).id : m_uid;
            JsonObject offer = null;
            Program.Store.Change(() =>
            {
                if (guild["trades"] == null) guild["trades"] = new JsonObject();
                JsonObject trades = guild["trades"].AsObject();
                offer = trades[owner.ToString()] as JsonObject;
                if (name == "C2S_GUILD_START_CHANGE_SOUL")
                {
                    C2S_GuildChangeSoul start = (C2S_GuildChangeSoul)req;
                    offer = new JsonObject
                    {
                        ["uid"] = m_uid, ["username"] = Name(me), ["fromKind"] = start.fromKind, ["toKind"] = start.toKind,
                        ["totalCount"] = start.count, ["remainCount"] = start.count, ["startTime"] = Now(), ["changeUidList"] = new JsonArray(),
                    };
                    trades[owner.ToString()] = offer;
                }
                else if (offer != null && name == "C2S_GUILD_CANCEL_CHANGE_SOUL")
                {
                    offer["remainCount"] = 0;
                }
                else if (offer != null && name == "C2S_GUILD_CHANGE_SOUL" && (int)offer["remainCount"] > 0)
                {
                    offer["remainCount"] = (int)offer["remainCount"] - 1;
                    offer["changeUidList"].AsArray().Add(m_uid);
                }
                else
                {
                    offer = null;
                }
            });
            if (offer == null)
            {
                return name == "C2S_GUILD_CANCEL_CHANGE_SOUL" ? 0 : NOT_FOUND;
            }
            foreach (Session s in MembersOnline(guild))
            {
                Push(s, "S2C_CHANG_SOUL_INFO", Program.Store.Read(() => new JsonObject { ["changeSoulInfos"] = new JsonArray(offer.DeepClone()) }), s == this ? type : 0, s == this ? sno : 0);
            }
            return 0;
        }

        /// <summary>The guild's rune trade offers, to a member who logs in or joins.</summary>
        /// <summary>The player joins the guild as a member: the members online are told, and the player (online: joined)
        /// gets the guild's chat and trades.</summary>
        void JoinGuild(JsonObject guild, JsonObject player, Session joined, int type, int sno)
        {
            Program.Store.Change(() =>
            {
                guild["members"].AsArray().Add(new JsonObject { ["uid"] = Uid(player), ["power"] = MEMBER });
                player["guildId"] = (int)guild["guildId"];
            });
            TellGuild(guild, type, sno);
            int t = joined == this ? type : 0, n = joined == this ? sno : 0;
            Push(joined, "S2C_GUILD_INTERACTIVE_INFO", Program.Store.Read(() => new JsonObject { ["interactiveList"] = guild["chat"].DeepClone() }), t, n);
            joined?.PushTrades(guild, t, n);
        }

        void PushTrades(JsonObject guild, int type, int sno)
        {
            Push(this, "S2C_CHANG_SOUL_INFO", Program.Store.Read(() =>
            {
                JsonArray list = new JsonArray();
                foreach (var t in (guild["trades"] as JsonObject) ?? new JsonObject()) list.Add(t.Value.DeepClone());
                return (JsonNode)new JsonObject { ["changeSoulInfos"] = list };
            }), type, sno);
        }

        /// <summary>
        /// The guild's settings and members: notice and QQ, who may join, the badge, a member's
        /// rank up or down, the founder's place handed on, a member sent away; then every member
        /// online gets the guild as it is now (the one sent away: no guild).
        /// </summary>
        int ManageGuild(JsonObject me, string name, object req, int type, int sno)
        {
            JsonObject guild = GuildOf(me);
            if (guild == null)
            {
                return NOT_FOUND;
            }
            int id = req is C2S_CommonIdInfo ? ((C2S_CommonIdInfo)req).id : req is C2S_GuildInfo ? ((C2S_GuildInfo)req).id : 0;
            JsonObject member = null;
            foreach (JsonNode m in guild["members"].AsArray())
            {
                if ((int)m["uid"] == id) member = m.AsObject();
            }
            if (member == null && (name == "C2S_GUILD_UPGRADE" || name == "C2S_GUILD_DOWNGRADE" || name == "C2S_GUILD_GIVE_CHAIRMAN" || name == "C2S_GUILD_DELETE"))
            {
                return NOT_FOUND;
            }
            JsonObject gone = name == "C2S_GUILD_DELETE" ? Program.Store.PlayerOfUid(id) : null;
            Program.Store.Change(() =>
            {
                switch (name)
                {
                case "C2S_GUILD_CHANGE_QQ_NOTICE":
                    guild["qq"] = ((C2S_GuildChangeQQNotice)req).qq;
                    guild["notice"] = ((C2S_GuildChangeQQNotice)req).notice ?? string.Empty;
                    break;
                case "C2S_GUILD_CHANGE_NEED_STAIR":
                    guild["needStair"] = ((C2S_GuildJoinCondition)req).stair;
                    guild["isRecruitOpen"] = ((C2S_GuildJoinCondition)req).canAutoJoin;
                    break;
                case "C2S_GUILD_CHANGE_IMAGE":
                    guild["guildImage"] = id;
                    break;
                case "C2S_GUILD_UPGRADE":
                    member["power"] = Math.Min((int)member["power"] + 1, MASTER - 1);
                    break;
                case "C2S_GUILD_DOWNGRADE":
                    member["power"] = Math.Max((int)member["power"] - 1, MEMBER);
                    break;
                case "C2S_GUILD_GIVE_CHAIRMAN":
                    foreach (JsonNode m in guild["members"].AsArray())
                    {
                        if ((int)m["power"] == MASTER) m["power"] = MEMBER;
                    }
                    member["power"] = MASTER;
                    break;
                case "C2S_GUILD_DELETE":
                    guild["members"].AsArray().Remove(member);
                    gone?.Remove("guildId");
                    break;
                }
            });
            if (gone != null)
            {
                Push(OnlineOf(id), "S2C_GUILD_INFO", new JsonObject { ["guildId"] = 0 }, 0, 0);
            }
            TellGuild(guild, type, sno);
            return 0;
        }

        /// <summary>The friend challenges waiting for an answer: challenger uid -> challenged uid.</summary>
        static readonly Dictionary<int, int> Challenges = new Dictionary<int, int>();

        const int FIGHT_ASK = 1, FIGHT_CANCEL = 2, FIGHT_ANSWER = 3, FIGHT_DECK = 4;
        const int FIGHT_REFUSED = 2, FIGHT_CANCELLED = 4;

        /// <summary>
        /// A friend challenge: the challenged friend is asked (1); a cancel (2) tells the other
        /// side that it was cancelled (4); an answer (3) either sends both to choose a deck (3) or
        /// tells the challenger it was refused (2); a chosen deck (4) opens the battle room.
        /// </summary>
        int AnswerFight(C2S_FriendFightInfo req, int type, int sno)
        {
            Session peer = OnlineOf(req.uid);
            int asked;
            switch (req.type)
            {
            case FIGHT_ASK:
                if (peer == null || req.uid == m_uid)
                {
                    return NOT_FOUND;
                }
                lock (Challenges) Challenges[m_uid] = req.uid;
                Push(peer, "S2C_FIGHT_INFO", new JsonObject { ["uid"] = m_uid, ["type"] = FIGHT_ASK }, 0, 0);
                break;
            case FIGHT_CANCEL:
                bool waiting;
                lock (Challenges)
                {
                    waiting = (Challenges.TryGetValue(m_uid, out asked) && asked == req.uid && Challenges.Remove(m_uid))
                        || (Challenges.TryGetValue(req.uid, out asked) && asked == m_uid && Challenges.Remove(req.uid));
                }
                if (waiting)
                {
                    Push(peer, "S2C_FIGHT_INFO", new JsonObject { ["uid"] = m_uid, ["type"] = FIGHT_CANCELLED }, 0, 0);
                }
                break;
            case FIGHT_ANSWER:
                lock (Challenges)
                {
                    if (!Challenges.TryGetValue(req.uid, out asked) || asked != m_uid)
                    {
                        return NOT_FOUND;
                    }
                    if (req.agree != 1)
                    {
                        Challenges.Remove(req.uid);
                    }
                }
                Push(peer, "S2C_FIGHT_INFO", new JsonObject { ["uid"] = m_uid, ["type"] = req.agree == 1 ? FIGHT_ANSWER : FIGHT_REFUSED }, 0, 0);
                if (req.agree == 1)
                {
                    Push(this, "S2C_FIGHT_INFO", new JsonObject { ["uid"] = req.uid, ["type"] = FIGHT_ANSWER }, type, sno);
                }
                break;
            case FIGHT_DECK:
                {
                    lock (Challenges)
                    {
                        Challenges.Remove(m_uid);
                    }
                    SendRoom("BATTLE_FRIEND", req.uid, type, sno);
                }
                break;
            }
            return 0;
        }

        /// <summary>Sends a message of the head's type, made from json, to a session (none: nothing).</summary>
        static void Push(Session to, string head, JsonNode json, int type, int sno)
        {
            if (to == null)
            {
                return;
            }
            try
            {
                to.Send(head, type, sno, (IProto)Messages.Build(Messages.Find(Heads.S2CType[head]), json));
            }
            catch (Exception e) when (to.m_uid != 0)
            {
                Console.WriteLine("push " + head + " to " + to.m_uid + " failed: " + e.Message);
            }
        }

        /// <summary>Every member online gets the guild as it is now.</summary>
        void TellGuild(JsonObject guild, int type, int sno)
        {
            JsonNode json = Program.Store.Read(() => GuildJson(guild));
            foreach (Session s in MembersOnline(guild))
            {
                Push(s, "S2C_GUILD_INFO", json.DeepClone(), s == this ? type : 0, s == this ? sno : 0);
            }
        }

        static List<Session> MembersOnline(JsonObject guild)
        {
            List<Session> list = new List<Session>();
            foreach (int uid in Program.Store.Read(() => MemberIds(guild)))
            {
                Session s = OnlineOf(uid);
                if (s != null) list.Add(s);
            }
            return list;
        }

        static Session OnlineOf(int uid)
        {
            lock (Online)
            {
                Session s;
                return Online.TryGetValue(uid, out s) ? s : null;
            }
        }

        static JsonObject FindGuild(Func<JsonObject, bool> match)
        {
            return Program.Store.Read(() =>
            {
                foreach (var kv in Program.Store.Shared("guilds"))
                {
                    if (kv.Value is JsonObject g && match(g)) return g;
                }
                return null;
            });
        }

        static JsonObject GuildOf(JsonObject player)
        {
            int id = Program.Store.Read(() => player["guildId"] == null ? 0 : (int)player["guildId"]);
            return id == 0 ? null : FindGuild(g => (int)g["guildId"] == id);
        }

        static List<int> MemberIds(JsonObject guild)
        {
            List<int> ids = new List<int>();
            foreach (JsonNode m in guild["members"].AsArray()) ids.Add((int)m["uid"]);
            return ids;
        }

        static JsonObject GuildJson(JsonObject guild)
        {
            if (guild == null)
            {
                return new JsonObject { ["guildId"] = 0 };
            }
            JsonObject json = guild.DeepClone().AsObject();
            json.Remove("chat");
            JsonArray members = new JsonArray();
            foreach (JsonNode m in guild["members"].AsArray())
            {
                JsonObject p = Program.Store.PlayerOfUid((int)m["uid"]);
                if (p == null) continue;
                members.Add(new JsonObject
                {
                    ["uid"] = (int)m["uid"], ["power"] = (int)m["power"], ["username"] = Name(p), ["lv"] = Num(p, "lv", 1),
                    ["stair"] = 0, ["star"] = 0, ["stairScore"] = 0, ["guildScore"] = 0,
                    // A member online now is told apart by the largest time; the others by when they left.
                    ["lastTime"] = OnlineOf((int)m["uid"]) != null ? int.MaxValue : LastTime(p),
                });
            }
            json["members"] = members;
            return json;
        }

        static JsonObject RowJson(JsonObject guild)
        {
            int totalLv = 0;
            foreach (int uid in MemberIds(guild))
            {
                JsonObject p = Program.Store.PlayerOfUid(uid);
                if (p != null) totalLv += Num(p, "lv", 1);
            }
            return new JsonObject
            {
                ["guildId"] = (int)guild["guildId"], ["guildName"] = (string)guild["guildName"], ["lv"] = (int)guild["lv"],
                ["guildImage"] = (int)guild["guildImage"], ["memberCount"] = guild["members"].AsArray().Count, ["totalLv"] = totalLv,
            };
        }

        static JsonObject FriendJson(JsonObject p)
        {
            Session s = OnlineOf(Uid(p));
            return new JsonObject { ["uid"] = Uid(p), ["username"] = Name(p), ["lv"] = Num(p, "lv", 1), ["status"] = s != null ? s.m_status : OFFLINE, ["friendShip"] = 0, ["lastTime"] = LastTime(p) };
        }

        /// <summary>When the player last left (kept by SocialLogout); never left: now.</summary>
        static int LastTime(JsonObject p) { return p["lastTime"] == null ? Now() : (int)p["lastTime"]; }

        /// <summary>A player's row of the rank lists: its level, its cards (copies) and its ladder place.</summary>
        static JsonObject RankJson(JsonObject p)
        {
            JsonNode stair = p["S2C_STAIR_INFO"];
            int cards = 0;
            foreach (JsonNode c in p["S2C_OWN_CARD_INFO"]?["cardList"]?.AsArray() ?? new JsonArray()) cards += (int)c["num"];
            return new JsonObject
            {
                ["uid"] = Uid(p), ["name"] = Name(p), ["lv"] = Num(p, "lv", 1), ["cardNum"] = cards,
                ["stair"] = (int?)stair?["stair"] ?? 0, ["star"] = (int?)stair?["star"] ?? 0, ["stairScore"] = (int?)stair?["stairScore"] ?? 0,
            };
        }

        static JsonObject ApplyJson(JsonObject p)
        {
            return new JsonObject { ["uid"] = Uid(p), ["username"] = Name(p), ["stair"] = 0, ["stairScore"] = 0 };
        }

        static void AddOf(JsonArray list, int uid, Func<JsonObject, JsonObject> json)
        {
            JsonObject p = Program.Store.PlayerOfUid(uid);
            if (p != null) list.Add(json(p));
        }

        static int Uid(JsonObject p) { return (int)p["S2C_LOGIN_CHAR_INFO"]["uid"]; }

        internal static string Name(JsonObject p) { return (string)p["S2C_LOGIN_CHAR_INFO"]["username"] ?? string.Empty; }

        static int Num(JsonObject p, string field, int def)
        {
            JsonNode n = p["S2C_LOGIN_CHAR_INFO"][field];
            return n == null ? def : (int)n;
        }

        static List<int> Ids(JsonObject p, string field)
        {
            List<int> ids = new List<int>();
            if (p[field] != null) foreach (JsonNode n in p[field].AsArray()) ids.Add((int)n);
            return ids;
        }

        static void AddId(JsonObject p, string field, int uid)
        {
            if (Ids(p, field).Contains(uid)) return;
            if (p[field] == null) p[field] = new JsonArray();
            p[field].AsArray().Add(uid);
        }

        static void RemoveId(JsonObject p, string field, int uid)
        {
            if (p[field] == null) return;
            JsonArray list = p[field].AsArray();
            for (int i = list.Count - 1; i >= 0; i--)
            {
                if ((int)list[i] == uid) list.RemoveAt(i);
            }
        }
    }
}
