/*
 * Encodes one integer as field 1 of a protobuf-style message. There is no presence flag, so the
 * field is always counted and written, even when it holds 0. As a result the encoding always
 * contains the tag and a value.
 */
using System.Linq;
using System.IO;
namespace teltaRix
{
    public class C2S_BattlePlayEnd : IProto
    {
        private int __size = 0;
        private int m_bigRound = 0;
        public int bigRound { get { return m_bigRound; } set { m_bigRound = value; __size = 0; } }
        public C2S_BattlePlayEnd()
        {
        }
        public C2S_BattlePlayEnd(byte[] data)
        {
            this.Deserialize(data);
        }
        public int __Size
        {
            get
            {
                // With no flag to check, the size is always tag plus value. For example, bigRound
                // 3 gives two bytes if each varint takes one byte.
                if (__size == 0)
                {
                    __size += Serializer.GetSize_Varints(1 << 3);
                    __size += Serializer.GetSize_Varints(bigRound);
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
            Serializer.WriteVarints(bw, 1 << 3);
            Serializer.WriteVarints(bw, bigRound);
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
                    // No presence flag is set here, so after decoding an absent field cannot be
                    // told apart from an explicit 0.
                    length -= Serializer.ReadVarints(br, out m_bigRound);
                    break;
                default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
