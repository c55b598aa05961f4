/*
 * Encodes three optional integers as fields 1, 2 and 3 of a protobuf-style message, each as a
 * varint tag (8, 16 or 24) and a varint value. Each property setter marks its field present and
 * clears the cached size. __Size and Serialize walk the same flags in the same order, so the size
 * reported agrees with the bytes written. Deserialize fills the fields and flags from a byte
 * budget and skips unknown field numbers.
 */
using System.Linq;
using System.IO;
namespace teltaRix
{
    public class C2S_DrawCardInfo : IProto
    {
        private int __size = 0;
        private bool m_has_id = false;
        private int m_id = 0;
        private bool m_has_num = false;
        private int m_num = 0;
        private bool m_has_free = false;
        private int m_free = 0;
        public int id { get { return m_id; } set { m_id = value; m_has_id = true; __size = 0; } }
        public int num { get { return m_num; } set { m_num = value; m_has_num = true; __size = 0; } }
        public int free { get { return m_free; } set { m_free = value; m_has_free = true; __size = 0; } }
        public C2S_DrawCardInfo()
        {
        }
        public C2S_DrawCardInfo(byte[] data)
        {
            this.Deserialize(data);
        }
        public int __Size
        {
            get
            {
                // The total is recomputed only while the cache is 0. For example, with id 5 and
                // num 1 set and one-byte varints, the total is 4.
                if (__size == 0)
                {
                    if (m_has_id)
                    {
                        __size += Serializer.GetSize_Varints(1 << 3);
                        __size += Serializer.GetSize_Varints(id);
                    }
                    if (m_has_num)
                    {
                        __size += Serializer.GetSize_Varints(2 << 3);
                        __size += Serializer.GetSize_Varints(num);
                    }
                    if (m_has_free)
                    {
                        __size += Serializer.GetSize_Varints(3 << 3);
                        __size += Serializer.GetSize_Varints(free);
                    }
                }
                return __size;
            }
        }
        public byte[] Serialize()
        {
            var stream = new MemoryStream();
            var bw = new BinaryWriter(stream);
            this.Serialize(bw);
            return stream.ToArray();
        }
        public void Serialize(BinaryWriter bw)
        {
            if (m_has_id)
            {
                Serializer.WriteVarints(bw, 1 << 3);
                Serializer.WriteVarints(bw, id);
            }
            if (m_has_num)
            {
                // 2 << 3 is 16, the tag for field 2 as a varint.
                Serializer.WriteVarints(bw, 2 << 3);
                Serializer.WriteVarints(bw, num);
            }
            if (m_has_free)
            {
                Serializer.WriteVarints(bw, 3 << 3);
                Serializer.WriteVarints(bw, free);
            }
        }
        public void Deserialize(byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }
        public void Deserialize(BinaryReader br, int length)
        {
            // length counts down the bytes left for this message. This lets a reader positioned
            // inside a larger stream stop at this message's end instead of reading on through the
            // rest of the stream.
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                var field = (byte)(tag >> 3);
                switch (field)
                {
                case 1:
                    length -= Serializer.ReadVarints(br, out m_id);
                    m_has_id = true;
                    break;
                case 2:
                    length -= Serializer.ReadVarints(br, out m_num);
                    m_has_num = true;
                    break;
                case 3:
                    length -= Serializer.ReadVarints(br, out m_free);
                    m_has_free = true;
                    break;
                default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
