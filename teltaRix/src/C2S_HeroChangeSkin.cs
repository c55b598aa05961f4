/*
 * Encodes a hero id and a skin id, both integers, as an IProto message in a tag/value scheme.
 * Setters flag their field as present and drop the cached size. __Size adds up key and value
 * lengths for the flagged fields, Serialize writes them in field order, and Deserialize reads
 * keyed values until the byte budget is spent.
 */
using System.Linq;
using System.IO;

namespace teltaRix
{
    public class C2S_HeroChangeSkin : IProto
    {

		// Size
		private int __size;

		// heroId[1]
		private bool m_has_heroId = false;
        private int m_heroId;
        public int heroId
        {
            get {
                return m_heroId;
            }
            set {
                m_heroId = value;
                m_has_heroId = true;
				this.__size = 0;
            }
        }

		// skinId[2]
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


        // Constructors.
        public C2S_HeroChangeSkin() {}
        public C2S_HeroChangeSkin(byte[] data) { Deserialize(data); }

        public int __Size
        {
            get
            {
                // A zero cache also results when neither id is set; the sum then stays zero and is
                // simply recomputed on the next read.
                if (__size == 0)
                {
					if (m_has_heroId)
					{
						// Key 8 is 1<<3 | 0 and key 16 is 2<<3 | 0, where wire type 0 marks a
						// varint value.
						__size += Serializer.GetSize_Varints(8);
						__size += Serializer.GetSize_Varints(this.heroId);
					}

					if (m_has_skinId)
					{
						__size += Serializer.GetSize_Varints(16);
						__size += Serializer.GetSize_Varints(this.skinId);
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
            if (m_has_heroId)
            {
                // Field order fixes the exact output bytes, but Deserialize dispatches on the
                // field number and accepts the fields in either order.
                Serializer.WriteVarints(bw, 8); // type: 1, size: 0
                Serializer.WriteVarints(bw, this.heroId);
            }

			if (m_has_skinId)
            {
                Serializer.WriteVarints(bw, 16); // type: 2, size: 0
                Serializer.WriteVarints(bw, this.skinId);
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
                length -= Serializer.ReadVarints(br, out key); // type | size
                // For key 16, 16 >> 3 = 2 selects skinId. A key such as 24 (field 3) falls to
                // SkipField, which is handed the full key so it can see the wire type.
                byte _t = (byte)(key >> 3);

                switch (_t)
                {
                    case 1: // heroId
                        length -= Serializer.ReadVarints(br, out m_heroId);
                        m_has_heroId = true;
                        break;

                    case 2: // skinId
                        length -= Serializer.ReadVarints(br, out m_skinId);
                        m_has_skinId = true;
                        break;
                    default: length -= Serializer.SkipField(br, key); break;
                }
            }
        }
    }
}
