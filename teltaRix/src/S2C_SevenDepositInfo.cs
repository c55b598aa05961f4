/*
 * Holds four optional varint integers, rewardId, rewardIndex, hasReward and depositCount, as
 * fields 1 to 4 with tags 8, 16, 24 and 32 (field number times eight, wire type 0). Each has a
 * presence flag that its setter or a decode sets, and only flagged fields are sized and written.
 * __size caches the total until a setter resets it to 0.
 */
using System.IO;
namespace teltaRix {
	public class S2C_SevenDepositInfo : IProto {
		private int __size; 
		private bool m_has_rewardId; private int m_rewardId = default(int);
		private bool m_has_rewardIndex; private int m_rewardIndex = default(int);
		/// <summary>
		/// hasReward is an int like the others and travels as an ordinary varint.
		/// </summary>
		private bool m_has_hasReward; private int m_hasReward = default(int);
		private bool m_has_depositCount; private int m_depositCount = default(int);
		public int rewardId { get { return m_rewardId; }
			set { m_rewardId = value; m_has_rewardId = true; __size = 0; }}
		public int rewardIndex { get { return m_rewardIndex; }
			set { m_rewardIndex = value; m_has_rewardIndex = true; __size = 0; }}
		public int hasReward { get { return m_hasReward; }
			set { m_hasReward = value; m_has_hasReward = true; __size = 0; }}
		public int depositCount { get { return m_depositCount; }
			set { m_depositCount = value; m_has_depositCount = true; __size = 0; }}
		public S2C_SevenDepositInfo() {}
		public S2C_SevenDepositInfo (byte[] data) { Deserialize(data); }
		public int __Size {
			get { if (__size == 0) {
				// Example: rewardId = 2 and depositCount = 150 give 1 + 1 for field 1 and 1 + 2
				// for field 4, since 150 is over 127, for 5 in all. rewardIndex and hasReward add
				// nothing while unset.
				if (m_has_rewardId) { __size += Serializer.GetSize_Varints( 8); __size += Serializer.GetSize_Varints( rewardId); }
				if (m_has_rewardIndex) { __size += Serializer.GetSize_Varints( 16); __size += Serializer.GetSize_Varints( rewardIndex); }
				if (m_has_hasReward) { __size += Serializer.GetSize_Varints( 24); __size += Serializer.GetSize_Varints( hasReward); }
				if (m_has_depositCount) { __size += Serializer.GetSize_Varints( 32); __size += Serializer.GetSize_Varints( depositCount); }
			}
			return __size; }
		}
		public byte[] Serialize() {
			MemoryStream ms = new MemoryStream(); BinaryWriter bw = new BinaryWriter(ms); Serialize(bw); return ms.ToArray(); 
		}
		public void Serialize(BinaryWriter bw) {
			// Fields go out in ascending field number, each as its tag followed by its value.
			if (m_has_rewardId) { Serializer.WriteVarints(bw, 8); Serializer.WriteVarints(bw, rewardId); }
			if (m_has_rewardIndex) { Serializer.WriteVarints(bw, 16); Serializer.WriteVarints(bw, rewardIndex); }
			if (m_has_hasReward) { Serializer.WriteVarints(bw, 24); Serializer.WriteVarints(bw, hasReward); }
			if (m_has_depositCount) { Serializer.WriteVarints(bw, 32); Serializer.WriteVarints(bw, depositCount); }
		}
		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data)); Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				int varint; 
				length -= Serializer.ReadVarints(br, out varint);
				// The shift drops the wire type, so tag 32 becomes 32 >> 3 = 4 and lands in case
				// 4.
				byte _pb_index = (byte)(varint >> 3); 
				// Field numbers other than 1 to 4 are skipped by their wire type.
				switch (_pb_index) {
				case 1: {
					length -= Serializer.ReadVarints(br, out m_rewardId); m_has_rewardId = true; break;
				}
				case 2: {
					length -= Serializer.ReadVarints(br, out m_rewardIndex); m_has_rewardIndex = true; break;
				}
				case 3: {
					length -= Serializer.ReadVarints(br, out m_hasReward); m_has_hasReward = true; break;
				}
				case 4: {
					length -= Serializer.ReadVarints(br, out m_depositCount); m_has_depositCount = true; break;
				}
				default: length -= Serializer.SkipField(br, varint); break;
				}
			}
		}
	}
}
