/*
 * Encodes a list of unlocked ids as one varint entry under tag 0x08 per id and decodes them in
 * wire order. __Size sums the tag and value sizes and caches the total in __size until the setter
 * or unlockList_Add clears it. Serialize emits the same pieces, so the two must stay matched.
 * Decoding adds to the existing list, so a reused object keeps its old ids.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace teltaRix
{
    /// <summary>
    /// Server-to-client unlocked functions: each unlocked id a varint under field 1.
    /// </summary>
    public class S2C_UnlockInfo : IProto
    {
        private int __size;


        private List<int> m_unlockList = new List<int>();
        /// <summary>
        /// The getter returns a copy, so an Add on the returned list does not reach the message.
        /// </summary>
        public List<int> unlockList { get { return m_unlockList.ToList(); } set { m_unlockList = value; __size = 0; } }
        public void unlockList_Add(int _val) { m_unlockList.Add(_val); __size = 0; }


        public S2C_UnlockInfo()
        {
        }

        public S2C_UnlockInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    foreach (var e in m_unlockList)
                    {
                        // Example: ids 2, 2 and 8 give three entries, with the duplicate kept,
                        // each costing the tag size plus the value size.
                        __size += Serializer.GetSize_Varints(0x08);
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
            foreach (var e in m_unlockList)
            {
                Serializer.WriteVarints(bw, 0x08);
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
            // length starts at the array length or the caller's budget and falls by each read's
            // byte count until it reaches zero.
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                var id = (byte)(tag >> 3);
                switch (id)
                {
                    case 0x01:
                        {
                            int _val;
                            length -= Serializer.ReadVarints(br, out _val);
                            m_unlockList.Add(_val);
                        }
                        break;
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
