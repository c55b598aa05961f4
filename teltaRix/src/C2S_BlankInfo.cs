/*
 * A message with no fields: Serialize writes nothing, __Size stays 0, and Deserialize reads none
 * of the bytes it is given.
 */
using System.IO;
namespace teltaRix {
	public class C2S_BlankInfo : IProto {
		private int __size; 
		public C2S_BlankInfo() {}
		public C2S_BlankInfo (byte[] data) { Deserialize(data); }
		public int __Size {
			get { return __size; }
		}
		public byte[] Serialize() {
			MemoryStream ms = new MemoryStream(); BinaryWriter bw = new BinaryWriter(ms); Serialize(bw); return ms.ToArray(); 
		}
		public void Serialize(BinaryWriter bw) {
		}
		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data)); Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
		}
	}
}
