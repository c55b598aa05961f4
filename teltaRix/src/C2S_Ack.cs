/*
 * Carries one integer, sno, as varint field 1 (tag 8). It has no presence flag, so Serialize
 * always writes it, zero included, and __Size always counts it.
 */
using System.IO;
namespace teltaRix {
	public class C2S_Ack : IProto {
		private int __size; 
		private int m_sno = default(int);
		public int sno { get { return m_sno; }
			set { m_sno = value; __size = 0; }}
		public C2S_Ack() {}
		public C2S_Ack (byte[] data) { Deserialize(data); }
		public int __Size {
			get { if (__size == 0) {
				__size += Serializer.GetSize_Varints( 8); __size += Serializer.GetSize_Varints( sno);
			}
			return __size; }
		}
		public byte[] Serialize() {
			MemoryStream ms = new MemoryStream(); BinaryWriter bw = new BinaryWriter(ms); Serialize(bw); return ms.ToArray(); 
		}
		public void Serialize(BinaryWriter bw) {
			Serializer.WriteVarints(bw, 8); Serializer.WriteVarints(bw, sno);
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
					// If field 1 is missing, sno stays 0. If field 1 appears twice, the later
					// value overwrites the earlier one.
					length -= Serializer.ReadVarints(br, out m_sno); break;
				}
				default: length -= Serializer.SkipField(br, varint); break;
				}
			}
		}
	}
}
