/*
 * Holds an optional int vipPoint (field 1) and a repeated int list rewardList (field 2) and
 * converts them to and from protobuf-style wire bytes. vipPoint is written only once it has been
 * set, while each list element is written as its own tag and varint pair rather than as one packed
 * block. The list is changed through the _Add, _Set and _Remove helpers, which clear the cached
 * size. Deserialize appends one element for each field 2 it meets.
 */
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace teltaRix
{
    public class S2C_VipInfo : IProto
    {
        /// <summary>
        /// Cached encoded length. 0 means it has not been computed yet, so setters and list helpers
        /// zero it.
        /// </summary>
        private int __size;
        
        private bool m_has_vipPoint;
        private int m_vipPoint;
        public int vipPoint
        {
            get { return m_vipPoint; }
            set {
                m_vipPoint = value; 
                m_has_vipPoint = true;
                __size = 0;
            }
        }
        
        private List<int> m_rewardList = new List<int>();
        public List<int> rewardList
        {
            // Returns a copy made by ToList, so changes to it leave the message and its cached
            // size untouched.
            get { return m_rewardList.ToList(); }
            set {
                m_rewardList = value; 
                __size = 0;
            }
        }
        public int rewardList_Count
        {
            get { return m_rewardList.Count; }
        }
        public int rewardList_Get(int idx)
        {
            return m_rewardList[idx];
        }
        public void rewardList_Set(int idx, int _val)
        {
            m_rewardList[idx] = _val;
            __size = 0;
        }
        public void rewardList_Remove(int idx)
        {
            m_rewardList.RemoveAt(idx);
            __size = 0;
        }
        public void rewardList_Add(int _val)
        {
            m_rewardList.Add(_val);
            __size = 0;
        }
        
        public S2C_VipInfo()
        {
        }
        
        public S2C_VipInfo(byte[] data)
        {
            this.Deserialize(data);
        }
        
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_vipPoint)
                    {
                        // 0x08 is field 1 and 0x10 is field 2, both with wire type 0 (varint),
                        // since (2 << 3) | 0 = 16.
                        __size += Serializer.GetSize_Varints(0x08);
                        __size += Serializer.GetSize_Varints(vipPoint);
                    }
                    // Each element adds its own tag and value, so two elements add two 0x10 tags.
                    foreach (var m_rewardList_i in m_rewardList)
                    {
                        __size += Serializer.GetSize_Varints(0x10);
                        __size += Serializer.GetSize_Varints(m_rewardList_i);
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
            if (m_has_vipPoint)
            {
                Serializer.WriteVarints(bw, 0x08);
                Serializer.WriteVarints(bw, vipPoint);
            }
            foreach (var m_rewardList_i in m_rewardList)
            {
                Serializer.WriteVarints(bw, 0x10);
                Serializer.WriteVarints(bw, m_rewardList_i);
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
                // The consumed bytes have been subtracted, and shifting the tag right by 3 gives
                // the field number, so 0x10 >> 3 = 2.
                var id = (byte)(tag >> 3);
                switch (id)
                {
                    case 0x01:
                        length -= Serializer.ReadVarints(br, out m_vipPoint);
                        m_has_vipPoint = true;
                        break;
                    case 0x02:
                        int m_rewardList_i;
                        length -= Serializer.ReadVarints(br, out m_rewardList_i);
                        // Elements are appended in input order, so deserializing into an instance
                        // that already has rewards adds to them.
                        m_rewardList.Add(m_rewardList_i);
                        break;
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
