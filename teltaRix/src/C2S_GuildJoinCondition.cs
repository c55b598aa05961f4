/*
 * Holds two optional integers, stair as field 1 (tag 8) and canAutoJoin as field 2 (tag 16), both
 * varints. Each has a has-flag that its setter or a read sets. Only flagged fields are sized and
 * written, so a fresh object serializes to zero bytes.
 */
using System.IO;
namespace teltaRix {
	public class C2S_GuildJoinCondition : IProto {
		private int __size; 
		/// <summary>
		/// The flag decides presence, not the value, so setting stair to 0 still writes it.
		/// </summary>
		private bool m_has_stair; private int m_stair = default(int);
		private bool m_has_canAutoJoin; private int m_canAutoJoin = default(int);
		public int stair { get { return m_stair; }
			set { m_stair = value; m_has_stair = true; __size = 0; }}
		public int canAutoJoin { get { return m_canAutoJoin; }
			set { m_canAutoJoin = value; m_has_canAutoJoin = true; __size = 0; }}
		public C2S_GuildJoinCondition() {}
		public C2S_GuildJoinCondition (byte[] data) { Deserialize(data); }
		public int __Size {
			// With neither flag set the sum stays 0 and is recomputed on every read. Setting stair
			// = 3 gives 1 + 1 = 2.
			get { if (__size == 0) {
				if (m_has_stair) { __size += Serializer.GetSize_Varints( 8); __size += Serializer.GetSize_Varints( stair); }
				if (m_has_canAutoJoin) { __size += Serializer.GetSize_Varints( 16); __size += Serializer.GetSize_Varints( canAutoJoin); }
			}
			return __size; }
		}
		public byte[] Serialize() {
			MemoryStream ms = new MemoryStream(); BinaryWriter bw = new BinaryWriter(ms); Serialize(bw); return ms.ToArray(); 
		}
		public void Serialize(BinaryWriter bw) {
			if (m_has_stair) { Serializer.WriteVarints(bw, 8); Serializer.WriteVarints(bw, stair); }
			if (m_has_canAutoJoin) { Serializer.WriteVarints(bw, 16); Serializer.WriteVarints(bw, canAutoJoin); }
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
				// Fields may arrive in any order, and each case sets only its own flag.
				case 1: {
					length -= Serializer.ReadVarints(br, out m_stair); m_has_stair = true; break;
				}
				case 2: {
					length -= Serializer.ReadVarints(br, out m_canAutoJoin); m_has_canAutoJoin = true; break;
				}
				default: length -= Serializer.SkipField(br, varint); break;
				}
			}
		}
	}
}
