/*
 * Carries the state needed to rebuild a battle after a reconnect, and converts it to and from a
 * tag-prefixed byte stream. Two single sub-messages are present when non-null, with no has flag. A
 * list of sub-messages follows, each written under its own tag. Two scalars are guarded by has
 * flags. Every sub-message is written as a tag, the varint of its __Size, and its bytes. __Size
 * adds up the same pieces in the same order and caches the total until a setter or layoutCards_Add
 * resets it. Deserialize walks a byte budget and lets each sub-message read exactly its prefixed
 * length.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace teltaRix
{
    /// <summary>
    /// Server-to-client battle state for a reconnect: the battle start (fighters, hand) under field 1,
    /// the current round's layout under field 2, both length-prefixed; the cards already laid this round
    /// as length-prefixed LayoutCard entries under field 3 (BattleData's reconnect records), then the
    /// battle status and the round number as varints under fields 4 and 5.
    /// </summary>
    public class S2C_BattleReconnectInfo : IProto
    {
        private int __size;


        /// <summary>
        /// Null means the field is omitted from both __Size and Serialize. Assigning null removes
        /// it.
        /// </summary>
        private S2C_BattleStartInfo m_battleStartInfo;
        public S2C_BattleStartInfo battleStartInfo { get { return m_battleStartInfo; } set { m_battleStartInfo = value; __size = 0; } }

        private S2C_StartLayout m_startLayout;
        public S2C_StartLayout startLayout { get { return m_startLayout; } set { m_startLayout = value; __size = 0; } }

        private List<LayoutCard> m_layoutCards = new List<LayoutCard>();
        /// <summary>
        /// The getter returns a copy, and the setter stores the given list. layoutCards_Add appends
        /// in place and resets the cache.
        /// </summary>
        public List<LayoutCard> layoutCards { get { return m_layoutCards.ToList(); } set { m_layoutCards = value; __size = 0; } }
        public void layoutCards_Add(LayoutCard _val) { m_layoutCards.Add(_val); __size = 0; }

        /// <summary>
        /// The flag is set by assignment or parsing, even for 0. Only then is battleStatus written.
        /// </summary>
        private bool m_has_battleStatus;
        private int m_battleStatus;
        public int battleStatus
        {
            get { return m_battleStatus; }
            set {
                m_battleStatus = value;
                m_has_battleStatus = true;
                __size = 0;
            }
        }

        private bool m_has_round;
        private int m_round;
        public int round
        {
            get { return m_round; }
            set {
                m_round = value;
                m_has_round = true;
                __size = 0;
            }
        }


        public S2C_BattleReconnectInfo()
        {
        }

        public S2C_BattleReconnectInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    // Presence is tested by null rather than by a flag.
                    if (m_battleStartInfo != null)
                    {
                        // 0x0a = 1 << 3 | 2 = 10 and 0x12 = 2 << 3 | 2 = 18, both
                        // length-delimited.
                        __size += Serializer.GetSize_Varints(0x0a);
                        __size += Serializer.GetSize_Varints(m_battleStartInfo.__Size);
                        __size += m_battleStartInfo.__Size;
                    }
                    if (m_startLayout != null)
                    {
                        __size += Serializer.GetSize_Varints(0x12);
                        __size += Serializer.GetSize_Varints(m_startLayout.__Size);
                        __size += m_startLayout.__Size;
                    }
                    foreach (var v in m_layoutCards)
                    {
                        // 0x1a = 3 << 3 | 2 = 26. Each layout card costs its tag, its size prefix,
                        // and its body.
                        __size += Serializer.GetSize_Varints(0x1a);
                        __size += Serializer.GetSize_Varints(v.__Size);
                        __size += v.__Size;
                    }
                    if (m_has_battleStatus)
                    {
                        // 0x20 = 4 << 3 = 32 and 0x28 = 5 << 3 = 40, both varint fields.
                        __size += Serializer.GetSize_Varints(0x20);
                        __size += Serializer.GetSize_Varints(battleStatus);
                    }
                    if (m_has_round)
                    {
                        __size += Serializer.GetSize_Varints(0x28);
                        __size += Serializer.GetSize_Varints(round);
                    }
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {
            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms);
            this.Serialize(bw);
            return ms.ToArray();
        }

        public void Serialize(BinaryWriter bw)
        {
            if (m_battleStartInfo != null)
            {
                Serializer.WriteVarints(bw, 0x0a);
                // The prefix comes from the nested __Size and has to match what its Serialize
                // writes next.
                Serializer.WriteVarints(bw, m_battleStartInfo.__Size);
                m_battleStartInfo.Serialize(bw);
            }
            if (m_startLayout != null)
            {
                Serializer.WriteVarints(bw, 0x12);
                Serializer.WriteVarints(bw, m_startLayout.__Size);
                m_startLayout.Serialize(bw);
            }
            foreach (var v in m_layoutCards)
            {
                Serializer.WriteVarints(bw, 0x1a);
                Serializer.WriteVarints(bw, v.__Size);
                v.Serialize(bw);
            }
            if (m_has_battleStatus)
            {
                Serializer.WriteVarints(bw, 0x20);
                Serializer.WriteVarints(bw, battleStatus);
            }
            if (m_has_round)
            {
                Serializer.WriteVarints(bw, 0x28);
                Serializer.WriteVarints(bw, round);
            }
        }

        public void Deserialize(byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, (int)data.Length);
        }

        public void Deserialize(BinaryReader br, int length)
        {
            // length is the remaining budget. Reads subtract what they consume, and the loop ends
            // at 0.
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                var id = (byte)(tag >> 3);
                switch (id)
                {
                    case 0x01:
                        {
                            int len;
                            length -= Serializer.ReadVarints(br, out len);
                            // A second field 1 replaces the earlier object instead of merging into
                            // it.
                            m_battleStartInfo = new S2C_BattleStartInfo();
                            m_battleStartInfo.Deserialize(br, len);
                            length -= len;
                        }
                        break;
                    case 0x02:
                        {
                            int len;
                            length -= Serializer.ReadVarints(br, out len);
                            m_startLayout = new S2C_StartLayout();
                            m_startLayout.Deserialize(br, len);
                            length -= len;
                        }
                        break;
                    case 0x03:
                        {
                            int len;
                            length -= Serializer.ReadVarints(br, out len);
                            // Layout cards are appended in stream order to the existing list.
                            var item = new LayoutCard();
                            item.Deserialize(br, len);
                            length -= len;
                            m_layoutCards.Add(item);
                        }
                        break;
                    case 0x04:
                        // The last value read for field 4 wins.
                        length -= Serializer.ReadVarints(br, out m_battleStatus);
                        m_has_battleStatus = true;
                        break;
                    case 0x05:
                        length -= Serializer.ReadVarints(br, out m_round);
                        m_has_round = true;
                        break;
                    // Unknown field numbers are skipped using the tag's wire type.
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
