/*
 * Holds a repeated int list, firstDepositList, under field 1 and converts it to and from
 * protobuf-style wire bytes. Each element is written as its own tag and varint pair rather than as
 * one packed block, and Deserialize appends one element for each field 1 it meets. The list is
 * changed through the _Add, _Set and _Remove helpers, which clear the cached size so __Size
 * recounts.
 */
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace teltaRix
{
    public class S2C_FirstDepositInfo : IProto
    {
        private int __size;
        
        private List<int> m_firstDepositList = new List<int>();
        public List<int> firstDepositList
        {
            // Returns a copy made by ToList, so changing the returned list leaves the message and
            // its cached size untouched.
            get { return m_firstDepositList.ToList(); }
            set {
                m_firstDepositList = value; 
                __size = 0;
            }
        }
        public int firstDepositList_Count
        {
            get { return m_firstDepositList.Count; }
        }
        public int firstDepositList_Get(int idx)
        {
            // Indexes the internal list directly, so an index outside 0..Count-1 throws from List.
            return m_firstDepositList[idx];
        }
        public void firstDepositList_Set(int idx, int _val)
        {
            m_firstDepositList[idx] = _val;
            __size = 0;
        }
        public void firstDepositList_Remove(int idx)
        {
            m_firstDepositList.RemoveAt(idx);
            __size = 0;
        }
        public void firstDepositList_Add(int _val)
        {
            m_firstDepositList.Add(_val);
            __size = 0;
        }
        
        public S2C_FirstDepositInfo()
        {
        }
        
        public S2C_FirstDepositInfo(byte[] data)
        {
            this.Deserialize(data);
        }
        
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    // With an empty list the total stays 0, so every read recounts and Serialize
                    // writes nothing.
                    foreach (var m_firstDepositList_i in m_firstDepositList)
                    {
                        // 0x08 is field 1 with wire type 0 (varint), and it is counted once per
                        // element.
                        __size += Serializer.GetSize_Varints(0x08);
                        __size += Serializer.GetSize_Varints(m_firstDepositList_i);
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
            foreach (var m_firstDepositList_i in m_firstDepositList)
            {
                Serializer.WriteVarints(bw, 0x08);
                Serializer.WriteVarints(bw, m_firstDepositList_i);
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
                        int m_firstDepositList_i;
                        length -= Serializer.ReadVarints(br, out m_firstDepositList_i);
                        // Elements are appended in input order, so deserializing into an instance
                        // that already has items adds to them.
                        m_firstDepositList.Add(m_firstDepositList_i);
                        break;
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
