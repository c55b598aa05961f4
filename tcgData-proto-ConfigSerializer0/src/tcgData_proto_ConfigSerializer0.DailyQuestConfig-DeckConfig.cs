/*
 * Converts three config types to and from the protobuf wire format with protobuf-net's low-level
 * ProtoWriter and ProtoReader, as static helpers on a partial TypeModel. Each Write method first
 * rejects any runtime subtype. It then emits the known fields in ascending field-number order and
 * finishes by appending extension data. Each Read method loops over field headers until
 * ReadFieldHeader returns zero or less. It creates the target lazily and registers it with
 * NoteObject, and it stores unrecognised fields as extension data so that a later Write emits them
 * again. DeckAIConfig declares no fields, so both of its methods only move extension data.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class tcgData_proto_ConfigSerializer0 : TypeModel
{
	/// <summary>
	/// Writes fields 1 to 15 in order. The int fields are written every time, even when they hold
	/// zero, so the output never relies on receiver defaults for them. The two strings are written
	/// only when they are non-null.
	/// </summary>
	private static void Write(global::tcgData.DailyQuestConfig obj, ProtoWriter writer)
	{
		// The check compares exact types. A derived instance throws here instead of being written
		// with only the base fields.
		if (obj.GetType() != typeof(global::tcgData.DailyQuestConfig))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.DailyQuestConfig), obj.GetType());
		}
		// Every int goes out as a varint. Small non-negative values such as 5 take one byte after
		// the header, while a negative value like -1 is sign-extended and takes ten bytes.
		int num = obj.ID;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Condition;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.ConditionNum;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		// A null Name writes neither a header nor a value. An empty string is still written, as a
		// zero-length field 4.
		string name = obj.Name;
		if (name != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(name, writer);
		}
		// Comment follows the same rule as Name: null is omitted, and empty is written with length
		// zero.
		string comment = obj.Comment;
		if (comment != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			ProtoWriter.WriteString(comment, writer);
		}
		num = obj.Reward1;
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.RewardNum1;
		ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Reward2;
		ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.RewardNum2;
		ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Reward3;
		ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.RewardNum3;
		ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Reward4;
		ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.RewardNum4;
		ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.QuestEntry;
		ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.QuestEntryParameter;
		ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		// Writes back any fields that Read stored as extension data, after all known fields.
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// With a null obj, this builds a new instance. With an existing one, it merges into it: fields
	/// absent from the stream keep their current values, and a field that repeats keeps the last
	/// value read.
	/// </summary>
	private static global::tcgData.DailyQuestConfig Read(global::tcgData.DailyQuestConfig obj, ProtoReader reader)
	{
		int fieldNumber;
		// Fields may arrive in any order. The loop ends when the reader reports no further header
		// for this message.
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			// Every case repeats the same lazy creation, so the first field read, whatever its
			// number, creates and registers the instance exactly once.
			case 1:
				if (obj == null)
				{
					global::tcgData.DailyQuestConfig value2 = (obj = new global::tcgData.DailyQuestConfig());
					ProtoReader.NoteObject(value2, reader);
				}
				// ReadInt32 accepts the ten-byte sign-extended form, so negative values written by
				// Write come back unchanged.
				obj.ID = reader.ReadInt32();
				break;
			case 2:
				if (obj == null)
				{
					global::tcgData.DailyQuestConfig value4 = (obj = new global::tcgData.DailyQuestConfig());
					ProtoReader.NoteObject(value4, reader);
				}
				obj.Condition = reader.ReadInt32();
				break;
			case 3:
				if (obj == null)
				{
					global::tcgData.DailyQuestConfig value6 = (obj = new global::tcgData.DailyQuestConfig());
					ProtoReader.NoteObject(value6, reader);
				}
				obj.ConditionNum = reader.ReadInt32();
				break;
			case 4:
				if (obj == null)
				{
					global::tcgData.DailyQuestConfig value8 = (obj = new global::tcgData.DailyQuestConfig());
					ProtoReader.NoteObject(value8, reader);
				}
				// Assignment only happens when a non-null string comes back, so a merge target
				// never has its Name replaced by null.
				string nameValue = reader.ReadString();
				if (nameValue != null)
				{
					obj.Name = nameValue;
				}
				break;
			case 5:
				if (obj == null)
				{
					global::tcgData.DailyQuestConfig value10 = (obj = new global::tcgData.DailyQuestConfig());
					ProtoReader.NoteObject(value10, reader);
				}
				// Guarded the same way as Name, so an existing Comment survives when no value is
				// produced.
				string commentValue = reader.ReadString();
				if (commentValue != null)
				{
					obj.Comment = commentValue;
				}
				break;
			case 6:
				if (obj == null)
				{
					global::tcgData.DailyQuestConfig value12 = (obj = new global::tcgData.DailyQuestConfig());
					ProtoReader.NoteObject(value12, reader);
				}
				obj.Reward1 = reader.ReadInt32();
				break;
			case 7:
				if (obj == null)
				{
					global::tcgData.DailyQuestConfig value14 = (obj = new global::tcgData.DailyQuestConfig());
					ProtoReader.NoteObject(value14, reader);
				}
				obj.RewardNum1 = reader.ReadInt32();
				break;
			case 8:
				if (obj == null)
				{
					global::tcgData.DailyQuestConfig value16 = (obj = new global::tcgData.DailyQuestConfig());
					ProtoReader.NoteObject(value16, reader);
				}
				obj.Reward2 = reader.ReadInt32();
				break;
			case 9:
				if (obj == null)
				{
					global::tcgData.DailyQuestConfig value18 = (obj = new global::tcgData.DailyQuestConfig());
					ProtoReader.NoteObject(value18, reader);
				}
				obj.RewardNum2 = reader.ReadInt32();
				break;
			case 10:
				if (obj == null)
				{
					global::tcgData.DailyQuestConfig value20 = (obj = new global::tcgData.DailyQuestConfig());
					ProtoReader.NoteObject(value20, reader);
				}
				obj.Reward3 = reader.ReadInt32();
				break;
			case 11:
				if (obj == null)
				{
					global::tcgData.DailyQuestConfig value22 = (obj = new global::tcgData.DailyQuestConfig());
					ProtoReader.NoteObject(value22, reader);
				}
				obj.RewardNum3 = reader.ReadInt32();
				break;
			case 12:
				if (obj == null)
				{
					global::tcgData.DailyQuestConfig value24 = (obj = new global::tcgData.DailyQuestConfig());
					ProtoReader.NoteObject(value24, reader);
				}
				obj.Reward4 = reader.ReadInt32();
				break;
			case 13:
				if (obj == null)
				{
					global::tcgData.DailyQuestConfig value26 = (obj = new global::tcgData.DailyQuestConfig());
					ProtoReader.NoteObject(value26, reader);
				}
				obj.RewardNum4 = reader.ReadInt32();
				break;
			case 14:
				if (obj == null)
				{
					global::tcgData.DailyQuestConfig value28 = (obj = new global::tcgData.DailyQuestConfig());
					ProtoReader.NoteObject(value28, reader);
				}
				obj.QuestEntry = reader.ReadInt32();
				break;
			case 15:
				if (obj == null)
				{
					global::tcgData.DailyQuestConfig value30 = (obj = new global::tcgData.DailyQuestConfig());
					ProtoReader.NoteObject(value30, reader);
				}
				obj.QuestEntryParameter = reader.ReadInt32();
				break;
			// Any field number outside 1 to 15, such as 16, is kept as extension data rather than
			// discarded. This lets the matching Write reproduce it.
			default:
				if (obj == null)
				{
					global::tcgData.DailyQuestConfig value32 = (obj = new global::tcgData.DailyQuestConfig());
					ProtoReader.NoteObject(value32, reader);
				}
				// The reader consumes the whole unknown field here. Without this call the loop
				// would read its payload as the next header.
				reader.AppendExtensionData(obj);
				break;
			}
		}
		// An empty message, or a stream that ends at once, still returns a non-null instance
		// holding default values.
		if (obj == null)
		{
			global::tcgData.DailyQuestConfig value34 = (obj = new global::tcgData.DailyQuestConfig());
			ProtoReader.NoteObject(value34, reader);
		}
		return obj;
	}

	/// <summary>
	/// Because the type has no known fields, an instance with no stored extension data writes zero
	/// bytes.
	/// </summary>
	private static void Write(global::tcgData.DeckAIConfig obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::tcgData.DeckAIConfig))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.DeckAIConfig), obj.GetType());
		}
		// Only previously captured unknown fields are emitted. Their relative order is preserved
		// as the reader stored them.
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Every incoming field is unknown to this type, so each one goes to extension data. A message
	/// with three fields yields an object that writes those three fields again.
	/// </summary>
	private static global::tcgData.DeckAIConfig Read(global::tcgData.DeckAIConfig obj, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			// Creation sits inside the loop so that it happens on the first field. After that, obj
			// is non-null and the check is skipped.
			if (obj == null)
			{
				global::tcgData.DeckAIConfig value2 = (obj = new global::tcgData.DeckAIConfig());
				ProtoReader.NoteObject(value2, reader);
			}
			reader.AppendExtensionData(obj);
		}
		// With no fields read, this still produces an empty instance, so callers never receive
		// null.
		if (obj == null)
		{
			global::tcgData.DeckAIConfig value4 = (obj = new global::tcgData.DeckAIConfig());
			ProtoReader.NoteObject(value4, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes 53 int fields with no exceptions for zero: ID as field 1, Actor as field 2, HeroEquip
	/// as field 3, then CardN as field N+3, so Card50 lands on field 53. An all-zero deck takes 15
	/// fields at two bytes each plus 38 fields at three bytes each, which is 144 bytes.
	/// </summary>
	private static void Write(global::tcgData.DeckConfig obj, ProtoWriter writer)
	{
		// The same exact-type rule applies as for the other configs, so a subclass of DeckConfig
		// is refused.
		if (obj.GetType() != typeof(global::tcgData.DeckConfig))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.DeckConfig), obj.GetType());
		}
		int num = obj.ID;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Actor;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.HeroEquip;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		// Card slots begin at field 4. Renumbering any slot here also requires the reading side to
		// move the same number, or values land in the wrong card.
		num = obj.Card1;
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card2;
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card3;
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card4;
		ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card5;
		ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card6;
		ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card7;
		ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card8;
		ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card9;
		ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card10;
		ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card11;
		ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card12;
		// Card12 on field 15 is the last field whose header fits in one byte. Field number 15
		// shifted left by three, plus wire type 0, is 120, which is below 128.
		ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		// From field 16 onward the header needs two varint bytes, because 16 shifted left by three
		// is 128.
		num = obj.Card13;
		ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card14;
		ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card15;
		ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card16;
		ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card17;
		ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card18;
		ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card19;
		ProtoWriter.WriteFieldHeader(22, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card20;
		ProtoWriter.WriteFieldHeader(23, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card21;
		ProtoWriter.WriteFieldHeader(24, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card22;
		ProtoWriter.WriteFieldHeader(25, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card23;
		ProtoWriter.WriteFieldHeader(26, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card24;
		ProtoWriter.WriteFieldHeader(27, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card25;
		ProtoWriter.WriteFieldHeader(28, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card26;
		ProtoWriter.WriteFieldHeader(29, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card27;
		ProtoWriter.WriteFieldHeader(30, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card28;
		ProtoWriter.WriteFieldHeader(31, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card29;
		ProtoWriter.WriteFieldHeader(32, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		// Card30 is field 33. The offset of three holds for every card slot, and none are skipped
		// or reordered.
		num = obj.Card30;
		ProtoWriter.WriteFieldHeader(33, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card31;
		ProtoWriter.WriteFieldHeader(34, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card32;
		ProtoWriter.WriteFieldHeader(35, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card33;
		ProtoWriter.WriteFieldHeader(36, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card34;
		ProtoWriter.WriteFieldHeader(37, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card35;
		ProtoWriter.WriteFieldHeader(38, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card36;
		ProtoWriter.WriteFieldHeader(39, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card37;
		ProtoWriter.WriteFieldHeader(40, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card38;
		ProtoWriter.WriteFieldHeader(41, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card39;
		ProtoWriter.WriteFieldHeader(42, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card40;
		ProtoWriter.WriteFieldHeader(43, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card41;
		ProtoWriter.WriteFieldHeader(44, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card42;
		ProtoWriter.WriteFieldHeader(45, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card43;
		ProtoWriter.WriteFieldHeader(46, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card44;
		ProtoWriter.WriteFieldHeader(47, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card45;
		ProtoWriter.WriteFieldHeader(48, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card46;
		ProtoWriter.WriteFieldHeader(49, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card47;
		ProtoWriter.WriteFieldHeader(50, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card48;
		ProtoWriter.WriteFieldHeader(51, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.Card49;
		ProtoWriter.WriteFieldHeader(52, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		// Card50 is the final known field, with number 53. Any field number above this is unknown
		// to this writer and can only come through extension data.
		num = obj.Card50;
		ProtoWriter.WriteFieldHeader(53, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		// Appends the captured unknown fields after field 53, the same way as the other two Write
		// methods.
		ProtoWriter.AppendExtensionData(obj, writer);
	}
}
