/*
 * Wraps one nested GroupCardInfo message as field 1, written as a length-prefixed block. Serialize
 * and __Size use the child's own __Size as the prefix, so the child's size must match what its
 * Serialize writes.
 */
using System.IO;
using System.Linq;

namespace teltaRix
{
    public class S2C_ShowCardDetailInfo : IProto
    {
        /// <summary>
        /// Cached encoded length. 0 means it has not been computed yet, and the setter zeroes it.
        /// </summary>
        private int __size;
        
        /// <summary>
        /// There is no presence flag, so field 1 is always sized and written. groupCardInfo must be
        /// set before __Size or Serialize is used, or they dereference null.
        /// </summary>
        private GroupCardInfo m_groupCardInfo;
        public GroupCardInfo groupCardInfo
        {
            get { return m_groupCardInfo; }
            set { 
                m_groupCardInfo = value; 
                __size = 0;
            }
        }
        
        public S2C_ShowCardDetailInfo()
        {
        }
        
        public S2C_ShowCardDetailInfo(byte[] data)
        {
            this.Deserialize(data);
        }
        
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    // 0x0A is field 1 with wire type 2 (length-delimited). It is followed by the
                    // child's length and then the child's bytes.
                    __size += Serializer.GetSize_Varints(0x0A);
                    __size += Serializer.GetSize_Varints(groupCardInfo.__Size);
                    __size += groupCardInfo.__Size;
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
            Serializer.WriteVarints(bw, 0x0A);
            Serializer.WriteVarints(bw, groupCardInfo.__Size);
            groupCardInfo.Serialize(bw);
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
                        int m_groupCardInfo_l;
                        length -= Serializer.ReadVarints(br, out m_groupCardInfo_l);
                        m_groupCardInfo = new GroupCardInfo();
                        // The child reads exactly its prefixed length, and that length is then
                        // subtracted here so the outer loop stays in step.
                        m_groupCardInfo.Deserialize(br, m_groupCardInfo_l);
                        length -= m_groupCardInfo_l;
                        break;
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
