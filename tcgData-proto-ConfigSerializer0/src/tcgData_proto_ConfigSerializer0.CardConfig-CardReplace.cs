/*
 * Converts two card data types, CardConfig and CardReplace, to and from the protobuf wire format,
 * as part of a partial TypeModel class. Each type has a Write that emits its members as numbered
 * fields in ascending order. Each also has a Read that loops over field headers, dispatches on the
 * field number, and fills either an object it creates when first needed or one the caller passes
 * in. The field numbers and wire types in each Write must match the cases in the matching Read,
 * because they are the only link between the two. Unknown fields met during Read are stored on the
 * object and written out again at the end of Write, so such data survives a round trip.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class tcgData_proto_ConfigSerializer0 : TypeModel
{
	/// <summary>
	/// Emits all 49 CardConfig fields in number order straight into dest, with no length prefix, so
	/// a caller that nests this message must supply the framing. Int members are written on every
	/// call, including when they are zero, so default values do not shrink the output.
	/// </summary>
	private static void Write(global::tcgData.CardConfig obj, global::ProtoBuf.ProtoWriter dest)
	{
		// The exact-type check rejects derived classes, because only the members listed below
		// would be written and a subclass's extra state would be dropped; the throw happens before
		// any byte reaches dest.
		if (obj.GetType() != typeof(global::tcgData.CardConfig))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.CardConfig), obj.GetType());
		}
		{
			// Field 1 is written as a varint: the header byte is (1 << 3) | 0 = 8, and an ID of
			// 150 follows as the two bytes 0x96 0x01. A negative int32 is sign-extended under the
			// protobuf varint rules and takes ten bytes.
			int num = obj.ID;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			// A null string is skipped entirely, so Read leaves that member at whatever the target
			// object already held. An empty string is still written, as a header followed by
			// length zero. The header for field 2 with the length-delimited wire type is (2 << 3)
			// | 2 = 18.
			string text = obj.Name;
			if (text != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(text, dest);
			}
		}
		{
			int num = obj.Cost;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Atk;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Def;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Pic;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			string text = obj.atlas;
			if (text != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(text, dest);
			}
		}
		{
			int num = obj.PicID;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.TestCard;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Free;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Make;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			string text = obj.MakeSource;
			if (text != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(text, dest);
			}
		}
		{
			int num = obj.Rare;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Series;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Alignment;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			// From field 16 on, the header value 16 << 3 = 128 no longer fits in seven bits, so
			// every header from here through field 49 (49 << 3 = 392) takes two bytes instead of
			// one.
			int num = obj.Sex;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.owner;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Race1;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Race2;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			string text = obj.GiantMonResName;
			if (text != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(text, dest);
			}
		}
		{
			int num = obj.GiantMonCallEffectID;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.CardType;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.CardMode;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Target;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.TargetType;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.ReserveTarget;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			// The string members (fields 2, 7, 12, 20, 27 and 47) are the only fields that can be
			// absent from the output; every int field appears in every message this method writes.
			string text = obj.RuleText;
			if (text != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(text, dest);
			}
		}
		{
			int num = obj.Aura;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Buff1;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Buff2;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Buff3;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(31, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Buff4;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(32, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Buff5;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(33, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Buff6;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(34, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Buff7;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(35, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			// Fields 36 to 43 come in four pairs, each member followed directly by its _Price
			// counterpart. Read maps the same numbers back to the same members, so a pair can only
			// be renumbered in both methods together.
			int num = obj.Sell_Resource1;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(36, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Sell_Resource1_Price;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(37, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Sell_Resource2;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(38, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Sell_Resource2_Price;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(39, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Make_Resource1;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(40, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Make_Resource1_Price;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(41, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Make_Resource2;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(42, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Make_Resource2_Price;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(43, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Frag_ID;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(44, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Frag_Num;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(45, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			int num = obj.Arena_Type;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(46, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			string text = obj.Painter;
			if (text != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(47, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(text, dest);
			}
		}
		{
			int num = obj.BaseID;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(48, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			// Field 49 is the highest number used. A new member needs an unused number, a matching
			// case in Read and the same wire type on both sides; a Read without that case stores
			// the field as extension data instead of setting a member.
			int num = obj.MainType;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(49, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		// Writes back any fields that an earlier Read stored on this object because their numbers
		// had no case. They follow field 49, which protobuf readers accept because field order on
		// the wire is not fixed.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads one CardConfig from source until ReadFieldHeader returns zero, which marks the end of
	/// the message or stream. A non-null obj is merged into, so members whose fields are absent
	/// keep their prior values. A null obj is created on the first field, or after the loop for an
	/// empty message, so the result is never null.
	/// </summary>
	private static global::tcgData.CardConfig Read(global::tcgData.CardConfig obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		// Each pass consumes one header. If a field number appears twice, the later value
		// overwrites the earlier one, because every case is a plain assignment.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			// Each case ends with continue, which restarts the while loop; only numbers with no
			// case fall out of the switch into the extension handling below.
			switch (num)
			{
			case 1:
				// The same null check opens every case, because any field may be the first one in
				// the stream and the object must exist before a member is set.
				if (obj == null)
				{
					// NoteObject registers the new instance with the reader for reference tracking
					// as soon as it exists, before any member is filled.
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.ID = source.ReadInt32();
				continue;
			case 2:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
			{
				global::tcgData.CardConfig config = obj;
				string text = source.ReadString();
				// ReadString yields an empty string, not null, for a zero-length field, so an
				// empty Name on the wire does replace the existing value; the assignment is
				// skipped only for null.
				if (text != null)
				{
					config.Name = text;
				}
				continue;
			}
			case 3:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Cost = source.ReadInt32();
				continue;
			case 4:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Atk = source.ReadInt32();
				continue;
			case 5:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Def = source.ReadInt32();
				continue;
			case 6:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Pic = source.ReadInt32();
				continue;
			case 7:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
			{
				global::tcgData.CardConfig config = obj;
				string text = source.ReadString();
				if (text != null)
				{
					config.atlas = text;
				}
				continue;
			}
			case 8:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.PicID = source.ReadInt32();
				continue;
			case 9:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.TestCard = source.ReadInt32();
				continue;
			case 10:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Free = source.ReadInt32();
				continue;
			case 11:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Make = source.ReadInt32();
				continue;
			case 12:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
			{
				global::tcgData.CardConfig config = obj;
				string text = source.ReadString();
				if (text != null)
				{
					config.MakeSource = text;
				}
				continue;
			}
			case 13:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Rare = source.ReadInt32();
				continue;
			case 14:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Series = source.ReadInt32();
				continue;
			case 15:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Alignment = source.ReadInt32();
				continue;
			case 16:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Sex = source.ReadInt32();
				continue;
			case 17:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.owner = source.ReadInt32();
				continue;
			case 18:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Race1 = source.ReadInt32();
				continue;
			case 19:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Race2 = source.ReadInt32();
				continue;
			case 20:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
			{
				global::tcgData.CardConfig config = obj;
				string text = source.ReadString();
				if (text != null)
				{
					config.GiantMonResName = text;
				}
				continue;
			}
			case 21:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.GiantMonCallEffectID = source.ReadInt32();
				continue;
			case 22:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.CardType = source.ReadInt32();
				continue;
			case 23:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.CardMode = source.ReadInt32();
				continue;
			case 24:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Target = source.ReadInt32();
				continue;
			case 25:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.TargetType = source.ReadInt32();
				continue;
			case 26:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.ReserveTarget = source.ReadInt32();
				continue;
			case 27:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
			{
				global::tcgData.CardConfig config = obj;
				string text = source.ReadString();
				if (text != null)
				{
					config.RuleText = text;
				}
				continue;
			}
			case 28:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Aura = source.ReadInt32();
				continue;
			case 29:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Buff1 = source.ReadInt32();
				continue;
			case 30:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Buff2 = source.ReadInt32();
				continue;
			case 31:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Buff3 = source.ReadInt32();
				continue;
			case 32:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Buff4 = source.ReadInt32();
				continue;
			case 33:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Buff5 = source.ReadInt32();
				continue;
			case 34:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Buff6 = source.ReadInt32();
				continue;
			case 35:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Buff7 = source.ReadInt32();
				continue;
			case 36:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Sell_Resource1 = source.ReadInt32();
				continue;
			case 37:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Sell_Resource1_Price = source.ReadInt32();
				continue;
			case 38:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Sell_Resource2 = source.ReadInt32();
				continue;
			case 39:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Sell_Resource2_Price = source.ReadInt32();
				continue;
			case 40:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Make_Resource1 = source.ReadInt32();
				continue;
			case 41:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Make_Resource1_Price = source.ReadInt32();
				continue;
			case 42:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Make_Resource2 = source.ReadInt32();
				continue;
			case 43:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Make_Resource2_Price = source.ReadInt32();
				continue;
			case 44:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Frag_ID = source.ReadInt32();
				continue;
			case 45:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Frag_Num = source.ReadInt32();
				continue;
			case 46:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.Arena_Type = source.ReadInt32();
				continue;
			case 47:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
			{
				global::tcgData.CardConfig config = obj;
				string text = source.ReadString();
				if (text != null)
				{
					config.Painter = text;
				}
				continue;
			}
			case 48:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.BaseID = source.ReadInt32();
				continue;
			case 49:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
				}
				obj.MainType = source.ReadInt32();
				continue;
			}
			// Reached only for field numbers outside 1 to 49. The object is still created here, so
			// a message made only of unknown fields yields an instance that carries them.
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
			}
			// Stores the unrecognized field on the object, which is what the AppendExtensionData
			// call at the end of Write emits again.
			source.AppendExtensionData(obj);
		}
		// An empty message, or a source already at its end, skips the loop entirely; creating the
		// object here keeps the return value non-null in that case.
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new global::tcgData.CardConfig(), source);
		}
		// Returns either the caller's object, now updated, or the one created above.
		return obj;
	}


	/// <summary>
	/// Writes CardReplace as two varint fields, 1 and 2, followed by any stored extension fields;
	/// both ints are emitted even when they are zero.
	/// </summary>
	private static void Write(global::tcgData.CardReplace obj, global::ProtoBuf.ProtoWriter dest)
	{
		// Follows the same exact-type rule as CardConfig: a subclass is refused before anything is
		// written.
		if (obj.GetType() != typeof(global::tcgData.CardReplace))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.CardReplace), obj.GetType());
		}
		{
			// replaceId goes out as field 1 with header byte 8; a value of 0 still writes the two
			// bytes 0x08 0x00.
			int num = obj.replaceId;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		{
			// Field 2 has header byte (2 << 3) | 0 = 16. Read assigns this number back to
			// beRreplaceId, so renaming the member leaves the wire format unchanged, but
			// renumbering it does not.
			int num = obj.beRreplaceId;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		// Unknown fields kept by the Read below are written after field 2.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Follows the same read pattern as CardConfig on a two-field message: lazy creation, merging
	/// into a supplied object, last value winning for repeated numbers, unknown numbers kept as
	/// extension data, and a non-null result even for empty input.
	/// </summary>
	private static global::tcgData.CardReplace Read(global::tcgData.CardReplace obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		// The loop ends when ReadFieldHeader returns zero. For example, the bytes 08 05 10 07 set
		// replaceId to 5 and beRreplaceId to 7, and then the loop exits.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardReplace(), source);
				}
				obj.replaceId = source.ReadInt32();
				continue;
			case 2:
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::tcgData.CardReplace(), source);
				}
				obj.beRreplaceId = source.ReadInt32();
				continue;
			}
			// Any number other than 1 or 2 lands here, and the object is created first so the
			// field has somewhere to be stored.
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new global::tcgData.CardReplace(), source);
			}
			source.AppendExtensionData(obj);
		}
		// Covers an empty message, where the loop body never runs.
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new global::tcgData.CardReplace(), source);
		}
		return obj;
	}

}
