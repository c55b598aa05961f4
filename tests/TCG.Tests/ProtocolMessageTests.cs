using System;
using System.Collections.Generic;
using System.Linq;
using teltaRix;
using Xunit;

namespace TCG.Tests
{
    // The client/server messages (part 004), sent as the client's Packet does (IProto.Serialize)
    // and parsed as its PacketParser does (the message's byte[] constructor).
    public class ProtocolMessageTests
    {
        static T Parse<T>(IProto message)
        {
            return (T)Activator.CreateInstance(typeof(T), message.Serialize());
        }

        static BattleCard Card(int fighterId, int atk, int hp)
        {
            return new BattleCard { fighterId = fighterId, cardId = 3000 + fighterId, position = fighterId % 5, Atk = atk, hp = hp, maxHp = hp,
                uid = 7, magic = 2, maxMagic = 4, auraId = 9, bHero = 1, buffList = new List<int> { 11, 12 }, equipList = new List<int> { -1, 40 } };
        }

        [Fact]
        public void BattleStart_WithFightersCarryingBattleCards_ParsesBack()
        {
            var fighter = new FighterInfo { name = "me", job = 2, hp = 30, uid = 7 };
            fighter.battleCards_Add(Card(1, 3, 4));
            fighter.battleCards_Add(Card(2, 5, 6));
            var start = new S2C_BattleStartInfo { fighter = fighter, oppFighter = new FighterInfo { name = "you", job = 1, hp = 28 }, battleType = 3 };

            var parsed = Parse<S2C_BattleStartInfo>(start);

            Assert.Equal("me", parsed.fighter.name);
            Assert.Equal(30, parsed.fighter.hp);
            Assert.Equal(new[] { 1, 2 }, parsed.fighter.battleCards.Select(c => c.fighterId));
            var card = parsed.fighter.battleCards[1];
            Assert.Equal(new[] { 3002, 2, 5, 6, 6, 7, 2, 4, 9, 1 },
                new[] { card.cardId, card.position, card.Atk, card.hp, card.maxHp, card.uid, card.magic, card.maxMagic, card.auraId, card.bHero });
            Assert.Equal(new[] { 11, 12 }, card.buffList);
            Assert.Equal(new[] { -1, 40 }, card.equipList);
            Assert.Equal("you", parsed.oppFighter.name);
            Assert.Empty(parsed.oppFighter.battleCards);
            Assert.Equal(3, parsed.battleType);
        }

        // A nested card's length prefix is its predicted __Size: negative values (ten-byte varints)
        // and large ones must be counted as written, or the fields after the cards are misread.
        [Fact]
        public void BattleCardsWithNegativeAndLargeValues_KeepTheFieldsAfterThemInStep()
        {
            var layout = new S2C_StartLayout { magic = 1 };
            var hurt = Card(4, -2, 0);
            hurt.damage = 1 << 20;
            layout.battleCards_Add(hurt);
            layout.battleCards_Add(Card(5, 300, 200));
            layout.serverTime = 1700000000;

            var bytes = layout.Serialize();
            var parsed = new S2C_StartLayout(bytes);

            Assert.Equal(layout.__Size, bytes.Length);
            Assert.Equal(new[] { -2, 300 }, parsed.battleCards.Select(c => c.Atk));
            Assert.Equal(1 << 20, parsed.battleCards[0].damage);
            Assert.Equal(1700000000, parsed.serverTime);
        }

        // The deck the client saves (NetSender.C2S_GROUPCARD_INFO): a name in multi-byte UTF-8, the
        // cards as nested messages and empty equipment slots as -1.
        [Fact]
        public void SavedDeck_WithMultiByteNameCardsAndEmptySlots_ParsesBack()
        {
            var deck = new C2S_GroupCardInfo
            {
                groupCardInfo = new teltaRix.GroupCardInfo
                {
                    cardIndex = 2, jobId = 101, name = "新卡组 é",
                    cardList = new List<teltaRix.CardInfo> { new teltaRix.CardInfo { cardId = 1001, num = 2 }, new teltaRix.CardInfo { cardId = 1002, num = 1 } },
                    equipList = new List<int> { -1, -1, 5, -1 },
                }
            };

            var parsed = Parse<C2S_GroupCardInfo>(deck).groupCardInfo;

            Assert.Equal(new[] { 2, 101 }, new[] { parsed.cardIndex, parsed.jobId });
            Assert.Equal("新卡组 é", parsed.name);
            Assert.Equal(new[] { "1001x2", "1002x1" }, parsed.cardList.Select(c => c.cardId + "x" + c.num));
            Assert.Equal(new[] { -1, -1, 5, -1 }, parsed.equipList);
        }

        // A field this build does not know (as from a newer server) is skipped by its wire type,
        // so the fields after it still read right.
        [Fact]
        public void UnknownFieldBeforeKnownOnes_IsSkipped()
        {
            static byte[] With(byte[] unknown, IProto message) { return unknown.Concat(message.Serialize()).ToArray(); }

            var rank = new Rank(With(new byte[] { 11 << 3, 8 }, new Rank { uid = 5, name = "Ann" }));
            var ev = new EventInfo(With(new byte[] { 9 << 3, 8 }, new EventInfo { eventType = 2, buffId = 6 }));
            var chat = new GuildInteractiveInfo(With(new byte[] { (14 << 3) | 2, 1, 8 }, new GuildInteractiveInfo { rtype = 1, username = "Bob" }));
            var card = new BattleCard(With(new byte[] { (15 << 3) | 5, 0, 0, 0, 16 }, new BattleCard { cardId = 7, hp = 9 }));

            Assert.Equal(new object[] { 5, "Ann", 2, 6, 1, "Bob", 7, 9 }, new object[] { rank.uid, rank.name, ev.eventType, ev.buffId, chat.rtype, chat.username, card.cardId, card.hp });
        }
    }
}
