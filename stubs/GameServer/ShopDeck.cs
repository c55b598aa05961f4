// Stand-in for the game server (part of the stubs/GameServer console program): what the shop's card
// packs and draws, the stage unlocks and a hero's skin change keep in the player's state. The cards
// come from the client's shipped tables (a pack's card list, a draw's pool); nothing is charged.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using tcgData;
using teltaRix;

namespace GameServer
{
    public partial class Session
    {
        /// <summary>GlobalConfig's row of the copies of a card kept; a card beyond them comes split.</summary>
        const int NORMAL_SINGLE_CARDNUM_MAX = 22;
        /// <summary>The rarity above which a card is kept once.</summary>
        const int RARE_SINGLE = 3;

        /// <summary>The rows of a config table as the client ships it (copied beside the program), read once.</summary>
        internal static List<T> Table<T>() { return TableRows<T>.Rows; }

        static class TableRows<T>
        {
            internal static readonly List<T> Rows = Read();

            static List<T> Read()
            {
                using (FileStream s = File.OpenRead(Path.Combine(AppContext.BaseDirectory, "ClientProto", typeof(T).Name + ".protodata")))
                {
                    return new tcgData_proto_ConfigSerializer0().DeserializeItems<T>(s, ProtoBuf.PrefixStyle.Base128, 1).ToList();
                }
            }
        }

        void RememberShopDeck(string name, object req)
        {
            JsonObject state = Program.Store.Player(m_key);
            Program.Store.Change(() =>
            {
                switch (name)
                {
                case "C2S_SHOP_BUY_CARD":
                    {
                        // The pack bought is kept (the shop leaves it out) and its cards join the player's.
                        ShopCardConfig pack = Table<ShopCardConfig>().Find(p => p.ID == ((C2S_ShopBuyIdInfo)req).id);
                        JsonArray rewards = new JsonArray();
                        if (pack != null)
                        {
                            List(Under(state, "S2C_SHOP_CARD_INFO"), "shopIndexList").Add(pack.ID);
                            foreach (string card in (pack.CardList ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries))
                            {
                                rewards.Add(GiveCard(state, int.Parse(card), 1));
                            }
                        }
                        m_answers["S2C_SHOP_CARD_REWARD"] = new JsonObject { ["rewards"] = rewards };
                    }
                    break;
                case "C2S_DRAW_REWARD_INFO":
                    {
                        // num cards at random from the pool of the draw pack asked for.
                        C2S_DrawCardInfo draw = (C2S_DrawCardInfo)req;
                        DrawPackConfig pack = Table<DrawPackConfig>().Find(p => p.ID == draw.id);
                        List<DrawPoolConfig> pool = pack == null ? new List<DrawPoolConfig>() : Table<DrawPoolConfig>().FindAll(r => r.ID == pack.RegularPool);
                        JsonArray rewards = new JsonArray();
                        for (int i = 0; i < draw.num && pool.Count > 0; i++)
                        {
                            DrawPoolConfig row = pool[Random.Shared.Next(pool.Count)];
                            rewards.Add(GiveCard(state, row.ItemID, row.Number));
                        }
                        m_answers["S2C_DRAW_REWARD_INFO"] = new JsonObject { ["rewards"] = rewards };
                    }
                    break;
                case "C2S_STAGE_BUY":
                    {
                        // A stage unlock bought is kept as the ticket the campaign plays.
                        int id = ((C2S_ShopBuyIdInfo)req).id;
                        JsonObject tickets = Under(state, "S2C_STAGE_TICKET_INFO");
                        tickets["bInit"] = 1;
                        if (FindBy(List(tickets, "stageTicketInfo"), "ticketId", id) == null)
                        {
                            List(tickets, "stageTicketInfo").Add(new JsonObject { ["ticketId"] = id, ["stageIndex"] = 0 });
                        }
                    }
                    break;
                case "C2S_HERO_CHANGE_SKIN":
                    {
                        // The skin worn is kept on that hero's favour; the answer names the hero alone.
                        C2S_HeroChangeSkin skin = (C2S_HeroChangeSkin)req;
                        JsonNode hero = FindBy(List(Under(state, "S2C_FAVOR_INFO"), "heroFavors"), "heroId", skin.heroId);
                        if (hero != null)
                        {
                            hero["skinId"] = skin.skinId;
                            m_answers["S2C_FAVOR_INFO"] = new JsonObject { ["bInit"] = 0, ["heroFavors"] = new JsonArray(hero.DeepClone()) };
                        }
                    }
                    break;
                }
            });
        }

        /// <summary>
        /// A card given: it joins the player's cards, or comes split once the player holds the copies
        /// that GlobalConfig allows (one of a card of rarity above 3); the reward as S2C_DrawCardInfo lists it.
        /// </summary>
        static JsonObject GiveCard(JsonObject state, int cardId, int num)
        {
            GlobalConfig max = Table<GlobalConfig>().Find(g => g.ID == NORMAL_SINGLE_CARDNUM_MAX);
            CardConfig row = Table<CardConfig>().Find(c => c.ID == cardId);
            JsonNode card = OwnCard(state, cardId);
            // A card of rarity above 3 is kept once, as the client's copy limit (LayoutArrayCard) has it.
            bool split = row != null && row.Rare > RARE_SINGLE ? (int)card["num"] >= 1 : max != null && (int)card["num"] >= max.Value;
            if (!split)
            {
                card["num"] = (int)card["num"] + num;
            }
            return new JsonObject { ["rewardId"] = cardId, ["rewardNum"] = num, ["split"] = split ? 1 : 0 };
        }

        /// <summary>The player's entry of that card (made with none).</summary>
        static JsonNode OwnCard(JsonObject state, int cardId)
        {
            JsonObject own = Under(state, "S2C_OWN_CARD_INFO");
            own["bInit"] = 1;
            JsonNode card = FindBy(List(own, "cardList"), "cardId", cardId);
            if (card == null)
            {
                card = new JsonObject { ["cardId"] = cardId, ["num"] = 0 };
                own["cardList"].AsArray().Add(card);
            }
            return card;
        }
    }
}
