// Stand-in for the game server (part of the stubs/GameServer console program): what a guild's
// members do together. The guild's boss (from the settings, kept in the guild), the applications
// to a guild that does not take members at once, the decks shown in the guild's chat, and the
// challenges posted there: started, withdrawn, or taken by a member (both then given a battle
// room against each other, as a friend's challenge does; a challenge with no deck, the deck
// chooser's Back, is refused). No rules beyond these: no costs, rewards or limits.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using teltaRix;

namespace GameServer
{
    public partial class Session
    {
        const int SHARE = 2, BATTLE = 3;

        /// <summary>
        /// The asks answered by head (C2S_GUILD_PVE_INFO, C2S_GUILD_VIEW_APPLY,
        /// C2S_GUILD_VIEW_GROUP_CARD): their message is set here; an error where there is nothing
        /// to answer from.
        /// </summary>
        int GuildAnswer(JsonObject me, string name, object req)
        {
            JsonObject guild = GuildOf(me);
            if (guild == null)
            {
                return NOT_FOUND;
            }
            switch (name)
            {
            case "C2S_GUILD_PVE_INFO":
                Program.Store.Change(() =>
                {
                    if (guild["boss"] == null) guild["boss"] = new JsonObject { ["bossId"] = Program.Settings.GuildBossId, ["bossHp"] = Program.Settings.GuildBossHp, ["bossCount"] = 0 };
                });
                m_answers["S2C_GUILD_PVE_INFO"] = Program.Store.Read(() => guild["boss"].DeepClone());
                return 0;
            case "C2S_GUILD_VIEW_APPLY":
                m_answers["S2C_GUILD_VIEW_APPLY"] = Program.Store.Read(() =>
                {
                    JsonArray list = new JsonArray();
                    foreach (int uid in Ids(guild, "applies")) AddOf(list, uid, p => new JsonObject { ["uid"] = Uid(p), ["username"] = Name(p), ["lv"] = Num(p, "lv", 1) });
                    return (JsonNode)new JsonObject { ["applyList"] = list };
                });
                return 0;
            default:
                JsonNode chat = Program.Store.Read(() => guild["chat"].AsArray().FirstOrDefault(c => c["deck"] != null && (int)c["guildInfoIndex"] == ((C2S_CommonIdInfo)req).id));
                if (chat == null)
                {
                    return NOT_FOUND;
                }
                m_answers["S2C_VIEW_GROUP_CARD"] = Program.Store.Read(() => new JsonObject { ["groupCardInfo"] = chat["deck"].DeepClone() });
                return 0;
            }
        }

        /// <summary>
        /// A join to a guild whose recruiting is closed, kept as an application; an application
        /// accepted (the player joins, unless it joined another guild meanwhile) or refused; a
        /// deck shown in the guild's chat; a challenge started, withdrawn or taken.
        /// </summary>
        int GuildPlay(JsonObject me, string name, object req, int type, int sno)
        {
            JsonObject guild = name == "C2S_GUILD_JOIN" ? FindGuild(g => (int)g["guildId"] == ((C2S_GuildInfo)req).id) : GuildOf(me);
            if (guild == null)
            {
                return NOT_FOUND;
            }
            switch (name)
            {
            case "C2S_GUILD_JOIN":
                Program.Store.Change(() => AddId(guild, "applies", m_uid));
                return 0;
            case "C2S_GUILD_JOIN_APPLY":
                {
                    C2S_GuildJoinApplyInfo answer = (C2S_GuildJoinApplyInfo)req;
                    JsonObject other = Program.Store.PlayerOfUid(answer.uid);
                    if (other == null || !Program.Store.Read(() => Ids(guild, "applies")).Contains(answer.uid))
                    {
                        return NOT_FOUND;
                    }
                    Program.Store.Change(() => RemoveId(guild, "applies", answer.uid));
                    if (answer.agree == 1 && GuildOf(other) == null)
                    {
                        JoinGuild(guild, other, OnlineOf(answer.uid), type, sno);
                    }
                    return 0;
                }
            case "C2S_GUILD_SHOW_GROUP_CARD":
                {
                    JsonNode deck = Program.Store.Read(() => FindBy(me["S2C_GROUP_CARD_INFO"]?["groupCardInfo"], "cardIndex", ((C2S_CommonIdInfo)req).id));
                    if (deck == null)
                    {
                        return NOT_FOUND;
                    }
                    PostGuild(guild, Entry(me, guild, SHARE, e =>
                    {
                        e["heroId"] = deck["jobId"]?.DeepClone();
                        e["groupCardName"] = deck["name"]?.DeepClone();
                        // Without the empty equipment slots (-1), as a deck shared in the deck store.
                        e["deck"] = deck.DeepClone();
                        e["deck"]["equipList"] = new JsonArray(deck["equipList"]?.AsArray().Where(q => (int)q > 0).Select(q => (JsonNode)(int)q).ToArray() ?? new JsonNode[0]);
                    }), true, type, sno);
                    return 0;
                }
            case "C2S_GUILD_START_CHALLENGE":
                // The deck chooser's Back (-1) names no deck: no challenge.
                if (((C2S_CommonIdInfo)req).id < 0)
                {
                    return NOT_FOUND;
                }
                CloseChallenge(guild, m_uid, null, 0, 0);
                PostGuild(guild, Entry(me, guild, BATTLE, e => e["chat"] = string.Empty), true, type, sno);
                return 0;
            case "C2S_GUILD_CANCEL_CHALLENGE":
                CloseChallenge(guild, m_uid, me, type, sno);
                return 0;
            default:
                {
                    int poster = ((C2S_GuildChallenge)req).oppUid;
                    Session peer = OnlineOf(poster);
                    if (((C2S_GuildChallenge)req).deckId < 0 || poster == m_uid || peer == null || !CloseChallenge(guild, poster, me, type, sno))
                    {
                        return NOT_FOUND;
                    }
                    peer.SendRoom("BATTLE_FRIEND", m_uid, 0, 0);
                    SendRoom("BATTLE_FRIEND", poster, type, sno);
                    return 0;
                }
            }
        }

        /// <summary>
        /// The poster's open challenge leaves the guild's chat; the members online get it back with
        /// the player who closed it as its opponent (the poster itself when withdrawn). Whether
        /// there was one.
        /// </summary>
        bool CloseChallenge(JsonObject guild, int poster, JsonObject by, int type, int sno)
        {
            JsonObject open = null;
            Program.Store.Change(() =>
            {
                JsonArray list = guild["chat"].AsArray();
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    if ((int)list[i]["rtype"] == BATTLE && (int)list[i]["uid"] == poster)
                    {
                        open = list[i].AsObject();
                        list.RemoveAt(i);
                    }
                }
            });
            if (open != null && by != null)
            {
                open["oppUid"] = Uid(by);
                open["oppUsername"] = Name(by);
                PostGuild(guild, open, false, type, sno);
            }
            return open != null;
        }

        /// <summary>A new entry of the guild's chat by this player.</summary>
        JsonObject Entry(JsonObject me, JsonObject guild, int rtype, Action<JsonObject> fill)
        {
            JsonObject e = Program.Store.Read(() => new JsonObject
            {
                ["rtype"] = rtype, ["uid"] = m_uid, ["username"] = Name(me), ["guildInfoIndex"] = guild["chat"].AsArray().Select(c => (int)c["guildInfoIndex"]).DefaultIfEmpty(0).Max() + 1, ["chatTime"] = Now(),
            });
            fill(e);
            return e;
        }

        /// <summary>The entry goes to every member online (kept in the guild's chat if keep).</summary>
        void PostGuild(JsonObject guild, JsonObject entry, bool keep, int type, int sno)
        {
            if (keep)
            {
                Program.Store.Change(() => guild["chat"].AsArray().Add(entry));
            }
            foreach (Session s in MembersOnline(guild))
            {
                Push(s, "S2C_GUILD_INTERACTIVE_INFO", Program.Store.Read(() => new JsonObject { ["interactiveList"] = new JsonArray(entry.DeepClone()) }), s == this ? type : 0, s == this ? sno : 0);
            }
        }
    }
}
