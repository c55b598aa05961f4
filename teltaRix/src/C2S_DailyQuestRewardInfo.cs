/*
 * Carries one optional quest number as field 1 of a protobuf-style message. It is written as
 * varint tag 8 followed by the varint value, but only after the property has been assigned or
 * decoded. The cached size is cleared on each assignment and rebuilt on the next __Size read.
 */
using System.Linq;
using System.IO;
namespace teltaRix
{
    public class C2S_DailyQuestRewardInfo : IProto
    {
        /// <summary>
        /// Holds the last computed encoded length. A value of 0 forces a recount, which for an
        /// unset message simply yields 0 again.
        /// </summary>
        private int __size = 0;
        private bool m_has_questId = false;
        private int m_questId = 0;
        public int questId { get { return m_questId; } set { m_questId = value; m_has_questId = true; __size = 0; } }
        public C2S_DailyQuestRewardInfo()
        {
        }
        public C2S_DailyQuestRewardInfo(byte[] data)
        {
            this.Deserialize(data);
        }
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    // This check must mirror the one in Serialize so that the reported size equals
                    // the bytes actually written.
                    if (m_has_questId)
                    {
                        __size += Serializer.GetSize_Varints(1 << 3);
                        __size += Serializer.GetSize_Varints(questId);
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
            if (m_has_questId)
            {
                Serializer.WriteVarints(bw, 1 << 3);
                Serializer.WriteVarints(bw, questId);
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
                    // A second field-1 entry in the same input replaces the first.
                    length -= Serializer.ReadVarints(br, out m_questId);
                    m_has_questId = true;
                    break;
                // Unknown fields are consumed and dropped, so they are not kept for
                // re-serialization.
                default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
