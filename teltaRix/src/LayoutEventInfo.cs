/*
 * Carries six integer fields of a layout event in the same tagged varint format as the other
 * message classes. cardId has no has-flag and is always counted and written as field 1. The other
 * five fields are emitted only after being assigned or decoded. Setters clear the __size cache,
 * __Size rebuilds it on demand, and Deserialize reads tag/value pairs until its byte budget is
 * used up.
 */
using System.IO;
using System.Linq;

namespace teltaRix {
    public class LayoutEventInfo:IProto{
        /// <summary>
        /// Cached encoded length; 0 means it must be recounted.
        /// </summary>
        int __size;

        /// <summary>
        /// Has no presence flag, so even a new instance encodes a field-1 entry holding 0.
        /// </summary>
        int m_cardId;
        public int cardId{
            get{return m_cardId;}
            set{
                m_cardId = value;
                __size = 0;
            }
        }
        /// <summary>
        /// Raised on assignment or when field 2 is decoded; without it position is left out of the
        /// encoding, so a reader sees no difference between 0 and never sent.
        /// </summary>
        private bool m_has_position = false;
        int m_position;
        public int position{
            get{return m_position;}
            set{
                m_position = value;
                m_has_position = true;
                __size = 0;
            }
        }
        private bool m_has_side = false;
        int m_side;
        public int side{
            get{return m_side;}
            set{
                m_side = value;
                m_has_side = true;
                __size = 0;
            }
        }
        private bool m_has_targetId = false;
        int m_targetId;
        public int targetId{
            get{return m_targetId;}
            set{
                m_targetId = value;
                m_has_targetId = true;
                __size = 0;
            }
        }
        private bool m_has_fighterId = false;
        int m_fighterId;
        public int fighterId{
            get{return m_fighterId;}
            set{
                m_fighterId = value;
                m_has_fighterId = true;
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
        public LayoutEventInfo(){
        }
        /// <summary>
        /// Fields absent from data keep 0, and every one except cardId stays unflagged.
        /// </summary>
        public LayoutEventInfo(byte[] data){
            Deserialize(data);
        }
        public int __Size {
        get {
            // A stored nonzero total is returned at once; each setter zeroes it so that a change
            // triggers the recount below.
            if (__size != 0) return __size;
            // Counted unconditionally, matching Serialize; tag 8 is field 1 with wire type 0.
            __size += Serializer.GetSize_Varints(8/*Tag: cardId*/);
            __size += Serializer.GetSize_Varints(cardId);
            if (m_has_position){
                __size += Serializer.GetSize_Varints(16/*Tag: position*/);
                __size += Serializer.GetSize_Varints(position);
            }
            if (m_has_side){
                __size += Serializer.GetSize_Varints(24/*Tag: side*/);
                __size += Serializer.GetSize_Varints(side);
            }
            if (m_has_targetId){
                __size += Serializer.GetSize_Varints(32/*Tag: targetId*/);
                __size += Serializer.GetSize_Varints(targetId);
            }
            if (m_has_fighterId){
                __size += Serializer.GetSize_Varints(40/*Tag: fighterId*/);
                __size += Serializer.GetSize_Varints(fighterId);
            }
            if (m_has_cardIndex){
                __size += Serializer.GetSize_Varints(48/*Tag: cardIndex*/);
                __size += Serializer.GetSize_Varints(cardIndex);
            }

            return __size;
        }
        }
        /// <summary>
        /// Builds the bytes through the BinaryWriter overload over a fresh MemoryStream and returns
        /// them as a new array.
        /// </summary>
        public byte[] Serialize(){
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        public void Serialize(BinaryWriter bw){
            // cardId is written first without a check. The remaining fields follow in field-number
            // order, each guarded by its has-flag exactly as in __Size.
            Serializer.WriteVarints(bw, 8/*Tag: cardId*/);
            Serializer.WriteVarints(bw, cardId);
            if (m_has_position){
                Serializer.WriteVarints(bw, 16/*Tag: position*/);
                Serializer.WriteVarints(bw, position);
            }
            if (m_has_side){
                Serializer.WriteVarints(bw, 24/*Tag: side*/);
                Serializer.WriteVarints(bw, side);
            }
            if (m_has_targetId){
                Serializer.WriteVarints(bw, 32/*Tag: targetId*/);
                Serializer.WriteVarints(bw, targetId);
            }
            if (m_has_fighterId){
                Serializer.WriteVarints(bw, 40/*Tag: fighterId*/);
                Serializer.WriteVarints(bw, fighterId);
            }
            if (m_has_cardIndex){
                Serializer.WriteVarints(bw, 48/*Tag: cardIndex*/);
                Serializer.WriteVarints(bw, cardIndex);
            }
        }

        public void Deserialize(byte[] data){
            // The whole array is taken as one message, so its Length is the byte budget. An empty
            // array decodes to a default instance.
            System.IO.MemoryStream ms = new System.IO.MemoryStream(data);
            System.IO.BinaryReader br = new System.IO.BinaryReader(ms);
            Deserialize(br, data.Length);
        }
        public void Deserialize(BinaryReader br, int length){
            // Fields not listed in the switch have their values skipped by their wire type.
            while(length > 0){
                // Each read returns a byte count that is taken off length, and the loop ends once
                // length reaches 0 or less.
                length -= Serializer.ReadVarints(br, out int val);
                // The low three bits hold the wire type, so tag 48 >> 3 = 6 selects cardIndex.
                byte field = (byte)(val >> 3);
                switch (field){
                case 1: /*cardId*/
                    // No flag to raise, since cardId is encoded in any case; a second field-1
                    // entry overwrites the first.
                    length -= Serializer.ReadVarints(br, out m_cardId);
                    break;
                case 2: /*position*/
                    length -= Serializer.ReadVarints(br, out m_position);
                    // Decoding writes the backing field directly, skipping the setter, so the flag
                    // is raised here to keep the value in a later Serialize.
                    m_has_position = true;
                    break;
                case 3: /*side*/
                    length -= Serializer.ReadVarints(br, out m_side);
                    m_has_side = true;
                    break;
                case 4: /*targetId*/
                    length -= Serializer.ReadVarints(br, out m_targetId);
                    m_has_targetId = true;
                    break;
                case 5: /*fighterId*/
                    length -= Serializer.ReadVarints(br, out m_fighterId);
                    m_has_fighterId = true;
                    break;
                case 6: /*cardIndex*/
                    length -= Serializer.ReadVarints(br, out m_cardIndex);
                    m_has_cardIndex = true;
                    break;
                default: length -= Serializer.SkipField(br, val); break;
                }
            }
        }
    }
}
