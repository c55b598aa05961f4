/*
 * Holds a watched player's profile and turns it into and out of protobuf wire format through the
 * shared Serializer helpers. Each scalar field pairs its value with a presence flag, which its
 * setter or Deserialize sets, and only present fields are sized and written. The hero ids go out
 * once per element. Every setter and heroIdList_Add zero the cached size, so __Size recomputes it
 * on its next read. __Size and Serialize walk the fields in the same order with the same tags.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace teltaRix
{
    /// <summary>
    /// Server-to-client profile of a watched player (a friend, a guild member, a rank entry): level,
    /// best win streak, the ids of its heroes, stair, stars, stair score and guild name, fields 1 to 7
    /// in that order; the hero ids are repeated varints under field 3, the guild name a string.
    /// </summary>
    public class S2C_WatchInfo : IProto
    {
        /// <summary>
        /// Cached encoded length, where 0 means not computed yet; the setters put it back to 0. A
        /// message with no field set also stays at 0 and is summed again on each read.
        /// </summary>
        private int __size;


        /// <summary>
        /// Set by the lv setter or when field 1 is read; only then is lv sized and written. An lv
        /// that was never set is not sent, but lv = 0 set explicitly is.
        /// </summary>
        private bool m_has_lv;
        private int m_lv;
        public int lv
        {
            get { return m_lv; }
            set {
                m_lv = value;
                m_has_lv = true;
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
        /// The getter returns a copy made by ToList, so adding to that copy changes neither the
        /// message nor its cached size; use heroIdList_Add. The setter keeps the list it is given
        /// and resets the size.
        /// </summary>
        public List<int> heroIdList { get { return m_heroIdList.ToList(); } set { m_heroIdList = value; __size = 0; } }
        public void heroIdList_Add(int _val) { m_heroIdList.Add(_val); __size = 0; }


        private bool m_has_stair;
        private int m_stair;
        public int stair
        {
            get { return m_stair; }
            set {
                m_stair = value;
                m_has_stair = true;
                __size = 0;
            }
        }


        private bool m_has_star;
        private int m_star;
        public int star
        {
            get { return m_star; }
            set {
                m_star = value;
                m_has_star = true;
                __size = 0;
            }
        }


        private bool m_has_stairScore;
        private int m_stairScore;
        public int stairScore
        {
            get { return m_stairScore; }
            set {
                m_stairScore = value;
                m_has_stairScore = true;
                __size = 0;
            }
        }


        private bool m_has_guildName;
        private string m_guildName;
        public string guildName
        {
            get { return m_guildName; }
            set {
                m_guildName = value;
                m_has_guildName = true;
                __size = 0;
            }
        }


        public S2C_WatchInfo()
        {
        }

        public S2C_WatchInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        /// <summary>
        /// Sums a tag size and a value size for each present field. Example: lv = 5 and heroIdList
        /// [3, 200] give 2 bytes for 0x08 and 5, then 2 for 0x18 and 3, then 3 for 0x18 and 200
        /// (200 needs two varint bytes), 7 in all.
        /// </summary>
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_lv)
                    {
                        __size += Serializer.GetSize_Varints(0x08);
                        __size += Serializer.GetSize_Varints(lv);
                    }
                    if (m_has_bestWin)
                    {
                        __size += Serializer.GetSize_Varints(0x10);
                        __size += Serializer.GetSize_Varints(bestWin);
                    }
                    // Each hero id carries its own 0x18 tag (field 3, wire type 0) rather than one
                    // packed block. An empty list adds nothing.
                    foreach (var e in m_heroIdList)
                    {
                        __size += Serializer.GetSize_Varints(0x18);
                        __size += Serializer.GetSize_Varints(e);
                    }
                    if (m_has_stair)
                    {
                        __size += Serializer.GetSize_Varints(0x20);
                        __size += Serializer.GetSize_Varints(stair);
                    }
                    if (m_has_star)
                    {
                        __size += Serializer.GetSize_Varints(0x28);
                        __size += Serializer.GetSize_Varints(star);
                    }
                    if (m_has_stairScore)
                    {
                        __size += Serializer.GetSize_Varints(0x30);
                        __size += Serializer.GetSize_Varints(stairScore);
                    }
                    if (m_has_guildName)
                    {
                        // 0x3a is field 7 with wire type 2 (length-delimited), the only such field
                        // in this message.
                        __size += Serializer.GetSize_Varints(0x3a);
                        __size += Serializer.GetSize_String(guildName);
                    }
                }
                return __size;
            }
        }

        /// <summary>
        /// The BinaryWriter overload lets a containing message write this one straight into its own
        /// stream.
        /// </summary>
        public byte[] Serialize()
        {
            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms);
            this.Serialize(bw);
            return ms.ToArray();
        }

        /// <summary>
        /// The tag byte is the field number &lt;&lt; 3 | wire type, so 0x10 is field 2 as a varint.
        /// Keep the order and tags here matched with __Size.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            if (m_has_lv)
            {
                Serializer.WriteVarints(bw, 0x08);
                Serializer.WriteVarints(bw, lv);
            }
            if (m_has_bestWin)
            {
                Serializer.WriteVarints(bw, 0x10);
                Serializer.WriteVarints(bw, bestWin);
            }
            foreach (var e in m_heroIdList)
            {
                Serializer.WriteVarints(bw, 0x18);
                Serializer.WriteVarints(bw, e);
            }
            if (m_has_stair)
            {
                Serializer.WriteVarints(bw, 0x20);
                Serializer.WriteVarints(bw, stair);
            }
            if (m_has_star)
            {
                Serializer.WriteVarints(bw, 0x28);
                Serializer.WriteVarints(bw, star);
            }
            if (m_has_stairScore)
            {
                Serializer.WriteVarints(bw, 0x30);
                Serializer.WriteVarints(bw, stairScore);
            }
            if (m_has_guildName)
            {
                Serializer.WriteVarints(bw, 0x3a);
                Serializer.WriteString(bw, guildName);
            }
        }

        public void Deserialize(byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, (int)data.Length);
        }

        /// <summary>
        /// length is this message's byte budget; each read subtracts the bytes it consumed, and the
        /// loop ends at 0 or below. Fields may arrive in any order, and a later copy of a scalar
        /// overwrites the earlier one. Nothing is cleared first, so reading into a used instance
        /// appends to its hero ids.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                // The shift drops the three wire-type bits, and only the field number picks the
                // case: tag 0x28 gives 5, which is star.
                var id = (byte)(tag >> 3);
                switch (id)
                {
                    case 0x01:
                        length -= Serializer.ReadVarints(br, out m_lv);
                        m_has_lv = true;
                        break;
                    case 0x02:
                        length -= Serializer.ReadVarints(br, out m_bestWin);
                        m_has_bestWin = true;
                        break;
                    // Field 3 repeats: each occurrence appends one id, so the ids keep the order
                    // they arrived in.
                    case 0x03:
                        int _val;
                        length -= Serializer.ReadVarints(br, out _val);
                        m_heroIdList.Add(_val);
                        break;
                    case 0x04:
                        length -= Serializer.ReadVarints(br, out m_stair);
                        m_has_stair = true;
                        break;
                    case 0x05:
                        length -= Serializer.ReadVarints(br, out m_star);
                        m_has_star = true;
                        break;
                    case 0x06:
                        length -= Serializer.ReadVarints(br, out m_stairScore);
                        m_has_stairScore = true;
                        break;
                    case 0x07:
                        length -= Serializer.ReadString(br, out m_guildName);
                        m_has_guildName = true;
                        break;
                    // Unknown field numbers go to SkipField with the whole tag, wire type
                    // included. The bytes it reports come off the budget, so the fields after it
                    // stay aligned.
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
