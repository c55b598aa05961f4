/*
 * Holds one battle card's values and turns it to and from protobuf-style bytes. Each of the twelve
 * integer properties sets a presence flag when assigned, and only flagged ones are written, as
 * field numbers 1 to 12, followed by one entry per buff at 13 and per equipment id at 14. __Size
 * adds up the same entries Serialize writes and caches the total until a setter clears it.
 * Deserialize reads tag and value pairs until the given byte count is spent, storing values and
 * flags directly in the backing fields.
 */
using System.IO;
using System.Collections.Generic;

namespace teltaRix
{
    /// <summary>
    /// A card on the board in battle: which fighter it is, its card, slot, attack, health, mana,
    /// aura, hero flag, buffs and equipment. Carried length-prefixed in the battle messages
    /// (FighterInfo, SmallEventInfo, S2C_LayoutReturn, ...). Scalars are written only once set or
    /// read; each buff and equipment id is one varint entry.
    /// </summary>
    public class BattleCard : IProto
    {
        /// <summary>
        /// Cached byte count of the serialized card. 0 means not yet computed, and every setter
        /// resets it to 0 so the next __Size read recounts.
        /// </summary>
        int __size;

        /// <summary>
        /// Presence flag, set by the setter or by Deserialize and never cleared in this class.
        /// Assigning 0 still marks the field, so 0 is then written, while a fighterId that was
        /// never set is left out.
        /// </summary>
        bool m_has_fighterId;
        int m_fighterId;
        public int fighterId
        {
            get { return m_fighterId; }
            set { m_fighterId = value; m_has_fighterId = true; __size = 0; }
        }

        bool m_has_cardId;
        int m_cardId;
        public int cardId
        {
            get { return m_cardId; }
            set { m_cardId = value; m_has_cardId = true; __size = 0; }
        }

        bool m_has_position;
        int m_position;
        public int position
        {
            get { return m_position; }
            set { m_position = value; m_has_position = true; __size = 0; }
        }

        bool m_has_Atk;
        int m_Atk;
        public int Atk
        {
            get { return m_Atk; }
            set { m_Atk = value; m_has_Atk = true; __size = 0; }
        }

        bool m_has_hp;
        int m_hp;
        public int hp
        {
            get { return m_hp; }
            set { m_hp = value; m_has_hp = true; __size = 0; }
        }

        bool m_has_maxHp;
        int m_maxHp;
        public int maxHp
        {
            get { return m_maxHp; }
            set { m_maxHp = value; m_has_maxHp = true; __size = 0; }
        }

        bool m_has_damage;
        int m_damage;
        public int damage
        {
            get { return m_damage; }
            set { m_damage = value; m_has_damage = true; __size = 0; }
        }

        bool m_has_uid;
        int m_uid;
        public int uid
        {
            get { return m_uid; }
            set { m_uid = value; m_has_uid = true; __size = 0; }
        }

        bool m_has_magic;
        int m_magic;
        public int magic
        {
            get { return m_magic; }
            set { m_magic = value; m_has_magic = true; __size = 0; }
        }

        bool m_has_maxMagic;
        int m_maxMagic;
        public int maxMagic
        {
            get { return m_maxMagic; }
            set { m_maxMagic = value; m_has_maxMagic = true; __size = 0; }
        }

        bool m_has_auraId;
        int m_auraId;
        public int auraId
        {
            get { return m_auraId; }
            set { m_auraId = value; m_has_auraId = true; __size = 0; }
        }

        bool m_has_bHero;
        int m_bHero;
        public int bHero
        {
            get { return m_bHero; }
            set { m_bHero = value; m_has_bHero = true; __size = 0; }
        }

        List<int> m_buffList = new List<int>();
        public List<int> buffList
        {
            // The getter returns a copy, so Add or Remove on the result reaches neither the card
            // nor the cached size. To change the buffs, assign a whole list, which also resets
            // __size. buffList_Count gives the count without making a copy.
            get { return new List<int>(m_buffList); }
            set { m_buffList = value; __size = 0; }
        }
        public int buffList_Count
        {
            get { return m_buffList.Count; }
        }

        List<int> m_equipList = new List<int>();
        public List<int> equipList
        {
            // This is a copy as well, with the same rule as buffList: change the equipment by
            // assigning a new list.
            get { return new List<int>(m_equipList); }
            set { m_equipList = value; __size = 0; }
        }
        public int equipList_Count
        {
            get { return m_equipList.Count; }
        }

        public BattleCard() {}
        /// <summary>
        /// Reads the whole array as one card, using data.Length as the byte budget.
        /// </summary>
        public BattleCard(byte[] data) { Deserialize(data); }

        public int __Size
        {
            get
            {
                // The count is recomputed only when __size is 0. A card with no fields set and
                // empty lists sums to 0, so it is recounted on every read, which costs only the
                // flag checks.
                if (__size == 0)
                {
                    // Each entry counts its tag and its value. The tag is the field number shifted
                    // left three bits with wire type 0 in the low bits, so fighterId's tag is 1 <<
                    // 3 = 8.
                    if (m_has_fighterId) { __size += Serializer.GetSize_Varints(1 << 3); __size += Serializer.GetSize_Varints(fighterId); }
                    if (m_has_cardId) { __size += Serializer.GetSize_Varints(2 << 3); __size += Serializer.GetSize_Varints(cardId); }
                    if (m_has_position) { __size += Serializer.GetSize_Varints(3 << 3); __size += Serializer.GetSize_Varints(position); }
                    if (m_has_Atk) { __size += Serializer.GetSize_Varints(4 << 3); __size += Serializer.GetSize_Varints(Atk); }
                    if (m_has_hp) { __size += Serializer.GetSize_Varints(5 << 3); __size += Serializer.GetSize_Varints(hp); }
                    if (m_has_maxHp) { __size += Serializer.GetSize_Varints(6 << 3); __size += Serializer.GetSize_Varints(maxHp); }
                    if (m_has_damage) { __size += Serializer.GetSize_Varints(7 << 3); __size += Serializer.GetSize_Varints(damage); }
                    if (m_has_uid) { __size += Serializer.GetSize_Varints(8 << 3); __size += Serializer.GetSize_Varints(uid); }
                    if (m_has_magic) { __size += Serializer.GetSize_Varints(9 << 3); __size += Serializer.GetSize_Varints(magic); }
                    if (m_has_maxMagic) { __size += Serializer.GetSize_Varints(10 << 3); __size += Serializer.GetSize_Varints(maxMagic); }
                    if (m_has_auraId) { __size += Serializer.GetSize_Varints(11 << 3); __size += Serializer.GetSize_Varints(auraId); }
                    if (m_has_bHero) { __size += Serializer.GetSize_Varints(12 << 3); __size += Serializer.GetSize_Varints(bHero); }
                    // Lists count one tag per item, not a packed block. Buffs [5, 7] add the tag
                    // 104 (13 << 3) twice, each followed by its value.
                    foreach (var item in m_buffList) { __size += Serializer.GetSize_Varints(13 << 3); __size += Serializer.GetSize_Varints(item); }
                    foreach (var item in m_equipList) { __size += Serializer.GetSize_Varints(14 << 3); __size += Serializer.GetSize_Varints(item); }
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {
            // Wraps the BinaryWriter overload around a fresh MemoryStream and returns its
            // contents.
            MemoryStream ms = new MemoryStream(); BinaryWriter bw = new BinaryWriter(ms); Serialize(bw); return ms.ToArray();
        }

        public void Serialize(BinaryWriter bw)
        {
            // This must follow the same order and conditions as __Size, or the size and the actual
            // bytes disagree. Fields go out in ascending number.
            if (m_has_fighterId) { Serializer.WriteVarints(bw, 1 << 3); Serializer.WriteVarints(bw, fighterId); }
            if (m_has_cardId) { Serializer.WriteVarints(bw, 2 << 3); Serializer.WriteVarints(bw, cardId); }
            if (m_has_position) { Serializer.WriteVarints(bw, 3 << 3); Serializer.WriteVarints(bw, position); }
            if (m_has_Atk) { Serializer.WriteVarints(bw, 4 << 3); Serializer.WriteVarints(bw, Atk); }
            if (m_has_hp) { Serializer.WriteVarints(bw, 5 << 3); Serializer.WriteVarints(bw, hp); }
            if (m_has_maxHp) { Serializer.WriteVarints(bw, 6 << 3); Serializer.WriteVarints(bw, maxHp); }
            if (m_has_damage) { Serializer.WriteVarints(bw, 7 << 3); Serializer.WriteVarints(bw, damage); }
            if (m_has_uid) { Serializer.WriteVarints(bw, 8 << 3); Serializer.WriteVarints(bw, uid); }
            if (m_has_magic) { Serializer.WriteVarints(bw, 9 << 3); Serializer.WriteVarints(bw, magic); }
            if (m_has_maxMagic) { Serializer.WriteVarints(bw, 10 << 3); Serializer.WriteVarints(bw, maxMagic); }
            if (m_has_auraId) { Serializer.WriteVarints(bw, 11 << 3); Serializer.WriteVarints(bw, auraId); }
            if (m_has_bHero) { Serializer.WriteVarints(bw, 12 << 3); Serializer.WriteVarints(bw, bHero); }
            // Each list item gets its own tag, matching the one-item cases 13 and 14 in
            // Deserialize. An empty list writes nothing.
            foreach (var item in m_buffList) { Serializer.WriteVarints(bw, 13 << 3); Serializer.WriteVarints(bw, item); }
            foreach (var item in m_equipList) { Serializer.WriteVarints(bw, 14 << 3); Serializer.WriteVarints(bw, item); }
        }

        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data)); Deserialize(br, data.Length);
        }

        public void Deserialize(BinaryReader br, int length)
        {
            // length is the number of bytes left. Each ReadVarints or SkipField return value is
            // subtracted from it, and the loop stops once it reaches 0 or below.
            while (length > 0)
            {
                int w;
                length -= Serializer.ReadVarints(br, out w);
                // The bits above the low three of the tag select the field. The wire type in the
                // low bits is used only by SkipField in the default case.
                switch ((byte)(w >> 3))
                {
                // The value goes straight into the backing field and the flag is set, so a later
                // Serialize writes it again. A repeated number keeps the last value read.
                case 1: length -= Serializer.ReadVarints(br, out m_fighterId); m_has_fighterId = true; break;
                case 2: length -= Serializer.ReadVarints(br, out m_cardId); m_has_cardId = true; break;
                case 3: length -= Serializer.ReadVarints(br, out m_position); m_has_position = true; break;
                case 4: length -= Serializer.ReadVarints(br, out m_Atk); m_has_Atk = true; break;
                case 5: length -= Serializer.ReadVarints(br, out m_hp); m_has_hp = true; break;
                case 6: length -= Serializer.ReadVarints(br, out m_maxHp); m_has_maxHp = true; break;
                case 7: length -= Serializer.ReadVarints(br, out m_damage); m_has_damage = true; break;
                case 8: length -= Serializer.ReadVarints(br, out m_uid); m_has_uid = true; break;
                case 9: length -= Serializer.ReadVarints(br, out m_magic); m_has_magic = true; break;
                case 10: length -= Serializer.ReadVarints(br, out m_maxMagic); m_has_maxMagic = true; break;
                case 11: length -= Serializer.ReadVarints(br, out m_auraId); m_has_auraId = true; break;
                case 12: length -= Serializer.ReadVarints(br, out m_bHero); m_has_bHero = true; break;
                // Items are appended to the existing list without clearing it. Deserializing into
                // a card that already holds buffs or equipment keeps the old entries in front of
                // the new ones.
                case 13: { int item; length -= Serializer.ReadVarints(br, out item); m_buffList.Add(item); } break;
                case 14: { int item; length -= Serializer.ReadVarints(br, out item); m_equipList.Add(item); } break;
                // An unknown field number is skipped using the wire type carried in w. Its bytes
                // are subtracted so the byte count stays in step with the stream.
                default: length -= Serializer.SkipField(br, w); break;
                }
            }
        }
    }
}
