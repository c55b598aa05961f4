/*
 * Holds two optional integers and converts them to and from a protobuf-style byte stream. Each
 * field that has been set becomes a varint tag followed by a varint value, and unset fields are
 * left out. Setting either property marks it present and clears the cached size, so __Size
 * recomputes on its next read. Serialize writes the fields in field-number order. Deserialize
 * reads tags until its byte budget is spent, so fields may arrive in any order and a repeated
 * field keeps its last value.
 */
using System.Linq;
using System.IO;
namespace teltaRix
{
    public class C2S_ArenaInfo : IProto
    {
        /// <summary>
        /// Cached encoded length, where 0 means not yet computed. An empty message recomputes to 0
        /// on every read, which still gives the right answer.
        /// </summary>
        private int __size = 0;
        private bool m_has_type = false;
        private int m_type = 0;
        private bool m_has_value = false;
        private int m_value = 0;
        public int type { get { return m_type; } set { m_type = value; m_has_type = true; __size = 0; } }
        public int value { get { return m_value; } set { m_value = value; m_has_value = true; __size = 0; } }
        public C2S_ArenaInfo()
        {
        }
        public C2S_ArenaInfo(byte[] data)
        {
            this.Deserialize(data);
        }
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_type)
                    {
                        // 1 << 3 is 8: field number 1 with the three low wire-type bits set to 0,
                        // the varint type.
                        __size += Serializer.GetSize_Varints(1 << 3);
                        __size += Serializer.GetSize_Varints(type);
                    }
                    if (m_has_value)
                    {
                        __size += Serializer.GetSize_Varints(2 << 3);
                        __size += Serializer.GetSize_Varints(value);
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
            if (m_has_type)
            {
                Serializer.WriteVarints(bw, 1 << 3);
                Serializer.WriteVarints(bw, type);
            }
            if (m_has_value)
            {
                Serializer.WriteVarints(bw, 2 << 3);
                Serializer.WriteVarints(bw, value);
            }
        }
        public void Deserialize(byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int tag;
                // ReadVarints returns the number of bytes it consumed, and that count is taken off
                // the remaining budget. The loop ends once the budget reaches zero or below.
                length -= Serializer.ReadVarints(br, out tag);
                var field = (byte)(tag >> 3);
                switch (field)
                {
                case 1:
                    length -= Serializer.ReadVarints(br, out m_type);
                    m_has_type = true;
                    break;
                case 2:
                    length -= Serializer.ReadVarints(br, out m_value);
                    m_has_value = true;
                    break;
                default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
