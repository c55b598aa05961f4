/*
 * Holds a stage id and its star count and turns them into and out of protobuf wire format through
 * Serializer. Each setter marks its field present and clears the cached size, and only present
 * fields are sized and written, as tag 0x08 or 0x10 followed by a varint.
 */
using System.IO;

namespace teltaRix
{
    /// <summary>
    /// The stars won on one stage. Carried length-prefixed in S2C_StageStarInfo.stageStarList.
    /// </summary>
    public class StageStar : IProto
    {
        int __size;

        bool m_has_stageId;
        int m_stageId;
        public int stageId
        {
            get { return m_stageId; }
            set { m_stageId = value; m_has_stageId = true; __size = 0; }
        }

        bool m_has_starNum;
        int m_starNum;
        public int starNum
        {
            get { return m_starNum; }
            set { m_starNum = value; m_has_starNum = true; __size = 0; }
        }

        public StageStar() {}
        public StageStar(byte[] data) { Deserialize(data); }

        /// <summary>
        /// Example: stageId = 3 and starNum = 2 encode as 08 03 10 02, 4 bytes. With only starNum
        /// set it is 2 bytes, and with nothing set it is 0.
        /// </summary>
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_stageId) { __size += Serializer.GetSize_Varints(1 << 3); __size += Serializer.GetSize_Varints(stageId); }
                    if (m_has_starNum) { __size += Serializer.GetSize_Varints(2 << 3); __size += Serializer.GetSize_Varints(starNum); }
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
            if (m_has_stageId) { Serializer.WriteVarints(bw, 1 << 3); Serializer.WriteVarints(bw, stageId); }
            if (m_has_starNum) { Serializer.WriteVarints(bw, 2 << 3); Serializer.WriteVarints(bw, starNum); }
        }

        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data)); Deserialize(br, data.Length);
        }

        /// <summary>
        /// Reads until the byte budget is spent. A later copy of a field overwrites the earlier
        /// one, and unknown fields go through SkipField.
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
                case 2: length -= Serializer.ReadVarints(br, out m_starNum); m_has_starNum = true; break;
                default: length -= Serializer.SkipField(br, w); break;
                }
            }
        }
    }
}
