/*
 * Encodes a list of nested Rank records, each as tag, length and body, and decodes them back in
 * order. The encoded size is cached in __size and cleared by the setter and by rankList_Add. The
 * getter returns a copy, so adding to that copy changes nothing here. Deserialize appends to
 * m_rankList, so decoding into a used object adds to its entries.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace teltaRix
{
    /// <summary>
    /// Server-to-client rank list: each entry a length-prefixed Rank under field 1. It carries no rank
    /// type; RankMgr tags the entries with the type it last asked for.
    /// </summary>
    public class S2C_RankInfo : IProto
    {
        private int __size;


        private List<Rank> m_rankList = new List<Rank>();
        public List<Rank> rankList { get { return m_rankList.ToList(); } set { m_rankList = value; __size = 0; } }
        public void rankList_Add(Rank _val) { m_rankList.Add(_val); __size = 0; }


        public S2C_RankInfo()
        {
        }

        public S2C_RankInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                // The size is recomputed only while the cache is 0, so an empty list yields 0 and
                // is recounted on each read. Nested Rank objects changed after this value is
                // cached are not reflected.
                if (__size == 0)
                {
                    foreach (var v in m_rankList)
                    {
                        __size += Serializer.GetSize_Varints(0x0a);
                        __size += Serializer.GetSize_Varints(v.__Size);
                        __size += v.__Size;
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
            foreach (var v in m_rankList)
            {
                Serializer.WriteVarints(bw, 0x0a);
                // The length written must match the bytes v.Serialize emits, since the reader uses
                // it to find where each Rank ends.
                Serializer.WriteVarints(bw, v.__Size);
                v.Serialize(bw);
            }
        }

        public void Deserialize(byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, (int)data.Length);
        }

        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int tag;
                // ReadVarints returns the number of bytes it consumed, which keeps length in step
                // with the stream.
                length -= Serializer.ReadVarints(br, out tag);
                var id = (byte)(tag >> 3);
                switch (id)
                {
                    case 0x01:
                        {
                            int len;
                            length -= Serializer.ReadVarints(br, out len);
                            var item = new Rank();
                            item.Deserialize(br, len);
                            length -= len;
                            m_rankList.Add(item);
                        }
                        break;
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
