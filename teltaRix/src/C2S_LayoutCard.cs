/*
 * Encodes and decodes a card placement request as seven varint fields, numbered 1 to 7. Each
 * setter stores its value, marks it present (position excepted) and zeroes the cached size. __Size
 * and Serialize then walk the same fields with the same presence checks, so the cached count
 * matches the bytes written. Deserialize reads tag and value pairs until its byte budget is spent.
 * It fills backing fields and flags directly, so a decoded message serializes again with the same
 * fields present.
 */
using System.Linq;
using System.IO;
namespace teltaRix
{
    /// <summary>
    /// Card placement request. position is always written, while every other field is written only
    /// once it has been assigned.
    /// </summary>
    public class C2S_LayoutCard : IProto
    {
        private int __size = 0;
        /// <summary>
        /// Each m_has_ flag pairs with the field below it and decides whether __Size and Serialize
        /// include that field. A setter or a decode sets it, and nothing here ever sets it back to
        /// false.
        /// </summary>
        private bool m_has_cardIndex = false;
        private int m_cardIndex = 0;
        private int m_position = 0;
        private bool m_has_side = false;
        private int m_side = 0;
        private bool m_has_targetId = false;
        private int m_targetId = 0;
        private bool m_has_bigRound = false;
        private int m_bigRound = 0;
        private bool m_has_fighterId = false;
        private int m_fighterId = 0;
        private bool m_has_cardId = false;
        private int m_cardId = 0;
        /// <summary>
        /// The setters for fields 1 and 3 to 7 share one pattern: store, flag, zero the cache.
        /// Assigning 0 still marks the field present, so a tag and a zero value are sent.
        /// </summary>
        public int cardIndex { get { return m_cardIndex; } set { m_cardIndex = value; m_has_cardIndex = true; __size = 0; } }
        /// <summary>
        /// This setter sets no presence flag because position goes out on every serialize,
        /// including its default value of 0.
        /// </summary>
        public int position { get { return m_position; } set { m_position = value; __size = 0; } }
        public int side { get { return m_side; } set { m_side = value; m_has_side = true; __size = 0; } }
        public int targetId { get { return m_targetId; } set { m_targetId = value; m_has_targetId = true; __size = 0; } }
        public int bigRound { get { return m_bigRound; } set { m_bigRound = value; m_has_bigRound = true; __size = 0; } }
        public int fighterId { get { return m_fighterId; } set { m_fighterId = value; m_has_fighterId = true; __size = 0; } }
        public int cardId { get { return m_cardId; } set { m_cardId = value; m_has_cardId = true; __size = 0; } }
        public C2S_LayoutCard()
        {
        }
        public C2S_LayoutCard(byte[] data)
        {
            this.Deserialize(data);
        }
        /// <summary>
        /// Example, counting each tag and small value as one byte: cardIndex = 3 and side = 1 set,
        /// position left at 0, gives tag 8 and 3, then tag 16 and 0, then tag 24 and 1, for 6
        /// bytes.
        /// </summary>
        public int __Size
        {
            get
            {
                // The cache is rebuilt whenever it reads zero. A message with nothing set still
                // has a nonzero size, because position's tag and value always add 2 bytes.
                if (__size == 0)
                {
                    if (m_has_cardIndex)
                    {
                        __size += Serializer.GetSize_Varints(1 << 3);
                        __size += Serializer.GetSize_Varints(cardIndex);
                    }
                    // 2 << 3 is 16, the tag for field 2 with varint wire type 0. As a varint it
                    // takes one byte.
                    __size += Serializer.GetSize_Varints(2 << 3);
                    __size += Serializer.GetSize_Varints(position);
                    if (m_has_side)
                    {
                        __size += Serializer.GetSize_Varints(3 << 3);
                        __size += Serializer.GetSize_Varints(side);
                    }
                    if (m_has_targetId)
                    {
                        __size += Serializer.GetSize_Varints(4 << 3);
                        __size += Serializer.GetSize_Varints(targetId);
                    }
                    if (m_has_bigRound)
                    {
                        __size += Serializer.GetSize_Varints(5 << 3);
                        __size += Serializer.GetSize_Varints(bigRound);
                    }
                    if (m_has_fighterId)
                    {
                        __size += Serializer.GetSize_Varints(6 << 3);
                        __size += Serializer.GetSize_Varints(fighterId);
                    }
                    if (m_has_cardId)
                    {
                        __size += Serializer.GetSize_Varints(7 << 3);
                        __size += Serializer.GetSize_Varints(cardId);
                    }
                }
                return __size;
            }
        }
        /// <summary>
        /// The array holds only this message's fields, with no length in front. A caller embedding
        /// it must write the length itself, as C2S_GroupCardInfo does for its inner record.
        /// </summary>
        public byte[] Serialize()
        {
            var stream = new MemoryStream();
            var bw = new BinaryWriter(stream);
            this.Serialize(bw);
            return stream.ToArray();
        }
        /// <summary>
        /// Fields are written in field-number order. The reader accepts any order, but keeping this
        /// order makes __Size agree byte for byte with the output.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            if (m_has_cardIndex)
            {
                Serializer.WriteVarints(bw, 1 << 3);
                Serializer.WriteVarints(bw, cardIndex);
            }
            // This pair is written with no check, matching the unconditional addition in __Size.
            // Changing one side without the other would make the size disagree with the bytes.
            Serializer.WriteVarints(bw, 2 << 3);
            Serializer.WriteVarints(bw, position);
            if (m_has_side)
            {
                Serializer.WriteVarints(bw, 3 << 3);
                Serializer.WriteVarints(bw, side);
            }
            if (m_has_targetId)
            {
                Serializer.WriteVarints(bw, 4 << 3);
                Serializer.WriteVarints(bw, targetId);
            }
            if (m_has_bigRound)
            {
                Serializer.WriteVarints(bw, 5 << 3);
                Serializer.WriteVarints(bw, bigRound);
            }
            if (m_has_fighterId)
            {
                Serializer.WriteVarints(bw, 6 << 3);
                Serializer.WriteVarints(bw, fighterId);
            }
            if (m_has_cardId)
            {
                Serializer.WriteVarints(bw, 7 << 3);
                Serializer.WriteVarints(bw, cardId);
            }
        }
        /// <summary>
        /// The whole array length becomes the budget, so data must hold exactly one record. Any
        /// trailing bytes would be read as further fields.
        /// </summary>
        public void Deserialize(byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }
        /// <summary>
        /// The budget shrinks by each byte count that ReadVarints and SkipField return. Decoding
        /// into a used instance keeps earlier values and flags for fields the input lacks. A field
        /// repeated in the input ends with its last value.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int tag;
                // Example: tag 40 shifted right by 3 is 5, which selects bigRound. The cases read
                // every known field as a varint whatever its low wire-type bits say.
                length -= Serializer.ReadVarints(br, out tag);
                // A field number with no case here has its value skipped by its wire type.
                var field = (byte)(tag >> 3);
                switch (field)
                {
                case 1:
                    // out writes straight into the backing field and skips the setter, so the
                    // presence flag is set by hand on the next line.
                    length -= Serializer.ReadVarints(br, out m_cardIndex);
                    m_has_cardIndex = true;
                    break;
                case 2:
                    // Decoding position sets no flag, since position is written unconditionally.
                    length -= Serializer.ReadVarints(br, out m_position);
                    break;
                case 3:
                    length -= Serializer.ReadVarints(br, out m_side);
                    m_has_side = true;
                    break;
                case 4:
                    length -= Serializer.ReadVarints(br, out m_targetId);
                    m_has_targetId = true;
                    break;
                case 5:
                    length -= Serializer.ReadVarints(br, out m_bigRound);
                    m_has_bigRound = true;
                    break;
                case 6:
                    length -= Serializer.ReadVarints(br, out m_fighterId);
                    m_has_fighterId = true;
                    break;
                case 7:
                    length -= Serializer.ReadVarints(br, out m_cardId);
                    m_has_cardId = true;
                    break;
                // SkipField gets the whole tag, because its low bits tell it how to pass over the
                // value. Its returned count is subtracted like any other read.
                default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
