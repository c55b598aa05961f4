// Stand-in for the game server (part of the stubs/GameServer console program): what the PvP chest,
// arena, season, rank shop and favour (date) requests change in the player's state, and the answers
// that carry it. No game rules: a choice is only recorded, a chest taken only restarts its timer and gives the
// cards the player's state holds for it.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using tcgData;
using teltaRix;

namespace GameServer
{
    public partial class Session
    {
        /// <summary>The C2S_ARENA_INFO request kinds (LayoutArenaUI and its templates).</summary>
        const int ARENA_BUY = 1, ARENA_CHOOSE = 2, ARENA_REWARD = 3, ARENA_GIVE_UP = 4, ARENA_MATCH = 5;
        /// <summary>The C2S_FAVOR_INFO request kinds (TCG.ActionType).</summary>
        const int FAVOR_USE_CARD = 1;

        void RememberPvpFavour(string name, object req, int type, int sno)
        {
            JsonObject state = Program.Store.Player(m_key);
            Program.Store.Change(() =>
            {
                switch (name)
                {
                case "C2S_NEW_CHEST_REWARD":
                    {
                        // The chest taken starts its timer again from now; the chest info goes out first.
                        JsonObject chests = Under(state, "S2C_NEW_CHEST_INFO");
                        chests[((C2S_CommonIdInfo)req).id == 1 ? "normalChestStartTime" : "winChestStartTime"] = Now();
                        Send("S2C_NEW_CHEST_INFO", type, sno, Build("S2C_NEW_CHEST_INFO", null));
                    }
                    break;
                case "C2S_ARENA_INFO":
                    Arena(Under(state, "S2C_ARENA_INFO"), (C2S_ArenaInfo)req);
                    if (((C2S_ArenaInfo)req).type == ARENA_REWARD)
                    {
                        // The run's reward, as the player's state holds it, goes out before the run's end.
                        Send("S2C_ARENA_REWARD_INFO", type, sno, Build("S2C_ARENA_REWARD_INFO", null));
                    }
                    break;
                case "C2S_SEASON_WATCH":
                    // The ended season's review is seen.
                    Under(state, "S2C_STAIR_INFO")["oldStair"] = 0;
                    break;
                case "C2S_SEASON_REWARD":
                    // The stair chest is taken; the season's review shows after its reward.
                    Under(state, "S2C_STAIR_INFO")["stairChest"] = 0;
                    Under(state, "S2C_STAIR_INFO")["oldStair"] = 0;
                    break;
                case "C2S_STAIR_SHOP_BUY":
                    // The goods bought stay sold out until the shop is refreshed.
                    List(Under(state, "S2C_STAIR_SHOP_INFO"), "shopIndexList").Add(((C2S_CommonIdInfo)req).id);
                    break;
                case "C2S_STAIR_SHOP_REFRESH":
                    {
                        JsonObject shop = Under(state, "S2C_STAIR_SHOP_INFO");
                        shop["shopIndexList"] = new JsonArray();
                        shop["resetCount"] = (shop["resetCount"] == null ? 0 : (int)shop["resetCount"]) + 1;
                    }
                    break;
                case "C2S_FAVOR_INFO":
                    {
                        C2S_FavorInfo favor = (C2S_FavorInfo)req;
                        if (favor.type != FAVOR_USE_CARD)
                        {
                            break;
                        }
                        // The date action used is kept on that heroine; the answer names her alone.
                        JsonObject info = Under(state, "S2C_FAVOR_INFO");
                        foreach (JsonNode hero in List(info, "heroFavors"))
                        {
                            if (hero["heroId"] != null && (int)hero["heroId"] == favor.heroId)
                            {
                                List(hero.AsObject(), "usedCardIdList").Add(favor.cardId);
                                m_answers["S2C_FAVOR_INFO"] = new JsonObject { ["bInit"] = 0, ["heroFavors"] = new JsonArray(hero.DeepClone()) };
                            }
                        }
                    }
                    break;
                }
            });
        }

        /// <summary>The fails that end an arena run; a run over has this status, and its reward can be taken.</summary>
        const int ARENA_FAILS = 3, ARENA_OVER = 3;

        /// <summary>
        /// An arena battle's end counts as a win or a fail of the run; at the third fail, or at the
        /// wins of the last arena level (the client's LevelTexture rows, one per win count), the run is over.
        /// </summary>
        static void ArenaEnded(JsonObject arena, bool won)
        {
            string counted = won ? "win" : "fail";
            arena[counted] = (arena[counted] == null ? 0 : (int)arena[counted]) + 1;
            List<LevelTexture> levels = Table<LevelTexture>();
            if ((arena["fail"] != null && (int)arena["fail"] >= ARENA_FAILS) || (arena["win"] != null && (int)arena["win"] >= levels[levels.Count - 1].ID))
            {
                arena["status"] = ARENA_OVER;
            }
        }

        /// <summary>
        /// The arena run as the player steers it: bought, a hero or deck chosen, matching, given up
        /// or its reward taken.
        /// </summary>
        static void Arena(JsonObject arena, C2S_ArenaInfo req)
        {
            switch (req.type)
            {
            case ARENA_BUY:
                arena["status"] = 1;
                arena["heroId"] = -1;
                arena["win"] = 0;
                arena["fail"] = 0;
                arena["cardList"] = new JsonArray();
                break;
            case ARENA_CHOOSE:
                if (arena["heroId"] == null || (int)arena["heroId"] == -1)
                {
                    // The value is the 1-based place of the hero among those offered.
                    JsonArray offered = arena["heroIdList"] as JsonArray;
                    arena["heroId"] = offered != null && req.value >= 1 && req.value <= offered.Count ? (int)offered[req.value - 1] : req.value;
                }
                else
                {
                    // The value is the group of cards offered (1 or 2): its cards make the run's deck, which goes to matching.
                    JsonArray cards = new JsonArray();
                    foreach (JsonNode id in arena[req.value == 1 ? "cardGroup1" : "cardGroup2"].AsArray())
                    {
                        cards.Add(new JsonObject { ["cardId"] = (int)id, ["num"] = 1 });
                    }
                    arena["cardList"] = cards;
                    arena["status"] = 2;
                }
                break;
            case ARENA_MATCH:
                arena["status"] = 2;
                break;
            case ARENA_GIVE_UP:
            case ARENA_REWARD:
                arena["status"] = -1;
                arena["heroId"] = -1;
                break;
            }
        }
    }
}
