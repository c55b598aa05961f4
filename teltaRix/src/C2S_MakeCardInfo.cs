/*
 * Encodes two optional integers as fields 1 and 2 of a protobuf-style message. Each is written as
 * a varint tag (8 or 16) followed by a varint value when its presence flag is set. Setters raise
 * the flag and clear the cached size, and Deserialize raises it as fields are decoded. __Size and
 * Serialize check the flags in the same order, so the cached count matches what Serialize writes.
 */
using System.Linq;
using System.IO;
namespace teltaRix
{
    public class C2S_MakeCardInfo : IProto
    {
        private int __size = 0;
        private bool m_has_cardId = false;
        private int m_cardId = 0;
        private bool m_has_cardNum = false;
        private int m_cardNum = 0;
        public int cardId { get { return m_cardId; } set { m_cardId = value; m_has_cardId = true; __size = 0; } }
        /// <summary>
        /// Setting cardNum alone is allowed, in which case the encoding holds only field 2.
        /// </summary>
        public int cardNum { get { return m_cardNum; } set { m_cardNum = value; m_has_cardNum = true; __size = 0; } }
        public C2S_MakeCardInfo()
        {
        }
        public C2S_MakeCardInfo(byte[] data)
        {
            this.Deserialize(data);
        }
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_cardId)
                    {
                        __size += Serializer.GetSize_Varints(1 << 3);
                        __size += Serializer.GetSize_Varints(cardId);
                    }
                    if (m_has_cardNum)
                    {
                        // 2 << 3 is 16, field 2 with the varint wire type. For example, cardId 7
                        // and cardNum 2 with one-byte varints total 4.
                        __size += Serializer.GetSize_Varints(2 << 3);
                        __size += Serializer.GetSize_Varints(cardNum);
                    }
                }
                return __size;
            }
        }
        /// <summary>
        /// Builds a fresh in-memory stream on each call and returns its full contents as an array.
        /// </summary>
        public byte[] Serialize()
        {
            var stream = new MemoryStream();
            var bw = new BinaryWriter(stream);
            this.Serialize(bw);
            return stream.ToArray();
        }
        public void Serialize(BinaryWriter bw)
        {
            if (m_has_cardId)
            {
                Serializer.WriteVarints(bw, 1 << 3);
                Serializer.WriteVarints(bw, cardId);
            }
            if (m_has_cardNum)
            {
                Serializer.WriteVarints(bw, 2 << 3);
                Serializer.WriteVarints(bw, cardNum);
            }
        }
        public void Deserialize(byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }
        /// <summary>
        /// The read loop exits when length reaches 0 or below. Unknown field numbers have their
        /// value skipped by its wire type.
        /// </summary>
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
                    // Field 1 fills cardId and marks it present. A repeat later in the input
                    // overwrites it.
                    length -= Serializer.ReadVarints(br, out m_cardId);
                    m_has_cardId = true;
                    break;
                case 2:
                    length -= Serializer.ReadVarints(br, out m_cardNum);
                    m_has_cardNum = true;
                    break;
                default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
