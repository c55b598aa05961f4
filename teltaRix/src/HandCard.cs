/*
 * Holds one hand card's integer fields plus a list of equip ids, and converts them to and from a
 * tagged varint byte format. Each scalar setter raises a has-flag, and __Size and Serialize
 * include only flagged scalars. Every equipList entry is written as its own tagged value. __Size
 * keeps its total in __size until a setter or list method sets it back to 0. Deserialize reads
 * tag/value pairs until its byte budget is used up, filling the backing fields directly and
 * raising the same flags.
 */
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace teltaRix {
    public class HandCard:IProto{
        /// <summary>
        /// Cached encoded length. 0 means "not computed", so an instance with no flagged field and
        /// no equip ids recounts (to 0) on every read.
        /// </summary>
        int __size;
        /// <summary>
        /// Becomes true on the first assignment, even of 0, and nothing in this class sets it back,
        /// so an explicitly set 0 is still encoded while a never-set cardId is left out.
        /// </summary>
        private bool m_has_cardId = false;
        int m_cardId;
        public int cardId{
            get{return m_cardId;}
            set{
                m_cardId = value;
                m_has_cardId = true;
                __size = 0;
            }
        }
        private bool m_has_cardIndex = false;
        int m_cardIndex;
        public int cardIndex{
            get{return m_cardIndex;}
            set{
                m_cardIndex = value;
                m_has_cardIndex = true;
                __size = 0;
            }
        }
        private bool m_has_cost = false;
        int m_cost;
        public int cost{
            get{return m_cost;}
            set{
                m_cost = value;
                m_has_cost = true;
                __size = 0;
            }
        }
        private bool m_has_Atk = false;
        int m_Atk;
        public int Atk{
            get{return m_Atk;}
            set{
                m_Atk = value;
                m_has_Atk = true;
                __size = 0;
            }
        }
        private bool m_has_Def = false;
        int m_Def;
        public int Def{
            get{return m_Def;}
            set{
                m_Def = value;
                m_has_Def = true;
                __size = 0;
            }
        }
        private bool m_has_damage = false;
        int m_damage;
        public int damage{
            get{return m_damage;}
            set{
                m_damage = value;
                m_has_damage = true;
                __size = 0;
            }
        }
        private bool m_has_uid = false;
        int m_uid;
        public int uid{
            get{return m_uid;}
            set{
                m_uid = value;
                m_has_uid = true;
                __size = 0;
            }
        }
        private bool m_has_bHero = false;
        int m_bHero;
        public int bHero{
            get{return m_bHero;}
            set{
                m_bHero = value;
                m_has_bHero = true;
                __size = 0;
            }
        }
        /// <summary>
        /// Equip ids, encoded unpacked: one tag plus one varint per element, so an empty list adds
        /// no bytes.
        /// </summary>
        List<int> m_equipList = new List<int>();
        public List<int> equipList{
            // Returns a new list built by ToList, so Add or Remove on the result neither reaches
            // m_equipList nor clears __size; the equipList_ methods below change the stored list.
            get{return m_equipList.ToList();}
            set{
                // Stores the passed list object as it is and clears the cache once, at assignment.
                m_equipList = value;
                __size = 0;
            }
        }
        public int equipList_Count {
            get{return m_equipList.Count;}
        }
        /// <summary>
        /// idx must be in 0..equipList_Count-1, or List&lt;int&gt; throws
        /// ArgumentOutOfRangeException; the same holds for Set and Remove.
        /// </summary>
        public int equipList_Get(int idx){
            return m_equipList[idx];
        }
        public void equipList_Set(int idx, int _val){
            m_equipList[idx] = _val;
            __size = 0;
        }
        public void equipList_Remove(int idx) {
            m_equipList.RemoveAt(idx);
            __size = 0;
        }
        public void equipList_Add(int _val){
            m_equipList.Add(_val);
            __size = 0;
        }
        public HandCard(){
        }
        /// <summary>
        /// Fields missing from data keep 0 and their has-flags stay false.
        /// </summary>
        public HandCard(byte[] data){
            Deserialize(data);
        }
        public int __Size {
        get {
            // Returns the cached total if one exists; otherwise the sum below accumulates into
            // __size itself, so it is cached on return.
            if (__size != 0) return __size;
            if (m_has_cardId){
                // A tag is the field number shifted left three bits with the wire type in the low
                // bits: 8 is field 1, type 0; 64 is field 8. Serialize must list the same fields
                // in the same order under the same conditions.
                __size += Serializer.GetSize_Varints(8/*Tag: cardId*/);
                __size += Serializer.GetSize_Varints(cardId);
            }
            if (m_has_cardIndex){
                __size += Serializer.GetSize_Varints(16/*Tag: cardIndex*/);
                __size += Serializer.GetSize_Varints(cardIndex);
            }
            if (m_has_cost){
                __size += Serializer.GetSize_Varints(24/*Tag: cost*/);
                __size += Serializer.GetSize_Varints(cost);
            }
            if (m_has_Atk){
                __size += Serializer.GetSize_Varints(32/*Tag: Atk*/);
                __size += Serializer.GetSize_Varints(Atk);
            }
            if (m_has_Def){
                __size += Serializer.GetSize_Varints(40/*Tag: Def*/);
                __size += Serializer.GetSize_Varints(Def);
            }
            if (m_has_damage){
                __size += Serializer.GetSize_Varints(48/*Tag: damage*/);
                __size += Serializer.GetSize_Varints(damage);
            }
            if (m_has_uid){
                __size += Serializer.GetSize_Varints(56/*Tag: uid*/);
                __size += Serializer.GetSize_Varints(uid);
            }
            if (m_has_bHero){
                __size += Serializer.GetSize_Varints(64/*Tag: bHero*/);
                __size += Serializer.GetSize_Varints(bHero);
            }
            {
                foreach( var item in m_equipList){
                    // Each element pays for its own tag 72 (field 9, 72 >> 3 = 9), so three equip
                    // ids cost three tags plus three values.
                    __size += Serializer.GetSize_Varints(72/*Tag: equipList*/);
                    __size += Serializer.GetSize_Varints(item);
                }
            }

            return __size;
        }
        }
        public byte[] Serialize(){
            // Encodes into a growable MemoryStream through the BinaryWriter overload and returns
            // the stream's contents as a new array.
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        /// <summary>
        /// Writes fields in field-number order under the same has-flag conditions as __Size, with
        /// no length prefix of its own; a message that nests HandCard writes __Size first.
        /// </summary>
        public void Serialize(BinaryWriter bw){
            if (m_has_cardId){
                Serializer.WriteVarints(bw, 8/*Tag: cardId*/);
                Serializer.WriteVarints(bw, cardId);
            }
            if (m_has_cardIndex){
                Serializer.WriteVarints(bw, 16/*Tag: cardIndex*/);
                Serializer.WriteVarints(bw, cardIndex);
            }
            if (m_has_cost){
                Serializer.WriteVarints(bw, 24/*Tag: cost*/);
                Serializer.WriteVarints(bw, cost);
            }
            if (m_has_Atk){
                Serializer.WriteVarints(bw, 32/*Tag: Atk*/);
                Serializer.WriteVarints(bw, Atk);
            }
            if (m_has_Def){
                Serializer.WriteVarints(bw, 40/*Tag: Def*/);
                Serializer.WriteVarints(bw, Def);
            }
            if (m_has_damage){
                Serializer.WriteVarints(bw, 48/*Tag: damage*/);
                Serializer.WriteVarints(bw, damage);
            }
            if (m_has_uid){
                Serializer.WriteVarints(bw, 56/*Tag: uid*/);
                Serializer.WriteVarints(bw, uid);
            }
            if (m_has_bHero){
                Serializer.WriteVarints(bw, 64/*Tag: bHero*/);
                Serializer.WriteVarints(bw, bHero);
            }
            {
                foreach( var item in m_equipList){
                    Serializer.WriteVarints(bw, 72/*Tag: equipList*/);
                    Serializer.WriteVarints(bw, item);
                }
            }
        }

        public void Deserialize(byte[] data){
            // The whole array is treated as one HandCard, so its Length is the budget. An empty
            // array never enters the loop and leaves all defaults.
            System.IO.MemoryStream ms = new System.IO.MemoryStream(data);
            System.IO.BinaryReader br = new System.IO.BinaryReader(ms);
            Deserialize(br, data.Length);
        }
        /// <summary>
        /// length counts the bytes still belonging to this message. Each Serializer read returns a
        /// count that is subtracted, and the loop stops at 0 or below.
        /// </summary>
        public void Deserialize(BinaryReader br, int length){
            while(length > 0){
                length -= Serializer.ReadVarints(br, out int val);
                // Dropping the low three wire-type bits gives the field number, e.g. tag 40 >> 3 =
                // 5 selects Def; known fields are read as varints whatever those bits hold.
                byte field = (byte)(val >> 3);
                switch (field){
                case 1: /*cardId*/
                    // Reads into the backing field, not the setter, so the flag is raised by hand
                    // on the next line. A repeated field 1 overwrites the earlier value.
                    length -= Serializer.ReadVarints(br, out m_cardId);
                    m_has_cardId = true;
                    break;
                case 2: /*cardIndex*/
                    length -= Serializer.ReadVarints(br, out m_cardIndex);
                    m_has_cardIndex = true;
                    break;
                case 3: /*cost*/
                    length -= Serializer.ReadVarints(br, out m_cost);
                    m_has_cost = true;
                    break;
                case 4: /*Atk*/
                    length -= Serializer.ReadVarints(br, out m_Atk);
                    m_has_Atk = true;
                    break;
                case 5: /*Def*/
                    length -= Serializer.ReadVarints(br, out m_Def);
                    m_has_Def = true;
                    break;
                case 6: /*damage*/
                    length -= Serializer.ReadVarints(br, out m_damage);
                    m_has_damage = true;
                    break;
                case 7: /*uid*/
                    length -= Serializer.ReadVarints(br, out m_uid);
                    m_has_uid = true;
                    break;
                case 8: /*bHero*/
                    length -= Serializer.ReadVarints(br, out m_bHero);
                    m_has_bHero = true;
                    break;
                case 9: /*equipList*/
                    // Appended, so decoding into an instance that already holds equip ids adds to
                    // them rather than replacing them.
                    length -= Serializer.ReadVarints(br, out int __equipList);
                    m_equipList.Add(__equipList);
                    break;
                // Unknown field numbers go to SkipField with the full tag, and its return is taken
                // off length like any other read.
                default: length -= Serializer.SkipField(br, val); break;
                }
            }
        }
    }
}
