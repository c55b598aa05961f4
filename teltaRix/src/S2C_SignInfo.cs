/*
 * Holds an optional string signMonth (field 1) and four optional ints, signCount, addSignCount,
 * canSign and canAddSign (fields 2 to 5), and converts them to and from protobuf-style wire bytes.
 * Each setter stores the value, marks the field present and clears the cached size. __Size and
 * Serialize visit present fields in the same order, so the counted length matches the written
 * bytes. Deserialize reads tag and value pairs in any order until the given byte count is used up,
 * setting values and presence flags.
 */
using System.IO;
using System.Linq;

namespace teltaRix
{
    public class S2C_SignInfo : IProto
    {
        /// <summary>
        /// Cached encoded length. 0 means it has not been computed yet, so every setter zeroes it
        /// to make __Size recount.
        /// </summary>
        private int __size;
        
        /// <summary>
        /// Presence flag. Only fields marked present are sized and written, so an unset field is
        /// omitted instead of being sent as an empty string or 0.
        /// </summary>
        private bool m_has_signMonth;
        private string m_signMonth;
        public string signMonth
        {
            get { return m_signMonth; }
            set {
                m_signMonth = value; 
                m_has_signMonth = true;
                __size = 0;
            }
        }
        
        private bool m_has_signCount;
        private int m_signCount;
        public int signCount
        {
            get { return m_signCount; }
            set {
                m_signCount = value; 
                m_has_signCount = true;
                __size = 0;
            }
        }
        
        private bool m_has_addSignCount;
        private int m_addSignCount;
        public int addSignCount
        {
            get { return m_addSignCount; }
            set {
                m_addSignCount = value; 
                m_has_addSignCount = true;
                __size = 0;
            }
        }
        
        private bool m_has_canSign;
        private int m_canSign;
        public int canSign
        {
            get { return m_canSign; }
            set {
                m_canSign = value; 
                m_has_canSign = true;
                __size = 0;
            }
        }
        
        private bool m_has_canAddSign;
        private int m_canAddSign;
        public int canAddSign
        {
            get { return m_canAddSign; }
            set {
                m_canAddSign = value; 
                m_has_canAddSign = true;
                __size = 0;
            }
        }
        
        public S2C_SignInfo()
        {
        }
        
        public S2C_SignInfo(byte[] data)
        {
            this.Deserialize(data);
        }
        
        public int __Size
        {
            get
            {
                // With nothing set the total stays 0, so this branch runs again on every read.
                if (__size == 0)
                {
                    if (m_has_signMonth)
                    {
                        // 0x0A is field 1 with wire type 2 (length-delimited), since (1 << 3) | 2
                        // = 10.
                        __size += Serializer.GetSize_Varints(0x0A);
                        __size += Serializer.GetSize_String(signMonth);
                    }
                    if (m_has_signCount)
                    {
                        // The remaining tags 0x10, 0x18, 0x20 and 0x28 are fields 2 to 5 with wire
                        // type 0 (varint); for example, (5 << 3) | 0 = 40.
                        __size += Serializer.GetSize_Varints(0x10);
                        __size += Serializer.GetSize_Varints(signCount);
                    }
                    if (m_has_addSignCount)
                    {
                        __size += Serializer.GetSize_Varints(0x18);
                        __size += Serializer.GetSize_Varints(addSignCount);
                    }
                    if (m_has_canSign)
                    {
                        __size += Serializer.GetSize_Varints(0x20);
                        __size += Serializer.GetSize_Varints(canSign);
                    }
                    if (m_has_canAddSign)
                    {
                        __size += Serializer.GetSize_Varints(0x28);
                        __size += Serializer.GetSize_Varints(canAddSign);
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
            // The stream grows as bytes are written, so this path does not consult __Size.
            return ms.ToArray();
        }
        
        public void Serialize(BinaryWriter bw)
        {
            if (m_has_signMonth)
            {
                Serializer.WriteVarints(bw, 0x0A);
                Serializer.WriteString(bw, signMonth);
            }
            if (m_has_signCount)
            {
                Serializer.WriteVarints(bw, 0x10);
                Serializer.WriteVarints(bw, signCount);
            }
            if (m_has_addSignCount)
            {
                Serializer.WriteVarints(bw, 0x18);
                Serializer.WriteVarints(bw, addSignCount);
            }
            if (m_has_canSign)
            {
                Serializer.WriteVarints(bw, 0x20);
                Serializer.WriteVarints(bw, canSign);
            }
            if (m_has_canAddSign)
            {
                Serializer.WriteVarints(bw, 0x28);
                Serializer.WriteVarints(bw, canAddSign);
            }
        }
        
        public void Deserialize(byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            // The array length is the byte budget, so an empty array reads nothing and leaves all
            // five fields unset.
            this.Deserialize(br, (int)data.Length);
        }
        
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int tag;
                // The consumed byte count is subtracted, so the loop stops once the message's
                // bytes are used up.
                length -= Serializer.ReadVarints(br, out tag);
                // Shifting out the three wire-type bits gives the field number, so tag 0x28 >> 3 =
                // 5 selects canAddSign.
                var id = (byte)(tag >> 3);
                // Unknown field numbers have their value skipped by its wire type (default case).
                switch (id)
                {
                    case 0x01:
                        // A field number that appears twice keeps only its last value, since each
                        // case overwrites the stored one.
                        length -= Serializer.ReadString(br, out m_signMonth);
                        m_has_signMonth = true;
                        break;
                    case 0x02:
                        length -= Serializer.ReadVarints(br, out m_signCount);
                        m_has_signCount = true;
                        break;
                    case 0x03:
                        length -= Serializer.ReadVarints(br, out m_addSignCount);
                        m_has_addSignCount = true;
                        break;
                    case 0x04:
                        length -= Serializer.ReadVarints(br, out m_canSign);
                        m_has_canSign = true;
                        break;
                    case 0x05:
                        length -= Serializer.ReadVarints(br, out m_canAddSign);
                        m_has_canAddSign = true;
                        break;
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
