/*
 * Encodes two optional integers as fields 1 and 2 of a protobuf-style message, writing each as a
 * varint tag and a varint value only when its presence flag is set. Setters raise the flag and
 * clear the cached length, and __Size rebuilds it on demand using the same checks as Serialize.
 * Deserialize reads tag/value pairs until its byte budget is spent, keeping the last value for
 * each field and skipping unknown ones.
 */
using System.Linq;
using System.IO;
namespace teltaRix
{
    public class C2S_SweepType : IProto
    {
        private int __size = 0;
        private bool m_has_stageId = false;
        private int m_stageId = 0;
        private bool m_has_type = false;
        private int m_type = 0;
        /// <summary>
        /// Assigning stageId marks it present even when the value is 0.
        /// </summary>
        public int stageId { get { return m_stageId; } set { m_stageId = value; m_has_stageId = true; __size = 0; } }
        public int type { get { return m_type; } set { m_type = value; m_has_type = true; __size = 0; } }
        public C2S_SweepType()
        {
        }
        public C2S_SweepType(byte[] data)
        {
            this.Deserialize(data);
        }
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_stageId)
                    {
                        __size += Serializer.GetSize_Varints(1 << 3);
                        __size += Serializer.GetSize_Varints(stageId);
                    }
                    if (m_has_type)
                    {
                        // 2 << 3 is 16: field 2 with the varint wire type.
                        __size += Serializer.GetSize_Varints(2 << 3);
                        __size += Serializer.GetSize_Varints(type);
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
            if (m_has_stageId)
            {
                Serializer.WriteVarints(bw, 1 << 3);
                Serializer.WriteVarints(bw, stageId);
            }
            if (m_has_type)
            {
                Serializer.WriteVarints(bw, 2 << 3);
                Serializer.WriteVarints(bw, type);
            }
        }
        /// <summary>
        /// The whole array length is used as the byte budget, so the array is read as exactly one
        /// message.
        /// </summary>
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
                length -= Serializer.ReadVarints(br, out tag);
                // The tag's low three bits hold the wire type, and shifting them off leaves the
                // field number. For example, tag 16 becomes field 2.
                var field = (byte)(tag >> 3);
                switch (field)
                {
                case 1:
                    length -= Serializer.ReadVarints(br, out m_stageId);
                    m_has_stageId = true;
                    break;
                case 2:
                    length -= Serializer.ReadVarints(br, out m_type);
                    m_has_type = true;
                    break;
                default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
