/*
 * Defines server-to-client message classes that each turn a set of optional integers, strings and
 * lists into a tagged byte stream and read them back. Each field goes on the wire as a varint tag,
 * equal to the field number shifted left by three, followed by its value; strings and nested
 * messages use tags whose low three bits are 2, and integers use tags whose low bits are 0. __Size
 * adds up exactly the bytes that Serialize writes, and a parent uses it as the length prefix for
 * each nested child, so the two must stay in step. Deserialize runs the same tags in reverse,
 * counting down a byte budget until it is spent.
 */
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace teltaRix
{
	/// <summary>
	/// Holds eight optional integers, numbered 1 to 8, with tags 8, 16 and so on up to 64. A field
	/// that was never set or read is left out of the output entirely.
	/// </summary>
	public class S2C_StairInfo : IProto
	{
		/// <summary>
		/// A cached byte count in which 0 means "not yet computed". Every setter resets it to 0, so
		/// the next __Size read rebuilds it. A message with no fields set rebuilds it on every
		/// read, which is harmless because the sum is still 0.
		/// </summary>
		private int __size;
		public int __Size
		{
			get
			{
				// The sum adds onto __size, so it depends on the cache having just been reset to
				// 0.
				if (__size == 0)
				{
					if (m_has_stair)
					{
						// Each present field costs the varint size of its tag plus the varint size
						// of its value. For example, if the tag and value each take one byte,
						// stair adds 2.
						__size += Serializer.GetSize_Varints(8);
						__size += Serializer.GetSize_Varints(stair);
					}
					if (m_has_star)
					{
						__size += Serializer.GetSize_Varints(16);
						__size += Serializer.GetSize_Varints(star);
					}
					if (m_has_oldStair)
					{
						__size += Serializer.GetSize_Varints(24);
						__size += Serializer.GetSize_Varints(oldStair);
					}
					if (m_has_stairChest)
					{
						__size += Serializer.GetSize_Varints(32);
						__size += Serializer.GetSize_Varints(stairChest);
					}
					if (m_has_stairScore)
					{
						__size += Serializer.GetSize_Varints(40);
						__size += Serializer.GetSize_Varints(stairScore);
					}
					if (m_has_oldStairScore)
					{
						__size += Serializer.GetSize_Varints(48);
						__size += Serializer.GetSize_Varints(oldStairScore);
					}
					if (m_has_seasonBestStair)
					{
						__size += Serializer.GetSize_Varints(56);
						__size += Serializer.GetSize_Varints(seasonBestStair);
					}
					if (m_has_seasonBestScore)
					{
						__size += Serializer.GetSize_Varints(64);
						__size += Serializer.GetSize_Varints(seasonBestScore);
					}
				}
				return __size;
			}
		}

		/// <summary>
		/// A presence flag: the field is written only while this is true. The setter and
		/// Deserialize set it, and nothing here clears it, so a field set to 0 is still written.
		/// </summary>
		private bool m_has_stair;
		private int m_stair;
		public int stair
		{
			get { return m_stair; }
			set { m_stair = value; m_has_stair = true; __size = 0; }
		}

		private bool m_has_star;
		private int m_star;
		public int star
		{
			get { return m_star; }
			set { m_star = value; m_has_star = true; __size = 0; }
		}

		private bool m_has_oldStair;
		private int m_oldStair;
		public int oldStair
		{
			get { return m_oldStair; }
			set { m_oldStair = value; m_has_oldStair = true; __size = 0; }
		}

		private bool m_has_stairChest;
		private int m_stairChest;
		public int stairChest
		{
			get { return m_stairChest; }
			set { m_stairChest = value; m_has_stairChest = true; __size = 0; }
		}

		private bool m_has_stairScore;
		private int m_stairScore;
		public int stairScore
		{
			get { return m_stairScore; }
			set { m_stairScore = value; m_has_stairScore = true; __size = 0; }
		}

		private bool m_has_oldStairScore;
		private int m_oldStairScore;
		public int oldStairScore
		{
			get { return m_oldStairScore; }
			set { m_oldStairScore = value; m_has_oldStairScore = true; __size = 0; }
		}

		private bool m_has_seasonBestStair;
		private int m_seasonBestStair;
		public int seasonBestStair
		{
			get { return m_seasonBestStair; }
			set { m_seasonBestStair = value; m_has_seasonBestStair = true; __size = 0; }
		}

		private bool m_has_seasonBestScore;
		private int m_seasonBestScore;
		public int seasonBestScore
		{
			get { return m_seasonBestScore; }
			set { m_seasonBestScore = value; m_has_seasonBestScore = true; __size = 0; }
		}

		public S2C_StairInfo() {}
		/// <summary>
		/// Parses the whole array as one message; see Deserialize(byte[]).
		/// </summary>
		public S2C_StairInfo(byte[] data)
		{
			Deserialize(data);
		}
		/// <summary>
		/// Serializes into an in-memory stream and returns its contents. The result holds as many
		/// bytes as __Size reports, as long as the two methods stay in step.
		/// </summary>
		public byte[] Serialize()
		{
			MemoryStream _ms = new MemoryStream();
			BinaryWriter _bw = new BinaryWriter(_ms);
			Serialize(_bw);
			return _ms.ToArray();
		}
		/// <summary>
		/// Writes the present fields in field-number order, each as its tag followed by its value.
		/// Any change here must also be made in __Size, because a containing message writes __Size
		/// as this message's length.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			if (m_has_stair)
			{
				Serializer.WriteVarints(bw, 8);
				Serializer.WriteVarints(bw, stair);
			}
			if (m_has_star)
			{
				Serializer.WriteVarints(bw, 16);
				Serializer.WriteVarints(bw, star);
			}
			if (m_has_oldStair)
			{
				Serializer.WriteVarints(bw, 24);
				Serializer.WriteVarints(bw, oldStair);
			}
			if (m_has_stairChest)
			{
				Serializer.WriteVarints(bw, 32);
				Serializer.WriteVarints(bw, stairChest);
			}
			if (m_has_stairScore)
			{
				Serializer.WriteVarints(bw, 40);
				Serializer.WriteVarints(bw, stairScore);
			}
			if (m_has_oldStairScore)
			{
				Serializer.WriteVarints(bw, 48);
				Serializer.WriteVarints(bw, oldStairScore);
			}
			if (m_has_seasonBestStair)
			{
				Serializer.WriteVarints(bw, 56);
				Serializer.WriteVarints(bw, seasonBestStair);
			}
			if (m_has_seasonBestScore)
			{
				Serializer.WriteVarints(bw, 64);
				Serializer.WriteVarints(bw, seasonBestScore);
			}
		}
		public void Deserialize(byte[] data)
		{
			// Treats the entire array as one message. An empty array skips the loop, so every
			// field stays absent.
			BinaryReader _br = new BinaryReader(new MemoryStream(data));
			Deserialize(_br, data.Length);
		}
		/// <summary>
		/// length is the number of bytes left for this message. Each Read or Skip call returns how
		/// many bytes it consumed, and that amount is subtracted. The loop stops once the budget
		/// reaches 0 or less.
		/// </summary>
		public void Deserialize(BinaryReader br, int length)
		{
			while (length > 0)
			{
				int _t;
				length -= Serializer.ReadVarints(br, out _t);
				// The field number is the tag shifted right by three. For example, tag 40 gives 5,
				// which selects stairScore; the low three bits are not checked for known fields.
				byte _field = (byte)(_t >> 3);
				switch (_field)
				{
					case 1: length -= Serializer.ReadVarints(br, out m_stair); m_has_stair = true; break;
					case 2: length -= Serializer.ReadVarints(br, out m_star); m_has_star = true; break;
					case 3: length -= Serializer.ReadVarints(br, out m_oldStair); m_has_oldStair = true; break;
					case 4: length -= Serializer.ReadVarints(br, out m_stairChest); m_has_stairChest = true; break;
					case 5: length -= Serializer.ReadVarints(br, out m_stairScore); m_has_stairScore = true; break;
					case 6: length -= Serializer.ReadVarints(br, out m_oldStairScore); m_has_oldStairScore = true; break;
					case 7: length -= Serializer.ReadVarints(br, out m_seasonBestStair); m_has_seasonBestStair = true; break;
					case 8: length -= Serializer.ReadVarints(br, out m_seasonBestScore); m_has_seasonBestScore = true; break;
					// An unrecognised field number passes the full tag to SkipField, which
					// consumes and counts that field's bytes, so the fields after it still parse.
					default: length -= Serializer.SkipField(br, _t); break;
				}
			}
		}
	}
}
namespace teltaRix
{
	/// <summary>
	/// Carries a single optional integer under field 1, tag 8. If id is never set, Serialize writes
	/// nothing and __Size is 0.
	/// </summary>
	public class S2C_CommonIdInfo : IProto
	{
		private int __size;
		public int __Size
		{
			get
			{
				if (__size == 0)
				{
					if (m_has_id)
					{
						__size += Serializer.GetSize_Varints(8);
						__size += Serializer.GetSize_Varints(id);
					}
				}
				return __size;
			}
		}

		private bool m_has_id;
		private int m_id;
		public int id
		{
			get { return m_id; }
			set { m_id = value; m_has_id = true; __size = 0; }
		}

		public S2C_CommonIdInfo() {}
		public S2C_CommonIdInfo(byte[] data)
		{
			Deserialize(data);
		}
		public byte[] Serialize()
		{
			MemoryStream _ms = new MemoryStream();
			BinaryWriter _bw = new BinaryWriter(_ms);
			Serialize(_bw);
			return _ms.ToArray();
		}
		public void Serialize(BinaryWriter bw)
		{
			if (m_has_id)
			{
				Serializer.WriteVarints(bw, 8);
				Serializer.WriteVarints(bw, id);
			}
		}
		public void Deserialize(byte[] data)
		{
			BinaryReader _br = new BinaryReader(new MemoryStream(data));
			Deserialize(_br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length)
		{
			while (length > 0)
			{
				int _t;
				length -= Serializer.ReadVarints(br, out _t);
				byte _field = (byte)(_t >> 3);
				switch (_field)
				{
					// A repeated field 1 overwrites the earlier value, so the last occurrence in
					// the input wins.
					case 1: length -= Serializer.ReadVarints(br, out m_id); m_has_id = true; break;
					default: length -= Serializer.SkipField(br, _t); break;
				}
			}
		}
	}
}
namespace teltaRix
{
	/// <summary>
	/// Carries two optional strings and one integer. The string tags 10 and 26 have low bits 2,
	/// while the integer tag 16 has low bits 0.
	/// </summary>
	public class S2C_ChatInfo : IProto
	{
		private int __size;
		public int __Size
		{
			get
			{
				if (__size == 0)
				{
					if (m_has_message)
					{
						// Tag 10 is field 1 (10 >> 3 = 1) with low bits 2. GetSize_String supplies
						// the size of the encoded string, which must match what WriteString emits.
						__size += Serializer.GetSize_Varints(10);
						__size += Serializer.GetSize_String(message);
					}
					if (m_has_fromUid)
					{
						__size += Serializer.GetSize_Varints(16);
						__size += Serializer.GetSize_Varints(fromUid);
					}
					if (m_has_name)
					{
						__size += Serializer.GetSize_Varints(26);
						__size += Serializer.GetSize_String(name);
					}
				}
				return __size;
			}
		}

		private bool m_has_message;
		private string m_message;
		public string message
		{
			get { return m_message; }
			// Assigning any value, including null, marks the field present. Serialize then passes
			// that value to WriteString.
			set { m_message = value; m_has_message = true; __size = 0; }
		}

		private bool m_has_fromUid;
		private int m_fromUid;
		public int fromUid
		{
			get { return m_fromUid; }
			set { m_fromUid = value; m_has_fromUid = true; __size = 0; }
		}

		private bool m_has_name;
		private string m_name;
		public string name
		{
			get { return m_name; }
			set { m_name = value; m_has_name = true; __size = 0; }
		}

		public S2C_ChatInfo() {}
		public S2C_ChatInfo(byte[] data)
		{
			Deserialize(data);
		}
		public byte[] Serialize()
		{
			MemoryStream _ms = new MemoryStream();
			BinaryWriter _bw = new BinaryWriter(_ms);
			Serialize(_bw);
			return _ms.ToArray();
		}
		public void Serialize(BinaryWriter bw)
		{
			if (m_has_message)
			{
				Serializer.WriteVarints(bw, 10);
				Serializer.WriteString(bw, message);
			}
			if (m_has_fromUid)
			{
				Serializer.WriteVarints(bw, 16);
				Serializer.WriteVarints(bw, fromUid);
			}
			if (m_has_name)
			{
				Serializer.WriteVarints(bw, 26);
				Serializer.WriteString(bw, name);
			}
		}
		public void Deserialize(byte[] data)
		{
			BinaryReader _br = new BinaryReader(new MemoryStream(data));
			Deserialize(_br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length)
		{
			while (length > 0)
			{
				int _t;
				length -= Serializer.ReadVarints(br, out _t);
				byte _field = (byte)(_t >> 3);
				switch (_field)
				{
					// ReadString returns every byte it consumed for the string, and that count
					// comes off the remaining length.
					case 1: length -= Serializer.ReadString(br, out m_message); m_has_message = true; break;
					case 2: length -= Serializer.ReadVarints(br, out m_fromUid); m_has_fromUid = true; break;
					case 3: length -= Serializer.ReadString(br, out m_name); m_has_name = true; break;
					default: length -= Serializer.SkipField(br, _t); break;
				}
			}
		}
	}
}
namespace teltaRix
{
	/// <summary>
	/// Combines an optional integer, two lists of nested messages (fields 2 and 3) and a list of
	/// integers (field 4). Lists are written only as their elements, so an empty list adds no
	/// bytes.
	/// </summary>
	public class S2C_FriendInfo : IProto
	{
		private int __size;
		public int __Size
		{
			get
			{
				if (__size == 0)
				{
					if (m_has_bInit)
					{
						__size += Serializer.GetSize_Varints(8);
						__size += Serializer.GetSize_Varints(bInit);
					}
					// Each nested element costs its tag, a varint of the child's own __Size, and
					// then the child's bytes. For example, a child of 5 bytes with a one-byte tag
					// and one-byte length adds 7.
					foreach (var v in m_friends)
					{
						__size += Serializer.GetSize_Varints(18);
						// Reading the child's __Size twice is cheap because the child caches its
						// own count.
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
					}
					foreach (var v in m_applyList)
					{
						__size += Serializer.GetSize_Varints(26);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
					}
					// Each integer gets its own tag 32 and varint, one pair per element, rather
					// than all values sharing one length-prefixed block.
					foreach (var v in m_removeList)
					{
						__size += Serializer.GetSize_Varints(32);
						__size += Serializer.GetSize_Varints(v);
					}
				}
				return __size;
			}
		}

		private bool m_has_bInit;
		private int m_bInit;
		public int bInit
		{
			get { return m_bInit; }
			set { m_bInit = value; m_has_bInit = true; __size = 0; }
		}

		/// <summary>
		/// The list starts empty rather than null. The setter stores the caller's list object
		/// itself and clears the size cache.
		/// </summary>
		private List<Friend> m_friends = new List<Friend>();
		public List<Friend> friends
		{
			// The getter returns a copy, so adding to or removing from the result changes neither
			// the message nor the cache. Use the _Add, _Set and _Remove methods instead.
			get { return m_friends.ToList(); }
			set { m_friends = value; __size = 0; }
		}
		public int friends_Count
		{
			get { return m_friends.Count; }
		}
		/// <summary>
		/// Returns the stored element itself, not a copy. An index outside the list throws, as List
		/// indexing does.
		/// </summary>
		public Friend friends_Get(int idx)
		{
			return m_friends[idx];
		}
		/// <summary>
		/// Replacing, removing or adding an element clears the size cache, so the next __Size read
		/// counts the new contents.
		/// </summary>
		public void friends_Set(int idx, Friend _val)
		{
			m_friends[idx] = _val;
			__size = 0;
		}
		public void friends_Remove(int idx)
		{
			m_friends.RemoveAt(idx);
			__size = 0;
		}
		public void friends_Add(Friend _val)
		{
			m_friends.Add(_val);
			__size = 0;
		}

		private List<Apply> m_applyList = new List<Apply>();
		public List<Apply> applyList
		{
			get { return m_applyList.ToList(); }
			set { m_applyList = value; __size = 0; }
		}
		public int applyList_Count
		{
			get { return m_applyList.Count; }
		}
		public Apply applyList_Get(int idx)
		{
			return m_applyList[idx];
		}
		public void applyList_Set(int idx, Apply _val)
		{
			m_applyList[idx] = _val;
			__size = 0;
		}
		public void applyList_Remove(int idx)
		{
			m_applyList.RemoveAt(idx);
			__size = 0;
		}
		public void applyList_Add(Apply _val)
		{
			m_applyList.Add(_val);
			__size = 0;
		}

		private List<int> m_removeList = new List<int>();
		public List<int> removeList
		{
			get { return m_removeList.ToList(); }
			set { m_removeList = value; __size = 0; }
		}
		public int removeList_Count
		{
			get { return m_removeList.Count; }
		}
		public int removeList_Get(int idx)
		{
			return m_removeList[idx];
		}
		public void removeList_Set(int idx, int _val)
		{
			m_removeList[idx] = _val;
			__size = 0;
		}
		public void removeList_Remove(int idx)
		{
			m_removeList.RemoveAt(idx);
			__size = 0;
		}
		public void removeList_Add(int _val)
		{
			m_removeList.Add(_val);
			__size = 0;
		}

		public S2C_FriendInfo() {}
		public S2C_FriendInfo(byte[] data)
		{
			Deserialize(data);
		}
		public byte[] Serialize()
		{
			MemoryStream _ms = new MemoryStream();
			BinaryWriter _bw = new BinaryWriter(_ms);
			Serialize(_bw);
			return _ms.ToArray();
		}
		public void Serialize(BinaryWriter bw)
		{
			if (m_has_bInit)
			{
				Serializer.WriteVarints(bw, 8);
				Serializer.WriteVarints(bw, bInit);
			}
			// The write order is bInit, friends, applyList, then removeList. __Size counts these
			// in the same order, and their totals must agree.
			foreach (var v in m_friends)
			{
				Serializer.WriteVarints(bw, 18);
				// The length prefix comes from the child's __Size, and then the child writes its
				// own bytes. If the two disagree, a reader loses its place.
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}
			foreach (var v in m_applyList)
			{
				Serializer.WriteVarints(bw, 26);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}
			foreach (var v in m_removeList)
			{
				Serializer.WriteVarints(bw, 32);
				Serializer.WriteVarints(bw, v);
			}
		}
		public void Deserialize(byte[] data)
		{
			BinaryReader _br = new BinaryReader(new MemoryStream(data));
			Deserialize(_br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length)
		{
			while (length > 0)
			{
				int _t;
				length -= Serializer.ReadVarints(br, out _t);
				byte _field = (byte)(_t >> 3);
				switch (_field)
				{
					case 1: length -= Serializer.ReadVarints(br, out m_bInit); m_has_bInit = true; break;
					// The code reads the child's byte length, lets the new Friend parse exactly
					// that budget from the same reader, and then subtracts the budget from this
					// message's remaining length. The child is appended, so deserializing into an
					// object that already holds friends adds to them.
					case 2: { int _v; length -= Serializer.ReadVarints(br, out _v); var v = new Friend(); v.Deserialize(br, _v); length -= _v; m_friends.Add(v); break; }
					case 3: { int _v; length -= Serializer.ReadVarints(br, out _v); var v = new Apply(); v.Deserialize(br, _v); length -= _v; m_applyList.Add(v); break; }
					// Each tag-4 entry is a single varint, which is appended to removeList.
					case 4: { int _v; length -= Serializer.ReadVarints(br, out _v); m_removeList.Add(_v); break; }
					default: length -= Serializer.SkipField(br, _t); break;
				}
			}
		}
	}
}
namespace teltaRix
{
	/// <summary>
	/// Carries two optional integers under fields 1 and 2, with tags 8 and 16. A field that is not
	/// set is omitted from the output.
	/// </summary>
	public class S2C_FightInfo : IProto
	{
		private int __size;
		public int __Size
		{
			get
			{
				if (__size == 0)
				{
					if (m_has_uid)
					{
						__size += Serializer.GetSize_Varints(8);
						__size += Serializer.GetSize_Varints(uid);
					}
					if (m_has_type)
					{
						__size += Serializer.GetSize_Varints(16);
						__size += Serializer.GetSize_Varints(type);
					}
				}
				return __size;
			}
		}

		private bool m_has_uid;
		private int m_uid;
		public int uid
		{
			get { return m_uid; }
			set { m_uid = value; m_has_uid = true; __size = 0; }
		}

		private bool m_has_type;
		private int m_type;
		public int type
		{
			get { return m_type; }
			set { m_type = value; m_has_type = true; __size = 0; }
		}

		public S2C_FightInfo() {}
		public S2C_FightInfo(byte[] data)
		{
			Deserialize(data);
		}
		public byte[] Serialize()
		{
			MemoryStream _ms = new MemoryStream();
			BinaryWriter _bw = new BinaryWriter(_ms);
			Serialize(_bw);
			return _ms.ToArray();
		}
		public void Serialize(BinaryWriter bw)
		{
			if (m_has_uid)
			{
				Serializer.WriteVarints(bw, 8);
				Serializer.WriteVarints(bw, uid);
			}
			if (m_has_type)
			{
				Serializer.WriteVarints(bw, 16);
				Serializer.WriteVarints(bw, type);
			}
		}
		public void Deserialize(byte[] data)
		{
			BinaryReader _br = new BinaryReader(new MemoryStream(data));
			Deserialize(_br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length)
		{
			while (length > 0)
			{
				int _t;
				length -= Serializer.ReadVarints(br, out _t);
				byte _field = (byte)(_t >> 3);
				switch (_field)
				{
					case 1: length -= Serializer.ReadVarints(br, out m_uid); m_has_uid = true; break;
					case 2: length -= Serializer.ReadVarints(br, out m_type); m_has_type = true; break;
					default: length -= Serializer.SkipField(br, _t); break;
				}
			}
		}
	}
}
namespace teltaRix
{
	/// <summary>
	/// Mixes optional integers, one optional string (field 3) and a list of nested KeyVal messages
	/// (field 2). Fields are written in number order from 1 to 6.
	/// </summary>
	public class S2C_AnnounceInfo : IProto
	{
		private int __size;
		public int __Size
		{
			get
			{
				if (__size == 0)
				{
					if (m_has_announceId)
					{
						__size += Serializer.GetSize_Varints(8);
						__size += Serializer.GetSize_Varints(announceId);
					}
					// The keyVals list is counted between announceId and message, the same
					// position where Serialize writes it.
					foreach (var v in m_keyVals)
					{
						__size += Serializer.GetSize_Varints(18);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
					}
					if (m_has_message)
					{
						// Tag 26 is field 3 (26 >> 3 = 3) with low bits 2, so message is sized as
						// a string.
						__size += Serializer.GetSize_Varints(26);
						__size += Serializer.GetSize_String(message);
					}
					if (m_has_startTime)
					{
						__size += Serializer.GetSize_Varints(32);
						__size += Serializer.GetSize_Varints(startTime);
					}
					if (m_has_endTime)
					{
						__size += Serializer.GetSize_Varints(40);
						__size += Serializer.GetSize_Varints(endTime);
					}
					if (m_has_loopTime)
					{
						__size += Serializer.GetSize_Varints(48);
						__size += Serializer.GetSize_Varints(loopTime);
					}
				}
				return __size;
			}
		}

		private bool m_has_announceId;
		private int m_announceId;
		public int announceId
		{
			get { return m_announceId; }
			set { m_announceId = value; m_has_announceId = true; __size = 0; }
		}

		private List<KeyVal> m_keyVals = new List<KeyVal>();
		public List<KeyVal> keyVals
		{
			get { return m_keyVals.ToList(); }
			set { m_keyVals = value; __size = 0; }
		}
		public int keyVals_Count
		{
			get { return m_keyVals.Count; }
		}
		public KeyVal keyVals_Get(int idx)
		{
			return m_keyVals[idx];
		}
		public void keyVals_Set(int idx, KeyVal _val)
		{
			m_keyVals[idx] = _val;
			__size = 0;
		}
		public void keyVals_Remove(int idx)
		{
			m_keyVals.RemoveAt(idx);
			__size = 0;
		}
		public void keyVals_Add(KeyVal _val)
		{
			m_keyVals.Add(_val);
			__size = 0;
		}

		private bool m_has_message;
		private string m_message;
		public string message
		{
			get { return m_message; }
			set { m_message = value; m_has_message = true; __size = 0; }
		}

		private bool m_has_startTime;
		private int m_startTime;
		public int startTime
		{
			get { return m_startTime; }
			set { m_startTime = value; m_has_startTime = true; __size = 0; }
		}

		private bool m_has_endTime;
		private int m_endTime;
		public int endTime
		{
			get { return m_endTime; }
			set { m_endTime = value; m_has_endTime = true; __size = 0; }
		}

		private bool m_has_loopTime;
		private int m_loopTime;
		public int loopTime
		{
			get { return m_loopTime; }
			set { m_loopTime = value; m_has_loopTime = true; __size = 0; }
		}

		public S2C_AnnounceInfo() {}
		public S2C_AnnounceInfo(byte[] data)
		{
			Deserialize(data);
		}
		public byte[] Serialize()
		{
			MemoryStream _ms = new MemoryStream();
			BinaryWriter _bw = new BinaryWriter(_ms);
			Serialize(_bw);
			return _ms.ToArray();
		}
		public void Serialize(BinaryWriter bw)
		{
			if (m_has_announceId)
			{
				Serializer.WriteVarints(bw, 8);
				Serializer.WriteVarints(bw, announceId);
			}
			foreach (var v in m_keyVals)
			{
				Serializer.WriteVarints(bw, 18);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}
			if (m_has_message)
			{
				Serializer.WriteVarints(bw, 26);
				Serializer.WriteString(bw, message);
			}
			if (m_has_startTime)
			{
				Serializer.WriteVarints(bw, 32);
				Serializer.WriteVarints(bw, startTime);
			}
			if (m_has_endTime)
			{
				Serializer.WriteVarints(bw, 40);
				Serializer.WriteVarints(bw, endTime);
			}
			if (m_has_loopTime)
			{
				Serializer.WriteVarints(bw, 48);
				Serializer.WriteVarints(bw, loopTime);
			}
		}
		public void Deserialize(byte[] data)
		{
			BinaryReader _br = new BinaryReader(new MemoryStream(data));
			Deserialize(_br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length)
		{
			while (length > 0)
			{
				int _t;
				length -= Serializer.ReadVarints(br, out _t);
				byte _field = (byte)(_t >> 3);
				switch (_field)
				{
					case 1: length -= Serializer.ReadVarints(br, out m_announceId); m_has_announceId = true; break;
					// Each KeyVal is read from a length-prefixed block, which both the child and
					// this loop's budget account for, and is appended to any existing entries.
					case 2: { int _v; length -= Serializer.ReadVarints(br, out _v); var v = new KeyVal(); v.Deserialize(br, _v); length -= _v; m_keyVals.Add(v); break; }
					case 3: length -= Serializer.ReadString(br, out m_message); m_has_message = true; break;
					case 4: length -= Serializer.ReadVarints(br, out m_startTime); m_has_startTime = true; break;
					case 5: length -= Serializer.ReadVarints(br, out m_endTime); m_has_endTime = true; break;
					case 6: length -= Serializer.ReadVarints(br, out m_loopTime); m_has_loopTime = true; break;
					default: length -= Serializer.SkipField(br, _t); break;
				}
			}
		}
	}
}
namespace teltaRix
{
	/// <summary>
	/// Combines three optional integers, a list of integers (field 3, tag 24, low bits 0) and a
	/// list of nested HeroFavor messages (field 4, tag 34, low bits 2). useTime, field 5, comes
	/// after both lists.
	/// </summary>
	public class S2C_HeroFavorInfo : IProto
	{
		private int __size;
		public int __Size
		{
			get
			{
				if (__size == 0)
				{
					if (m_has_bInit)
					{
						__size += Serializer.GetSize_Varints(8);
						__size += Serializer.GetSize_Varints(bInit);
					}
					if (m_has_canChange)
					{
						__size += Serializer.GetSize_Varints(16);
						__size += Serializer.GetSize_Varints(canChange);
					}
					// Each cardList value is written as its own tag 24 followed by the value, with
					// no shared length prefix.
					foreach (var v in m_cardList)
					{
						__size += Serializer.GetSize_Varints(24);
						__size += Serializer.GetSize_Varints(v);
					}
					foreach (var v in m_heroFavors)
					{
						__size += Serializer.GetSize_Varints(34);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
					}
					if (m_has_useTime)
					{
						__size += Serializer.GetSize_Varints(40);
						__size += Serializer.GetSize_Varints(useTime);
					}
				}
				return __size;
			}
		}

		private bool m_has_bInit;
		private int m_bInit;
		public int bInit
		{
			get { return m_bInit; }
			set { m_bInit = value; m_has_bInit = true; __size = 0; }
		}

		private bool m_has_canChange;
		private int m_canChange;
		public int canChange
		{
			get { return m_canChange; }
			set { m_canChange = value; m_has_canChange = true; __size = 0; }
		}

		private List<int> m_cardList = new List<int>();
		public List<int> cardList
		{
			get { return m_cardList.ToList(); }
			set { m_cardList = value; __size = 0; }
		}
		public int cardList_Count
		{
			get { return m_cardList.Count; }
		}
		public int cardList_Get(int idx)
		{
			return m_cardList[idx];
		}
		public void cardList_Set(int idx, int _val)
		{
			m_cardList[idx] = _val;
			__size = 0;
		}
		public void cardList_Remove(int idx)
		{
			m_cardList.RemoveAt(idx);
			__size = 0;
		}
		public void cardList_Add(int _val)
		{
			m_cardList.Add(_val);
			__size = 0;
		}

		private List<HeroFavor> m_heroFavors = new List<HeroFavor>();
		public List<HeroFavor> heroFavors
		{
			get { return m_heroFavors.ToList(); }
			set { m_heroFavors = value; __size = 0; }
		}
		public int heroFavors_Count
		{
			get { return m_heroFavors.Count; }
		}
		public HeroFavor heroFavors_Get(int idx)
		{
			return m_heroFavors[idx];
		}
		public void heroFavors_Set(int idx, HeroFavor _val)
		{
			m_heroFavors[idx] = _val;
			__size = 0;
		}
		public void heroFavors_Remove(int idx)
		{
			m_heroFavors.RemoveAt(idx);
			__size = 0;
		}
		public void heroFavors_Add(HeroFavor _val)
		{
			m_heroFavors.Add(_val);
			__size = 0;
		}

		private bool m_has_useTime;
		private int m_useTime;
		public int useTime
		{
			get { return m_useTime; }
			set { m_useTime = value; m_has_useTime = true; __size = 0; }
		}

		public S2C_HeroFavorInfo() {}
		public S2C_HeroFavorInfo(byte[] data)
		{
			Deserialize(data);
		}
		public byte[] Serialize()
		{
			MemoryStream _ms = new MemoryStream();
			BinaryWriter _bw = new BinaryWriter(_ms);
			Serialize(_bw);
			return _ms.ToArray();
		}
		public void Serialize(BinaryWriter bw)
		{
			if (m_has_bInit)
			{
				Serializer.WriteVarints(bw, 8);
				Serializer.WriteVarints(bw, bInit);
			}
			if (m_has_canChange)
			{
				Serializer.WriteVarints(bw, 16);
				Serializer.WriteVarints(bw, canChange);
			}
			foreach (var v in m_cardList)
			{
				Serializer.WriteVarints(bw, 24);
				Serializer.WriteVarints(bw, v);
			}
			// Each HeroFavor is length-prefixed with its own __Size, as __Size above counts it,
			// before it writes itself.
			foreach (var v in m_heroFavors)
			{
				Serializer.WriteVarints(bw, 34);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}
			if (m_has_useTime)
			{
				Serializer.WriteVarints(bw, 40);
				Serializer.WriteVarints(bw, useTime);
			}
		}
		public void Deserialize(byte[] data)
		{
			BinaryReader _br = new BinaryReader(new MemoryStream(data));
			Deserialize(_br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length)
		{
			while (length > 0)
			{
				int _t;
				length -= Serializer.ReadVarints(br, out _t);
				byte _field = (byte)(_t >> 3);
				switch (_field)
				{
					case 1: length -= Serializer.ReadVarints(br, out m_bInit); m_has_bInit = true; break;
					case 2: length -= Serializer.ReadVarints(br, out m_canChange); m_has_canChange = true; break;
					// A tag-3 entry adds one integer to cardList, so values already in the list
					// are kept.
					case 3: { int _v; length -= Serializer.ReadVarints(br, out _v); m_cardList.Add(_v); break; }
					// The code reads the child's length, parses a new HeroFavor from exactly that
					// many bytes, subtracts the same count, and appends the result.
					case 4: { int _v; length -= Serializer.ReadVarints(br, out _v); var v = new HeroFavor(); v.Deserialize(br, _v); length -= _v; m_heroFavors.Add(v); break; }
					case 5: length -= Serializer.ReadVarints(br, out m_useTime); m_has_useTime = true; break;
					default: length -= Serializer.SkipField(br, _t); break;
				}
			}
		}
	}
}
