/*
 * Holds three optional varint integers, normalChestStartTime, winChestStartTime and winCount, as
 * fields 1, 2 and 3 (tags 8, 16 and 24). Each field has a has-flag, set by its setter or by
 * decoding, that decides whether __Size counts it and Serialize writes it. Fields are written in
 * field order. Deserialize accepts them in any order and skips unknown fields by their wire type.
 */
using System.IO;
namespace teltaRix {
	public class S2C_NewChestInfo : IProto {
		private int __size; 
		/// <summary>
		/// The flags let a deliberately set 0 be sent while an untouched field is left out.
		/// </summary>
		private bool m_has_normalChestStartTime; private int m_normalChestStartTime = default(int);
		private bool m_has_winChestStartTime; private int m_winChestStartTime = default(int);
		private bool m_has_winCount; private int m_winCount = default(int);
		public int normalChestStartTime { get { return m_normalChestStartTime; }
			set { m_normalChestStartTime = value; m_has_normalChestStartTime = true; __size = 0; }}
		public int winChestStartTime { get { return m_winChestStartTime; }
			set { m_winChestStartTime = value; m_has_winChestStartTime = true; __size = 0; }}
		public int winCount { get { return m_winCount; }
			set { m_winCount = value; m_has_winCount = true; __size = 0; }}
		public S2C_NewChestInfo() {}
		public S2C_NewChestInfo (byte[] data) { Deserialize(data); }
		public int __Size {
			// With all three set to values under 128, each adds one tag byte and one value byte,
			// for 6. An object with none set has a __Size of 0, which is recomputed on every read.
			get { if (__size == 0) {
				if (m_has_normalChestStartTime) { __size += Serializer.GetSize_Varints( 8); __size += Serializer.GetSize_Varints( normalChestStartTime); }
				if (m_has_winChestStartTime) { __size += Serializer.GetSize_Varints( 16); __size += Serializer.GetSize_Varints( winChestStartTime); }
				if (m_has_winCount) { __size += Serializer.GetSize_Varints( 24); __size += Serializer.GetSize_Varints( winCount); }
			}
			return __size; }
		}
		public byte[] Serialize() {
			MemoryStream ms = new MemoryStream(); BinaryWriter bw = new BinaryWriter(ms); Serialize(bw); return ms.ToArray(); 
		}
		public void Serialize(BinaryWriter bw) {
			// These writes follow the same order and conditions as the sum in __Size, so the two
			// stay equal.
			if (m_has_normalChestStartTime) { Serializer.WriteVarints(bw, 8); Serializer.WriteVarints(bw, normalChestStartTime); }
			if (m_has_winChestStartTime) { Serializer.WriteVarints(bw, 16); Serializer.WriteVarints(bw, winChestStartTime); }
			if (m_has_winCount) { Serializer.WriteVarints(bw, 24); Serializer.WriteVarints(bw, winCount); }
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
					length -= Serializer.ReadVarints(br, out m_normalChestStartTime); m_has_normalChestStartTime = true; break;
				}
				case 2: {
					length -= Serializer.ReadVarints(br, out m_winChestStartTime); m_has_winChestStartTime = true; break;
				}
				case 3: {
					// A repeated tag overwrites the earlier value, and the flag stays set.
					length -= Serializer.ReadVarints(br, out m_winCount); m_has_winCount = true; break;
				}
				default: length -= Serializer.SkipField(br, varint); break;
				}
			}
		}
	}
}
