/*
 * Holds a list of ChangeSoulInfo entries and converts it to and from protobuf-style wire bytes.
 * Each entry is written as tag 0x0a (field 1, wire type 2, length-delimited), then its byte
 * length, then its own encoding. __Size adds up and caches these lengths, and Serialize writes the
 * entries in list order. Serialize uses each entry's __Size as its length prefix, and Deserialize
 * reads that prefix back to know how many bytes belong to the entry.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace teltaRix
{
    /// <summary>
    /// Server-to-client guild soul exchanges: each exchange a length-prefixed ChangeSoulInfo under
    /// field 1.
    /// </summary>
    public class S2C_ChangeSoulInfo : IProto
    {
        /// <summary>
        /// Cached encoded length. 0 means not yet computed, so the setter and changeSoulInfos_Add
        /// clear it to force a recount.
        /// </summary>
        private int __size;


        private List<ChangeSoulInfo> m_changeSoulInfos = new List<ChangeSoulInfo>();
        /// <summary>
        /// The getter hands out a copy, so edits to it never reach the message. The setter keeps
        /// the given list itself, and only the setter and changeSoulInfos_Add clear the cached
        /// size.
        /// </summary>
        public List<ChangeSoulInfo> changeSoulInfos { get { return m_changeSoulInfos.ToList(); } set { m_changeSoulInfos = value; __size = 0; } }
        public void changeSoulInfos_Add(ChangeSoulInfo _val) { m_changeSoulInfos.Add(_val); __size = 0; }


        public S2C_ChangeSoulInfo()
        {
        }

        public S2C_ChangeSoulInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                // An empty list sums to 0, so that case is recounted on every call. Example: one
                // entry whose __Size is 5 adds 1 byte for tag 0x0a, 1 for the varint length 5 and
                // 5 for the body, giving 7.
                if (__size == 0)
                {
                    foreach (var v in m_changeSoulInfos)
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
            foreach (var v in m_changeSoulInfos)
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

        public void Deserialize(BinaryReader br, int length)
        {
            // length counts down the bytes this message still owns. Each read subtracts what it
            // consumed, and a nested entry is charged its declared len after it parses.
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
                            var item = new ChangeSoulInfo();
                            item.Deserialize(br, len);
                            length -= len;
                            m_changeSoulInfos.Add(item);
                        }
                        break;
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
