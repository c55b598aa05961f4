/*
 * Carries a guild's details and member list, and encodes them as protobuf-style wire bytes in
 * fixed field order 1 to 10. Each scalar field has a has-flag set by its setter or by Deserialize,
 * and only flagged fields are written, so an unset field is left out rather than sent as 0. No
 * member clears a has-flag, so once a field is set or read it stays in every later encoding.
 * __Size caches the total length and is cleared by every setter. Members are written last, each
 * with its own length prefix taken from its __Size.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace teltaRix
{
    /// <summary>
    /// Server-to-client guild details, the fields PlayerGuildModule and GuildDetailModule keep: guild id,
    /// name, level, exp and image under fields 1 to 5, the qq number and notice under 6 and 7, the
    /// stair needed to join and the open-recruit flag under 8 and 9, and each member a length-prefixed
    /// GuildMember under field 10. The strings are length-prefixed, the rest varints.
    /// </summary>
    public class S2C_GuildInfo : IProto
    {
        /// <summary>
        /// Cached encoded length; 0 means uncomputed. Each setter and members_Add sets it back to
        /// 0.
        /// </summary>
        private int __size;


        /// <summary>
        /// True once guildId is set or read; it decides whether field 1 is sized and written.
        /// </summary>
        private bool m_has_guildId;
        private int m_guildId;
        public int guildId
        {
            get { return m_guildId; }
            set {
                m_guildId = value;
                m_has_guildId = true;
                __size = 0;
            }
        }

        private bool m_has_guildName;
        /// <summary>
        /// Null until set or read. The has-flag, not the value, decides whether the name is
        /// written.
        /// </summary>
        private string m_guildName;
        public string guildName
        {
            get { return m_guildName; }
            set {
                m_guildName = value;
                m_has_guildName = true;
                __size = 0;
            }
        }

        private bool m_has_lv;
        private int m_lv;
        public int lv
        {
            get { return m_lv; }
            set {
                m_lv = value;
                m_has_lv = true;
                __size = 0;
            }
        }

        private bool m_has_exp;
        private int m_exp;
        public int exp
        {
            get { return m_exp; }
            set {
                m_exp = value;
                m_has_exp = true;
                __size = 0;
            }
        }

        private bool m_has_guildImage;
        private int m_guildImage;
        public int guildImage
        {
            get { return m_guildImage; }
            set {
                m_guildImage = value;
                m_has_guildImage = true;
                __size = 0;
            }
        }

        private bool m_has_qq;
        private int m_qq;
        public int qq
        {
            get { return m_qq; }
            set {
                m_qq = value;
                m_has_qq = true;
                __size = 0;
            }
        }

        private bool m_has_notice;
        private string m_notice;
        public string notice
        {
            get { return m_notice; }
            set {
                m_notice = value;
                m_has_notice = true;
                __size = 0;
            }
        }

        private bool m_has_needStair;
        private int m_needStair;
        public int needStair
        {
            get { return m_needStair; }
            set {
                m_needStair = value;
                m_has_needStair = true;
                __size = 0;
            }
        }

        /// <summary>
        /// Held as an int and written as a varint like the other numbers, not as a separate bool
        /// type.
        /// </summary>
        private bool m_has_isRecruitOpen;
        private int m_isRecruitOpen;
        public int isRecruitOpen
        {
            get { return m_isRecruitOpen; }
            set {
                m_isRecruitOpen = value;
                m_has_isRecruitOpen = true;
                __size = 0;
            }
        }

        private List<GuildMember> m_members = new List<GuildMember>();
        /// <summary>
        /// The getter returns a copy of the member list. The setter stores the given list itself,
        /// and only the setter and members_Add clear the cached size.
        /// </summary>
        public List<GuildMember> members { get { return m_members.ToList(); } set { m_members = value; __size = 0; } }
        public void members_Add(GuildMember _val) { m_members.Add(_val); __size = 0; }


        public S2C_GuildInfo()
        {
        }

        public S2C_GuildInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                // This check must stay in step with Serialize field by field, since a parent
                // message would use this total as the length prefix. Example: lv 3 and exp 300 add
                // 1 + 1 and 1 + 2 bytes, giving 5.
                if (__size == 0)
                {
                    if (m_has_guildId)
                    {
                        // 0x08 is field 1 shifted left by 3 with wire type 0 (varint). The other
                        // tags follow the same rule, e.g. 0x18 is field 3.
                        __size += Serializer.GetSize_Varints(0x08);
                        __size += Serializer.GetSize_Varints(guildId);
                    }
                    if (m_has_guildName)
                    {
                        // 0x12 is field 2 with wire type 2. WriteString gets no separate length
                        // write in Serialize, so GetSize_String has to count the string's prefix
                        // as well as its bytes.
                        __size += Serializer.GetSize_Varints(0x12);
                        __size += Serializer.GetSize_String(guildName);
                    }
                    if (m_has_lv)
                    {
                        __size += Serializer.GetSize_Varints(0x18);
                        __size += Serializer.GetSize_Varints(lv);
                    }
                    if (m_has_exp)
                    {
                        __size += Serializer.GetSize_Varints(0x20);
                        __size += Serializer.GetSize_Varints(exp);
                    }
                    if (m_has_guildImage)
                    {
                        __size += Serializer.GetSize_Varints(0x28);
                        __size += Serializer.GetSize_Varints(guildImage);
                    }
                    if (m_has_qq)
                    {
                        __size += Serializer.GetSize_Varints(0x30);
                        __size += Serializer.GetSize_Varints(qq);
                    }
                    if (m_has_notice)
                    {
                        // 0x3a is field 7 (7 << 3 = 0x38) with wire type 2, for the
                        // length-prefixed notice string.
                        __size += Serializer.GetSize_Varints(0x3a);
                        __size += Serializer.GetSize_String(notice);
                    }
                    if (m_has_needStair)
                    {
                        // 0x40 and 0x48 are fields 8 and 9 with wire type 0.
                        __size += Serializer.GetSize_Varints(0x40);
                        __size += Serializer.GetSize_Varints(needStair);
                    }
                    if (m_has_isRecruitOpen)
                    {
                        __size += Serializer.GetSize_Varints(0x48);
                        __size += Serializer.GetSize_Varints(isRecruitOpen);
                    }
                    foreach (var v in m_members)
                    {
                        // 0x52 is field 10 (0x50) with wire type 2. The member's __Size is taken
                        // here and again in Serialize, so both must return the same value.
                        __size += Serializer.GetSize_Varints(0x52);
                        __size += Serializer.GetSize_Varints(v.__Size);
                        __size += v.__Size;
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

        /// <summary>
        /// Writes the fields in the same order and under the same has-flags that __Size counts, so
        /// the bytes written equal __Size.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            if (m_has_guildId)
            {
                Serializer.WriteVarints(bw, 0x08);
                Serializer.WriteVarints(bw, guildId);
            }
            if (m_has_guildName)
            {
                Serializer.WriteVarints(bw, 0x12);
                Serializer.WriteString(bw, guildName);
            }
            if (m_has_lv)
            {
                Serializer.WriteVarints(bw, 0x18);
                Serializer.WriteVarints(bw, lv);
            }
            if (m_has_exp)
            {
                Serializer.WriteVarints(bw, 0x20);
                Serializer.WriteVarints(bw, exp);
            }
            if (m_has_guildImage)
            {
                Serializer.WriteVarints(bw, 0x28);
                Serializer.WriteVarints(bw, guildImage);
            }
            if (m_has_qq)
            {
                Serializer.WriteVarints(bw, 0x30);
                Serializer.WriteVarints(bw, qq);
            }
            if (m_has_notice)
            {
                Serializer.WriteVarints(bw, 0x3a);
                Serializer.WriteString(bw, notice);
            }
            if (m_has_needStair)
            {
                Serializer.WriteVarints(bw, 0x40);
                Serializer.WriteVarints(bw, needStair);
            }
            if (m_has_isRecruitOpen)
            {
                Serializer.WriteVarints(bw, 0x48);
                Serializer.WriteVarints(bw, isRecruitOpen);
            }
            foreach (var v in m_members)
            {
                Serializer.WriteVarints(bw, 0x52);
                Serializer.WriteVarints(bw, v.__Size);
                v.Serialize(bw);
            }
        }

        public void Deserialize(byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, (int)data.Length);
        }

        public void Deserialize(BinaryReader br, int length)
        {
            // Field numbers come from tag >> 3; the low 3 bits, the wire type, are not checked for
            // known fields.
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                var id = (byte)(tag >> 3);
                switch (id)
                {
                    case 0x01:
                        // Reads straight into the backing fields and sets each has-flag by hand,
                        // so parsed fields are written again on Serialize.
                        length -= Serializer.ReadVarints(br, out m_guildId);
                        m_has_guildId = true;
                        break;
                    case 0x02:
                        // ReadString reads the length prefix and the text, and returns the byte
                        // count of both so length stays aligned.
                        length -= Serializer.ReadString(br, out m_guildName);
                        m_has_guildName = true;
                        break;
                    case 0x03:
                        length -= Serializer.ReadVarints(br, out m_lv);
                        m_has_lv = true;
                        break;
                    case 0x04:
                        length -= Serializer.ReadVarints(br, out m_exp);
                        m_has_exp = true;
                        break;
                    case 0x05:
                        length -= Serializer.ReadVarints(br, out m_guildImage);
                        m_has_guildImage = true;
                        break;
                    case 0x06:
                        length -= Serializer.ReadVarints(br, out m_qq);
                        m_has_qq = true;
                        break;
                    case 0x07:
                        length -= Serializer.ReadString(br, out m_notice);
                        m_has_notice = true;
                        break;
                    case 0x08:
                        length -= Serializer.ReadVarints(br, out m_needStair);
                        m_has_needStair = true;
                        break;
                    case 0x09:
                        length -= Serializer.ReadVarints(br, out m_isRecruitOpen);
                        m_has_isRecruitOpen = true;
                        break;
                    // Field 10 reads a length, lets GuildMember parse that many bytes, then
                    // charges them. Members are appended to any already held.
                    case 0x0a:
                        {
                            int len;
                            length -= Serializer.ReadVarints(br, out len);
                            var item = new GuildMember();
                            item.Deserialize(br, len);
                            length -= len;
                            m_members.Add(item);
                        }
                        break;
                    // Any field number outside 1 to 10 is skipped by its tag, and its bytes are
                    // still subtracted from length.
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
