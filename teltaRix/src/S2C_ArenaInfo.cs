/*
 * Holds a player's arena run and converts it to and from a tag-prefixed byte stream. Five scalars
 * carry has flags and are written only when set. Three id lists and a list of nested cards are
 * written one tag per element. __Size sums the same fields in the same order that Serialize writes
 * them, and caches the result in __size until any setter or _Add call resets it. When the run is
 * nested in another message, this size becomes the run's length prefix. Deserialize consumes a
 * byte budget, filling the scalars and appending to the lists.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace teltaRix
{
    /// <summary>
    /// Server-to-client arena run, the fields ArenaData keeps: status (0 pve, else pvp), hero id, wins,
    /// losses and best win count as varints under fields 1 to 5, the hero ids to choose from as
    /// repeated varints under field 6, and each card of the run a length-prefixed CardInfo under
    /// field 7, and the two groups of cards offered for the deck as repeated varints under fields 8 and 9.
    /// </summary>
    public class S2C_ArenaInfo : IProto
    {
        /// <summary>
        /// Cached encoded size, where 0 means "recompute". Setters and the _Add methods reset it.
        /// </summary>
        private int __size;


        /// <summary>
        /// Decides whether status is written. Setting status to 0 still sets this flag, so 0 goes
        /// on the wire.
        /// </summary>
        private bool m_has_status;
        private int m_status;
        public int status
        {
            get { return m_status; }
            set {
                m_status = value;
                m_has_status = true;
                __size = 0;
            }
        }

        private bool m_has_heroId;
        private int m_heroId;
        public int heroId
        {
            get { return m_heroId; }
            set {
                m_heroId = value;
                m_has_heroId = true;
                __size = 0;
            }
        }

        private bool m_has_win;
        private int m_win;
        public int win
        {
            get { return m_win; }
            set {
                m_win = value;
                m_has_win = true;
                __size = 0;
            }
        }

        private bool m_has_fail;
        private int m_fail;
        public int fail
        {
            get { return m_fail; }
            set {
                m_fail = value;
                m_has_fail = true;
                __size = 0;
            }
        }

        private bool m_has_bestWin;
        private int m_bestWin;
        public int bestWin
        {
            get { return m_bestWin; }
            set {
                m_bestWin = value;
                m_has_bestWin = true;
                __size = 0;
            }
        }

        private List<int> m_heroIdList = new List<int>();
        /// <summary>
        /// The getter returns a ToList copy, so edits to that copy leave the message unchanged. The
        /// setter stores the given list itself.
        /// </summary>
        public List<int> heroIdList { get { return m_heroIdList.ToList(); } set { m_heroIdList = value; __size = 0; } }
        /// <summary>
        /// Appends in place and resets the cached size. This is the way to grow the list without
        /// rebuilding it.
        /// </summary>
        public void heroIdList_Add(int _val) { m_heroIdList.Add(_val); __size = 0; }

        private List<CardInfo> m_cardList = new List<CardInfo>();
        public List<CardInfo> cardList { get { return m_cardList.ToList(); } set { m_cardList = value; __size = 0; } }
        public void cardList_Add(CardInfo _val) { m_cardList.Add(_val); __size = 0; }

        private List<int> m_cardGroup1 = new List<int>();
        public List<int> cardGroup1 { get { return m_cardGroup1.ToList(); } set { m_cardGroup1 = value; __size = 0; } }
        public void cardGroup1_Add(int _val) { m_cardGroup1.Add(_val); __size = 0; }

        private List<int> m_cardGroup2 = new List<int>();
        public List<int> cardGroup2 { get { return m_cardGroup2.ToList(); } set { m_cardGroup2 = value; __size = 0; } }
        public void cardGroup2_Add(int _val) { m_cardGroup2.Add(_val); __size = 0; }


        public S2C_ArenaInfo()
        {
        }

        public S2C_ArenaInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                // Sums every present field from zero. A run with nothing set gives 0 and is
                // recomputed each call.
                if (__size == 0)
                {
                    if (m_has_status)
                    {
                        // The tags for fields 1 to 5 are field << 3 with varint wire type 0: 0x08
                        // = 8, 0x10 = 16, 0x18 = 24, 0x20 = 32, 0x28 = 40.
                        __size += Serializer.GetSize_Varints(0x08);
                        __size += Serializer.GetSize_Varints(status);
                    }
                    if (m_has_heroId)
                    {
                        __size += Serializer.GetSize_Varints(0x10);
                        __size += Serializer.GetSize_Varints(heroId);
                    }
                    if (m_has_win)
                    {
                        __size += Serializer.GetSize_Varints(0x18);
                        __size += Serializer.GetSize_Varints(win);
                    }
                    if (m_has_fail)
                    {
                        __size += Serializer.GetSize_Varints(0x20);
                        __size += Serializer.GetSize_Varints(fail);
                    }
                    if (m_has_bestWin)
                    {
                        __size += Serializer.GetSize_Varints(0x28);
                        __size += Serializer.GetSize_Varints(bestWin);
                    }
                    // Each hero id gets its own tag 0x30 (6 << 3 = 48). For example, three ids add
                    // three tags and three values.
                    foreach (var e in m_heroIdList)
                    {
                        __size += Serializer.GetSize_Varints(0x30);
                        __size += Serializer.GetSize_Varints(e);
                    }
                    foreach (var v in m_cardList)
                    {
                        // 0x3a is 7 << 3 | 2 = 58, a length-delimited field. Each card adds its
                        // tag, the varint of its size, and the size itself.
                        __size += Serializer.GetSize_Varints(0x3a);
                        __size += Serializer.GetSize_Varints(v.__Size);
                        __size += v.__Size;
                    }
                    foreach (var e in m_cardGroup1)
                    {
                        // 0x40 = 8 << 3 = 64 and 0x48 = 9 << 3 = 72, both varint fields, written
                        // one per element.
                        __size += Serializer.GetSize_Varints(0x40);
                        __size += Serializer.GetSize_Varints(e);
                    }
                    foreach (var e in m_cardGroup2)
                    {
                        __size += Serializer.GetSize_Varints(0x48);
                        __size += Serializer.GetSize_Varints(e);
                    }
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {
            // Writes into a growable memory buffer and returns its contents as a new array.
            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms);
            this.Serialize(bw);
            return ms.ToArray();
        }

        public void Serialize(BinaryWriter bw)
        {
            // The order matches __Size, and list elements keep their list order. A reader of these
            // lists sees the same sequence.
            if (m_has_status)
            {
                Serializer.WriteVarints(bw, 0x08);
                Serializer.WriteVarints(bw, status);
            }
            if (m_has_heroId)
            {
                Serializer.WriteVarints(bw, 0x10);
                Serializer.WriteVarints(bw, heroId);
            }
            if (m_has_win)
            {
                Serializer.WriteVarints(bw, 0x18);
                Serializer.WriteVarints(bw, win);
            }
            if (m_has_fail)
            {
                Serializer.WriteVarints(bw, 0x20);
                Serializer.WriteVarints(bw, fail);
            }
            if (m_has_bestWin)
            {
                Serializer.WriteVarints(bw, 0x28);
                Serializer.WriteVarints(bw, bestWin);
            }
            foreach (var e in m_heroIdList)
            {
                Serializer.WriteVarints(bw, 0x30);
                Serializer.WriteVarints(bw, e);
            }
            foreach (var v in m_cardList)
            {
                Serializer.WriteVarints(bw, 0x3a);
                // The length prefix is the card's __Size. It must match the bytes the card's
                // Serialize writes next.
                Serializer.WriteVarints(bw, v.__Size);
                v.Serialize(bw);
            }
            foreach (var e in m_cardGroup1)
            {
                Serializer.WriteVarints(bw, 0x40);
                Serializer.WriteVarints(bw, e);
            }
            foreach (var e in m_cardGroup2)
            {
                Serializer.WriteVarints(bw, 0x48);
                Serializer.WriteVarints(bw, e);
            }
        }

        public void Deserialize(byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            // The full array length is the budget. A null array throws here.
            this.Deserialize(br, (int)data.Length);
        }

        public void Deserialize(BinaryReader br, int length)
        {
            // length counts down the bytes left. Each ReadVarints returns the bytes it consumed.
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                // The byte cast keeps the field number from the tag with the wire type shifted
                // off.
                var id = (byte)(tag >> 3);
                switch (id)
                {
                    case 0x01:
                        // A repeated scalar field overwrites the earlier value, so the last one
                        // read wins.
                        length -= Serializer.ReadVarints(br, out m_status);
                        m_has_status = true;
                        break;
                    case 0x02:
                        length -= Serializer.ReadVarints(br, out m_heroId);
                        m_has_heroId = true;
                        break;
                    case 0x03:
                        length -= Serializer.ReadVarints(br, out m_win);
                        m_has_win = true;
                        break;
                    case 0x04:
                        length -= Serializer.ReadVarints(br, out m_fail);
                        m_has_fail = true;
                        break;
                    case 0x05:
                        length -= Serializer.ReadVarints(br, out m_bestWin);
                        m_has_bestWin = true;
                        break;
                    case 0x06:
                        {
                            int _val;
                            length -= Serializer.ReadVarints(br, out _val);
                            // Appended to the existing list, which Deserialize never clears.
                            m_heroIdList.Add(_val);
                        }
                        break;
                    case 0x07:
                        {
                            int len;
                            length -= Serializer.ReadVarints(br, out len);
                            var item = new CardInfo();
                            // The card parses exactly len bytes of the shared reader. The outer
                            // budget then drops by len. For example, a 1-byte tag, a 1-byte prefix
                            // and len = 12 cost 14 in all.
                            item.Deserialize(br, len);
                            length -= len;
                            m_cardList.Add(item);
                        }
                        break;
                    case 0x08:
                        {
                            int _val;
                            length -= Serializer.ReadVarints(br, out _val);
                            m_cardGroup1.Add(_val);
                        }
                        break;
                    case 0x09:
                        {
                            int _val;
                            length -= Serializer.ReadVarints(br, out _val);
                            m_cardGroup2.Add(_val);
                        }
                        break;
                    // Fields this class does not know are skipped by wire type, so parsing
                    // continues at the next tag.
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
