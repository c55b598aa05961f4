/*
 * Encodes and decodes three login and logging messages in the protocol buffers wire format. Each
 * field starts with a varint key, made of the field number shifted left three bits OR'd with a
 * wire type (0 for varints, 2 for length-prefixed UTF-8 strings), followed by the value. Each
 * message class keeps a private backing field per property, a presence flag for each optional
 * field, and a cached byte size that every setter resets. Serialize writes required fields
 * unconditionally and optional ones only when flagged, while Deserialize counts a byte budget down
 * and dispatches on field numbers. Serializer holds the static varint, string and byte routines
 * all three classes share.
 */
using System.Text;
using System.IO;

namespace teltaRix
{
    /// <summary>
    /// Login request carrying the player's platform identity. platform is the only field written
    /// even when never set, so a fresh instance serializes to two bytes: key 16 (2&lt;&lt;3|0) and
    /// then 0 for Engine.
    /// </summary>
    public class PlatformUser:IProto
    {
        /// <summary>
        /// Values go on the wire as their numbers through an int cast. The PLATFORM_ names reuse
        /// the short ones' numbers (PLATFORM_MI is 1, PLATFORM_OVERSEAS_GUEST is 99), so either
        /// name encodes identically.
        /// </summary>
        public enum PlatformType
        {
            Engine = 0,
            MI = 1,
            SE = 2,
            YM = 3,
            GG = 4,
            /// <summary>
            /// 99 is below 128, so like every value here it fits in one varint byte.
            /// </summary>
            DEVICE = 99,
            // The names that the client's login requests (NetSender) use.
            PLATFORM_MI = MI,
            PLATFORM_OVERSEAS_GUEST = DEVICE,
            PLATFORM_TCG = 5,
            PLATFORM_EMA = 6,
            PLATFORM_EDGEGAME = 7,
            PLATFORM_MOCK = 8,
            PLATFORM_JALBEBEX = 9,
        };

        /// <summary>
        /// Cached encoded length where 0 means not yet computed; each setter writes 0 so the next
        /// __Size read recomputes after any change.
        /// </summary>
        private int __size = 0;
        private string m_platformId;
        /// <summary>
        /// Setting an optional property, even to an empty string or zero, sets its presence flag,
        /// so Serialize will then emit the field.
        /// </summary>
        public string platformId
        {
            get { return m_platformId; }
            set { m_platformId = value; m_has_platformId = true; __size = 0; }
        }

        private PlatformType m_platform;
        public PlatformType platform
        {
            get { return m_platform; }
            set { m_platform = value; __size = 0; }
        }

        private string m_platformSession;
        public string platformSession
        {
            get { return m_platformSession; }
            set { m_platformSession = value; m_has_platformSession = true; __size = 0; }
        }

        private int m_platformUid;
        public int platformUid
        {
            get { return m_platformUid; }
            set { m_platformUid = value; m_has_platformUid = true; __size = 0; }
        }

        private int m_serverID;
        public int serverID
        {
            get { return m_serverID; }
            set { m_serverID = value; m_has_serverID = true; __size = 0; }
        }

        private string m_channelId;
        public string channelId
        {
            get { return m_channelId; }
            set { m_channelId = value; m_has_channelId = true; __size = 0; }
        }

        private int m_version;
        public int version
        {
            get { return m_version; }
            set { m_version = value; m_has_version = true; __size = 0; }
        }

        public PlatformUser() { }
        public PlatformUser(byte[] data) { Deserialize(data); }
        /// <summary>
        /// Mirrors Serialize field by field, adding key size plus value size, so the two must
        /// change together. Example: platformId "abc" with platform 1 costs 1 key + 1 prefix + 3
        /// bytes for field 1 and 1 + 1 for field 2, giving 7.
        /// </summary>
        public int __Size{ get { if (__size == 0) { if (m_has_platformId) { __size += Serializer.GetSize_Varints(1 << 3 | 2); __size += Serializer.GetSize_String(this.platformId); } __size += Serializer.GetSize_Varints(2 << 3 | 0); __size += Serializer.GetSize_Varints((int)this.platform); if (m_has_platformSession) { __size += Serializer.GetSize_Varints(3 << 3 | 2); __size += Serializer.GetSize_String(this.platformSession); } if (m_has_platformUid) { __size += Serializer.GetSize_Varints(4 << 3 | 0); __size += Serializer.GetSize_Varints(this.platformUid); } if (m_has_serverID) { __size += Serializer.GetSize_Varints(5 << 3 | 0); __size += Serializer.GetSize_Varints(this.serverID); } if (m_has_channelId) { __size += Serializer.GetSize_Varints(6 << 3 | 2); __size += Serializer.GetSize_String(this.channelId); } if (m_has_version) { __size += Serializer.GetSize_Varints(7 << 3 | 0); __size += Serializer.GetSize_Varints(this.version); } return __size; } return __size; } }

        /// <summary>
        /// Writes into a growable in-memory stream and returns its contents as a new array.
        /// </summary>
        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            byte[] data = ms.ToArray();
            return data;
        }

        public void Serialize(BinaryWriter bw)
        {
            if(m_has_platformId)
            {
                Serializer.WriteVarints(bw, 1 << 3 | 2);
                Serializer.WriteString(bw, this.platformId);
            }

            // Field 2 has no presence flag, so it is written every time, as 0 (Engine) if never
            // assigned.
            Serializer.WriteVarints(bw, 2 << 3 | 0);
            // The enum is cast to int, so a value without a named member is written just the same.
            Serializer.WriteVarints(bw, (int)this.platform);

            if(m_has_platformSession)
            {
                Serializer.WriteVarints(bw, 3 << 3 | 2);
                Serializer.WriteString(bw, this.platformSession);
            }

            if(m_has_platformUid)
            {
                Serializer.WriteVarints(bw, 4 << 3 | 0);
                Serializer.WriteVarints(bw, this.platformUid);
            }

            if(m_has_serverID)
            {
                Serializer.WriteVarints(bw, 5 << 3 | 0);
                Serializer.WriteVarints(bw, this.serverID);
            }

            if(m_has_channelId)
            {
                Serializer.WriteVarints(bw, 6 << 3 | 2);
                Serializer.WriteString(bw, this.channelId);
            }

            if(m_has_version)
            {
                Serializer.WriteVarints(bw, 7 << 3 | 0);
                Serializer.WriteVarints(bw, this.version);
            }
        }

        /// <summary>
        /// Treats the whole array as one message whose byte budget is the array length.
        /// </summary>
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }

        /// <summary>
        /// Decodes fields until length bytes have been consumed, subtracting the byte count each
        /// read returns. Fields absent from the input keep their current values, and a repeated
        /// field number overwrites the earlier value. Decoding assigns backing fields directly and
        /// leaves __size untouched.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            int uint_temp;
            while(length > 0)
            {
                length -= Serializer.ReadVarints(br, out uint_temp);
                // The field number is the key without its three wire-type bits; key 42 gives field
                // 5 with wire type 2.
                byte field_index = (byte)(uint_temp >> 3);

                switch(field_index)
                {
                    case 1:
                        length -= Serializer.ReadString(br, out m_platformId);
                        // Setting the flag here means a decoded message re-encodes with this field
                        // present.
                        m_has_platformId = true;
                        break;
                    case 2:
                        length -= Serializer.ReadVarints(br, out uint_temp);
                        // Any number is cast, including ones with no named member.
                        this.m_platform = (PlatformType)uint_temp;
                        break;
                    case 3:
                        length -= Serializer.ReadString(br, out m_platformSession);
                        m_has_platformSession = true;
                        break;
                    case 4:
                        length -= Serializer.ReadVarints(br, out m_platformUid);
                        m_has_platformUid = true;
                        break;
                    case 5:
                        length -= Serializer.ReadVarints(br, out m_serverID);
                        m_has_serverID = true;
                        break;
                    case 6:
                        length -= Serializer.ReadString(br, out m_channelId);
                        m_has_channelId = true;
                        break;
                    case 7:
                        length -= Serializer.ReadVarints(br, out m_version);
                        m_has_version = true;
                        break;
                    // Unrecognized field numbers are consumed by SkipField, and the bytes it
                    // reports are counted off the budget.
                    default: length -= Serializer.SkipField(br, uint_temp); break;
                }
            }
        }

    	/// <summary>
    	/// Presence flags for the optional fields. Serialize and __Size include a field only when
    	/// its flag is true, and Deserialize sets the flag on reading the field.
    	/// </summary>
    	private bool m_has_platformId = false;
    	private bool m_has_platformSession = false;
    	private bool m_has_platformUid = false;
    	private bool m_has_serverID = false;
    	private bool m_has_channelId = false;
    	private bool m_has_version = false;
    }

    /// <summary>
    /// Login reply in which errCode and serverTime are always written and args and bFirst only when
    /// set. With both required values 0 it encodes to four bytes: 8, 0, 16, 0.
    /// </summary>
    public class LoginReturn:IProto
    {
        private int __size = 0;
        private int m_errCode;
        public int errCode
        {
            get { return m_errCode; }
            set { m_errCode = value; __size = 0; }
        }

        private int m_serverTime;
        public int serverTime
        {
            get { return m_serverTime; }
            set { m_serverTime = value; __size = 0; }
        }

        private string m_args;
        public string args
        {
            get { return m_args; }
            set { m_args = value; m_has_args = true; __size = 0; }
        }

        private int m_bFirst;
        public int bFirst
        {
            get { return m_bFirst; }
            set { m_bFirst = value; m_has_bFirst = true; __size = 0; }
        }

        public LoginReturn() { }
        public LoginReturn(byte[] data) { Deserialize(data); }
        /// <summary>
        /// Same layout as Serialize. A negative errCode costs ten bytes for its value, because ints
        /// are widened to 64 bits first.
        /// </summary>
        public int __Size{ get { if (__size == 0) { __size += Serializer.GetSize_Varints(1 << 3 | 0); __size += Serializer.GetSize_Varints(this.errCode); __size += Serializer.GetSize_Varints(2 << 3 | 0); __size += Serializer.GetSize_Varints(this.serverTime); if (m_has_args) { __size += Serializer.GetSize_Varints(3 << 3 | 2); __size += Serializer.GetSize_String(this.args); } if (m_has_bFirst) { __size += Serializer.GetSize_Varints(4 << 3 | 0); __size += Serializer.GetSize_Varints(this.bFirst); } return __size; } return __size; } }

        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            byte[] data = ms.ToArray();
            return data;
        }

        public void Serialize(BinaryWriter bw)
        {
            Serializer.WriteVarints(bw, 1 << 3 | 0);
            Serializer.WriteVarints(bw, this.errCode);

            Serializer.WriteVarints(bw, 2 << 3 | 0);
            Serializer.WriteVarints(bw, this.serverTime);

            if(m_has_args)
            {
                Serializer.WriteVarints(bw, 3 << 3 | 2);
                Serializer.WriteString(bw, this.args);
            }

            if(m_has_bFirst)
            {
                Serializer.WriteVarints(bw, 4 << 3 | 0);
                Serializer.WriteVarints(bw, this.bFirst);
            }
        }

        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }

        /// <summary>
        /// Same budget-driven loop as PlatformUser. Fields 1 and 2 have no flags, so a reply
        /// lacking them leaves the prior values in place.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            int uint_temp;
            while(length > 0)
            {
                length -= Serializer.ReadVarints(br, out uint_temp);
                byte field_index = (byte)(uint_temp >> 3);

                switch(field_index)
                {
                    case 1:
                        length -= Serializer.ReadVarints(br, out m_errCode);
                        break;
                    case 2:
                        length -= Serializer.ReadVarints(br, out m_serverTime);
                        break;
                    case 3:
                        length -= Serializer.ReadString(br, out m_args);
                        m_has_args = true;
                        break;
                    case 4:
                        length -= Serializer.ReadVarints(br, out m_bFirst);
                        m_has_bFirst = true;
                        break;
                    default: length -= Serializer.SkipField(br, uint_temp); break;
                }
            }
        }

    	private bool m_has_args = false;
    	private bool m_has_bFirst = false;
    }

    /// <summary>
    /// Log record with three always-written varint fields (time, uid, slogType), three optional
    /// varints numbered 4 to 6, and four optional strings numbered 7 to 10.
    /// </summary>
    public class SlogData:IProto
    {
        private int __size = 0;
        /// <summary>
        /// time is unsigned, so it goes through the uint and ulong varint overloads and is never
        /// sign-extended; 4294967295 takes five bytes.
        /// </summary>
        private uint m_time;
        public uint time
        {
            get { return m_time; }
            set { m_time = value; __size = 0; }
        }

        private int m_uid;
        public int uid
        {
            get { return m_uid; }
            set { m_uid = value; __size = 0; }
        }

        private int m_slogType;
        public int slogType
        {
            get { return m_slogType; }
            set { m_slogType = value; __size = 0; }
        }

        private int m_reason;
        public int reason
        {
            get { return m_reason; }
            set { m_reason = value; m_has_reason = true; __size = 0; }
        }

        private int m_value1;
        public int value1
        {
            get { return m_value1; }
            set { m_value1 = value; m_has_value1 = true; __size = 0; }
        }

        private int m_value2;
        public int value2
        {
            get { return m_value2; }
            set { m_value2 = value; m_has_value2 = true; __size = 0; }
        }

        private string m_str1;
        public string str1
        {
            get { return m_str1; }
            set { m_str1 = value; m_has_str1 = true; __size = 0; }
        }

        private string m_str2;
        public string str2
        {
            get { return m_str2; }
            set { m_str2 = value; m_has_str2 = true; __size = 0; }
        }

        private string m_args;
        public string args
        {
            get { return m_args; }
            set { m_args = value; m_has_args = true; __size = 0; }
        }

        private string m_platformId;
        public string platformId
        {
            get { return m_platformId; }
            set { m_platformId = value; m_has_platformId = true; __size = 0; }
        }

        public SlogData() { }
        public SlogData(byte[] data) { Deserialize(data); }
        /// <summary>
        /// Field 10's key, 10&lt;&lt;3|2 = 82, is still below 128, so every key in this class costs
        /// one byte.
        /// </summary>
        public int __Size{ get { if (__size == 0) { __size += Serializer.GetSize_Varints(1 << 3 | 0); __size += Serializer.GetSize_Varints(this.time); __size += Serializer.GetSize_Varints(2 << 3 | 0); __size += Serializer.GetSize_Varints(this.uid); __size += Serializer.GetSize_Varints(3 << 3 | 0); __size += Serializer.GetSize_Varints(this.slogType); if (m_has_reason) { __size += Serializer.GetSize_Varints(4 << 3 | 0); __size += Serializer.GetSize_Varints(this.reason); } if (m_has_value1) { __size += Serializer.GetSize_Varints(5 << 3 | 0); __size += Serializer.GetSize_Varints(this.value1); } if (m_has_value2) { __size += Serializer.GetSize_Varints(6 << 3 | 0); __size += Serializer.GetSize_Varints(this.value2); } if (m_has_str1) { __size += Serializer.GetSize_Varints(7 << 3 | 2); __size += Serializer.GetSize_String(this.str1); } if (m_has_str2) { __size += Serializer.GetSize_Varints(8 << 3 | 2); __size += Serializer.GetSize_String(this.str2); } if (m_has_args) { __size += Serializer.GetSize_Varints(9 << 3 | 2); __size += Serializer.GetSize_String(this.args); } if (m_has_platformId) { __size += Serializer.GetSize_Varints(10 << 3 | 2); __size += Serializer.GetSize_String(this.platformId); } return __size; } return __size; } }

        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            byte[] data = ms.ToArray();
            return data;
        }

        public void Serialize(BinaryWriter bw)
        {
            Serializer.WriteVarints(bw, 1 << 3 | 0);
            Serializer.WriteVarints(bw, this.time);

            Serializer.WriteVarints(bw, 2 << 3 | 0);
            Serializer.WriteVarints(bw, this.uid);

            Serializer.WriteVarints(bw, 3 << 3 | 0);
            Serializer.WriteVarints(bw, this.slogType);

            if(m_has_reason)
            {
                Serializer.WriteVarints(bw, 4 << 3 | 0);
                Serializer.WriteVarints(bw, this.reason);
            }

            if(m_has_value1)
            {
                Serializer.WriteVarints(bw, 5 << 3 | 0);
                Serializer.WriteVarints(bw, this.value1);
            }

            if(m_has_value2)
            {
                Serializer.WriteVarints(bw, 6 << 3 | 0);
                Serializer.WriteVarints(bw, this.value2);
            }

            if(m_has_str1)
            {
                Serializer.WriteVarints(bw, 7 << 3 | 2);
                Serializer.WriteString(bw, this.str1);
            }

            if(m_has_str2)
            {
                Serializer.WriteVarints(bw, 8 << 3 | 2);
                Serializer.WriteString(bw, this.str2);
            }

            if(m_has_args)
            {
                Serializer.WriteVarints(bw, 9 << 3 | 2);
                Serializer.WriteString(bw, this.args);
            }

            if(m_has_platformId)
            {
                Serializer.WriteVarints(bw, 10 << 3 | 2);
                Serializer.WriteString(bw, this.platformId);
            }
        }

        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }

        public void Deserialize(BinaryReader br, int length)
        {
            int uint_temp;
            while(length > 0)
            {
                length -= Serializer.ReadVarints(br, out uint_temp);
                byte field_index = (byte)(uint_temp >> 3);

                switch(field_index)
                {
                    case 1:
                        length -= Serializer.ReadVarints(br, out m_time);
                        break;
                    case 2:
                        length -= Serializer.ReadVarints(br, out m_uid);
                        break;
                    case 3:
                        length -= Serializer.ReadVarints(br, out m_slogType);
                        break;
                    case 4:
                        length -= Serializer.ReadVarints(br, out m_reason);
                        m_has_reason = true;
                        break;
                    case 5:
                        length -= Serializer.ReadVarints(br, out m_value1);
                        m_has_value1 = true;
                        break;
                    case 6:
                        length -= Serializer.ReadVarints(br, out m_value2);
                        m_has_value2 = true;
                        break;
                    case 7:
                        length -= Serializer.ReadString(br, out m_str1);
                        m_has_str1 = true;
                        break;
                    case 8:
                        length -= Serializer.ReadString(br, out m_str2);
                        m_has_str2 = true;
                        break;
                    case 9:
                        length -= Serializer.ReadString(br, out m_args);
                        m_has_args = true;
                        break;
                    case 10:
                        length -= Serializer.ReadString(br, out m_platformId);
                        m_has_platformId = true;
                        break;
                    default: length -= Serializer.SkipField(br, uint_temp); break;
                }
            }
        }

    	private bool m_has_reason = false;
    	private bool m_has_value1 = false;
    	private bool m_has_value2 = false;
    	private bool m_has_str1 = false;
    	private bool m_has_str2 = false;
    	private bool m_has_args = false;
    	private bool m_has_platformId = false;
    }

    /// <summary>
    /// Static helpers for varints, length-prefixed byte blocks and UTF-8 strings. Every read method
    /// returns the number of bytes it consumed, which the message readers subtract from their
    /// budgets.
    /// </summary>
    public class Serializer
    {
        /// <summary>
        /// Little-endian base-128 decoding: each byte contributes its low seven bits at the next
        /// multiple of seven, and a byte with the top bit clear ends the value. Bytes 0xAC 0x02
        /// give 0x2C + (2 &lt;&lt; 7) = 300, and the method returns 2.
        /// </summary>
        public static int ReadVarints(BinaryReader br, out ulong v)
        {
            bool flag = false;
            int size = 0;
            v = 0;
            int shift = 0;
            while(!flag)
            {
                byte b = br.ReadByte(); size++;
                flag = (b & 0x80) == 0;
                v |= ((ulong)(b & 0x7f)) << (7 * shift++);
            }
            return size;
        }

        public void Deserialize(byte[] buf)
        {

        }

        /// <summary>
        /// Keeps only the low 32 bits of the decoded value, so the ten-byte encoding of -1 reads
        /// back as -1.
        /// </summary>
        public static int ReadVarints(BinaryReader br, out int v)
        {
            ulong uv;
            int readSize = ReadVarints(br, out uv);
            v = (int)uv;
            return readSize;
        }

        /// <summary>
        /// Decodes the same byte format as the ulong overload, accumulating into a 32-bit value.
        /// </summary>
        public static int ReadVarints(BinaryReader br, out uint v)
        {
            bool flag = false;
            int size = 0;
            v = 0;
            int shift = 0;
            while(!flag)
            {
                byte b = br.ReadByte(); size++;
                flag = (b & 0x80) == 0;
                v |= (uint)((b & 0x7f) << (7 * shift++));
            }
            return size;
        }

        /// <summary>
        /// Reads exactly one byte and treats any nonzero byte as true, matching the one-byte bool
        /// writer.
        /// </summary>
        public static int ReadVarints(BinaryReader br, out bool v)
        {
            v = br.ReadByte() != 0;
            return 1;
        }

        /// <summary>
        /// Emits seven bits per byte, low bits first, setting 0x80 on every byte except the last.
        /// 300 becomes 0xAC 0x02, and 0 becomes a single 0x00 because the do-while always writes
        /// once.
        /// </summary>
        public static void WriteVarints(BinaryWriter bw, ulong v)
        {
            bool flag = false;
            do
            {
                byte b = (byte)(v & 0x7f); v = v >> 7;
                flag = v == 0;
                if(!flag)
                {
                    b |= 0x80;
                }
                bw.Write(b);
            } while(!flag);
        }

        /// <summary>
        /// Widens through ulong, which sign-extends, so negative values fill all 64 bits and take
        /// ten bytes.
        /// </summary>
        public static void WriteVarints(BinaryWriter bw, int v)
        {
            WriteVarints(bw, (ulong)v);
        }

        public static void WriteVarints(BinaryWriter bw, uint v)
        {
            bool flag = false;
            do
            {
                // The shift is unsigned, so the loop ends after at most five bytes.
                byte b = (byte)(v & 0x7f); v = (uint)v >> 7;
                flag = v == 0;
                if(!flag)
                {
                    b |= 0x80;
                }
                bw.Write(b);
            } while(!flag);
        }

        public static void WriteVarints(BinaryWriter bw, bool v)
        {
            bw.Write((byte)(v ? 1 : 0));
        }

        /// <summary>
        /// Sign-extends exactly as WriteVarints(int) does, so computed sizes match what is written.
        /// </summary>
        public static int GetSize_Varints(int v)
        {
            return GetSize_Varints((ulong)v);
        }

        /// <summary>
        /// Runs the writer's loop without writing, counting bytes: 127 counts 1 and 128 counts 2.
        /// </summary>
        public static int GetSize_Varints(ulong v)
        {
            int size = 0;
            bool flag = false;
            do
            {
                byte b = (byte)(v & 0x7f);
                v >>= 7;
                flag = v == 0;
                if(!flag)
                {
                    b |= 0x80;
                }
                size++;
            } while(!flag);
            return size;
        }

        public static int GetSize_Varints(bool v)
        {
            return 1;
        }

        /// <summary>
        /// Counts UTF-8 bytes rather than chars, plus the prefix: "héllo" is 6 bytes, so the result
        /// is 1 + 6 = 7.
        /// </summary>
        public static int GetSize_String(string str)
        {
            int byteCount = Encoding.UTF8.GetByteCount(str);
            return GetSize_Varints(byteCount) + byteCount;
        }

        /// <summary>
        /// Length prefix size plus payload size, matching WriteBytes.
        /// </summary>
        public static int GetSize_Bytes(byte[] bytes)
        {
            return GetSize_Varints(bytes.Length) + bytes.Length;
        }

        public static void WriteString(BinaryWriter bw, string str)
        {
            byte[] b = Encoding.UTF8.GetBytes(str);
            WriteBytes(bw, b);
        }

        /// <summary>
        /// The prefix is the byte count as a varint, which ReadBytes reads back before the payload.
        /// </summary>
        public static void WriteBytes(BinaryWriter bw, byte[] bytes)
        {
            WriteVarints(bw, bytes.Length);
            bw.Write(bytes);
        }

        /// <summary>
        /// Rejects a negative length prefix, and on seekable streams one longer than the bytes
        /// remaining, before allocating the array. The loop repeats Read because one call may
        /// return fewer bytes than asked, and a zero return means the stream ended early. Returns
        /// the prefix size plus the payload length.
        /// </summary>
        public static int ReadBytes(BinaryReader br, out byte[] bytes)
        {
            int length;
            int readSize = ReadVarints(br, out length);
            if (length < 0)
            {
                throw new InvalidDataException("Negative length prefix.");
            }
            Stream stream = br.BaseStream;
            if (stream.CanSeek && length > stream.Length - stream.Position)
            {
                throw new EndOfStreamException();
            }
            bytes = new byte[length];
            int got = 0;
            while (got < length)
            {
                int n = br.Read(bytes, got, length - got);
                if (n == 0)
                {
                    throw new EndOfStreamException();
                }
                got += n;
            }
            readSize += length;
            return readSize;
        }

        /// <summary>
        /// Decodes the payload as UTF-8; the returned count is the encoded size, which can exceed
        /// the string's character count.
        /// </summary>
        public static int ReadString(BinaryReader br, out string str)
        {
            byte[] bytes;
            int readSize = ReadBytes(br, out bytes);
            str = Encoding.UTF8.GetString(bytes);
            return readSize;
        }

        /// <summary>
        /// Skips the value of a field whose number a reader has no case for, by the wire type in
        /// the key's low three bits: 0 a varint, 1 eight bytes, 2 a length-prefixed block, 5 four
        /// bytes. Returns the bytes consumed so callers can count down their length.
        /// </summary>
        public static int SkipField(BinaryReader br, int key)
        {
            ulong v;
            byte[] bytes;
            switch(key & 7)
            {
                case 0: return ReadVarints(br, out v);
                case 1: br.ReadBytes(8); return 8;
                case 2: return ReadBytes(br, out bytes);
                case 5: br.ReadBytes(4); return 4;
            }
            return 0;
        }
    }

    /// <summary>
    /// Contract shared by the three message classes. A message serializes to a writer or a fresh
    /// array, and deserializes from an array or from a reader given how many bytes belong to it,
    /// which lets a caller read one message out of a longer stream.
    /// </summary>
    public interface IProto
    {

        void Serialize(BinaryWriter bw);
        byte[] Serialize();
        void Deserialize(BinaryReader br, int length);
        void Deserialize(byte[] data);
    }
}
