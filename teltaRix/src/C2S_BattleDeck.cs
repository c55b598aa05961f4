/*
 * Encodes three optional integers as a protobuf-style message with field numbers 1 to 3. Each
 * field is written as a varint tag and a varint value only when its property has been set. A
 * presence flag per field, set by the property setter or by Deserialize, decides what __Size
 * counts and what Serialize writes. Both walk the fields in the same order, so the cached size
 * matches the written bytes. Any setter clears the cache.
 */
using System.Linq;
using System.IO;
namespace teltaRix
{
    public class C2S_BattleDeck : IProto
    {
        private int __size = 0;
        private bool m_has_deckId = false;
        private int m_deckId = 0;
        private bool m_has_bossId = false;
        private int m_bossId = 0;
        private bool m_has_difficulty = false;
        /// <summary>
        /// An unset difficulty reads as -1 rather than 0, but it stays out of the encoding until it
        /// is assigned. Assigning -1 explicitly does cause it to be written.
        /// </summary>
        private int m_difficulty = -1;
        public int deckId { get { return m_deckId; } set { m_deckId = value; m_has_deckId = true; __size = 0; } }
        public int bossId { get { return m_bossId; } set { m_bossId = value; m_has_bossId = true; __size = 0; } }
        public int difficulty { get { return m_difficulty; } set { m_difficulty = value; m_has_difficulty = true; __size = 0; } }
        public C2S_BattleDeck()
        {
        }
        public C2S_BattleDeck(byte[] data)
        {
            this.Deserialize(data);
        }
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_deckId)
                    {
                        __size += Serializer.GetSize_Varints(1 << 3);
                        __size += Serializer.GetSize_Varints(deckId);
                    }
                    if (m_has_bossId)
                    {
                        __size += Serializer.GetSize_Varints(2 << 3);
                        __size += Serializer.GetSize_Varints(bossId);
                    }
                    if (m_has_difficulty)
                    {
                        // 3 << 3 is 24, the tag for field 3 with the varint wire type.
                        __size += Serializer.GetSize_Varints(3 << 3);
                        __size += Serializer.GetSize_Varints(difficulty);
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
            if (m_has_deckId)
            {
                Serializer.WriteVarints(bw, 1 << 3);
                Serializer.WriteVarints(bw, deckId);
            }
            if (m_has_bossId)
            {
                Serializer.WriteVarints(bw, 2 << 3);
                Serializer.WriteVarints(bw, bossId);
            }
            if (m_has_difficulty)
            {
                Serializer.WriteVarints(bw, 3 << 3);
                Serializer.WriteVarints(bw, difficulty);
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
                    length -= Serializer.ReadVarints(br, out m_deckId);
                    m_has_deckId = true;
                    break;
                case 2:
                    length -= Serializer.ReadVarints(br, out m_bossId);
                    m_has_bossId = true;
                    break;
                case 3:
                    // A repeated field number overwrites the earlier value, so the last occurrence
                    // in the stream wins.
                    length -= Serializer.ReadVarints(br, out m_difficulty);
                    m_has_difficulty = true;
                    break;
                // Field numbers outside 1 to 3 are handed to SkipField with the whole tag,
                // wire-type bits included. The byte count it returns is charged to the budget.
                default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
