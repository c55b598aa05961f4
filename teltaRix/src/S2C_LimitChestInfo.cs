/*
 * Carries two optional varint integers, limitChest as field 1 (tag 8) and chestEndTime as field 2
 * (tag 16). Presence flags, set by the setters or on reading, decide which fields __Size counts
 * and Serialize writes. Unset fields cost no bytes.
 */
using System.IO;
namespace teltaRix {
	public class S2C_LimitChestInfo : IProto {
		private int __size; 
		private bool m_has_limitChest; private int m_limitChest = default(int);
		private bool m_has_chestEndTime; private int m_chestEndTime = default(int);
		public int limitChest { get { return m_limitChest; }
			set { m_limitChest = value; m_has_limitChest = true; __size = 0; }}
		public int chestEndTime { get { return m_chestEndTime; }
			set { m_chestEndTime = value; m_has_chestEndTime = true; __size = 0; }}
		public S2C_LimitChestInfo() {}
		public S2C_LimitChestInfo (byte[] data) { Deserialize(data); }
		public int __Size {
			get { if (__size == 0) {
				if (m_has_limitChest) { __size += Serializer.GetSize_Varints( 8); __size += Serializer.GetSize_Varints( limitChest); }
				// The value 1,000,000 takes three varint bytes, so setting only chestEndTime to it
				// gives a __Size of 1 + 3 = 4.
				if (m_has_chestEndTime) { __size += Serializer.GetSize_Varints( 16); __size += Serializer.GetSize_Varints( chestEndTime); }
			}
			return __size; }
		}
		public byte[] Serialize() {
			MemoryStream ms = new MemoryStream(); BinaryWriter bw = new BinaryWriter(ms); Serialize(bw); return ms.ToArray(); 
		}
		public void Serialize(BinaryWriter bw) {
			if (m_has_limitChest) { Serializer.WriteVarints(bw, 8); Serializer.WriteVarints(bw, limitChest); }
			if (m_has_chestEndTime) { Serializer.WriteVarints(bw, 16); Serializer.WriteVarints(bw, chestEndTime); }
		}
		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data)); Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				int varint; 
				length -= Serializer.ReadVarints(br, out varint);
				byte _pb_index = (byte)(varint >> 3); 
				switch (_pb_index) {
				case 1: {
					// Decoding stores straight into the backing field and sets its flag, so it
					// does not clear the cached size here.
					length -= Serializer.ReadVarints(br, out m_limitChest); m_has_limitChest = true; break;
				}
				case 2: {
					length -= Serializer.ReadVarints(br, out m_chestEndTime); m_has_chestEndTime = true; break;
				}
				default: length -= Serializer.SkipField(br, varint); break;
				}
			}
		}
	}
}
