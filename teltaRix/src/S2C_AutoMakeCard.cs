/*
 * Holds one optional int cardId as field 1 and converts it to and from protobuf-style wire bytes.
 * Setting cardId marks it present and clears the cached size. An unset cardId is neither sized nor
 * written, so Serialize then returns an empty array.
 */
using System.IO;
using System.Linq;

namespace teltaRix
{
    public class S2C_AutoMakeCard : IProto
    {
        /// <summary>
        /// Cached encoded length. 0 means it has not been computed yet, so the setter zeroes it to
        /// make __Size recount.
        /// </summary>
        private int __size;
        
        private bool m_has_cardId;
        private int m_cardId;
        public int cardId
        {
            get { return m_cardId; }
            set {
                m_cardId = value; 
                m_has_cardId = true;
                __size = 0;
            }
        }
        
        public S2C_AutoMakeCard()
        {
        }
        
        public S2C_AutoMakeCard(byte[] data)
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
                        // 0x08 is field 1 with wire type 0 (varint), since (1 << 3) | 0 = 8.
                        __size += Serializer.GetSize_Varints(0x08);
                        __size += Serializer.GetSize_Varints(cardId);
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
            if (m_has_cardId)
            {
                Serializer.WriteVarints(bw, 0x08);
                Serializer.WriteVarints(bw, cardId);
            }
        }
        
        public void Deserialize(byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, (int)data.Length);
        }
        
        public void Deserialize(BinaryReader br, int length)
        {
            // Unknown tags have their values skipped by their wire type, so only field 1 is read
            // here.
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                // Shifting out the three wire-type bits gives the field number, so 0x08 >> 3 = 1
                // selects the cardId case.
                var id = (byte)(tag >> 3);
                switch (id)
                {
                    case 0x01:
                        // A later field 1 overwrites an earlier one, so the last value read wins.
                        length -= Serializer.ReadVarints(br, out m_cardId);
                        m_has_cardId = true;
                        break;
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
