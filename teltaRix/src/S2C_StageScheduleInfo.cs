/*
 * Encodes an optional stage id under field 1 followed by a repeated list of integer chapter ids
 * under field 2, and decodes the fields in whatever order the bytes give. The stageId setter
 * records presence in m_has_stageId, and every mutator clears the cached size, so __Size and
 * Serialize stay in step. Deserialize writes m_stageId directly and appends to
 * m_chapterRewardList, so decoding into a used object merges into its state.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace teltaRix
{
    /// <summary>
    /// Server-to-client campaign progress: the furthest stage reached as a varint under field 1, each
    /// chapter whose reward was taken a varint under field 2.
    /// </summary>
    public class S2C_StageScheduleInfo : IProto
    {
        private int __size;


        /// <summary>
        /// Set once stageId is assigned or decoded. Without it, field 1 is left out of the encoding
        /// even though the id reads as 0.
        /// </summary>
        private bool m_has_stageId;
        private int m_stageId;
        public int stageId
        {
            get { return m_stageId; }
            set {
                m_stageId = value;
                m_has_stageId = true;
                __size = 0;
            }
        }

        private List<int> m_chapterRewardList = new List<int>();
        /// <summary>
        /// Replacing the list keeps the caller's instance, and reading returns a copy, so only the
        /// setter and chapterRewardList_Add change what is encoded.
        /// </summary>
        public List<int> chapterRewardList { get { return m_chapterRewardList.ToList(); } set { m_chapterRewardList = value; __size = 0; } }
        public void chapterRewardList_Add(int _val) { m_chapterRewardList.Add(_val); __size = 0; }


        public S2C_StageScheduleInfo()
        {
        }

        public S2C_StageScheduleInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_stageId)
                    {
                        // Example: stageId 5 with chapters 1 and 2 counts tag 0x08 and 5, then tag
                        // 0x10 and each chapter, which with one-byte varints gives 6.
                        __size += Serializer.GetSize_Varints(0x08);
                        __size += Serializer.GetSize_Varints(stageId);
                    }
                    foreach (var e in m_chapterRewardList)
                    {
                        __size += Serializer.GetSize_Varints(0x10);
                        __size += Serializer.GetSize_Varints(e);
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
            if (m_has_stageId)
            {
                Serializer.WriteVarints(bw, 0x08);
                Serializer.WriteVarints(bw, stageId);
            }
            foreach (var e in m_chapterRewardList)
            {
                Serializer.WriteVarints(bw, 0x10);
                Serializer.WriteVarints(bw, e);
            }
        }

        public void Deserialize(byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, (int)data.Length);
        }

        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                var id = (byte)(tag >> 3);
                switch (id)
                {
                    case 0x01:
                        // The value is read into the field without going through the setter, so
                        // the cached size is left as it was.
                        length -= Serializer.ReadVarints(br, out m_stageId);
                        m_has_stageId = true;
                        break;
                    case 0x02:
                        {
                            int _val;
                            length -= Serializer.ReadVarints(br, out _val);
                            m_chapterRewardList.Add(_val);
                        }
                        break;
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
