// Stand-in for the game server (part of the stubs/GameServer console program): a battle on the
// battle socket. It holds no battle rules but these: each round the other side lays its deck's next
// card, every unit on the board hits the other side's hero by its card's attack, and the battle ends
// when a hero's life reaches 0. The sides, the opening hand, the decks and each round's mana come
// from the player's state (its "battle" entry, see newplayer.json) and from the battle's start
// request; the server keeps the hand, the cards laid and the units on the board, and answers each
// of the client's plays with the messages its code waits for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using teltaRix;

namespace GameServer
{
    public class Battle
    {
        /// <summary>A card laid as a unit of that side: its attack and life from the card's shipped CardConfig row.</summary>
        JsonObject Unit(JsonNode card, int position, int uid)
        {
            tcgData.CardConfig row = Session.Table<tcgData.CardConfig>().Find(c => c.ID == (int)card["cardId"]);
            return new JsonObject
            {
                ["cardId"] = row.ID, ["fighterId"] = m_nextFighter++, ["position"] = position, ["uid"] = uid, ["hp"] = row.Def, ["maxHp"] = row.Def, ["Atk"] = row.Atk,
            };
        }

        /// <summary>Confirm error of a play that the battle cannot take (a card not in the hand).</summary>
        public const int REFUSED = -1;

        // BATTLE_STATUS of the client: laying cards, and showing the round's events.
        const int STATUS_EMBATTLE = 4;
        const int STATUS_PLAY_RECORD = 8;

        /// <summary>The last battle start request of each player (game socket), by player key.</summary>
        static readonly Dictionary<string, object> Requests = new Dictionary<string, object>();
        /// <summary>The running battles, by the player's uid (a reconnect names only the uid).</summary>
        static readonly Dictionary<int, Battle> Running = new Dictionary<int, Battle>();

        public readonly string Key;
        readonly int m_uid;
        JsonObject m_start;
        JsonObject m_layout;
        readonly Queue<JsonNode> m_deck = new Queue<JsonNode>();
        readonly List<JsonObject> m_hand = new List<JsonObject>();
        readonly List<JsonObject> m_laid = new List<JsonObject>();
        readonly List<LayoutCard> m_laidCards = new List<LayoutCard>();
        readonly List<JsonObject> m_board = new List<JsonObject>();
        readonly Queue<JsonNode> m_oppDeck = new Queue<JsonNode>();
        readonly List<JsonObject> m_oppLaid = new List<JsonObject>();
        readonly List<JsonObject> m_oppBoard = new List<JsonObject>();
        int m_oppUid;
        int m_hp;
        int m_oppHp;
        /// <summary>The uid of the side whose hero is left standing, once one hero's life is 0.</summary>
        public int Winner;
        /// <summary>The battle socket of this battle's player (a said line goes to the other player's).</summary>
        public Session Socket;
        /// <summary>The other player fought in a friend or guild battle (0: none), by uid.</summary>
        public readonly int Foe;
        /// <summary>The request that started this battle (C2S_START_PVE's deck and stage, the arena's start), null for one started otherwise.</summary>
        public readonly object Request;
        int m_round;
        int m_nextIndex;
        int m_nextFighter = 1;
        bool m_layoutEnded;

        /// <summary>
        /// The battles played to their end, as replays: each battle's messages in the order sent,
        /// framed as on the socket (a replay file), and the list entry the replay list reads.
        /// </summary>
        static readonly List<KeyValuePair<JsonObject, byte[]>> Records = new List<KeyValuePair<JsonObject, byte[]>>();
        readonly System.IO.MemoryStream m_record = new System.IO.MemoryStream();
        readonly List<int> m_played = new List<int>();

        /// <summary>Keeps one message that the battle sent for its replay.</summary>
        public void Record(byte[] frame)
        {
            m_record.Write(frame, 0, frame.Length);
        }

        /// <summary>The replay list (fvf 1: the friends' battles, none here).</summary>
        public static JsonArray RecordList(bool fvf)
        {
            JsonArray list = new JsonArray();
            lock (Records)
            {
                if (!fvf) foreach (var r in Records) list.Add(r.Key.DeepClone());
            }
            return list;
        }

        public static byte[] RecordOf(string name)
        {
            lock (Records)
            {
                foreach (var r in Records) if ((string)r.Key["recordName"] == name) return r.Value;
            }
            return null;
        }

        /// <summary>Keeps the ended battle's replay (its end message recorded last).</summary>
        public void Keep()
        {
            JsonObject fighter = m_start["fighter"].AsObject(), opp = m_start["oppFighter"].AsObject();
            lock (Records)
            {
                JsonObject entry = new JsonObject
                {
                    ["recordIndex"] = Records.Count + 1,
                    ["recordName"] = "battle-" + (Records.Count + 1),
                    ["watchCount"] = 0,
                    ["name1"] = (string)fighter["name"],
                    ["name2"] = opp["name"] == null ? string.Empty : (string)opp["name"],
                    ["heroId1"] = fighter["job"] == null ? "0" : fighter["job"].ToJsonString(),
                    ["heroId2"] = opp["job"] == null ? "0" : opp["job"].ToJsonString(),
                    ["score1"] = 0, ["score2"] = 0, ["stair1"] = 0, ["stair2"] = 0,
                    // The lists as the replay list reads them: the text of a JSON array.
                    ["equipList1"] = "[]", ["equipList2"] = "[]",
                    ["cardList1"] = "[" + string.Join(",", m_played) + "]", ["cardList2"] = "[]",
                };
                Records.Add(new KeyValuePair<JsonObject, byte[]>(entry, m_record.ToArray()));
            }
        }

        public static void Remember(string key, object startRequest)
        {
            lock (Requests)
            {
                Requests[key] = startRequest;
            }
        }

        public static Battle OfUid(int uid)
        {
            lock (Running)
            {
                Battle b;
                return Running.TryGetValue(uid, out b) ? b : null;
            }
        }

        /// <summary>
        /// A new battle of the player under key, from the player's state and the battle's start
        /// request: the enemy is the boss that the request names, or in a friend or guild battle the
        /// other player (foe), by its uid and name.
        /// </summary>
        public Battle(string key, int foe)
        {
            Key = key;
            Foe = foe;
            JsonObject state = Program.Store.Player(key);
            JsonObject other = foe == 0 ? null : Program.Store.PlayerOfUid(foe);
            object request;
            lock (Requests)
            {
                Requests.Remove(key, out request);
            }
            Request = request;
            Program.Store.Read(() =>
            {
                JsonObject template = (state["battle"] ?? new JsonObject()).DeepClone().AsObject();
                JsonObject info = state["S2C_LOGIN_CHAR_INFO"].AsObject();
                JsonObject fighter = (template["fighter"] ?? new JsonObject()).AsObject();
                fighter["uid"] = (int)info["uid"];
                fighter["name"] = info["username"] == null ? string.Empty : (string)info["username"];
                JsonObject opp = (template["oppFighter"] ?? new JsonObject()).AsObject();
                C2S_BattleDeck deck = request as C2S_BattleDeck;
                if (deck != null && deck.bossId != 0)
                {
                    opp["uid"] = deck.bossId;
                }
                if (other != null)
                {
                    opp["uid"] = foe;
                    opp["name"] = Session.Name(other);
                }
                m_start = new JsonObject { ["fighter"] = fighter.DeepClone(), ["oppFighter"] = opp.DeepClone(), ["noChange"] = template["noChange"] == null ? 0 : (int)template["noChange"] };
                m_layout = (template["layout"] ?? new JsonObject()).AsObject().DeepClone().AsObject();
                foreach (JsonNode card in (template["hand"] ?? new JsonArray()).AsArray())
                {
                    m_hand.Add(NewCard(card));
                }
                foreach (JsonNode card in (template["deck"] ?? new JsonArray()).AsArray())
                {
                    m_deck.Enqueue(card);
                }
                foreach (JsonNode card in (template["oppDeck"] ?? new JsonArray()).AsArray())
                {
                    m_oppDeck.Enqueue(card);
                }
                return 0;
            });
            m_uid = (int)m_start["fighter"]["uid"];
            m_oppUid = m_start["oppFighter"]["uid"] == null ? 0 : (int)m_start["oppFighter"]["uid"];
            m_hp = m_start["fighter"]["hp"] == null ? 0 : (int)m_start["fighter"]["hp"];
            m_oppHp = m_start["oppFighter"]["hp"] == null ? 0 : (int)m_start["oppFighter"]["hp"];
            m_start["handCards"] = Cards(m_hand);
            lock (Running)
            {
                Running[m_uid] = this;
            }
        }

        JsonObject NewCard(JsonNode card)
        {
            JsonObject c = card.DeepClone().AsObject();
            c["cardIndex"] = ++m_nextIndex;
            c["uid"] = m_uid;
            return c;
        }

        static JsonArray Cards(List<JsonObject> cards)
        {
            JsonArray a = new JsonArray();
            foreach (JsonObject c in cards) a.Add(c.DeepClone());
            return a;
        }

        static T Build<T>(JsonNode json)
        {
            return (T)Messages.Build(typeof(T), json);
        }

        public S2C_BattleStartInfo Start()
        {
            return Build<S2C_BattleStartInfo>(m_start);
        }

        /// <summary>
        /// The kicked cards leave the hand for as many of the deck's next cards; the swap is the
        /// opening deal's only (none once the rounds have begun).
        /// </summary>
        public S2C_BattleChangeInfo ChangeCards(C2S_BattleChangeInfo req)
        {
            if (m_round > 0) return null;
            List<JsonObject> fresh = new List<JsonObject>();
            foreach (int index in req.cards)
            {
                JsonObject old = m_hand.Find(c => (int)c["cardIndex"] == index);
                if (old == null || m_deck.Count == 0) continue;
                m_hand.Remove(old);
                JsonObject card = NewCard(m_deck.Dequeue());
                m_hand.Add(card);
                fresh.Add(card);
            }
            m_start["handCards"] = Cards(m_hand);
            return Build<S2C_BattleChangeInfo>(new JsonObject { ["handCards"] = Cards(fresh) });
        }

        /// <summary>
        /// The next round's layout: its mana from the state, the deck's next card drawn (a new
        /// card carries its index; the hand's others come with none).
        /// </summary>
        public S2C_StartLayout NextRound()
        {
            m_round++;
            m_laid.Clear();
            m_laidCards.Clear();
            m_layoutEnded = false;
            JsonArray drawn = new JsonArray();
            if (m_deck.Count > 0)
            {
                JsonObject card = NewCard(m_deck.Dequeue());
                m_hand.Add(card);
                drawn.Add(card.DeepClone());
            }
            return Layout(drawn);
        }

        S2C_StartLayout Layout(JsonArray handCards)
        {
            JsonObject layout = m_layout.DeepClone().AsObject();
            layout["handCards"] = handCards;
            layout["cardNum"] = m_hand.Count;
            layout["serverTime"] = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            return Build<S2C_StartLayout>(layout);
        }

        /// <summary>
        /// A card laid on the grid: it leaves the hand and stands at the position asked as a new
        /// unit; null (refused) when the hand holds no card of that index.
        /// </summary>
        public S2C_LayoutReturn Lay(C2S_LayoutCard req)
        {
            JsonObject card = m_hand.Find(c => (int)c["cardIndex"] == req.cardIndex);
            if (card == null || m_layoutEnded)
            {
                return null;
            }
            m_hand.Remove(card);
            m_played.Add((int)card["cardId"]);
            JsonObject unit = Unit(card, req.position, m_uid);
            unit["card"] = card;
            m_laid.Add(unit);
            LayoutCard laid = new LayoutCard { cardIndex = req.cardIndex, position = req.position, side = req.side, targetId = req.targetId };
            m_laidCards.Add(laid);
            JsonObject plain = unit.DeepClone().AsObject();
            plain.Remove("card");
            return Build<S2C_LayoutReturn>(new JsonObject { ["success"] = 1, ["battleCards"] = new JsonArray(plain) });
        }

        /// <summary>The round's plays taken back: the cards go back to the hand.</summary>
        public void RollBack()
        {
            foreach (JsonObject unit in m_laid)
            {
                m_hand.Add(unit["card"].AsObject());
            }
            m_laid.Clear();
            m_laidCards.Clear();
        }

        /// <summary>The player's plays of the round, as a layout (for the replay).</summary>
        public S2C_BattleLayoutEvent PlayerLayout()
        {
            S2C_BattleLayoutEvent layout = new S2C_BattleLayoutEvent();
            for (int i = 0; i < m_laidCards.Count; i++)
            {
                LayoutCard c = m_laidCards[i];
                layout.events_Add(new LayoutEventInfo { cardId = (int)m_laid[i]["cardId"], position = c.position, side = c.side, targetId = c.targetId, cardIndex = c.cardIndex });
            }
            return layout;
        }

        /// <summary>The other side lays its deck's next card on its first free place (1-6).</summary>
        public S2C_BattleLayoutEvent EnemyLayout()
        {
            m_layoutEnded = true;
            JsonArray events = new JsonArray();
            int position = 1;
            while (m_oppBoard.Exists(u => (int)u["position"] == position)) position++;
            if (m_oppDeck.Count > 0 && position <= 6)
            {
                JsonNode card = m_oppDeck.Dequeue();
                JsonObject unit = Unit(card, position, m_oppUid);
                m_oppLaid.Add(unit);
                m_oppBoard.Add(unit);
                events.Add(new JsonObject { ["cardId"] = (int)unit["cardId"], ["position"] = position, ["cardIndex"] = ++m_nextIndex });
            }
            return Build<S2C_BattleLayoutEvent>(new JsonObject { ["events"] = events });
        }

        /// <summary>
        /// The round's events: each card laid opens (BATTLE_EVENT_OPEN), as the unit that it
        /// became, and the units stay on the board; then each unit on the board hits the other
        /// side's hero by its attack (BATTLE_EVENT_ATTACK), the player's first, until a hero's
        /// life is 0, which ends the battle (Winner).
        /// </summary>
        public S2C_BattleEvents RoundEvents()
        {
            JsonArray events = new JsonArray();
            foreach (JsonObject unit in m_laid)
            {
                JsonObject plain = unit.DeepClone().AsObject();
                plain.Remove("card");
                m_board.Add(plain);
            }
            foreach (JsonObject unit in m_laid.Concat(m_oppLaid))
            {
                JsonObject plain = unit.DeepClone().AsObject();
                plain.Remove("card");
                events.Add(new JsonObject
                {
                    ["eventType"] = 4,
                    ["events"] = new JsonArray(new JsonObject { ["attacker"] = (int)unit["uid"] + "_" + (int)unit["position"], ["battleCards"] = new JsonArray(plain) }),
                });
            }
            JsonArray hits = new JsonArray();
            foreach (JsonObject unit in m_board.Concat(m_oppBoard))
            {
                if (Winner != 0) break;
                bool mine = (int)unit["uid"] == m_uid;
                int atk = (int)unit["Atk"];
                int hp = mine ? (m_oppHp = Math.Max(0, m_oppHp - atk)) : (m_hp = Math.Max(0, m_hp - atk));
                JsonObject hero = new JsonObject { ["position"] = 0, ["uid"] = mine ? m_oppUid : m_uid, ["hp"] = hp, ["maxHp"] = (int)m_start[mine ? "oppFighter" : "fighter"]["maxHp"], ["damage"] = -atk };
                hits.Add(new JsonObject { ["attacker"] = (int)unit["uid"] + "_" + (int)unit["position"], ["canAtk"] = 1, ["battleCards"] = new JsonArray(hero) });
                if (hp == 0) Winner = mine ? m_uid : m_oppUid;
            }
            if (hits.Count > 0) events.Add(new JsonObject { ["eventType"] = 1, ["events"] = hits });
            m_laid.Clear();
            m_laidCards.Clear();
            m_oppLaid.Clear();
            return Build<S2C_BattleEvents>(new JsonObject { ["events"] = events });
        }

        /// <summary>A hero's life reached 0: the battle ends, the side left standing wins.</summary>
        public S2C_BattleEnd End()
        {
            lock (Running)
            {
                Running.Remove(m_uid);
            }
            return Build<S2C_BattleEnd>(new JsonObject { ["winner"] = Winner });
        }

        /// <summary>The player gave up: the other side wins.</summary>
        public S2C_BattleEnd GiveUp()
        {
            Winner = m_oppUid;
            return End();
        }

        /// <summary>
        /// The battle as it stands: the sides with the units on the board, the hand, the cards laid
        /// this round, the phase and the round.
        /// </summary>
        public S2C_BattleReconnectInfo Reconnect()
        {
            JsonObject start = m_start.DeepClone().AsObject();
            start["fighter"]["battleCards"] = Cards(m_board);
            start["oppFighter"]["battleCards"] = Cards(m_oppBoard);
            start["fighter"]["hp"] = m_hp;
            start["oppFighter"]["hp"] = m_oppHp;
            start["handCards"] = new JsonArray();
            List<JsonObject> hand = new List<JsonObject>(m_hand);
            foreach (JsonObject unit in m_laid) hand.Add(unit["card"].AsObject());
            S2C_BattleReconnectInfo info = new S2C_BattleReconnectInfo
            {
                battleStartInfo = Build<S2C_BattleStartInfo>(start),
                startLayout = Layout(Cards(hand)),
                battleStatus = m_layoutEnded ? STATUS_PLAY_RECORD : STATUS_EMBATTLE,
                round = m_round,
            };
            foreach (LayoutCard laid in m_laidCards) info.layoutCards_Add(laid);
            return info;
        }
    }
}
