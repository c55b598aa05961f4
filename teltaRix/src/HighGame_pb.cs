/*
 * Message classes that turn game records into bytes and back, using a protocol-buffer style
 * encoding through a shared Serializer. Each class keeps every scalar field next to a presence
 * flag, and it emits only flagged fields and list items. Each one is preceded by a varint tag
 * holding the field number shifted left three bits plus a wire type. __Size computes and caches
 * the encoded byte count, and setters clear that cache, so a parent can write a child's length
 * prefix before the child's bytes. Deserialize reads tags until its byte budget runs out.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;

#pragma warning disable 1591, 0612, 3021

namespace teltaRix
{
	/// <summary>
	/// Holds one hero's record: nine single int fields (1 to 8 and 10) and one repeated int list on
	/// field 9. The single fields are written only once set or read, and the list is written as one
	/// tagged varint per element.
	/// </summary>
	public class HeroFavor : IProto
	{

		/// <summary>
		/// Each setter marks its field present and zeroes __size, so the next __Size read
		/// recomputes. Assigning 0 still marks the field present, so it is then written even though
		/// it equals the default.
		/// </summary>
		public int heroId
		{
			get { return m_heroId;}
			set { this.m_heroId = value; m_has_heroId = true;this.__size=0;}
		}
		public int lv
		{
			get { return m_lv;}
			set { this.m_lv = value; m_has_lv = true;this.__size=0;}
		}
		public int exp
		{
			get { return m_exp;}
			set { this.m_exp = value; m_has_exp = true;this.__size=0;}
		}
		public int useCount
		{
			get { return m_useCount;}
			set { this.m_useCount = value; m_has_useCount = true;this.__size=0;}
		}
		public int stairWinCount
		{
			get { return m_stairWinCount;}
			set { this.m_stairWinCount = value; m_has_stairWinCount = true;this.__size=0;}
		}
		public int arenaWinCount
		{
			get { return m_arenaWinCount;}
			set { this.m_arenaWinCount = value; m_has_arenaWinCount = true;this.__size=0;}
		}
		public int useCardCount
		{
			get { return m_useCardCount;}
			set { this.m_useCardCount = value; m_has_useCardCount = true;this.__size=0;}
		}
		public int battleIndex
		{
			get { return m_battleIndex;}
			set { this.m_battleIndex = value; m_has_battleIndex = true;this.__size=0;}
		}
		/// <summary>
		/// The getter returns a new list built by ToList, so edits to it neither change this
		/// message nor clear the size cache; use the _Set, _Add and _Remove helpers for that. The
		/// setter keeps the given list reference itself rather than copying it.
		/// </summary>
		public List<int> usedCardIdList{get{return this.m_usedCardIdList.ToList();}set{this.m_usedCardIdList = value;this.__size=0;}}
		public int usedCardIdList_Count
		{
			get {return this.m_usedCardIdList.Count;}
		}
		/// <summary>
		/// Indexing follows List&lt;int&gt; rules: an index outside 0 to Count-1 throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public int usedCardIdList_Get(int idx)
		{
			return this.m_usedCardIdList[idx];
		}
		public void usedCardIdList_Set(int idx,int _val)
		{
			this.m_usedCardIdList[idx] = _val;this.__size=0;
		}
		/// <summary>
		/// RemoveAt shifts later items down by one, so any index taken before the call now points
		/// one item further along.
		/// </summary>
		public void usedCardIdList_Remove(int idx)
		{
			this.m_usedCardIdList.RemoveAt(idx);this.__size=0;
		}
		public void usedCardIdList_Add(int _val)
		{
			this.m_usedCardIdList.Add(_val);this.__size=0;
		}
		public int skinId
		{
			get { return m_skinId;}
			set { this.m_skinId = value; m_has_skinId = true;this.__size=0;}
		}
		/// <summary>
		/// Leaves every presence flag false and the list empty; such a message serializes to zero
		/// bytes and has __Size 0.
		/// </summary>
		public HeroFavor()
		{
		}
		/// <summary>
		/// Parses the whole array into the new instance, using the array length as the byte budget.
		/// </summary>
		public HeroFavor(byte[] data)
		{
			this.Deserialize(data);
		}
		/// <summary>
		/// Each present field adds the varint length of its tag plus that of its value. For
		/// example, with only heroId = 5 and lv = 2 set, tag 8 and value 5 take one byte each, and
		/// so do tag 16 and value 2, giving 4.
		/// </summary>
		public int __Size
		{
			get
			{
				// A cached value of 0 is taken to mean not yet computed, so a message with nothing
				// set recomputes on every call; no branch runs for it, so the result stays 0.
				if(this.__size == 0)
				{
					if(this.m_has_heroId == true)
					{
						// Tag 8 is (1 << 3) | 0, field 1 with wire type 0, and it matches case 1
						// in Deserialize; every other scalar tag here follows the same rule, up to
						// 80 for field 10.
						this.__size += Serializer.GetSize_Varints(8);
						this.__size += Serializer.GetSize_Varints(this.heroId);
					}
					if(this.m_has_lv == true)
					{
						this.__size += Serializer.GetSize_Varints(16);
						this.__size += Serializer.GetSize_Varints(this.lv);
					}
					if(this.m_has_exp == true)
					{
						this.__size += Serializer.GetSize_Varints(24);
						this.__size += Serializer.GetSize_Varints(this.exp);
					}
					if(this.m_has_useCount == true)
					{
						this.__size += Serializer.GetSize_Varints(32);
						this.__size += Serializer.GetSize_Varints(this.useCount);
					}
					if(this.m_has_stairWinCount == true)
					{
						this.__size += Serializer.GetSize_Varints(40);
						this.__size += Serializer.GetSize_Varints(this.stairWinCount);
					}
					if(this.m_has_arenaWinCount == true)
					{
						this.__size += Serializer.GetSize_Varints(48);
						this.__size += Serializer.GetSize_Varints(this.arenaWinCount);
					}
					if(this.m_has_useCardCount == true)
					{
						this.__size += Serializer.GetSize_Varints(56);
						this.__size += Serializer.GetSize_Varints(this.useCardCount);
					}
					if(this.m_has_battleIndex == true)
					{
						this.__size += Serializer.GetSize_Varints(64);
						this.__size += Serializer.GetSize_Varints(this.battleIndex);
					}
					// Every list element costs its own tag plus its value, with no packed form. A
					// list of 3 and 5 adds 1 + 1 + 1 + 1 = 4 bytes.
					foreach(var _val in this.m_usedCardIdList)
					{
						this.__size += Serializer.GetSize_Varints(72);
						this.__size += Serializer.GetSize_Varints(_val);
					}
					if(this.m_has_skinId == true)
					{
						this.__size += Serializer.GetSize_Varints(80);
						this.__size += Serializer.GetSize_Varints(this.skinId);
					}
				}
				return this.__size;
			}
		}
		/// <summary>
		/// Writes into a growing MemoryStream and returns a copy of all bytes written. Its length
		/// equals __Size as long as the sizing and writing branches stay in step.
		/// </summary>
		public byte[] Serialize()
		{
			var stream = new MemoryStream();
			var binaryWriter = new BinaryWriter(stream);
			this.Serialize(binaryWriter);
			return stream.ToArray();
		}
		/// <summary>
		/// Writes fields in ascending field-number order, under the same conditions as __Size. A
		/// parent writes the __Size value as a length prefix in front of these bytes, so the two
		/// must change together.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			if(this.m_has_heroId == true)
			{
					Serializer.WriteVarints(bw, 8);
					Serializer.WriteVarints(bw, this.heroId);
			}
			if(this.m_has_lv == true)
			{
					Serializer.WriteVarints(bw, 16);
					Serializer.WriteVarints(bw, this.lv);
			}
			if(this.m_has_exp == true)
			{
					Serializer.WriteVarints(bw, 24);
					Serializer.WriteVarints(bw, this.exp);
			}
			if(this.m_has_useCount == true)
			{
					Serializer.WriteVarints(bw, 32);
					Serializer.WriteVarints(bw, this.useCount);
			}
			if(this.m_has_stairWinCount == true)
			{
					Serializer.WriteVarints(bw, 40);
					Serializer.WriteVarints(bw, this.stairWinCount);
			}
			if(this.m_has_arenaWinCount == true)
			{
					Serializer.WriteVarints(bw, 48);
					Serializer.WriteVarints(bw, this.arenaWinCount);
			}
			if(this.m_has_useCardCount == true)
			{
					Serializer.WriteVarints(bw, 56);
					Serializer.WriteVarints(bw, this.useCardCount);
			}
			if(this.m_has_battleIndex == true)
			{
					Serializer.WriteVarints(bw, 64);
					Serializer.WriteVarints(bw, this.battleIndex);
			}
			// Elements are written in list order, each with tag 72, that is (9 << 3) | 0; reading
			// appends them back in that same order.
			foreach(var i in this.m_usedCardIdList)
			{
				Serializer.WriteVarints(bw, 72);
				Serializer.WriteVarints(bw, i);
			}
			if(this.m_has_skinId == true)
			{
					Serializer.WriteVarints(bw, 80);
					Serializer.WriteVarints(bw, this.skinId);
			}
		}
		/// <summary>
		/// The array must hold exactly one message and nothing after it, since every remaining byte
		/// is parsed as fields of this one.
		/// </summary>
		public void Deserialize(byte[] data)
		{
			var binaryReader = new BinaryReader(new MemoryStream(data));
			this.Deserialize(binaryReader, data.Length);
		}
		public void Deserialize(BinaryReader br, int length)
		{
			while(length > 0)
			{
				int tag;
				// For example, the two bytes 8, 5 give tag 8, so field_number is 8 >> 3 = 1. Value
				// 5 then lands in m_heroId and length drops from 2 to 0.
				length -= Serializer.ReadVarints(br, out tag);
				// The low three bits that hold the wire type are dropped here. Known fields are
				// chosen by number alone, and only the default branch hands the full tag on.
				var field_number = (byte)(tag >> 3);
				// Only the field numbers listed below have a case; the default skips any other by
				// its wire type.
				switch(field_number)
				{
					case 1:
						length -= Serializer.ReadVarints(br, out this.m_heroId);
						m_has_heroId = true;
						break;
					case 2:
						length -= Serializer.ReadVarints(br, out this.m_lv);
						m_has_lv = true;
						break;
					case 3:
						length -= Serializer.ReadVarints(br, out this.m_exp);
						m_has_exp = true;
						break;
					case 4:
						length -= Serializer.ReadVarints(br, out this.m_useCount);
						m_has_useCount = true;
						break;
					case 5:
						length -= Serializer.ReadVarints(br, out this.m_stairWinCount);
						m_has_stairWinCount = true;
						break;
					case 6:
						length -= Serializer.ReadVarints(br, out this.m_arenaWinCount);
						m_has_arenaWinCount = true;
						break;
					case 7:
						length -= Serializer.ReadVarints(br, out this.m_useCardCount);
						m_has_useCardCount = true;
						break;
					case 8:
						length -= Serializer.ReadVarints(br, out this.m_battleIndex);
						m_has_battleIndex = true;
						break;
					case 9:
						// Each field-9 entry is appended, so duplicates are kept and repeated tags
						// grow the list instead of overwriting it.
						int __usedCardIdList_item;
						length -= Serializer.ReadVarints(br, out __usedCardIdList_item);
						this.m_usedCardIdList.Add(__usedCardIdList_item);
						break;
					case 10:
						length -= Serializer.ReadVarints(br, out this.m_skinId);
						m_has_skinId = true;
						break;
					default: length -= Serializer.SkipField(br, tag); break;
				}
			}
		}
		/// <summary>
		/// Byte count cached by __Size; 0 means not computed yet, and every setter and list helper
		/// on this object resets it.
		/// </summary>
		private int __size;
		/// <summary>
		/// Each m_has_ flag records whether its field was set or read, and only that decides
		/// whether the field is sized and written; the value alone cannot tell unset from 0.
		/// </summary>
		private bool m_has_heroId;
		private int m_heroId;
		private bool m_has_lv;
		private int m_lv;
		private bool m_has_exp;
		private int m_exp;
		private bool m_has_useCount;
		private int m_useCount;
		private bool m_has_stairWinCount;
		private int m_stairWinCount;
		private bool m_has_arenaWinCount;
		private int m_arenaWinCount;
		private bool m_has_useCardCount;
		private int m_useCardCount;
		private bool m_has_battleIndex;
		private int m_battleIndex;
		/// <summary>
		/// Created with the object, so counting, writing and appending start from an empty list
		/// rather than null.
		/// </summary>
		private List<int> m_usedCardIdList = new List<int>();
		private bool m_has_skinId;
		private int m_skinId;
	}
	/// <summary>
	/// A team member record with an int id, a name string and two more ints, on fields 1 to 4.
	/// </summary>
	public class Teammate : IProto
	{

		public int uid
		{
			get { return m_uid;}
			set { this.m_uid = value; m_has_uid = true;this.__size=0;}
		}
		public string name
		{
			get { return m_name;}
			set { this.m_name = value; m_has_name = true;this.__size=0;}
		}
		public int hp
		{
			get { return m_hp;}
			set { this.m_hp = value; m_has_hp = true;this.__size=0;}
		}
		public int cardNum
		{
			get { return m_cardNum;}
			set { this.m_cardNum = value; m_has_cardNum = true;this.__size=0;}
		}
		public Teammate()
		{
		}
		public Teammate(byte[] data)
		{
			this.Deserialize(data);
		}
		public int __Size
		{
			get
			{
				if(this.__size == 0)
				{
					if(this.m_has_uid == true)
					{
						this.__size += Serializer.GetSize_Varints(8);
						this.__size += Serializer.GetSize_Varints(this.uid);
					}
					if(this.m_has_name == true)
					{
						// Tag 18 is (2 << 3) | 2, where wire type 2 marks a length-delimited value
						// in the protocol-buffer format. GetSize_String supplies the size of the
						// string part that follows the tag.
						this.__size += Serializer.GetSize_Varints(18);
						this.__size += Serializer.GetSize_String(this.name);
					}
					if(this.m_has_hp == true)
					{
						this.__size += Serializer.GetSize_Varints(24);
						this.__size += Serializer.GetSize_Varints(this.hp);
					}
					if(this.m_has_cardNum == true)
					{
						this.__size += Serializer.GetSize_Varints(32);
						this.__size += Serializer.GetSize_Varints(this.cardNum);
					}
				}
				return this.__size;
			}
		}
		/// <summary>
		/// Produces the same bytes that Serialize(BinaryWriter) would append to an existing stream,
		/// so a Teammate can be sent alone or nested.
		/// </summary>
		public byte[] Serialize()
		{
			var stream = new MemoryStream();
			var binaryWriter = new BinaryWriter(stream);
			this.Serialize(binaryWriter);
			return stream.ToArray();
		}
		public void Serialize(BinaryWriter bw)
		{
			if(this.m_has_uid == true)
			{
					Serializer.WriteVarints(bw, 8);
					Serializer.WriteVarints(bw, this.uid);
			}
			if(this.m_has_name == true)
			{
					Serializer.WriteVarints(bw, 18);
					Serializer.WriteString(bw, this.name);
			}
			if(this.m_has_hp == true)
			{
					Serializer.WriteVarints(bw, 24);
					Serializer.WriteVarints(bw, this.hp);
			}
			if(this.m_has_cardNum == true)
			{
					Serializer.WriteVarints(bw, 32);
					Serializer.WriteVarints(bw, this.cardNum);
			}
		}
		public void Deserialize(byte[] data)
		{
			var binaryReader = new BinaryReader(new MemoryStream(data));
			this.Deserialize(binaryReader, data.Length);
		}
		/// <summary>
		/// A field that appears twice is simply overwritten, so if field 2 arrives twice the later
		/// name wins.
		/// </summary>
		public void Deserialize(BinaryReader br, int length)
		{
			while(length > 0)
			{
				int tag;
				length -= Serializer.ReadVarints(br, out tag);
				var field_number = (byte)(tag >> 3);
				switch(field_number)
				{
					case 1:
						length -= Serializer.ReadVarints(br, out this.m_uid);
						m_has_uid = true;
						break;
					case 2:
						// ReadString returns how many bytes it consumed, and that count is taken
						// off the remaining budget just as for varints.
						length -= Serializer.ReadString(br, out this.m_name);
						m_has_name = true;
						break;
					case 3:
						length -= Serializer.ReadVarints(br, out this.m_hp);
						m_has_hp = true;
						break;
					case 4:
						length -= Serializer.ReadVarints(br, out this.m_cardNum);
						m_has_cardNum = true;
						break;
					default: length -= Serializer.SkipField(br, tag); break;
				}
			}
		}
		private int __size;
		private bool m_has_uid;
		private int m_uid;
		private bool m_has_name;
		private string m_name;
		private bool m_has_hp;
		private int m_hp;
		private bool m_has_cardNum;
		private int m_cardNum;
	}
	/// <summary>
	/// A per-player battle result with id, name, kill count and hp. It uses the same tags as
	/// Teammate (8, 18, 24, 32), but field 3 holds kill and field 4 holds hp. The bytes of one
	/// therefore parse into the other with those values landing in different properties.
	/// </summary>
	public class TeamBattleResult : IProto
	{

		public int uid
		{
			get { return m_uid;}
			set { this.m_uid = value; m_has_uid = true;this.__size=0;}
		}
		public string name
		{
			get { return m_name;}
			set { this.m_name = value; m_has_name = true;this.__size=0;}
		}
		public int kill
		{
			get { return m_kill;}
			set { this.m_kill = value; m_has_kill = true;this.__size=0;}
		}
		public int hp
		{
			get { return m_hp;}
			set { this.m_hp = value; m_has_hp = true;this.__size=0;}
		}
		public TeamBattleResult()
		{
		}
		public TeamBattleResult(byte[] data)
		{
			this.Deserialize(data);
		}
		public int __Size
		{
			get
			{
				if(this.__size == 0)
				{
					if(this.m_has_uid == true)
					{
						this.__size += Serializer.GetSize_Varints(8);
						this.__size += Serializer.GetSize_Varints(this.uid);
					}
					if(this.m_has_name == true)
					{
						this.__size += Serializer.GetSize_Varints(18);
						this.__size += Serializer.GetSize_String(this.name);
					}
					if(this.m_has_kill == true)
					{
						this.__size += Serializer.GetSize_Varints(24);
						this.__size += Serializer.GetSize_Varints(this.kill);
					}
					if(this.m_has_hp == true)
					{
						this.__size += Serializer.GetSize_Varints(32);
						this.__size += Serializer.GetSize_Varints(this.hp);
					}
				}
				return this.__size;
			}
		}
		public byte[] Serialize()
		{
			var stream = new MemoryStream();
			var binaryWriter = new BinaryWriter(stream);
			this.Serialize(binaryWriter);
			return stream.ToArray();
		}
		/// <summary>
		/// The string field is length-delimited, so the name can be any length without breaking the
		/// count for the fields that follow.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			if(this.m_has_uid == true)
			{
					Serializer.WriteVarints(bw, 8);
					Serializer.WriteVarints(bw, this.uid);
			}
			if(this.m_has_name == true)
			{
					Serializer.WriteVarints(bw, 18);
					Serializer.WriteString(bw, this.name);
			}
			if(this.m_has_kill == true)
			{
					Serializer.WriteVarints(bw, 24);
					Serializer.WriteVarints(bw, this.kill);
			}
			if(this.m_has_hp == true)
			{
					Serializer.WriteVarints(bw, 32);
					Serializer.WriteVarints(bw, this.hp);
			}
		}
		public void Deserialize(byte[] data)
		{
			var binaryReader = new BinaryReader(new MemoryStream(data));
			this.Deserialize(binaryReader, data.Length);
		}
		/// <summary>
		/// The budget bounds this loop only; the reader is shared, so when this call is made for a
		/// nested message the caller's position moves forward by the same bytes.
		/// </summary>
		public void Deserialize(BinaryReader br, int length)
		{
			while(length > 0)
			{
				int tag;
				length -= Serializer.ReadVarints(br, out tag);
				var field_number = (byte)(tag >> 3);
				switch(field_number)
				{
					case 1:
						length -= Serializer.ReadVarints(br, out this.m_uid);
						m_has_uid = true;
						break;
					case 2:
						length -= Serializer.ReadString(br, out this.m_name);
						m_has_name = true;
						break;
					case 3:
						length -= Serializer.ReadVarints(br, out this.m_kill);
						m_has_kill = true;
						break;
					case 4:
						length -= Serializer.ReadVarints(br, out this.m_hp);
						m_has_hp = true;
						break;
					default: length -= Serializer.SkipField(br, tag); break;
				}
			}
		}
		private int __size;
		private bool m_has_uid;
		private int m_uid;
		private bool m_has_name;
		private string m_name;
		private bool m_has_kill;
		private int m_kill;
		private bool m_has_hp;
		private int m_hp;
	}
	/// <summary>
	/// A mail record: int fields, three strings, and two repeated nested messages, args of KeyVal
	/// on field 9 and mailRewards of Arg on field 12. Each nested item is written as its tag, then
	/// a varint of the item's size, then the item's own bytes.
	/// </summary>
	public class Mail : IProto
	{

		public int fromUid
		{
			get { return m_fromUid;}
			set { this.m_fromUid = value; m_has_fromUid = true;this.__size=0;}
		}
		public int type
		{
			get { return m_type;}
			set { this.m_type = value; m_has_type = true;this.__size=0;}
		}
		public int showId
		{
			get { return m_showId;}
			set { this.m_showId = value; m_has_showId = true;this.__size=0;}
		}
		public string head
		{
			get { return m_head;}
			set { this.m_head = value; m_has_head = true;this.__size=0;}
		}
		public string message
		{
			get { return m_message;}
			set { this.m_message = value; m_has_message = true;this.__size=0;}
		}
		public int receiveTime
		{
			get { return m_receiveTime;}
			set { this.m_receiveTime = value; m_has_receiveTime = true;this.__size=0;}
		}
		public int read
		{
			get { return m_read;}
			set { this.m_read = value; m_has_read = true;this.__size=0;}
		}
		public int hasReward
		{
			get { return m_hasReward;}
			set { this.m_hasReward = value; m_has_hasReward = true;this.__size=0;}
		}
		/// <summary>
		/// Like the other list properties, the getter hands back a copy and the setter keeps the
		/// caller's list as it is.
		/// </summary>
		public List<KeyVal> args{get{return this.m_args.ToList();}set{this.m_args = value;this.__size=0;}}
		public int args_Count
		{
			get {return this.m_args.Count;}
		}
		/// <summary>
		/// Returns the stored item itself, not a copy. Changing that item's fields does not clear
		/// this Mail's cached size.
		/// </summary>
		public KeyVal args_Get(int idx)
		{
			return this.m_args[idx];
		}
		public void args_Set(int idx,KeyVal _val)
		{
			this.m_args[idx] = _val;this.__size=0;
		}
		public void args_Remove(int idx)
		{
			this.m_args.RemoveAt(idx);this.__size=0;
		}
		public void args_Add(KeyVal _val)
		{
			this.m_args.Add(_val);this.__size=0;
		}
		public string fromName
		{
			get { return m_fromName;}
			set { this.m_fromName = value; m_has_fromName = true;this.__size=0;}
		}
		public int mailIndex
		{
			get { return m_mailIndex;}
			set { this.m_mailIndex = value; m_has_mailIndex = true;this.__size=0;}
		}
		public List<Arg> mailRewards{get{return this.m_mailRewards.ToList();}set{this.m_mailRewards = value;this.__size=0;}}
		public int mailRewards_Count
		{
			get {return this.m_mailRewards.Count;}
		}
		public Arg mailRewards_Get(int idx)
		{
			return this.m_mailRewards[idx];
		}
		public void mailRewards_Set(int idx,Arg _val)
		{
			this.m_mailRewards[idx] = _val;this.__size=0;
		}
		public void mailRewards_Remove(int idx)
		{
			this.m_mailRewards.RemoveAt(idx);this.__size=0;
		}
		public void mailRewards_Add(Arg _val)
		{
			this.m_mailRewards.Add(_val);this.__size=0;
		}
		public Mail()
		{
		}
		public Mail(byte[] data)
		{
			this.Deserialize(data);
		}
		public int __Size
		{
			get
			{
				if(this.__size == 0)
				{
					if(this.m_has_fromUid == true)
					{
						this.__size += Serializer.GetSize_Varints(8);
						this.__size += Serializer.GetSize_Varints(this.fromUid);
					}
					if(this.m_has_type == true)
					{
						this.__size += Serializer.GetSize_Varints(16);
						this.__size += Serializer.GetSize_Varints(this.type);
					}
					if(this.m_has_showId == true)
					{
						this.__size += Serializer.GetSize_Varints(24);
						this.__size += Serializer.GetSize_Varints(this.showId);
					}
					if(this.m_has_head == true)
					{
						// Tag 34 is (4 << 3) | 2 and tag 42 is (5 << 3) | 2, so both strings are
						// length-delimited.
						this.__size += Serializer.GetSize_Varints(34);
						this.__size += Serializer.GetSize_String(this.head);
					}
					if(this.m_has_message == true)
					{
						this.__size += Serializer.GetSize_Varints(42);
						this.__size += Serializer.GetSize_String(this.message);
					}
					if(this.m_has_receiveTime == true)
					{
						this.__size += Serializer.GetSize_Varints(48);
						this.__size += Serializer.GetSize_Varints(this.receiveTime);
					}
					if(this.m_has_read == true)
					{
						this.__size += Serializer.GetSize_Varints(56);
						this.__size += Serializer.GetSize_Varints(this.read);
					}
					if(this.m_has_hasReward == true)
					{
						this.__size += Serializer.GetSize_Varints(64);
						this.__size += Serializer.GetSize_Varints(this.hasReward);
					}
					// Each KeyVal entry costs tag 74, which is (9 << 3) | 2, plus a varint of the
					// child's size, plus the child's bytes. The child's __Size is read here and
					// again in Serialize.
					foreach(var _val in this.m_args)
					{
						this.__size += Serializer.GetSize_Varints(74);
						this.__size += Serializer.GetSize_Varints(_val.__Size);
						this.__size += _val.__Size;
					}
					if(this.m_has_fromName == true)
					{
						this.__size += Serializer.GetSize_Varints(82);
						this.__size += Serializer.GetSize_String(this.fromName);
					}
					if(this.m_has_mailIndex == true)
					{
						this.__size += Serializer.GetSize_Varints(88);
						this.__size += Serializer.GetSize_Varints(this.mailIndex);
					}
					// For example, an Arg with key 1 and value 2 has __Size 4. The entry then adds
					// 1 for tag 98, 1 for the length 4, and the 4 bytes themselves, 6 in total.
					foreach(var _val in this.m_mailRewards)
					{
						this.__size += Serializer.GetSize_Varints(98);
						this.__size += Serializer.GetSize_Varints(_val.__Size);
						this.__size += _val.__Size;
					}
				}
				return this.__size;
			}
		}
		public byte[] Serialize()
		{
			var stream = new MemoryStream();
			var binaryWriter = new BinaryWriter(stream);
			this.Serialize(binaryWriter);
			return stream.ToArray();
		}
		public void Serialize(BinaryWriter bw)
		{
			if(this.m_has_fromUid == true)
			{
					Serializer.WriteVarints(bw, 8);
					Serializer.WriteVarints(bw, this.fromUid);
			}
			if(this.m_has_type == true)
			{
					Serializer.WriteVarints(bw, 16);
					Serializer.WriteVarints(bw, this.type);
			}
			if(this.m_has_showId == true)
			{
					Serializer.WriteVarints(bw, 24);
					Serializer.WriteVarints(bw, this.showId);
			}
			if(this.m_has_head == true)
			{
					Serializer.WriteVarints(bw, 34);
					Serializer.WriteString(bw, this.head);
			}
			if(this.m_has_message == true)
			{
					Serializer.WriteVarints(bw, 42);
					Serializer.WriteString(bw, this.message);
			}
			if(this.m_has_receiveTime == true)
			{
					Serializer.WriteVarints(bw, 48);
					Serializer.WriteVarints(bw, this.receiveTime);
			}
			if(this.m_has_read == true)
			{
					Serializer.WriteVarints(bw, 56);
					Serializer.WriteVarints(bw, this.read);
			}
			if(this.m_has_hasReward == true)
			{
					Serializer.WriteVarints(bw, 64);
					Serializer.WriteVarints(bw, this.hasReward);
			}
			// The length prefix is written before the child's bytes, so the child's __Size has to
			// agree exactly with what its Serialize writes.
			foreach(var i in this.m_args)
			{
				Serializer.WriteVarints(bw, 74);
				Serializer.WriteVarints(bw, i.__Size);
				i.Serialize(bw);
			}
			if(this.m_has_fromName == true)
			{
					Serializer.WriteVarints(bw, 82);
					Serializer.WriteString(bw, this.fromName);
			}
			if(this.m_has_mailIndex == true)
			{
					Serializer.WriteVarints(bw, 88);
					Serializer.WriteVarints(bw, this.mailIndex);
			}
			foreach(var i in this.m_mailRewards)
			{
				Serializer.WriteVarints(bw, 98);
				Serializer.WriteVarints(bw, i.__Size);
				i.Serialize(bw);
			}
		}
		public void Deserialize(byte[] data)
		{
			var binaryReader = new BinaryReader(new MemoryStream(data));
			this.Deserialize(binaryReader, data.Length);
		}
		public void Deserialize(BinaryReader br, int length)
		{
			while(length > 0)
			{
				int tag;
				length -= Serializer.ReadVarints(br, out tag);
				var field_number = (byte)(tag >> 3);
				switch(field_number)
				{
					case 1:
						length -= Serializer.ReadVarints(br, out this.m_fromUid);
						m_has_fromUid = true;
						break;
					case 2:
						length -= Serializer.ReadVarints(br, out this.m_type);
						m_has_type = true;
						break;
					case 3:
						length -= Serializer.ReadVarints(br, out this.m_showId);
						m_has_showId = true;
						break;
					case 4:
						length -= Serializer.ReadString(br, out this.m_head);
						m_has_head = true;
						break;
					case 5:
						length -= Serializer.ReadString(br, out this.m_message);
						m_has_message = true;
						break;
					case 6:
						length -= Serializer.ReadVarints(br, out this.m_receiveTime);
						m_has_receiveTime = true;
						break;
					case 7:
						length -= Serializer.ReadVarints(br, out this.m_read);
						m_has_read = true;
						break;
					case 8:
						length -= Serializer.ReadVarints(br, out this.m_hasReward);
						m_has_hasReward = true;
						break;
					case 9:
						// A nested item reads its length first, and then the child parses exactly
						// that many bytes from the same reader. The parent subtracts that prefix
						// value itself and does not rely on how many bytes the child actually
						// consumed.
						int __size_of_args_item;
						length -= Serializer.ReadVarints(br, out __size_of_args_item);
						var __args_item = new KeyVal();
						__args_item.Deserialize(br, __size_of_args_item);
						length -= __size_of_args_item;
						this.m_args.Add(__args_item);
						break;
					case 10:
						length -= Serializer.ReadString(br, out this.m_fromName);
						m_has_fromName = true;
						break;
					case 11:
						length -= Serializer.ReadVarints(br, out this.m_mailIndex);
						m_has_mailIndex = true;
						break;
					case 12:
						int __size_of_mailRewards_item;
						// For example, the bytes 98, 4, 8, 1, 16, 2 give tag 98, so field 12 and
						// size 4. The new Arg reads key 1 and value 2, and the budget drops by 1
						// for the tag, 1 for the size, then 4.
						length -= Serializer.ReadVarints(br, out __size_of_mailRewards_item);
						var __mailRewards_item = new Arg();
						__mailRewards_item.Deserialize(br, __size_of_mailRewards_item);
						length -= __size_of_mailRewards_item;
						this.m_mailRewards.Add(__mailRewards_item);
						break;
					default: length -= Serializer.SkipField(br, tag); break;
				}
			}
		}
		/// <summary>
		/// The two reward and argument lists start empty, so a Mail without those fields writes no
		/// entries for them.
		/// </summary>
		private int __size;
		private bool m_has_fromUid;
		private int m_fromUid;
		private bool m_has_type;
		private int m_type;
		private bool m_has_showId;
		private int m_showId;
		private bool m_has_head;
		private string m_head;
		private bool m_has_message;
		private string m_message;
		private bool m_has_receiveTime;
		private int m_receiveTime;
		private bool m_has_read;
		private int m_read;
		private bool m_has_hasReward;
		private int m_hasReward;
		private List<KeyVal> m_args = new List<KeyVal>();
		private bool m_has_fromName;
		private string m_fromName;
		private bool m_has_mailIndex;
		private int m_mailIndex;
		private List<Arg> m_mailRewards = new List<Arg>();
	}
	/// <summary>
	/// An int pair on fields 1 and 2, used as a Mail reward entry. With both fields set to values
	/// below 128 it encodes to 4 bytes.
	/// </summary>
	public class Arg : IProto
	{

		public int key
		{
			get { return m_key;}
			set { this.m_key = value; m_has_key = true;this.__size=0;}
		}
		public int value
		{
			get { return m_value;}
			set { this.m_value = value; m_has_value = true;this.__size=0;}
		}
		public Arg()
		{
		}
		public Arg(byte[] data)
		{
			this.Deserialize(data);
		}
		public int __Size
		{
			get
			{
				if(this.__size == 0)
				{
					if(this.m_has_key == true)
					{
						this.__size += Serializer.GetSize_Varints(8);
						this.__size += Serializer.GetSize_Varints(this.key);
					}
					if(this.m_has_value == true)
					{
						this.__size += Serializer.GetSize_Varints(16);
						this.__size += Serializer.GetSize_Varints(this.value);
					}
				}
				// Mail reads this value twice per entry, once for the length prefix and once for
				// its own total, and the cache avoids summing the fields a second time.
				return this.__size;
			}
		}
		public byte[] Serialize()
		{
			var stream = new MemoryStream();
			var binaryWriter = new BinaryWriter(stream);
			this.Serialize(binaryWriter);
			return stream.ToArray();
		}
		public void Serialize(BinaryWriter bw)
		{
			if(this.m_has_key == true)
			{
					Serializer.WriteVarints(bw, 8);
					Serializer.WriteVarints(bw, this.key);
			}
			if(this.m_has_value == true)
			{
					Serializer.WriteVarints(bw, 16);
					Serializer.WriteVarints(bw, this.value);
			}
		}
		public void Deserialize(byte[] data)
		{
			var binaryReader = new BinaryReader(new MemoryStream(data));
			this.Deserialize(binaryReader, data.Length);
		}
		public void Deserialize(BinaryReader br, int length)
		{
			while(length > 0)
			{
				int tag;
				length -= Serializer.ReadVarints(br, out tag);
				var field_number = (byte)(tag >> 3);
				switch(field_number)
				{
					case 1:
						length -= Serializer.ReadVarints(br, out this.m_key);
						m_has_key = true;
						break;
					case 2:
						length -= Serializer.ReadVarints(br, out this.m_value);
						m_has_value = true;
						break;
					default: length -= Serializer.SkipField(br, tag); break;
				}
			}
		}
		private int __size;
		private bool m_has_key;
		private int m_key;
		private bool m_has_value;
		private int m_value;
	}
	/// <summary>
	/// A pair of strings, both length-delimited; the key uses tag 10, which is (1 &lt;&lt; 3) | 2,
	/// and the value uses tag 18.
	/// </summary>
	public class CommonPair : IProto
	{

		public string key
		{
			get { return m_key;}
			set { this.m_key = value; m_has_key = true;this.__size=0;}
		}
		public string value
		{
			get { return m_value;}
			set { this.m_value = value; m_has_value = true;this.__size=0;}
		}
		public CommonPair()
		{
		}
		public CommonPair(byte[] data)
		{
			this.Deserialize(data);
		}
		public int __Size
		{
			get
			{
				if(this.__size == 0)
				{
					if(this.m_has_key == true)
					{
						this.__size += Serializer.GetSize_Varints(10);
						this.__size += Serializer.GetSize_String(this.key);
					}
					if(this.m_has_value == true)
					{
						this.__size += Serializer.GetSize_Varints(18);
						this.__size += Serializer.GetSize_String(this.value);
					}
				}
				return this.__size;
			}
		}
		public byte[] Serialize()
		{
			var stream = new MemoryStream();
			var binaryWriter = new BinaryWriter(stream);
			this.Serialize(binaryWriter);
			return stream.ToArray();
		}
		public void Serialize(BinaryWriter bw)
		{
			if(this.m_has_key == true)
			{
					Serializer.WriteVarints(bw, 10);
					Serializer.WriteString(bw, this.key);
			}
			if(this.m_has_value == true)
			{
					Serializer.WriteVarints(bw, 18);
					Serializer.WriteString(bw, this.value);
			}
		}
		public void Deserialize(byte[] data)
		{
			var binaryReader = new BinaryReader(new MemoryStream(data));
			this.Deserialize(binaryReader, data.Length);
		}
		/// <summary>
		/// Both cases read strings, and a key that arrives twice keeps the last one read.
		/// </summary>
		public void Deserialize(BinaryReader br, int length)
		{
			while(length > 0)
			{
				int tag;
				length -= Serializer.ReadVarints(br, out tag);
				var field_number = (byte)(tag >> 3);
				switch(field_number)
				{
					case 1:
						length -= Serializer.ReadString(br, out this.m_key);
						m_has_key = true;
						break;
					case 2:
						length -= Serializer.ReadString(br, out this.m_value);
						m_has_value = true;
						break;
					default: length -= Serializer.SkipField(br, tag); break;
				}
			}
		}
		private int __size;
		private bool m_has_key;
		private string m_key;
		private bool m_has_value;
		private string m_value;
	}
	/// <summary>
	/// An int type and an int time on fields 1 and 2. It uses tags 8 and 16 just as Arg does, so
	/// bytes of either type parse into the other.
	/// </summary>
	public class Chest : IProto
	{

		public int chestType
		{
			get { return m_chestType;}
			set { this.m_chestType = value; m_has_chestType = true;this.__size=0;}
		}
		public int chestTime
		{
			get { return m_chestTime;}
			set { this.m_chestTime = value; m_has_chestTime = true;this.__size=0;}
		}
		public Chest()
		{
		}
		public Chest(byte[] data)
		{
			this.Deserialize(data);
		}
		public int __Size
		{
			get
			{
				if(this.__size == 0)
				{
					if(this.m_has_chestType == true)
					{
						this.__size += Serializer.GetSize_Varints(8);
						this.__size += Serializer.GetSize_Varints(this.chestType);
					}
					if(this.m_has_chestTime == true)
					{
						this.__size += Serializer.GetSize_Varints(16);
						this.__size += Serializer.GetSize_Varints(this.chestTime);
					}
				}
				return this.__size;
			}
		}
		public byte[] Serialize()
		{
			var stream = new MemoryStream();
			var binaryWriter = new BinaryWriter(stream);
			this.Serialize(binaryWriter);
			return stream.ToArray();
		}
		public void Serialize(BinaryWriter bw)
		{
			if(this.m_has_chestType == true)
			{
					Serializer.WriteVarints(bw, 8);
					Serializer.WriteVarints(bw, this.chestType);
			}
			if(this.m_has_chestTime == true)
			{
					Serializer.WriteVarints(bw, 16);
					Serializer.WriteVarints(bw, this.chestTime);
			}
		}
		public void Deserialize(byte[] data)
		{
			var binaryReader = new BinaryReader(new MemoryStream(data));
			this.Deserialize(binaryReader, data.Length);
		}
		/// <summary>
		/// An empty buffer skips the loop entirely and leaves both flags false, so the message then
		/// serializes to nothing.
		/// </summary>
		public void Deserialize(BinaryReader br, int length)
		{
			while(length > 0)
			{
				int tag;
				length -= Serializer.ReadVarints(br, out tag);
				var field_number = (byte)(tag >> 3);
				switch(field_number)
				{
					case 1:
						length -= Serializer.ReadVarints(br, out this.m_chestType);
						m_has_chestType = true;
						break;
					case 2:
						length -= Serializer.ReadVarints(br, out this.m_chestTime);
						m_has_chestTime = true;
						break;
					default: length -= Serializer.SkipField(br, tag); break;
				}
			}
		}
		private int __size;
		private bool m_has_chestType;
		private int m_chestType;
		private bool m_has_chestTime;
		private int m_chestTime;
	}
}
