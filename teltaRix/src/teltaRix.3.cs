/*
 * Turns game data into a compact tagged binary stream and back, using nine message classes that
 * each implement IProto the same way. Each class has three parts: properties with presence flags
 * or lists, a cached __Size, and paired Serialize and Deserialize methods. Every field goes out as
 * a varint key followed by its value. The key's upper bits hold the field number and its low three
 * bits hold the encoding: 0 for a plain varint, 2 for a length-prefixed nested message. Nested
 * lists depend on the element type's own __Size, Serialize(BinaryWriter) and
 * Deserialize(BinaryReader, int), so a parent's length prefix must match the bytes the child
 * writes. All varint sizing, writing, reading and skipping goes through the Serializer helpers.
 */
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace teltaRix
{
    /// <summary>
    /// Three optional int fields numbered 1 to 3. A field counts as present only after its setter
    /// runs or Deserialize reads it. Unset fields are left out of the stream, and their getters
    /// return 0.
    /// </summary>
    public class S2C_TeamPvpInfo : IProto
    {
        /// <summary>
        /// Cached encoded byte count, where 0 means not yet computed. Every setter puts it back to
        /// 0 so __Size recounts, and a message with nothing set also gives 0, so its count is
        /// simply redone on each call.
        /// </summary>
        private int __size = 0;
        /// <summary>
        /// Presence flag, set by the setter or by Deserialize and never cleared. It alone decides
        /// whether totalCount is written, so a field explicitly set to 0 is still encoded.
        /// </summary>
        private bool m_has_totalCount = false;
        private int m_totalCount;
        public int totalCount
        {
            get { return m_totalCount; }
            // Any assignment, even of the current value, marks the field present and drops the
            // cached size.
            set { m_totalCount = value; m_has_totalCount = true; __size = 0; }
        }
        private bool m_has_todayNum = false;
        private int m_todayNum;
        public int todayNum
        {
            get { return m_todayNum; }
            set { m_todayNum = value; m_has_todayNum = true; __size = 0; }
        }
        private bool m_has_bWin = false;
        private int m_bWin;
        public int bWin
        {
            get { return m_bWin; }
            set { m_bWin = value; m_has_bWin = true; __size = 0; }
        }
        public S2C_TeamPvpInfo() {}
        public S2C_TeamPvpInfo(byte[] data) 
        {
            this.Deserialize(data);
        }
        public int __Size 
        {
            get 
            {
                // Recounts only while the cache holds 0. Key 8 is field 1 shifted left three bits
                // with low bits 0, meaning a plain varint follows. For totalCount = 300 this block
                // adds GetSize_Varints(8) + GetSize_Varints(300).
                if(__size == 0)
                {
                    if(m_has_totalCount)
                    {
                        __size += Serializer.GetSize_Varints(8);
                        __size += Serializer.GetSize_Varints((int) totalCount);
                    }
                    if(m_has_todayNum)
                    {
                        // Key 16 is 2 << 3 for todayNum and 24 is 3 << 3 for bWin. These keys must
                        // be the same ones Serialize writes, or a parent's length prefix would
                        // differ from the bytes produced.
                        __size += Serializer.GetSize_Varints(16);
                        __size += Serializer.GetSize_Varints((int) todayNum);
                    }
                    if(m_has_bWin)
                    {
                        __size += Serializer.GetSize_Varints(24);
                        __size += Serializer.GetSize_Varints((int) bWin);
                    }
                }
                return __size;
            }
        }
        /// <summary>
        /// Writes through a fresh BinaryWriter on a MemoryStream and returns everything written. An
        /// instance with no field set returns an empty array.
        /// </summary>
        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            Serialize(writer);
            return ms.ToArray();
        }

        /// <summary>
        /// Writes key then value for each present field in ascending field number, and writes
        /// nothing for unset fields.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            if(m_has_totalCount)
            {
                Serializer.WriteVarints(bw, 8);
                Serializer.WriteVarints(bw, (int) this.totalCount);
            }
            if(m_has_todayNum)
            {
                Serializer.WriteVarints(bw, 16);
                Serializer.WriteVarints(bw, (int) this.todayNum);
            }
            if(m_has_bWin)
            {
                Serializer.WriteVarints(bw, 24);
                Serializer.WriteVarints(bw, (int) this.bWin);
            }
        }
        /// <summary>
        /// Treats the whole array as one message, using its length as the byte budget. An empty
        /// array reads nothing and leaves every field unset.
        /// </summary>
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, (int) data.Length);
        }
        /// <summary>
        /// Reads key/value pairs until length bytes are used up. Each helper returns how many bytes
        /// it took, and subtracting that stops the loop at this message's end even when the reader
        /// holds more data after it, as happens for nested messages.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while(length > 0)
            {
                int flags;
                // The key comes first. For example flags 16 gives tag 16 >> 3 = 2, so the next
                // varint goes to todayNum. Only the upper bits choose the field.
                length -= Serializer.ReadVarints(br, out flags);
                byte tag=(byte) (flags >> 3);
                switch(tag)
                {
                    case 1:
                    {
                        // Reads straight into the backing field and sets the flag by hand instead
                        // of going through the setter. If tag 1 appears twice, the later value
                        // overwrites the earlier one.
                        length -= Serializer.ReadVarints(br, out m_totalCount);
                        m_has_totalCount = true;
                    }
                    break;
                    case 2:
                    {
                        length -= Serializer.ReadVarints(br, out m_todayNum);
                        m_has_todayNum = true;
                    }
                    break;
                    case 3:
                    {
                        length -= Serializer.ReadVarints(br, out m_bWin);
                        m_has_bWin = true;
                    }
                    break;
                    // Any other field number goes to SkipField with the whole key, not just the
                    // tag. The bytes it reports are subtracted so the following fields are still
                    // found.
                    default: length -= Serializer.SkipField(br, flags); break;
                }
            }
        }

    }

    /// <summary>
    /// Four optional int fields numbered 1 to 4 in the order oldLv, oldVitality, lv, vitality, each
    /// with its own presence flag. They are encoded, sized and read the same way as the fields of
    /// S2C_TeamPvpInfo.
    /// </summary>
    public class S2C_LvUpInfo : IProto
    {
        /// <summary>
        /// Byte count reused by __Size until one of the four setters clears it back to 0.
        /// </summary>
        private int __size = 0;
        /// <summary>
        /// True once oldLv has a value to send; false keeps field 1 out of both __Size and
        /// Serialize.
        /// </summary>
        private bool m_has_oldLv = false;
        private int m_oldLv;
        public int oldLv
        {
            get { return m_oldLv; }
            set { m_oldLv = value; m_has_oldLv = true; __size = 0; }
        }
        private bool m_has_oldVitality = false;
        private int m_oldVitality;
        public int oldVitality
        {
            get { return m_oldVitality; }
            // Setting oldVitality marks field 2 present, so it will be written even if the value
            // is 0.
            set { m_oldVitality = value; m_has_oldVitality = true; __size = 0; }
        }
        private bool m_has_lv = false;
        private int m_lv;
        public int lv
        {
            get { return m_lv; }
            set { m_lv = value; m_has_lv = true; __size = 0; }
        }
        private bool m_has_vitality = false;
        private int m_vitality;
        public int vitality
        {
            get { return m_vitality; }
            set { m_vitality = value; m_has_vitality = true; __size = 0; }
        }
        public S2C_LvUpInfo() {}
        public S2C_LvUpInfo(byte[] data) 
        {
            this.Deserialize(data);
        }
        public int __Size 
        {
            get 
            {
                // With only lv = 12 set, the size is GetSize_Varints(24) + GetSize_Varints(12),
                // and the other three blocks add nothing.
                if(__size == 0)
                {
                    if(m_has_oldLv)
                    {
                        __size += Serializer.GetSize_Varints(8);
                        __size += Serializer.GetSize_Varints((int) oldLv);
                    }
                    if(m_has_oldVitality)
                    {
                        __size += Serializer.GetSize_Varints(16);
                        __size += Serializer.GetSize_Varints((int) oldVitality);
                    }
                    if(m_has_lv)
                    {
                        __size += Serializer.GetSize_Varints(24);
                        __size += Serializer.GetSize_Varints((int) lv);
                    }
                    if(m_has_vitality)
                    {
                        // Key 32 is 4 << 3, which is field 4 encoded as a plain varint.
                        __size += Serializer.GetSize_Varints(32);
                        __size += Serializer.GetSize_Varints((int) vitality);
                    }
                }
                return __size;
            }
        }
        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            Serialize(writer);
            return ms.ToArray();
        }

        /// <summary>
        /// Writes oldLv, oldVitality, lv and vitality in that order, matching the keys 8, 16, 24
        /// and 32 that __Size counts.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            if(m_has_oldLv)
            {
                Serializer.WriteVarints(bw, 8);
                Serializer.WriteVarints(bw, (int) this.oldLv);
            }
            if(m_has_oldVitality)
            {
                Serializer.WriteVarints(bw, 16);
                Serializer.WriteVarints(bw, (int) this.oldVitality);
            }
            if(m_has_lv)
            {
                Serializer.WriteVarints(bw, 24);
                Serializer.WriteVarints(bw, (int) this.lv);
            }
            if(m_has_vitality)
            {
                Serializer.WriteVarints(bw, 32);
                Serializer.WriteVarints(bw, (int) this.vitality);
            }
        }
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, (int) data.Length);
        }
        /// <summary>
        /// Fields may arrive in any order, since each key is dispatched on its own tag. A key with
        /// a field number above 4 is skipped rather than rejected.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while(length > 0)
            {
                int flags;
                length -= Serializer.ReadVarints(br, out flags);
                byte tag=(byte) (flags >> 3);
                switch(tag)
                {
                    case 1:
                    {
                        length -= Serializer.ReadVarints(br, out m_oldLv);
                        m_has_oldLv = true;
                    }
                    break;
                    case 2:
                    {
                        length -= Serializer.ReadVarints(br, out m_oldVitality);
                        m_has_oldVitality = true;
                    }
                    break;
                    case 3:
                    {
                        // Tag 3 fills lv and marks it present, exactly as assigning lv through its
                        // property would.
                        length -= Serializer.ReadVarints(br, out m_lv);
                        m_has_lv = true;
                    }
                    break;
                    case 4:
                    {
                        length -= Serializer.ReadVarints(br, out m_vitality);
                        m_has_vitality = true;
                    }
                    break;
                    default: length -= Serializer.SkipField(br, flags); break;
                }
            }
        }

    }

    /// <summary>
    /// Holds one repeated field, number 1, made of nested BattleCard messages. The list order is
    /// kept through Serialize and a later Deserialize.
    /// </summary>
    public class S2C_OppBattleCard : IProto
    {
        /// <summary>
        /// Size cache for the list. The indexed helpers below reset it whenever they change the
        /// list.
        /// </summary>
        private int __size = 0;
        /// <summary>
        /// Starts empty. Only the helpers below edit it in place while keeping __size in step.
        /// </summary>
        private List<BattleCard> m_battleCards = new List<BattleCard>();
        public List<BattleCard> battleCards
        {
            // Returns a copy made by ToList, so adding to or removing from the returned list
            // leaves the message unchanged, although the BattleCard objects inside are shared. The
            // setter stores the given list itself without copying it.
            get { return m_battleCards.ToList(); }
            set { m_battleCards = value; __size = 0; }
        }
        public int battleCards_Count
        {
            get { return m_battleCards.Count; }
        }
        /// <summary>
        /// idx must lie in 0 to battleCards_Count - 1, or the List indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public BattleCard battleCards_Get(int idx) 
        {
            return m_battleCards[idx];
        }
        public void battleCards_Set(int idx, BattleCard _val) 
        {
            // Clears the cached size because the new card may encode to a different length.
            m_battleCards[idx] = _val;
            __size = 0;
        }
        public void battleCards_Remove(int idx) 
        {
            // RemoveAt moves every later card down one index.
            m_battleCards.RemoveAt(idx);
            __size = 0;
        }
        public void battleCards_Add(BattleCard _val) 
        {
            // Appends at the end, so the card is written after all existing ones.
            m_battleCards.Add(_val);
            __size = 0;
        }
        public S2C_OppBattleCard() {}
        public S2C_OppBattleCard(byte[] data) 
        {
            this.Deserialize(data);
        }
        public int __Size 
        {
            get 
            {
                // Each card costs key 10, a varint of the card's own size, and then that many body
                // bytes. Key 10 is 1 << 3 | 2, meaning field 1, length-prefixed. A card whose
                // __Size is 7 adds GetSize_Varints(10) + GetSize_Varints(7) + 7.
                if(__size == 0)
                {
                    foreach(var val in m_battleCards)
                    {
                        __size += Serializer.GetSize_Varints(10);
                        __size += Serializer.GetSize_Varints(val.__Size);
                        __size += val.__Size;
                    }
                }
                return __size;
            }
        }
        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            Serialize(writer);
            return ms.ToArray();
        }

        /// <summary>
        /// The prefix is taken from val.__Size before val.Serialize writes the body, so a reader
        /// can take exactly that many bytes as one card.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            foreach(var val in m_battleCards)
            {
                Serializer.WriteVarints(bw, 10);
                Serializer.WriteVarints(bw, (int) val.__Size);
                val.Serialize(bw);
            }
        }
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, (int) data.Length);
        }
        /// <summary>
        /// Each tag-1 entry becomes a new BattleCard read from its own length-bounded slice of the
        /// shared reader.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while(length > 0)
            {
                int flags;
                length -= Serializer.ReadVarints(br, out flags);
                byte tag=(byte) (flags >> 3);
                switch(tag)
                {
                    case 1:
                    {
                        int __val;

                        // __val is the nested card's byte length, read from its prefix.
                        length -= Serializer.ReadVarints(br, out __val);

                        BattleCard tmpval = new BattleCard();
                        // The child reads only __val bytes, which leaves the reader at this
                        // message's next key.
                        tmpval.Deserialize(br, __val);
                        // Subtracts the body bytes separately because the child's Deserialize
                        // returns no count.
                        length -= __val;
                        // Appends, so running Deserialize on an instance that already holds cards
                        // adds to them instead of replacing them.
                        m_battleCards.Add(tmpval);
                    }
                    break;
                    default: length -= Serializer.SkipField(br, flags); break;
                }
            }
        }
    }

    /// <summary>
    /// Same layout as S2C_OppBattleCard, with Teammate messages as repeated field 1 under key 10.
    /// </summary>
    public class S2C_TeammatesInfo : IProto
    {
        private int __size = 0;
        private List<Teammate> m_teammates = new List<Teammate>();
        /// <summary>
        /// The getter hands back a new List over the same Teammate objects. Editing the returned
        /// list does not touch m_teammates, but changing a Teammate inside it does.
        /// </summary>
        public List<Teammate> teammates
        {
            get { return m_teammates.ToList(); }
            set { m_teammates = value; __size = 0; }
        }
        /// <summary>
        /// Reads the count from the backing list without making the copy that the teammates getter
        /// makes.
        /// </summary>
        public int teammates_Count
        {
            get { return m_teammates.Count; }
        }
        public Teammate teammates_Get(int idx) 
        {
            return m_teammates[idx];
        }
        public void teammates_Set(int idx, Teammate _val) 
        {
            // Replaces in place and resets __size so the next __Size call measures the new
            // Teammate.
            m_teammates[idx] = _val;
            __size = 0;
        }
        public void teammates_Remove(int idx) 
        {
            m_teammates.RemoveAt(idx);
            __size = 0;
        }
        public void teammates_Add(Teammate _val) 
        {
            m_teammates.Add(_val);
            __size = 0;
        }
        public S2C_TeammatesInfo() {}
        public S2C_TeammatesInfo(byte[] data) 
        {
            this.Deserialize(data);
        }
        public int __Size 
        {
            get 
            {
                if(__size == 0)
                {
                    // Adds prefix key, length varint and body for each teammate. An empty list
                    // leaves the size at 0.
                    foreach(var val in m_teammates)
                    {
                        __size += Serializer.GetSize_Varints(10);
                        __size += Serializer.GetSize_Varints(val.__Size);
                        __size += val.__Size;
                    }
                }
                return __size;
            }
        }
        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            Serialize(writer);
            return ms.ToArray();
        }

        /// <summary>
        /// Each teammate is preceded by key 10 and its byte length, with no count written for the
        /// list as a whole.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            foreach(var val in m_teammates)
            {
                Serializer.WriteVarints(bw, 10);
                Serializer.WriteVarints(bw, (int) val.__Size);
                val.Serialize(bw);
            }
        }
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, (int) data.Length);
        }
        /// <summary>
        /// A reader learns how many teammates there are only from how many tag-1 entries appear
        /// before length runs out.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while(length > 0)
            {
                int flags;
                length -= Serializer.ReadVarints(br, out flags);
                byte tag=(byte) (flags >> 3);
                switch(tag)
                {
                    case 1:
                    {
                        int __val;

                        length -= Serializer.ReadVarints(br, out __val);

                        Teammate tmpval = new Teammate();
                        // Teammate.Deserialize is bounded by __val, so its fields cannot read into
                        // the next entry.
                        tmpval.Deserialize(br, __val);
                        length -= __val;
                        m_teammates.Add(tmpval);
                    }
                    break;
                    default: length -= Serializer.SkipField(br, flags); break;
                }
            }
        }

    }

    /// <summary>
    /// Same layout again, with HandCard messages as repeated field 1 under key 10.
    /// </summary>
    public class S2C_GetBattleCard : IProto
    {
        private int __size = 0;
        private List<HandCard> m_handCards = new List<HandCard>();
        /// <summary>
        /// Reading handCards copies the list each time. Use handCards_Count and handCards_Get to
        /// avoid that copy when only reading.
        /// </summary>
        public List<HandCard> handCards
        {
            get { return m_handCards.ToList(); }
            set { m_handCards = value; __size = 0; }
        }
        public int handCards_Count
        {
            get { return m_handCards.Count; }
        }
        /// <summary>
        /// Returns the stored HandCard itself, so changes to that object show up when this message
        /// is next serialized.
        /// </summary>
        public HandCard handCards_Get(int idx) 
        {
            return m_handCards[idx];
        }
        public void handCards_Set(int idx, HandCard _val) 
        {
            m_handCards[idx] = _val;
            __size = 0;
        }
        /// <summary>
        /// Drops the card at idx and invalidates the cached size.
        /// </summary>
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
        public S2C_GetBattleCard() {}
        public S2C_GetBattleCard(byte[] data) 
        {
            this.Deserialize(data);
        }
        public int __Size 
        {
            get 
            {
                if(__size == 0)
                {
                    // Example: two hand cards of sizes 3 and 5 give GetSize_Varints(10) twice,
                    // plus GetSize_Varints(3) + 3 + GetSize_Varints(5) + 5.
                    foreach(var val in m_handCards)
                    {
                        __size += Serializer.GetSize_Varints(10);
                        __size += Serializer.GetSize_Varints(val.__Size);
                        __size += val.__Size;
                    }
                }
                return __size;
            }
        }
        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            Serialize(writer);
            return ms.ToArray();
        }

        /// <summary>
        /// The element's __Size is read here, then again inside its own Serialize, and both reads
        /// must give the same number.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            foreach(var val in m_handCards)
            {
                Serializer.WriteVarints(bw, 10);
                Serializer.WriteVarints(bw, (int) val.__Size);
                val.Serialize(bw);
            }
        }
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, (int) data.Length);
        }
        /// <summary>
        /// Bytes left after the last full entry belong to no card. An unknown key in between is
        /// skipped through SkipField.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while(length > 0)
            {
                int flags;
                length -= Serializer.ReadVarints(br, out flags);
                byte tag=(byte) (flags >> 3);
                switch(tag)
                {
                    case 1:
                    {
                        int __val;

                        length -= Serializer.ReadVarints(br, out __val);

                        HandCard tmpval = new HandCard();
                        // The nested read is limited to the prefix length __val just read.
                        tmpval.Deserialize(br, __val);
                        length -= __val;
                        m_handCards.Add(tmpval);
                    }
                    break;
                    default: length -= Serializer.SkipField(br, flags); break;
                }
            }
        }

    }

    /// <summary>
    /// Two optional int fields, numbered 1 and 2, plus two repeated lists of nested
    /// TeamBattleResult messages under fields 3 and 4. Which list an entry lands in depends only on
    /// its field number.
    /// </summary>
    public class S2C_TeamBattleEndInfo : IProto
    {
        private int __size = 0;
        /// <summary>
        /// Presence flag for leftKillCount. Only setting the property or reading tag 1 turns it on.
        /// </summary>
        private bool m_has_leftKillCount = false;
        private int m_leftKillCount;
        public int leftKillCount
        {
            get { return m_leftKillCount; }
            set { m_leftKillCount = value; m_has_leftKillCount = true; __size = 0; }
        }
        /// <summary>
        /// Presence flag for rightKillCount, field 2, used the same way as the leftKillCount flag.
        /// </summary>
        private bool m_has_rightKillCount = false;
        private int m_rightKillCount;
        public int rightKillCount
        {
            get { return m_rightKillCount; }
            set { m_rightKillCount = value; m_has_rightKillCount = true; __size = 0; }
        }
        /// <summary>
        /// Entries for field 3. Edits through leftPlayers_Set, leftPlayers_Remove and
        /// leftPlayers_Add reset the cached size.
        /// </summary>
        private List<TeamBattleResult> m_leftPlayers = new List<TeamBattleResult>();
        public List<TeamBattleResult> leftPlayers
        {
            // Returns a copy of the list; assigning a new list through the setter replaces it
            // wholesale.
            get { return m_leftPlayers.ToList(); }
            set { m_leftPlayers = value; __size = 0; }
        }
        public int leftPlayers_Count
        {
            get { return m_leftPlayers.Count; }
        }
        public TeamBattleResult leftPlayers_Get(int idx) 
        {
            return m_leftPlayers[idx];
        }
        public void leftPlayers_Set(int idx, TeamBattleResult _val) 
        {
            m_leftPlayers[idx] = _val;
            __size = 0;
        }
        public void leftPlayers_Remove(int idx) 
        {
            m_leftPlayers.RemoveAt(idx);
            __size = 0;
        }
        public void leftPlayers_Add(TeamBattleResult _val) 
        {
            m_leftPlayers.Add(_val);
            __size = 0;
        }
        /// <summary>
        /// Entries for field 4, kept apart from m_leftPlayers even though both hold
        /// TeamBattleResult.
        /// </summary>
        private List<TeamBattleResult> m_rightPlayers = new List<TeamBattleResult>();
        public List<TeamBattleResult> rightPlayers
        {
            get { return m_rightPlayers.ToList(); }
            set { m_rightPlayers = value; __size = 0; }
        }
        public int rightPlayers_Count
        {
            get { return m_rightPlayers.Count; }
        }
        public TeamBattleResult rightPlayers_Get(int idx) 
        {
            return m_rightPlayers[idx];
        }
        public void rightPlayers_Set(int idx, TeamBattleResult _val) 
        {
            // Replacing one result forces the next __Size call to recount every field, not just
            // this list.
            m_rightPlayers[idx] = _val;
            __size = 0;
        }
        public void rightPlayers_Remove(int idx) 
        {
            m_rightPlayers.RemoveAt(idx);
            __size = 0;
        }
        public void rightPlayers_Add(TeamBattleResult _val) 
        {
            m_rightPlayers.Add(_val);
            __size = 0;
        }
        public S2C_TeamBattleEndInfo() {}
        public S2C_TeamBattleEndInfo(byte[] data) 
        {
            this.Deserialize(data);
        }
        public int __Size 
        {
            get 
            {
                // Scalars use keys 8 and 16 with low bits 0. The lists use 26 = 3 << 3 | 2 and 34
                // = 4 << 3 | 2, each entry length-prefixed.
                if(__size == 0)
                {
                    if(m_has_leftKillCount)
                    {
                        __size += Serializer.GetSize_Varints(8);
                        __size += Serializer.GetSize_Varints((int) leftKillCount);
                    }
                    if(m_has_rightKillCount)
                    {
                        __size += Serializer.GetSize_Varints(16);
                        __size += Serializer.GetSize_Varints((int) rightKillCount);
                    }
                    foreach(var val in m_leftPlayers)
                    {
                        __size += Serializer.GetSize_Varints(26);
                        __size += Serializer.GetSize_Varints(val.__Size);
                        __size += val.__Size;
                    }
                    // For one right-side result of size 9 this adds GetSize_Varints(34) +
                    // GetSize_Varints(9) + 9.
                    foreach(var val in m_rightPlayers)
                    {
                        __size += Serializer.GetSize_Varints(34);
                        __size += Serializer.GetSize_Varints(val.__Size);
                        __size += val.__Size;
                    }
                }
                return __size;
            }
        }
        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            Serialize(writer);
            return ms.ToArray();
        }

        /// <summary>
        /// Writes both kill counts first, then every left entry, then every right entry.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            if(m_has_leftKillCount)
            {
                Serializer.WriteVarints(bw, 8);
                Serializer.WriteVarints(bw, (int) this.leftKillCount);
            }
            if(m_has_rightKillCount)
            {
                Serializer.WriteVarints(bw, 16);
                Serializer.WriteVarints(bw, (int) this.rightKillCount);
            }
            foreach(var val in m_leftPlayers)
            {
                Serializer.WriteVarints(bw, 26);
                Serializer.WriteVarints(bw, (int) val.__Size);
                val.Serialize(bw);
            }
            foreach(var val in m_rightPlayers)
            {
                Serializer.WriteVarints(bw, 34);
                Serializer.WriteVarints(bw, (int) val.__Size);
                val.Serialize(bw);
            }
        }
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, (int) data.Length);
        }
        /// <summary>
        /// Because dispatch is by tag, a stream that interleaves left and right entries still sorts
        /// them into the correct lists.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while(length > 0)
            {
                int flags;
                length -= Serializer.ReadVarints(br, out flags);
                byte tag=(byte) (flags >> 3);
                switch(tag)
                {
                    case 1:
                    {
                        length -= Serializer.ReadVarints(br, out m_leftKillCount);
                        m_has_leftKillCount = true;
                    }
                    break;
                    case 2:
                    {
                        length -= Serializer.ReadVarints(br, out m_rightKillCount);
                        m_has_rightKillCount = true;
                    }
                    break;
                    // Tag 3 gives a length-prefixed TeamBattleResult that goes to the left list.
                    case 3:
                    {
                        int __val;

                        length -= Serializer.ReadVarints(br, out __val);

                        TeamBattleResult tmpval = new TeamBattleResult();
                        tmpval.Deserialize(br, __val);
                        length -= __val;
                        m_leftPlayers.Add(tmpval);
                    }
                    break;
                    // Tag 4 is decoded the same way but goes to the right list.
                    case 4:
                    {
                        int __val;

                        length -= Serializer.ReadVarints(br, out __val);

                        TeamBattleResult tmpval = new TeamBattleResult();
                        tmpval.Deserialize(br, __val);
                        // Keeps the remaining budget exact after the nested read, which is bounded
                        // by __val.
                        length -= __val;
                        m_rightPlayers.Add(tmpval);
                    }
                    break;
                    default: length -= Serializer.SkipField(br, flags); break;
                }
            }
        }

    }

    /// <summary>
    /// An optional resetCount (field 1) plus a repeated list of plain ints (field 2). Each list
    /// entry carries its own key.
    /// </summary>
    public class S2C_TeamShopInfo : IProto
    {
        private int __size = 0;
        private bool m_has_resetCount = false;
        private int m_resetCount;
        /// <summary>
        /// Any assignment sets the flag, so a resetCount of 0 is still sent once assigned.
        /// </summary>
        public int resetCount
        {
            get { return m_resetCount; }
            set { m_resetCount = value; m_has_resetCount = true; __size = 0; }
        }
        /// <summary>
        /// Values for field 2, written in list order. Duplicates are allowed and kept.
        /// </summary>
        private List<int> m_shopIndexList = new List<int>();
        public List<int> shopIndexList
        {
            get { return m_shopIndexList.ToList(); }
            set { m_shopIndexList = value; __size = 0; }
        }
        public int shopIndexList_Count
        {
            get { return m_shopIndexList.Count; }
        }
        /// <summary>
        /// Returns the int at idx, which must be in range for the list.
        /// </summary>
        public int shopIndexList_Get(int idx) 
        {
            return m_shopIndexList[idx];
        }
        public void shopIndexList_Set(int idx, int _val) 
        {
            m_shopIndexList[idx] = _val;
            __size = 0;
        }
        public void shopIndexList_Remove(int idx) 
        {
            m_shopIndexList.RemoveAt(idx);
            __size = 0;
        }
        public void shopIndexList_Add(int _val) 
        {
            m_shopIndexList.Add(_val);
            __size = 0;
        }
        public S2C_TeamShopInfo() {}
        public S2C_TeamShopInfo(byte[] data) 
        {
            this.Deserialize(data);
        }
        public int __Size 
        {
            get 
            {
                if(__size == 0)
                {
                    if(m_has_resetCount)
                    {
                        __size += Serializer.GetSize_Varints(8);
                        __size += Serializer.GetSize_Varints((int) resetCount);
                    }
                    // Every entry repeats key 16, so the list [3, 7] adds GetSize_Varints(16)
                    // twice plus GetSize_Varints(3) + GetSize_Varints(7).
                    foreach(var val in m_shopIndexList)
                    {
                        __size += Serializer.GetSize_Varints(16);
                        __size += Serializer.GetSize_Varints((int) val);
                    }
                }
                return __size;
            }
        }
        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            Serialize(writer);
            return ms.ToArray();
        }

        public void Serialize(BinaryWriter bw)
        {
            if(m_has_resetCount)
            {
                Serializer.WriteVarints(bw, 8);
                Serializer.WriteVarints(bw, (int) this.resetCount);
            }
            // One key 16 is written per value rather than one block for the whole list.
            foreach(var val in m_shopIndexList)
            {
                Serializer.WriteVarints(bw, 16);
                Serializer.WriteVarints(bw, (int) val);
            }
        }
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, (int) data.Length);
        }
        public void Deserialize(BinaryReader br, int length)
        {
            while(length > 0)
            {
                int flags;
                length -= Serializer.ReadVarints(br, out flags);
                byte tag=(byte) (flags >> 3);
                switch(tag)
                {
                    case 1:
                    {
                        length -= Serializer.ReadVarints(br, out m_resetCount);
                        m_has_resetCount = true;
                    }
                    break;
                    // Each tag-2 key brings exactly one varint, appended in arrival order.
                    case 2:
                    {
                        int __val;

                        length -= Serializer.ReadVarints(br, out __val);

                        m_shopIndexList.Add(__val);
                    }
                    break;
                    default: length -= Serializer.SkipField(br, flags); break;
                }
            }
        }

    }

    /// <summary>
    /// Same wire layout as S2C_TeamShopInfo: field 1 is resetCount and field 2 is repeated ints.
    /// Bytes from one class therefore decode into the other.
    /// </summary>
    public class S2C_StairShopInfo : IProto
    {
        private int __size = 0;
        /// <summary>
        /// Tracks whether resetCount was assigned or read; without it field 1 is omitted.
        /// </summary>
        private bool m_has_resetCount = false;
        private int m_resetCount;
        public int resetCount
        {
            get { return m_resetCount; }
            set { m_resetCount = value; m_has_resetCount = true; __size = 0; }
        }
        private List<int> m_shopIndexList = new List<int>();
        public List<int> shopIndexList
        {
            // Copy on read; changes to the returned list are not serialized.
            get { return m_shopIndexList.ToList(); }
            set { m_shopIndexList = value; __size = 0; }
        }
        public int shopIndexList_Count
        {
            get { return m_shopIndexList.Count; }
        }
        public int shopIndexList_Get(int idx) 
        {
            return m_shopIndexList[idx];
        }
        public void shopIndexList_Set(int idx, int _val) 
        {
            // Overwrites one value and clears the size cache, since a larger number may need a
            // longer varint.
            m_shopIndexList[idx] = _val;
            __size = 0;
        }
        public void shopIndexList_Remove(int idx) 
        {
            m_shopIndexList.RemoveAt(idx);
            __size = 0;
        }
        public void shopIndexList_Add(int _val) 
        {
            m_shopIndexList.Add(_val);
            __size = 0;
        }
        public S2C_StairShopInfo() {}
        public S2C_StairShopInfo(byte[] data) 
        {
            this.Deserialize(data);
        }
        public int __Size 
        {
            get 
            {
                if(__size == 0)
                {
                    if(m_has_resetCount)
                    {
                        __size += Serializer.GetSize_Varints(8);
                        __size += Serializer.GetSize_Varints((int) resetCount);
                    }
                    // Sizes each shop index as key 16 plus its varint. An empty list with
                    // resetCount unset sizes to 0.
                    foreach(var val in m_shopIndexList)
                    {
                        __size += Serializer.GetSize_Varints(16);
                        __size += Serializer.GetSize_Varints((int) val);
                    }
                }
                return __size;
            }
        }
        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            Serialize(writer);
            return ms.ToArray();
        }

        public void Serialize(BinaryWriter bw)
        {
            if(m_has_resetCount)
            {
                Serializer.WriteVarints(bw, 8);
                Serializer.WriteVarints(bw, (int) this.resetCount);
            }
            // Order of the list is the order on the wire, and Deserialize rebuilds it in the same
            // order.
            foreach(var val in m_shopIndexList)
            {
                Serializer.WriteVarints(bw, 16);
                Serializer.WriteVarints(bw, (int) val);
            }
        }
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, (int) data.Length);
        }
        /// <summary>
        /// Scalar tag 1 overwrites; tag 2 appends to m_shopIndexList.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while(length > 0)
            {
                int flags;
                length -= Serializer.ReadVarints(br, out flags);
                byte tag=(byte) (flags >> 3);
                switch(tag)
                {
                    case 1:
                    {
                        length -= Serializer.ReadVarints(br, out m_resetCount);
                        m_has_resetCount = true;
                    }
                    break;
                    case 2:
                    {
                        int __val;

                        length -= Serializer.ReadVarints(br, out __val);

                        m_shopIndexList.Add(__val);
                    }
                    break;
                    default: length -= Serializer.SkipField(br, flags); break;
                }
            }
        }

    }

    /// <summary>
    /// Holds four fields: bInit (1, optional int), mails (2, nested Mail list), removeList (3,
    /// repeated int) and vitalityMail (4, optional int). Serialize writes them in field order 1
    /// through 4.
    /// </summary>
    public class S2C_MailInfo : IProto
    {
        private int __size = 0;
        /// <summary>
        /// Presence of bInit, field 1. It is set by the setter or by reading tag 1.
        /// </summary>
        private bool m_has_bInit = false;
        private int m_bInit;
        public int bInit
        {
            get { return m_bInit; }
            set { m_bInit = value; m_has_bInit = true; __size = 0; }
        }
        /// <summary>
        /// Nested Mail messages for field 2, each written with its own length prefix.
        /// </summary>
        private List<Mail> m_mails = new List<Mail>();
        public List<Mail> mails
        {
            get { return m_mails.ToList(); }
            set { m_mails = value; __size = 0; }
        }
        public int mails_Count
        {
            get { return m_mails.Count; }
        }
        public Mail mails_Get(int idx) 
        {
            return m_mails[idx];
        }
        /// <summary>
        /// Replaces the Mail at idx, which must be in range, and resets the cached size.
        /// </summary>
        public void mails_Set(int idx, Mail _val) 
        {
            m_mails[idx] = _val;
            __size = 0;
        }
        public void mails_Remove(int idx) 
        {
            m_mails.RemoveAt(idx);
            __size = 0;
        }
        public void mails_Add(Mail _val) 
        {
            m_mails.Add(_val);
            __size = 0;
        }
        /// <summary>
        /// Plain ints for field 3, each written under its own key 24.
        /// </summary>
        private List<int> m_removeList = new List<int>();
        public List<int> removeList
        {
            get { return m_removeList.ToList(); }
            set { m_removeList = value; __size = 0; }
        }
        public int removeList_Count
        {
            get { return m_removeList.Count; }
        }
        public int removeList_Get(int idx) 
        {
            return m_removeList[idx];
        }
        public void removeList_Set(int idx, int _val) 
        {
            m_removeList[idx] = _val;
            __size = 0;
        }
        public void removeList_Remove(int idx) 
        {
            m_removeList.RemoveAt(idx);
            __size = 0;
        }
        public void removeList_Add(int _val) 
        {
            m_removeList.Add(_val);
            __size = 0;
        }
        /// <summary>
        /// Presence of vitalityMail, field 4, which is written last.
        /// </summary>
        private bool m_has_vitalityMail = false;
        private int m_vitalityMail;
        public int vitalityMail
        {
            get { return m_vitalityMail; }
            set { m_vitalityMail = value; m_has_vitalityMail = true; __size = 0; }
        }
        public S2C_MailInfo() {}
        public S2C_MailInfo(byte[] data) 
        {
            this.Deserialize(data);
        }
        public int __Size 
        {
            get 
            {
                // Mixes all three field kinds. Example: bInit = 1, one Mail of size 20 and
                // removeList [5] give GetSize_Varints(8) + GetSize_Varints(1), plus
                // GetSize_Varints(18) + GetSize_Varints(20) + 20, plus GetSize_Varints(24) +
                // GetSize_Varints(5).
                if(__size == 0)
                {
                    if(m_has_bInit)
                    {
                        __size += Serializer.GetSize_Varints(8);
                        __size += Serializer.GetSize_Varints((int) bInit);
                    }
                    foreach(var val in m_mails)
                    {
                        // Key 18 is 2 << 3 | 2: field 2, length-prefixed.
                        __size += Serializer.GetSize_Varints(18);
                        __size += Serializer.GetSize_Varints(val.__Size);
                        __size += val.__Size;
                    }
                    foreach(var val in m_removeList)
                    {
                        // Key 24 is 3 << 3 with low bits 0: one plain varint per entry.
                        __size += Serializer.GetSize_Varints(24);
                        __size += Serializer.GetSize_Varints((int) val);
                    }
                    if(m_has_vitalityMail)
                    {
                        __size += Serializer.GetSize_Varints(32);
                        __size += Serializer.GetSize_Varints((int) vitalityMail);
                    }
                }
                return __size;
            }
        }
        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            Serialize(writer);
            return ms.ToArray();
        }

        public void Serialize(BinaryWriter bw)
        {
            if(m_has_bInit)
            {
                Serializer.WriteVarints(bw, 8);
                Serializer.WriteVarints(bw, (int) this.bInit);
            }
            // Each Mail writes its key and length before its body, so the body length must equal
            // the Mail's __Size.
            foreach(var val in m_mails)
            {
                Serializer.WriteVarints(bw, 18);
                Serializer.WriteVarints(bw, (int) val.__Size);
                val.Serialize(bw);
            }
            foreach(var val in m_removeList)
            {
                Serializer.WriteVarints(bw, 24);
                Serializer.WriteVarints(bw, (int) val);
            }
            if(m_has_vitalityMail)
            {
                Serializer.WriteVarints(bw, 32);
                Serializer.WriteVarints(bw, (int) this.vitalityMail);
            }
        }
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, (int) data.Length);
        }
        /// <summary>
        /// Handles four tags. Lists grow by one entry per matching key, and scalars keep the last
        /// value read.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while(length > 0)
            {
                int flags;
                length -= Serializer.ReadVarints(br, out flags);
                byte tag=(byte) (flags >> 3);
                switch(tag)
                {
                    case 1:
                    {
                        length -= Serializer.ReadVarints(br, out m_bInit);
                        m_has_bInit = true;
                    }
                    break;
                    case 2:
                    {
                        int __val;

                        length -= Serializer.ReadVarints(br, out __val);

                        // Builds each Mail from exactly __val bytes, then subtracts them from the
                        // remaining length.
                        Mail tmpval = new Mail();
                        tmpval.Deserialize(br, __val);
                        length -= __val;
                        m_mails.Add(tmpval);
                    }
                    break;
                    case 3:
                    {
                        int __val;

                        length -= Serializer.ReadVarints(br, out __val);

                        // Appends one int per tag-3 key; removeList entries are not checked for
                        // duplicates.
                        m_removeList.Add(__val);
                    }
                    break;
                    case 4:
                    {
                        // Tag 4 fills vitalityMail and marks it present.
                        length -= Serializer.ReadVarints(br, out m_vitalityMail);
                        m_has_vitalityMail = true;
                    }
                    break;
                    default: length -= Serializer.SkipField(br, flags); break;
                }
            }
        }

    }

}
