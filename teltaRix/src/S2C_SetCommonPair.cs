/*
 * Encodes the list of CommonPair records as repeated length-delimited entries under field 1 and
 * decodes them in the same order. __Size caches the sum of tag, length-prefix and body sizes, and
 * Serialize writes those same pieces, so the two must change together. Only the list setter and
 * commonPairs_Add clear the cache in __size.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace teltaRix
{
    /// <summary>
    /// Server-to-client common pairs (the client's saved key/value strings): each pair a length-prefixed
    /// CommonPair under field 1.
    /// </summary>
    public class S2C_SetCommonPair : IProto
    {
        private int __size;


        private List<CommonPair> m_commonPairs = new List<CommonPair>();
        /// <summary>
        /// The getter returns a new list on each call, so calling commonPairs.Add on it is lost;
        /// use commonPairs_Add instead.
        /// </summary>
        public List<CommonPair> commonPairs { get { return m_commonPairs.ToList(); } set { m_commonPairs = value; __size = 0; } }
        public void commonPairs_Add(CommonPair _val) { m_commonPairs.Add(_val); __size = 0; }


        public S2C_SetCommonPair()
        {
        }

        public S2C_SetCommonPair(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    foreach (var v in m_commonPairs)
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
            foreach (var v in m_commonPairs)
            {
                Serializer.WriteVarints(bw, 0x0a);
                Serializer.WriteVarints(bw, v.__Size);
                v.Serialize(bw);
            }
        }

        public void Deserialize(byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, (int)data.Length);
        }

        /// <summary>
        /// length is the byte budget for this message. A nested call gets only its own len, so it
        /// stops at the end of its pair.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                // The wire-type bits are shifted off, so field 1 is matched whatever its wire
                // type.
                var id = (byte)(tag >> 3);
                switch (id)
                {
                    case 0x01:
                        {
                            int len;
                            length -= Serializer.ReadVarints(br, out len);
                            var item = new CommonPair();
                            item.Deserialize(br, len);
                            length -= len;
                            // Entries are appended, so decoding twice into one object doubles the
                            // list.
                            m_commonPairs.Add(item);
                        }
                        break;
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
