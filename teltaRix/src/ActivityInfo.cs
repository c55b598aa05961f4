/*
 * Two protobuf-style message classes turn objects into a byte stream of tag/value pairs and back,
 * using the shared Serializer helpers. Each tag is a varint holding the field number times eight
 * plus a wire type, so 8 is field 1 as a varint and 18 is field 2 as a length-prefixed block.
 * Before writing a nested item, Serialize reads its __Size so the length prefix can go first.
 * Deserialize hands that prefix to the item's own Deserialize as its byte budget. __size caches
 * the computed length, and every setter and list helper in these classes resets it to 0 so the
 * next __Size read recomputes it.
 */
using System.IO;
using System.Collections.Generic;
namespace teltaRix {
	public class S2C_DayCountInfo : IProto {
		private int __size; 
		private List<DayCount> m_dayCountList = new List<DayCount>(); 
		/// <summary>
		/// The getter returns a new list on each call, so editing what it returns leaves the
		/// message unchanged. Use the _Add, _Set and _Remove helpers instead, which also clear the
		/// cached size. The setter keeps the given list itself.
		/// </summary>
		public List<DayCount> dayCountList { get { return new List<DayCount>(m_dayCountList); } set { m_dayCountList = value; __size = 0; }}
		public int dayCountList_Count { get { return m_dayCountList.Count; }}
		public DayCount dayCountList_Get(int idx) { return m_dayCountList[idx]; }
		public void dayCountList_Set(int idx, DayCount _val) { m_dayCountList[idx] = _val; __size = 0;}
		public void dayCountList_Remove(int idx) { m_dayCountList.RemoveAt(idx); __size = 0; }
		public void dayCountList_Add(DayCount _val) { m_dayCountList.Add(_val); __size = 0; }
		public S2C_DayCountInfo() {}
		public S2C_DayCountInfo (byte[] data) { Deserialize(data); }
		public int __Size {
			// Zero also means "not yet computed", so an empty list gives 0 and is recounted on
			// every read. Each entry costs a tag byte, a length-prefix varint and its body: an
			// entry whose __Size is 5 adds 1 + 1 + 5 = 7.
			get { if (__size == 0) {
				foreach(DayCount _val in m_dayCountList) { __size += Serializer.GetSize_Varints( 18); __size += Serializer.GetSize_Varints( _val.__Size); __size += _val.__Size; }
			}
			return __size; }
		}
		public byte[] Serialize() {
			MemoryStream ms = new MemoryStream(); BinaryWriter bw = new BinaryWriter(ms); Serialize(bw); return ms.ToArray(); 
		}
		public void Serialize(BinaryWriter bw) {
			// Entries go out in list order. The length written must match what _val.Serialize
			// actually writes, or the reader will lose its place in the stream.
			foreach(DayCount _val in m_dayCountList) { Serializer.WriteVarints(bw, 18); Serializer.WriteVarints(bw,  _val.__Size); _val.Serialize(bw); }
		}
		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data)); Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			// length counts the bytes still unread. Each read's returned count is subtracted from
			// it, and the loop ends once it reaches zero or below.
			while (length > 0) {
				int varint; 
				length -= Serializer.ReadVarints(br, out varint);
				// Shifting right by three drops the wire-type bits and leaves the field number.
				// The full tag still goes to SkipField so it can tell how much to skip.
				byte _pb_index = (byte)(varint >> 3); 
				// An unknown field number has its value skipped by its wire type (default case).
				switch (_pb_index) {
				case 2: {
					// The prefix read here becomes the nested item's whole budget, and length is
					// reduced by it afterward. Entries are appended, so deserializing into a list
					// that already has items adds to them.
					int __offset; length -= Serializer.ReadVarints(br, out __offset);
					DayCount _val = new DayCount(); _val.Deserialize(br, __offset);
					length -= __offset; m_dayCountList.Add(_val); break; 
				}
				default: length -= Serializer.SkipField(br, varint); break;
				}
			}
		}
	}
	/// <summary>
	/// Uses the same layout as S2C_DayCountInfo, plus an optional varint field 1, bInit, that is
	/// written only after it has been set or read.
	/// </summary>
	public class S2C_ActivityInfo : IProto {
		private int __size; 
		private bool m_has_bInit; private int m_bInit = default(int);
		private List<Activity> m_activityList = new List<Activity>(); 
		public int bInit { get { return m_bInit; }
			set { m_bInit = value; m_has_bInit = true; __size = 0; }}
		public List<Activity> activityList { get { return new List<Activity>(m_activityList); } set { m_activityList = value; __size = 0; }}
		public int activityList_Count { get { return m_activityList.Count; }}
		public Activity activityList_Get(int idx) { return m_activityList[idx]; }
		public void activityList_Set(int idx, Activity _val) { m_activityList[idx] = _val; __size = 0;}
		public void activityList_Remove(int idx) { m_activityList.RemoveAt(idx); __size = 0; }
		public void activityList_Add(Activity _val) { m_activityList.Add(_val); __size = 0; }
		public S2C_ActivityInfo() {}
		public S2C_ActivityInfo (byte[] data) { Deserialize(data); }
		public int __Size {
			get { if (__size == 0) {
				// With bInit = 1 and one Activity of __Size 4, field 1 costs 1 + 1 and the entry
				// costs 1 + 1 + 4, for 8 in all.
				if (m_has_bInit) { __size += Serializer.GetSize_Varints( 8); __size += Serializer.GetSize_Varints( bInit); }
				foreach(Activity _val in m_activityList) { __size += Serializer.GetSize_Varints( 18); __size += Serializer.GetSize_Varints( _val.__Size); __size += _val.__Size; }
			}
			return __size; }
		}
		public byte[] Serialize() {
			MemoryStream ms = new MemoryStream(); BinaryWriter bw = new BinaryWriter(ms); Serialize(bw); return ms.ToArray(); 
		}
		public void Serialize(BinaryWriter bw) {
			if (m_has_bInit) { Serializer.WriteVarints(bw, 8); Serializer.WriteVarints(bw, bInit); }
			foreach(Activity _val in m_activityList) { Serializer.WriteVarints(bw, 18); Serializer.WriteVarints(bw,  _val.__Size); _val.Serialize(bw); }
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
					// Reading field 1 marks it present, so a decoded message that is serialized
					// again writes bInit back even when its value is 0.
					length -= Serializer.ReadVarints(br, out m_bInit); m_has_bInit = true; break;
				}
				case 2: {
					int __offset; length -= Serializer.ReadVarints(br, out __offset);
					Activity _val = new Activity(); _val.Deserialize(br, __offset);
					length -= __offset; m_activityList.Add(_val); break; 
				}
				default: length -= Serializer.SkipField(br, varint); break;
				}
			}
		}
	}
}
