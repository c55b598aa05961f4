/*
 * Holds a list of CollectionInfo messages and converts it to and from bytes. Each entry is written
 * as key 0x0A, then a varint length, then the entry's own bytes. Every list-changing member resets
 * the cached size, so __Size sums the entries again on its next read. Serialize takes each length
 * prefix from that entry's __Size. Deserialize appends decoded entries in wire order and skips
 * other fields.
 */
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace teltaRix
{
    /// <summary>
    /// Repeated CollectionInfo entries, each length-delimited as field 1.
    /// </summary>
    public class S2C_ShowCardCollectionInfo : IProto
    {
        /// <summary>
        /// Cached total. A value of 0 means recompute, and an empty list stays 0, so it is
        /// recomputed on each read.
        /// </summary>
        private int __size;
        
        private List<CollectionInfo> m_collectionInfo = new List<CollectionInfo>();
        public List<CollectionInfo> collectionInfo
        {
            // A copy of the list is returned; the entries it holds are still shared.
            get { return m_collectionInfo.ToList(); }
            set {
                // Stores the caller's list itself, so later changes made through that list do not
                // reset the cached size.
                m_collectionInfo = value; 
                __size = 0;
            }
        }
        public int collectionInfo_Count
        {
            get { return m_collectionInfo.Count; }
        }
        public CollectionInfo collectionInfo_Get(int idx)
        {
            // Returns the stored entry itself; changing it afterwards does not clear this
            // message's cached size.
            return m_collectionInfo[idx];
        }
        public void collectionInfo_Set(int idx, CollectionInfo _val)
        {
            m_collectionInfo[idx] = _val;
            __size = 0;
        }
        public void collectionInfo_Remove(int idx)
        {
            // List.RemoveAt throws ArgumentOutOfRangeException when idx is outside 0 to Count - 1.
            m_collectionInfo.RemoveAt(idx);
            __size = 0;
        }
        public void collectionInfo_Add(CollectionInfo _val)
        {
            m_collectionInfo.Add(_val);
            __size = 0;
        }
        
        public S2C_ShowCardCollectionInfo()
        {
        }
        
        public S2C_ShowCardCollectionInfo(byte[] data)
        {
            this.Deserialize(data);
        }
        
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    // The size depends on every entry's __Size, so all entries must be non-null.
                    foreach (var m_collectionInfo_i in m_collectionInfo)
                    {
                        // 0x0A is (1 << 3) | 2: field 1 with wire type 2, length-delimited. For
                        // example, a 5-byte entry adds 1 + 1 + 5 = 7.
                        __size += Serializer.GetSize_Varints(0x0A);
                        __size += Serializer.GetSize_Varints(m_collectionInfo_i.__Size);
                        __size += m_collectionInfo_i.__Size;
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
            // The length written before each entry must match what that entry's Serialize emits,
            // or decoding shifts out of step.
            foreach (var m_collectionInfo_i in m_collectionInfo)
            {
                Serializer.WriteVarints(bw, 0x0A);
                Serializer.WriteVarints(bw, m_collectionInfo_i.__Size);
                m_collectionInfo_i.Serialize(bw);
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
                // Only field 1 is recognised; the byte cast keeps the low eight bits of the
                // shifted key.
                var id = (byte)(tag >> 3);
                switch (id)
                {
                    case 0x01:
                        int m_collectionInfo_l;
                        // The length prefix gives the nested reader its exact byte budget for this
                        // entry.
                        length -= Serializer.ReadVarints(br, out m_collectionInfo_l);
                        var m_collectionInfo_i = new CollectionInfo();
                        m_collectionInfo_i.Deserialize(br, m_collectionInfo_l);
                        // The entry length is subtracted after the nested read so that the outer
                        // loop stops at the right place.
                        length -= m_collectionInfo_l;
                        // Appends, so decoding into an instance that already holds entries adds to
                        // them.
                        m_collectionInfo.Add(m_collectionInfo_i);
                        break;
                    // Other fields are skipped by their wire type, so unknown fields do not stop
                    // decoding.
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
