/*
 * Holds a challenge quest update and converts it to and from a tag-prefixed byte stream. It has
 * two optional scalars guarded by has flags, a list of nested quest messages, and a list of
 * removed quest ids written one tag per id. __Size adds the same fields in the same order as
 * Serialize and keeps the total in __size until a setter or _Add call clears it. For nested
 * quests, that per-quest size becomes the length prefix. Deserialize reads against a byte budget,
 * overwriting scalars and appending list entries.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace teltaRix
{
    /// <summary>
    /// Server-to-client challenge quest progress, laid out as S2C_MainQuestInfo: bInit is field 1 (1
    /// replaces the client's list), each quest a length-prefixed ChallengeQuestInfo under field 2, each
    /// removed quest id a varint under field 3, and the refreshes used today a varint under field 4.
    /// </summary>
    public class S2C_ChallengeQuestInfo : IProto
    {
        private int __size;


        /// <summary>
        /// The flag is set on assignment, even for 0. bInit is written only when the flag is set.
        /// </summary>
        private bool m_has_bInit;
        private int m_bInit;
        public int bInit
        {
            get { return m_bInit; }
            set {
                m_bInit = value;
                m_has_bInit = true;
                __size = 0;
            }
        }

        private List<ChallengeQuestInfo> m_challengeQuests = new List<ChallengeQuestInfo>();
        /// <summary>
        /// The getter returns a copy, so changes to the copy are lost. challengeQuests_Add appends
        /// in place and resets the cached size.
        /// </summary>
        public List<ChallengeQuestInfo> challengeQuests { get { return m_challengeQuests.ToList(); } set { m_challengeQuests = value; __size = 0; } }
        public void challengeQuests_Add(ChallengeQuestInfo _val) { m_challengeQuests.Add(_val); __size = 0; }

        private List<int> m_removeQuestList = new List<int>();
        /// <summary>
        /// Same pattern: a copy on get, the list itself on set, and removeQuestList_Add to append.
        /// </summary>
        public List<int> removeQuestList { get { return m_removeQuestList.ToList(); } set { m_removeQuestList = value; __size = 0; } }
        public void removeQuestList_Add(int _val) { m_removeQuestList.Add(_val); __size = 0; }

        /// <summary>
        /// refreshCount is written only once this flag is set by the setter or by parsing.
        /// </summary>
        private bool m_has_refreshCount;
        private int m_refreshCount;
        public int refreshCount
        {
            get { return m_refreshCount; }
            set {
                m_refreshCount = value;
                m_has_refreshCount = true;
                __size = 0;
            }
        }


        public S2C_ChallengeQuestInfo()
        {
        }

        public S2C_ChallengeQuestInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                // Recomputed from zero. An update with nothing set gives 0 and is recomputed every
                // call.
                if (__size == 0)
                {
                    if (m_has_bInit)
                    {
                        __size += Serializer.GetSize_Varints(0x08);
                        __size += Serializer.GetSize_Varints(bInit);
                    }
                    foreach (var v in m_challengeQuests)
                    {
                        // 0x12 is 2 << 3 | 2 = 18. Each quest adds its tag, the varint of its
                        // size, and its body.
                        __size += Serializer.GetSize_Varints(0x12);
                        __size += Serializer.GetSize_Varints(v.__Size);
                        __size += v.__Size;
                    }
                    foreach (var e in m_removeQuestList)
                    {
                        // Each removed id gets its own tag 0x18 = 3 << 3 = 24. refreshCount below
                        // uses 0x20 = 4 << 3 = 32.
                        __size += Serializer.GetSize_Varints(0x18);
                        __size += Serializer.GetSize_Varints(e);
                    }
                    if (m_has_refreshCount)
                    {
                        __size += Serializer.GetSize_Varints(0x20);
                        __size += Serializer.GetSize_Varints(refreshCount);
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
            if (m_has_bInit)
            {
                Serializer.WriteVarints(bw, 0x08);
                Serializer.WriteVarints(bw, bInit);
            }
            // Quests and removed ids are written in list order, matching the order __Size sums
            // them.
            foreach (var v in m_challengeQuests)
            {
                Serializer.WriteVarints(bw, 0x12);
                Serializer.WriteVarints(bw, v.__Size);
                v.Serialize(bw);
            }
            foreach (var e in m_removeQuestList)
            {
                Serializer.WriteVarints(bw, 0x18);
                Serializer.WriteVarints(bw, e);
            }
            if (m_has_refreshCount)
            {
                Serializer.WriteVarints(bw, 0x20);
                Serializer.WriteVarints(bw, refreshCount);
            }
        }

        public void Deserialize(byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, (int)data.Length);
        }

        public void Deserialize(BinaryReader br, int length)
        {
            // length counts down the unread bytes. Each read returns what it consumed.
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                var id = (byte)(tag >> 3);
                switch (id)
                {
                    case 0x01:
                        length -= Serializer.ReadVarints(br, out m_bInit);
                        m_has_bInit = true;
                        break;
                    case 0x02:
                        {
                            int len;
                            length -= Serializer.ReadVarints(br, out len);
                            // The quest reads exactly len bytes. The outer budget then drops by
                            // len on top of the tag and prefix bytes.
                            var item = new ChallengeQuestInfo();
                            item.Deserialize(br, len);
                            length -= len;
                            m_challengeQuests.Add(item);
                        }
                        break;
                    case 0x03:
                        {
                            int _val;
                            length -= Serializer.ReadVarints(br, out _val);
                            // Removed ids are appended to whatever the list already holds.
                            m_removeQuestList.Add(_val);
                        }
                        break;
                    case 0x04:
                        length -= Serializer.ReadVarints(br, out m_refreshCount);
                        m_has_refreshCount = true;
                        break;
                    // Unknown fields are skipped by wire type so that the next tag is read in the
                    // right place.
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
