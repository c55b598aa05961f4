/*
 * Holds an optional string depositId (field 1) and an optional byte array sign (field 2) and
 * converts them to and from protobuf-style wire bytes. Setters mark a field present and clear the
 * cached size. __Size, Serialize and Deserialize then act only on present fields. Deserialize
 * reads tag and value pairs until the given byte count is used up.
 */
using System.IO;
using System.Linq;

namespace teltaRix
{
    public class S2C_DepositInfo : IProto
    {
        /// <summary>
        /// Cached encoded length. 0 means it has not been computed yet, so setters zero it to make
        /// __Size recount.
        /// </summary>
        private int __size;
        
        private bool m_has_depositId;
        private string m_depositId;
        public string depositId
        {
            get { return m_depositId; }
            set {
                m_depositId = value; 
                m_has_depositId = true;
                __size = 0;
            }
        }
        
        private bool m_has_sign;
        private byte[] m_sign;
        public byte[] sign
        {
            get { return m_sign; }
            set {
                m_sign = value; 
                m_has_sign = true;
                __size = 0;
            }
        }
        
        public S2C_DepositInfo()
        {
        }
        
        public S2C_DepositInfo(byte[] data)
        {
            this.Deserialize(data);
        }
        
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_depositId)
                    {
                        // Both tags are length-delimited (wire type 2). 0x0A = (1 << 3) | 2 = 10
                        // for field 1, and 0x12 = (2 << 3) | 2 = 18 for field 2.
                        __size += Serializer.GetSize_Varints(0x0A);
                        __size += Serializer.GetSize_String(depositId);
                    }
                    if (m_has_sign)
                    {
                        __size += Serializer.GetSize_Varints(0x12);
                        __size += Serializer.GetSize_Bytes(sign);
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
            if (m_has_depositId)
            {
                Serializer.WriteVarints(bw, 0x0A);
                Serializer.WriteString(bw, depositId);
            }
            if (m_has_sign)
            {
                Serializer.WriteVarints(bw, 0x12);
                Serializer.WriteBytes(bw, sign);
            }
        }
        
        public void Deserialize(byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            // An empty array gives a zero byte budget, so no field is read and both stay unset.
            this.Deserialize(br, (int)data.Length);
        }
        
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                // The low three bits hold the wire type, and shifting them out gives the field
                // number, so 0x12 >> 3 = 2 selects sign.
                var id = (byte)(tag >> 3);
                switch (id)
                {
                    case 0x01:
                        length -= Serializer.ReadString(br, out m_depositId);
                        m_has_depositId = true;
                        break;
                    case 0x02:
                        // The returned byte count is subtracted so the loop ends when the message
                        // is used up. A repeated field 2 replaces the earlier array.
                        length -= Serializer.ReadBytes(br, out m_sign);
                        m_has_sign = true;
                        break;
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
