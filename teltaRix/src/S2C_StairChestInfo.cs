/*
 * Converts a list of Chest records to and from bytes, each chest written as tag 0x0a, its encoded
 * size and its body. The size is cached in __size and recounted after the setter or chestList_Add
 * clears it, and chestList returns a copy. Deserialize consumes exactly the byte count it is
 * given, handing each nested Chest only its own length and appending it to the list.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace teltaRix
{
    /// <summary>
    /// Server-to-client stair chests: each chest a length-prefixed Chest under field 1.
    /// </summary>
    public class S2C_StairChestInfo : IProto
    {
        private int __size;


        private List<Chest> m_chestList = new List<Chest>();
        public List<Chest> chestList { get { return m_chestList.ToList(); } set { m_chestList = value; __size = 0; } }
        public void chestList_Add(Chest _val) { m_chestList.Add(_val); __size = 0; }


        public S2C_StairChestInfo()
        {
        }

        public S2C_StairChestInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    foreach (var v in m_chestList)
                    {
                        __size += Serializer.GetSize_Varints(0x0a);
                        __size += Serializer.GetSize_Varints(v.__Size);
                        // Each nested chest's size must be final here, since changing a Chest
                        // after this sum is cached leaves the cached total out of date.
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
            foreach (var v in m_chestList)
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
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                // The wire-type bits are dropped, so only the field number selects the case.
                var id = (byte)(tag >> 3);
                switch (id)
                {
                    case 0x01:
                        {
                            int len;
                            length -= Serializer.ReadVarints(br, out len);
                            var item = new Chest();
                            item.Deserialize(br, len);
                            // Subtracting len assumes the nested read used exactly that many
                            // bytes, so that the outer count then lands on the next tag.
                            length -= len;
                            m_chestList.Add(item);
                        }
                        break;
                    // Fields other than 1 are skipped, and their bytes are taken off length.
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
