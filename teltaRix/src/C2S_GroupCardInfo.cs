/*
 * Wraps one nested GroupCardInfo as a length-delimited field 1 of a protobuf-style message.
 * Serialize writes the tag, then the nested message's __Size as a varint length, then the nested
 * bytes. Deserialize reads that length and hands exactly that many bytes of the same reader to a
 * new GroupCardInfo.
 */
using System.Linq;
using System.IO;
namespace teltaRix
{
    public class C2S_GroupCardInfo : IProto
    {
        private int __size = 0;
        /// <summary>
        /// Starts out null, and both __Size and Serialize dereference it, so it has to be assigned
        /// before either is called.
        /// </summary>
        private GroupCardInfo m_groupCardInfo = null;
        /// <summary>
        /// Only assigning this property clears the cached size. Edits made inside the nested object
        /// afterwards are not reflected in __Size until the property is assigned again.
        /// </summary>
        public GroupCardInfo groupCardInfo { get { return m_groupCardInfo; } set { m_groupCardInfo = value; __size = 0; } }
        public C2S_GroupCardInfo()
        {
        }
        public C2S_GroupCardInfo(byte[] data)
        {
            this.Deserialize(data);
        }
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    // 10 is (1 << 3) | 2: field 1 with the length-delimited wire type. With
                    // one-byte varints, a 4-byte nested message gives 1 + 1 + 4 = 6.
                    __size += Serializer.GetSize_Varints(10);
                    __size += Serializer.GetSize_Varints(groupCardInfo.__Size);
                    __size += groupCardInfo.__Size;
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
            Serializer.WriteVarints(bw, 10);
            Serializer.WriteVarints(bw, groupCardInfo.__Size);
            groupCardInfo.Serialize(bw);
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
                    int len;
                    length -= Serializer.ReadVarints(br, out len);
                    // Each field-1 entry builds a fresh object, replacing any earlier one.
                    m_groupCardInfo = new GroupCardInfo();
                    m_groupCardInfo.Deserialize(br, len);
                    // The nested bytes are charged to this message's budget here, because the
                    // nested Deserialize consumes them from the shared reader.
                    length -= len;
                    break;
                default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
