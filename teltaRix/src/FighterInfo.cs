/*
 * Describes one fighter as an IProto message with fifteen fields. A name string and a job integer
 * are always encoded, twelve optional integers are each guarded by a presence flag, and a repeated
 * list holds nested BattleCard messages. Setters and list helpers clear the cached size. __Size
 * and Serialize visit the fields in numeric order 1 through 15, so the computed length matches the
 * bytes written, with each BattleCard prefixed by its own __Size. Deserialize reverses this,
 * reading tagged values until the supplied length is consumed and building a BattleCard from each
 * length-prefixed block.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace teltaRix
{
    public class FighterInfo : IProto
    {

		// Size
		private int __size;

		// name[1]
		private string m_name;
        /// <summary>
        /// name has no presence flag, so it is counted and written even when never set; a new
        /// object holds null here.
        /// </summary>
        public string name
        {
            get {
                return m_name;
            }
            set {
                m_name = value;
				this.__size = 0;
            }
        }

		// job[2]
		private int m_job;
        /// <summary>
        /// Like name, job is always sent; an unset job goes out as 0.
        /// </summary>
        public int job
        {
            get {
                return m_job;
            }
            set {
                m_job = value;
				this.__size = 0;
            }
        }

		// magic[3]
		private bool m_has_magic = false;
        private int m_magic;
        /// <summary>
        /// Reading magic when it was never set returns 0, the same as an explicit 0. Only
        /// m_has_magic tells the two cases apart.
        /// </summary>
        public int magic
        {
            get {
                return m_magic;
            }
            set {
                m_magic = value;
                // Once set, the flag stays true, because no member resets any m_has_ flag. From
                // then on the field is always counted and sent.
                m_has_magic = true;
				this.__size = 0;
            }
        }

		// cardNum[4]
		private bool m_has_cardNum = false;
        private int m_cardNum;
        public int cardNum
        {
            get {
                return m_cardNum;
            }
            set {
                m_cardNum = value;
                m_has_cardNum = true;
				this.__size = 0;
            }
        }

		// hp[5]
		private bool m_has_hp = false;
        private int m_hp;
        public int hp
        {
            get {
                return m_hp;
            }
            set {
                m_hp = value;
                m_has_hp = true;
				this.__size = 0;
            }
        }

		// cardLibrary[6]
		private bool m_has_cardLibrary = false;
        private int m_cardLibrary;
        public int cardLibrary
        {
            get {
                return m_cardLibrary;
            }
            set {
                m_cardLibrary = value;
                m_has_cardLibrary = true;
				this.__size = 0;
            }
        }

		// uid[7]
		private bool m_has_uid = false;
        private int m_uid;
        public int uid
        {
            get {
                return m_uid;
            }
            set {
                m_uid = value;
                m_has_uid = true;
				this.__size = 0;
            }
        }

		// battleCards[8]
		private List<BattleCard> m_battleCards = new List<BattleCard>();
        public List<BattleCard> battleCards
        {
            get {
                // Returns a copy of the list, so changes to the copy reach neither m_battleCards
                // nor the cached size.
                return m_battleCards.ToList();
            }
            set {
                m_battleCards = value;
                this.__size = 0;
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
            // Replacing a card through this helper clears the cache, so the next __Size picks up
            // the new card's length.
            m_battleCards[idx] = _val;
            this.__size = 0;
        }

        public void battleCards_Remove(int idx)
        {
            m_battleCards.RemoveAt(idx);
            this.__size = 0;
        }

        public void battleCards_Add(BattleCard _val)
        {
            m_battleCards.Add(_val);
            this.__size = 0;
        }

		// maxHp[9]
		private bool m_has_maxHp = false;
        private int m_maxHp;
        public int maxHp
        {
            get {
                return m_maxHp;
            }
            set {
                m_maxHp = value;
                m_has_maxHp = true;
				this.__size = 0;
            }
        }

		// maxMagic[10]
		private bool m_has_maxMagic = false;
        private int m_maxMagic;
        public int maxMagic
        {
            get {
                return m_maxMagic;
            }
            set {
                m_maxMagic = value;
                m_has_maxMagic = true;
				this.__size = 0;
            }
        }

		// stair[11]
		private bool m_has_stair = false;
        private int m_stair;
        public int stair
        {
            get {
                return m_stair;
            }
            set {
                m_stair = value;
                m_has_stair = true;
				this.__size = 0;
            }
        }

		// stairScore[12]
		private bool m_has_stairScore = false;
        private int m_stairScore;
        public int stairScore
        {
            get {
                return m_stairScore;
            }
            set {
                m_stairScore = value;
                m_has_stairScore = true;
				this.__size = 0;
            }
        }

		// skinId[13]
		private bool m_has_skinId = false;
        private int m_skinId;
        public int skinId
        {
            get {
                return m_skinId;
            }
            set {
                m_skinId = value;
                m_has_skinId = true;
				this.__size = 0;
            }
        }

		// mythHeroId[14]
		private bool m_has_mythHeroId = false;
        private int m_mythHeroId;
        public int mythHeroId
        {
            get {
                return m_mythHeroId;
            }
            set {
                m_mythHeroId = value;
                m_has_mythHeroId = true;
				this.__size = 0;
            }
        }

		// cardBack[15]
		private bool m_has_cardBack = false;
        private int m_cardBack;
        public int cardBack
        {
            get {
                return m_cardBack;
            }
            set {
                m_cardBack = value;
                m_has_cardBack = true;
				this.__size = 0;
            }
        }


        // Constructors.
        public FighterInfo() {}
        /// <summary>
        /// Decodes a complete encoded message, using the whole array length as the byte budget.
        /// </summary>
        public FighterInfo(byte[] data) { Deserialize(data); }

        public int __Size
        {
            get
            {
                // The total is rebuilt only while __size is 0, which every setter and list helper
                // restores. Each field below adds its key size followed by its value size.
                if (__size == 0)
                {
					__size += Serializer.GetSize_Varints(10);
					__size += Serializer.GetSize_String(this.name);

					__size += Serializer.GetSize_Varints(16);
					__size += Serializer.GetSize_Varints(this.job);

					if (m_has_magic)
					{
						__size += Serializer.GetSize_Varints(24);
						__size += Serializer.GetSize_Varints(this.magic);
					}

					if (m_has_cardNum)
					{
						__size += Serializer.GetSize_Varints(32);
						__size += Serializer.GetSize_Varints(this.cardNum);
					}

					if (m_has_hp)
					{
						__size += Serializer.GetSize_Varints(40);
						__size += Serializer.GetSize_Varints(this.hp);
					}

					if (m_has_cardLibrary)
					{
						__size += Serializer.GetSize_Varints(48);
						__size += Serializer.GetSize_Varints(this.cardLibrary);
					}

					if (m_has_uid)
					{
						__size += Serializer.GetSize_Varints(56);
						__size += Serializer.GetSize_Varints(this.uid);
					}

					foreach (var val in this.m_battleCards)
					{
						// 66 is 8<<3 | 2, the length-delimited wire type, because each card is
						// embedded with a length prefix. The card's own __Size is added twice in
						// effect, once encoded as the prefix and once as the body.
						__size += Serializer.GetSize_Varints(66);
						__size += Serializer.GetSize_Varints(val.__Size);
						__size += val.__Size;
					}

					if (m_has_maxHp)
					{
						__size += Serializer.GetSize_Varints(72);
						__size += Serializer.GetSize_Varints(this.maxHp);
					}

					if (m_has_maxMagic)
					{
						__size += Serializer.GetSize_Varints(80);
						__size += Serializer.GetSize_Varints(this.maxMagic);
					}

					if (m_has_stair)
					{
						__size += Serializer.GetSize_Varints(88);
						__size += Serializer.GetSize_Varints(this.stair);
					}

					if (m_has_stairScore)
					{
						// Each integer key is the field number times 8 plus wire type 0; for
						// example, stairScore, field 12, gives 96.
						__size += Serializer.GetSize_Varints(96);
						__size += Serializer.GetSize_Varints(this.stairScore);
					}

					if (m_has_skinId)
					{
						__size += Serializer.GetSize_Varints(104);
						__size += Serializer.GetSize_Varints(this.skinId);
					}

					if (m_has_mythHeroId)
					{
						__size += Serializer.GetSize_Varints(112);
						__size += Serializer.GetSize_Varints(this.mythHeroId);
					}

					if (m_has_cardBack)
					{
						// cardBack, field 15, uses key 120, the highest key in this message.
						__size += Serializer.GetSize_Varints(120);
						__size += Serializer.GetSize_Varints(this.cardBack);
					}

                }

                return __size;
            }
        }

        public byte[] Serialize() {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }

        public void Serialize(System.IO.BinaryWriter bw)
        {
            // The write order mirrors __Size. Adding a field means updating __Size, Serialize and
            // Deserialize with the same key so that all three agree.
            Serializer.WriteVarints(bw, 10); // type: 1, size: 2
            Serializer.WriteString(bw, this.name);

            Serializer.WriteVarints(bw, 16); // type: 2, size: 0
            Serializer.WriteVarints(bw, this.job);

            if (m_has_magic)
            {
                Serializer.WriteVarints(bw, 24); // type: 3, size: 0
                Serializer.WriteVarints(bw, this.magic);
            }

			if (m_has_cardNum)
            {
                Serializer.WriteVarints(bw, 32); // type: 4, size: 0
                Serializer.WriteVarints(bw, this.cardNum);
            }

			if (m_has_hp)
            {
                Serializer.WriteVarints(bw, 40); // type: 5, size: 0
                Serializer.WriteVarints(bw, this.hp);
            }

			if (m_has_cardLibrary)
            {
                Serializer.WriteVarints(bw, 48); // type: 6, size: 0
                Serializer.WriteVarints(bw, this.cardLibrary);
            }

			if (m_has_uid)
            {
                Serializer.WriteVarints(bw, 56); // type: 7, size: 0
                Serializer.WriteVarints(bw, this.uid);
            }

            foreach (var val in this.m_battleCards)
            {
                Serializer.WriteVarints(bw, 66); // type: 8, size: 2
                // The prefix must equal the bytes val.Serialize writes, because Deserialize passes
                // exactly that count to BattleCard.Deserialize and then resumes reading this
                // message.
                Serializer.WriteVarints(bw, val.__Size);
                val.Serialize(bw);
            }
			// maxHp follows the cards because field 9 comes after field 8; optional fields left
			// unset are omitted, not written as 0.
			if (m_has_maxHp)
            {
                Serializer.WriteVarints(bw, 72); // type: 9, size: 0
                Serializer.WriteVarints(bw, this.maxHp);
            }

			if (m_has_maxMagic)
            {
                Serializer.WriteVarints(bw, 80); // type: 10, size: 0
                Serializer.WriteVarints(bw, this.maxMagic);
            }

			if (m_has_stair)
            {
                Serializer.WriteVarints(bw, 88); // type: 11, size: 0
                Serializer.WriteVarints(bw, this.stair);
            }

			if (m_has_stairScore)
            {
                Serializer.WriteVarints(bw, 96); // type: 12, size: 0
                Serializer.WriteVarints(bw, this.stairScore);
            }

			if (m_has_skinId)
            {
                Serializer.WriteVarints(bw, 104); // type: 13, size: 0
                Serializer.WriteVarints(bw, this.skinId);
            }

			if (m_has_mythHeroId)
            {
                Serializer.WriteVarints(bw, 112); // type: 14, size: 0
                Serializer.WriteVarints(bw, this.mythHeroId);
            }

			if (m_has_cardBack)
            {
                Serializer.WriteVarints(bw, 120); // type: 15, size: 0
                Serializer.WriteVarints(bw, this.cardBack);
            }
        }

        public void Deserialize(byte[] data) {
            System.IO.BinaryReader br = new System.IO.BinaryReader(new System.IO.MemoryStream(data));
            Deserialize(br, data.Length);
        }

        public void Deserialize(System.IO.BinaryReader br, int length)
        {
            while (length > 0)
            {
                int key;
                // Each iteration reads one key and then exactly one value, and takes the bytes of
                // both off length. length therefore tracks the unread bytes of this message.
                length -= Serializer.ReadVarints(br, out key); // type | size
                // For key 104, 104 >> 3 = 13 selects skinId; key 66 gives 66 >> 3 = 8,
                // battleCards.
                byte _t = (byte)(key >> 3);

                switch (_t)
                {
                    case 1: // name
                        // name and job are assigned without a flag, so they keep their prior
                        // values when their keys are absent from the input.
                        length -= Serializer.ReadString(br, out m_name);
                        break;

                    case 2: // job
                        length -= Serializer.ReadVarints(br, out m_job);
                        break;

                    case 3: // magic
                        length -= Serializer.ReadVarints(br, out m_magic);
                        m_has_magic = true;
                        break;

                    case 4: // cardNum
                        length -= Serializer.ReadVarints(br, out m_cardNum);
                        m_has_cardNum = true;
                        break;

                    case 5: // hp
                        length -= Serializer.ReadVarints(br, out m_hp);
                        m_has_hp = true;
                        break;

                    case 6: // cardLibrary
                        length -= Serializer.ReadVarints(br, out m_cardLibrary);
                        m_has_cardLibrary = true;
                        break;

                    case 7: // uid
                        length -= Serializer.ReadVarints(br, out m_uid);
                        m_has_uid = true;
                        break;

                    case 8: // battleCards
                    {
                        int size;
                        // The length prefix is read first; its own bytes are taken off length
                        // here, and the card body is taken off after the card is decoded.
                        length -= Serializer.ReadVarints(br, out size);
                        var val = new BattleCard();
                        val.Deserialize(br, size);
                        // For example, a 12-byte card with a one-byte prefix reduces length by 1
                        // for the prefix and then by 12 here, matching what the shared reader
                        // consumed.
                        length -= size;
                        // Cards are appended, so list order follows the stream and any cards
                        // already in the list stay.
                        m_battleCards.Add(val);
                        break;
                    }

                    case 9: // maxHp
                        length -= Serializer.ReadVarints(br, out m_maxHp);
                        m_has_maxHp = true;
                        break;

                    case 10: // maxMagic
                        length -= Serializer.ReadVarints(br, out m_maxMagic);
                        m_has_maxMagic = true;
                        break;

                    case 11: // stair
                        length -= Serializer.ReadVarints(br, out m_stair);
                        m_has_stair = true;
                        break;

                    case 12: // stairScore
                        length -= Serializer.ReadVarints(br, out m_stairScore);
                        m_has_stairScore = true;
                        break;

                    case 13: // skinId
                        length -= Serializer.ReadVarints(br, out m_skinId);
                        m_has_skinId = true;
                        break;

                    case 14: // mythHeroId
                        length -= Serializer.ReadVarints(br, out m_mythHeroId);
                        m_has_mythHeroId = true;
                        break;

                    case 15: // cardBack
                        length -= Serializer.ReadVarints(br, out m_cardBack);
                        m_has_cardBack = true;
                        break;
                    // Field numbers this class does not define are skipped by wire type, so they
                    // do not stop the loop.
                    default: length -= Serializer.SkipField(br, key); break;
                }
            }
        }
    }
}
