/*
 * Holds a bag update and converts it to and from a tag-prefixed byte stream. It has an optional
 * bInit flag and a list of nested items, each written as a length-prefixed sub-message. __Size
 * mirrors Serialize field by field and caches its sum until a setter or itemList_Add resets it.
 * Deserialize reads until its byte budget runs out, adding items in stream order.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace teltaRix
{
    /// <summary>
    /// Server-to-client bag contents: bInit is field 1 (1 replaces the client's bag), each item a
    /// length-prefixed Item under field 2.
    /// </summary>
    public class S2C_BagInfo : IProto
    {
        private int __size;


        /// <summary>
        /// Set whenever bInit is assigned or read, even for 0. Only then are its tag and value
        /// written.
        /// </summary>
        private bool m_has_bInit;
        private int m_bInit;
        public int bInit
        {
            get { return m_bInit; }
            set {
                m_bInit = value;
                m_has_bInit = true;
                __size = 0;
            }
        }

        private List<Item> m_itemList = new List<Item>();
        /// <summary>
        /// The getter hands out a copy, and the setter keeps the given list. Use itemList_Add to
        /// append and invalidate the cached size in one step.
        /// </summary>
        public List<Item> itemList { get { return m_itemList.ToList(); } set { m_itemList = value; __size = 0; } }
        public void itemList_Add(Item _val) { m_itemList.Add(_val); __size = 0; }


        public S2C_BagInfo()
        {
        }

        public S2C_BagInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_bInit)
                    {
                        __size += Serializer.GetSize_Varints(0x08);
                        __size += Serializer.GetSize_Varints(bInit);
                    }
                    foreach (var v in m_itemList)
                    {
                        // 0x12 is 2 << 3 | 2 = 18, a length-delimited item. An item's size counts
                        // once as a varint prefix and once as its body.
                        __size += Serializer.GetSize_Varints(0x12);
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
            if (m_has_bInit)
            {
                Serializer.WriteVarints(bw, 0x08);
                Serializer.WriteVarints(bw, bInit);
            }
            foreach (var v in m_itemList)
            {
                Serializer.WriteVarints(bw, 0x12);
                // The prefix must equal the bytes the item's Serialize writes, or a reader
                // misplaces the next tag.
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
                length -= Serializer.ReadVarints(br, out tag);
                var id = (byte)(tag >> 3);
                switch (id)
                {
                    case 0x01:
                        // A repeated field 1 overwrites the earlier value.
                        length -= Serializer.ReadVarints(br, out m_bInit);
                        m_has_bInit = true;
                        break;
                    case 0x02:
                        {
                            int len;
                            length -= Serializer.ReadVarints(br, out len);
                            var item = new Item();
                            // The item consumes exactly len bytes. The outer budget is reduced by
                            // len after the item's prefix is read.
                            item.Deserialize(br, len);
                            length -= len;
                            m_itemList.Add(item);
                        }
                        break;
                    // Unknown fields are skipped by their wire type, and the loop continues.
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
