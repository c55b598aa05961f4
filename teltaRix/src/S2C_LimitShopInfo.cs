/*
 * Wraps a single repeated field 1 of nested BuyCountInfo messages. Each is sent as tag 10 (field
 * 1, length-delimited), a varint length, then the item's own bytes. Serialize reads each item's
 * __Size for the length prefix before calling its Serialize. Deserialize passes that prefix to the
 * new item's Deserialize as its budget.
 */
using System.IO;
using System.Collections.Generic;
namespace teltaRix {
	public class S2C_LimitShopInfo : IProto {
		private int __size; 
		private List<BuyCountInfo> m_buyCountInfo = new List<BuyCountInfo>(); 
		/// <summary>
		/// The getter returns a copy, so edits must go through the helper methods, which also reset
		/// the cached size.
		/// </summary>
		public List<BuyCountInfo> buyCountInfo { get { return new List<BuyCountInfo>(m_buyCountInfo); } set { m_buyCountInfo = value; __size = 0; }}
		public int buyCountInfo_Count { get { return m_buyCountInfo.Count; }}
		public BuyCountInfo buyCountInfo_Get(int idx) { return m_buyCountInfo[idx]; }
		public void buyCountInfo_Set(int idx, BuyCountInfo _val) { m_buyCountInfo[idx] = _val; __size = 0;}
		public void buyCountInfo_Remove(int idx) { m_buyCountInfo.RemoveAt(idx); __size = 0; }
		public void buyCountInfo_Add(BuyCountInfo _val) { m_buyCountInfo.Add(_val); __size = 0; }
		public S2C_LimitShopInfo() {}
		public S2C_LimitShopInfo (byte[] data) { Deserialize(data); }
		public int __Size {
			get { if (__size == 0) {
				// Two items of __Size 3 and 200 give (1 + 1 + 3) + (1 + 2 + 200) = 208, because
				// 200 needs a two-byte length prefix.
				foreach(BuyCountInfo _val in m_buyCountInfo) { __size += Serializer.GetSize_Varints( 10); __size += Serializer.GetSize_Varints( _val.__Size); __size += _val.__Size; }
			}
			return __size; }
		}
		public byte[] Serialize() {
			MemoryStream ms = new MemoryStream(); BinaryWriter bw = new BinaryWriter(ms); Serialize(bw); return ms.ToArray(); 
		}
		public void Serialize(BinaryWriter bw) {
			foreach(BuyCountInfo _val in m_buyCountInfo) { Serializer.WriteVarints(bw, 10); Serializer.WriteVarints(bw,  _val.__Size); _val.Serialize(bw); }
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
					// After the item reads its bytes, length is reduced by the prefix. Items are
					// appended in the order they appear on the wire.
					int __offset; length -= Serializer.ReadVarints(br, out __offset);
					BuyCountInfo _val = new BuyCountInfo(); _val.Deserialize(br, __offset);
					length -= __offset; m_buyCountInfo.Add(_val); break; 
				}
				default: length -= Serializer.SkipField(br, varint); break;
				}
			}
		}
	}
}
