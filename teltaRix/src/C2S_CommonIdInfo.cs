/*
 * Wraps a single optional integer id in a protobuf-style message. If id has been set, Serialize
 * writes tag 8 (field 1, varint) followed by the value. Otherwise it writes nothing and __Size is
 * 0. Setting id marks it present and resets the cached size.
 */
using System.Linq;
using System.IO;
namespace teltaRix
{
    public class C2S_CommonIdInfo : IProto
    {
        private int __size = 0;
        private bool m_has_id = false;
        private int m_id = 0;
        public int id { get { return m_id; } set { m_id = value; m_has_id = true; __size = 0; } }
        public C2S_CommonIdInfo()
        {
        }
        public C2S_CommonIdInfo(byte[] data)
        {
            this.Deserialize(data);
        }
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    // Setting id to 0 still marks it present, so a deliberate 0 is encoded while
                    // an untouched id is not.
                    if (m_has_id)
                    {
                        __size += Serializer.GetSize_Varints(1 << 3);
                        __size += Serializer.GetSize_Varints(id);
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
                length -= Serializer.ReadVarints(br, out tag);
                var field = (byte)(tag >> 3);
                switch (field)
                {
                case 1:
                    // Decoding marks the field present, so re-serializing the result writes it
                    // back even when the decoded value is 0.
                    length -= Serializer.ReadVarints(br, out m_id);
                    m_has_id = true;
                    break;
                default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
