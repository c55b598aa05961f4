/*
 * Encodes and decodes one deck entry as two optional varint fields: cardId under key 8 (field 1)
 * and numerical copy count num under key 16 (field 2). Each setter marks its field present and
 * clears the cached size. __Size and Serialize then count or write only the present fields.
 * Deserialize reads key and value pairs until the given byte budget is spent.
 */
using System.IO;

namespace teltaRix
{
    /// <summary>
    /// One card of a deck: the card id and how many copies. Carried length-prefixed in
    /// GroupCardInfo.cardList.
    /// </summary>
    public class CardInfo : IProto
    {
        /// <summary>
        /// Cached encoded length. A value of 0 means it has not been computed, so an instance with
        /// no fields set recomputes it on every read.
        /// </summary>
        int __size;

        bool m_has_cardId;
        int m_cardId;
        public int cardId
        {
            get { return m_cardId; }
            set { m_cardId = value; m_has_cardId = true; __size = 0; }
        }

        bool m_has_num;
        int m_num;
        public int num
        {
            get { return m_num; }
            set { m_num = value; m_has_num = true; __size = 0; }
        }

        public CardInfo() {}
        public CardInfo(byte[] data) { Deserialize(data); }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    // The key 1 << 3 is 8: field 1 in the upper bits and wire type 0 in the low
                    // three bits. Likewise, 2 << 3 is 16 for field 2.
                    if (m_has_cardId) { __size += Serializer.GetSize_Varints(1 << 3); __size += Serializer.GetSize_Varints(cardId); }
                    if (m_has_num) { __size += Serializer.GetSize_Varints(2 << 3); __size += Serializer.GetSize_Varints(num); }
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream(); BinaryWriter bw = new BinaryWriter(ms); Serialize(bw); return ms.ToArray();
        }

        public void Serialize(BinaryWriter bw)
        {
            if (m_has_cardId) { Serializer.WriteVarints(bw, 1 << 3); Serializer.WriteVarints(bw, cardId); }
            if (m_has_num) { Serializer.WriteVarints(bw, 2 << 3); Serializer.WriteVarints(bw, num); }
        }

        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data)); Deserialize(br, data.Length);
        }

        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int w;
                length -= Serializer.ReadVarints(br, out w);
                // Shifting off the three wire-type bits recovers the field number, e.g. key 16
                // gives 2.
                switch ((byte)(w >> 3))
                {
                // A field that appears twice keeps the last value read.
                case 1: length -= Serializer.ReadVarints(br, out m_cardId); m_has_cardId = true; break;
                case 2: length -= Serializer.ReadVarints(br, out m_num); m_has_num = true; break;
                // Unknown fields are skipped by wire type, so extra fields from the sender do not
                // stop decoding.
                default: length -= Serializer.SkipField(br, w); break;
                }
            }
        }
    }
}
