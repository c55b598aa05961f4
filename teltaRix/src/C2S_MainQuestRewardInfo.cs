/*
 * Holds an optional group number as field 1 of a protobuf-style message. Serialize emits varint
 * tag 8 and the value only after groupId has been set or decoded, and __Size counts those same
 * bytes. Assignment marks the field present and clears the cached size so the next __Size read
 * recounts.
 */
using System.Linq;
using System.IO;
namespace teltaRix
{
    public class C2S_MainQuestRewardInfo : IProto
    {
        private int __size = 0;
        private bool m_has_groupId = false;
        private int m_groupId = 0;
        /// <summary>
        /// Any assignment, including 0, makes the field present, and nothing clears it back to
        /// absent.
        /// </summary>
        public int groupId { get { return m_groupId; } set { m_groupId = value; m_has_groupId = true; __size = 0; } }
        public C2S_MainQuestRewardInfo()
        {
        }
        public C2S_MainQuestRewardInfo(byte[] data)
        {
            this.Deserialize(data);
        }
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_groupId)
                    {
                        // 1 << 3 gives tag 8, meaning field 1 with the varint wire type.
                        __size += Serializer.GetSize_Varints(1 << 3);
                        __size += Serializer.GetSize_Varints(groupId);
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
            if (m_has_groupId)
            {
                Serializer.WriteVarints(bw, 1 << 3);
                Serializer.WriteVarints(bw, groupId);
            }
        }
        public void Deserialize(byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }
        /// <summary>
        /// Stops after the single field; any other field number has its value skipped by its wire
        /// type.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int tag;
                // Each tag read shrinks the remaining budget by its encoded length, and each value
                // read below does the same.
                length -= Serializer.ReadVarints(br, out tag);
                var field = (byte)(tag >> 3);
                switch (field)
                {
                case 1:
                    // A later field-1 entry replaces an earlier value.
                    length -= Serializer.ReadVarints(br, out m_groupId);
                    m_has_groupId = true;
                    break;
                default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
