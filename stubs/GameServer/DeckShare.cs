// Stand-in for the game server (part of the stubs/GameServer console program): the decks players
// share. A player shares one of its decks (C2S_START_SHOW_CARD), the deck store lists what players
// shared, by hero (C2S_SHOW_CARD_INFO), shows one of them (C2S_SHOW_CARD_DETAIL_INFO), and keeps
// the ones a player collects (C2S_SHOW_CARD_COLLECTION). Who may share (the ladder rank) is the
// client's check.
using System.Text.Json.Nodes;
using teltaRix;

namespace GameServer
{
    public partial class Session
    {
        /// <summary>
        /// The shared decks' requests: the answer's message is set here for the answers by head
        /// (false), or a deck or share that is not there is refused with its S2C_CONFIRM (true).
        /// </summary>
        bool AnswerDeckShare(string name, object req, int type, int sno)
        {
            JsonObject me = Program.Store.Player(m_key);
            JsonObject shares = Program.Store.Shared("showCards");
            int id = req is C2S_CommonIdInfo ? ((C2S_CommonIdInfo)req).id : 0;
            switch (name)
            {
            case "C2S_START_SHOW_CARD":
                {
                    JsonNode deck = Program.Store.Read(() => FindBy(me["S2C_GROUP_CARD_INFO"]?["groupCardInfo"], "cardIndex", id));
                    if (deck == null)
                    {
                        break;
                    }
                    Program.Store.Change(() =>
                    {
                        int index = shares["next"] == null ? 1 : (int)shares["next"];
                        shares["next"] = index + 1;
                        if (shares["list"] == null)
                        {
                            shares["list"] = new JsonArray();
                        }
                        JsonNode stair = me["S2C_STAIR_INFO"];
                        // The shared deck lists the equipment it holds, without the empty slots (-1).
                        JsonNode shown = deck.DeepClone();
                        JsonArray equips = new JsonArray();
                        foreach (JsonNode e in deck["equipList"]?.AsArray() ?? new JsonArray())
                        {
                            if ((int)e > 0) equips.Add((int)e);
                        }
                        shown["equipList"] = equips;
                        // Shown, the deck goes by the share's index, which its collecting names.
                        shown["cardIndex"] = index;
                        shares["list"].AsArray().Add(new JsonObject
                        {
                            ["showCardIndex"] = index, ["showCardName"] = deck["name"]?.DeepClone(), ["jobId"] = deck["jobId"]?.DeepClone(),
                            ["playerName"] = Name(me), ["stair"] = stair?["stair"]?.DeepClone(), ["stairScore"] = stair?["stairScore"]?.DeepClone(),
                            ["collectionTime"] = 0, ["deck"] = shown,
                        });
                    });
                    m_answers["S2C_SHOW_CARD_INFO"] = ShowCards(shares, 0);
                    return false;
                }
            case "C2S_SHOW_CARD_INFO":
                m_answers["S2C_SHOW_CARD_INFO"] = ShowCards(shares, id);
                return false;
            case "C2S_SHOW_CARD_DETAIL_INFO":
                {
                    JsonNode share = Program.Store.Read(() => FindBy(shares["list"], "showCardIndex", id));
                    if (share == null)
                    {
                        break;
                    }
                    m_answers["S2C_SHOW_CARD_DETAIL_INFO"] = Program.Store.Read(() => new JsonObject { ["groupCardInfo"] = share["deck"].DeepClone() });
                    return false;
                }
            case "C2S_SHOW_CARD_COLLECTION":
                {
                    JsonNode share = Program.Store.Read(() => FindBy(shares["list"], "showCardIndex", id));
                    if (share == null)
                    {
                        break;
                    }
                    // Kept under the answer's head, which the login sends again.
                    Program.Store.Change(() =>
                    {
                        JsonArray collected = List(Under(me, "S2C_SHOW_CARD_COLLECTION_INFO"), "collectionInfo");
                        if (FindBy(collected, "showCardIndex", id) == null)
                        {
                            share["collectionTime"] = (int)share["collectionTime"] + 1;
                            collected.Add(new JsonObject { ["showCardIndex"] = id, ["jobId"] = share["jobId"]?.DeepClone(), ["showCardName"] = share["showCardName"]?.DeepClone() });
                        }
                    });
                    return false;
                }
            default:
                return false;
            }
            Send("S2C_CONFIRM", type, sno, new S2C_ConfirmInfo { sessionId = 0, errorCode = NOT_FOUND, cno = sno });
            return true;
        }

        /// <summary>The decks shared for this hero (0: all), newest first.</summary>
        static JsonNode ShowCards(JsonObject shares, int jobId)
        {
            return Program.Store.Read(() =>
            {
                JsonArray list = new JsonArray();
                if (shares["list"] != null)
                {
                    foreach (JsonNode share in shares["list"].AsArray())
                    {
                        if (jobId == 0 || (share["jobId"] != null && (int)share["jobId"] == jobId))
                        {
                            list.Insert(0, share.DeepClone());
                        }
                    }
                }
                return (JsonNode)new JsonObject { ["showCardList"] = list };
            });
        }

        static JsonNode FindBy(JsonNode list, string field, int value)
        {
            if (list == null)
            {
                return null;
            }
            foreach (JsonNode item in list.AsArray())
            {
                if (item[field] != null && (int)item[field] == value)
                {
                    return item;
                }
            }
            return null;
        }
    }
}
