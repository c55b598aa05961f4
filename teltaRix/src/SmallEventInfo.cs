/*
 * Represents one small event: scalar ints, an attacker string, string and int lists, and nested
 * HandCard and BattleCard messages, all in the tagged varint format. Scalars are emitted only when
 * their has-flag is set, and repeated fields emit one tagged entry per element. A nested message
 * is written as its tag, a varint length taken from the child's __Size, then the child's own
 * bytes. __Size mirrors Serialize field for field and is cached in __size until a setter or list
 * method clears it. Deserialize reads the same layout back, handing each nested payload's byte
 * count to a new child's Deserialize.
 */
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace teltaRix {
    public class SmallEventInfo:IProto{
        /// <summary>
        /// Cached encoded length; 0 means recount on the next __Size read.
        /// </summary>
        int __size;

        private bool m_has_attacker = false;
        /// <summary>
        /// The only scalar string, encoded length-delimited under tag 10 (field 1, wire type 2).
        /// </summary>
        string m_attacker;
        public string attacker{
            get{return m_attacker;}
            set{
                m_attacker = value;
                m_has_attacker = true;
                __size = 0;
            }
        }
        private bool m_has_effect = false;
        int m_effect;
        public int effect{
            get{return m_effect;}
            set{
                m_effect = value;
                m_has_effect = true;
                __size = 0;
            }
        }
        private bool m_has_canAtk = false;
        /// <summary>
        /// Starts at 1 with the flag still false, so a new instance reports canAtk 1 but does not
        /// encode it; a decoder that meets no field 3 also keeps 1.
        /// </summary>
        int m_canAtk = 1;
        public int canAtk{
            get{return m_canAtk;}
            set{
                m_canAtk = value;
                m_has_canAtk = true;
                __size = 0;
            }
        }
        /// <summary>
        /// Nested hand cards, one length-prefixed entry per element under tag 34 (field 4, wire
        /// type 2).
        /// </summary>
        List<HandCard> m_handCards = new List<HandCard>();
        public List<HandCard> handCards{
            // Returns a ToList copy, so editing the result changes neither the message nor the
            // cached size; the same holds for every list getter below.
            get{return m_handCards.ToList();}
            set{
                m_handCards = value;
                __size = 0;
            }
        }
        public int handCards_Count {
            get{return m_handCards.Count;}
        }
        public HandCard handCards_Get(int idx){
            // Returns the stored HandCard object itself; only the list is copied by the getter,
            // not its elements.
            return m_handCards[idx];
        }
        public void handCards_Set(int idx, HandCard _val){
            // idx outside 0..handCards_Count-1 makes List<T> throw ArgumentOutOfRangeException;
            // the same applies to every _Get, _Set and _Remove here.
            m_handCards[idx] = _val;
            __size = 0;
        }
        public void handCards_Remove(int idx) {
            m_handCards.RemoveAt(idx);
            __size = 0;
        }
        public void handCards_Add(HandCard _val){
            m_handCards.Add(_val);
            __size = 0;
        }

        private bool m_has_failed = false;
        int m_failed;
        public int failed{
            get{return m_failed;}
            set{
                m_failed = value;
                m_has_failed = true;
                __size = 0;
            }
        }
        /// <summary>
        /// Each string becomes its own length-delimited entry under tag 50 (field 6, wire type 2).
        /// </summary>
        List<string> m_ImmTargetList = new List<string>();
        public List<string> ImmTargetList{
            get{return m_ImmTargetList.ToList();}
            set{
                m_ImmTargetList = value;
                __size = 0;
            }
        }
        public int ImmTargetList_Count {
            get{return m_ImmTargetList.Count;}
        }
        public string ImmTargetList_Get(int idx){
            return m_ImmTargetList[idx];
        }
        public void ImmTargetList_Set(int idx, string _val){
            m_ImmTargetList[idx] = _val;
            __size = 0;
        }
        public void ImmTargetList_Remove(int idx) {
            m_ImmTargetList.RemoveAt(idx);
            __size = 0;
        }
        public void ImmTargetList_Add(string _val){
            m_ImmTargetList.Add(_val);
            __size = 0;
        }
        /// <summary>
        /// Integers encoded unpacked, one tag 56 (field 7) per value.
        /// </summary>
        List<int> m_removeHandCardList = new List<int>();
        public List<int> removeHandCardList{
            get{return m_removeHandCardList.ToList();}
            set{
                m_removeHandCardList = value;
                __size = 0;
            }
        }
        public int removeHandCardList_Count {
            get{return m_removeHandCardList.Count;}
        }
        public int removeHandCardList_Get(int idx){
            return m_removeHandCardList[idx];
        }
        public void removeHandCardList_Set(int idx, int _val){
            m_removeHandCardList[idx] = _val;
            __size = 0;
        }
        public void removeHandCardList_Remove(int idx) {
            m_removeHandCardList.RemoveAt(idx);
            __size = 0;
        }
        public void removeHandCardList_Add(int _val){
            m_removeHandCardList.Add(_val);
            __size = 0;
        }
        /// <summary>
        /// Nested BattleCard messages, using the same length-prefix scheme as handCards under tag
        /// 66 (field 8, wire type 2).
        /// </summary>
        List<BattleCard> m_battleCards = new List<BattleCard>();
        public List<BattleCard> battleCards{
            get{return m_battleCards.ToList();}
            set{
                m_battleCards = value;
                __size = 0;
            }
        }
        public int battleCards_Count {
            get{return m_battleCards.Count;}
        }
        public BattleCard battleCards_Get(int idx){
            return m_battleCards[idx];
        }
        public void battleCards_Set(int idx, BattleCard _val){
            m_battleCards[idx] = _val;
            __size = 0;
        }
        public void battleCards_Remove(int idx) {
            m_battleCards.RemoveAt(idx);
            __size = 0;
        }
        public void battleCards_Add(BattleCard _val){
            m_battleCards.Add(_val);
            __size = 0;
        }
        /// <summary>
        /// Unpacked ints under tag 72 (field 9).
        /// </summary>
        List<int> m_addBuffs = new List<int>();
        public List<int> addBuffs{
            get{return m_addBuffs.ToList();}
            set{
                m_addBuffs = value;
                __size = 0;
            }
        }
        public int addBuffs_Count {
            get{return m_addBuffs.Count;}
        }
        public int addBuffs_Get(int idx){
            return m_addBuffs[idx];
        }
        public void addBuffs_Set(int idx, int _val){
            m_addBuffs[idx] = _val;
            __size = 0;
        }
        public void addBuffs_Remove(int idx) {
            m_addBuffs.RemoveAt(idx);
            __size = 0;
        }
        public void addBuffs_Add(int _val){
            m_addBuffs.Add(_val);
            __size = 0;
        }

        private bool m_has_suckBlood = false;
        int m_suckBlood;
        public int suckBlood{
            get{return m_suckBlood;}
            set{
                m_suckBlood = value;
                m_has_suckBlood = true;
                __size = 0;
            }
        }
        /// <summary>
        /// Unpacked ints under tag 88 (field 11).
        /// </summary>
        List<int> m_bossEvents = new List<int>();
        public List<int> bossEvents{
            get{return m_bossEvents.ToList();}
            set{
                m_bossEvents = value;
                __size = 0;
            }
        }
        public int bossEvents_Count {
            get{return m_bossEvents.Count;}
        }
        public int bossEvents_Get(int idx){
            return m_bossEvents[idx];
        }
        public void bossEvents_Set(int idx, int _val){
            m_bossEvents[idx] = _val;
            __size = 0;
        }
        public void bossEvents_Remove(int idx) {
            m_bossEvents.RemoveAt(idx);
            __size = 0;
        }
        public void bossEvents_Add(int _val){
            m_bossEvents.Add(_val);
            __size = 0;
        }

        private bool m_has_suckBlood2 = false;
        int m_suckBlood2;
        public int suckBlood2{
            get{return m_suckBlood2;}
            set{
                m_suckBlood2 = value;
                m_has_suckBlood2 = true;
                __size = 0;
            }
        }
        private bool m_has_playerHp = false;
        int m_playerHp;
        public int playerHp{
            get{return m_playerHp;}
            set{
                m_playerHp = value;
                m_has_playerHp = true;
                __size = 0;
            }
        }
        private bool m_has_playerHp2 = false;
        int m_playerHp2;
        public int playerHp2{
            get{return m_playerHp2;}
            set{
                m_playerHp2 = value;
                m_has_playerHp2 = true;
                __size = 0;
            }
        }
        private bool m_has_buffId = false;
        int m_buffId;
        public int buffId{
            get{return m_buffId;}
            set{
                m_buffId = value;
                m_has_buffId = true;
                __size = 0;
            }
        }
        public SmallEventInfo(){
        }
        /// <summary>
        /// Treats the whole array as one SmallEventInfo; an empty array leaves every default,
        /// including canAtk 1.
        /// </summary>
        public SmallEventInfo(byte[] data){
            Deserialize(data);
        }
        public int __Size {
        get {
            // Returns the stored total when nonzero; every setter and list method zeroes __size
            // first so that a change forces this recount.
            if (__size != 0) return __size;
            if (m_has_attacker){
                __size += Serializer.GetSize_Varints(10/*Tag: attacker*/);
                // Sized with GetSize_String to pair with the WriteString call in Serialize.
                __size += Serializer.GetSize_String(attacker);
            }
            if (m_has_effect){
                __size += Serializer.GetSize_Varints(16/*Tag: effect*/);
                __size += Serializer.GetSize_Varints(effect);
            }
            if (m_has_canAtk){
                __size += Serializer.GetSize_Varints(24/*Tag: canAtk*/);
                __size += Serializer.GetSize_Varints(canAtk);
            }
            {
                foreach( var item in m_handCards){
                    // A nested entry costs tag 34, plus the varint of the child's size, plus the
                    // child's bytes. For example, a HandCard whose __Size is 6 adds one tag, the
                    // length varint for 6, and 6 more bytes.
                    __size += Serializer.GetSize_Varints(34/*Tag: handCards*/);
                    // __Size is read twice. The child's own cache answers the second read unless
                    // its size is 0.
                    __size += Serializer.GetSize_Varints(item.__Size);
                    __size += item.__Size;
                }
            }
            if (m_has_failed){
                __size += Serializer.GetSize_Varints(40/*Tag: failed*/);
                __size += Serializer.GetSize_Varints(failed);
            }
            {
                foreach( var item in m_ImmTargetList){
                    __size += Serializer.GetSize_Varints(50/*Tag: ImmTargetList*/);
                    // Every string pays its own tag, so an empty list adds nothing.
                    __size += Serializer.GetSize_String(item);
                }
            }
            {
                foreach( var item in m_removeHandCardList){
                    __size += Serializer.GetSize_Varints(56/*Tag: removeHandCardList*/);
                    __size += Serializer.GetSize_Varints(item);
                }
            }
            {
                foreach( var item in m_battleCards){
                    __size += Serializer.GetSize_Varints(66/*Tag: battleCards*/);
                    // BattleCard's __Size must match what its Serialize writes, since this number
                    // becomes the length prefix the decoder relies on.
                    __size += Serializer.GetSize_Varints(item.__Size);
                    __size += item.__Size;
                }
            }
            {
                foreach( var item in m_addBuffs){
                    __size += Serializer.GetSize_Varints(72/*Tag: addBuffs*/);
                    __size += Serializer.GetSize_Varints(item);
                }
            }
            if (m_has_suckBlood){
                __size += Serializer.GetSize_Varints(80/*Tag: suckBlood*/);
                __size += Serializer.GetSize_Varints(suckBlood);
            }
            {
                foreach( var item in m_bossEvents){
                    __size += Serializer.GetSize_Varints(88/*Tag: bossEvents*/);
                    __size += Serializer.GetSize_Varints(item);
                }
            }
            if (m_has_suckBlood2){
                __size += Serializer.GetSize_Varints(96/*Tag: suckBlood2*/);
                __size += Serializer.GetSize_Varints(suckBlood2);
            }
            if (m_has_playerHp){
                __size += Serializer.GetSize_Varints(104/*Tag: playerHp*/);
                __size += Serializer.GetSize_Varints(playerHp);
            }
            if (m_has_playerHp2){
                __size += Serializer.GetSize_Varints(112/*Tag: playerHp2*/);
                __size += Serializer.GetSize_Varints(playerHp2);
            }
            if (m_has_buffId){
                __size += Serializer.GetSize_Varints(120/*Tag: buffId*/);
                __size += Serializer.GetSize_Varints(buffId);
            }

            return __size;
        }
        }
        public byte[] Serialize(){
            // Encodes through the BinaryWriter overload into a fresh MemoryStream and returns a
            // new array.
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        /// <summary>
        /// Writes fields in field-number order with exactly the conditions used in __Size, so the
        /// bytes produced equal the size reported.
        /// </summary>
        public void Serialize(BinaryWriter bw){
            if (m_has_attacker){
                Serializer.WriteVarints(bw, 10/*Tag: attacker*/);
                Serializer.WriteString(bw, attacker);
            }
            if (m_has_effect){
                Serializer.WriteVarints(bw, 16/*Tag: effect*/);
                Serializer.WriteVarints(bw, effect);
            }
            if (m_has_canAtk){
                Serializer.WriteVarints(bw, 24/*Tag: canAtk*/);
                Serializer.WriteVarints(bw, canAtk);
            }
            {
                foreach( var item in m_handCards){
                    Serializer.WriteVarints(bw, 34/*Tag: handCards*/);
                    // The child's __Size is written as the length prefix before its bytes. If it
                    // differs from what item.Serialize emits, the decoder splits the stream at the
                    // wrong place.
                    Serializer.WriteVarints(bw, item.__Size);
                    item.Serialize(bw);
                }
            }
            if (m_has_failed){
                Serializer.WriteVarints(bw, 40/*Tag: failed*/);
                Serializer.WriteVarints(bw, failed);
            }
            {
                foreach( var item in m_ImmTargetList){
                    Serializer.WriteVarints(bw, 50/*Tag: ImmTargetList*/);
                    Serializer.WriteString(bw, item);
                }
            }
            {
                foreach( var item in m_removeHandCardList){
                    Serializer.WriteVarints(bw, 56/*Tag: removeHandCardList*/);
                    Serializer.WriteVarints(bw, item);
                }
            }
            {
                foreach( var item in m_battleCards){
                    Serializer.WriteVarints(bw, 66/*Tag: battleCards*/);
                    // Same prefix-then-payload layout as handCards.
                    Serializer.WriteVarints(bw, item.__Size);
                    item.Serialize(bw);
                }
            }
            {
                foreach( var item in m_addBuffs){
                    Serializer.WriteVarints(bw, 72/*Tag: addBuffs*/);
                    Serializer.WriteVarints(bw, item);
                }
            }
            if (m_has_suckBlood){
                Serializer.WriteVarints(bw, 80/*Tag: suckBlood*/);
                Serializer.WriteVarints(bw, suckBlood);
            }
            {
                foreach( var item in m_bossEvents){
                    Serializer.WriteVarints(bw, 88/*Tag: bossEvents*/);
                    Serializer.WriteVarints(bw, item);
                }
            }
            if (m_has_suckBlood2){
                Serializer.WriteVarints(bw, 96/*Tag: suckBlood2*/);
                Serializer.WriteVarints(bw, suckBlood2);
            }
            if (m_has_playerHp){
                Serializer.WriteVarints(bw, 104/*Tag: playerHp*/);
                Serializer.WriteVarints(bw, playerHp);
            }
            if (m_has_playerHp2){
                Serializer.WriteVarints(bw, 112/*Tag: playerHp2*/);
                Serializer.WriteVarints(bw, playerHp2);
            }
            if (m_has_buffId){
                Serializer.WriteVarints(bw, 120/*Tag: buffId*/);
                Serializer.WriteVarints(bw, buffId);
            }
        }

        public void Deserialize(byte[] data){
            // A null array makes the MemoryStream constructor throw ArgumentNullException.
            System.IO.MemoryStream ms = new System.IO.MemoryStream(data);
            System.IO.BinaryReader br = new System.IO.BinaryReader(ms);
            Deserialize(br, data.Length);
        }
        /// <summary>
        /// length is this message's remaining byte budget. Each read's returned count is subtracted
        /// until length reaches 0 or below, and nested reads consume from the same reader.
        /// </summary>
        public void Deserialize(BinaryReader br, int length){
            while(length > 0){
                length -= Serializer.ReadVarints(br, out int val);
                byte field = (byte)(val >> 3);
                // A tag with an unknown field number has its value skipped by its wire type.
                switch (field){
                case 1: /*attacker*/
                    // ReadString's return is subtracted like the varint reads; the flag is raised
                    // by hand because the setter is bypassed.
                    length -= Serializer.ReadString(br, out m_attacker);
                    m_has_attacker = true;
                    break;
                case 2: /*effect*/
                    length -= Serializer.ReadVarints(br, out m_effect);
                    m_has_effect = true;
                    break;
                case 3: /*canAtk*/
                    length -= Serializer.ReadVarints(br, out m_canAtk);
                    m_has_canAtk = true;
                    break;
                case 4: /*handCards*/
                    // Reads the nested byte count and gives a fresh HandCard exactly that budget
                    // on the shared reader, then subtracts it here. With a prefix of 6, length
                    // drops by 6 plus the prefix's own size.
                    length -= Serializer.ReadVarints(br, out int __handCards_size);
                    HandCard __handCards = new HandCard();
                    __handCards.Deserialize(br, __handCards_size);
                    length -= __handCards_size;
                    // Appended, so decoding into an instance that already holds hand cards adds to
                    // them; the same is true of every repeated field below.
                    m_handCards.Add(__handCards);
                    break;
                case 5: /*failed*/
                    length -= Serializer.ReadVarints(br, out m_failed);
                    m_has_failed = true;
                    break;
                case 6: /*ImmTargetList*/
                    length -= Serializer.ReadString(br, out string __ImmTargetList);
                    m_ImmTargetList.Add(__ImmTargetList);
                    break;
                case 7: /*removeHandCardList*/
                    length -= Serializer.ReadVarints(br, out int __removeHandCardList);
                    m_removeHandCardList.Add(__removeHandCardList);
                    break;
                case 8: /*battleCards*/
                    // BattleCard is decoded the same way: its length prefix becomes the child's
                    // budget and is then taken off this message's length.
                    length -= Serializer.ReadVarints(br, out int __battleCards_size);
                    BattleCard __battleCards = new BattleCard();
                    __battleCards.Deserialize(br, __battleCards_size);
                    length -= __battleCards_size;
                    m_battleCards.Add(__battleCards);
                    break;
                case 9: /*addBuffs*/
                    length -= Serializer.ReadVarints(br, out int __addBuffs);
                    m_addBuffs.Add(__addBuffs);
                    break;
                case 10: /*suckBlood*/
                    // Scalars read into backing fields directly; a later entry with the same field
                    // number overwrites the earlier one.
                    length -= Serializer.ReadVarints(br, out m_suckBlood);
                    m_has_suckBlood = true;
                    break;
                case 11: /*bossEvents*/
                    length -= Serializer.ReadVarints(br, out int __bossEvents);
                    m_bossEvents.Add(__bossEvents);
                    break;
                case 12: /*suckBlood2*/
                    length -= Serializer.ReadVarints(br, out m_suckBlood2);
                    m_has_suckBlood2 = true;
                    break;
                case 13: /*playerHp*/
                    length -= Serializer.ReadVarints(br, out m_playerHp);
                    m_has_playerHp = true;
                    break;
                case 14: /*playerHp2*/
                    length -= Serializer.ReadVarints(br, out m_playerHp2);
                    m_has_playerHp2 = true;
                    break;
                case 15: /*buffId*/
                    length -= Serializer.ReadVarints(br, out m_buffId);
                    m_has_buffId = true;
                    break;
                default: length -= Serializer.SkipField(br, val); break;
                }
            }
        }
    }
}
