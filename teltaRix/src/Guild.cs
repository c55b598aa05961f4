/*
 * Carries a guild record of six optional fields, five integers and one name, and converts it to
 * and from the tagged binary form that Serializer reads and writes. Setters mark a field present
 * and clear the cached size; __Size and Serialize walk the present fields in the same order and
 * must count and write the same bytes. Deserialize reads tag and value pairs until its byte budget
 * is spent and skips any field it does not recognise.
 */
using System;
using System.IO;

namespace teltaRix
{
    public class Guild : IProto {
        /// <summary>
        /// Cached encoded length; 0 means not computed, and each setter resets it so __Size
        /// recomputes after a change.
        /// </summary>
        int __size = 0;
        /// <summary>
        /// Presence flags decide what is encoded: a field never set or read is omitted, whatever
        /// its value.
        /// </summary>
        bool m_has_guildId = false;
        int m_guildId;
        bool m_has_guildName = false;
        string m_guildName;
        bool m_has_totalLv = false;
        int m_totalLv;
        bool m_has_memberCount = false;
        int m_memberCount;
        bool m_has_lv = false;
        int m_lv;
        bool m_has_guildImage = false;
        int m_guildImage;
        public int guildId {
            get { return m_guildId; }
            set { m_guildId = value; m_has_guildId = true; __size = 0; }
        }
        public string guildName {
            get { return m_guildName; }
            set { m_guildName = value; m_has_guildName = true; __size = 0; }
        }
        public int totalLv {
            get { return m_totalLv; }
            set { m_totalLv = value; m_has_totalLv = true; __size = 0; }
        }
        public int memberCount {
            get { return m_memberCount; }
            set { m_memberCount = value; m_has_memberCount = true; __size = 0; }
        }
        public int lv {
            get { return m_lv; }
            set { m_lv = value; m_has_lv = true; __size = 0; }
        }
        public int guildImage {
            get { return m_guildImage; }
            set { m_guildImage = value; m_has_guildImage = true; __size = 0; }
        }
        public Guild() {}
        /// <summary>
        /// Builds the message straight from encoded bytes through Deserialize(byte[]).
        /// </summary>
        public Guild(Byte[] data) {
            this.Deserialize(data);
        }
        public int __Size {
            get {
                // Returns the cached value when nonzero; an empty message sums to 0 and so is
                // recomputed each time.
                if(__size != 0) return __size;
                if(this.m_has_guildId) {
                    // 8 is field 1 as a varint; 24, 32, 40 and 48 are fields 3 to 6 the same way
                    // (field << 3 with wire type 0).
                    this.__size += Serializer.GetSize_Varints(8);
                    this.__size += Serializer.GetSize_Varints(this.guildId);
                }
                if(this.m_has_guildName) {
                    // 18 is field 2 with wire type 2 (2 << 3 | 2), the length-prefixed type used
                    // for the name.
                    this.__size += Serializer.GetSize_Varints(18);
                    this.__size += Serializer.GetSize_String(this.guildName);
                }
                if(this.m_has_totalLv) {
                    this.__size += Serializer.GetSize_Varints(24);
                    this.__size += Serializer.GetSize_Varints(this.totalLv);
                }
                if(this.m_has_memberCount) {
                    this.__size += Serializer.GetSize_Varints(32);
                    this.__size += Serializer.GetSize_Varints(this.memberCount);
                }
                if(this.m_has_lv) {
                    this.__size += Serializer.GetSize_Varints(40);
                    this.__size += Serializer.GetSize_Varints(this.lv);
                }
                if(this.m_has_guildImage) {
                    this.__size += Serializer.GetSize_Varints(48);
                    this.__size += Serializer.GetSize_Varints(this.guildImage);
                }
                return this.__size;
            }
        }
        /// <summary>
        /// Encodes into a new in-memory buffer and returns its bytes.
        /// </summary>
        public byte[] Serialize() {
            MemoryStream _stream = new MemoryStream();
            BinaryWriter _writer = new BinaryWriter(_stream);
            Serialize(_writer);
            return _stream.ToArray();
        }
        /// <summary>
        /// Field order and tags match __Size; a field added here needs the same tag added there.
        /// </summary>
        public void Serialize(BinaryWriter _writer) {
            if(this.m_has_guildId) {
                Serializer.WriteVarints(_writer, 8);
                Serializer.WriteVarints(_writer, this.guildId);
            }
            if(this.m_has_guildName) {
                Serializer.WriteVarints(_writer, 18);
                Serializer.WriteString(_writer, this.guildName);
            }
            if(this.m_has_totalLv) {
                Serializer.WriteVarints(_writer, 24);
                Serializer.WriteVarints(_writer, this.totalLv);
            }
            if(this.m_has_memberCount) {
                Serializer.WriteVarints(_writer, 32);
                Serializer.WriteVarints(_writer, this.memberCount);
            }
            if(this.m_has_lv) {
                Serializer.WriteVarints(_writer, 40);
                Serializer.WriteVarints(_writer, this.lv);
            }
            if(this.m_has_guildImage) {
                Serializer.WriteVarints(_writer, 48);
                Serializer.WriteVarints(_writer, this.guildImage);
            }
        }
        public void Deserialize(byte[] data) {
            BinaryReader _reader = new BinaryReader(new MemoryStream(data));
            // The entire array is read as one message, so the budget is data.Length.
            Deserialize(_reader, data.Length);
        }
        public void Deserialize(BinaryReader br, int length) {
            // Each Serializer read returns the bytes it consumed, which are taken off length until
            // none remain.
            while(length > 0) {
                int num;
                length -= Serializer.ReadVarints(br, out num);
                // For tag 18, 18 >> 3 = 2, the name's field number; the dropped low 3 bits, the
                // wire type, matter only when skipping.
                Proto_Guild num2 = (Proto_Guild) ((byte) (num >> 3));
                switch(num2) {
                case Proto_Guild.PROTO_GUILD_GUILDID:
                    // Writes the backing field directly rather than through the setter; a repeated
                    // field in the input overwrites the earlier value.
                    length -= Serializer.ReadVarints(br, out this.m_guildId);
                    this.m_has_guildId = true;
                    break;

                case Proto_Guild.PROTO_GUILD_GUILDNAME:
                    length -= Serializer.ReadString(br, out this.m_guildName);
                    this.m_has_guildName = true;
                    break;

                case Proto_Guild.PROTO_GUILD_TOTALLV:
                    length -= Serializer.ReadVarints(br, out this.m_totalLv);
                    this.m_has_totalLv = true;
                    break;

                case Proto_Guild.PROTO_GUILD_MEMBERCOUNT:
                    length -= Serializer.ReadVarints(br, out this.m_memberCount);
                    this.m_has_memberCount = true;
                    break;

                case Proto_Guild.PROTO_GUILD_LV:
                    length -= Serializer.ReadVarints(br, out this.m_lv);
                    this.m_has_lv = true;
                    break;

                case Proto_Guild.PROTO_GUILD_GUILDIMAGE:
                    length -= Serializer.ReadVarints(br, out this.m_guildImage);
                    this.m_has_guildImage = true;
                    break;
                // An unknown field is consumed using the full tag so the remaining fields still
                // line up.
                default: length -= Serializer.SkipField(br, num); break;
                }
            }
        }
    }
}
