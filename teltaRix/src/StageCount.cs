/*
 * Holds one stage's four integer counters and turns them into and out of protobuf wire format
 * through Serializer. Each setter marks its field present and clears the cached size, and only
 * present fields are sized, written and read back as set. Tags are field << 3 with wire type 0, so
 * fields 1 to 4 give 0x08, 0x10, 0x18 and 0x20.
 */
using System.IO;

namespace teltaRix
{
    /// <summary>
    /// The entry counts of one stage: the most, the ones left and the ones bought today. Carried
    /// length-prefixed in S2C_StageCountInfo.stageCountList.
    /// </summary>
    public class StageCount : IProto
    {
        /// <summary>
        /// Cached encoded length, where 0 means it must be summed again; every setter zeroes it.
        /// </summary>
        int __size;

        bool m_has_stageId;
        int m_stageId;
        public int stageId
        {
            get { return m_stageId; }
            set { m_stageId = value; m_has_stageId = true; __size = 0; }
        }

        bool m_has_maxCount;
        int m_maxCount;
        public int maxCount
        {
            get { return m_maxCount; }
            set { m_maxCount = value; m_has_maxCount = true; __size = 0; }
        }

        bool m_has_remainCount;
        int m_remainCount;
        public int remainCount
        {
            get { return m_remainCount; }
            set { m_remainCount = value; m_has_remainCount = true; __size = 0; }
        }

        bool m_has_buyCount;
        int m_buyCount;
        public int buyCount
        {
            get { return m_buyCount; }
            set { m_buyCount = value; m_has_buyCount = true; __size = 0; }
        }

        public StageCount() {}
        public StageCount(byte[] data) { Deserialize(data); }

        /// <summary>
        /// Example: stageId = 101 and remainCount = 2, with nothing else set, give 1 + 1 bytes for
        /// 0x08 and 101, then 1 + 1 for 0x18 and 2, 4 bytes in all. The unset maxCount and buyCount
        /// add nothing.
        /// </summary>
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_stageId) { __size += Serializer.GetSize_Varints(1 << 3); __size += Serializer.GetSize_Varints(stageId); }
                    if (m_has_maxCount) { __size += Serializer.GetSize_Varints(2 << 3); __size += Serializer.GetSize_Varints(maxCount); }
                    if (m_has_remainCount) { __size += Serializer.GetSize_Varints(3 << 3); __size += Serializer.GetSize_Varints(remainCount); }
                    if (m_has_buyCount) { __size += Serializer.GetSize_Varints(4 << 3); __size += Serializer.GetSize_Varints(buyCount); }
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream(); BinaryWriter bw = new BinaryWriter(ms); Serialize(bw); return ms.ToArray();
        }

        /// <summary>
        /// Writes the present fields in field order with the same tags __Size counts, so the two
        /// must change together.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            if (m_has_stageId) { Serializer.WriteVarints(bw, 1 << 3); Serializer.WriteVarints(bw, stageId); }
            if (m_has_maxCount) { Serializer.WriteVarints(bw, 2 << 3); Serializer.WriteVarints(bw, maxCount); }
            if (m_has_remainCount) { Serializer.WriteVarints(bw, 3 << 3); Serializer.WriteVarints(bw, remainCount); }
            if (m_has_buyCount) { Serializer.WriteVarints(bw, 4 << 3); Serializer.WriteVarints(bw, buyCount); }
        }

        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data)); Deserialize(br, data.Length);
        }

        /// <summary>
        /// Reads tag and value pairs until length bytes are used up. Because length bounds the
        /// read, several entries can sit one after another in a single stream. A repeated field
        /// number overwrites the earlier value.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int w;
                length -= Serializer.ReadVarints(br, out w);
                switch ((byte)(w >> 3))
                {
                case 1: length -= Serializer.ReadVarints(br, out m_stageId); m_has_stageId = true; break;
                case 2: length -= Serializer.ReadVarints(br, out m_maxCount); m_has_maxCount = true; break;
                case 3: length -= Serializer.ReadVarints(br, out m_remainCount); m_has_remainCount = true; break;
                case 4: length -= Serializer.ReadVarints(br, out m_buyCount); m_has_buyCount = true; break;
                // Unknown fields are skipped, and the bytes skipped are taken off the budget.
                default: length -= Serializer.SkipField(br, w); break;
                }
            }
        }
    }
}
