/*
 * Carries an optional init flag, a list of nested quest records and a list of integer ids, and
 * encodes them field by field in that order. Each setter or _Add call clears the cached size in
 * __size. The list getters return copies, so changes reach the encoding only through the setters
 * or the _Add methods. Deserialize appends to the existing lists and sets fields directly, so
 * calling it on a filled object adds to the lists rather than replacing them.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace teltaRix
{
    /// <summary>
    /// Server-to-client main quest progress: bInit is field 1 (1 replaces the client's list), each
    /// quest a length-prefixed MainQuestInfo under field 2, each removed group id a varint under
    /// field 3.
    /// </summary>
    public class S2C_MainQuestInfo : IProto
    {
        private int __size;

        /// <summary>
        /// Presence flag: bInit is encoded only once it has been set, and a set value of 0 is still
        /// written.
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

        private List<MainQuestInfo> m_mainQuests = new List<MainQuestInfo>();
        /// <summary>
        /// The setter keeps the caller's list itself, so edits the caller makes to that list later
        /// bypass the size cache.
        /// </summary>
        public List<MainQuestInfo> mainQuests { get { return m_mainQuests.ToList(); } set { m_mainQuests = value; __size = 0; } }
        public void mainQuests_Add(MainQuestInfo _val) { m_mainQuests.Add(_val); __size = 0; }

        private List<int> m_removeQuestList = new List<int>();
        public List<int> removeQuestList { get { return m_removeQuestList.ToList(); } set { m_removeQuestList = value; __size = 0; } }
        public void removeQuestList_Add(int _val) { m_removeQuestList.Add(_val); __size = 0; }

        public S2C_MainQuestInfo()
        {
        }

        public S2C_MainQuestInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_bInit)
                    {
                        // Tag 0x08 is field 1 with wire type 0 (varint). The tags 0x12 and 0x18
                        // below are field 2 (length-delimited) and field 3 (varint).
                        __size += Serializer.GetSize_Varints(0x08);
                        __size += Serializer.GetSize_Varints(bInit);
                    }
                    foreach (var v in m_mainQuests)
                    {
                        // Example: a 30-byte quest counts as the tag size plus the size of 30 plus
                        // 30, and Serialize writes those same three parts in the same order.
                        __size += Serializer.GetSize_Varints(0x12);
                        __size += Serializer.GetSize_Varints(v.__Size);
                        __size += v.__Size;
                    }
                    foreach (var e in m_removeQuestList)
                    {
                        __size += Serializer.GetSize_Varints(0x18);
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
            if (m_has_bInit)
            {
                Serializer.WriteVarints(bw, 0x08);
                Serializer.WriteVarints(bw, bInit);
            }
            foreach (var v in m_mainQuests)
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
                // Only the field number is kept. The low three wire-type bits are dropped, so
                // dispatch depends on the number alone.
                var id = (byte)(tag >> 3);
                switch (id)
                {
                    case 0x01:
                        length -= Serializer.ReadVarints(br, out m_bInit);
                        m_has_bInit = true;
                        break;
                    case 0x02:
                        int len;
                        length -= Serializer.ReadVarints(br, out len);
                        var quest = new MainQuestInfo();
                        quest.Deserialize(br, len);
                        length -= len;
                        // Field 2 items are appended in wire order, one per occurrence.
                        m_mainQuests.Add(quest);
                        break;
                    case 0x03:
                        int _val;
                        length -= Serializer.ReadVarints(br, out _val);
                        m_removeQuestList.Add(_val);
                        break;
                    // Unknown fields are skipped, and their byte count is taken off length so the
                    // fields after them still parse.
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
