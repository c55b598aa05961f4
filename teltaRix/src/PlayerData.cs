/*
 * Converts a fixed set of optional int and string fields to and from a byte stream of tag varints,
 * each followed by its value. The Serializer helpers do the encoding and decoding. Every class
 * here follows one pattern. Each field has a private value and a has-flag that its setter raises,
 * and only flagged fields are written, in field-number order. __Size adds up the same tag and
 * value lengths that Serialize writes and caches the total in __size, which every setter zeroes to
 * force a recount. Deserialize reads tags until the given byte budget is used up, branches on tag
 * >> 3, and stores values and flags directly instead of going through the setters.
 */
using System.IO;
using teltaRix;
namespace teltaRix {
/// <summary>
/// Two optional ints with tags 8 and 16, which Deserialize maps back to cases 1 and 2 by shifting
/// right three bits.
/// </summary>
public class Item : IProto {
	/// <summary>
	/// Cached result of __Size. A value of 0 means not yet computed, so an object with no flagged
	/// fields recounts its zero size on every call.
	/// </summary>
	private int __size = 0;
	/// <summary>
	/// A has-flag decides whether its field is written at all. An unset field is left out of the
	/// output rather than written as 0, and its getter returns the default 0.
	/// </summary>
	private bool m_has_itemId = false;
	private int m_itemId;
	private bool m_has_itemNum = false;
	private int m_itemNum;
	public int itemId { 
		get { return m_itemId; }
		// Any assignment, including 0 or the current value, marks the field present and clears the
		// cached size.
		set { m_itemId = value; 
			m_has_itemId = true; 
			__size = 0; }
	}
	public int itemNum { 
		get { return m_itemNum; }
		set { m_itemNum = value; 
			m_has_itemNum = true; 
			__size = 0; }
	}
	public Item() {
	}
	/// <summary>
	/// Fills a new instance from bytes. Fields that are absent from the data stay unflagged and
	/// read as 0.
	/// </summary>
	public Item (byte[] data) {
		Deserialize (data);
	}
	/// <summary>
	/// For each flagged field, adds the varint length of its tag and the varint length of its
	/// value. This matches exactly what Serialize(BinaryWriter) writes, so any new field or changed
	/// tag must be changed in both places.
	/// </summary>
	public int __Size {
		get  {
			// Recounts only while the cache is 0. The additions build on that 0 starting value.
			if (__size == 0) {
		if (m_has_itemId) {
				__size += Serializer.GetSize_Varints(8);
				__size += Serializer.GetSize_Varints(itemId);
		}
		if (m_has_itemNum) {
				__size += Serializer.GetSize_Varints(16);
				__size += Serializer.GetSize_Varints(itemNum);
		}
			}
			return __size;
		}
	}
	/// <summary>
	/// Writes into a new in-memory stream and returns its contents as an array. If no field is
	/// flagged, the result is an empty array.
	/// </summary>
	public byte[] Serialize() {
		MemoryStream _ms_ = new MemoryStream();
		BinaryWriter _bw_ = new BinaryWriter(_ms_);
		Serialize (_bw_);
		return _ms_.ToArray ();
	}
	/// <summary>
	/// Writes no overall length prefix. A reader therefore needs the byte count from elsewhere to
	/// pass to Deserialize(BinaryReader, int); __Size gives that count for the current values.
	/// </summary>
	public void Serialize(BinaryWriter bw) {
		if (m_has_itemId) { 
				// Tag 8 is field number 1 shifted left three bits with the low three bits at 0, so
				// 8 >> 3 = 1 selects case 1 on reading.
				Serializer.WriteVarints(bw, 8);
				Serializer.WriteVarints(bw, itemId);
		}
		if (m_has_itemNum) { 
				Serializer.WriteVarints(bw, 16);
				Serializer.WriteVarints(bw, itemNum);
		}
	}
	/// <summary>
	/// Uses the whole array length as the byte budget. An empty array reads nothing and changes
	/// nothing, and a null array makes the MemoryStream constructor throw.
	/// </summary>
	public void Deserialize(byte[] data) {
		BinaryReader br = new BinaryReader(new MemoryStream(data));
		Deserialize (br, data.Length);
	}
	public void Deserialize(BinaryReader br, int length) {
		while(length > 0) {
			int key;
			length -= Serializer.ReadVarints(br, out key);
			// Despite its name, this holds the field number, for example 16 >> 3 = 2. The low
			// three bits are dropped here, but SkipField still receives the full key.
			byte type = (byte)(key >> 3);
			switch(type) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_itemId);
					m_has_itemId = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_itemNum);
					m_has_itemNum = true;
					break;
				// Any field number without a case is handed to SkipField, and its returned count
				// is charged against the budget, so the known fields around it still parse.
				default: length -= Serializer.SkipField(br, key); break;
			}
		}
	}
}
}
namespace teltaRix {
/// <summary>
/// Three optional ints with tags 8, 16 and 24, read back as cases 1, 2 and 3.
/// </summary>
public class DrawReward : IProto {
	private int __size = 0;
	private bool m_has_rewardId = false;
	private int m_rewardId;
	private bool m_has_rewardNum = false;
	private int m_rewardNum;
	private bool m_has_split = false;
	private int m_split;
	public int rewardId { 
		get { return m_rewardId; }
		set { m_rewardId = value; 
			m_has_rewardId = true; 
			__size = 0; }
	}
	public int rewardNum { 
		get { return m_rewardNum; }
		set { m_rewardNum = value; 
			m_has_rewardNum = true; 
			__size = 0; }
	}
	public int split { 
		get { return m_split; }
		set { m_split = value; 
			m_has_split = true; 
			__size = 0; }
	}
	public DrawReward() {
	}
	public DrawReward (byte[] data) {
		Deserialize (data);
	}
	/// <summary>
	/// Example: with rewardId and split set and rewardNum unset, the total covers tag 8 with its
	/// value and tag 24 with its value; tag 16 contributes nothing.
	/// </summary>
	public int __Size {
		get  {
			if (__size == 0) {
		if (m_has_rewardId) {
				__size += Serializer.GetSize_Varints(8);
				__size += Serializer.GetSize_Varints(rewardId);
		}
		if (m_has_rewardNum) {
				__size += Serializer.GetSize_Varints(16);
				__size += Serializer.GetSize_Varints(rewardNum);
		}
		if (m_has_split) {
				__size += Serializer.GetSize_Varints(24);
				__size += Serializer.GetSize_Varints(split);
		}
			}
			return __size;
		}
	}
	public byte[] Serialize() {
		MemoryStream _ms_ = new MemoryStream();
		BinaryWriter _bw_ = new BinaryWriter(_ms_);
		Serialize (_bw_);
		return _ms_.ToArray ();
	}
	public void Serialize(BinaryWriter bw) {
		if (m_has_rewardId) { 
				Serializer.WriteVarints(bw, 8);
				Serializer.WriteVarints(bw, rewardId);
		}
		if (m_has_rewardNum) { 
				Serializer.WriteVarints(bw, 16);
				Serializer.WriteVarints(bw, rewardNum);
		}
		if (m_has_split) { 
				// 24 >> 3 = 3, the case that fills m_split.
				Serializer.WriteVarints(bw, 24);
				Serializer.WriteVarints(bw, split);
		}
	}
	public void Deserialize(byte[] data) {
		BinaryReader br = new BinaryReader(new MemoryStream(data));
		Deserialize (br, data.Length);
	}
	/// <summary>
	/// Cases 1 to 3 match the three tags Serialize writes. Each key is handled on its own, so the
	/// input may list fields in any order.
	/// </summary>
	public void Deserialize(BinaryReader br, int length) {
		while(length > 0) {
			int key;
			length -= Serializer.ReadVarints(br, out key);
			byte type = (byte)(key >> 3);
			switch(type) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_rewardId);
					m_has_rewardId = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_rewardNum);
					m_has_rewardNum = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_split);
					m_has_split = true;
					break;
				default: length -= Serializer.SkipField(br, key); break;
			}
		}
	}
}
}
namespace teltaRix {
/// <summary>
/// Four optional ints whose tags grow by 8 for each field number, from 8 up to 32.
/// </summary>
public class DrawCardTime : IProto {
	private int __size = 0;
	private bool m_has_drawId = false;
	private int m_drawId;
	private bool m_has_drawTime = false;
	private int m_drawTime;
	private bool m_has_drawCount = false;
	private int m_drawCount;
	private bool m_has_tenDrawTime = false;
	private int m_tenDrawTime;
	public int drawId { 
		get { return m_drawId; }
		set { m_drawId = value; 
			m_has_drawId = true; 
			__size = 0; }
	}
	public int drawTime { 
		get { return m_drawTime; }
		set { m_drawTime = value; 
			m_has_drawTime = true; 
			__size = 0; }
	}
	public int drawCount { 
		get { return m_drawCount; }
		set { m_drawCount = value; 
			m_has_drawCount = true; 
			__size = 0; }
	}
	public int tenDrawTime { 
		get { return m_tenDrawTime; }
		set { m_tenDrawTime = value; 
			m_has_tenDrawTime = true; 
			__size = 0; }
	}
	public DrawCardTime() {
	}
	public DrawCardTime (byte[] data) {
		Deserialize (data);
	}
	/// <summary>
	/// The tag constants passed here must equal the ones Serialize writes and the case numbers
	/// times eight in Deserialize. Changing one without the others breaks the round trip.
	/// </summary>
	public int __Size {
		get  {
			if (__size == 0) {
		if (m_has_drawId) {
				__size += Serializer.GetSize_Varints(8);
				__size += Serializer.GetSize_Varints(drawId);
		}
		if (m_has_drawTime) {
				__size += Serializer.GetSize_Varints(16);
				__size += Serializer.GetSize_Varints(drawTime);
		}
		if (m_has_drawCount) {
				__size += Serializer.GetSize_Varints(24);
				__size += Serializer.GetSize_Varints(drawCount);
		}
		if (m_has_tenDrawTime) {
				__size += Serializer.GetSize_Varints(32);
				__size += Serializer.GetSize_Varints(tenDrawTime);
		}
			}
			return __size;
		}
	}
	public byte[] Serialize() {
		MemoryStream _ms_ = new MemoryStream();
		BinaryWriter _bw_ = new BinaryWriter(_ms_);
		Serialize (_bw_);
		return _ms_.ToArray ();
	}
	public void Serialize(BinaryWriter bw) {
		if (m_has_drawId) { 
				Serializer.WriteVarints(bw, 8);
				Serializer.WriteVarints(bw, drawId);
		}
		if (m_has_drawTime) { 
				Serializer.WriteVarints(bw, 16);
				Serializer.WriteVarints(bw, drawTime);
		}
		if (m_has_drawCount) { 
				Serializer.WriteVarints(bw, 24);
				Serializer.WriteVarints(bw, drawCount);
		}
		if (m_has_tenDrawTime) { 
				// 32 >> 3 = 4, read back by case 4 into m_tenDrawTime.
				Serializer.WriteVarints(bw, 32);
				Serializer.WriteVarints(bw, tenDrawTime);
		}
	}
	public void Deserialize(byte[] data) {
		BinaryReader br = new BinaryReader(new MemoryStream(data));
		Deserialize (br, data.Length);
	}
	/// <summary>
	/// Four cases cover fields 1 to 4. A key with field number 0 or above 4 falls to SkipField.
	/// </summary>
	public void Deserialize(BinaryReader br, int length) {
		while(length > 0) {
			int key;
			length -= Serializer.ReadVarints(br, out key);
			byte type = (byte)(key >> 3);
			switch(type) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_drawId);
					m_has_drawId = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_drawTime);
					m_has_drawTime = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_drawCount);
					m_has_drawCount = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_tenDrawTime);
					m_has_tenDrawTime = true;
					break;
				default: length -= Serializer.SkipField(br, key); break;
			}
		}
	}
}
}
namespace teltaRix {
/// <summary>
/// Three optional ints that are sent as field numbers 1, 2 and 3 with tags 8, 16 and 24.
/// </summary>
public class MainQuestInfo : IProto {
	private int __size = 0;
	private bool m_has_GroupId = false;
	private int m_GroupId;
	private bool m_has_GroupNumber = false;
	private int m_GroupNumber;
	private bool m_has_num = false;
	private int m_num;
	public int GroupId { 
		get { return m_GroupId; }
		set { m_GroupId = value; 
			m_has_GroupId = true; 
			__size = 0; }
	}
	public int GroupNumber { 
		get { return m_GroupNumber; }
		set { m_GroupNumber = value; 
			m_has_GroupNumber = true; 
			__size = 0; }
	}
	public int num { 
		get { return m_num; }
		set { m_num = value; 
			m_has_num = true; 
			__size = 0; }
	}
	public MainQuestInfo() {
	}
	public MainQuestInfo (byte[] data) {
		Deserialize (data);
	}
	/// <summary>
	/// Only flagged fields count toward the total. For example, an object whose only assignment was
	/// num = 0 still counts tag 24 and the value 0.
	/// </summary>
	public int __Size {
		get  {
			if (__size == 0) {
		if (m_has_GroupId) {
				__size += Serializer.GetSize_Varints(8);
				__size += Serializer.GetSize_Varints(GroupId);
		}
		if (m_has_GroupNumber) {
				__size += Serializer.GetSize_Varints(16);
				__size += Serializer.GetSize_Varints(GroupNumber);
		}
		if (m_has_num) {
				__size += Serializer.GetSize_Varints(24);
				__size += Serializer.GetSize_Varints(num);
		}
			}
			return __size;
		}
	}
	public byte[] Serialize() {
		MemoryStream _ms_ = new MemoryStream();
		BinaryWriter _bw_ = new BinaryWriter(_ms_);
		Serialize (_bw_);
		return _ms_.ToArray ();
	}
	public void Serialize(BinaryWriter bw) {
		if (m_has_GroupId) { 
				Serializer.WriteVarints(bw, 8);
				Serializer.WriteVarints(bw, GroupId);
		}
		if (m_has_GroupNumber) { 
				Serializer.WriteVarints(bw, 16);
				Serializer.WriteVarints(bw, GroupNumber);
		}
		if (m_has_num) { 
				Serializer.WriteVarints(bw, 24);
				// Writing follows field-number order, but Deserialize does not depend on that
				// order.
				Serializer.WriteVarints(bw, num);
		}
	}
	public void Deserialize(byte[] data) {
		BinaryReader br = new BinaryReader(new MemoryStream(data));
		Deserialize (br, data.Length);
	}
	/// <summary>
	/// Repeated keys overwrite. If field 3 appears twice, m_num ends with the second value.
	/// </summary>
	public void Deserialize(BinaryReader br, int length) {
		while(length > 0) {
			int key;
			length -= Serializer.ReadVarints(br, out key);
			byte type = (byte)(key >> 3);
			switch(type) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_GroupId);
					m_has_GroupId = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_GroupNumber);
					m_has_GroupNumber = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_num);
					m_has_num = true;
					break;
				default: length -= Serializer.SkipField(br, key); break;
			}
		}
	}
}
}
namespace teltaRix {
/// <summary>
/// Two optional ints with tags 8 and 16, fields 1 and 2 after the shift on reading.
/// </summary>
public class DailyQuestInfo : IProto {
	private int __size = 0;
	private bool m_has_QuestId = false;
	private int m_QuestId;
	private bool m_has_num = false;
	private int m_num;
	public int QuestId { 
		get { return m_QuestId; }
		set { m_QuestId = value; 
			m_has_QuestId = true; 
			__size = 0; }
	}
	public int num { 
		get { return m_num; }
		set { m_num = value; 
			m_has_num = true; 
			__size = 0; }
	}
	public DailyQuestInfo() {
	}
	public DailyQuestInfo (byte[] data) {
		Deserialize (data);
	}
	/// <summary>
	/// Tag 8 goes with QuestId and tag 16 with num, the same pairing Serialize and the Deserialize
	/// cases use.
	/// </summary>
	public int __Size {
		get  {
			if (__size == 0) {
		if (m_has_QuestId) {
				__size += Serializer.GetSize_Varints(8);
				__size += Serializer.GetSize_Varints(QuestId);
		}
		if (m_has_num) {
				__size += Serializer.GetSize_Varints(16);
				__size += Serializer.GetSize_Varints(num);
		}
			}
			return __size;
		}
	}
	public byte[] Serialize() {
		MemoryStream _ms_ = new MemoryStream();
		BinaryWriter _bw_ = new BinaryWriter(_ms_);
		Serialize (_bw_);
		return _ms_.ToArray ();
	}
	public void Serialize(BinaryWriter bw) {
		if (m_has_QuestId) { 
				Serializer.WriteVarints(bw, 8);
				Serializer.WriteVarints(bw, QuestId);
		}
		if (m_has_num) { 
				Serializer.WriteVarints(bw, 16);
				Serializer.WriteVarints(bw, num);
		}
	}
	public void Deserialize(byte[] data) {
		BinaryReader br = new BinaryReader(new MemoryStream(data));
		Deserialize (br, data.Length);
	}
	/// <summary>
	/// Calling this on an object that already holds values merges into it: QuestId stays set if the
	/// input has only field 2.
	/// </summary>
	public void Deserialize(BinaryReader br, int length) {
		while(length > 0) {
			int key;
			length -= Serializer.ReadVarints(br, out key);
			byte type = (byte)(key >> 3);
			switch(type) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_QuestId);
					m_has_QuestId = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_num);
					m_has_num = true;
					break;
				default: length -= Serializer.SkipField(br, key); break;
			}
		}
	}
}
}
namespace teltaRix {
/// <summary>
/// Three optional ints with tags 8, 16 and 24; finish is sent as field 3.
/// </summary>
public class ChallengeQuestInfo : IProto {
	private int __size = 0;
	private bool m_has_QuestId = false;
	private int m_QuestId;
	private bool m_has_num = false;
	private int m_num;
	private bool m_has_finish = false;
	private int m_finish;
	public int QuestId { 
		get { return m_QuestId; }
		set { m_QuestId = value; 
			m_has_QuestId = true; 
			__size = 0; }
	}
	public int num { 
		get { return m_num; }
		set { m_num = value; 
			m_has_num = true; 
			__size = 0; }
	}
	public int finish { 
		get { return m_finish; }
		set { m_finish = value; 
			m_has_finish = true; 
			__size = 0; }
	}
	public ChallengeQuestInfo() {
	}
	public ChallengeQuestInfo (byte[] data) {
		Deserialize (data);
	}
	/// <summary>
	/// Each flagged field adds its tag's size and its value's size, so leaving finish unset removes
	/// both from the total.
	/// </summary>
	public int __Size {
		get  {
			if (__size == 0) {
		if (m_has_QuestId) {
				__size += Serializer.GetSize_Varints(8);
				__size += Serializer.GetSize_Varints(QuestId);
		}
		if (m_has_num) {
				__size += Serializer.GetSize_Varints(16);
				__size += Serializer.GetSize_Varints(num);
		}
		if (m_has_finish) {
				__size += Serializer.GetSize_Varints(24);
				__size += Serializer.GetSize_Varints(finish);
		}
			}
			return __size;
		}
	}
	public byte[] Serialize() {
		MemoryStream _ms_ = new MemoryStream();
		BinaryWriter _bw_ = new BinaryWriter(_ms_);
		Serialize (_bw_);
		return _ms_.ToArray ();
	}
	public void Serialize(BinaryWriter bw) {
		if (m_has_QuestId) { 
				Serializer.WriteVarints(bw, 8);
				Serializer.WriteVarints(bw, QuestId);
		}
		if (m_has_num) { 
				Serializer.WriteVarints(bw, 16);
				Serializer.WriteVarints(bw, num);
		}
		if (m_has_finish) { 
				Serializer.WriteVarints(bw, 24);
				Serializer.WriteVarints(bw, finish);
		}
	}
	public void Deserialize(byte[] data) {
		BinaryReader br = new BinaryReader(new MemoryStream(data));
		Deserialize (br, data.Length);
	}
	/// <summary>
	/// Cases 1 to 3 read varints. Any other field number is skipped through SkipField.
	/// </summary>
	public void Deserialize(BinaryReader br, int length) {
		while(length > 0) {
			int key;
			length -= Serializer.ReadVarints(br, out key);
			byte type = (byte)(key >> 3);
			switch(type) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_QuestId);
					m_has_QuestId = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_num);
					m_has_num = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_finish);
					m_has_finish = true;
					break;
				default: length -= Serializer.SkipField(br, key); break;
			}
		}
	}
}
}
namespace teltaRix {
/// <summary>
/// Nine optional fields: eight ints sent as varints and one string, username, which is the only
/// field using a tag whose low bits are 2.
/// </summary>
public class Friend : IProto {
	private int __size = 0;
	private bool m_has_uid = false;
	private int m_uid;
	private bool m_has_friendShip = false;
	private int m_friendShip;
	private bool m_has_lv = false;
	private int m_lv;
	private bool m_has_status = false;
	private int m_status;
	private bool m_has_sendVitality = false;
	private int m_sendVitality;
	private bool m_has_username = false;
	private string m_username;
	private bool m_has_lastTime = false;
	private int m_lastTime;
	private bool m_has_stair = false;
	private int m_stair;
	private bool m_has_stairScore = false;
	/// <summary>
	/// Field numbers run from 1 for uid to 9 for stairScore, matching the Deserialize cases.
	/// </summary>
	private int m_stairScore;
	public int uid { 
		get { return m_uid; }
		set { m_uid = value; 
			m_has_uid = true; 
			__size = 0; }
	}
	public int friendShip { 
		get { return m_friendShip; }
		set { m_friendShip = value; 
			m_has_friendShip = true; 
			__size = 0; }
	}
	public int lv { 
		get { return m_lv; }
		set { m_lv = value; 
			m_has_lv = true; 
			__size = 0; }
	}
	public int status { 
		get { return m_status; }
		set { m_status = value; 
			m_has_status = true; 
			__size = 0; }
	}
	public int sendVitality { 
		get { return m_sendVitality; }
		set { m_sendVitality = value; 
			m_has_sendVitality = true; 
			__size = 0; }
	}
	public string username { 
		get { return m_username; }
		set { m_username = value; 
			m_has_username = true; 
			__size = 0; }
	}
	public int lastTime { 
		get { return m_lastTime; }
		set { m_lastTime = value; 
			m_has_lastTime = true; 
			__size = 0; }
	}
	public int stair { 
		get { return m_stair; }
		set { m_stair = value; 
			m_has_stair = true; 
			__size = 0; }
	}
	public int stairScore { 
		get { return m_stairScore; }
		set { m_stairScore = value; 
			m_has_stairScore = true; 
			__size = 0; }
	}
	public Friend() {
	}
	public Friend (byte[] data) {
		Deserialize (data);
	}
	/// <summary>
	/// Sums tag and value sizes for up to nine fields. username goes through GetSize_String, so its
	/// count follows the WriteString path rather than the varint one.
	/// </summary>
	public int __Size {
		get  {
			if (__size == 0) {
		if (m_has_uid) {
				__size += Serializer.GetSize_Varints(8);
				__size += Serializer.GetSize_Varints(uid);
		}
		if (m_has_friendShip) {
				__size += Serializer.GetSize_Varints(16);
				__size += Serializer.GetSize_Varints(friendShip);
		}
		if (m_has_lv) {
				__size += Serializer.GetSize_Varints(24);
				__size += Serializer.GetSize_Varints(lv);
		}
		if (m_has_status) {
				__size += Serializer.GetSize_Varints(32);
				__size += Serializer.GetSize_Varints(status);
		}
		if (m_has_sendVitality) {
				__size += Serializer.GetSize_Varints(40);
				__size += Serializer.GetSize_Varints(sendVitality);
		}
		if (m_has_username) {
				// Tag 50 is field 6 shifted left three bits with low bits 2; 50 >> 3 = 6 sends it
				// to case 6, which reads a string.
				__size += Serializer.GetSize_Varints(50);
				__size += Serializer.GetSize_String(username);
		}
		if (m_has_lastTime) {
				__size += Serializer.GetSize_Varints(56);
				__size += Serializer.GetSize_Varints(lastTime);
		}
		if (m_has_stair) {
				__size += Serializer.GetSize_Varints(64);
				__size += Serializer.GetSize_Varints(stair);
		}
		if (m_has_stairScore) {
				// Tag 72 is field 9, the highest field here; 72 >> 3 = 9.
				__size += Serializer.GetSize_Varints(72);
				__size += Serializer.GetSize_Varints(stairScore);
		}
			}
			return __size;
		}
	}
	public byte[] Serialize() {
		MemoryStream _ms_ = new MemoryStream();
		BinaryWriter _bw_ = new BinaryWriter(_ms_);
		Serialize (_bw_);
		return _ms_.ToArray ();
	}
	/// <summary>
	/// Writes the pairs in field-number order from 1 to 9, skipping unflagged fields. The string
	/// field sits between int fields 5 and 7.
	/// </summary>
	public void Serialize(BinaryWriter bw) {
		if (m_has_uid) { 
				Serializer.WriteVarints(bw, 8);
				Serializer.WriteVarints(bw, uid);
		}
		if (m_has_friendShip) { 
				Serializer.WriteVarints(bw, 16);
				Serializer.WriteVarints(bw, friendShip);
		}
		if (m_has_lv) { 
				Serializer.WriteVarints(bw, 24);
				Serializer.WriteVarints(bw, lv);
		}
		if (m_has_status) { 
				Serializer.WriteVarints(bw, 32);
				Serializer.WriteVarints(bw, status);
		}
		if (m_has_sendVitality) { 
				Serializer.WriteVarints(bw, 40);
				Serializer.WriteVarints(bw, sendVitality);
		}
		if (m_has_username) { 
				Serializer.WriteVarints(bw, 50);
				Serializer.WriteString(bw, username);
		}
		if (m_has_lastTime) { 
				Serializer.WriteVarints(bw, 56);
				Serializer.WriteVarints(bw, lastTime);
		}
		if (m_has_stair) { 
				Serializer.WriteVarints(bw, 64);
				Serializer.WriteVarints(bw, stair);
		}
		if (m_has_stairScore) { 
				Serializer.WriteVarints(bw, 72);
				Serializer.WriteVarints(bw, stairScore);
		}
	}
	public void Deserialize(byte[] data) {
		BinaryReader br = new BinaryReader(new MemoryStream(data));
		Deserialize (br, data.Length);
	}
	/// <summary>
	/// Field numbers 1 to 9 each have a case, and only case 6 reads a string.
	/// </summary>
	public void Deserialize(BinaryReader br, int length) {
		while(length > 0) {
			int key;
			length -= Serializer.ReadVarints(br, out key);
			byte type = (byte)(key >> 3);
			switch(type) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_uid);
					m_has_uid = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_friendShip);
					m_has_friendShip = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_lv);
					m_has_lv = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_status);
					m_has_status = true;
					break;
				case 5:
					length -= Serializer.ReadVarints(br, out m_sendVitality);
					m_has_sendVitality = true;
					break;
				case 6:
					// Any key whose field number is 6 is read as a string here, since the low
					// three bits are not checked.
					length -= Serializer.ReadString(br, out m_username);
					m_has_username = true;
					break;
				case 7:
					length -= Serializer.ReadVarints(br, out m_lastTime);
					m_has_lastTime = true;
					break;
				case 8:
					length -= Serializer.ReadVarints(br, out m_stair);
					m_has_stair = true;
					break;
				case 9:
					length -= Serializer.ReadVarints(br, out m_stairScore);
					m_has_stairScore = true;
					break;
				default: length -= Serializer.SkipField(br, key); break;
			}
		}
	}
}
}
namespace teltaRix {
/// <summary>
/// Four optional fields. Here username is field 2, so its tag is 18 (2 shifted left three, plus 2)
/// rather than Friend's 50.
/// </summary>
public class Apply : IProto {
	private int __size = 0;
	private bool m_has_uid = false;
	private int m_uid;
	private bool m_has_username = false;
	private string m_username;
	private bool m_has_stair = false;
	private int m_stair;
	private bool m_has_stairScore = false;
	private int m_stairScore;
	public int uid { 
		get { return m_uid; }
		set { m_uid = value; 
			m_has_uid = true; 
			__size = 0; }
	}
	public string username { 
		get { return m_username; }
		set { m_username = value; 
			m_has_username = true; 
			__size = 0; }
	}
	public int stair { 
		get { return m_stair; }
		set { m_stair = value; 
			m_has_stair = true; 
			__size = 0; }
	}
	public int stairScore { 
		get { return m_stairScore; }
		set { m_stairScore = value; 
			m_has_stairScore = true; 
			__size = 0; }
	}
	public Apply() {
	}
	public Apply (byte[] data) {
		Deserialize (data);
	}
	/// <summary>
	/// Includes the string's size from GetSize_String under tag 18 and the three int fields under
	/// tags 8, 24 and 32.
	/// </summary>
	public int __Size {
		get  {
			if (__size == 0) {
		if (m_has_uid) {
				__size += Serializer.GetSize_Varints(8);
				__size += Serializer.GetSize_Varints(uid);
		}
		if (m_has_username) {
				// 18 >> 3 = 2, which is the case that calls ReadString into m_username.
				__size += Serializer.GetSize_Varints(18);
				__size += Serializer.GetSize_String(username);
		}
		if (m_has_stair) {
				__size += Serializer.GetSize_Varints(24);
				__size += Serializer.GetSize_Varints(stair);
		}
		if (m_has_stairScore) {
				__size += Serializer.GetSize_Varints(32);
				__size += Serializer.GetSize_Varints(stairScore);
		}
			}
			return __size;
		}
	}
	public byte[] Serialize() {
		MemoryStream _ms_ = new MemoryStream();
		BinaryWriter _bw_ = new BinaryWriter(_ms_);
		Serialize (_bw_);
		return _ms_.ToArray ();
	}
	public void Serialize(BinaryWriter bw) {
		if (m_has_uid) { 
				Serializer.WriteVarints(bw, 8);
				Serializer.WriteVarints(bw, uid);
		}
		if (m_has_username) { 
				Serializer.WriteVarints(bw, 18);
				Serializer.WriteString(bw, username);
		}
		if (m_has_stair) { 
				Serializer.WriteVarints(bw, 24);
				Serializer.WriteVarints(bw, stair);
		}
		if (m_has_stairScore) { 
				Serializer.WriteVarints(bw, 32);
				Serializer.WriteVarints(bw, stairScore);
		}
	}
	public void Deserialize(byte[] data) {
		BinaryReader br = new BinaryReader(new MemoryStream(data));
		Deserialize (br, data.Length);
	}
	/// <summary>
	/// Case 2 is the only string case. Cases 1, 3 and 4 read varints into uid, stair and
	/// stairScore.
	/// </summary>
	public void Deserialize(BinaryReader br, int length) {
		while(length > 0) {
			int key;
			length -= Serializer.ReadVarints(br, out key);
			byte type = (byte)(key >> 3);
			switch(type) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_uid);
					m_has_uid = true;
					break;
				case 2:
					length -= Serializer.ReadString(br, out m_username);
					m_has_username = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_stair);
					m_has_stair = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_stairScore);
					m_has_stairScore = true;
					break;
				default: length -= Serializer.SkipField(br, key); break;
			}
		}
	}
}
}
namespace teltaRix {
/// <summary>
/// Two optional strings with tags 10 and 18, which are fields 1 and 2 with low bits 2.
/// </summary>
public class KeyVal : IProto {
	private int __size = 0;
	private bool m_has_key = false;
	private string m_key;
	private bool m_has_value = false;
	private string m_value;
	public string key { 
		get { return m_key; }
		set { m_key = value; 
			m_has_key = true; 
			__size = 0; }
	}
	/// <summary>
	/// Inside this setter, value is the implicit setter parameter rather than this property, so
	/// m_value = value stores the assigned string.
	/// </summary>
	public string value { 
		get { return m_value; }
		set { m_value = value; 
			m_has_value = true; 
			__size = 0; }
	}
	public KeyVal() {
	}
	public KeyVal (byte[] data) {
		Deserialize (data);
	}
	/// <summary>
	/// Both entries use GetSize_String. Tag 10 is for key and tag 18 is for value.
	/// </summary>
	public int __Size {
		get  {
			if (__size == 0) {
		if (m_has_key) {
				__size += Serializer.GetSize_Varints(10);
				__size += Serializer.GetSize_String(key);
		}
		if (m_has_value) {
				__size += Serializer.GetSize_Varints(18);
				__size += Serializer.GetSize_String(value);
		}
			}
			return __size;
		}
	}
	public byte[] Serialize() {
		MemoryStream _ms_ = new MemoryStream();
		BinaryWriter _bw_ = new BinaryWriter(_ms_);
		Serialize (_bw_);
		return _ms_.ToArray ();
	}
	public void Serialize(BinaryWriter bw) {
		if (m_has_key) { 
				// 10 >> 3 = 1, read back by case 1 into m_key.
				Serializer.WriteVarints(bw, 10);
				Serializer.WriteString(bw, key);
		}
		if (m_has_value) { 
				Serializer.WriteVarints(bw, 18);
				Serializer.WriteString(bw, value);
		}
	}
	public void Deserialize(byte[] data) {
		BinaryReader br = new BinaryReader(new MemoryStream(data));
		Deserialize (br, data.Length);
	}
	/// <summary>
	/// Both cases read strings. Other field numbers are skipped.
	/// </summary>
	public void Deserialize(BinaryReader br, int length) {
		while(length > 0) {
			// This local shadows the key property for the rest of the method, so key here always
			// means the tag just read.
			int key;
			length -= Serializer.ReadVarints(br, out key);
			byte type = (byte)(key >> 3);
			switch(type) {
				case 1:
					length -= Serializer.ReadString(br, out m_key);
					m_has_key = true;
					break;
				case 2:
					length -= Serializer.ReadString(br, out m_value);
					m_has_value = true;
					break;
				default: length -= Serializer.SkipField(br, key); break;
			}
		}
	}
}
}
