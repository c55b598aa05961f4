/*
 * Pairs an optional varint bInit (field 1, tag 8) with a repeated list of nested StageTicketInfo
 * messages (field 2, tag 18, length-delimited). bInit is written only once flagged. Each list
 * entry is written as its tag, a length taken from its __Size, then its own bytes. Deserialize
 * reads bInit directly and passes each entry's length prefix to a new StageTicketInfo as its byte
 * budget, then appends that entry to the list.
 */
using System.IO;
using System.Collections.Generic;
namespace teltaRix {
	public class S2C_StageTicketInfo : IProto {
		private int __size; 
		private bool m_has_bInit; private int m_bInit = default(int);
		private List<StageTicketInfo> m_stageTicketInfo = new List<StageTicketInfo>(); 
		public int bInit { get { return m_bInit; }
			set { m_bInit = value; m_has_bInit = true; __size = 0; }}
		/// <summary>
		/// The getter returns a copy, so changes to it are not kept. The setter stores the given
		/// list itself and clears the cached size.
		/// </summary>
		public List<StageTicketInfo> stageTicketInfo { get { return new List<StageTicketInfo>(m_stageTicketInfo); } set { m_stageTicketInfo = value; __size = 0; }}
		public int stageTicketInfo_Count { get { return m_stageTicketInfo.Count; }}
		public StageTicketInfo stageTicketInfo_Get(int idx) { return m_stageTicketInfo[idx]; }
		public void stageTicketInfo_Set(int idx, StageTicketInfo _val) { m_stageTicketInfo[idx] = _val; __size = 0;}
		public void stageTicketInfo_Remove(int idx) { m_stageTicketInfo.RemoveAt(idx); __size = 0; }
		public void stageTicketInfo_Add(StageTicketInfo _val) { m_stageTicketInfo.Add(_val); __size = 0; }
		public S2C_StageTicketInfo() {}
		public S2C_StageTicketInfo (byte[] data) { Deserialize(data); }
		public int __Size {
			get { if (__size == 0) {
				if (m_has_bInit) { __size += Serializer.GetSize_Varints( 8); __size += Serializer.GetSize_Varints( bInit); }
				// Entries are measured again only when __size is 0. With bInit unset and one entry
				// of __Size 10, the total is 1 + 1 + 10 = 12.
				foreach(StageTicketInfo _val in m_stageTicketInfo) { __size += Serializer.GetSize_Varints( 18); __size += Serializer.GetSize_Varints( _val.__Size); __size += _val.__Size; }
			}
			return __size; }
		}
		public byte[] Serialize() {
			MemoryStream ms = new MemoryStream(); BinaryWriter bw = new BinaryWriter(ms); Serialize(bw); return ms.ToArray(); 
		}
		public void Serialize(BinaryWriter bw) {
			// bInit is written before the list, matching the order summed in __Size.
			if (m_has_bInit) { Serializer.WriteVarints(bw, 8); Serializer.WriteVarints(bw, bInit); }
			foreach(StageTicketInfo _val in m_stageTicketInfo) { Serializer.WriteVarints(bw, 18); Serializer.WriteVarints(bw,  _val.__Size); _val.Serialize(bw); }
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
					length -= Serializer.ReadVarints(br, out m_bInit); m_has_bInit = true; break;
				}
				case 2: {
					int __offset; length -= Serializer.ReadVarints(br, out __offset);
					// The entry reads exactly __offset bytes from the shared reader, so the outer
					// loop picks up again at the next tag.
					StageTicketInfo _val = new StageTicketInfo(); _val.Deserialize(br, __offset);
					length -= __offset; m_stageTicketInfo.Add(_val); break; 
				}
				default: length -= Serializer.SkipField(br, varint); break;
				}
			}
		}
	}
}
