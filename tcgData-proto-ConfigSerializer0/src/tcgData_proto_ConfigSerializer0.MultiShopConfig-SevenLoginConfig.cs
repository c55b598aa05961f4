/*
 * Converts six configuration record types to and from the protocol buffers wire format, one static
 * Write and one static Read per type, with warning CS1591 (missing XML comment) turned off for
 * these members until the matching restore at the end. Each Write first rejects any runtime
 * subclass. It then emits the integer members in ascending field-number order with varint headers,
 * emits string members only when they are non-null, and ends by re-emitting any stored extension
 * data. Each Read loops over field headers until the reader reports none left. It creates the
 * target object lazily and registers it with NoteObject, assigns known field numbers, and keeps
 * unknown ones as extension data. A message with no fields still yields a fresh, registered
 * instance, so Read never returns null.
 */
#pragma warning disable 1591

public sealed partial class tcgData_proto_ConfigSerializer0 : global::ProtoBuf.Meta.TypeModel {

	/// <summary>
	/// Writes a MultiShopConfig as fields 1 to 7: ID, ItemID, ItemName, Number, PriceID, PriceNum
	/// and Discount. The six integer fields are always written, even when zero, so a zero value
	/// still costs a one-byte header and a one-byte value. The header byte is (field &lt;&lt; 3) |
	/// wire type: field 1 as a varint gives 8, and field 3 as a length-delimited string gives 26.
	/// Under the standard varint rules a negative int32 is sign-extended and takes ten bytes.
	/// </summary>
	private static void Write(global::tcgData.MultiShopConfig obj, global::ProtoBuf.ProtoWriter writer) {
		// Compares the exact runtime type, so an instance of any derived class is refused here
		// before a single byte is written, rather than being saved with only the base members.
		if (obj.GetType() != typeof(global::tcgData.MultiShopConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.MultiShopConfig), obj.GetType());
		int id = obj.ID;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
		int itemId = obj.ItemID;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(itemId, writer);
		string itemName = obj.ItemName;
		// A null ItemName is left out entirely, so Read leaves that member at whatever value the
		// target already holds. An empty string is not null and is written as a zero-length field.
		if (itemName != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(itemName, writer);
		}
		int number = obj.Number;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(number, writer);
		int priceId = obj.PriceID;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(priceId, writer);
		int priceNum = obj.PriceNum;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(priceNum, writer);
		int discount = obj.Discount;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(discount, writer);
		// Called last so that unknown fields kept from an earlier Read follow the known ones. The
		// cast requires MultiShopConfig to implement IExtensible; the same holds for every type in
		// this class.
		global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
	}

	/// <summary>
	/// Reads a MultiShopConfig into obj when the caller passes one, which merges the stream into
	/// it: members whose field numbers never appear keep their prior values. When obj is null, a
	/// new instance is created on the first field header.
	/// </summary>
	private static global::tcgData.MultiShopConfig Read(global::tcgData.MultiShopConfig obj, global::ProtoBuf.ProtoReader reader) {
		int field;
		// ReadFieldHeader yields zero or less when the current message or stream has no more
		// fields, which ends the loop; a positive value is the field number.
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
				case 1:
					// The instance is created and passed to NoteObject before any member is
					// assigned, so the reader knows about the object from the moment it exists.
					// The same guard is repeated in every case because any field number may arrive
					// first.
					if (obj == null) {
						obj = new global::tcgData.MultiShopConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					// If field 1 appears twice in the stream, the later value overwrites the
					// earlier one, because each occurrence simply reassigns the member.
					obj.ID = reader.ReadInt32();
					continue;
				case 2:
					if (obj == null) {
						obj = new global::tcgData.MultiShopConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.ItemID = reader.ReadInt32();
					continue;
				case 3:
					if (obj == null) {
						obj = new global::tcgData.MultiShopConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					{
						// A null result does not clear ItemName; the existing value is kept, which
						// matches Write skipping null strings.
						string itemName = reader.ReadString();
						if (itemName != null) {
							obj.ItemName = itemName;
						}
					}
					continue;
				case 4:
					if (obj == null) {
						obj = new global::tcgData.MultiShopConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.Number = reader.ReadInt32();
					continue;
				case 5:
					if (obj == null) {
						obj = new global::tcgData.MultiShopConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.PriceID = reader.ReadInt32();
					continue;
				case 6:
					if (obj == null) {
						obj = new global::tcgData.MultiShopConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.PriceNum = reader.ReadInt32();
					continue;
				case 7:
					if (obj == null) {
						obj = new global::tcgData.MultiShopConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.Discount = reader.ReadInt32();
					continue;
			}
			// Reached only for field numbers the switch does not handle, because every handled
			// case ends in continue. For example, a field 8 in a MultiShopConfig stream lands here
			// and is stored as extension data on obj for the next Write.
			if (obj == null) {
				obj = new global::tcgData.MultiShopConfig();
				global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
			}
			reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
		}
		// Covers input that contains no fields at all: the loop never ran, so a default instance
		// is built and registered here and then returned.
		if (obj == null) {
			obj = new global::tcgData.MultiShopConfig();
			global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes a RaceConfig as three fields: ID (1) and RaceDisplay (3) as varints, and RaceName (2)
	/// as a string. The header byte for RaceName is (2 &lt;&lt; 3) | 2 = 18, followed by the UTF-8
	/// byte length and the bytes.
	/// </summary>
	private static void Write(global::tcgData.RaceConfig obj, global::ProtoBuf.ProtoWriter writer) {
		// The exact-type check means a subclass of RaceConfig throws here instead of losing its
		// extra members.
		if (obj.GetType() != typeof(global::tcgData.RaceConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.RaceConfig), obj.GetType());
		int id = obj.ID;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
		string raceName = obj.RaceName;
		// RaceName is written only when non-null; ID and RaceDisplay are written unconditionally.
		if (raceName != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(raceName, writer);
		}
		int raceDisplay = obj.RaceDisplay;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(raceDisplay, writer);
		// Re-emits unknown fields that an earlier Read captured, after the three known ones.
		global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
	}

	/// <summary>
	/// Reads a RaceConfig, merging into obj when one is supplied. Field numbers 1 to 3 map to ID,
	/// RaceName and RaceDisplay; any other number goes to extension data.
	/// </summary>
	private static global::tcgData.RaceConfig Read(global::tcgData.RaceConfig obj, global::ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
				case 1:
					if (obj == null) {
						obj = new global::tcgData.RaceConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.ID = reader.ReadInt32();
					continue;
				case 2:
					if (obj == null) {
						obj = new global::tcgData.RaceConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					{
						string raceName = reader.ReadString();
						// A null string leaves RaceName unchanged instead of clearing it.
						if (raceName != null) {
							obj.RaceName = raceName;
						}
					}
					continue;
				case 3:
					if (obj == null) {
						obj = new global::tcgData.RaceConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.RaceDisplay = reader.ReadInt32();
					continue;
			}
			// An unrecognized field number forces the instance into existence, so the extension
			// data has an object to attach to even if it is the first field.
			if (obj == null) {
				obj = new global::tcgData.RaceConfig();
				global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
			}
			reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
		}
		// An empty message still produces a registered RaceConfig rather than null.
		if (obj == null) {
			obj = new global::tcgData.RaceConfig();
			global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes a RandomNameListConfig: ID as field 1, the three name parts First_Name, Second_Name
	/// and Last_Name as string fields 2 to 4, and Weight as varint field 5. Each name part is
	/// checked for null on its own, so a record with only First_Name set writes fields 1, 2 and 5.
	/// </summary>
	private static void Write(global::tcgData.RandomNameListConfig obj, global::ProtoBuf.ProtoWriter writer) {
		// Rejects derived instances by comparing exact types before anything is written.
		if (obj.GetType() != typeof(global::tcgData.RandomNameListConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.RandomNameListConfig), obj.GetType());
		int id = obj.ID;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
		string firstName = obj.First_Name;
		if (firstName != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(firstName, writer);
		}
		string secondName = obj.Second_Name;
		if (secondName != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(secondName, writer);
		}
		string lastName = obj.Last_Name;
		if (lastName != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(lastName, writer);
		}
		int weight = obj.Weight;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(weight, writer);
		// Extension data kept from reading follows Weight, so unknown fields survive a read and
		// write round trip.
		global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
	}

	/// <summary>
	/// Reads a RandomNameListConfig field by field. When a name part is absent from the stream, or
	/// ReadString yields null, the member keeps its existing value, which is null on a freshly
	/// created instance.
	/// </summary>
	private static global::tcgData.RandomNameListConfig Read(global::tcgData.RandomNameListConfig obj, global::ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
				case 1:
					if (obj == null) {
						obj = new global::tcgData.RandomNameListConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.ID = reader.ReadInt32();
					continue;
				case 2:
					if (obj == null) {
						obj = new global::tcgData.RandomNameListConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					{
						string firstName = reader.ReadString();
						if (firstName != null) {
							obj.First_Name = firstName;
						}
					}
					continue;
				case 3:
					if (obj == null) {
						obj = new global::tcgData.RandomNameListConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					{
						string secondName = reader.ReadString();
						if (secondName != null) {
							obj.Second_Name = secondName;
						}
					}
					continue;
				case 4:
					if (obj == null) {
						obj = new global::tcgData.RandomNameListConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					{
						string lastName = reader.ReadString();
						if (lastName != null) {
							obj.Last_Name = lastName;
						}
					}
					continue;
				case 5:
					if (obj == null) {
						obj = new global::tcgData.RandomNameListConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.Weight = reader.ReadInt32();
					continue;
			}
			// Stores an unknown field's data on the object so that Write can emit it again later.
			if (obj == null) {
				obj = new global::tcgData.RandomNameListConfig();
				global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
			}
			reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
		}
		// With no fields in the input, a new instance with default members is returned.
		if (obj == null) {
			obj = new global::tcgData.RandomNameListConfig();
			global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes a ServerConfig from lower-case members: id and type as varint fields 1 and 2, and
	/// name, ip and port as string fields 3 to 5. Because port is a string member, it is written as
	/// text like the other strings, and nothing here checks it as a number.
	/// </summary>
	private static void Write(global::tcgData.ServerConfig obj, global::ProtoBuf.ProtoWriter writer) {
		// An instance whose runtime type is a subclass of ServerConfig throws here.
		if (obj.GetType() != typeof(global::tcgData.ServerConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.ServerConfig), obj.GetType());
		int id = obj.id;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
		int type = obj.type;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(type, writer);
		string name = obj.name;
		if (name != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(name, writer);
		}
		string ip = obj.ip;
		// ip and port are each skipped when null, just as name is; a reader then keeps the
		// target's current value for them.
		if (ip != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(ip, writer);
		}
		string port = obj.port;
		if (port != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(port, writer);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
	}

	/// <summary>
	/// Reads a ServerConfig, mapping field numbers 1 to 5 onto id, type, name, ip and port. A
	/// supplied obj is updated in place and returned.
	/// </summary>
	private static global::tcgData.ServerConfig Read(global::tcgData.ServerConfig obj, global::ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
				case 1:
					if (obj == null) {
						obj = new global::tcgData.ServerConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.id = reader.ReadInt32();
					continue;
				case 2:
					if (obj == null) {
						obj = new global::tcgData.ServerConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.type = reader.ReadInt32();
					continue;
				case 3:
					if (obj == null) {
						obj = new global::tcgData.ServerConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					{
						string name = reader.ReadString();
						if (name != null) {
							obj.name = name;
						}
					}
					continue;
				case 4:
					if (obj == null) {
						obj = new global::tcgData.ServerConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					{
						string ip = reader.ReadString();
						// Like the other string cases, a null ip is ignored rather than assigned.
						if (ip != null) {
							obj.ip = ip;
						}
					}
					continue;
				case 5:
					if (obj == null) {
						obj = new global::tcgData.ServerConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					{
						string port = reader.ReadString();
						if (port != null) {
							obj.port = port;
						}
					}
					continue;
			}
			// Any field number outside 1 to 5 is kept as extension data instead of being dropped.
			if (obj == null) {
				obj = new global::tcgData.ServerConfig();
				global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
			}
			reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
		}
		// Guarantees a non-null result when the message carries no fields.
		if (obj == null) {
			obj = new global::tcgData.ServerConfig();
			global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes a SevenDepositConfig as 13 varint fields: ID (1), Day (2), Num (3), then five reward
	/// pairs. Reward k goes to field 2k+2 and RewardNum k to field 2k+3; for example, k = 3 gives
	/// Reward3 at 8 and RewardNum3 at 9, and k = 5 gives 12 and 13. All 13 fields are written even
	/// when zero. Every header fits in one byte, since 13 &lt;&lt; 3 = 104 is below 128.
	/// </summary>
	private static void Write(global::tcgData.SevenDepositConfig obj, global::ProtoBuf.ProtoWriter writer) {
		// The exact-type check stops a derived instance before any output.
		if (obj.GetType() != typeof(global::tcgData.SevenDepositConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.SevenDepositConfig), obj.GetType());
		int id = obj.ID;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
		int day = obj.Day;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(day, writer);
		int num = obj.Num;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		int reward1 = obj.Reward1;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(reward1, writer);
		int rewardNum1 = obj.RewardNum1;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(rewardNum1, writer);
		int reward2 = obj.Reward2;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(reward2, writer);
		int rewardNum2 = obj.RewardNum2;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(rewardNum2, writer);
		int reward3 = obj.Reward3;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(reward3, writer);
		int rewardNum3 = obj.RewardNum3;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(rewardNum3, writer);
		int reward4 = obj.Reward4;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(reward4, writer);
		int rewardNum4 = obj.RewardNum4;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(rewardNum4, writer);
		int reward5 = obj.Reward5;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(reward5, writer);
		int rewardNum5 = obj.RewardNum5;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(rewardNum5, writer);
		// Unknown fields from an earlier Read are written after field 13.
		global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
	}

	/// <summary>
	/// Reads a SevenDepositConfig using the same number mapping as Write, so a pair split across
	/// the stream, such as field 5 arriving before field 4, still lands on the right members. The
	/// order of the cases does not depend on arrival order.
	/// </summary>
	private static global::tcgData.SevenDepositConfig Read(global::tcgData.SevenDepositConfig obj, global::ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
				case 1:
					if (obj == null) {
						obj = new global::tcgData.SevenDepositConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.ID = reader.ReadInt32();
					continue;
				case 2:
					if (obj == null) {
						obj = new global::tcgData.SevenDepositConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.Day = reader.ReadInt32();
					continue;
				case 3:
					if (obj == null) {
						obj = new global::tcgData.SevenDepositConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.Num = reader.ReadInt32();
					continue;
				case 4:
					if (obj == null) {
						obj = new global::tcgData.SevenDepositConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.Reward1 = reader.ReadInt32();
					continue;
				case 5:
					if (obj == null) {
						obj = new global::tcgData.SevenDepositConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.RewardNum1 = reader.ReadInt32();
					continue;
				case 6:
					if (obj == null) {
						obj = new global::tcgData.SevenDepositConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.Reward2 = reader.ReadInt32();
					continue;
				case 7:
					if (obj == null) {
						obj = new global::tcgData.SevenDepositConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.RewardNum2 = reader.ReadInt32();
					continue;
				case 8:
					if (obj == null) {
						obj = new global::tcgData.SevenDepositConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.Reward3 = reader.ReadInt32();
					continue;
				case 9:
					if (obj == null) {
						obj = new global::tcgData.SevenDepositConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.RewardNum3 = reader.ReadInt32();
					continue;
				case 10:
					if (obj == null) {
						obj = new global::tcgData.SevenDepositConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.Reward4 = reader.ReadInt32();
					continue;
				case 11:
					if (obj == null) {
						obj = new global::tcgData.SevenDepositConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.RewardNum4 = reader.ReadInt32();
					continue;
				case 12:
					if (obj == null) {
						obj = new global::tcgData.SevenDepositConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.Reward5 = reader.ReadInt32();
					continue;
				case 13:
					if (obj == null) {
						obj = new global::tcgData.SevenDepositConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					// Field 13 is the highest number handled; 14 and above fall through to
					// extension data.
					obj.RewardNum5 = reader.ReadInt32();
					continue;
			}
			// Creates the instance if the first field is unknown, then records that field as
			// extension data.
			if (obj == null) {
				obj = new global::tcgData.SevenDepositConfig();
				global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
			}
			reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
		}
		// An empty stream returns a default SevenDepositConfig with every member zero.
		if (obj == null) {
			obj = new global::tcgData.SevenDepositConfig();
			global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes a SevenLoginConfig as nine varint fields: ID (1) followed by four item pairs, with
	/// ItemId k at field 2k and ItemNum k at field 2k+1. For example, k = 4 gives ItemId4 at 8 and
	/// ItemNum4 at 9. Every pair is written even when both values are zero.
	/// </summary>
	private static void Write(global::tcgData.SevenLoginConfig obj, global::ProtoBuf.ProtoWriter writer) {
		// A derived type throws here, before any field is written.
		if (obj.GetType() != typeof(global::tcgData.SevenLoginConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.SevenLoginConfig), obj.GetType());
		int id = obj.ID;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
		int itemId1 = obj.ItemId1;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(itemId1, writer);
		int itemNum1 = obj.ItemNum1;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(itemNum1, writer);
		int itemId2 = obj.ItemId2;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(itemId2, writer);
		int itemNum2 = obj.ItemNum2;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(itemNum2, writer);
		int itemId3 = obj.ItemId3;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(itemId3, writer);
		int itemNum3 = obj.ItemNum3;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(itemNum3, writer);
		int itemId4 = obj.ItemId4;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(itemId4, writer);
		int itemNum4 = obj.ItemNum4;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(itemNum4, writer);
		// Unknown fields captured during Read are appended after field 9.
		global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
	}

	/// <summary>
	/// Reads a SevenLoginConfig by field number, filling the item pairs wherever they appear.
	/// Members whose numbers are missing keep their previous values, or zero on a newly created
	/// instance.
	/// </summary>
	private static global::tcgData.SevenLoginConfig Read(global::tcgData.SevenLoginConfig obj, global::ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
				case 1:
					if (obj == null) {
						obj = new global::tcgData.SevenLoginConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.ID = reader.ReadInt32();
					continue;
				case 2:
					if (obj == null) {
						obj = new global::tcgData.SevenLoginConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.ItemId1 = reader.ReadInt32();
					continue;
				case 3:
					if (obj == null) {
						obj = new global::tcgData.SevenLoginConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.ItemNum1 = reader.ReadInt32();
					continue;
				case 4:
					if (obj == null) {
						obj = new global::tcgData.SevenLoginConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.ItemId2 = reader.ReadInt32();
					continue;
				case 5:
					if (obj == null) {
						obj = new global::tcgData.SevenLoginConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.ItemNum2 = reader.ReadInt32();
					continue;
				case 6:
					if (obj == null) {
						obj = new global::tcgData.SevenLoginConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.ItemId3 = reader.ReadInt32();
					continue;
				case 7:
					if (obj == null) {
						obj = new global::tcgData.SevenLoginConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.ItemNum3 = reader.ReadInt32();
					continue;
				case 8:
					if (obj == null) {
						obj = new global::tcgData.SevenLoginConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.ItemId4 = reader.ReadInt32();
					continue;
				case 9:
					if (obj == null) {
						obj = new global::tcgData.SevenLoginConfig();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.ItemNum4 = reader.ReadInt32();
					continue;
			}
			// Field numbers outside 1 to 9 go into extension data on the instance, which is
			// created first if needed.
			if (obj == null) {
				obj = new global::tcgData.SevenLoginConfig();
				global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
			}
			reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
		}
		// No fields at all still yields a registered SevenLoginConfig, so callers never receive
		// null.
		if (obj == null) {
			obj = new global::tcgData.SevenLoginConfig();
			global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}
}

#pragma warning restore 1591
