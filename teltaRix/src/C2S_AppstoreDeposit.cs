/*
 * Carries a receipt string and a transaction id string as an IProto message in a protobuf-style
 * tag/value encoding. Each property setter marks its field as present and clears the cached size,
 * so __Size recomputes on the next read. Serialize writes only the present fields, in field order.
 * Deserialize reads key/value pairs until the given byte length is used up, setting the presence
 * flag of each field it finds.
 */
using System.Linq;
using System.IO;

namespace teltaRix
{
    public class C2S_AppstoreDeposit : IProto
    {

		// Size
		private int __size;

		// appStoreReceipt[1]
		private bool m_has_appStoreReceipt = false;
        private string m_appStoreReceipt;
        public string appStoreReceipt
        {
            get {
                return m_appStoreReceipt;
            }
            set {
                m_appStoreReceipt = value;
                m_has_appStoreReceipt = true;
				// Zero means the size is unknown, so the next __Size read rebuilds it from the
				// current fields.
				this.__size = 0;
            }
        }

		// transactionId[2]
		private bool m_has_transactionId = false;
        private string m_transactionId;
        public string transactionId
        {
            get {
                return m_transactionId;
            }
            set {
                m_transactionId = value;
                m_has_transactionId = true;
				this.__size = 0;
            }
        }


        // Constructors.
        public C2S_AppstoreDeposit() {}
        public C2S_AppstoreDeposit(byte[] data) { Deserialize(data); }

        /// <summary>
        /// Sums the key size and string size of each present field and caches the total in __size.
        /// With neither field set the total stays 0, which is also the not-computed marker, so it
        /// is recomputed on every read.
        /// </summary>
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
					if (m_has_appStoreReceipt)
					{
						// Key 10 is field 1 shifted left three bits plus wire type 2, the
						// length-delimited type: 1<<3 | 2 = 10. Likewise 18 is 2<<3 | 2 for
						// transactionId.
						__size += Serializer.GetSize_Varints(10);
						__size += Serializer.GetSize_String(this.appStoreReceipt);
					}

					if (m_has_transactionId)
					{
						__size += Serializer.GetSize_Varints(18);
						__size += Serializer.GetSize_String(this.transactionId);
					}

                }

                return __size;
            }
        }

        public byte[] Serialize() {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }

        public void Serialize(System.IO.BinaryWriter bw)
        {
            if (m_has_appStoreReceipt)
            {
                Serializer.WriteVarints(bw, 10); // type: 1, size: 2
                Serializer.WriteString(bw, this.appStoreReceipt);
            }

			if (m_has_transactionId)
            {
                Serializer.WriteVarints(bw, 18); // type: 2, size: 2
                Serializer.WriteString(bw, this.transactionId);
            }
        }

        public void Deserialize(byte[] data) {
            System.IO.BinaryReader br = new System.IO.BinaryReader(new System.IO.MemoryStream(data));
            // The whole array is treated as one message, so its length is the byte budget for the
            // field loop.
            Deserialize(br, data.Length);
        }

        public void Deserialize(System.IO.BinaryReader br, int length)
        {
            // Each read's returned count is taken off length, so the loop stops once the bytes of
            // this message are used up.
            while (length > 0)
            {
                int key;
                length -= Serializer.ReadVarints(br, out key); // type | size
                // Only the field number is kept; the low three wire-type bits are dropped. An
                // unknown field number has its value skipped by its wire type.
                byte _t = (byte)(key >> 3);

                switch (_t)
                {
                    case 1: // appStoreReceipt
                        length -= Serializer.ReadString(br, out m_appStoreReceipt);
                        m_has_appStoreReceipt = true;
                        break;

                    case 2: // transactionId
                        length -= Serializer.ReadString(br, out m_transactionId);
                        m_has_transactionId = true;
                        break;
                    default: length -= Serializer.SkipField(br, key); break;
                }
            }
        }
    }
}
