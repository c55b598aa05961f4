/*
 * Holds an optional string transactionId (field 1) and an optional int uid (field 2) and converts
 * them to and from protobuf-style wire bytes. Each setter stores the value, marks the field
 * present and clears the cached size. __Size, Serialize and Deserialize act only on fields marked
 * present. Serialize writes each present field as a tag followed by its value, and Deserialize
 * reads tag and value pairs until the given byte count is used up.
 */
using System.IO;
using System.Linq;

namespace teltaRix
{
    public class S2C_AppstoreDeposit : IProto
    {
        /// <summary>
        /// Cached encoded length. 0 means it has not been computed yet, so every setter zeroes it
        /// to make __Size recount on the next read.
        /// </summary>
        private int __size;
        
        /// <summary>
        /// Presence flag. Only a field marked present is sized and written, so an unset field is
        /// left out of the bytes instead of being sent as an empty or zero value.
        /// </summary>
        private bool m_has_transactionId;
        private string m_transactionId;
        public string transactionId
        {
            get { return m_transactionId; }
            set {
                m_transactionId = value; 
                m_has_transactionId = true;
                __size = 0;
            }
        }
        
        private bool m_has_uid;
        private int m_uid;
        public int uid
        {
            get { return m_uid; }
            set {
                m_uid = value; 
                m_has_uid = true;
                __size = 0;
            }
        }
        
        public S2C_AppstoreDeposit()
        {
        }
        
        public S2C_AppstoreDeposit(byte[] data)
        {
            this.Deserialize(data);
        }
        
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_transactionId)
                    {
                        // 0x0A is field 1 with wire type 2 (length-delimited), since (1 << 3) | 2
                        // = 10.
                        __size += Serializer.GetSize_Varints(0x0A);
                        __size += Serializer.GetSize_String(transactionId);
                    }
                    if (m_has_uid)
                    {
                        // 0x10 is field 2 with wire type 0 (varint), since (2 << 3) | 0 = 16.
                        __size += Serializer.GetSize_Varints(0x10);
                        __size += Serializer.GetSize_Varints(uid);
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
            if (m_has_transactionId)
            {
                Serializer.WriteVarints(bw, 0x0A);
                Serializer.WriteString(bw, transactionId);
            }
            if (m_has_uid)
            {
                Serializer.WriteVarints(bw, 0x10);
                Serializer.WriteVarints(bw, uid);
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
                // Each read returns the bytes it consumed, and that count is subtracted so the
                // loop stops once the message's bytes are used up. An empty array runs no
                // iterations and leaves both fields unset.
                length -= Serializer.ReadVarints(br, out tag);
                // Dropping the low three bits, which carry the wire type, leaves the field number:
                // 0x10 >> 3 = 2.
                var id = (byte)(tag >> 3);
                switch (id)
                {
                    case 0x01:
                        length -= Serializer.ReadString(br, out m_transactionId);
                        m_has_transactionId = true;
                        break;
                    case 0x02:
                        length -= Serializer.ReadVarints(br, out m_uid);
                        m_has_uid = true;
                        break;
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
