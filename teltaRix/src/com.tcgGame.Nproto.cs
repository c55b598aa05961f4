/*
 * Defines seven message classes that turn typed fields into a compact binary form and back, using
 * the static Serializer helpers for varints and strings. Every scalar field has a private value
 * and a presence flag. Its setter sets the flag and clears the cached size, so __Size, Serialize
 * and Deserialize only look at flagged fields. Serialize writes one key varint and then the value
 * for each present field, in ascending field-number order. Deserialize reads keys until its byte
 * budget is used up and dispatches on the field number in each key. Only C2S_GMInfo has repeated
 * fields, and one of them nests DrawReward messages behind a length prefix.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace teltaRix
{
    /// <summary>
    /// Holds six optional fields: four varint integers and two strings (username is field 3,
    /// message is field 6). A field reaches the wire only when its presence flag is set. Unset
    /// fields keep their initial values, so uid reads as -1 and the others read as 0 or null.
    /// </summary>
    public class C2S_FriendInfo : IProto
    {
        /// <summary>
        /// Cached encoded length, where 0 means "not computed yet". Every setter stores 0 here so
        /// the next __Size read sums the fields again. A message with no fields set really is 0
        /// bytes long, so it is recomputed on every read and gives 0 again.
        /// </summary>
        private int         __size;
        
        /// <summary>
        /// The presence flag, not the value, decides whether type is encoded, so assigning 0 still
        /// puts the field on the wire.
        /// </summary>
        private bool        m_has_type;
        private int         m_type;
        public int type
        {
            get { return m_type;}
            // The flag and the cache reset happen together so that __Size and Serialize both see
            // the new field on their next call.
            set { m_type = value; m_has_type = true; __size = 0; }
        }
        
        private bool        m_has_uid;
        /// <summary>
        /// Starts at -1 rather than 0, but m_has_uid stays false, so this initial value is only
        /// seen through the getter and is never serialized unless it is assigned.
        /// </summary>
        private int         m_uid = -1;
        public int uid
        {
            get { return m_uid;}
            set { m_uid = value; m_has_uid = true; __size = 0; }
        }
        
        private bool        m_has_username;
        private string      m_username;
        public string username
        {
            get { return m_username;}
            set { m_username = value; m_has_username = true; __size = 0; }
        }
        
        private bool        m_has_agree;
        private int         m_agree;
        public int agree
        {
            get { return m_agree;}
            set { m_agree = value; m_has_agree = true; __size = 0; }
        }
        
        private bool        m_has_status;
        private int         m_status;
        public int status
        {
            get { return m_status;}
            set { m_status = value; m_has_status = true; __size = 0; }
        }
        
        private bool        m_has_message;
        private string      m_message;
        public string message
        {
            get { return m_message;}
            set { m_message = value; m_has_message = true; __size = 0; }
        }
        

        /// <summary>
        /// With no field set, this instance encodes to zero bytes.
        /// </summary>
        public C2S_FriendInfo()
        {
        }
        
        /// <summary>
        /// Decodes the whole array as one message, using the array length as the byte budget.
        /// </summary>
        public C2S_FriendInfo(byte[] data)
        {
            Deserialize(data);
        }
        
        /// <summary>
        /// Must equal exactly the number of bytes Serialize(bw) writes, because an enclosing
        /// message writes this number as a length prefix. It checks the same flags in the same
        /// order as Serialize and adds the key size plus the value size for each present field.
        /// </summary>
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_type)
                    {
                        // The key 8 is (1 << 3) | 0: the field number sits above the low three
                        // bits, and those bits are 0 for a varint value.
                        __size += Serializer.GetSize_Varints(8);
                        __size += Serializer.GetSize_Varints(type);
                    }
                    if (m_has_uid)
                    {
                        __size += Serializer.GetSize_Varints(16);
                        __size += Serializer.GetSize_Varints(uid);
                    }
                    if (m_has_username)
                    {
                        // The key 26 is (3 << 3) | 2, so string fields carry 2 in the low three
                        // bits. message below uses 50 = (6 << 3) | 2.
                        __size += Serializer.GetSize_Varints(26);
                        __size += Serializer.GetSize_String(username);
                    }
                    if (m_has_agree)
                    {
                        __size += Serializer.GetSize_Varints(32);
                        __size += Serializer.GetSize_Varints(agree);
                    }
                    if (m_has_status)
                    {
                        __size += Serializer.GetSize_Varints(40);
                        __size += Serializer.GetSize_Varints(status);
                    }
                    if (m_has_message)
                    {
                        __size += Serializer.GetSize_Varints(50);
                        __size += Serializer.GetSize_String(message);
                    }
                }
                return __size;
            }
        }
        
        /// <summary>
        /// Writes into a fresh MemoryStream and returns a copy of its contents. If no field is set,
        /// the result is an empty array.
        /// </summary>
        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        
        /// <summary>
        /// Writes only the fields, with no overall length in front. A caller that embeds this
        /// message in another one must write __Size before calling it.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            // Present fields are written in ascending field-number order (1 to 6). Deserialize
            // accepts any order, because it dispatches on the key.
            if (m_has_type)
            {
                Serializer.WriteVarints(bw, 8);
                Serializer.WriteVarints(bw, type);
            }
            if (m_has_uid)
            {
                Serializer.WriteVarints(bw, 16);
                Serializer.WriteVarints(bw, uid);
            }
            if (m_has_username)
            {
                Serializer.WriteVarints(bw, 26);
                Serializer.WriteString(bw, username);
            }
            if (m_has_agree)
            {
                Serializer.WriteVarints(bw, 32);
                Serializer.WriteVarints(bw, agree);
            }
            if (m_has_status)
            {
                Serializer.WriteVarints(bw, 40);
                Serializer.WriteVarints(bw, status);
            }
            if (m_has_message)
            {
                Serializer.WriteVarints(bw, 50);
                Serializer.WriteString(bw, message);
            }
        }
        
        /// <summary>
        /// A null array throws from the MemoryStream constructor before data.Length is read.
        /// </summary>
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }
        
        /// <summary>
        /// length is the number of bytes this message may still read. Each Serializer read returns
        /// the bytes it consumed, which are subtracted here, and the loop stops at zero or below
        /// rather than at the end of the stream. That is what lets a nested message be read from a
        /// shared reader. Fields that are absent from the input keep whatever values the instance
        /// already had, because nothing is cleared first.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while(length > 0)
            {
                int vIn;
                length -= Serializer.ReadVarints(br, out vIn);
                // Shifting right by 3 drops the wire-type bits to recover the field number. For
                // example, for the bytes 8, 2 with length 2: the key 8 uses 1 byte, leaving 1, and
                // gives tag 1. The value 2 uses 1 byte, leaving 0, and the loop ends with type set
                // to 2.
                byte tag = (byte)(vIn >> 3);
                switch(tag)
                {
                    case 1 :
                        // Reading straight into the backing field skips the setter, so __size is
                        // not cleared here and the flag has to be set by hand on the next line.
                        length -= Serializer.ReadVarints(br, out m_type);
                        m_has_type = true;
                        break;
                    
                    case 2 :
                        length -= Serializer.ReadVarints(br, out m_uid);
                        m_has_uid = true;
                        break;
                    
                    case 3 :
                        length -= Serializer.ReadString(br, out m_username);
                        m_has_username = true;
                        break;
                    
                    case 4 :
                        length -= Serializer.ReadVarints(br, out m_agree);
                        m_has_agree = true;
                        break;
                    
                    case 5 :
                        length -= Serializer.ReadVarints(br, out m_status);
                        m_has_status = true;
                        break;
                    
                    case 6 :
                        length -= Serializer.ReadString(br, out m_message);
                        m_has_message = true;
                        break;
                    // An unknown field number passes its full key to SkipField, which has the wire
                    // type in the low bits. Subtracting the bytes it skipped keeps the budget in
                    // step, so later known fields are still found.
                    default: length -= Serializer.SkipField(br, vIn); break;
                }
            }
        }
        
        
    }
    /// <summary>
    /// Four varint fields with keys 8, 16, 24 and 32 (fields 1 to 4, wire type 0). Field numbers
    /// belong to each class: agree is field 3 here, but field 4 in C2S_FriendInfo.
    /// </summary>
    public class C2S_FriendFightInfo : IProto
    {
        private int         __size;
        
        private bool        m_has_type;
        private int         m_type;
        public int type
        {
            get { return m_type;}
            set { m_type = value; m_has_type = true; __size = 0; }
        }
        
        private bool        m_has_uid;
        /// <summary>
        /// Like C2S_FriendInfo, uid starts at -1 while its flag is false, whereas agree and deckId
        /// start at 0.
        /// </summary>
        private int         m_uid = -1;
        public int uid
        {
            get { return m_uid;}
            set { m_uid = value; m_has_uid = true; __size = 0; }
        }
        
        private bool        m_has_agree;
        private int         m_agree;
        public int agree
        {
            get { return m_agree;}
            set { m_agree = value; m_has_agree = true; __size = 0; }
        }
        
        private bool        m_has_deckId;
        private int         m_deckId;
        public int deckId
        {
            get { return m_deckId;}
            set { m_deckId = value; m_has_deckId = true; __size = 0; }
        }
        

        public C2S_FriendFightInfo()
        {
        }
        
        public C2S_FriendFightInfo(byte[] data)
        {
            Deserialize(data);
        }
        
        /// <summary>
        /// Adds a key varint and a value varint for each present field. With standard varints,
        /// values from 0 to 127 take one byte, so setting only type = 1 and uid = 5 gives 1 + 1 + 1
        /// + 1 = 4.
        /// </summary>
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_type)
                    {
                        __size += Serializer.GetSize_Varints(8);
                        __size += Serializer.GetSize_Varints(type);
                    }
                    if (m_has_uid)
                    {
                        __size += Serializer.GetSize_Varints(16);
                        __size += Serializer.GetSize_Varints(uid);
                    }
                    if (m_has_agree)
                    {
                        // 24 is (3 << 3) | 0, which is field 3 as a varint.
                        __size += Serializer.GetSize_Varints(24);
                        __size += Serializer.GetSize_Varints(agree);
                    }
                    if (m_has_deckId)
                    {
                        __size += Serializer.GetSize_Varints(32);
                        __size += Serializer.GetSize_Varints(deckId);
                    }
                }
                return __size;
            }
        }
        
        /// <summary>
        /// Returns a new array each time it is called. Calling it does not fill or depend on the
        /// cached __size.
        /// </summary>
        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        
        /// <summary>
        /// The write order matches the checks in __Size one for one. If a field is added to one and
        /// not the other, a length prefix written by an enclosing message will be wrong.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            if (m_has_type)
            {
                Serializer.WriteVarints(bw, 8);
                Serializer.WriteVarints(bw, type);
            }
            if (m_has_uid)
            {
                Serializer.WriteVarints(bw, 16);
                Serializer.WriteVarints(bw, uid);
            }
            if (m_has_agree)
            {
                Serializer.WriteVarints(bw, 24);
                Serializer.WriteVarints(bw, agree);
            }
            if (m_has_deckId)
            {
                Serializer.WriteVarints(bw, 32);
                Serializer.WriteVarints(bw, deckId);
            }
        }
        
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }
        
        /// <summary>
        /// If the same field number appears twice in the input, the second read overwrites the
        /// first, so the last value wins.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while(length > 0)
            {
                int vIn;
                length -= Serializer.ReadVarints(br, out vIn);
                byte tag = (byte)(vIn >> 3);
                switch(tag)
                {
                    case 1 :
                        length -= Serializer.ReadVarints(br, out m_type);
                        m_has_type = true;
                        break;
                    
                    case 2 :
                        length -= Serializer.ReadVarints(br, out m_uid);
                        m_has_uid = true;
                        break;
                    
                    case 3 :
                        length -= Serializer.ReadVarints(br, out m_agree);
                        m_has_agree = true;
                        break;
                    
                    case 4 :
                        length -= Serializer.ReadVarints(br, out m_deckId);
                        m_has_deckId = true;
                        break;
                    // Unknown keys are skipped rather than rejected, so input carrying extra
                    // fields still decodes the four known ones.
                    default: length -= Serializer.SkipField(br, vIn); break;
                }
            }
        }
        
        
    }
    /// <summary>
    /// Five varint fields (type, cardId, heroId, deckId and battleIndex) with keys 8 to 40 in steps
    /// of 8. All of them start at 0, with no -1 initial value in this class.
    /// </summary>
    public class C2S_FavorInfo : IProto
    {
        private int         __size;
        
        private bool        m_has_type;
        private int         m_type;
        public int type
        {
            get { return m_type;}
            set { m_type = value; m_has_type = true; __size = 0; }
        }
        
        private bool        m_has_cardId;
        private int         m_cardId;
        public int cardId
        {
            get { return m_cardId;}
            set { m_cardId = value; m_has_cardId = true; __size = 0; }
        }
        
        private bool        m_has_heroId;
        private int         m_heroId;
        public int heroId
        {
            get { return m_heroId;}
            set { m_heroId = value; m_has_heroId = true; __size = 0; }
        }
        
        private bool        m_has_deckId;
        private int         m_deckId;
        public int deckId
        {
            get { return m_deckId;}
            set { m_deckId = value; m_has_deckId = true; __size = 0; }
        }
        
        /// <summary>
        /// battleIndex is field 5, so its key is 40 = (5 &lt;&lt; 3) | 0.
        /// </summary>
        private bool        m_has_battleIndex;
        private int         m_battleIndex;
        public int battleIndex
        {
            get { return m_battleIndex;}
            set { m_battleIndex = value; m_has_battleIndex = true; __size = 0; }
        }
        

        public C2S_FavorInfo()
        {
        }
        
        public C2S_FavorInfo(byte[] data)
        {
            Deserialize(data);
        }
        
        /// <summary>
        /// For example, with only battleIndex = 3 set, this is the 1-byte key 40 plus the 1-byte
        /// value 3, which is 2 bytes. A message with all five fields set to small values gives 10.
        /// </summary>
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_type)
                    {
                        __size += Serializer.GetSize_Varints(8);
                        __size += Serializer.GetSize_Varints(type);
                    }
                    if (m_has_cardId)
                    {
                        __size += Serializer.GetSize_Varints(16);
                        __size += Serializer.GetSize_Varints(cardId);
                    }
                    if (m_has_heroId)
                    {
                        __size += Serializer.GetSize_Varints(24);
                        __size += Serializer.GetSize_Varints(heroId);
                    }
                    if (m_has_deckId)
                    {
                        __size += Serializer.GetSize_Varints(32);
                        __size += Serializer.GetSize_Varints(deckId);
                    }
                    if (m_has_battleIndex)
                    {
                        __size += Serializer.GetSize_Varints(40);
                        __size += Serializer.GetSize_Varints(battleIndex);
                    }
                }
                return __size;
            }
        }
        
        /// <summary>
        /// The whole message is built in memory before the array is returned.
        /// </summary>
        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        
        /// <summary>
        /// Flagged fields are emitted from field 1 up to field 5. The order the setters were called
        /// in has no effect on the output.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            if (m_has_type)
            {
                Serializer.WriteVarints(bw, 8);
                Serializer.WriteVarints(bw, type);
            }
            if (m_has_cardId)
            {
                Serializer.WriteVarints(bw, 16);
                Serializer.WriteVarints(bw, cardId);
            }
            if (m_has_heroId)
            {
                Serializer.WriteVarints(bw, 24);
                Serializer.WriteVarints(bw, heroId);
            }
            if (m_has_deckId)
            {
                Serializer.WriteVarints(bw, 32);
                Serializer.WriteVarints(bw, deckId);
            }
            if (m_has_battleIndex)
            {
                Serializer.WriteVarints(bw, 40);
                Serializer.WriteVarints(bw, battleIndex);
            }
        }
        
        /// <summary>
        /// The byte budget is the full array length, so any trailing bytes are treated as more
        /// fields.
        /// </summary>
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }
        
        /// <summary>
        /// Reading into the backing fields skips the setters, so a previously cached __size is not
        /// cleared by deserializing into a used instance.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while(length > 0)
            {
                int vIn;
                length -= Serializer.ReadVarints(br, out vIn);
                byte tag = (byte)(vIn >> 3);
                switch(tag)
                {
                    case 1 :
                        length -= Serializer.ReadVarints(br, out m_type);
                        m_has_type = true;
                        break;
                    
                    case 2 :
                        length -= Serializer.ReadVarints(br, out m_cardId);
                        m_has_cardId = true;
                        break;
                    
                    case 3 :
                        length -= Serializer.ReadVarints(br, out m_heroId);
                        m_has_heroId = true;
                        break;
                    
                    case 4 :
                        length -= Serializer.ReadVarints(br, out m_deckId);
                        m_has_deckId = true;
                        break;
                    
                    case 5 :
                        length -= Serializer.ReadVarints(br, out m_battleIndex);
                        m_has_battleIndex = true;
                        break;
                    // SkipField's return value is subtracted just like a known field's, so the
                    // loop's byte count stays accurate across fields it does not recognize.
                    default: length -= Serializer.SkipField(br, vIn); break;
                }
            }
        }
        
        
    }
    /// <summary>
    /// Two varint fields: targetUid is field 1 (key 8) and cardIndex is field 2 (key 16). Both
    /// start at 0, and neither has the -1 initial value that uid has in the friend messages.
    /// </summary>
    public class C2S_BattleGiveCard : IProto
    {
        private int         __size;
        
        private bool        m_has_targetUid;
        private int         m_targetUid;
        public int targetUid
        {
            get { return m_targetUid;}
            set { m_targetUid = value; m_has_targetUid = true; __size = 0; }
        }
        
        private bool        m_has_cardIndex;
        private int         m_cardIndex;
        public int cardIndex
        {
            get { return m_cardIndex;}
            set { m_cardIndex = value; m_has_cardIndex = true; __size = 0; }
        }
        

        public C2S_BattleGiveCard()
        {
        }
        
        public C2S_BattleGiveCard(byte[] data)
        {
            Deserialize(data);
        }
        
        /// <summary>
        /// This is at most two key-and-value pairs. With values below 128 it comes to 4 bytes, and
        /// it is 0 when nothing is set.
        /// </summary>
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_targetUid)
                    {
                        __size += Serializer.GetSize_Varints(8);
                        __size += Serializer.GetSize_Varints(targetUid);
                    }
                    if (m_has_cardIndex)
                    {
                        __size += Serializer.GetSize_Varints(16);
                        __size += Serializer.GetSize_Varints(cardIndex);
                    }
                }
                return __size;
            }
        }
        
        /// <summary>
        /// Wraps Serialize(bw) so callers get a standalone byte array.
        /// </summary>
        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        
        /// <summary>
        /// targetUid is written before cardIndex whenever both are flagged.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            if (m_has_targetUid)
            {
                Serializer.WriteVarints(bw, 8);
                Serializer.WriteVarints(bw, targetUid);
            }
            if (m_has_cardIndex)
            {
                Serializer.WriteVarints(bw, 16);
                Serializer.WriteVarints(bw, cardIndex);
            }
        }
        
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }
        
        /// <summary>
        /// Decoding does not depend on order. For example, for the bytes 16, 4, 8, 7 with length 4:
        /// key 16 gives tag 2, so cardIndex = 4, then key 8 gives tag 1, so targetUid = 7, and the
        /// budget reaches 0.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while(length > 0)
            {
                int vIn;
                length -= Serializer.ReadVarints(br, out vIn);
                byte tag = (byte)(vIn >> 3);
                switch(tag)
                {
                    case 1 :
                        length -= Serializer.ReadVarints(br, out m_targetUid);
                        m_has_targetUid = true;
                        break;
                    
                    case 2 :
                        length -= Serializer.ReadVarints(br, out m_cardIndex);
                        m_has_cardIndex = true;
                        break;
                    default: length -= Serializer.SkipField(br, vIn); break;
                }
            }
        }
        
        
    }
    /// <summary>
    /// Three varint fields (type, mailIndex and uid as fields 1 to 3) followed by two strings: head
    /// uses key 34 = (4 &lt;&lt; 3) | 2 and message uses key 42 = (5 &lt;&lt; 3) | 2. uid starts at
    /// 0 here, unlike in the friend messages.
    /// </summary>
    public class C2S_MailInfo : IProto
    {
        private int         __size;
        
        private bool        m_has_type;
        private int         m_type;
        public int type
        {
            get { return m_type;}
            set { m_type = value; m_has_type = true; __size = 0; }
        }
        
        private bool        m_has_mailIndex;
        private int         m_mailIndex;
        public int mailIndex
        {
            get { return m_mailIndex;}
            set { m_mailIndex = value; m_has_mailIndex = true; __size = 0; }
        }
        
        private bool        m_has_uid;
        private int         m_uid;
        public int uid
        {
            get { return m_uid;}
            set { m_uid = value; m_has_uid = true; __size = 0; }
        }
        
        private bool        m_has_head;
        private string      m_head;
        public string head
        {
            get { return m_head;}
            set { m_head = value; m_has_head = true; __size = 0; }
        }
        
        private bool        m_has_message;
        private string      m_message;
        public string message
        {
            get { return m_message;}
            set { m_message = value; m_has_message = true; __size = 0; }
        }
        

        public C2S_MailInfo()
        {
        }
        
        public C2S_MailInfo(byte[] data)
        {
            Deserialize(data);
        }
        
        /// <summary>
        /// String fields add whatever GetSize_String reports for the value. That must be the same
        /// count that WriteString emits and ReadString later consumes, or length prefixes in
        /// enclosing messages go wrong.
        /// </summary>
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_type)
                    {
                        __size += Serializer.GetSize_Varints(8);
                        __size += Serializer.GetSize_Varints(type);
                    }
                    if (m_has_mailIndex)
                    {
                        __size += Serializer.GetSize_Varints(16);
                        __size += Serializer.GetSize_Varints(mailIndex);
                    }
                    if (m_has_uid)
                    {
                        __size += Serializer.GetSize_Varints(24);
                        __size += Serializer.GetSize_Varints(uid);
                    }
                    if (m_has_head)
                    {
                        __size += Serializer.GetSize_Varints(34);
                        __size += Serializer.GetSize_String(head);
                    }
                    if (m_has_message)
                    {
                        __size += Serializer.GetSize_Varints(42);
                        __size += Serializer.GetSize_String(message);
                    }
                }
                return __size;
            }
        }
        
        /// <summary>
        /// Returns only this message's bytes, with no length prefix.
        /// </summary>
        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        
        /// <summary>
        /// The integer fields come first, then head, then message, following field numbers 1 to 5.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            if (m_has_type)
            {
                Serializer.WriteVarints(bw, 8);
                Serializer.WriteVarints(bw, type);
            }
            if (m_has_mailIndex)
            {
                Serializer.WriteVarints(bw, 16);
                Serializer.WriteVarints(bw, mailIndex);
            }
            if (m_has_uid)
            {
                Serializer.WriteVarints(bw, 24);
                Serializer.WriteVarints(bw, uid);
            }
            if (m_has_head)
            {
                Serializer.WriteVarints(bw, 34);
                Serializer.WriteString(bw, head);
            }
            if (m_has_message)
            {
                Serializer.WriteVarints(bw, 42);
                Serializer.WriteString(bw, message);
            }
        }
        
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }
        
        /// <summary>
        /// ReadString returns every byte it consumed for the string, and subtracting that keeps the
        /// loop aligned with the next key.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while(length > 0)
            {
                int vIn;
                length -= Serializer.ReadVarints(br, out vIn);
                byte tag = (byte)(vIn >> 3);
                switch(tag)
                {
                    case 1 :
                        length -= Serializer.ReadVarints(br, out m_type);
                        m_has_type = true;
                        break;
                    
                    case 2 :
                        length -= Serializer.ReadVarints(br, out m_mailIndex);
                        m_has_mailIndex = true;
                        break;
                    
                    case 3 :
                        length -= Serializer.ReadVarints(br, out m_uid);
                        m_has_uid = true;
                        break;
                    
                    // Tag 4 is head and tag 5 is message. This is the reverse of the key order
                    // only in the sense that their keys 34 and 42 both carry wire type 2.
                    case 4 :
                        length -= Serializer.ReadString(br, out m_head);
                        m_has_head = true;
                        break;
                    
                    case 5 :
                        length -= Serializer.ReadString(br, out m_message);
                        m_has_message = true;
                        break;
                    default: length -= Serializer.SkipField(br, vIn); break;
                }
            }
        }
        
        
    }
    /// <summary>
    /// A single string field, cdkey, which is field 1 with key 10 = (1 &lt;&lt; 3) | 2.
    /// </summary>
    public class C2S_CdKeyInfo : IProto
    {
        private int         __size;
        
        private bool        m_has_cdkey;
        private string      m_cdkey;
        public string cdkey
        {
            get { return m_cdkey;}
            set { m_cdkey = value; m_has_cdkey = true; __size = 0; }
        }
        

        public C2S_CdKeyInfo()
        {
        }
        
        public C2S_CdKeyInfo(byte[] data)
        {
            Deserialize(data);
        }
        
        /// <summary>
        /// When cdkey has never been assigned, the size stays 0 and Serialize writes nothing.
        /// </summary>
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_cdkey)
                    {
                        __size += Serializer.GetSize_Varints(10);
                        __size += Serializer.GetSize_String(cdkey);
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
        /// This emits either nothing or exactly one key followed by one string.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            if (m_has_cdkey)
            {
                Serializer.WriteVarints(bw, 10);
                Serializer.WriteString(bw, cdkey);
            }
        }
        
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }
        
        /// <summary>
        /// A second occurrence of field 1 in the input replaces the string read earlier.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while(length > 0)
            {
                int vIn;
                length -= Serializer.ReadVarints(br, out vIn);
                byte tag = (byte)(vIn >> 3);
                switch(tag)
                {
                    case 1 :
                        length -= Serializer.ReadString(br, out m_cdkey);
                        m_has_cdkey = true;
                        break;
                    default: length -= Serializer.SkipField(br, vIn); break;
                }
            }
        }
        
        
    }
    /// <summary>
    /// Eleven single-value fields plus two repeated ones: rewardList holds nested DrawReward
    /// messages (field 4, key 34) and playerList holds strings (field 8, key 66). The repeated
    /// fields have no presence flag. Each element is encoded under its own key, and an empty list
    /// contributes nothing.
    /// </summary>
    public class C2S_GMInfo : IProto
    {
        private int         __size;
        
        private bool        m_has_type;
        private int         m_type;
        public int type
        {
            get { return m_type;}
            set { m_type = value; m_has_type = true; __size = 0; }
        }
        
        private bool        m_has_head;
        private string      m_head;
        public string head
        {
            get { return m_head;}
            set { m_head = value; m_has_head = true; __size = 0; }
        }
        
        private bool        m_has_message;
        private string      m_message;
        public string message
        {
            get { return m_message;}
            set { m_message = value; m_has_message = true; __size = 0; }
        }
        
        /// <summary>
        /// Starts as an empty list, so the loops in __Size and Serialize can run before anything is
        /// added.
        /// </summary>
        private List<DrawReward> m_rewardList = new List<DrawReward>();
        public List<DrawReward> rewardList
        {
            // The getter returns a copy made by ToList(), so editing the returned list neither
            // changes the message nor clears the cache; use the rewardList_ methods instead. The
            // setter keeps the caller's list instance itself and clears the cache.
            get { return m_rewardList.ToList();}
            set { m_rewardList = value; __size = 0; }
        }
        public int rewardList_Count
        {
            get { return m_rewardList.Count; }
        }
        /// <summary>
        /// Uses List indexing, so an index outside 0 to Count - 1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public DrawReward rewardList_Get(int idx)
        {
            return m_rewardList[idx];
        }
        /// <summary>
        /// Replacing an element clears the cached size, because the new reward may encode to a
        /// different length.
        /// </summary>
        public void rewardList_Set(int idx, DrawReward _val)
        {
            m_rewardList[idx] = _val;
            __size = 0;
        }
        public void rewardList_Remove(int idx)
        {
            m_rewardList.RemoveAt(idx);
            __size = 0;
        }
        /// <summary>
        /// Added items are encoded in list order, after any entries already present.
        /// </summary>
        public void rewardList_Add(DrawReward _val)
        {
            m_rewardList.Add(_val);
            __size = 0;
        }
        
        private bool        m_has_startTime;
        private int         m_startTime;
        public int startTime
        {
            get { return m_startTime;}
            set { m_startTime = value; m_has_startTime = true; __size = 0; }
        }
        
        private bool        m_has_endTime;
        private int         m_endTime;
        public int endTime
        {
            get { return m_endTime;}
            set { m_endTime = value; m_has_endTime = true; __size = 0; }
        }
        
        private bool        m_has_loopTime;
        private int         m_loopTime;
        public int loopTime
        {
            get { return m_loopTime;}
            set { m_loopTime = value; m_has_loopTime = true; __size = 0; }
        }
        
        /// <summary>
        /// Follows the same rules as m_rewardList, but each entry is a plain string encoded as its
        /// own field-8 entry.
        /// </summary>
        private List<string> m_playerList = new List<string>();
        public List<string> playerList
        {
            // Returns a snapshot copy; changes made to it never reach the encoded message.
            get { return m_playerList.ToList();}
            set { m_playerList = value; __size = 0; }
        }
        public int playerList_Count
        {
            get { return m_playerList.Count; }
        }
        public string playerList_Get(int idx)
        {
            return m_playerList[idx];
        }
        public void playerList_Set(int idx, string _val)
        {
            m_playerList[idx] = _val;
            __size = 0;
        }
        public void playerList_Remove(int idx)
        {
            m_playerList.RemoveAt(idx);
            __size = 0;
        }
        /// <summary>
        /// Every added string becomes one more key-66 entry on the wire, and duplicate names are
        /// kept.
        /// </summary>
        public void playerList_Add(string _val)
        {
            m_playerList.Add(_val);
            __size = 0;
        }
        
        private bool        m_has_num;
        private int         m_num;
        public int num
        {
            get { return m_num;}
            set { m_num = value; m_has_num = true; __size = 0; }
        }
        
        private bool        m_has_cdKeyType;
        private int         m_cdKeyType;
        public int cdKeyType
        {
            get { return m_cdKeyType;}
            set { m_cdKeyType = value; m_has_cdKeyType = true; __size = 0; }
        }
        
        private bool        m_has_blackTime;
        private int         m_blackTime;
        public int blackTime
        {
            get { return m_blackTime;}
            set { m_blackTime = value; m_has_blackTime = true; __size = 0; }
        }
        
        private bool        m_has_stageId;
        private int         m_stageId;
        public int stageId
        {
            get { return m_stageId;}
            set { m_stageId = value; m_has_stageId = true; __size = 0; }
        }
        
        private bool        m_has_randomKey;
        private string      m_randomKey;
        public string randomKey
        {
            get { return m_randomKey;}
            set { m_randomKey = value; m_has_randomKey = true; __size = 0; }
        }
        

        public C2S_GMInfo()
        {
        }
        
        public C2S_GMInfo(byte[] data)
        {
            Deserialize(data);
        }
        
        /// <summary>
        /// The fields are summed in field-number order, with the two lists placed at their field
        /// positions (4 and 8). Each list adds one key per element, so a list with three players
        /// adds three key-66 bytes plus three string sizes.
        /// </summary>
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_type)
                    {
                        __size += Serializer.GetSize_Varints(8);
                        __size += Serializer.GetSize_Varints(type);
                    }
                    if (m_has_head)
                    {
                        __size += Serializer.GetSize_Varints(18);
                        __size += Serializer.GetSize_String(head);
                    }
                    if (m_has_message)
                    {
                        __size += Serializer.GetSize_Varints(26);
                        __size += Serializer.GetSize_String(message);
                    }
                    // Each reward costs key 34, plus a varint holding its own __Size, plus that
                    // many body bytes. For example, a reward whose __Size is 6 adds 1 + 1 + 6 = 8.
                    foreach (DrawReward xx in m_rewardList)
                    {
                        __size += Serializer.GetSize_Varints(34);
                        __size += Serializer.GetSize_Varints(xx.__Size);
                        __size += xx.__Size;
                    }
                    if (m_has_startTime)
                    {
                        __size += Serializer.GetSize_Varints(40);
                        __size += Serializer.GetSize_Varints(startTime);
                    }
                    if (m_has_endTime)
                    {
                        __size += Serializer.GetSize_Varints(48);
                        __size += Serializer.GetSize_Varints(endTime);
                    }
                    if (m_has_loopTime)
                    {
                        __size += Serializer.GetSize_Varints(56);
                        __size += Serializer.GetSize_Varints(loopTime);
                    }
                    // 66 is (8 << 3) | 2: one string-type key for every entry in playerList.
                    foreach (string xx in m_playerList)
                    {
                        __size += Serializer.GetSize_Varints(66);
                        __size += Serializer.GetSize_String(xx);
                    }
                    if (m_has_num)
                    {
                        __size += Serializer.GetSize_Varints(72);
                        __size += Serializer.GetSize_Varints(num);
                    }
                    if (m_has_cdKeyType)
                    {
                        __size += Serializer.GetSize_Varints(80);
                        __size += Serializer.GetSize_Varints(cdKeyType);
                    }
                    if (m_has_blackTime)
                    {
                        __size += Serializer.GetSize_Varints(88);
                        __size += Serializer.GetSize_Varints(blackTime);
                    }
                    if (m_has_stageId)
                    {
                        __size += Serializer.GetSize_Varints(96);
                        __size += Serializer.GetSize_Varints(stageId);
                    }
                    if (m_has_randomKey)
                    {
                        // 106 is (13 << 3) | 2. This is the last field, and the only string after
                        // the lists.
                        __size += Serializer.GetSize_Varints(106);
                        __size += Serializer.GetSize_String(randomKey);
                    }
                }
                return __size;
            }
        }
        
        /// <summary>
        /// Encodes every flagged field and every list entry into a new array.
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
            if (m_has_type)
            {
                Serializer.WriteVarints(bw, 8);
                Serializer.WriteVarints(bw, type);
            }
            if (m_has_head)
            {
                Serializer.WriteVarints(bw, 18);
                Serializer.WriteString(bw, head);
            }
            if (m_has_message)
            {
                Serializer.WriteVarints(bw, 26);
                Serializer.WriteString(bw, message);
            }
            // Each reward is written as its key, then a length prefix taken from xx.__Size, then
            // its body. Deserialize trusts that prefix to know where the reward ends, so it must
            // match the bytes xx.Serialize writes.
            foreach (DrawReward xx in m_rewardList)
            {
                Serializer.WriteVarints(bw, 34);
                Serializer.WriteVarints(bw, xx.__Size);
                xx.Serialize(bw);
            }
            if (m_has_startTime)
            {
                Serializer.WriteVarints(bw, 40);
                Serializer.WriteVarints(bw, startTime);
            }
            if (m_has_endTime)
            {
                Serializer.WriteVarints(bw, 48);
                Serializer.WriteVarints(bw, endTime);
            }
            if (m_has_loopTime)
            {
                Serializer.WriteVarints(bw, 56);
                Serializer.WriteVarints(bw, loopTime);
            }
            // Strings are written one key at a time, in list order, so decoding rebuilds the same
            // order.
            foreach (string xx in m_playerList)
            {
                Serializer.WriteVarints(bw, 66);
                Serializer.WriteString(bw, xx);
            }
            if (m_has_num)
            {
                Serializer.WriteVarints(bw, 72);
                Serializer.WriteVarints(bw, num);
            }
            if (m_has_cdKeyType)
            {
                Serializer.WriteVarints(bw, 80);
                Serializer.WriteVarints(bw, cdKeyType);
            }
            if (m_has_blackTime)
            {
                Serializer.WriteVarints(bw, 88);
                Serializer.WriteVarints(bw, blackTime);
            }
            if (m_has_stageId)
            {
                Serializer.WriteVarints(bw, 96);
                Serializer.WriteVarints(bw, stageId);
            }
            if (m_has_randomKey)
            {
                Serializer.WriteVarints(bw, 106);
                Serializer.WriteString(bw, randomKey);
            }
        }
        
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }
        
        /// <summary>
        /// Repeated fields are appended as they arrive and never cleared first. Deserializing into
        /// an instance that already has entries keeps the old entries ahead of the new ones.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while(length > 0)
            {
                int vIn;
                length -= Serializer.ReadVarints(br, out vIn);
                byte tag = (byte)(vIn >> 3);
                switch(tag)
                {
                    case 1 :
                        length -= Serializer.ReadVarints(br, out m_type);
                        m_has_type = true;
                        break;
                    
                    case 2 :
                        length -= Serializer.ReadString(br, out m_head);
                        m_has_head = true;
                        break;
                    
                    case 3 :
                        length -= Serializer.ReadString(br, out m_message);
                        m_has_message = true;
                        break;
                    
                    case 4 :
                        // The nested reward is read from the same reader. It is given its length
                        // prefix as its own budget, and then that length is subtracted here. For
                        // example, for the bytes 34, 6 followed by a 6-byte body: the key uses 1
                        // byte, the prefix uses 1 and the body uses 6, so 8 bytes come off the
                        // budget in total.
                        int message_rewardList;
                        length -= Serializer.ReadVarints(br, out message_rewardList);
                        DrawReward message_instance_rewardList = new DrawReward ();
                        // DrawReward.Deserialize returns nothing, so the outer budget relies on it
                        // reading exactly message_rewardList bytes before the next key is read.
                        message_instance_rewardList.Deserialize(br, message_rewardList);
                        length -= message_rewardList;
                        m_rewardList.Add(message_instance_rewardList);
                        break;
                    
                    case 5 :
                        length -= Serializer.ReadVarints(br, out m_startTime);
                        m_has_startTime = true;
                        break;
                    
                    case 6 :
                        length -= Serializer.ReadVarints(br, out m_endTime);
                        m_has_endTime = true;
                        break;
                    
                    case 7 :
                        length -= Serializer.ReadVarints(br, out m_loopTime);
                        m_has_loopTime = true;
                        break;
                    
                    case 8 :
                        // Each field-8 key holds a single string, which is appended. Repeated
                        // names in the input give repeated entries.
                        string playerList;
                        length -= Serializer.ReadString(br, out playerList);
                        m_playerList.Add(playerList);
                        break;
                    
                    case 9 :
                        length -= Serializer.ReadVarints(br, out m_num);
                        m_has_num = true;
                        break;
                    
                    case 10 :
                        length -= Serializer.ReadVarints(br, out m_cdKeyType);
                        m_has_cdKeyType = true;
                        break;
                    
                    case 11 :
                        length -= Serializer.ReadVarints(br, out m_blackTime);
                        m_has_blackTime = true;
                        break;
                    
                    case 12 :
                        length -= Serializer.ReadVarints(br, out m_stageId);
                        m_has_stageId = true;
                        break;
                    
                    case 13 :
                        length -= Serializer.ReadString(br, out m_randomKey);
                        m_has_randomKey = true;
                        break;
                    // Unknown fields, including any numbered above 13, are skipped by their wire
                    // type, and the bytes skipped are deducted from the remaining length.
                    default: length -= Serializer.SkipField(br, vIn); break;
                }
            }
        }
        
        
    }
}
