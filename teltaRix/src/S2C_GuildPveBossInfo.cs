/*
 * Holds bossId as varint field 1 (tag 8) with no presence flag, and bossHp and bossCount as
 * optional varint fields 2 and 3 (tags 16 and 24). bossId is always sized and written. The other
 * two appear only after their setter or a read sets their flag. Deserialize walks the tags until
 * its byte budget is spent, filling fields in whatever order they arrive.
 */
using System.IO;
namespace teltaRix {
	public class S2C_GuildPveBossInfo : IProto {
		private int __size; 
		private int m_bossId = default(int);
		/// <summary>
		/// The has-flags on bossHp and bossCount let a 0 that was set be told apart from a value
		/// that was never given.
		/// </summary>
		private bool m_has_bossHp; private int m_bossHp = default(int);
		private bool m_has_bossCount; private int m_bossCount = default(int);
		public int bossId { get { return m_bossId; }
			set { m_bossId = value; __size = 0; }}
		public int bossHp { get { return m_bossHp; }
			set { m_bossHp = value; m_has_bossHp = true; __size = 0; }}
		public int bossCount { get { return m_bossCount; }
			set { m_bossCount = value; m_has_bossCount = true; __size = 0; }}
		public S2C_GuildPveBossInfo() {}
		public S2C_GuildPveBossInfo (byte[] data) { Deserialize(data); }
		public int __Size {
			get { if (__size == 0) {
				// Example: bossId = 7, bossHp = 300 and bossCount unset gives 1 + 1 for field 1
				// and 1 + 2 for field 2, since 300 needs two 7-bit varint groups, for 5 in all.
				__size += Serializer.GetSize_Varints( 8); __size += Serializer.GetSize_Varints( bossId);
				if (m_has_bossHp) { __size += Serializer.GetSize_Varints( 16); __size += Serializer.GetSize_Varints( bossHp); }
				if (m_has_bossCount) { __size += Serializer.GetSize_Varints( 24); __size += Serializer.GetSize_Varints( bossCount); }
			}
			return __size; }
		}
		public byte[] Serialize() {
			MemoryStream ms = new MemoryStream(); BinaryWriter bw = new BinaryWriter(ms); Serialize(bw); return ms.ToArray(); 
		}
		public void Serialize(BinaryWriter bw) {
			Serializer.WriteVarints(bw, 8); Serializer.WriteVarints(bw, bossId);
			if (m_has_bossHp) { Serializer.WriteVarints(bw, 16); Serializer.WriteVarints(bw, bossHp); }
			if (m_has_bossCount) { Serializer.WriteVarints(bw, 24); Serializer.WriteVarints(bw, bossCount); }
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
					// Field 1 sets no flag. If it never arrives, bossId stays 0 and is still
					// written on serialize.
					length -= Serializer.ReadVarints(br, out m_bossId); break;
				}
				case 2: {
					length -= Serializer.ReadVarints(br, out m_bossHp); m_has_bossHp = true; break;
				}
				case 3: {
					length -= Serializer.ReadVarints(br, out m_bossCount); m_has_bossCount = true; break;
				}
				default: length -= Serializer.SkipField(br, varint); break;
				}
			}
		}
	}
}
