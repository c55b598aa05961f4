/*
 * Defines server-to-client messages that each turn their fields into bytes and back through the
 * shared Serializer helper, as a run of tag and value varints. Every class follows one pattern:
 * setters store a value, mark an optional field as present and clear the cached size. __Size
 * totals the bytes Serialize will write, Serialize writes each field as a tag followed by its
 * value, and Deserialize loops over tags until a given byte count is used up. Nested entries carry
 * a length prefix taken from the child's __Size, so the parent and child must agree on sizes.
 * __Size, Serialize and Deserialize must stay in step field for field, or every later byte is read
 * out of place.
 */
using System.Linq;
using System.Collections.Generic;
using System.IO;
namespace teltaRix
{
/////////////////////////////////////
//////////////S2C_BattleEnd//////////
/////////////////////////////////////
public class S2C_BattleEnd : IProto
{
    /// <summary>
    /// Cached byte count of the encoded message, where 0 means not yet computed. Every setter and
    /// list mutator below writes 0 here so that the next __Size read totals the fields again.
    /// </summary>
    private int __size;
    
    /// <summary>
    /// winner has no presence flag. Serialize always writes it, even when it is 0, and Deserialize
    /// leaves it at 0 when the input has no field 1.
    /// </summary>
    private int m_winner;
    public int winner
    {
        get { return m_winner; }
        set
        { 
            m_winner = value;
            __size = 0;
        }
    }

    /// <summary>
    /// Presence flag for star, set by the setter or by Deserialize and never cleared. Assigning 0
    /// still causes field 2 to be written.
    /// </summary>
    private bool m_has_star;
    private int m_star;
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

    private List<int> m_removePositionList = new List<int>();
    public List<int> removePositionList
    {
        // ToList returns a new list, so adding to or removing from the result changes neither the
        // message nor its cached size. Use the _Add, _Set and _Remove methods to change the stored
        // list.
        get { return m_removePositionList.ToList<int>(); }
        set
        {
            // The list passed in is stored as is, not copied, so the caller and the message share
            // one list afterwards.
            m_removePositionList = value;
            __size = 0;
        }
    }
    public int removePositionList_Count
    {
        get { return m_removePositionList.Count; }
    }
    public int removePositionList_Get(int idx)
    {
        // Returns the stored element itself. An index outside 0 to Count-1 throws
        // ArgumentOutOfRangeException from List<T>.
        return m_removePositionList[idx];
    }
    public void removePositionList_Set(int idx, int _val)
    {
        m_removePositionList[idx] = _val;
        __size = 0;
    }
    public void removePositionList_Remove(int idx)
    {
        m_removePositionList.RemoveAt(idx);
        __size = 0;
    }
    public void removePositionList_Add(int _val)
    {
        m_removePositionList.Add(_val);
        __size = 0;
    }

    /// <summary>
    /// Each EventInfo is encoded as its own length-prefixed block, so its __Size is read both for
    /// the prefix and for this message's total.
    /// </summary>
    private List<EventInfo> m_events = new List<EventInfo>();
    public List<EventInfo> events
    {
        get { return m_events.ToList<EventInfo>(); }
        set
        {
            m_events = value;
            __size = 0;
        }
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

    /// <summary>
    /// reason is the last optional field, number 5. It is written only once its flag is set by the
    /// setter or by Deserialize.
    /// </summary>
    private bool m_has_reason;
    private int m_reason;
    public int reason
    {
        get { return m_reason; }
        set
        { 
            m_reason = value; 
            m_has_reason = true;
            __size = 0;
        }
    }


    /////////////////////////////////////
    public S2C_BattleEnd(){}
    public S2C_BattleEnd(byte[] data){ Deserialize(data);}

    /// <summary>
    /// Totals the bytes that Serialize(BinaryWriter) writes, in the same order and under the same
    /// presence checks, and reuses the result until a setter clears __size. The sum is built with
    /// += from the current value, so it is only correct because the if enters with __size at 0.
    /// </summary>
    public int __Size
    {
        get
        {
            if(__size ==0)
            {
		        // Tag 8 is field 1 shifted left by three, with low bits 0 for a plain varint
		        // value. Deserialize recovers the field as 8 >> 3 = 1.
		        __size += Serializer.GetSize_Varints(8);
			    __size += Serializer.GetSize_Varints(winner);
		        if (m_has_star)
		        {
		            __size += Serializer.GetSize_Varints(16);
		            __size += Serializer.GetSize_Varints(star);
		        }
		        // Each list element carries its own tag. For example, three positions add three
		        // pairs of size(24) plus size(value), not one tag and a count.
		        foreach(var v in m_removePositionList)
		        {
		            __size += Serializer.GetSize_Varints(24);
		            __size += Serializer.GetSize_Varints(v);
		        }
		        foreach(var v in m_events)
		        {
		            // Tag 34 = 4 << 3 | 2, where the low bits 2 mark a length-prefixed entry. The
		            // cost is the tag, the varint of the child's length and the child's own bytes.
		            __size += Serializer.GetSize_Varints(34);
				    __size += Serializer.GetSize_Varints(v.__Size);
		            __size += v.__Size;
		        }
		        if (m_has_reason)
		        {
		            __size += Serializer.GetSize_Varints(40);
		            __size += Serializer.GetSize_Varints(reason);
		        }
            }
            return __size;
        }
    }

    /// <summary>
    /// Writes into a local in-memory stream and returns its contents as a new array.
    /// </summary>
    public byte[] Serialize()
    {
        MemoryStream ms = new MemoryStream();
        BinaryWriter bw = new BinaryWriter(ms);
        Serialize(bw);
        return ms.ToArray();
    }

    /// <summary>
    /// Writes fields in field-number order. Optional fields are skipped unless their flag is set,
    /// and repeated fields are written once per element, so an empty list writes nothing.
    /// </summary>
    public void Serialize(BinaryWriter bw)
    {
        Serializer.WriteVarints(bw, 8);
        Serializer.WriteVarints(bw, winner);
        if (m_has_star)
        {
            Serializer.WriteVarints(bw, 16);
            Serializer.WriteVarints(bw, star);
        }
        foreach(var v in m_removePositionList)
        {
            Serializer.WriteVarints(bw, 24);
            Serializer.WriteVarints(bw, v);
        }
        foreach(var v in m_events)
        {
            Serializer.WriteVarints(bw, 34);
            // The child's __Size is written as the length prefix before the child itself. It must
            // equal what v.Serialize writes, or the reader loses its place from the next field on.
            Serializer.WriteVarints(bw, v.__Size);
            v.Serialize(bw);
        }
        if (m_has_reason)
        {
            Serializer.WriteVarints(bw, 40);
            Serializer.WriteVarints(bw, reason);
        }
    }

    public void Deserialize(byte[] data)
    {
        // Wraps the array in a reader and treats the whole array as this message's body.
        BinaryReader br = new BinaryReader(new MemoryStream(data));
        Deserialize(br, data.Length);
    }

    /// <summary>
    /// Reads tag and value pairs until length bytes are accounted for. Each ReadVarints or
    /// SkipField call returns the bytes it consumed, which are subtracted so the loop stops at the
    /// end of this message even when the reader continues into a parent's data. Lists are appended
    /// to, not cleared first, so calling this on a filled object adds to its existing entries.
    /// </summary>
    public void Deserialize(BinaryReader br, int length)
    {
        while (length > 0)
        {
		    int w;
		    length -= Serializer.ReadVarints(br, out w);
		    // The field number is the tag shifted right by three, and the low three bits are not
		    // checked here. For example, tag 40 gives 40 >> 3 = 5 and reaches case 5.
		    byte field = (byte)(w >> 3);
            switch (field)
            {
                case 1:
                    // No flag is needed for field 1, since Serialize writes winner
                    // unconditionally.
                    length -= Serializer.ReadVarints(br, out m_winner);
                    break;
                case 2:
                    length -= Serializer.ReadVarints(br, out m_star);
                    m_has_star = true;
                    break;
                case 3:
                    int tmp_removePositionList;
                    length -= Serializer.ReadVarints(br, out tmp_removePositionList);
                    // Repeated scalars arrive one per tag, so each occurrence appends another
                    // element in the order received.
                    m_removePositionList.Add(tmp_removePositionList);
                    break;
                case 4:
                    int tmp_events_len;
                    // Reads the length prefix first, then lets a fresh EventInfo consume exactly
                    // that many bytes from the same reader.
                    length -= Serializer.ReadVarints(br, out tmp_events_len);
                    var tmp_events = new EventInfo();
                    tmp_events.Deserialize(br, tmp_events_len);
                    // The prefix's own bytes were subtracted two lines above, and this subtracts
                    // the child's body, so the two together cover the whole entry.
                    length -= tmp_events_len;
                    m_events.Add(tmp_events);
                    break;
                case 5:
                    length -= Serializer.ReadVarints(br, out m_reason);
                    m_has_reason = true;
                    break;
                // Unknown fields are passed to SkipField with the full tag w rather than the field
                // number, so it also has the low bits. Its byte count keeps length in step with
                // the reader.
                default: length -= Serializer.SkipField(br, w); break;

            }
        }
    }
}

/////////////////////////////////////
//////S2C_BattleLayoutEvent//////////
/////////////////////////////////////
public class S2C_BattleLayoutEvent : IProto
{
    /// <summary>
    /// Follows the same caching rule as the other messages: 0 means the size must be totalled
    /// again.
    /// </summary>
    private int __size;
    
    /// <summary>
    /// Field 1, length-prefixed. battleCards below is field 2, also length-prefixed.
    /// </summary>
    private List<LayoutEventInfo> m_events = new List<LayoutEventInfo>();
    public List<LayoutEventInfo> events
    {
        // Returns a copy. Changes to the result leave the message and its cached size untouched.
        get { return m_events.ToList<LayoutEventInfo>(); }
        set
        {
            m_events = value;
            __size = 0;
        }
    }
    public int events_Count
    {
        get { return m_events.Count; }
    }
    public LayoutEventInfo events_Get(int idx)
    {
        return m_events[idx];
    }
    public void events_Set(int idx, LayoutEventInfo _val)
    {
        m_events[idx] = _val;
        __size = 0;
    }
    public void events_Remove(int idx)
    {
        m_events.RemoveAt(idx);
        __size = 0;
    }
    public void events_Add(LayoutEventInfo _val)
    {
        m_events.Add(_val);
        __size = 0;
    }

    private List<BattleCard> m_battleCards = new List<BattleCard>();
    public List<BattleCard> battleCards
    {
        get { return m_battleCards.ToList<BattleCard>(); }
        set
        {
            m_battleCards = value;
            __size = 0;
        }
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

    /////////////////////////////////////
    public S2C_BattleLayoutEvent(){}
    public S2C_BattleLayoutEvent(byte[] data){ Deserialize(data);}

    /// <summary>
    /// This message has only repeated fields. With both lists empty the total is 0, which leaves
    /// the cache at 0, so the loops run again, over nothing, on each read.
    /// </summary>
    public int __Size
    {
        get
        {
            if(__size ==0)
            {
		        foreach(var v in m_events)
		        {
		            // Tag 10 = 1 << 3 | 2 and tag 18 = 2 << 3 | 2, both for length-prefixed
		            // entries.
		            __size += Serializer.GetSize_Varints(10);
				    __size += Serializer.GetSize_Varints(v.__Size);
		            __size += v.__Size;
		        }
		        foreach(var v in m_battleCards)
		        {
		            __size += Serializer.GetSize_Varints(18);
				    __size += Serializer.GetSize_Varints(v.__Size);
		            __size += v.__Size;
		        }
            }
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
    /// Writes all events before any battle cards. Deserialize does not need that order, because it
    /// dispatches on each tag as it arrives.
    /// </summary>
    public void Serialize(BinaryWriter bw)
    {
        foreach(var v in m_events)
        {
            Serializer.WriteVarints(bw, 10);
            Serializer.WriteVarints(bw, v.__Size);
            v.Serialize(bw);
        }
        foreach(var v in m_battleCards)
        {
            Serializer.WriteVarints(bw, 18);
            Serializer.WriteVarints(bw, v.__Size);
            v.Serialize(bw);
        }
    }

    public void Deserialize(byte[] data)
    {
        BinaryReader br = new BinaryReader(new MemoryStream(data));
        Deserialize(br, data.Length);
    }

    public void Deserialize(BinaryReader br, int length)
    {
        while (length > 0)
        {
		    int w;
		    length -= Serializer.ReadVarints(br, out w);
		    byte field = (byte)(w >> 3);
            switch (field)
            {
                case 1:
                    int tmp_events_len;
                    // Length prefix of one LayoutEventInfo. The child reads that many bytes, and
                    // the same count is then taken off length.
                    length -= Serializer.ReadVarints(br, out tmp_events_len);
                    var tmp_events = new LayoutEventInfo();
                    tmp_events.Deserialize(br, tmp_events_len);
                    length -= tmp_events_len;
                    m_events.Add(tmp_events);
                    break;
                case 2:
                    int tmp_battleCards_len;
                    length -= Serializer.ReadVarints(br, out tmp_battleCards_len);
                    var tmp_battleCards = new BattleCard();
                    tmp_battleCards.Deserialize(br, tmp_battleCards_len);
                    length -= tmp_battleCards_len;
                    m_battleCards.Add(tmp_battleCards);
                    break;
                // Skips any field number other than 1 or 2, so data with extra fields still
                // parses.
                default: length -= Serializer.SkipField(br, w); break;

            }
        }
    }
}

/////////////////////////////////////
///////////S2C_LayoutReturn//////////
/////////////////////////////////////
public class S2C_LayoutReturn : IProto
{
    /// <summary>
    /// Cached encoded size, reset to 0 by every mutation below.
    /// </summary>
    private int __size;
    
    private List<BattleCard> m_battleCards = new List<BattleCard>();
    public List<BattleCard> battleCards
    {
        // Copy of the card list. Use battleCards_Add and the other methods to change the message.
        get { return m_battleCards.ToList<BattleCard>(); }
        set
        {
            m_battleCards = value;
            __size = 0;
        }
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

    private bool m_has_success;
    private int m_success;
    /// <summary>
    /// Optional field 2, written only after the setter or Deserialize has set m_has_success, even
    /// if the value is 0.
    /// </summary>
    public int success
    {
        get { return m_success; }
        set
        { 
            m_success = value; 
            m_has_success = true;
            __size = 0;
        }
    }


    /////////////////////////////////////
    public S2C_LayoutReturn(){}
    public S2C_LayoutReturn(byte[] data){ Deserialize(data);}

    /// <summary>
    /// For example, two cards and a set success give 2 × (size(10) + size(card length) + card
    /// length) + size(16) + size(success).
    /// </summary>
    public int __Size
    {
        get
        {
            if(__size ==0)
            {
		        foreach(var v in m_battleCards)
		        {
		            __size += Serializer.GetSize_Varints(10);
				    __size += Serializer.GetSize_Varints(v.__Size);
		            __size += v.__Size;
		        }
		        if (m_has_success)
		        {
		            __size += Serializer.GetSize_Varints(16);
		            __size += Serializer.GetSize_Varints(success);
		        }
            }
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
    /// Cards go first as field 1 entries, then success as field 2 if present, matching the order
    /// __Size counts them.
    /// </summary>
    public void Serialize(BinaryWriter bw)
    {
        foreach(var v in m_battleCards)
        {
            Serializer.WriteVarints(bw, 10);
            Serializer.WriteVarints(bw, v.__Size);
            v.Serialize(bw);
        }
        if (m_has_success)
        {
            Serializer.WriteVarints(bw, 16);
            Serializer.WriteVarints(bw, success);
        }
    }

    public void Deserialize(byte[] data)
    {
        BinaryReader br = new BinaryReader(new MemoryStream(data));
        Deserialize(br, data.Length);
    }

    public void Deserialize(BinaryReader br, int length)
    {
        while (length > 0)
        {
		    int w;
		    length -= Serializer.ReadVarints(br, out w);
		    byte field = (byte)(w >> 3);
            switch (field)
            {
                case 1:
                    int tmp_battleCards_len;
                    // Reads the prefix that says how many bytes belong to this BattleCard.
                    length -= Serializer.ReadVarints(br, out tmp_battleCards_len);
                    var tmp_battleCards = new BattleCard();
                    tmp_battleCards.Deserialize(br, tmp_battleCards_len);
                    length -= tmp_battleCards_len;
                    m_battleCards.Add(tmp_battleCards);
                    break;
                case 2:
                    // A later field 2 in the same input overwrites an earlier one, since the value
                    // goes straight into m_success.
                    length -= Serializer.ReadVarints(br, out m_success);
                    m_has_success = true;
                    break;
                default: length -= Serializer.SkipField(br, w); break;

            }
        }
    }
}

/////////////////////////////////////
/////////S2C_GroupCardInfo///////////
/////////////////////////////////////
public class S2C_GroupCardInfo : IProto
{
    /// <summary>
    /// Cached size. It holds 0 both when stale and when the list is empty.
    /// </summary>
    private int __size;
    
    /// <summary>
    /// The only field, number 1, with each GroupCardInfo as a length-prefixed entry.
    /// </summary>
    private List<GroupCardInfo> m_groupCardInfo = new List<GroupCardInfo>();
    public List<GroupCardInfo> groupCardInfo
    {
        get { return m_groupCardInfo.ToList<GroupCardInfo>(); }
        set
        {
            m_groupCardInfo = value;
            __size = 0;
        }
    }
    public int groupCardInfo_Count
    {
        get { return m_groupCardInfo.Count; }
    }
    public GroupCardInfo groupCardInfo_Get(int idx)
    {
        return m_groupCardInfo[idx];
    }
    public void groupCardInfo_Set(int idx, GroupCardInfo _val)
    {
        m_groupCardInfo[idx] = _val;
        __size = 0;
    }
    public void groupCardInfo_Remove(int idx)
    {
        m_groupCardInfo.RemoveAt(idx);
        __size = 0;
    }
    public void groupCardInfo_Add(GroupCardInfo _val)
    {
        m_groupCardInfo.Add(_val);
        __size = 0;
    }


    /////////////////////////////////////
    public S2C_GroupCardInfo(){}
    public S2C_GroupCardInfo(byte[] data){ Deserialize(data);}

    /// <summary>
    /// Sums tag, length prefix and body for each entry. For example, one entry of 5 bytes costs
    /// size(10) + size(5) + 5.
    /// </summary>
    public int __Size
    {
        get
        {
            if(__size ==0)
            {
		        foreach(var v in m_groupCardInfo)
		        {
		            __size += Serializer.GetSize_Varints(10);
				    __size += Serializer.GetSize_Varints(v.__Size);
		            __size += v.__Size;
		        }
            }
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
    /// Writes each entry as tag 10, its length, then its bytes, so the list order is kept on the
    /// wire.
    /// </summary>
    public void Serialize(BinaryWriter bw)
    {
        foreach(var v in m_groupCardInfo)
        {
            Serializer.WriteVarints(bw, 10);
            Serializer.WriteVarints(bw, v.__Size);
            v.Serialize(bw);
        }
    }

    public void Deserialize(byte[] data)
    {
        BinaryReader br = new BinaryReader(new MemoryStream(data));
        Deserialize(br, data.Length);
    }

    /// <summary>
    /// Reads entries until length is used up. Only field 1 is recognised, and the rest are skipped.
    /// </summary>
    public void Deserialize(BinaryReader br, int length)
    {
        while (length > 0)
        {
		    int w;
		    length -= Serializer.ReadVarints(br, out w);
		    byte field = (byte)(w >> 3);
            switch (field)
            {
                case 1:
                    int tmp_groupCardInfo_len;
                    length -= Serializer.ReadVarints(br, out tmp_groupCardInfo_len);
                    var tmp_groupCardInfo = new GroupCardInfo();
                    // The child reads exactly tmp_groupCardInfo_len bytes from the shared reader,
                    // so the next tag starts right after it.
                    tmp_groupCardInfo.Deserialize(br, tmp_groupCardInfo_len);
                    length -= tmp_groupCardInfo_len;
                    m_groupCardInfo.Add(tmp_groupCardInfo);
                    break;
                default: length -= Serializer.SkipField(br, w); break;

            }
        }
    }
}

/////////////////////////////////////
//////////S2C_OwnCardInfo////////////
/////////////////////////////////////
public class S2C_OwnCardInfo : IProto
{
    private int __size;
    
    /// <summary>
    /// Field 1, with each CardInfo written as a length-prefixed entry.
    /// </summary>
    private List<CardInfo> m_cardList = new List<CardInfo>();
    public List<CardInfo> cardList
    {
        // Copy of the stored list, so edits to it are not sent.
        get { return m_cardList.ToList<CardInfo>(); }
        set
        {
            m_cardList = value;
            __size = 0;
        }
    }
    public int cardList_Count
    {
        get { return m_cardList.Count; }
    }
    public CardInfo cardList_Get(int idx)
    {
        return m_cardList[idx];
    }
    public void cardList_Set(int idx, CardInfo _val)
    {
        m_cardList[idx] = _val;
        __size = 0;
    }
    public void cardList_Remove(int idx)
    {
        m_cardList.RemoveAt(idx);
        __size = 0;
    }
    public void cardList_Add(CardInfo _val)
    {
        m_cardList.Add(_val);
        __size = 0;
    }

    /// <summary>
    /// Optional field 2 here, in contrast to S2C_StageStarInfo and S2C_StageCountInfo, where bInit
    /// is field 1. The flag is set by the setter or Deserialize and is never cleared.
    /// </summary>
    private bool m_has_bInit;
    private int m_bInit;
    public int bInit
    {
        get { return m_bInit; }
        set
        { 
            m_bInit = value; 
            m_has_bInit = true;
            __size = 0;
        }
    }


    /////////////////////////////////////
    public S2C_OwnCardInfo(){}
    public S2C_OwnCardInfo(byte[] data){ Deserialize(data);}

    /// <summary>
    /// Counts each card entry, then bInit only when flagged, in the same order as Serialize.
    /// </summary>
    public int __Size
    {
        get
        {
            if(__size ==0)
            {
		        foreach(var v in m_cardList)
		        {
		            __size += Serializer.GetSize_Varints(10);
				    __size += Serializer.GetSize_Varints(v.__Size);
		            __size += v.__Size;
		        }
		        if (m_has_bInit)
		        {
		            __size += Serializer.GetSize_Varints(16);
		            __size += Serializer.GetSize_Varints(bInit);
		        }
            }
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
    /// Writes the card entries before bInit, matching the field numbers 1 and 2.
    /// </summary>
    public void Serialize(BinaryWriter bw)
    {
        foreach(var v in m_cardList)
        {
            Serializer.WriteVarints(bw, 10);
            Serializer.WriteVarints(bw, v.__Size);
            v.Serialize(bw);
        }
        if (m_has_bInit)
        {
            Serializer.WriteVarints(bw, 16);
            Serializer.WriteVarints(bw, bInit);
        }
    }

    public void Deserialize(byte[] data)
    {
        BinaryReader br = new BinaryReader(new MemoryStream(data));
        Deserialize(br, data.Length);
    }

    /// <summary>
    /// Parses card entries and the optional bInit. Unknown tags are skipped by byte count.
    /// </summary>
    public void Deserialize(BinaryReader br, int length)
    {
        while (length > 0)
        {
		    int w;
		    length -= Serializer.ReadVarints(br, out w);
		    byte field = (byte)(w >> 3);
            switch (field)
            {
                case 1:
                    int tmp_cardList_len;
                    length -= Serializer.ReadVarints(br, out tmp_cardList_len);
                    var tmp_cardList = new CardInfo();
                    // The card is filled from the same reader, limited to its prefixed length.
                    tmp_cardList.Deserialize(br, tmp_cardList_len);
                    length -= tmp_cardList_len;
                    m_cardList.Add(tmp_cardList);
                    break;
                case 2:
                    // Sets the presence flag so that a later Serialize writes bInit back out.
                    length -= Serializer.ReadVarints(br, out m_bInit);
                    m_has_bInit = true;
                    break;
                default: length -= Serializer.SkipField(br, w); break;

            }
        }
    }
}

/////////////////////////////////////
/////////////S2C_ServerTime//////////
/////////////////////////////////////
public class S2C_ServerTime : IProto
{
    private int __size;
    
    /// <summary>
    /// Field 1 with no presence flag. It is always written and stays 0 if absent from the input.
    /// </summary>
    private int m_serverTime;
    public int serverTime
    {
        get { return m_serverTime; }
        set
        {
            m_serverTime = value;
            __size = 0;
        }
    }

    /// <summary>
    /// Optional field 2, counted and written only once set.
    /// </summary>
    private bool m_has_timezone;
    private int m_timezone;
    public int timezone
    {
        get { return m_timezone; }
        set
        { 
            m_timezone = value; 
            m_has_timezone = true;
            __size = 0;
        }
    }

    /// <summary>
    /// Optional field 3, with the same presence rule as timezone.
    /// </summary>
    private bool m_has_clientNo;
    private int m_clientNo;
    public int clientNo
    {
        get { return m_clientNo; }
        set
        { 
            m_clientNo = value; 
            m_has_clientNo = true;
            __size = 0;
        }
    }


    /////////////////////////////////////
    public S2C_ServerTime(){}
    public S2C_ServerTime(byte[] data){ Deserialize(data);}

    /// <summary>
    /// For example, with only serverTime set, the size is size(8) + size(serverTime), and timezone
    /// and clientNo add nothing.
    /// </summary>
    public int __Size
    {
        get
        {
            if(__size ==0)
            {
		        __size += Serializer.GetSize_Varints(8);
			    __size += Serializer.GetSize_Varints(serverTime);
		        if (m_has_timezone)
		        {
		            __size += Serializer.GetSize_Varints(16);
		            __size += Serializer.GetSize_Varints(timezone);
		        }
		        if (m_has_clientNo)
		        {
		            __size += Serializer.GetSize_Varints(24);
		            __size += Serializer.GetSize_Varints(clientNo);
		        }
            }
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
    /// Writes serverTime unconditionally, then the optional fields with tags 16 and 24 in field
    /// order.
    /// </summary>
    public void Serialize(BinaryWriter bw)
    {
        Serializer.WriteVarints(bw, 8);
        Serializer.WriteVarints(bw, serverTime);
        if (m_has_timezone)
        {
            Serializer.WriteVarints(bw, 16);
            Serializer.WriteVarints(bw, timezone);
        }
        if (m_has_clientNo)
        {
            Serializer.WriteVarints(bw, 24);
            Serializer.WriteVarints(bw, clientNo);
        }
    }

    public void Deserialize(byte[] data)
    {
        BinaryReader br = new BinaryReader(new MemoryStream(data));
        Deserialize(br, data.Length);
    }

    /// <summary>
    /// Dispatches tags 1 to 3. Missing optional fields keep their flags false, so they are not
    /// written on a later Serialize.
    /// </summary>
    public void Deserialize(BinaryReader br, int length)
    {
        while (length > 0)
        {
		    int w;
		    length -= Serializer.ReadVarints(br, out w);
		    byte field = (byte)(w >> 3);
            switch (field)
            {
                case 1:
                    // Overwrites serverTime directly, so the last field 1 in the input wins.
                    length -= Serializer.ReadVarints(br, out m_serverTime);
                    break;
                case 2:
                    length -= Serializer.ReadVarints(br, out m_timezone);
                    m_has_timezone = true;
                    break;
                case 3:
                    length -= Serializer.ReadVarints(br, out m_clientNo);
                    m_has_clientNo = true;
                    break;
                default: length -= Serializer.SkipField(br, w); break;

            }
        }
    }
}

/////////////////////////////////////
////////S2C_VitalityInfo/////////////
/////////////////////////////////////
public class S2C_VitalityInfo : IProto
{
    private int __size;
    
    /// <summary>
    /// Both fields of this message are unconditional, so __Size and Serialize always cover exactly
    /// four varints: two tags and two values.
    /// </summary>
    private int m_vitality;
    public int vitality
    {
        get { return m_vitality; }
        set
        {
            m_vitality = value;
            __size = 0;
        }
    }

    private int m_vitalityTime;
    public int vitalityTime
    {
        get { return m_vitalityTime; }
        set
        {
            m_vitalityTime = value;
            __size = 0;
        }
    }


    /////////////////////////////////////
    public S2C_VitalityInfo(){}
    public S2C_VitalityInfo(byte[] data){ Deserialize(data);}

    /// <summary>
    /// The size has no branches, so it changes only with the magnitudes of vitality and
    /// vitalityTime.
    /// </summary>
    public int __Size
    {
        get
        {
            if(__size ==0)
            {
		        __size += Serializer.GetSize_Varints(8);
			    __size += Serializer.GetSize_Varints(vitality);
		        __size += Serializer.GetSize_Varints(16);
			    __size += Serializer.GetSize_Varints(vitalityTime);
            }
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
    /// Writes tag 8 with vitality, then tag 16 with vitalityTime.
    /// </summary>
    public void Serialize(BinaryWriter bw)
    {
        Serializer.WriteVarints(bw, 8);
        Serializer.WriteVarints(bw, vitality);
        Serializer.WriteVarints(bw, 16);
        Serializer.WriteVarints(bw, vitalityTime);
    }

    public void Deserialize(byte[] data)
    {
        BinaryReader br = new BinaryReader(new MemoryStream(data));
        Deserialize(br, data.Length);
    }

    /// <summary>
    /// Fields absent from the input stay at their previous values, 0 for a new object.
    /// </summary>
    public void Deserialize(BinaryReader br, int length)
    {
        while (length > 0)
        {
		    int w;
		    length -= Serializer.ReadVarints(br, out w);
		    byte field = (byte)(w >> 3);
            switch (field)
            {
                case 1:
                    length -= Serializer.ReadVarints(br, out m_vitality);
                    break;
                case 2:
                    length -= Serializer.ReadVarints(br, out m_vitalityTime);
                    break;
                // Any other field is skipped so that the loop can reach later fields.
                default: length -= Serializer.SkipField(br, w); break;

            }
        }
    }
}

/////////////////////////////////////
///////////S2C_StageStarInfo/////////
/////////////////////////////////////
public class S2C_StageStarInfo : IProto
{
    private int __size;
    
    /// <summary>
    /// Optional field 1 here, with tag 8.
    /// </summary>
    private bool m_has_bInit;
    private int m_bInit;
    public int bInit
    {
        get { return m_bInit; }
        set
        { 
            m_bInit = value; 
            m_has_bInit = true;
            __size = 0;
        }
    }

    /// <summary>
    /// Field 2, with each StageStar written as a length-prefixed entry.
    /// </summary>
    private List<StageStar> m_stageStarList = new List<StageStar>();
    public List<StageStar> stageStarList
    {
        // Returns a copy. List changes must go through the stageStarList_ methods so the cache is
        // reset.
        get { return m_stageStarList.ToList<StageStar>(); }
        set
        {
            m_stageStarList = value;
            __size = 0;
        }
    }
    public int stageStarList_Count
    {
        get { return m_stageStarList.Count; }
    }
    public StageStar stageStarList_Get(int idx)
    {
        return m_stageStarList[idx];
    }
    public void stageStarList_Set(int idx, StageStar _val)
    {
        m_stageStarList[idx] = _val;
        __size = 0;
    }
    public void stageStarList_Remove(int idx)
    {
        m_stageStarList.RemoveAt(idx);
        __size = 0;
    }
    public void stageStarList_Add(StageStar _val)
    {
        m_stageStarList.Add(_val);
        __size = 0;
    }


    /////////////////////////////////////
    public S2C_StageStarInfo(){}
    public S2C_StageStarInfo(byte[] data){ Deserialize(data);}

    /// <summary>
    /// For example, bInit set with two stars gives size(8) + size(bInit) + 2 × (size(18) +
    /// size(len) + len).
    /// </summary>
    public int __Size
    {
        get
        {
            if(__size ==0)
            {
		        if (m_has_bInit)
		        {
		            __size += Serializer.GetSize_Varints(8);
		            __size += Serializer.GetSize_Varints(bInit);
		        }
		        foreach(var v in m_stageStarList)
		        {
		            __size += Serializer.GetSize_Varints(18);
				    __size += Serializer.GetSize_Varints(v.__Size);
		            __size += v.__Size;
		        }
            }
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
    /// bInit comes first when flagged, then one tag-18 entry per star.
    /// </summary>
    public void Serialize(BinaryWriter bw)
    {
        if (m_has_bInit)
        {
            Serializer.WriteVarints(bw, 8);
            Serializer.WriteVarints(bw, bInit);
        }
        foreach(var v in m_stageStarList)
        {
            Serializer.WriteVarints(bw, 18);
            Serializer.WriteVarints(bw, v.__Size);
            v.Serialize(bw);
        }
    }

    public void Deserialize(byte[] data)
    {
        BinaryReader br = new BinaryReader(new MemoryStream(data));
        Deserialize(br, data.Length);
    }

    /// <summary>
    /// Case 1 sets bInit and its flag. Case 2 reads one length-prefixed star.
    /// </summary>
    public void Deserialize(BinaryReader br, int length)
    {
        while (length > 0)
        {
		    int w;
		    length -= Serializer.ReadVarints(br, out w);
		    byte field = (byte)(w >> 3);
            switch (field)
            {
                case 1:
                    length -= Serializer.ReadVarints(br, out m_bInit);
                    m_has_bInit = true;
                    break;
                case 2:
                    int tmp_stageStarList_len;
                    length -= Serializer.ReadVarints(br, out tmp_stageStarList_len);
                    var tmp_stageStarList = new StageStar();
                    // The star consumes its prefixed length from the shared reader before the next
                    // tag is read.
                    tmp_stageStarList.Deserialize(br, tmp_stageStarList_len);
                    length -= tmp_stageStarList_len;
                    m_stageStarList.Add(tmp_stageStarList);
                    break;
                default: length -= Serializer.SkipField(br, w); break;

            }
        }
    }
}

/////////////////////////////////////
///////////S2C_StageCountInfo////////
/////////////////////////////////////
public class S2C_StageCountInfo : IProto
{
    private int __size;
    
    /// <summary>
    /// Optional field 1, tag 8. Its flag is set on assignment and on parsing.
    /// </summary>
    private bool m_has_bInit;
    private int m_bInit;
    public int bInit
    {
        get { return m_bInit; }
        set
        { 
            m_bInit = value; 
            m_has_bInit = true;
            __size = 0;
        }
    }

    /// <summary>
    /// Field 2, with each StageCount written as a length-prefixed entry.
    /// </summary>
    private List<StageCount> m_stageCountList = new List<StageCount>();
    public List<StageCount> stageCountList
    {
        // Copy of the list, so callers cannot change the message through it.
        get { return m_stageCountList.ToList<StageCount>(); }
        set
        {
            m_stageCountList = value;
            __size = 0;
        }
    }
    public int stageCountList_Count
    {
        get { return m_stageCountList.Count; }
    }
    public StageCount stageCountList_Get(int idx)
    {
        return m_stageCountList[idx];
    }
    public void stageCountList_Set(int idx, StageCount _val)
    {
        m_stageCountList[idx] = _val;
        __size = 0;
    }
    public void stageCountList_Remove(int idx)
    {
        m_stageCountList.RemoveAt(idx);
        __size = 0;
    }
    public void stageCountList_Add(StageCount _val)
    {
        m_stageCountList.Add(_val);
        __size = 0;
    }


    /////////////////////////////////////
    public S2C_StageCountInfo(){}
    public S2C_StageCountInfo(byte[] data){ Deserialize(data);}

    /// <summary>
    /// Counts the optional bInit pair, then the tag, prefix and body of each StageCount.
    /// </summary>
    public int __Size
    {
        get
        {
            if(__size ==0)
            {
		        if (m_has_bInit)
		        {
		            __size += Serializer.GetSize_Varints(8);
		            __size += Serializer.GetSize_Varints(bInit);
		        }
		        foreach(var v in m_stageCountList)
		        {
		            __size += Serializer.GetSize_Varints(18);
				    __size += Serializer.GetSize_Varints(v.__Size);
		            __size += v.__Size;
		        }
            }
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
    /// The write order mirrors __Size, so the prefix lengths written for children match their
    /// bodies.
    /// </summary>
    public void Serialize(BinaryWriter bw)
    {
        if (m_has_bInit)
        {
            Serializer.WriteVarints(bw, 8);
            Serializer.WriteVarints(bw, bInit);
        }
        foreach(var v in m_stageCountList)
        {
            Serializer.WriteVarints(bw, 18);
            Serializer.WriteVarints(bw, v.__Size);
            v.Serialize(bw);
        }
    }

    public void Deserialize(byte[] data)
    {
        BinaryReader br = new BinaryReader(new MemoryStream(data));
        Deserialize(br, data.Length);
    }

    /// <summary>
    /// Reads until the given byte count is spent, appending to the existing list rather than
    /// replacing it.
    /// </summary>
    public void Deserialize(BinaryReader br, int length)
    {
        while (length > 0)
        {
		    int w;
		    length -= Serializer.ReadVarints(br, out w);
		    byte field = (byte)(w >> 3);
            switch (field)
            {
                case 1:
                    length -= Serializer.ReadVarints(br, out m_bInit);
                    m_has_bInit = true;
                    break;
                case 2:
                    int tmp_stageCountList_len;
                    length -= Serializer.ReadVarints(br, out tmp_stageCountList_len);
                    var tmp_stageCountList = new StageCount();
                    // The child reads tmp_stageCountList_len bytes, and the next line takes the
                    // same count off length.
                    tmp_stageCountList.Deserialize(br, tmp_stageCountList_len);
                    length -= tmp_stageCountList_len;
                    m_stageCountList.Add(tmp_stageCountList);
                    break;
                default: length -= Serializer.SkipField(br, w); break;

            }
        }
    }
}
}
