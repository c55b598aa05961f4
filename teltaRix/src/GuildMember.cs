/*
 * Holds one guild member's record of nine optional fields, eight integers and a name, and converts
 * it to and from the tagged binary form shared with the other message classes. Each setter stores
 * its value, marks it present and clears the cached size, so __Size and Serialize only see fields
 * that were set or read. __Size must count exactly the bytes Serialize writes, field for field and
 * in the same order. Deserialize consumes tag and value pairs until the byte budget runs out,
 * writing the backing fields directly and skipping unrecognised fields.
 */
using System;
using System.IO;

namespace teltaRix
{
    public class GuildMember : IProto {
        /// <summary>
        /// Cached encoded length; 0 marks it stale, which every setter forces so the next __Size
        /// read recomputes it.
        /// </summary>
        int __size = 0;
        /// <summary>
        /// A presence flag per field: only fields with the flag set are counted and written, so a
        /// value of 0 that was set is still encoded.
        /// </summary>
        bool m_has_power = false;
        int m_power;
        bool m_has_lv = false;
        int m_lv;
        bool m_has_username = false;
        string m_username;
        bool m_has_stair = false;
        int m_stair;
        bool m_has_star = false;
        int m_star;
        bool m_has_uid = false;
        int m_uid;
        bool m_has_stairScore = false;
        int m_stairScore;
        bool m_has_lastTime = false;
        int m_lastTime;
        bool m_has_guildScore = false;
        int m_guildScore;
        /// <summary>
        /// All nine setters follow this one pattern of store, mark present and clear the cached
        /// size.
        /// </summary>
        public int power {
            get { return m_power; }
            set { m_power = value; m_has_power = true; __size = 0; }
        }
        public int lv {
            get { return m_lv; }
            set { m_lv = value; m_has_lv = true; __size = 0; }
        }
        public string username {
            get { return m_username; }
            set { m_username = value; m_has_username = true; __size = 0; }
        }
        public int stair {
            get { return m_stair; }
            set { m_stair = value; m_has_stair = true; __size = 0; }
        }
        public int star {
            get { return m_star; }
            set { m_star = value; m_has_star = true; __size = 0; }
        }
        public int uid {
            get { return m_uid; }
            set { m_uid = value; m_has_uid = true; __size = 0; }
        }
        public int stairScore {
            get { return m_stairScore; }
            set { m_stairScore = value; m_has_stairScore = true; __size = 0; }
        }
        public int lastTime {
            get { return m_lastTime; }
            set { m_lastTime = value; m_has_lastTime = true; __size = 0; }
        }
        public int guildScore {
            get { return m_guildScore; }
            set { m_guildScore = value; m_has_guildScore = true; __size = 0; }
        }
        public GuildMember() {}
        /// <summary>
        /// Decodes the given bytes into a new message through Deserialize(byte[]).
        /// </summary>
        public GuildMember(Byte[] data) {
            this.Deserialize(data);
        }
        public int __Size {
            get {
                // A nonzero cache is trusted; with no fields set the sum is 0, so each read
                // recomputes it.
                if(__size != 0) return __size;
                if(this.m_has_power) {
                    // 8 and 16 are fields 1 and 2 with wire type 0; 32 through 72 are fields 4 to
                    // 9 the same way, e.g. 72 = 9 << 3.
                    this.__size += Serializer.GetSize_Varints(8);
                    this.__size += Serializer.GetSize_Varints(this.power);
                }
                if(this.m_has_lv) {
                    this.__size += Serializer.GetSize_Varints(16);
                    this.__size += Serializer.GetSize_Varints(this.lv);
                }
                if(this.m_has_username) {
                    // 26 is field 3 with wire type 2 (3 << 3 | 2), the length-delimited type the
                    // string needs.
                    this.__size += Serializer.GetSize_Varints(26);
                    this.__size += Serializer.GetSize_String(this.username);
                }
                if(this.m_has_stair) {
                    this.__size += Serializer.GetSize_Varints(32);
                    this.__size += Serializer.GetSize_Varints(this.stair);
                }
                if(this.m_has_star) {
                    this.__size += Serializer.GetSize_Varints(40);
                    this.__size += Serializer.GetSize_Varints(this.star);
                }
                if(this.m_has_uid) {
                    this.__size += Serializer.GetSize_Varints(48);
                    this.__size += Serializer.GetSize_Varints(this.uid);
                }
                if(this.m_has_stairScore) {
                    this.__size += Serializer.GetSize_Varints(56);
                    this.__size += Serializer.GetSize_Varints(this.stairScore);
                }
                if(this.m_has_lastTime) {
                    this.__size += Serializer.GetSize_Varints(64);
                    this.__size += Serializer.GetSize_Varints(this.lastTime);
                }
                if(this.m_has_guildScore) {
                    this.__size += Serializer.GetSize_Varints(72);
                    this.__size += Serializer.GetSize_Varints(this.guildScore);
                }
                return this.__size;
            }
        }
        /// <summary>
        /// Encodes into a fresh in-memory buffer and returns its bytes; an empty message gives an
        /// empty array.
        /// </summary>
        public byte[] Serialize() {
            MemoryStream _stream = new MemoryStream();
            BinaryWriter _writer = new BinaryWriter(_stream);
            Serialize(_writer);
            return _stream.ToArray();
        }
        /// <summary>
        /// Writes the fields in the same order and with the same tags as __Size, so changing one
        /// side means changing the other.
        /// </summary>
        public void Serialize(BinaryWriter _writer) {
            if(this.m_has_power) {
                Serializer.WriteVarints(_writer, 8);
                Serializer.WriteVarints(_writer, this.power);
            }
            if(this.m_has_lv) {
                Serializer.WriteVarints(_writer, 16);
                Serializer.WriteVarints(_writer, this.lv);
            }
            if(this.m_has_username) {
                Serializer.WriteVarints(_writer, 26);
                Serializer.WriteString(_writer, this.username);
            }
            if(this.m_has_stair) {
                Serializer.WriteVarints(_writer, 32);
                Serializer.WriteVarints(_writer, this.stair);
            }
            if(this.m_has_star) {
                Serializer.WriteVarints(_writer, 40);
                Serializer.WriteVarints(_writer, this.star);
            }
            if(this.m_has_uid) {
                Serializer.WriteVarints(_writer, 48);
                Serializer.WriteVarints(_writer, this.uid);
            }
            if(this.m_has_stairScore) {
                Serializer.WriteVarints(_writer, 56);
                Serializer.WriteVarints(_writer, this.stairScore);
            }
            if(this.m_has_lastTime) {
                Serializer.WriteVarints(_writer, 64);
                Serializer.WriteVarints(_writer, this.lastTime);
            }
            if(this.m_has_guildScore) {
                Serializer.WriteVarints(_writer, 72);
                Serializer.WriteVarints(_writer, this.guildScore);
            }
        }
        public void Deserialize(byte[] data) {
            BinaryReader _reader = new BinaryReader(new MemoryStream(data));
            // The whole array is one message, so the budget begins at data.Length.
            Deserialize(_reader, data.Length);
        }
        public void Deserialize(BinaryReader br, int length) {
            // length tracks unread bytes of this message; each Serializer read returns how many it
            // consumed, and the loop ends at 0 or below.
            while(length > 0) {
                int num;
                length -= Serializer.ReadVarints(br, out num);
                // The tag shifted right by 3 is the field number, e.g. 26 >> 3 = 3 for the name;
                // it is cut to a byte before the enum cast.
                Proto_GuildMember num2 = (Proto_GuildMember) ((byte) (num >> 3));
                // A field number with no case here has its value skipped by its wire type.
                switch(num2) {
                case Proto_GuildMember.PROTO_GUILDMEMBER_POWER:
                    // Values are read into the backing fields, bypassing the setters; if a field
                    // occurs twice, the later value wins.
                    length -= Serializer.ReadVarints(br, out this.m_power);
                    this.m_has_power = true;
                    break;

                case Proto_GuildMember.PROTO_GUILDMEMBER_LV:
                    length -= Serializer.ReadVarints(br, out this.m_lv);
                    this.m_has_lv = true;
                    break;

                case Proto_GuildMember.PROTO_GUILDMEMBER_USERNAME:
                    // The name is length-prefixed, so ReadString returns the prefix and text bytes
                    // together for the budget.
                    length -= Serializer.ReadString(br, out this.m_username);
                    this.m_has_username = true;
                    break;

                case Proto_GuildMember.PROTO_GUILDMEMBER_STAIR:
                    length -= Serializer.ReadVarints(br, out this.m_stair);
                    this.m_has_stair = true;
                    break;

                case Proto_GuildMember.PROTO_GUILDMEMBER_STAR:
                    length -= Serializer.ReadVarints(br, out this.m_star);
                    this.m_has_star = true;
                    break;

                case Proto_GuildMember.PROTO_GUILDMEMBER_UID:
                    length -= Serializer.ReadVarints(br, out this.m_uid);
                    this.m_has_uid = true;
                    break;

                case Proto_GuildMember.PROTO_GUILDMEMBER_STAIRSCORE:
                    length -= Serializer.ReadVarints(br, out this.m_stairScore);
                    this.m_has_stairScore = true;
                    break;

                case Proto_GuildMember.PROTO_GUILDMEMBER_LASTTIME:
                    length -= Serializer.ReadVarints(br, out this.m_lastTime);
                    this.m_has_lastTime = true;
                    break;

                case Proto_GuildMember.PROTO_GUILDMEMBER_GUILDSCORE:
                    length -= Serializer.ReadVarints(br, out this.m_guildScore);
                    this.m_has_guildScore = true;
                    break;
                // SkipField receives the whole tag so it can use the wire type to find and consume
                // the value's length.
                default: length -= Serializer.SkipField(br, num); break;
                }
            }
        }
    }
}
