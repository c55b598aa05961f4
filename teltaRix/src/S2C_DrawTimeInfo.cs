/*
 * Keeps the DrawCardTime entries of a reply and maps them to and from protobuf-style wire bytes.
 * Each entry goes out as tag 0x0a (field 1, length-delimited), its varint byte length, then its
 * own encoding. __Size caches the total of these parts. The length prefixes written by Serialize
 * come from each entry's __Size, and Deserialize relies on them to hand each entry exactly its own
 * bytes.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace teltaRix
{
    /// <summary>
    /// Server-to-client free-draw timers: each pack's timer a length-prefixed DrawCardTime under field 1.
    /// </summary>
    public class S2C_DrawTimeInfo : IProto
    {
        /// <summary>
        /// Cached total length. 0 stands for not yet computed, and drawTimes' setter and
        /// drawTimes_Add reset it.
        /// </summary>
        private int __size;


        private List<DrawCardTime> m_drawTimes = new List<DrawCardTime>();
        /// <summary>
        /// The getter copies the list; add entries with drawTimes_Add so the cache is cleared.
        /// </summary>
        public List<DrawCardTime> drawTimes { get { return m_drawTimes.ToList(); } set { m_drawTimes = value; __size = 0; } }
        public void drawTimes_Add(DrawCardTime _val) { m_drawTimes.Add(_val); __size = 0; }


        public S2C_DrawTimeInfo()
        {
        }

        public S2C_DrawTimeInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    foreach (var v in m_drawTimes)
                    {
                        // Example: an entry of 200 bytes needs a 2-byte varint length, so it adds
                        // 1 + 2 + 200 = 203.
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
            foreach (var v in m_drawTimes)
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
            // Each pass reads one tag and subtracts the bytes it used. Field 1 is parsed as a
            // nested entry, and any other field is skipped by its tag.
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
                            var item = new DrawCardTime();
                            item.Deserialize(br, len);
                            length -= len;
                            m_drawTimes.Add(item);
                        }
                        break;
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
