/*
 * Defines server-to-client message classes that encode and decode themselves in a tag-prefixed
 * varint wire format. Every field is written as a key, then its value; the key is the field number
 * shifted left by three, with low bits 0 for varints or 2 for length-prefixed strings and nested
 * messages. Each class caches its encoded length in __size, which every setter and list mutator
 * resets to zero so that __Size recomputes it lazily. A nested message is written as its key, then
 * the child's __Size, then the child's own bytes, and the reader hands each child exactly that
 * byte count. Decoding loops over keys until the given length is used up, dispatches on the field
 * number and passes unknown keys to Serializer.SkipField.
 */
using System.Collections.Generic;
using System.IO;

namespace teltaRix
{
    /// <summary>
    /// Message with no fields: it encodes to zero bytes, and its reader consults neither the stream
    /// nor the length.
    /// </summary>
    public class S2C_BlankInfo : IProto
    {
        /// <summary>
        /// Never assigned, so __Size stays 0, which matches the empty encoding.
        /// </summary>
        int __size;

        public S2C_BlankInfo()
        {
        }

        public S2C_BlankInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get { return __size; }
        }

        /// <summary>
        /// Writes into a fresh MemoryStream and takes its bytes after the writer has disposed it,
        /// which MemoryStream.ToArray still permits; for this class the result is an empty array.
        /// </summary>
        public byte[] Serialize()
        {
            var ms = new MemoryStream();
            using (var bw = new BinaryWriter(ms))
                Serialize(bw);
            return ms.ToArray();
        }

        public void Serialize(BinaryWriter bw)
        {
        }

        /// <summary>
        /// Wraps the array in a reader and treats its full length as this message's body.
        /// </summary>
        public void Deserialize(byte[] data)
        {
            using (var br = new BinaryReader(new MemoryStream(data)))
                Deserialize(br, data.Length);
        }

        public void Deserialize(BinaryReader br, int length)
        {
        }
    }

    /// <summary>
    /// Carries two varint fields that are written every time, with keys 8 and 16, and an optional
    /// third with key 24 that is written only once cno has been set or decoded.
    /// </summary>
    public class S2C_ErrorInfo : IProto
    {
        /// <summary>
        /// Cached encoded length, where 0 means not yet computed; an instance whose true size is 0
        /// is therefore recounted on every read.
        /// </summary>
        int __size;

        int m_sessionId;
        public int sessionId
        {
            get { return m_sessionId; }
            // Clearing the cache forces __Size to recount, since the varint length of the new
            // value may differ from the old one.
            set { m_sessionId = value; __size = 0; }
        }

        int m_errorCode;
        public int errorCode
        {
            get { return m_errorCode; }
            set { m_errorCode = value; __size = 0; }
        }

        /// <summary>
        /// Presence flag for cno: a value of 0 cannot tell absent from present, so whether cno is
        /// written depends on this flag rather than on the value.
        /// </summary>
        bool m_has_cno;
        int m_cno;
        public int cno
        {
            get { return m_cno; }
            // Setting cno, even to 0, marks it present and makes it part of the encoding.
            set { m_cno = value; m_has_cno = true; __size = 0; }
        }

        public S2C_ErrorInfo()
        {
        }

        /// <summary>
        /// Builds an instance by decoding the whole array; fields missing from the bytes keep their
        /// defaults, and cno stays unflagged.
        /// </summary>
        public S2C_ErrorInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                // Recounts only after the cache was cleared; each pair adds the varint length of
                // its key plus that of its value, and cno counts only when flagged.
                if (__size == 0)
                {
                    // Keys are the field number shifted left by three with wire type 0, so field 1
                    // gives 8, field 2 gives 16 and field 3 gives 24.
                    __size += Serializer.GetSize_Varints(1 << 3);
                    __size += Serializer.GetSize_Varints(sessionId);
                    __size += Serializer.GetSize_Varints(2 << 3);
                    __size += Serializer.GetSize_Varints(errorCode);
                    if (m_has_cno) { __size += Serializer.GetSize_Varints(3 << 3); __size += Serializer.GetSize_Varints(cno); }
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {
            var ms = new MemoryStream();
            using (var bw = new BinaryWriter(ms))
                Serialize(bw);
            return ms.ToArray();
        }

        /// <summary>
        /// Writes fields in the same order __Size sums them; the reader accepts any order because
        /// it dispatches on each key.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            Serializer.WriteVarints(bw, 1 << 3);
            Serializer.WriteVarints(bw, sessionId);
            Serializer.WriteVarints(bw, 2 << 3);
            Serializer.WriteVarints(bw, errorCode);
            if (m_has_cno) { Serializer.WriteVarints(bw, 3 << 3); Serializer.WriteVarints(bw, cno); }
        }

        public void Deserialize(byte[] data)
        {
            using (var br = new BinaryReader(new MemoryStream(data)))
                Deserialize(br, data.Length);
        }

        /// <summary>
        /// length holds the bytes left in this message; each Serializer read returns how many bytes
        /// it consumed, and the loop ends once the count reaches zero or below.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            int varint;
            while (length > 0)
            {
                length -= Serializer.ReadVarints(br, out varint);
                // Dropping the three wire-type bits leaves the field number, so key 24 gives 3;
                // the cast to byte keeps only its low eight bits.
                byte __idx = (byte)(varint >> 3);
                switch (__idx)
                {
                case 1: length -= Serializer.ReadVarints(br, out m_sessionId); break;
                case 2: length -= Serializer.ReadVarints(br, out m_errorCode); break;
                // Decoding cno also sets its presence flag, so re-serializing this instance writes
                // it back.
                case 3: length -= Serializer.ReadVarints(br, out m_cno); m_has_cno = true; break;
                // Passes the whole key, wire type included, to SkipField and subtracts the count
                // it reports.
                default: length -= Serializer.SkipField(br, varint); break;
                }
            }
        }
    }

    /// <summary>
    /// Login reply with seven fields written every time, username among them as a length-prefixed
    /// string under key 18, plus an optional head under key 64.
    /// </summary>
    public class S2C_LoginChar : IProto
    {
        int __size;

        int m_uid;
        public int uid
        {
            get { return m_uid; }
            set { m_uid = value; __size = 0; }
        }

        string m_username;
        public string username
        {
            get { return m_username; }
            set { m_username = value; __size = 0; }
        }

        int m_lv;
        public int lv
        {
            get { return m_lv; }
            set { m_lv = value; __size = 0; }
        }

        int m_exp;
        public int exp
        {
            get { return m_exp; }
            set { m_exp = value; __size = 0; }
        }

        int m_gold;
        public int gold
        {
            get { return m_gold; }
            set { m_gold = value; __size = 0; }
        }

        int m_rmb;
        public int rmb
        {
            get { return m_rmb; }
            set { m_rmb = value; __size = 0; }
        }

        int m_ticket;
        public int ticket
        {
            get { return m_ticket; }
            set { m_ticket = value; __size = 0; }
        }

        bool m_has_head;
        /// <summary>
        /// head defaults to 1 while unflagged: an instance that neither set nor decoded head leaves
        /// it off the wire, and a reader then sees 1, not 0.
        /// </summary>
        int m_head = 1;
        public int head
        {
            get { return m_head; }
            set { m_head = value; m_has_head = true; __size = 0; }
        }

        public S2C_LoginChar()
        {
        }

        public S2C_LoginChar(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    __size += Serializer.GetSize_Varints(1 << 3);
                    __size += Serializer.GetSize_Varints(uid);
                    // 2 << 3 | 2 evaluates as (2 << 3) | 2 = 18, that is field 2 with wire type 2,
                    // because shift binds tighter than bitwise or.
                    __size += Serializer.GetSize_Varints(2 << 3 | 2);
                    __size += Serializer.GetSize_String(username);
                    __size += Serializer.GetSize_Varints(3 << 3);
                    __size += Serializer.GetSize_Varints(lv);
                    __size += Serializer.GetSize_Varints(4 << 3);
                    __size += Serializer.GetSize_Varints(exp);
                    __size += Serializer.GetSize_Varints(5 << 3);
                    __size += Serializer.GetSize_Varints(gold);
                    __size += Serializer.GetSize_Varints(6 << 3);
                    __size += Serializer.GetSize_Varints(rmb);
                    __size += Serializer.GetSize_Varints(7 << 3);
                    __size += Serializer.GetSize_Varints(ticket);
                    // head is counted only when flagged, so its default of 1 takes no bytes.
                    if (m_has_head) { __size += Serializer.GetSize_Varints(8 << 3); __size += Serializer.GetSize_Varints(head); }
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {
            var ms = new MemoryStream();
            using (var bw = new BinaryWriter(ms))
                Serialize(bw);
            return ms.ToArray();
        }

        public void Serialize(BinaryWriter bw)
        {
            Serializer.WriteVarints(bw, 1 << 3);
            Serializer.WriteVarints(bw, uid);
            Serializer.WriteVarints(bw, 2 << 3 | 2);
            Serializer.WriteString(bw, username);
            Serializer.WriteVarints(bw, 3 << 3);
            Serializer.WriteVarints(bw, lv);
            Serializer.WriteVarints(bw, 4 << 3);
            Serializer.WriteVarints(bw, exp);
            Serializer.WriteVarints(bw, 5 << 3);
            Serializer.WriteVarints(bw, gold);
            Serializer.WriteVarints(bw, 6 << 3);
            Serializer.WriteVarints(bw, rmb);
            Serializer.WriteVarints(bw, 7 << 3);
            Serializer.WriteVarints(bw, ticket);
            if (m_has_head) { Serializer.WriteVarints(bw, 8 << 3); Serializer.WriteVarints(bw, head); }
        }

        public void Deserialize(byte[] data)
        {
            using (var br = new BinaryReader(new MemoryStream(data)))
                Deserialize(br, data.Length);
        }

        /// <summary>
        /// Decoding overwrites scalars in place and leaves any field missing from the data at its
        /// current value, including head's default of 1.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            int varint;
            while (length > 0)
            {
                length -= Serializer.ReadVarints(br, out varint);
                byte __idx = (byte)(varint >> 3);
                switch (__idx)
                {
                case 1: length -= Serializer.ReadVarints(br, out m_uid); break;
                // ReadString's return is subtracted like the varint reads, so it has to report
                // every byte it consumed for the loop to end at the message boundary.
                case 2: length -= Serializer.ReadString(br, out m_username); break;
                case 3: length -= Serializer.ReadVarints(br, out m_lv); break;
                case 4: length -= Serializer.ReadVarints(br, out m_exp); break;
                case 5: length -= Serializer.ReadVarints(br, out m_gold); break;
                case 6: length -= Serializer.ReadVarints(br, out m_rmb); break;
                case 7: length -= Serializer.ReadVarints(br, out m_ticket); break;
                case 8: length -= Serializer.ReadVarints(br, out m_head); m_has_head = true; break;
                default: length -= Serializer.SkipField(br, varint); break;
                }
            }
        }
    }

    /// <summary>
    /// Four string fields with keys 10, 18, 26 and 34, all written on every Serialize call; port
    /// travels as a string, not a number.
    /// </summary>
    public class S2C_BattleRoomInfo : IProto
    {
        int __size;

        string m_roomId;
        public string roomId
        {
            get { return m_roomId; }
            set { m_roomId = value; __size = 0; }
        }

        string m_roomKey;
        public string roomKey
        {
            get { return m_roomKey; }
            set { m_roomKey = value; __size = 0; }
        }

        string m_ip;
        public string ip
        {
            get { return m_ip; }
            set { m_ip = value; __size = 0; }
        }

        string m_port;
        public string port
        {
            get { return m_port; }
            set { m_port = value; __size = 0; }
        }

        public S2C_BattleRoomInfo()
        {
        }

        public S2C_BattleRoomInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    // 1 << 3 | 2 is 10: field 1 with wire type 2.
                    __size += Serializer.GetSize_Varints(1 << 3 | 2);
                    __size += Serializer.GetSize_String(roomId);
                    __size += Serializer.GetSize_Varints(2 << 3 | 2);
                    __size += Serializer.GetSize_String(roomKey);
                    __size += Serializer.GetSize_Varints(3 << 3 | 2);
                    __size += Serializer.GetSize_String(ip);
                    __size += Serializer.GetSize_Varints(4 << 3 | 2);
                    __size += Serializer.GetSize_String(port);
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {
            var ms = new MemoryStream();
            using (var bw = new BinaryWriter(ms))
                Serialize(bw);
            return ms.ToArray();
        }

        public void Serialize(BinaryWriter bw)
        {
            Serializer.WriteVarints(bw, 1 << 3 | 2);
            Serializer.WriteString(bw, roomId);
            Serializer.WriteVarints(bw, 2 << 3 | 2);
            Serializer.WriteString(bw, roomKey);
            Serializer.WriteVarints(bw, 3 << 3 | 2);
            Serializer.WriteString(bw, ip);
            Serializer.WriteVarints(bw, 4 << 3 | 2);
            Serializer.WriteString(bw, port);
        }

        public void Deserialize(byte[] data)
        {
            using (var br = new BinaryReader(new MemoryStream(data)))
                Deserialize(br, data.Length);
        }

        /// <summary>
        /// Each known key reads one length-prefixed string; a repeated key overwrites the value
        /// read earlier.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            int varint;
            while (length > 0)
            {
                length -= Serializer.ReadVarints(br, out varint);
                byte __idx = (byte)(varint >> 3);
                switch (__idx)
                {
                case 1: length -= Serializer.ReadString(br, out m_roomId); break;
                case 2: length -= Serializer.ReadString(br, out m_roomKey); break;
                case 3: length -= Serializer.ReadString(br, out m_ip); break;
                case 4: length -= Serializer.ReadString(br, out m_port); break;
                default: length -= Serializer.SkipField(br, varint); break;
                }
            }
        }
    }

    /// <summary>
    /// Battle start message with two nested fighter records, a repeated list of hand cards and two
    /// optional varints.
    /// </summary>
    public class S2C_BattleStartInfo : IProto
    {
        int __size;

        /// <summary>
        /// Required nested message: __Size and Serialize read fighter.__Size and oppFighter.__Size
        /// directly, so both must be assigned before either is called.
        /// </summary>
        FighterInfo m_fighter;
        public FighterInfo fighter
        {
            get { return m_fighter; }
            set { m_fighter = value; __size = 0; }
        }

        FighterInfo m_oppFighter;
        public FighterInfo oppFighter
        {
            get { return m_oppFighter; }
            set { m_oppFighter = value; __size = 0; }
        }

        /// <summary>
        /// Backing list for the repeated field; it starts empty, so a message with no cards writes
        /// no key 26 entries.
        /// </summary>
        List<HandCard> m_handCards = new List<HandCard>();
        public List<HandCard> handCards
        {
            // Returns a copy: adding to or removing from the returned list leaves this message and
            // its cached size unchanged, so use the handCards_ methods to change it.
            get { return new List<HandCard>(m_handCards); }
            // Keeps the caller's list object itself, so changes the caller later makes to that
            // list do not clear __size.
            set { m_handCards = value; __size = 0; }
        }
        public int handCards_Count
        {
            get { return m_handCards.Count; }
        }
        public HandCard handCards_Get(int idx)
        {
            return m_handCards[idx];
        }
        /// <summary>
        /// Replacing, removing or adding an entry clears the cached size because the encoded length
        /// changes; indexes out of range throw as List&lt;T&gt; does.
        /// </summary>
        public void handCards_Set(int idx, HandCard _val)
        {
            m_handCards[idx] = _val;
            __size = 0;
        }
        public void handCards_Remove(int idx)
        {
            m_handCards.RemoveAt(idx);
            __size = 0;
        }
        public void handCards_Add(HandCard _val)
        {
            m_handCards.Add(_val);
            __size = 0;
        }

        bool m_has_noChange;
        int m_noChange;
        public int noChange
        {
            get { return m_noChange; }
            set { m_noChange = value; m_has_noChange = true; __size = 0; }
        }

        bool m_has_battleType;
        int m_battleType;
        public int battleType
        {
            get { return m_battleType; }
            set { m_battleType = value; m_has_battleType = true; __size = 0; }
        }

        public S2C_BattleStartInfo()
        {
        }

        public S2C_BattleStartInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    __size += Serializer.GetSize_Varints(1 << 3 | 2);
                    // Each nested field adds its key, the varint length of the child's size and
                    // the child's size itself; for example, a 5-byte fighter adds 1 + 1 + 5 = 7
                    // when both varints fit in one byte.
                    __size += Serializer.GetSize_Varints(fighter.__Size);
                    __size += fighter.__Size;
                    __size += Serializer.GetSize_Varints(2 << 3 | 2);
                    __size += Serializer.GetSize_Varints(oppFighter.__Size);
                    __size += oppFighter.__Size;
                    // Each card is its own key 26 entry, so n cards add n keys and n length
                    // prefixes.
                    foreach (var item in m_handCards) { __size += Serializer.GetSize_Varints(3 << 3 | 2); __size += Serializer.GetSize_Varints(item.__Size); __size += item.__Size; }
                    // Optional varints count only when flagged: noChange under key 32 and
                    // battleType under key 40.
                    if (m_has_noChange) { __size += Serializer.GetSize_Varints(4 << 3); __size += Serializer.GetSize_Varints(noChange); }
                    if (m_has_battleType) { __size += Serializer.GetSize_Varints(5 << 3); __size += Serializer.GetSize_Varints(battleType); }
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {
            var ms = new MemoryStream();
            using (var bw = new BinaryWriter(ms))
                Serialize(bw);
            return ms.ToArray();
        }

        public void Serialize(BinaryWriter bw)
        {
            // The child's length goes before its bytes so the reader can bound the child; the
            // child's __Size and Serialize must agree, or the prefix will not match the bytes that
            // follow.
            Serializer.WriteVarints(bw, 1 << 3 | 2);
            Serializer.WriteVarints(bw, fighter.__Size);
            fighter.Serialize(bw);
            Serializer.WriteVarints(bw, 2 << 3 | 2);
            Serializer.WriteVarints(bw, oppFighter.__Size);
            oppFighter.Serialize(bw);
            foreach (var item in m_handCards) { Serializer.WriteVarints(bw, 3 << 3 | 2); Serializer.WriteVarints(bw, item.__Size); item.Serialize(bw); }
            if (m_has_noChange) { Serializer.WriteVarints(bw, 4 << 3); Serializer.WriteVarints(bw, noChange); }
            if (m_has_battleType) { Serializer.WriteVarints(bw, 5 << 3); Serializer.WriteVarints(bw, battleType); }
        }

        public void Deserialize(byte[] data)
        {
            using (var br = new BinaryReader(new MemoryStream(data)))
                Deserialize(br, data.Length);
        }

        /// <summary>
        /// For each nested field the reader takes its length prefix, builds a fresh child, lets it
        /// decode that many bytes from the shared reader, then subtracts the same count from this
        /// message's remaining length.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            int varint;
            while (length > 0)
            {
                length -= Serializer.ReadVarints(br, out varint);
                byte __idx = (byte)(varint >> 3);
                switch (__idx)
                {
                case 1:
                    { int size_fighter; length -= Serializer.ReadVarints(br, out size_fighter); m_fighter = new FighterInfo(); m_fighter.Deserialize(br, size_fighter); length -= size_fighter; }
                    break;
                case 2:
                    { int size_oppFighter; length -= Serializer.ReadVarints(br, out size_oppFighter); m_oppFighter = new FighterInfo(); m_oppFighter.Deserialize(br, size_oppFighter); length -= size_oppFighter; }
                    break;
                case 3:
                    { int size_handCards; length -= Serializer.ReadVarints(br, out size_handCards); var item = new HandCard(); item.Deserialize(br, size_handCards); length -= size_handCards; m_handCards.Add(item); }
                    break;
                case 4: length -= Serializer.ReadVarints(br, out m_noChange); m_has_noChange = true; break;
                case 5: length -= Serializer.ReadVarints(br, out m_battleType); m_has_battleType = true; break;
                default: length -= Serializer.SkipField(br, varint); break;
                }
            }
        }
    }

    /// <summary>
    /// Holds only a repeated list of hand cards, each encoded under key 10; an empty list encodes
    /// to zero bytes.
    /// </summary>
    public class S2C_BattleChangeInfo : IProto
    {
        int __size;

        List<HandCard> m_handCards = new List<HandCard>();
        public List<HandCard> handCards
        {
            get { return new List<HandCard>(m_handCards); }
            set { m_handCards = value; __size = 0; }
        }
        public int handCards_Count
        {
            get { return m_handCards.Count; }
        }
        public HandCard handCards_Get(int idx)
        {
            return m_handCards[idx];
        }
        public void handCards_Set(int idx, HandCard _val)
        {
            m_handCards[idx] = _val;
            __size = 0;
        }
        public void handCards_Remove(int idx)
        {
            m_handCards.RemoveAt(idx);
            __size = 0;
        }
        public void handCards_Add(HandCard _val)
        {
            m_handCards.Add(_val);
            __size = 0;
        }

        public S2C_BattleChangeInfo()
        {
        }

        public S2C_BattleChangeInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    // With no cards the sum is 0, so the cache stays at its not-computed value and
                    // this loop runs again on each read, which does no work for an empty list.
                    foreach (var item in m_handCards) { __size += Serializer.GetSize_Varints(1 << 3 | 2); __size += Serializer.GetSize_Varints(item.__Size); __size += item.__Size; }
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {
            var ms = new MemoryStream();
            using (var bw = new BinaryWriter(ms))
                Serialize(bw);
            return ms.ToArray();
        }

        public void Serialize(BinaryWriter bw)
        {
            foreach (var item in m_handCards) { Serializer.WriteVarints(bw, 1 << 3 | 2); Serializer.WriteVarints(bw, item.__Size); item.Serialize(bw); }
        }

        public void Deserialize(byte[] data)
        {
            using (var br = new BinaryReader(new MemoryStream(data)))
                Deserialize(br, data.Length);
        }

        public void Deserialize(BinaryReader br, int length)
        {
            int varint;
            while (length > 0)
            {
                length -= Serializer.ReadVarints(br, out varint);
                byte __idx = (byte)(varint >> 3);
                switch (__idx)
                {
                case 1:
                    { int size_handCards; length -= Serializer.ReadVarints(br, out size_handCards); var item = new HandCard(); item.Deserialize(br, size_handCards); length -= size_handCards; m_handCards.Add(item); }
                    break;
                default: length -= Serializer.SkipField(br, varint); break;
                }
            }
        }
    }

    /// <summary>
    /// Opening layout with three repeated lists (own hand cards under field 1, opposing hand cards
    /// under field 4, board cards under field 9) plus seven optional varints, each guarded by a
    /// presence flag.
    /// </summary>
    public class S2C_StartLayout : IProto
    {
        int __size;

        List<HandCard> m_handCards = new List<HandCard>();
        public List<HandCard> handCards
        {
            get { return new List<HandCard>(m_handCards); }
            set { m_handCards = value; __size = 0; }
        }
        public int handCards_Count
        {
            get { return m_handCards.Count; }
        }
        public HandCard handCards_Get(int idx)
        {
            return m_handCards[idx];
        }
        public void handCards_Set(int idx, HandCard _val)
        {
            m_handCards[idx] = _val;
            __size = 0;
        }
        public void handCards_Remove(int idx)
        {
            m_handCards.RemoveAt(idx);
            __size = 0;
        }
        public void handCards_Add(HandCard _val)
        {
            m_handCards.Add(_val);
            __size = 0;
        }

        /// <summary>
        /// magic is encoded only after it has been set or decoded, even when its value is 0.
        /// </summary>
        bool m_has_magic;
        int m_magic;
        public int magic
        {
            get { return m_magic; }
            set { m_magic = value; m_has_magic = true; __size = 0; }
        }

        bool m_has_oppMagic;
        int m_oppMagic;
        public int oppMagic
        {
            get { return m_oppMagic; }
            set { m_oppMagic = value; m_has_oppMagic = true; __size = 0; }
        }

        List<HandCard> m_oppHandCards = new List<HandCard>();
        public List<HandCard> oppHandCards
        {
            get { return new List<HandCard>(m_oppHandCards); }
            set { m_oppHandCards = value; __size = 0; }
        }
        public int oppHandCards_Count
        {
            get { return m_oppHandCards.Count; }
        }
        public HandCard oppHandCards_Get(int idx)
        {
            return m_oppHandCards[idx];
        }
        public void oppHandCards_Set(int idx, HandCard _val)
        {
            m_oppHandCards[idx] = _val;
            __size = 0;
        }
        public void oppHandCards_Remove(int idx)
        {
            m_oppHandCards.RemoveAt(idx);
            __size = 0;
        }
        public void oppHandCards_Add(HandCard _val)
        {
            m_oppHandCards.Add(_val);
            __size = 0;
        }

        bool m_has_cardNum;
        int m_cardNum;
        public int cardNum
        {
            get { return m_cardNum; }
            set { m_cardNum = value; m_has_cardNum = true; __size = 0; }
        }

        bool m_has_oppCardNum;
        int m_oppCardNum;
        public int oppCardNum
        {
            get { return m_oppCardNum; }
            set { m_oppCardNum = value; m_has_oppCardNum = true; __size = 0; }
        }

        bool m_has_maxMagic;
        int m_maxMagic;
        public int maxMagic
        {
            get { return m_maxMagic; }
            set { m_maxMagic = value; m_has_maxMagic = true; __size = 0; }
        }

        bool m_has_maxOppMagic;
        int m_maxOppMagic;
        public int maxOppMagic
        {
            get { return m_maxOppMagic; }
            set { m_maxOppMagic = value; m_has_maxOppMagic = true; __size = 0; }
        }

        /// <summary>
        /// Board entries use BattleCard rather than HandCard and are written under key 74, after
        /// the other lists.
        /// </summary>
        List<BattleCard> m_battleCards = new List<BattleCard>();
        public List<BattleCard> battleCards
        {
            get { return new List<BattleCard>(m_battleCards); }
            set { m_battleCards = value; __size = 0; }
        }
        public int battleCards_Count
        {
            get { return m_battleCards.Count; }
        }
        public BattleCard battleCards_Get(int idx)
        {
            return m_battleCards[idx];
        }
        public void battleCards_Set(int idx, BattleCard _val)
        {
            m_battleCards[idx] = _val;
            __size = 0;
        }
        public void battleCards_Remove(int idx)
        {
            m_battleCards.RemoveAt(idx);
            __size = 0;
        }
        public void battleCards_Add(BattleCard _val)
        {
            m_battleCards.Add(_val);
            __size = 0;
        }

        /// <summary>
        /// Field 10 gives key 80; like the other optional fields, it is left out unless flagged.
        /// </summary>
        bool m_has_serverTime;
        int m_serverTime;
        public int serverTime
        {
            get { return m_serverTime; }
            set { m_serverTime = value; m_has_serverTime = true; __size = 0; }
        }

        public S2C_StartLayout()
        {
        }

        public S2C_StartLayout(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    // Fields are summed in field-number order, which is also the order Serialize
                    // writes them.
                    foreach (var item in m_handCards) { __size += Serializer.GetSize_Varints(1 << 3 | 2); __size += Serializer.GetSize_Varints(item.__Size); __size += item.__Size; }
                    if (m_has_magic) { __size += Serializer.GetSize_Varints(2 << 3); __size += Serializer.GetSize_Varints(magic); }
                    if (m_has_oppMagic) { __size += Serializer.GetSize_Varints(3 << 3); __size += Serializer.GetSize_Varints(oppMagic); }
                    foreach (var item in m_oppHandCards) { __size += Serializer.GetSize_Varints(4 << 3 | 2); __size += Serializer.GetSize_Varints(item.__Size); __size += item.__Size; }
                    if (m_has_cardNum) { __size += Serializer.GetSize_Varints(5 << 3); __size += Serializer.GetSize_Varints(cardNum); }
                    if (m_has_oppCardNum) { __size += Serializer.GetSize_Varints(6 << 3); __size += Serializer.GetSize_Varints(oppCardNum); }
                    if (m_has_maxMagic) { __size += Serializer.GetSize_Varints(7 << 3); __size += Serializer.GetSize_Varints(maxMagic); }
                    if (m_has_maxOppMagic) { __size += Serializer.GetSize_Varints(8 << 3); __size += Serializer.GetSize_Varints(maxOppMagic); }
                    // 9 << 3 | 2 is 74, the key for a length-prefixed BattleCard.
                    foreach (var item in m_battleCards) { __size += Serializer.GetSize_Varints(9 << 3 | 2); __size += Serializer.GetSize_Varints(item.__Size); __size += item.__Size; }
                    if (m_has_serverTime) { __size += Serializer.GetSize_Varints(10 << 3); __size += Serializer.GetSize_Varints(serverTime); }
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {
            var ms = new MemoryStream();
            using (var bw = new BinaryWriter(ms))
                Serialize(bw);
            return ms.ToArray();
        }

        public void Serialize(BinaryWriter bw)
        {
            foreach (var item in m_handCards) { Serializer.WriteVarints(bw, 1 << 3 | 2); Serializer.WriteVarints(bw, item.__Size); item.Serialize(bw); }
            if (m_has_magic) { Serializer.WriteVarints(bw, 2 << 3); Serializer.WriteVarints(bw, magic); }
            if (m_has_oppMagic) { Serializer.WriteVarints(bw, 3 << 3); Serializer.WriteVarints(bw, oppMagic); }
            foreach (var item in m_oppHandCards) { Serializer.WriteVarints(bw, 4 << 3 | 2); Serializer.WriteVarints(bw, item.__Size); item.Serialize(bw); }
            if (m_has_cardNum) { Serializer.WriteVarints(bw, 5 << 3); Serializer.WriteVarints(bw, cardNum); }
            if (m_has_oppCardNum) { Serializer.WriteVarints(bw, 6 << 3); Serializer.WriteVarints(bw, oppCardNum); }
            if (m_has_maxMagic) { Serializer.WriteVarints(bw, 7 << 3); Serializer.WriteVarints(bw, maxMagic); }
            if (m_has_maxOppMagic) { Serializer.WriteVarints(bw, 8 << 3); Serializer.WriteVarints(bw, maxOppMagic); }
            foreach (var item in m_battleCards) { Serializer.WriteVarints(bw, 9 << 3 | 2); Serializer.WriteVarints(bw, item.__Size); item.Serialize(bw); }
            if (m_has_serverTime) { Serializer.WriteVarints(bw, 10 << 3); Serializer.WriteVarints(bw, serverTime); }
        }

        public void Deserialize(byte[] data)
        {
            using (var br = new BinaryReader(new MemoryStream(data)))
                Deserialize(br, data.Length);
        }

        /// <summary>
        /// Fields may arrive in any order; each list grows by one entry per key, and each flagged
        /// scalar keeps the last value read.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            int varint;
            while (length > 0)
            {
                length -= Serializer.ReadVarints(br, out varint);
                byte __idx = (byte)(varint >> 3);
                switch (__idx)
                {
                case 1:
                    { int size_handCards; length -= Serializer.ReadVarints(br, out size_handCards); var item = new HandCard(); item.Deserialize(br, size_handCards); length -= size_handCards; m_handCards.Add(item); }
                    break;
                case 2: length -= Serializer.ReadVarints(br, out m_magic); m_has_magic = true; break;
                case 3: length -= Serializer.ReadVarints(br, out m_oppMagic); m_has_oppMagic = true; break;
                case 4:
                    { int size_oppHandCards; length -= Serializer.ReadVarints(br, out size_oppHandCards); var item = new HandCard(); item.Deserialize(br, size_oppHandCards); length -= size_oppHandCards; m_oppHandCards.Add(item); }
                    break;
                case 5: length -= Serializer.ReadVarints(br, out m_cardNum); m_has_cardNum = true; break;
                case 6: length -= Serializer.ReadVarints(br, out m_oppCardNum); m_has_oppCardNum = true; break;
                case 7: length -= Serializer.ReadVarints(br, out m_maxMagic); m_has_maxMagic = true; break;
                case 8: length -= Serializer.ReadVarints(br, out m_maxOppMagic); m_has_maxOppMagic = true; break;
                case 9:
                    { int size_battleCards; length -= Serializer.ReadVarints(br, out size_battleCards); var item = new BattleCard(); item.Deserialize(br, size_battleCards); length -= size_battleCards; m_battleCards.Add(item); }
                    break;
                case 10: length -= Serializer.ReadVarints(br, out m_serverTime); m_has_serverTime = true; break;
                default: length -= Serializer.SkipField(br, varint); break;
                }
            }
        }
    }

    /// <summary>
    /// Wraps an ordered list of EventInfo entries, each encoded as key 10, then its length, then
    /// the entry's bytes.
    /// </summary>
    public class S2C_BattleEvents : IProto
    {
        int __size;

        List<EventInfo> m_events = new List<EventInfo>();
        public List<EventInfo> events
        {
            // Returns a copy, so reordering it does not affect the message; the order on the wire
            // follows m_events.
            get { return new List<EventInfo>(m_events); }
            set { m_events = value; __size = 0; }
        }
        public int events_Count
        {
            get { return m_events.Count; }
        }
        public EventInfo events_Get(int idx)
        {
            return m_events[idx];
        }
        public void events_Set(int idx, EventInfo _val)
        {
            m_events[idx] = _val;
            __size = 0;
        }
        public void events_Remove(int idx)
        {
            m_events.RemoveAt(idx);
            __size = 0;
        }
        public void events_Add(EventInfo _val)
        {
            m_events.Add(_val);
            __size = 0;
        }

        public S2C_BattleEvents()
        {
        }

        public S2C_BattleEvents(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    // The total is the sum over events of key length, prefix length and event
                    // size; for example, two 3-byte events give 2 × (1 + 1 + 3) = 10 when each
                    // varint takes one byte.
                    foreach (var item in m_events) { __size += Serializer.GetSize_Varints(1 << 3 | 2); __size += Serializer.GetSize_Varints(item.__Size); __size += item.__Size; }
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {
            var ms = new MemoryStream();
            using (var bw = new BinaryWriter(ms))
                Serialize(bw);
            return ms.ToArray();
        }

        public void Serialize(BinaryWriter bw)
        {
            // Each event's length prefix comes from that event's own __Size, written just before
            // its bytes.
            foreach (var item in m_events) { Serializer.WriteVarints(bw, 1 << 3 | 2); Serializer.WriteVarints(bw, item.__Size); item.Serialize(bw); }
        }

        public void Deserialize(byte[] data)
        {
            using (var br = new BinaryReader(new MemoryStream(data)))
                Deserialize(br, data.Length);
        }

        /// <summary>
        /// Events are appended in wire order, so the list keeps the order in which they were
        /// written.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            int varint;
            while (length > 0)
            {
                length -= Serializer.ReadVarints(br, out varint);
                byte __idx = (byte)(varint >> 3);
                switch (__idx)
                {
                case 1:
                    { int size_events; length -= Serializer.ReadVarints(br, out size_events); var item = new EventInfo(); item.Deserialize(br, size_events); length -= size_events; m_events.Add(item); }
                    break;
                default: length -= Serializer.SkipField(br, varint); break;
                }
            }
        }
    }
}
