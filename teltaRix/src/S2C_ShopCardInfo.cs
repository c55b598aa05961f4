/*
 * Encodes an optional reset count under field 1 and a repeated list of integer indexes under field
 * 2. Each index is written as its own tag and varint rather than packed. The setters and
 * shopIndexList_Add clear the cached size in __size, so the next __Size read recounts. Deserialize
 * assigns fields directly and appends to the list, so decoding into a used object mixes old and
 * new indexes.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace teltaRix
{
    /// <summary>
    /// Server-to-client card shop offer, laid out as the stair and team shops: the resets used as a
    /// varint under field 1, each offered shop index a varint under field 2.
    /// </summary>
    public class S2C_ShopCardInfo : IProto
    {
        private int __size;


        /// <summary>
        /// Tells "not set" apart from 0: an unset count is left out of the encoding, while a count
        /// set to 0 is written as tag 0x08 and value 0.
        /// </summary>
        private bool m_has_resetCount;
        private int m_resetCount;
        public int resetCount
        {
            get { return m_resetCount; }
            set {
                m_resetCount = value;
                m_has_resetCount = true;
                __size = 0;
            }
        }

        private List<int> m_shopIndexList = new List<int>();
        public List<int> shopIndexList { get { return m_shopIndexList.ToList(); } set { m_shopIndexList = value; __size = 0; } }
        public void shopIndexList_Add(int _val) { m_shopIndexList.Add(_val); __size = 0; }


        public S2C_ShopCardInfo()
        {
        }

        public S2C_ShopCardInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_resetCount)
                    {
                        __size += Serializer.GetSize_Varints(0x08);
                        __size += Serializer.GetSize_Varints(resetCount);
                    }
                    foreach (var e in m_shopIndexList)
                    {
                        // Example: indexes 3 and 7 add two entries, each a tag 0x10 plus one
                        // varint. A repeated value is written again, since duplicates are kept.
                        __size += Serializer.GetSize_Varints(0x10);
                        __size += Serializer.GetSize_Varints(e);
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
            if (m_has_resetCount)
            {
                Serializer.WriteVarints(bw, 0x08);
                Serializer.WriteVarints(bw, resetCount);
            }
            foreach (var e in m_shopIndexList)
            {
                Serializer.WriteVarints(bw, 0x10);
                Serializer.WriteVarints(bw, e);
            }
        }

        public void Deserialize(byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, (int)data.Length);
        }

        public void Deserialize(BinaryReader br, int length)
        {
            // The loop exits once the bytes consumed reach the budget given by the caller.
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                var id = (byte)(tag >> 3);
                switch (id)
                {
                    // If field 1 appears more than once, the last value read wins.
                    case 0x01:
                        // This reads straight into m_resetCount, skipping the setter, so __size is
                        // not cleared here.
                        length -= Serializer.ReadVarints(br, out m_resetCount);
                        m_has_resetCount = true;
                        break;
                    case 0x02:
                        {
                            int _val;
                            length -= Serializer.ReadVarints(br, out _val);
                            m_shopIndexList.Add(_val);
                        }
                        break;
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
