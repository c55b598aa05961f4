/*
 * Defines eight message classes that share one encoding pattern, built on the Serializer helpers
 * and the IProto interface. Setters store a value, mark it present and clear a cached byte count.
 * __Size rebuilds that count from the present fields. Serialize writes key/value pairs in
 * ascending field order, and Deserialize reads pairs back, dispatching on the field number until a
 * byte budget runs out. The byte[] overloads wrap a MemoryStream and hand off to the BinaryWriter
 * or BinaryReader overloads, and __Size has to visit the same fields under the same conditions as
 * Serialize.
 */
namespace teltaRix
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    /// <summary>
    /// A ranking entry. Each field has a presence flag, and only fields that have been set (or were
    /// read) go on the wire, keyed by field numbers 1 to 10.
    /// </summary>
    public class Rank : IProto
    {
        /// <summary>
        /// Cached encoded length. Zero means "not computed yet", and every setter resets it to zero
        /// so the next __Size read recomputes it. A message with no fields set also sums to zero,
        /// so it is recomputed on each read.
        /// </summary>
        private int __size;
        /// <summary>
        /// Presence flag for uid. It is false in a new instance and is set only by the setter or by
        /// reading field 1. No code in this class clears it, so once uid is present it stays on the
        /// wire.
        /// </summary>
        private bool m_has_uid;
        /// <summary>
        /// The getter returns this even when m_has_uid is false. A 0 read back therefore cannot
        /// tell an unset uid from an explicit 0; only the private flag can.
        /// </summary>
        private int m_uid;
        private bool m_has_name;
        /// <summary>
        /// Null until set or read. The setter takes any value, null included, and marks the field
        /// present either way.
        /// </summary>
        private string m_name;
        private bool m_has_lv;
        private int m_lv;
        private bool m_has_cardNum;
        private int m_cardNum;
        private bool m_has_stair;
        private int m_stair;
        private bool m_has_star;
        private int m_star;
        private bool m_has_guildId;
        private int m_guildId;
        private bool m_has_totalLv;
        private int m_totalLv;
        private bool m_has_stairScore;
        private int m_stairScore;
        private bool m_has_guildImage;
        private int m_guildImage;
        /// <summary>
        /// Setting a value marks the field present even when the value is 0, so an explicit 0 is
        /// still written.
        /// </summary>
        public int uid
        {
            get { return m_uid; }
            set
            {
                m_uid = value;
                m_has_uid = true;
                __size = 0;
            }
        }

        /// <summary>
        /// A new name can change both the length prefix and the text bytes, which is why this
        /// setter clears the cached size just as the int setters do.
        /// </summary>
        public string name
        {
            get { return m_name; }
            set
            {
                m_name = value;
                m_has_name = true;
                __size = 0;
            }
        }

        public int lv
        {
            get { return m_lv; }
            set
            {
                m_lv = value;
                m_has_lv = true;
                __size = 0;
            }
        }

        public int cardNum
        {
            get { return m_cardNum; }
            set
            {
                m_cardNum = value;
                m_has_cardNum = true;
                __size = 0;
            }
        }

        /// <summary>
        /// In this class stair is field 5 and stairScore is field 9. ShowCard uses the same two
        /// names for fields 4 and 7, so look field numbers up per class.
        /// </summary>
        public int stair
        {
            get { return m_stair; }
            set
            {
                m_stair = value;
                m_has_stair = true;
                __size = 0;
            }
        }

        public int star
        {
            get { return m_star; }
            set
            {
                m_star = value;
                m_has_star = true;
                __size = 0;
            }
        }

        /// <summary>
        /// guildId is field 7 and guildImage is field 10, and both are plain varints.
        /// </summary>
        public int guildId
        {
            get { return m_guildId; }
            set
            {
                m_guildId = value;
                m_has_guildId = true;
                __size = 0;
            }
        }

        public int totalLv
        {
            get { return m_totalLv; }
            set
            {
                m_totalLv = value;
                m_has_totalLv = true;
                __size = 0;
            }
        }

        public int stairScore
        {
            get { return m_stairScore; }
            set
            {
                m_stairScore = value;
                m_has_stairScore = true;
                __size = 0;
            }
        }

        public int guildImage
        {
            get { return m_guildImage; }
            set
            {
                m_guildImage = value;
                m_has_guildImage = true;
                __size = 0;
            }
        }

        /// <summary>
        /// Every flag starts false, so Serialize on a fresh Rank writes no bytes and __Size returns
        /// 0.
        /// </summary>
        public Rank()
        {
        }

        /// <summary>
        /// Decodes the whole array during construction. __size starts at zero and Deserialize
        /// bypasses the setters, so the first __Size read afterwards is computed from the flags
        /// that were read.
        /// </summary>
        public Rank(byte[] data)
        {
            this.Deserialize(data);
        }

        /// <summary>
        /// Sums key and value sizes for the fields present, in the same order and under the same
        /// conditions as Serialize(BinaryWriter). Keep the two in step when a field is added.
        /// </summary>
        public int __Size
        {
            get
            {
                // The branch adds into __size with += and never clears it first, so it is correct
                // only because it runs when __size is 0.
                if (__size == 0)
                {
                    if (m_has_uid)
                    {
                        // A key is (field number << 3) | wire type, where type 0 is varint and 2
                        // is length-delimited. Here (1 << 3) | 0 = 8, which fits in one varint
                        // byte.
                        __size += Serializer.GetSize_Varints((1 << 3) | 0);
                        // Example: with only uid set to 5, this adds 1 byte for key 8 and 1 for
                        // the value, 2 in all. Setting name as well adds one key byte plus
                        // whatever GetSize_String reports for the name.
                        __size += Serializer.GetSize_Varints(uid);
                    }
                    if (m_has_name)
                    {
                        // (2 << 3) | 2 = 18: field 2, length-delimited, because a string carries
                        // its own length before its bytes.
                        __size += Serializer.GetSize_Varints((2 << 3) | 2);
                        __size += Serializer.GetSize_String(name);
                    }
                    if (m_has_lv)
                    {
                        __size += Serializer.GetSize_Varints((3 << 3) | 0);
                        __size += Serializer.GetSize_Varints(lv);
                    }
                    if (m_has_cardNum)
                    {
                        __size += Serializer.GetSize_Varints((4 << 3) | 0);
                        __size += Serializer.GetSize_Varints(cardNum);
                    }
                    if (m_has_stair)
                    {
                        __size += Serializer.GetSize_Varints((5 << 3) | 0);
                        __size += Serializer.GetSize_Varints(stair);
                    }
                    if (m_has_star)
                    {
                        __size += Serializer.GetSize_Varints((6 << 3) | 0);
                        __size += Serializer.GetSize_Varints(star);
                    }
                    if (m_has_guildId)
                    {
                        __size += Serializer.GetSize_Varints((7 << 3) | 0);
                        __size += Serializer.GetSize_Varints(guildId);
                    }
                    if (m_has_totalLv)
                    {
                        __size += Serializer.GetSize_Varints((8 << 3) | 0);
                        __size += Serializer.GetSize_Varints(totalLv);
                    }
                    if (m_has_stairScore)
                    {
                        __size += Serializer.GetSize_Varints((9 << 3) | 0);
                        __size += Serializer.GetSize_Varints(stairScore);
                    }
                    if (m_has_guildImage)
                    {
                        // (10 << 3) | 0 = 80, still below 128, so the key takes one byte.
                        __size += Serializer.GetSize_Varints((10 << 3) | 0);
                        __size += Serializer.GetSize_Varints(guildImage);
                    }

                }
                // Later reads return this cached sum unchanged until a setter resets it.
                return __size;
            }
        }
        /// <summary>
        /// Encodes into a fresh MemoryStream and returns only the bytes written; the buffer's spare
        /// capacity is dropped by ToArray.
        /// </summary>
        public byte[] Serialize()
        {

            // The stream grows as bytes arrive, so no size is worked out in advance and __Size is
            // not used on this path.
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            // The writer overload appends at the stream's current position, which is the start
            // because the stream is new.
            Serialize(bw);
            return ms.ToArray();
        }
        /// <summary>
        /// Writes fields in ascending field-number order, only those whose presence flag is set.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            // The value call in each pair has to match the wire type in the key's low three bits:
            // WriteVarints for type 0 and WriteString for type 2. Deserialize picks its reader
            // from the field number, so the two sides must agree field by field.
            if (m_has_uid)
            {
                Serializer.WriteVarints(bw, (1 << 3) | 0);
                Serializer.WriteVarints(bw, uid);
            }
            if (m_has_name)
            {
                Serializer.WriteVarints(bw, (2 << 3) | 2);
                Serializer.WriteString(bw, name);
            }
            if (m_has_lv)
            {
                Serializer.WriteVarints(bw, (3 << 3) | 0);
                Serializer.WriteVarints(bw, lv);
            }
            if (m_has_cardNum)
            {
                Serializer.WriteVarints(bw, (4 << 3) | 0);
                Serializer.WriteVarints(bw, cardNum);
            }
            if (m_has_stair)
            {
                Serializer.WriteVarints(bw, (5 << 3) | 0);
                Serializer.WriteVarints(bw, stair);
            }
            if (m_has_star)
            {
                Serializer.WriteVarints(bw, (6 << 3) | 0);
                Serializer.WriteVarints(bw, star);
            }
            if (m_has_guildId)
            {
                Serializer.WriteVarints(bw, (7 << 3) | 0);
                Serializer.WriteVarints(bw, guildId);
            }
            if (m_has_totalLv)
            {
                Serializer.WriteVarints(bw, (8 << 3) | 0);
                Serializer.WriteVarints(bw, totalLv);
            }
            if (m_has_stairScore)
            {
                Serializer.WriteVarints(bw, (9 << 3) | 0);
                Serializer.WriteVarints(bw, stairScore);
            }
            if (m_has_guildImage)
            {
                Serializer.WriteVarints(bw, (10 << 3) | 0);
                Serializer.WriteVarints(bw, guildImage);
            }
        }

        /// <summary>
        /// Uses the whole array as one message; the array length is the byte budget for the loop.
        /// </summary>
        public void Deserialize(byte[] data)
        {
            // new MemoryStream(data) throws ArgumentNullException for a null array before
            // data.Length is read. An empty array gives a budget of 0, so nothing is read and the
            // instance keeps its values.
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }
        /// <summary>
        /// Reads key/value pairs until the byte budget runs out. Every Serializer.Read call returns
        /// the number of bytes it consumed, which is subtracted from length. The budget lets this
        /// message sit inside a longer stream.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            // The loop does not check the stream's end; only the budget stops it. If a read
            // overshoots, length goes negative and the loop exits.
            while (length > 0)
            {
                int value;
                // The key varint is charged against the budget in the same way as any value.
                length -= Serializer.ReadVarints(br, out value);
                // Shifting right by 3 drops the wire type and leaves the field number. For
                // example, the key 18 gives field 2.
                var key = (byte)(value >> 3);
                // Each case reads with the same encoding that Serialize used for that field
                // number.
                switch (key)
                {
                    case 1:
                        {
                            // Reads straight into the backing field and sets the flag, bypassing
                            // the setter, so __size keeps whatever it held before.
                            length -= Serializer.ReadVarints(br, out m_uid);
                            // Fields missing from the input keep whatever this instance already
                            // held. Decoding into a reused Rank therefore merges old and new
                            // values instead of replacing them.
                            m_has_uid = true;
                            break;
                        }
                    case 2:
                        {
                            // If a field number appears more than once, the later value overwrites
                            // the earlier one.
                            length -= Serializer.ReadString(br, out m_name);
                            m_has_name = true;
                            break;
                        }
                    case 3:
                        {
                            length -= Serializer.ReadVarints(br, out m_lv);
                            m_has_lv = true;
                            break;
                        }
                    case 4:
                        {
                            length -= Serializer.ReadVarints(br, out m_cardNum);
                            m_has_cardNum = true;
                            break;
                        }
                    case 5:
                        {
                            length -= Serializer.ReadVarints(br, out m_stair);
                            m_has_stair = true;
                            break;
                        }
                    case 6:
                        {
                            length -= Serializer.ReadVarints(br, out m_star);
                            m_has_star = true;
                            break;
                        }
                    case 7:
                        {
                            length -= Serializer.ReadVarints(br, out m_guildId);
                            m_has_guildId = true;
                            break;
                        }
                    case 8:
                        {
                            length -= Serializer.ReadVarints(br, out m_totalLv);
                            m_has_totalLv = true;
                            break;
                        }
                    case 9:
                        {
                            length -= Serializer.ReadVarints(br, out m_stairScore);
                            m_has_stairScore = true;
                            break;
                        }
                    case 10:
                        {
                            length -= Serializer.ReadVarints(br, out m_guildImage);
                            m_has_guildImage = true;
                            break;
                        }
                    default:
                        {
                            // SkipField receives the whole key, wire type included, and the count
                            // it returns is charged to the budget. Skipped fields are not stored,
                            // so serializing this object again leaves them out.
                            length -= Serializer.SkipField(br, value);
                            // Here continue has the same effect as break, because the switch is
                            // the last statement in the loop body.
                            continue;
                        }
                }
            }
        }
    }

    /// <summary>
    /// A showcased card entry with fields 1 to 7. Fields 1 and 3 are strings (wire type 2); the
    /// rest are varints.
    /// </summary>
    public class ShowCard : IProto
    {
        /// <summary>
        /// Uses the same cache convention as Rank: 0 means the size must be recomputed, and every
        /// setter resets it.
        /// </summary>
        private int __size;
        /// <summary>
        /// Presence flag for field 1. Like the other flags here, it is set by the setter or by a
        /// read and is never cleared.
        /// </summary>
        private bool m_has_showCardName;
        private string m_showCardName;
        private bool m_has_jobId;
        private int m_jobId;
        private bool m_has_playerName;
        private string m_playerName;
        private bool m_has_stair;
        private int m_stair;
        private bool m_has_collectionTime;
        private int m_collectionTime;
        private bool m_has_showCardIndex;
        private int m_showCardIndex;
        private bool m_has_stairScore;
        private int m_stairScore;
        /// <summary>
        /// Field 1 is a string, so the size and write paths use the string helpers instead of the
        /// varint helpers.
        /// </summary>
        public string showCardName
        {
            get { return m_showCardName; }
            set
            {
                m_showCardName = value;
                m_has_showCardName = true;
                __size = 0;
            }
        }

        public int jobId
        {
            get { return m_jobId; }
            set
            {
                m_jobId = value;
                m_has_jobId = true;
                __size = 0;
            }
        }

        public string playerName
        {
            get { return m_playerName; }
            set
            {
                m_playerName = value;
                m_has_playerName = true;
                __size = 0;
            }
        }

        public int stair
        {
            get { return m_stair; }
            set
            {
                m_stair = value;
                m_has_stair = true;
                __size = 0;
            }
        }

        /// <summary>
        /// Field 5 holds a plain int with no conversion in this class.
        /// </summary>
        public int collectionTime
        {
            get { return m_collectionTime; }
            set
            {
                m_collectionTime = value;
                m_has_collectionTime = true;
                __size = 0;
            }
        }

        /// <summary>
        /// showCardIndex is field 6 here, but field 1 in CollectionInfo.
        /// </summary>
        public int showCardIndex
        {
            get { return m_showCardIndex; }
            set
            {
                m_showCardIndex = value;
                m_has_showCardIndex = true;
                __size = 0;
            }
        }

        public int stairScore
        {
            get { return m_stairScore; }
            set
            {
                m_stairScore = value;
                m_has_stairScore = true;
                __size = 0;
            }
        }

        /// <summary>
        /// With no fields set, Serialize produces an empty array and __Size is 0.
        /// </summary>
        public ShowCard()
        {
        }

        /// <summary>
        /// Same as Rank(byte[]): this decodes at once, and the cache starts at zero, so the first
        /// size read is fresh.
        /// </summary>
        public ShowCard(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                // Only fields with their flag set contribute. Two strings and five varints give up
                // to seven key/value pairs.
                if (__size == 0)
                {
                    if (m_has_showCardName)
                    {
                        // (1 << 3) | 2 = 10: field 1, length-delimited.
                        __size += Serializer.GetSize_Varints((1 << 3) | 2);
                        __size += Serializer.GetSize_String(showCardName);
                    }
                    if (m_has_jobId)
                    {
                        __size += Serializer.GetSize_Varints((2 << 3) | 0);
                        // Example: jobId 7 adds key 16 and value 7, one byte each, so 2 bytes.
                        __size += Serializer.GetSize_Varints(jobId);
                    }
                    if (m_has_playerName)
                    {
                        // (3 << 3) | 2 = 26: field 3, length-delimited.
                        __size += Serializer.GetSize_Varints((3 << 3) | 2);
                        __size += Serializer.GetSize_String(playerName);
                    }
                    if (m_has_stair)
                    {
                        __size += Serializer.GetSize_Varints((4 << 3) | 0);
                        __size += Serializer.GetSize_Varints(stair);
                    }
                    if (m_has_collectionTime)
                    {
                        __size += Serializer.GetSize_Varints((5 << 3) | 0);
                        __size += Serializer.GetSize_Varints(collectionTime);
                    }
                    if (m_has_showCardIndex)
                    {
                        __size += Serializer.GetSize_Varints((6 << 3) | 0);
                        __size += Serializer.GetSize_Varints(showCardIndex);
                    }
                    if (m_has_stairScore)
                    {
                        __size += Serializer.GetSize_Varints((7 << 3) | 0);
                        __size += Serializer.GetSize_Varints(stairScore);
                    }

                }
                // A card with no fields set returns 0 here on every read, recomputing each time.
                return __size;
            }
        }
        /// <summary>
        /// Builds a fresh stream and writer for each call and returns only the bytes written.
        /// </summary>
        public byte[] Serialize()
        {

            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        public void Serialize(BinaryWriter bw)
        {
            // The write order is 1 to 7. The reader accepts fields in any order, but keeping this
            // order keeps the output identical to what __Size counts.
            if (m_has_showCardName)
            {
                Serializer.WriteVarints(bw, (1 << 3) | 2);
                Serializer.WriteString(bw, showCardName);
            }
            if (m_has_jobId)
            {
                Serializer.WriteVarints(bw, (2 << 3) | 0);
                Serializer.WriteVarints(bw, jobId);
            }
            if (m_has_playerName)
            {
                Serializer.WriteVarints(bw, (3 << 3) | 2);
                Serializer.WriteString(bw, playerName);
            }
            if (m_has_stair)
            {
                Serializer.WriteVarints(bw, (4 << 3) | 0);
                Serializer.WriteVarints(bw, stair);
            }
            if (m_has_collectionTime)
            {
                Serializer.WriteVarints(bw, (5 << 3) | 0);
                Serializer.WriteVarints(bw, collectionTime);
            }
            if (m_has_showCardIndex)
            {
                Serializer.WriteVarints(bw, (6 << 3) | 0);
                Serializer.WriteVarints(bw, showCardIndex);
            }
            if (m_has_stairScore)
            {
                Serializer.WriteVarints(bw, (7 << 3) | 0);
                Serializer.WriteVarints(bw, stairScore);
            }
        }

        public void Deserialize(byte[] data)
        {
            // As in Rank, a null array throws here, and an empty array leaves the card unchanged.
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }
        /// <summary>
        /// Reads pairs until length reaches zero. The wire type bits are not checked, so the field
        /// number alone decides how the value is read.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            // The budget shrinks by each key and each value until it reaches zero.
            while (length > 0)
            {
                int value;
                length -= Serializer.ReadVarints(br, out value);
                // Dropping the low three bits of the key leaves the field number. For example, key
                // 26 gives field 3.
                var key = (byte)(value >> 3);
                switch (key)
                {
                    case 1:
                        {
                            // ReadString's returned count is charged against the budget. It has to
                            // cover the length prefix as well as the text, or the budget would not
                            // land on zero.
                            length -= Serializer.ReadString(br, out m_showCardName);
                            // The setter is bypassed, so a cached size stays as it was. Example:
                            // if __Size cached 2 for a card with only jobId set, reading a
                            // playerName here still leaves __Size at 2.
                            m_has_showCardName = true;
                            break;
                        }
                    case 2:
                        {
                            length -= Serializer.ReadVarints(br, out m_jobId);
                            m_has_jobId = true;
                            break;
                        }
                    case 3:
                        {
                            length -= Serializer.ReadString(br, out m_playerName);
                            m_has_playerName = true;
                            break;
                        }
                    case 4:
                        {
                            length -= Serializer.ReadVarints(br, out m_stair);
                            m_has_stair = true;
                            break;
                        }
                    case 5:
                        {
                            length -= Serializer.ReadVarints(br, out m_collectionTime);
                            m_has_collectionTime = true;
                            break;
                        }
                    case 6:
                        {
                            length -= Serializer.ReadVarints(br, out m_showCardIndex);
                            m_has_showCardIndex = true;
                            break;
                        }
                    case 7:
                        {
                            length -= Serializer.ReadVarints(br, out m_stairScore);
                            m_has_stairScore = true;
                            break;
                        }
                    default:
                        {
                            // Unknown field numbers are consumed and discarded, so the next key is
                            // read from the right offset.
                            length -= Serializer.SkipField(br, value);
                            break;
                        }
                }
            }
        }
    }


    /// <summary>
    /// A card collection entry: field 1 is an index, field 2 is a job id, and field 3 is a string
    /// name.
    /// </summary>
    public class CollectionInfo : IProto
    {
        /// <summary>
        /// 0 means recompute, and each of the three setters resets it.
        /// </summary>
        private int __size;
        private bool m_has_showCardIndex;
        private int m_showCardIndex;
        private bool m_has_jobId;
        private int m_jobId;
        private bool m_has_showCardName;
        private string m_showCardName;
        /// <summary>
        /// Field 1 here. ShowCard carries a field of the same name as field 6.
        /// </summary>
        public int showCardIndex
        {
            get { return m_showCardIndex; }
            set
            {
                m_showCardIndex = value;
                m_has_showCardIndex = true;
                __size = 0;
            }
        }

        public int jobId
        {
            get { return m_jobId; }
            set
            {
                m_jobId = value;
                m_has_jobId = true;
                __size = 0;
            }
        }

        /// <summary>
        /// Field 3 here, while ShowCard uses field 1 for the same name. Both are written as
        /// strings.
        /// </summary>
        public string showCardName
        {
            get { return m_showCardName; }
            set
            {
                m_showCardName = value;
                m_has_showCardName = true;
                __size = 0;
            }
        }

        /// <summary>
        /// Every flag starts false, so an unfilled instance serializes to no bytes.
        /// </summary>
        public CollectionInfo()
        {
        }

        /// <summary>
        /// Decodes at construction. Fields missing from the array stay unset and are not written
        /// back out.
        /// </summary>
        public CollectionInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    // The fields are checked in the same order as Serialize writes them, 1, 2, 3,
                    // so the count and the bytes stay in step.
                    if (m_has_showCardIndex)
                    {
                        __size += Serializer.GetSize_Varints((1 << 3) | 0);
                        // Example: index 2 and jobId 3 with no name give 1 + 1 + 1 + 1 = 4 bytes.
                        __size += Serializer.GetSize_Varints(showCardIndex);
                    }
                    if (m_has_jobId)
                    {
                        __size += Serializer.GetSize_Varints((2 << 3) | 0);
                        __size += Serializer.GetSize_Varints(jobId);
                    }
                    if (m_has_showCardName)
                    {
                        // (3 << 3) | 2 = 26: the name is written as a length-delimited string.
                        __size += Serializer.GetSize_Varints((3 << 3) | 2);
                        __size += Serializer.GetSize_String(showCardName);
                    }

                }
                // Returns the cached total until a setter clears it; reads that skip the setters
                // leave it untouched.
                return __size;
            }
        }
        public byte[] Serialize()
        {

            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        /// <summary>
        /// Only fields whose flag is set are written. The string comes last because it is field 3.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            if (m_has_showCardIndex)
            {
                Serializer.WriteVarints(bw, (1 << 3) | 0);
                Serializer.WriteVarints(bw, showCardIndex);
            }
            if (m_has_jobId)
            {
                Serializer.WriteVarints(bw, (2 << 3) | 0);
                Serializer.WriteVarints(bw, jobId);
            }
            if (m_has_showCardName)
            {
                Serializer.WriteVarints(bw, (3 << 3) | 2);
                Serializer.WriteString(bw, showCardName);
            }
        }

        /// <summary>
        /// A null array throws in the MemoryStream constructor, and an empty array reads nothing.
        /// </summary>
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }
        public void Deserialize(BinaryReader br, int length)
        {
            // The loop ends when the byte budget is spent, and only the budget stops it.
            while (length > 0)
            {
                int value;
                length -= Serializer.ReadVarints(br, out value);
                var key = (byte)(value >> 3);
                switch (key)
                {
                    case 1:
                        {
                            length -= Serializer.ReadVarints(br, out m_showCardIndex);
                            m_has_showCardIndex = true;
                            break;
                        }
                    case 2:
                        {
                            length -= Serializer.ReadVarints(br, out m_jobId);
                            m_has_jobId = true;
                            break;
                        }
                    case 3:
                        {
                            // A repeated field 3 overwrites the earlier name, and the flag is set
                            // again.
                            length -= Serializer.ReadString(br, out m_showCardName);
                            m_has_showCardName = true;
                            break;
                        }
                    default:
                        {
                            // Any field number other than 1 to 3 is skipped by its full key and
                            // counted against the budget.
                            length -= Serializer.SkipField(br, value);
                            break;
                        }
                }
            }
        }
    }


    /// <summary>
    /// A card placement with fields 1 to 4. Field 2 (position) is the only field written
    /// unconditionally.
    /// </summary>
    public class LayoutCard : IProto
    {
        /// <summary>
        /// Position is always included in the count, so a computed size here is at least the two
        /// bytes for field 2 and is never 0. Once computed, it stays cached until a setter runs.
        /// </summary>
        private int __size;
        private bool m_has_cardIndex;
        private int m_cardIndex;
        /// <summary>
        /// Unlike the other fields, position has no presence flag. Its value is always counted and
        /// written, even if it was never set.
        /// </summary>
        private int m_position;
        private bool m_has_side;
        private int m_side;
        private bool m_has_targetId;
        private int m_targetId;
        /// <summary>
        /// Field 1, written only after this setter runs or after field 1 is read.
        /// </summary>
        public int cardIndex
        {
            get { return m_cardIndex; }
            set
            {
                m_cardIndex = value;
                m_has_cardIndex = true;
                __size = 0;
            }
        }

        /// <summary>
        /// Unlike the other setters, this one sets no flag, because position is sent
        /// unconditionally.
        /// </summary>
        public int position
        {
            get { return m_position; }
            set
            {
                m_position = value;
                __size = 0;
            }
        }

        /// <summary>
        /// Field 3, with its own presence flag.
        /// </summary>
        public int side
        {
            get { return m_side; }
            set
            {
                m_side = value;
                m_has_side = true;
                __size = 0;
            }
        }

        /// <summary>
        /// Field 4, the highest field number in this class.
        /// </summary>
        public int targetId
        {
            get { return m_targetId; }
            set
            {
                m_targetId = value;
                m_has_targetId = true;
                __size = 0;
            }
        }

        /// <summary>
        /// Even a new LayoutCard serializes to two bytes, key 16 then value 0, because position is
        /// always written.
        /// </summary>
        public LayoutCard()
        {
        }

        /// <summary>
        /// Decodes at construction. If the array has no field 2, position stays 0 but is still
        /// written back out on the next Serialize.
        /// </summary>
        public LayoutCard(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                // Since the total always includes position, this branch runs only on the first
                // read and after a setter call.
                if (__size == 0)
                {
                    if (m_has_cardIndex)
                    {
                        __size += Serializer.GetSize_Varints((1 << 3) | 0);
                        __size += Serializer.GetSize_Varints(cardIndex);
                    }
                    // Always counted. An unset position still costs two bytes on the wire: the key
                    // 16 and the value 0.
                    __size += Serializer.GetSize_Varints((2 << 3) | 0);
                    // Example: position 3 with no other field set gives 1 + 1 = 2 bytes. Adding
                    // cardIndex 4 raises it to 4.
                    __size += Serializer.GetSize_Varints(position);
                    if (m_has_side)
                    {
                        __size += Serializer.GetSize_Varints((3 << 3) | 0);
                        __size += Serializer.GetSize_Varints(side);
                    }
                    if (m_has_targetId)
                    {
                        // (4 << 3) | 0 = 32: field 4, varint.
                        __size += Serializer.GetSize_Varints((4 << 3) | 0);
                        __size += Serializer.GetSize_Varints(targetId);
                    }

                }
                return __size;
            }
        }
        /// <summary>
        /// Never returns an empty array, because field 2 is always written.
        /// </summary>
        public byte[] Serialize()
        {

            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        public void Serialize(BinaryWriter bw)
        {
            // The optional fields around position keep their presence checks, and their order is
            // 1, 2, 3, 4.
            if (m_has_cardIndex)
            {
                Serializer.WriteVarints(bw, (1 << 3) | 0);
                Serializer.WriteVarints(bw, cardIndex);
            }
            // Written with no presence check, so every serialized LayoutCard carries field 2.
            Serializer.WriteVarints(bw, (2 << 3) | 0);
            Serializer.WriteVarints(bw, position);
            if (m_has_side)
            {
                Serializer.WriteVarints(bw, (3 << 3) | 0);
                Serializer.WriteVarints(bw, side);
            }
            if (m_has_targetId)
            {
                Serializer.WriteVarints(bw, (4 << 3) | 0);
                Serializer.WriteVarints(bw, targetId);
            }
        }

        /// <summary>
        /// An empty array sets nothing, but a later Serialize still emits position.
        /// </summary>
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }
        public void Deserialize(BinaryReader br, int length)
        {
            // Each pass reads one key and then one value, both counted against the budget.
            while (length > 0)
            {
                int value;
                length -= Serializer.ReadVarints(br, out value);
                var key = (byte)(value >> 3);
                switch (key)
                {
                    case 1:
                        {
                            // Reads straight into the backing field, so the cached size is not
                            // reset.
                            length -= Serializer.ReadVarints(br, out m_cardIndex);
                            m_has_cardIndex = true;
                            break;
                        }
                    // Reading field 2 sets no flag, because there is no flag to set; a message
                    // without field 2 leaves position at its current value.
                    case 2:
                        {
                            length -= Serializer.ReadVarints(br, out m_position);
                            break;
                        }
                    case 3:
                        {
                            length -= Serializer.ReadVarints(br, out m_side);
                            m_has_side = true;
                            break;
                        }
                    case 4:
                        {
                            length -= Serializer.ReadVarints(br, out m_targetId);
                            m_has_targetId = true;
                            break;
                        }
                    default:
                        {
                            // Fields other than 1 to 4 are skipped with their full key and the
                            // bytes they used.
                            length -= Serializer.SkipField(br, value);
                            break;
                        }
                }
            }
        }
    }


    /// <summary>
    /// A daily counter: field 1 is rtype and field 2 is num, both varints.
    /// </summary>
    public class DayCount : IProto
    {
        /// <summary>
        /// 0 means recompute. With both fields unset the total is 0, so it is recomputed on every
        /// read.
        /// </summary>
        private int __size;
        private bool m_has_rtype;
        private int m_rtype;
        private bool m_has_num;
        private int m_num;
        /// <summary>
        /// Field 1, with a presence flag; an explicit 0 is still written once set.
        /// </summary>
        public int rtype
        {
            get { return m_rtype; }
            set
            {
                m_rtype = value;
                m_has_rtype = true;
                __size = 0;
            }
        }

        /// <summary>
        /// Field 2. It is independent of rtype, and either can be present without the other.
        /// </summary>
        public int num
        {
            get { return m_num; }
            set
            {
                m_num = value;
                m_has_num = true;
                __size = 0;
            }
        }

        /// <summary>
        /// Both flags start false.
        /// </summary>
        public DayCount()
        {
        }

        /// <summary>
        /// Decodes the whole array at construction; fields missing from it stay unset.
        /// </summary>
        public DayCount(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                // Example: rtype 1 and num 3 give 1 + 1 + 1 + 1 = 4 bytes.
                if (__size == 0)
                {
                    if (m_has_rtype)
                    {
                        __size += Serializer.GetSize_Varints((1 << 3) | 0);
                        __size += Serializer.GetSize_Varints(rtype);
                    }
                    if (m_has_num)
                    {
                        __size += Serializer.GetSize_Varints((2 << 3) | 0);
                        __size += Serializer.GetSize_Varints(num);
                    }

                }
                // Returns the cached total until a setter clears it.
                return __size;
            }
        }
        /// <summary>
        /// Returns an empty array when neither field is set.
        /// </summary>
        public byte[] Serialize()
        {

            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        public void Serialize(BinaryWriter bw)
        {
            // Each field is written only when set. A DayCount with nothing set serializes to an
            // empty array.
            if (m_has_rtype)
            {
                Serializer.WriteVarints(bw, (1 << 3) | 0);
                Serializer.WriteVarints(bw, rtype);
            }
            if (m_has_num)
            {
                Serializer.WriteVarints(bw, (2 << 3) | 0);
                Serializer.WriteVarints(bw, num);
            }
        }

        /// <summary>
        /// A null array throws in the MemoryStream constructor, and an empty one leaves both flags
        /// as they were.
        /// </summary>
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }
        public void Deserialize(BinaryReader br, int length)
        {
            // The loop stops when the budget is used up; keys can arrive in any order.
            while (length > 0)
            {
                int value;
                length -= Serializer.ReadVarints(br, out value);
                var key = (byte)(value >> 3);
                switch (key)
                {
                    case 1:
                        {
                            // Bypasses the setter, so a previously cached size is kept.
                            length -= Serializer.ReadVarints(br, out m_rtype);
                            m_has_rtype = true;
                            break;
                        }
                    case 2:
                        {
                            length -= Serializer.ReadVarints(br, out m_num);
                            m_has_num = true;
                            break;
                        }
                    default:
                        {
                            // Unknown field numbers are consumed and dropped.
                            length -= Serializer.SkipField(br, value);
                            break;
                        }
                }
            }
        }
    }


    /// <summary>
    /// A timed event with fields 1 to 5, all varints. startTime and endTime are carried as plain
    /// int values with no conversion here.
    /// </summary>
    public class Activity : IProto
    {
        /// <summary>
        /// 0 means recompute, and each of the five setters resets it.
        /// </summary>
        private int __size;
        private bool m_has_activityId;
        private int m_activityId;
        private bool m_has_num;
        private int m_num;
        private bool m_has_maxNum;
        private int m_maxNum;
        private bool m_has_startTime;
        private int m_startTime;
        private bool m_has_endTime;
        private int m_endTime;
        /// <summary>
        /// Field 1. Each of the five fields has its own flag and is written only when that flag is
        /// set.
        /// </summary>
        public int activityId
        {
            get { return m_activityId; }
            set
            {
                m_activityId = value;
                m_has_activityId = true;
                __size = 0;
            }
        }

        public int num
        {
            get { return m_num; }
            set
            {
                m_num = value;
                m_has_num = true;
                __size = 0;
            }
        }

        /// <summary>
        /// Field 3. Nothing in this class relates maxNum to num; each is stored and sent as given.
        /// </summary>
        public int maxNum
        {
            get { return m_maxNum; }
            set
            {
                m_maxNum = value;
                m_has_maxNum = true;
                __size = 0;
            }
        }

        /// <summary>
        /// Fields 4 and 5 hold time values as plain int. Nothing here checks that startTime comes
        /// before endTime.
        /// </summary>
        public int startTime
        {
            get { return m_startTime; }
            set
            {
                m_startTime = value;
                m_has_startTime = true;
                __size = 0;
            }
        }

        public int endTime
        {
            get { return m_endTime; }
            set
            {
                m_endTime = value;
                m_has_endTime = true;
                __size = 0;
            }
        }

        /// <summary>
        /// All five flags start false, so a new Activity serializes to nothing.
        /// </summary>
        public Activity()
        {
        }

        /// <summary>
        /// Decodes the whole array during construction.
        /// </summary>
        public Activity(byte[] data)
        {
            this.Deserialize(data);
        }

        /// <summary>
        /// Every key here is below 128, so each present field costs one key byte plus the varint
        /// size of its value.
        /// </summary>
        public int __Size
        {
            get
            {
                // The fields are visited in the same order and under the same flags as Serialize.
                if (__size == 0)
                {
                    if (m_has_activityId)
                    {
                        __size += Serializer.GetSize_Varints((1 << 3) | 0);
                        __size += Serializer.GetSize_Varints(activityId);
                    }
                    if (m_has_num)
                    {
                        __size += Serializer.GetSize_Varints((2 << 3) | 0);
                        __size += Serializer.GetSize_Varints(num);
                    }
                    if (m_has_maxNum)
                    {
                        __size += Serializer.GetSize_Varints((3 << 3) | 0);
                        __size += Serializer.GetSize_Varints(maxNum);
                    }
                    if (m_has_startTime)
                    {
                        __size += Serializer.GetSize_Varints((4 << 3) | 0);
                        __size += Serializer.GetSize_Varints(startTime);
                    }
                    if (m_has_endTime)
                    {
                        __size += Serializer.GetSize_Varints((5 << 3) | 0);
                        // Example: activityId 1, num 2 and maxNum 3 with no times give 6 bytes.
                        // Large time values take more bytes per value, depending on
                        // GetSize_Varints.
                        __size += Serializer.GetSize_Varints(endTime);
                    }

                }
                return __size;
            }
        }
        /// <summary>
        /// The bytes returned are exactly what the writer overload wrote.
        /// </summary>
        public byte[] Serialize()
        {

            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        public void Serialize(BinaryWriter bw)
        {
            // The write order is 1 to 5, and only present fields are written.
            if (m_has_activityId)
            {
                Serializer.WriteVarints(bw, (1 << 3) | 0);
                Serializer.WriteVarints(bw, activityId);
            }
            if (m_has_num)
            {
                Serializer.WriteVarints(bw, (2 << 3) | 0);
                Serializer.WriteVarints(bw, num);
            }
            if (m_has_maxNum)
            {
                Serializer.WriteVarints(bw, (3 << 3) | 0);
                Serializer.WriteVarints(bw, maxNum);
            }
            if (m_has_startTime)
            {
                Serializer.WriteVarints(bw, (4 << 3) | 0);
                Serializer.WriteVarints(bw, startTime);
            }
            if (m_has_endTime)
            {
                Serializer.WriteVarints(bw, (5 << 3) | 0);
                Serializer.WriteVarints(bw, endTime);
            }
        }

        /// <summary>
        /// A null array throws in the MemoryStream constructor, and an empty array reads nothing.
        /// </summary>
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }
        /// <summary>
        /// Same loop as the other messages: length falls by the bytes used for each key and each
        /// value until it reaches zero.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int value;
                length -= Serializer.ReadVarints(br, out value);
                var key = (byte)(value >> 3);
                switch (key)
                {
                    case 1:
                        {
                            // Writes the backing field and its flag directly, so __size is not
                            // reset.
                            length -= Serializer.ReadVarints(br, out m_activityId);
                            m_has_activityId = true;
                            break;
                        }
                    case 2:
                        {
                            length -= Serializer.ReadVarints(br, out m_num);
                            m_has_num = true;
                            break;
                        }
                    case 3:
                        {
                            length -= Serializer.ReadVarints(br, out m_maxNum);
                            m_has_maxNum = true;
                            break;
                        }
                    case 4:
                        {
                            length -= Serializer.ReadVarints(br, out m_startTime);
                            m_has_startTime = true;
                            break;
                        }
                    case 5:
                        {
                            length -= Serializer.ReadVarints(br, out m_endTime);
                            m_has_endTime = true;
                            break;
                        }
                    default:
                        {
                            // Fields beyond 5 are skipped with their full key and their bytes are
                            // counted.
                            length -= Serializer.SkipField(br, value);
                            break;
                        }
                }
            }
        }
    }


    /// <summary>
    /// A stage ticket: two single varints (fields 1 and 2) plus a repeated varint list under field
    /// 3.
    /// </summary>
    public class StageTicketInfo : IProto
    {
        /// <summary>
        /// 0 means recompute. Setters, the stageList setter and the stageList_ methods reset it,
        /// but reading field 3 does not.
        /// </summary>
        private int __size;
        private bool m_has_ticketId;
        private int m_ticketId;
        private bool m_has_stageIndex;
        private int m_stageIndex;
        /// <summary>
        /// Field 1, a single varint with a presence flag.
        /// </summary>
        public int ticketId
        {
            get { return m_ticketId; }
            set
            {
                m_ticketId = value;
                m_has_ticketId = true;
                __size = 0;
            }
        }

        /// <summary>
        /// Field 2, a single varint with a presence flag.
        /// </summary>
        public int stageIndex
        {
            get { return m_stageIndex; }
            set
            {
                m_stageIndex = value;
                m_has_stageIndex = true;
                __size = 0;
            }
        }

        /// <summary>
        /// Starts empty rather than null, so __Size and Serialize can enumerate it without a check.
        /// </summary>
        private List<int> m_stageList = new List<int>();
        /// <summary>
        /// Field 3 on the wire. Reads go through a copy, while writes through the setter replace
        /// the whole stored list.
        /// </summary>
        public List<int> stageList
        {
            // Returns a new copy made by ToList, so Add or Remove on the returned list never
            // reaches m_stageList. Use the stageList_ methods to change the stored values.
            get { return m_stageList.ToList(); }
            // A null stored here makes the later foreach in __Size and Serialize, and
            // stageList_Count, throw NullReferenceException.
            set
            {
                // Stores the caller's list itself, not a copy, so later changes the caller makes
                // to that list show up in __Size and Serialize.
                m_stageList = value;
                __size = 0;
            }
        }

        /// <summary>
        /// Reads the stored list directly, with no copy.
        /// </summary>
        public int stageList_Count
        {
            get { return m_stageList.Count; }
        }
        /// <summary>
        /// Throws ArgumentOutOfRangeException when idx is not in 0..stageList_Count-1, as List
        /// indexing does.
        /// </summary>
        public int stageList_Get(int idx)
        {
            // Reads the stored list directly, unlike the stageList getter.
            return m_stageList[idx];
        }
        /// <summary>
        /// Replaces the element in place and resets the cached size, since the new value may need a
        /// different varint length.
        /// </summary>
        public void stageList_Set(int idx, int _val)
        {
            // Throws ArgumentOutOfRangeException for an index outside 0..stageList_Count-1 before
            // the cache is touched.
            m_stageList[idx] = _val;

            __size = 0;
        }
        /// <summary>
        /// Shifts every later element down by one, so indexes taken before the call no longer point
        /// at the same values.
        /// </summary>
        public void stageList_Remove(int idx)
        {
            // An index out of range throws before the cache is reset.
            m_stageList.RemoveAt(idx);
            __size = 0;
        }

        /// <summary>
        /// Appends to the end of the list, and that is where it will appear on the wire.
        /// </summary>
        public void stageList_Add(int _val)
        {
            m_stageList.Add(_val);
            __size = 0;
        }

        /// <summary>
        /// The list starts empty and both flags false, so the instance serializes to no bytes.
        /// </summary>
        public StageTicketInfo()
        {
        }

        /// <summary>
        /// Decodes at construction. Every field-3 entry in the array becomes one list element, in
        /// order.
        /// </summary>
        public StageTicketInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        /// <summary>
        /// The list's contribution is recomputed from the current elements whenever the cache is
        /// zero. Changes made through the list passed to the setter do not reset the cache.
        /// </summary>
        public int __Size
        {
            get
            {
                // The whole total, list included, is rebuilt whenever this branch runs.
                if (__size == 0)
                {
                    if (m_has_ticketId)
                    {
                        __size += Serializer.GetSize_Varints((1 << 3) | 0);
                        __size += Serializer.GetSize_Varints(ticketId);
                    }
                    if (m_has_stageIndex)
                    {
                        __size += Serializer.GetSize_Varints((2 << 3) | 0);
                        __size += Serializer.GetSize_Varints(stageIndex);
                    }
                    // The repeated field is written unpacked: every element carries its own key.
                    // For example, three elements cost three one-byte keys plus their three
                    // values.
                    foreach (var _item in m_stageList)
                    {
                        __size += Serializer.GetSize_Varints((3 << 3) | 0);
                        // Example: ticketId 1 and a list of 4 and 5 give 2 + 2 + 2 = 6 bytes.
                        __size += Serializer.GetSize_Varints(_item);
                    }

                }
                // After Deserialize appends list items, this can still return the older cached
                // total until a setter or stageList_ method runs.
                return __size;
            }
        }
        /// <summary>
        /// Returns only the bytes written, including one key/value pair for each list element.
        /// </summary>
        public byte[] Serialize()
        {

            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        public void Serialize(BinaryWriter bw)
        {
            // Single fields are written before the list, in field-number order.
            if (m_has_ticketId)
            {
                Serializer.WriteVarints(bw, (1 << 3) | 0);
                Serializer.WriteVarints(bw, ticketId);
            }
            if (m_has_stageIndex)
            {
                Serializer.WriteVarints(bw, (2 << 3) | 0);
                Serializer.WriteVarints(bw, stageIndex);
            }
            // The element order in m_stageList is the order on the wire, and Deserialize rebuilds
            // the list in that same order.
            foreach (var _item in m_stageList)
            {
                Serializer.WriteVarints(bw, (3 << 3) | 0);
                Serializer.WriteVarints(bw, _item);
            }
        }

        /// <summary>
        /// A null array throws in the MemoryStream constructor, and an empty one adds nothing to
        /// the list.
        /// </summary>
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }
        public void Deserialize(BinaryReader br, int length)
        {
            // The loop ends when the budget is spent. Any number of field-3 entries may arrive, in
            // any position.
            while (length > 0)
            {
                int value;
                length -= Serializer.ReadVarints(br, out value);
                var key = (byte)(value >> 3);
                switch (key)
                {
                    case 1:
                        {
                            length -= Serializer.ReadVarints(br, out m_ticketId);
                            m_has_ticketId = true;
                            break;
                        }
                    case 2:
                        {
                            length -= Serializer.ReadVarints(br, out m_stageIndex);
                            m_has_stageIndex = true;
                            break;
                        }
                    // Each key-3 entry appends one element. Calling Deserialize again on the same
                    // instance adds to the existing list instead of replacing it.
                    case 3:
                        {
                            // Each element is read as its own varint.
                            int _item;
                            length -= Serializer.ReadVarints(br, out _item);

                            // The list has no presence flag; an empty list simply writes nothing
                            // for field 3.
                            m_stageList.Add(_item);
                            break;
                        }
                    default:
                        {
                            // Unknown fields are skipped and are not kept for re-serializing.
                            length -= Serializer.SkipField(br, value);
                            break;
                        }
                }
            }
        }
    }


    /// <summary>
    /// A shop purchase counter: field 1 is the shop index and field 2 is the purchase count.
    /// </summary>
    public class BuyCountInfo : IProto
    {
        /// <summary>
        /// 0 means recompute, and both setters reset it.
        /// </summary>
        private int __size;
        private bool m_has_shopIndex;
        private int m_shopIndex;
        private bool m_has_buyCount;
        private int m_buyCount;
        /// <summary>
        /// Field 1, with a presence flag.
        /// </summary>
        public int shopIndex
        {
            get { return m_shopIndex; }
            set
            {
                m_shopIndex = value;
                m_has_shopIndex = true;
                __size = 0;
            }
        }

        /// <summary>
        /// Field 2. It is stored as given; nothing in this class limits its range.
        /// </summary>
        public int buyCount
        {
            get { return m_buyCount; }
            set
            {
                m_buyCount = value;
                m_has_buyCount = true;
                __size = 0;
            }
        }

        /// <summary>
        /// Both flags start false, so the instance serializes to nothing until a field is set.
        /// </summary>
        public BuyCountInfo()
        {
        }

        /// <summary>
        /// Decodes at construction; fields missing from the array stay unset.
        /// </summary>
        public BuyCountInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                // With both fields set to small values (below 128), this totals 4 bytes: two
                // one-byte keys (8 and 16) and two one-byte values.
                if (__size == 0)
                {
                    if (m_has_shopIndex)
                    {
                        __size += Serializer.GetSize_Varints((1 << 3) | 0);
                        __size += Serializer.GetSize_Varints(shopIndex);
                    }
                    if (m_has_buyCount)
                    {
                        __size += Serializer.GetSize_Varints((2 << 3) | 0);
                        __size += Serializer.GetSize_Varints(buyCount);
                    }

                }
                // Returns the cached total until a setter clears it.
                return __size;
            }
        }
        /// <summary>
        /// Builds a fresh stream per call and returns exactly the bytes written.
        /// </summary>
        public byte[] Serialize()
        {

            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        public void Serialize(BinaryWriter bw)
        {
            // Writes field 1 and then field 2, each only when its flag is set.
            if (m_has_shopIndex)
            {
                Serializer.WriteVarints(bw, (1 << 3) | 0);
                Serializer.WriteVarints(bw, shopIndex);
            }
            if (m_has_buyCount)
            {
                Serializer.WriteVarints(bw, (2 << 3) | 0);
                Serializer.WriteVarints(bw, buyCount);
            }
        }

        /// <summary>
        /// A null array throws in the MemoryStream constructor, and an empty one leaves the
        /// instance unchanged.
        /// </summary>
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }
        /// <summary>
        /// The same key/value loop as the other messages; fields 1 and 2 are read as varints into
        /// the backing fields, and each sets its flag.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int value;
                length -= Serializer.ReadVarints(br, out value);
                var key = (byte)(value >> 3);
                switch (key)
                {
                    case 1:
                        {
                            // Bypasses the setter, so an earlier cached size is not cleared.
                            length -= Serializer.ReadVarints(br, out m_shopIndex);
                            m_has_shopIndex = true;
                            break;
                        }
                    case 2:
                        {
                            length -= Serializer.ReadVarints(br, out m_buyCount);
                            m_has_buyCount = true;
                            break;
                        }
                    default:
                        {
                            // Any other field number is skipped by its full key, and its bytes are
                            // charged to the budget.
                            length -= Serializer.SkipField(br, value);
                            break;
                        }
                }
            }
        }
    }

}
