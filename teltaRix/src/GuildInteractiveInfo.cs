/*
 * Represents one guild interaction record with thirteen optional fields, four strings and nine
 * integers, each kept beside a presence flag, and encodes it to or decodes it from a tag/value
 * byte stream. Setters record the value, raise the flag and zero the size cache, so __Size
 * recounts after any change. __Size, Serialize and the reader switch use one fixed pairing of
 * field number and wire type per field, and all three must change together when a field is added.
 * Serialize() returns a standalone array, while the writer and reader overloads let this record
 * sit inside a larger stream whose caller supplies its byte length.
 */
using System;
using System.IO;

namespace teltaRix
{
    /// <summary>
    /// One guild activity or chat entry. Which optional fields are set probably varies by rtype,
    /// but the class itself writes whatever has been set.
    /// </summary>
    public class GuildInteractiveInfo : IProto {
        /// <summary>
        /// Encoded size cache. 0 forces a recount, and every setter resets it.
        /// </summary>
        int __size = 0;
        /// <summary>
        /// A field is written only when its m_has_ flag is true. No member here clears a flag, so
        /// once a field is set or parsed it stays present for the life of the instance.
        /// </summary>
        bool m_has_rtype = false;
        int m_rtype;
        bool m_has_uid = false;
        int m_uid;
        bool m_has_chat = false;
        string m_chat;
        bool m_has_guildInfoIndex = false;
        int m_guildInfoIndex;
        bool m_has_username = false;
        string m_username;
        bool m_has_heroId = false;
        int m_heroId;
        bool m_has_groupCardName = false;
        string m_groupCardName;
        bool m_has_oppUid = false;
        int m_oppUid;
        bool m_has_oppUsername = false;
        string m_oppUsername;
        bool m_has_winner = false;
        int m_winner;
        bool m_has_chatTime = false;
        int m_chatTime;
        bool m_has_stair = false;
        int m_stair;
        bool m_has_stairScore = false;
        int m_stairScore;
        /// <summary>
        /// Marks rtype present even when it is assigned 0, so a zero value is still encoded as a
        /// tag plus one value byte.
        /// </summary>
        public int rtype {
            get { return m_rtype; }
            set { m_rtype = value; m_has_rtype = true; __size = 0; }
        }
        public int uid {
            get { return m_uid; }
            set { m_uid = value; m_has_uid = true; __size = 0; }
        }
        /// <summary>
        /// String fields use wire type 2, so their cost is computed by GetSize_String rather than
        /// GetSize_Varints.
        /// </summary>
        public string chat {
            get { return m_chat; }
            set { m_chat = value; m_has_chat = true; __size = 0; }
        }
        public int guildInfoIndex {
            get { return m_guildInfoIndex; }
            set { m_guildInfoIndex = value; m_has_guildInfoIndex = true; __size = 0; }
        }
        public string username {
            get { return m_username; }
            set { m_username = value; m_has_username = true; __size = 0; }
        }
        public int heroId {
            get { return m_heroId; }
            set { m_heroId = value; m_has_heroId = true; __size = 0; }
        }
        public string groupCardName {
            get { return m_groupCardName; }
            set { m_groupCardName = value; m_has_groupCardName = true; __size = 0; }
        }
        public int oppUid {
            get { return m_oppUid; }
            set { m_oppUid = value; m_has_oppUid = true; __size = 0; }
        }
        public string oppUsername {
            get { return m_oppUsername; }
            set { m_oppUsername = value; m_has_oppUsername = true; __size = 0; }
        }
        public int winner {
            get { return m_winner; }
            set { m_winner = value; m_has_winner = true; __size = 0; }
        }
        public int chatTime {
            get { return m_chatTime; }
            set { m_chatTime = value; m_has_chatTime = true; __size = 0; }
        }
        public int stair {
            get { return m_stair; }
            set { m_stair = value; m_has_stair = true; __size = 0; }
        }
        public int stairScore {
            get { return m_stairScore; }
            set { m_stairScore = value; m_has_stairScore = true; __size = 0; }
        }
        public GuildInteractiveInfo() {}
        /// <summary>
        /// Equivalent to an empty instance followed by Deserialize over the full array.
        /// </summary>
        public GuildInteractiveInfo(Byte[] data) {
            this.Deserialize(data);
        }
        /// <summary>
        /// Sums the size of the tag and of the value for each present field. For example, rtype =
        /// 2, uid = 1000 and stair = 3 with standard varints give (1 + 1) + (1 + 2) + (1 + 1) = 7
        /// bytes, because every tag here is below 128 and 1000 needs two varint bytes.
        /// </summary>
        public int __Size {
            get {
                // An empty message computes to 0 and so is never served from the cache. Otherwise
                // the cached total is returned.
                if(__size != 0) return __size;
                if(this.m_has_rtype) {
                    this.__size += Serializer.GetSize_Varints(8);
                    this.__size += Serializer.GetSize_Varints(this.rtype);
                }
                if(this.m_has_uid) {
                    this.__size += Serializer.GetSize_Varints(16);
                    this.__size += Serializer.GetSize_Varints(this.uid);
                }
                if(this.m_has_chat) {
                    // 26 = field 3 << 3 | 2. Strings use wire type 2 and integers use type 0,
                    // which is why the tags alternate between even multiples of 8 and values 2
                    // above one.
                    this.__size += Serializer.GetSize_Varints(26);
                    this.__size += Serializer.GetSize_String(this.chat);
                }
                if(this.m_has_guildInfoIndex) {
                    this.__size += Serializer.GetSize_Varints(32);
                    this.__size += Serializer.GetSize_Varints(this.guildInfoIndex);
                }
                if(this.m_has_username) {
                    // 42 = field 5 << 3 | 2, the username string.
                    this.__size += Serializer.GetSize_Varints(42);
                    this.__size += Serializer.GetSize_String(this.username);
                }
                if(this.m_has_heroId) {
                    this.__size += Serializer.GetSize_Varints(48);
                    this.__size += Serializer.GetSize_Varints(this.heroId);
                }
                if(this.m_has_groupCardName) {
                    // 58 = field 7 << 3 | 2, groupCardName.
                    this.__size += Serializer.GetSize_Varints(58);
                    this.__size += Serializer.GetSize_String(this.groupCardName);
                }
                // 64 = field 8 << 3 | 0, the opponent uid varint.
                if(this.m_has_oppUid) {
                    this.__size += Serializer.GetSize_Varints(64);
                    this.__size += Serializer.GetSize_Varints(this.oppUid);
                }
                if(this.m_has_oppUsername) {
                    // 74 = field 9 << 3 | 2, oppUsername.
                    this.__size += Serializer.GetSize_Varints(74);
                    this.__size += Serializer.GetSize_String(this.oppUsername);
                }
                // 80 = field 10 << 3 | 0. winner is a plain varint like the other integer fields.
                if(this.m_has_winner) {
                    this.__size += Serializer.GetSize_Varints(80);
                    this.__size += Serializer.GetSize_Varints(this.winner);
                }
                // 88 = field 11 << 3 | 0.
                if(this.m_has_chatTime) {
                    this.__size += Serializer.GetSize_Varints(88);
                    this.__size += Serializer.GetSize_Varints(this.chatTime);
                }
                // 96 = field 12 << 3 | 0.
                if(this.m_has_stair) {
                    this.__size += Serializer.GetSize_Varints(96);
                    this.__size += Serializer.GetSize_Varints(this.stair);
                }
                if(this.m_has_stairScore) {
                    // 104 = field 13 << 3 | 0. Because this is at most 127, the tag still fits in
                    // a single varint byte.
                    this.__size += Serializer.GetSize_Varints(104);
                    this.__size += Serializer.GetSize_Varints(this.stairScore);
                }
                // A new field numbered 16 or above would need a tag of at least 128, which takes
                // two varint bytes. GetSize_Varints on the tag accounts for that, as long as the
                // same tag constant is used here, in Serialize and in the reader.
                return this.__size;
            }
        }
        /// <summary>
        /// Allocates a new stream for each call and returns just the bytes written by the overload
        /// below.
        /// </summary>
        public byte[] Serialize() {
            MemoryStream _stream = new MemoryStream();
            BinaryWriter _writer = new BinaryWriter(_stream);
            Serialize(_writer);
            return _stream.ToArray();
        }
        /// <summary>
        /// Writes in field-number order. Each tag and value pair must match the matching block in
        /// __Size so that the computed length matches the bytes written.
        /// </summary>
        public void Serialize(BinaryWriter _writer) {
            // Fields go out in field-number order. The reader switches on the field number, so it
            // would also accept them in any order, since each case just stores its value.
            if(this.m_has_rtype) {
                Serializer.WriteVarints(_writer, 8);
                Serializer.WriteVarints(_writer, this.rtype);
            }
            if(this.m_has_uid) {
                Serializer.WriteVarints(_writer, 16);
                Serializer.WriteVarints(_writer, this.uid);
            }
            // Each string goes through WriteString, whose length prefix is why __Size uses
            // GetSize_String for these four fields.
            if(this.m_has_chat) {
                Serializer.WriteVarints(_writer, 26);
                Serializer.WriteString(_writer, this.chat);
            }
            if(this.m_has_guildInfoIndex) {
                Serializer.WriteVarints(_writer, 32);
                Serializer.WriteVarints(_writer, this.guildInfoIndex);
            }
            if(this.m_has_username) {
                Serializer.WriteVarints(_writer, 42);
                Serializer.WriteString(_writer, this.username);
            }
            if(this.m_has_heroId) {
                Serializer.WriteVarints(_writer, 48);
                Serializer.WriteVarints(_writer, this.heroId);
            }
            if(this.m_has_groupCardName) {
                Serializer.WriteVarints(_writer, 58);
                Serializer.WriteString(_writer, this.groupCardName);
            }
            if(this.m_has_oppUid) {
                Serializer.WriteVarints(_writer, 64);
                Serializer.WriteVarints(_writer, this.oppUid);
            }
            if(this.m_has_oppUsername) {
                Serializer.WriteVarints(_writer, 74);
                Serializer.WriteString(_writer, this.oppUsername);
            }
            if(this.m_has_winner) {
                Serializer.WriteVarints(_writer, 80);
                Serializer.WriteVarints(_writer, this.winner);
            }
            if(this.m_has_chatTime) {
                Serializer.WriteVarints(_writer, 88);
                Serializer.WriteVarints(_writer, this.chatTime);
            }
            if(this.m_has_stair) {
                Serializer.WriteVarints(_writer, 96);
                Serializer.WriteVarints(_writer, this.stair);
            }
            if(this.m_has_stairScore) {
                Serializer.WriteVarints(_writer, 104);
                Serializer.WriteVarints(_writer, this.stairScore);
            }
        }
        /// <summary>
        /// Deserializes the entire array. Fields not present keep their previous values.
        /// </summary>
        public void Deserialize(byte[] data) {
            // Passes data.Length so that the reader overload consumes the whole array as this
            // record.
            BinaryReader _reader = new BinaryReader(new MemoryStream(data));
            Deserialize(_reader, data.Length);
        }
        /// <summary>
        /// Each loop reads one tag and then the value its case expects. length tracks the bytes
        /// remaining and drops by each read's consumed count.
        /// </summary>
        public void Deserialize(BinaryReader br, int length) {
            // The caller must pass the exact byte length of this record, or the loop will read
            // into following data or stop early. A read that overshoots leaves length negative and
            // ends the loop.
            while(length > 0) {
                int num;
                length -= Serializer.ReadVarints(br, out num);
                // Casting to byte keeps 8 bits of the field number. Numbers 1 to 13 all fit within
                // that.
                Proto_GuildInteractiveInfo num2 = (Proto_GuildInteractiveInfo) ((byte) (num >> 3));
                // A tag with no matching case has its value skipped according to its wire type.
                switch(num2) {
                case Proto_GuildInteractiveInfo.PROTO_GUILDINTERACTIVEINFO_RTYPE:
                    // Each case assigns straight into the backing field, so a field repeated in
                    // the data keeps only its last value.
                    length -= Serializer.ReadVarints(br, out this.m_rtype);
                    this.m_has_rtype = true;
                    break;

                case Proto_GuildInteractiveInfo.PROTO_GUILDINTERACTIVEINFO_UID:
                    length -= Serializer.ReadVarints(br, out this.m_uid);
                    this.m_has_uid = true;
                    break;

                case Proto_GuildInteractiveInfo.PROTO_GUILDINTERACTIVEINFO_CHAT:
                    // The returned byte count includes the string's length prefix.
                    length -= Serializer.ReadString(br, out this.m_chat);
                    this.m_has_chat = true;
                    break;

                case Proto_GuildInteractiveInfo.PROTO_GUILDINTERACTIVEINFO_GUILDINFOINDEX:
                    length -= Serializer.ReadVarints(br, out this.m_guildInfoIndex);
                    this.m_has_guildInfoIndex = true;
                    break;

                case Proto_GuildInteractiveInfo.PROTO_GUILDINTERACTIVEINFO_USERNAME:
                    // Reading a string field replaces any earlier string held for that field
                    // rather than appending to it.
                    length -= Serializer.ReadString(br, out this.m_username);
                    this.m_has_username = true;
                    break;

                case Proto_GuildInteractiveInfo.PROTO_GUILDINTERACTIVEINFO_HEROID:
                    length -= Serializer.ReadVarints(br, out this.m_heroId);
                    this.m_has_heroId = true;
                    break;

                case Proto_GuildInteractiveInfo.PROTO_GUILDINTERACTIVEINFO_GROUPCARDNAME:
                    length -= Serializer.ReadString(br, out this.m_groupCardName);
                    this.m_has_groupCardName = true;
                    break;

                case Proto_GuildInteractiveInfo.PROTO_GUILDINTERACTIVEINFO_OPPUID:
                    length -= Serializer.ReadVarints(br, out this.m_oppUid);
                    this.m_has_oppUid = true;
                    break;

                case Proto_GuildInteractiveInfo.PROTO_GUILDINTERACTIVEINFO_OPPUSERNAME:
                    length -= Serializer.ReadString(br, out this.m_oppUsername);
                    this.m_has_oppUsername = true;
                    break;

                case Proto_GuildInteractiveInfo.PROTO_GUILDINTERACTIVEINFO_WINNER:
                    length -= Serializer.ReadVarints(br, out this.m_winner);
                    this.m_has_winner = true;
                    break;

                // chatTime is decoded from a varint into an int like every other integer field,
                // and no units are applied here.
                case Proto_GuildInteractiveInfo.PROTO_GUILDINTERACTIVEINFO_CHATTIME:
                    length -= Serializer.ReadVarints(br, out this.m_chatTime);
                    this.m_has_chatTime = true;
                    break;

                case Proto_GuildInteractiveInfo.PROTO_GUILDINTERACTIVEINFO_STAIR:
                    length -= Serializer.ReadVarints(br, out this.m_stair);
                    this.m_has_stair = true;
                    break;

                case Proto_GuildInteractiveInfo.PROTO_GUILDINTERACTIVEINFO_STAIRSCORE:
                    length -= Serializer.ReadVarints(br, out this.m_stairScore);
                    this.m_has_stairScore = true;
                    break;

                // SkipField receives the full tag so it can use the wire type in the low 3 bits to
                // know how many bytes to skip. Its return value keeps the length accounting in
                // step.
                default: length -= Serializer.SkipField(br, num); break;
                }
            }
        }
    }
}
