/*
 * Holds three optional ints, rewardIndex, sevenRewardCount and canGetReward, as fields 1 to 3 and
 * converts them to and from protobuf-style wire bytes. Each setter marks its field present and
 * clears the cached size. __Size and Serialize walk the present fields in the same order, so the
 * counted length matches the written bytes. Deserialize reads tag and value pairs in any order
 * until the given byte count is used up.
 */
using System.IO;
using System.Linq;

namespace teltaRix
{
    public class S2C_LvRewardInfo : IProto
    {
        /// <summary>
        /// Cached encoded length. 0 means it has not been computed yet, so setters zero it to force
        /// a recount.
        /// </summary>
        private int __size;
        
        /// <summary>
        /// Presence flag. An unset field is left out of the bytes instead of being sent as 0.
        /// </summary>
        private bool m_has_rewardIndex;
        private int m_rewardIndex;
        public int rewardIndex
        {
            get { return m_rewardIndex; }
            set {
                m_rewardIndex = value; 
                m_has_rewardIndex = true;
                __size = 0;
            }
        }
        
        private bool m_has_sevenRewardCount;
        private int m_sevenRewardCount;
        public int sevenRewardCount
        {
            get { return m_sevenRewardCount; }
            set {
                m_sevenRewardCount = value; 
                m_has_sevenRewardCount = true;
                __size = 0;
            }
        }
        
        private bool m_has_canGetReward;
        private int m_canGetReward;
        public int canGetReward
        {
            get { return m_canGetReward; }
            set {
                m_canGetReward = value; 
                m_has_canGetReward = true;
                __size = 0;
            }
        }
        
        public S2C_LvRewardInfo()
        {
        }
        
        public S2C_LvRewardInfo(byte[] data)
        {
            this.Deserialize(data);
        }
        
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_rewardIndex)
                    {
                        // All three tags use wire type 0 (varint). 0x08, 0x10 and 0x18 are fields
                        // 1, 2 and 3; for example, (3 << 3) | 0 = 24.
                        __size += Serializer.GetSize_Varints(0x08);
                        __size += Serializer.GetSize_Varints(rewardIndex);
                    }
                    if (m_has_sevenRewardCount)
                    {
                        __size += Serializer.GetSize_Varints(0x10);
                        __size += Serializer.GetSize_Varints(sevenRewardCount);
                    }
                    if (m_has_canGetReward)
                    {
                        __size += Serializer.GetSize_Varints(0x18);
                        __size += Serializer.GetSize_Varints(canGetReward);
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
            if (m_has_rewardIndex)
            {
                Serializer.WriteVarints(bw, 0x08);
                Serializer.WriteVarints(bw, rewardIndex);
            }
            if (m_has_sevenRewardCount)
            {
                Serializer.WriteVarints(bw, 0x10);
                Serializer.WriteVarints(bw, sevenRewardCount);
            }
            if (m_has_canGetReward)
            {
                Serializer.WriteVarints(bw, 0x18);
                Serializer.WriteVarints(bw, canGetReward);
            }
        }
        
        public void Deserialize(byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            // An empty array gives a zero byte budget, so no field is read and all three stay
            // unset.
            this.Deserialize(br, (int)data.Length);
        }
        
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int tag;
                // The bytes each read consumes are subtracted so the loop ends when the message is
                // used up.
                length -= Serializer.ReadVarints(br, out tag);
                // For example, tag 0x18 >> 3 = 3 selects canGetReward.
                var id = (byte)(tag >> 3);
                switch (id)
                {
                    case 0x01:
                        length -= Serializer.ReadVarints(br, out m_rewardIndex);
                        m_has_rewardIndex = true;
                        break;
                    case 0x02:
                        length -= Serializer.ReadVarints(br, out m_sevenRewardCount);
                        m_has_sevenRewardCount = true;
                        break;
                    case 0x03:
                        // A repeated field number overwrites the earlier value, so the last
                        // occurrence wins.
                        length -= Serializer.ReadVarints(br, out m_canGetReward);
                        m_has_canGetReward = true;
                        break;
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
