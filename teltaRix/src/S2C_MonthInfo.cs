/*
 * Holds four optional ints, endTime, canGetMonthReward, hasFirstDeposit and hasDeposit, as fields
 * 1 to 4 and converts them to and from protobuf-style wire bytes. Each setter stores the value,
 * marks the field present and clears the cached size. __Size and Serialize visit the present
 * fields in the same order, so the counted length matches the bytes written. Deserialize fills
 * values and presence flags from tag and value pairs until the given byte count is used up.
 */
using System.IO;
using System.Linq;

namespace teltaRix
{
    public class S2C_MonthInfo : IProto
    {
        /// <summary>
        /// Cached encoded length. 0 means it has not been computed yet, so every setter zeroes it
        /// to make __Size recount.
        /// </summary>
        private int __size;
        
        /// <summary>
        /// Presence flag. Only fields marked present are sized and written, so an unset field is
        /// omitted instead of being sent as 0.
        /// </summary>
        private bool m_has_endTime;
        private int m_endTime;
        public int endTime
        {
            get { return m_endTime; }
            set {
                m_endTime = value; 
                m_has_endTime = true;
                __size = 0;
            }
        }
        
        private bool m_has_canGetMonthReward;
        private int m_canGetMonthReward;
        public int canGetMonthReward
        {
            get { return m_canGetMonthReward; }
            set {
                m_canGetMonthReward = value; 
                m_has_canGetMonthReward = true;
                __size = 0;
            }
        }
        
        private bool m_has_hasFirstDeposit;
        private int m_hasFirstDeposit;
        public int hasFirstDeposit
        {
            get { return m_hasFirstDeposit; }
            set {
                m_hasFirstDeposit = value; 
                m_has_hasFirstDeposit = true;
                __size = 0;
            }
        }
        
        private bool m_has_hasDeposit;
        private int m_hasDeposit;
        public int hasDeposit
        {
            get { return m_hasDeposit; }
            set {
                m_hasDeposit = value; 
                m_has_hasDeposit = true;
                __size = 0;
            }
        }
        
        public S2C_MonthInfo()
        {
        }
        
        public S2C_MonthInfo(byte[] data)
        {
            this.Deserialize(data);
        }
        
        public int __Size
        {
            get
            {
                // An instance with nothing set sizes to 0, so this branch runs again on every
                // read, costing only the flag checks.
                if (__size == 0)
                {
                    if (m_has_endTime)
                    {
                        // The tags 0x08, 0x10, 0x18 and 0x20 are fields 1 to 4 with wire type 0
                        // (varint); for example, (4 << 3) | 0 = 32.
                        __size += Serializer.GetSize_Varints(0x08);
                        __size += Serializer.GetSize_Varints(endTime);
                    }
                    if (m_has_canGetMonthReward)
                    {
                        __size += Serializer.GetSize_Varints(0x10);
                        __size += Serializer.GetSize_Varints(canGetMonthReward);
                    }
                    if (m_has_hasFirstDeposit)
                    {
                        __size += Serializer.GetSize_Varints(0x18);
                        __size += Serializer.GetSize_Varints(hasFirstDeposit);
                    }
                    if (m_has_hasDeposit)
                    {
                        __size += Serializer.GetSize_Varints(0x20);
                        __size += Serializer.GetSize_Varints(hasDeposit);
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
            if (m_has_endTime)
            {
                Serializer.WriteVarints(bw, 0x08);
                Serializer.WriteVarints(bw, endTime);
            }
            if (m_has_canGetMonthReward)
            {
                Serializer.WriteVarints(bw, 0x10);
                Serializer.WriteVarints(bw, canGetMonthReward);
            }
            if (m_has_hasFirstDeposit)
            {
                Serializer.WriteVarints(bw, 0x18);
                Serializer.WriteVarints(bw, hasFirstDeposit);
            }
            if (m_has_hasDeposit)
            {
                Serializer.WriteVarints(bw, 0x20);
                Serializer.WriteVarints(bw, hasDeposit);
            }
        }
        
        public void Deserialize(byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            // The array length is the byte budget, so an empty array reads nothing and leaves all
            // four fields unset.
            this.Deserialize(br, (int)data.Length);
        }
        
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int tag;
                // The consumed byte count is subtracted, so the loop ends once the message's bytes
                // are used up.
                length -= Serializer.ReadVarints(br, out tag);
                // The low three bits are the wire type, and shifting them out gives the field
                // number, so 0x20 >> 3 = 4 selects hasDeposit.
                var id = (byte)(tag >> 3);
                switch (id)
                {
                    case 0x01:
                        length -= Serializer.ReadVarints(br, out m_endTime);
                        m_has_endTime = true;
                        break;
                    case 0x02:
                        length -= Serializer.ReadVarints(br, out m_canGetMonthReward);
                        m_has_canGetMonthReward = true;
                        break;
                    case 0x03:
                        length -= Serializer.ReadVarints(br, out m_hasFirstDeposit);
                        m_has_hasFirstDeposit = true;
                        break;
                    case 0x04:
                        // When a field number appears twice, the later value overwrites the
                        // earlier one.
                        length -= Serializer.ReadVarints(br, out m_hasDeposit);
                        m_has_hasDeposit = true;
                        break;
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
