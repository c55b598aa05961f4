/*
 * Sends two strings, roomKey and roomId, as length-delimited fields 1 and 2 (tags 10 and 18), and
 * an integer uid as varint field 3 (tag 24). None of the three has a presence flag. Serialize
 * therefore writes all of them every time, in field order, and __Size counts them the same way.
 */
using System.IO;
namespace teltaRix {
	public class C2S_StartGame : IProto {
		private int __size; 
		/// <summary>
		/// Both strings start as null until they are set or read, and are passed unchanged to
		/// Serializer's string helpers.
		/// </summary>
		private string m_roomKey = default(string);
		private string m_roomId = default(string);
		private int m_uid = default(int);
		public string roomKey { get { return m_roomKey; }
			set { m_roomKey = value; __size = 0; }}
		public string roomId { get { return m_roomId; }
			set { m_roomId = value; __size = 0; }}
		public int uid { get { return m_uid; }
			set { m_uid = value; __size = 0; }}
		public C2S_StartGame() {}
		public C2S_StartGame (byte[] data) { Deserialize(data); }
		public int __Size {
			get { if (__size == 0) {
				// Each string costs its tag byte plus whatever GetSize_String reports for its
				// prefix and content.
				__size += Serializer.GetSize_Varints( 10); __size += Serializer.GetSize_String( roomKey);
				__size += Serializer.GetSize_Varints( 18); __size += Serializer.GetSize_String( roomId);
				__size += Serializer.GetSize_Varints( 24); __size += Serializer.GetSize_Varints( uid);
			}
			return __size; }
		}
		public byte[] Serialize() {
			MemoryStream ms = new MemoryStream(); BinaryWriter bw = new BinaryWriter(ms); Serialize(bw); return ms.ToArray(); 
		}
		public void Serialize(BinaryWriter bw) {
			Serializer.WriteVarints(bw, 10); Serializer.WriteString(bw, roomKey);
			Serializer.WriteVarints(bw, 18); Serializer.WriteString(bw, roomId);
			Serializer.WriteVarints(bw, 24); Serializer.WriteVarints(bw, uid);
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
					// The value ReadString returns is subtracted from length, just as for the
					// varint reads.
					length -= Serializer.ReadString(br, out m_roomKey); break;
				}
				case 2: {
					length -= Serializer.ReadString(br, out m_roomId); break;
				}
				case 3: {
					// Any field that never arrives keeps its default: uid stays 0 and the strings
					// stay null.
					length -= Serializer.ReadVarints(br, out m_uid); break;
				}
				default: length -= Serializer.SkipField(br, varint); break;
				}
			}
		}
	}
}
