/*
 * Represents one guild-join application as six optional fields, each stored beside a presence
 * flag, and converts it to and from a tag/value byte stream. Setters store the value, raise the
 * flag and zero the size cache. __Size, Serialize and the reader all walk the fields in the same
 * field-number order. Serialize() wraps a fresh MemoryStream around the writer overload, which can
 * also append this message inside a larger stream. Deserialize(byte[]) passes the array's full
 * length to the reader overload, which stops after that many bytes, so an enclosing message can
 * pass just this message's length instead.
 */
using System;
using System.IO;

namespace teltaRix
{
    /// <summary>
    /// A player's request to join a guild. It uses the same tagged format as GuildMember, but with
    /// different field numbers.
    /// </summary>
    public class GuildApplyInfo : IProto {
        /// <summary>
        /// Cached size. 0 means it is recomputed on the next read of __Size.
        /// </summary>
        int __size = 0;
        /// <summary>
        /// Each m_has_ flag decides whether its field is counted by __Size and written by
        /// Serialize. The flags start false and are only ever set to true, either by a setter or by
        /// parsing that field.
        /// </summary>
        bool m_has_uid = false;
        int m_uid;
        bool m_has_username = false;
        string m_username;
        bool m_has_lv = false;
        int m_lv;
        bool m_has_stair = false;
        int m_stair;
        bool m_has_star = false;
        int m_star;
        bool m_has_stairScore = false;
        int m_stairScore;
        /// <summary>
        /// Assigning any value, including 0, makes the field present. Zeroing __size forces the
        /// next __Size read to recount every present field.
        /// </summary>
        public int uid {
            get { return m_uid; }
            set { m_uid = value; m_has_uid = true; __size = 0; }
        }
        public string username {
            get { return m_username; }
            set { m_username = value; m_has_username = true; __size = 0; }
        }
        public int lv {
            get { return m_lv; }
            set { m_lv = value; m_has_lv = true; __size = 0; }
        }
        public int stair {
            get { return m_stair; }
            set { m_stair = value; m_has_stair = true; __size = 0; }
        }
        public int star {
            get { return m_star; }
            set { m_star = value; m_has_star = true; __size = 0; }
        }
        public int stairScore {
            get { return m_stairScore; }
            set { m_stairScore = value; m_has_stairScore = true; __size = 0; }
        }
        public GuildApplyInfo() {}
        /// <summary>
        /// Same as creating an empty instance and calling Deserialize, with the entire array
        /// treated as this one message.
        /// </summary>
        public GuildApplyInfo(Byte[] data) {
            this.Deserialize(data);
        }
        /// <summary>
        /// Adds tag bytes and value bytes for each present field. For example, uid = 5 and lv = 300
        /// with standard varints give 1 + 1 for uid plus 1 + 2 for lv, a total of 5, because both
        /// tags are below 128 and 300 needs two bytes.
        /// </summary>
        public int __Size {
            get {
                if(__size != 0) return __size;
                if(this.m_has_uid) {
                    this.__size += Serializer.GetSize_Varints(8);
                    this.__size += Serializer.GetSize_Varints(this.uid);
                }
                if(this.m_has_username) {
                    // 18 = field 2 << 3 | 2. In this message username is field 2, whereas in
                    // GuildMember it is field 3.
                    this.__size += Serializer.GetSize_Varints(18);
                    this.__size += Serializer.GetSize_String(this.username);
                }
                if(this.m_has_lv) {
                    this.__size += Serializer.GetSize_Varints(24);
                    this.__size += Serializer.GetSize_Varints(this.lv);
                }
                if(this.m_has_stair) {
                    this.__size += Serializer.GetSize_Varints(32);
                    this.__size += Serializer.GetSize_Varints(this.stair);
                }
                if(this.m_has_star) {
                    this.__size += Serializer.GetSize_Varints(40);
                    this.__size += Serializer.GetSize_Varints(this.star);
                }
                if(this.m_has_stairScore) {
                    this.__size += Serializer.GetSize_Varints(48);
                    this.__size += Serializer.GetSize_Varints(this.stairScore);
                }
                return this.__size;
            }
        }
        /// <summary>
        /// Each call builds a new stream, so the returned array is separate from any earlier
        /// result.
        /// </summary>
        public byte[] Serialize() {
            MemoryStream _stream = new MemoryStream();
            BinaryWriter _writer = new BinaryWriter(_stream);
            Serialize(_writer);
            return _stream.ToArray();
        }
        /// <summary>
        /// Emits only the present fields, in ascending tag order.
        /// </summary>
        public void Serialize(BinaryWriter _writer) {
            if(this.m_has_uid) {
                Serializer.WriteVarints(_writer, 8);
                Serializer.WriteVarints(_writer, this.uid);
            }
            if(this.m_has_username) {
                Serializer.WriteVarints(_writer, 18);
                Serializer.WriteString(_writer, this.username);
            }
            if(this.m_has_lv) {
                Serializer.WriteVarints(_writer, 24);
                Serializer.WriteVarints(_writer, this.lv);
            }
            if(this.m_has_stair) {
                Serializer.WriteVarints(_writer, 32);
                Serializer.WriteVarints(_writer, this.stair);
            }
            if(this.m_has_star) {
                Serializer.WriteVarints(_writer, 40);
                Serializer.WriteVarints(_writer, this.star);
            }
            if(this.m_has_stairScore) {
                Serializer.WriteVarints(_writer, 48);
                Serializer.WriteVarints(_writer, this.stairScore);
            }
        }
        /// <summary>
        /// Parses the full array as one message. Values already set for fields absent from the data
        /// remain.
        /// </summary>
        public void Deserialize(byte[] data) {
            BinaryReader _reader = new BinaryReader(new MemoryStream(data));
            Deserialize(_reader, data.Length);
        }
        /// <summary>
        /// Loops until length bytes are consumed, subtracting what each varint or string read
        /// reports.
        /// </summary>
        public void Deserialize(BinaryReader br, int length) {
            // With length 0 nothing is read. If the reads consume more bytes than remain, length
            // drops below zero and the loop ends there rather than reading further.
            while(length > 0) {
                int num;
                length -= Serializer.ReadVarints(br, out num);
                // Field number from the tag. For example, 40 >> 3 = 5, which is star.
                Proto_GuildApplyInfo num2 = (Proto_GuildApplyInfo) ((byte) (num >> 3));
                switch(num2) {
                case Proto_GuildApplyInfo.PROTO_GUILDAPPLYINFO_UID:
                    // Each case assigns straight into the backing field, so a uid that appears
                    // twice in the data keeps only its last occurrence.
                    length -= Serializer.ReadVarints(br, out this.m_uid);
                    this.m_has_uid = true;
                    break;

                case Proto_GuildApplyInfo.PROTO_GUILDAPPLYINFO_USERNAME:
                    length -= Serializer.ReadString(br, out this.m_username);
                    this.m_has_username = true;
                    break;

                case Proto_GuildApplyInfo.PROTO_GUILDAPPLYINFO_LV:
                    length -= Serializer.ReadVarints(br, out this.m_lv);
                    this.m_has_lv = true;
                    break;

                case Proto_GuildApplyInfo.PROTO_GUILDAPPLYINFO_STAIR:
                    length -= Serializer.ReadVarints(br, out this.m_stair);
                    this.m_has_stair = true;
                    break;

                case Proto_GuildApplyInfo.PROTO_GUILDAPPLYINFO_STAR:
                    length -= Serializer.ReadVarints(br, out this.m_star);
                    this.m_has_star = true;
                    break;

                case Proto_GuildApplyInfo.PROTO_GUILDAPPLYINFO_STAIRSCORE:
                    length -= Serializer.ReadVarints(br, out this.m_stairScore);
                    this.m_has_stairScore = true;
                    break;
                // Unrecognised field numbers go to SkipField with the whole tag, not the field
                // number, because its low 3 bits hold the wire type that decides how many bytes to
                // skip.
                default: length -= Serializer.SkipField(br, num); break;
                }
            }
        }
    }
}
