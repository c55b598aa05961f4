/*
 * Holds at most one nested GroupCardInfo and converts it to and from a byte stream. __Size is
 * worked out lazily and cached in __size, which the setter clears. Serialize writes the tag, then
 * the nested size, then the nested bytes, so the nested object must be complete before __Size or
 * Serialize is called. Deserialize walks a known byte count, subtracting what each read consumes
 * until it reaches zero.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace teltaRix
{
    /// <summary>
    /// Server-to-client deck shown by a guild member: one length-prefixed GroupCardInfo under field 1.
    /// </summary>
    public class S2C_GuildViewGroupCardInfo : IProto
    {
        /// <summary>
        /// Cached encoded length. A value of 0 means not yet computed, so an empty message is
        /// recounted on every read.
        /// </summary>
        private int __size;


        private GroupCardInfo m_groupCardInfo;
        public GroupCardInfo groupCardInfo { get { return m_groupCardInfo; } set { m_groupCardInfo = value; __size = 0; } }


        public S2C_GuildViewGroupCardInfo()
        {
        }

        public S2C_GuildViewGroupCardInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_groupCardInfo != null)
                    {
                        // Tag 0x0a is field 1 with the length-delimited wire type. Example: a
                        // 20-byte GroupCardInfo adds the size of this tag, the size of the number
                        // 20, and 20.
                        __size += Serializer.GetSize_Varints(0x0a);
                        __size += Serializer.GetSize_Varints(m_groupCardInfo.__Size);
                        __size += m_groupCardInfo.__Size;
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
            if (m_groupCardInfo != null)
            {
                Serializer.WriteVarints(bw, 0x0a);
                Serializer.WriteVarints(bw, m_groupCardInfo.__Size);
                m_groupCardInfo.Serialize(bw);
            }
        }

        public void Deserialize(byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, (int)data.Length);
        }

        public void Deserialize(BinaryReader br, int length)
        {
            // The loop stops once length reaches zero or below. Fields other than 1 are skipped by
            // SkipField.
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                var id = (byte)(tag >> 3);
                switch (id)
                {
                    case 0x01:
                        {
                            int len;
                            length -= Serializer.ReadVarints(br, out len);
                            // A later field-1 entry replaces the earlier object rather than
                            // merging with it.
                            m_groupCardInfo = new GroupCardInfo();
                            m_groupCardInfo.Deserialize(br, len);
                            // This subtracts the declared length, which relies on the nested read
                            // having consumed exactly len bytes.
                            length -= len;
                        }
                        break;
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
