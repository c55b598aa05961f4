/*
 * Reads and writes protobuf wire data for several config record types through protobuf-net's
 * ProtoReader and ProtoWriter, with one static Read or Write overload per type. Each Read loops
 * over field headers until the reader returns zero, switches on the field number to set the
 * matching property, creates the target object on the first field it sees, and passes any
 * unrecognised field to the object's extension data. Each Write first rejects subclasses, then
 * emits the known fields in ascending field-number order, and finally appends the stored extension
 * data. Because of this, unknown fields survive a read followed by a write. The field numbers in a
 * type's Write must match the cases in its Read.
 */
using Serializer = global::tcgData_proto_ConfigSerializer0;
public sealed partial class tcgData_proto_ConfigSerializer0 : ProtoBuf.Meta.TypeModel {
		/// <summary>
		/// Fills obj from the reader's current message, or fills a new EV_FunctionConfig when obj
		/// is null. Fields 1 and 4 to 10 are int32 and fields 2 and 3 are strings. The result is
		/// never null: a message with no fields yields a fresh instance with default values.
		/// </summary>
		private static global::tcgData.EV_FunctionConfig Read(global::tcgData.EV_FunctionConfig obj, ProtoBuf.ProtoReader reader)
		{while(reader.ReadFieldHeader()>0)
		{
			// ReadFieldHeader returns 0 at the end of the message, which ends the while loop.
			// FieldNumber holds the number from the header just read, and the case that handles it
			// must consume the field's value before the loop reads the next header.
			switch(reader.FieldNumber)
			{
				case 1:
				// The object is created only when the first field arrives. NoteObject registers it
				// with the reader at once, so that reference-tracked data read later can resolve
				// back to this instance. The same guard is repeated in every case because any
				// field may come first on the wire.
				if(obj==null){obj=new global::tcgData.EV_FunctionConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// The int32 is read from the field's varint. If a field number occurs twice in one
				// message, the later value wins, because each occurrence simply overwrites the
				// property.
				obj.FunctionId = reader.ReadInt32();
				break;
				case 2:
				if(obj==null){obj=new global::tcgData.EV_FunctionConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				string strongref_FunctionName = reader.ReadString();
				// The null check keeps the existing FunctionName instead of replacing it with
				// null.
				if (strongref_FunctionName != null) obj.FunctionName = strongref_FunctionName;
				break;
				case 3:
				if(obj==null){obj=new global::tcgData.EV_FunctionConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				string strongref_FunctionDesc = reader.ReadString();
				if (strongref_FunctionDesc != null) obj.FunctionDesc = strongref_FunctionDesc;
				break;
				case 4:
				if(obj==null){obj=new global::tcgData.EV_FunctionConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// FunctionData_1 to FunctionData_7 map in order to fields 4 to 10, so
				// FunctionData_n is field n + 3. For example, FunctionData_5 is field 8.
				obj.FunctionData_1 = reader.ReadInt32();
				break;
				case 5:
				if(obj==null){obj=new global::tcgData.EV_FunctionConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.FunctionData_2 = reader.ReadInt32();
				break;
				case 6:
				if(obj==null){obj=new global::tcgData.EV_FunctionConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.FunctionData_3 = reader.ReadInt32();
				break;
				case 7:
				if(obj==null){obj=new global::tcgData.EV_FunctionConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.FunctionData_4 = reader.ReadInt32();
				break;
				case 8:
				if(obj==null){obj=new global::tcgData.EV_FunctionConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.FunctionData_5 = reader.ReadInt32();
				break;
				case 9:
				if(obj==null){obj=new global::tcgData.EV_FunctionConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.FunctionData_6 = reader.ReadInt32();
				break;
				case 10:
				if(obj==null){obj=new global::tcgData.EV_FunctionConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.FunctionData_7 = reader.ReadInt32();
				break;
				default:
				if(obj==null){obj=new global::tcgData.EV_FunctionConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// Unknown field numbers, such as 11 here, are not thrown away. They are copied
				// into obj's extension storage, which a Write that calls AppendExtensionData can
				// emit again later.
				reader.AppendExtensionData(obj);
				break;
			}
		}
		// This runs when the message had no fields at all. Creating the object here ensures
		// callers never receive null.
		if(obj==null){obj=new global::tcgData.EV_FunctionConfig();
		ProtoBuf.ProtoReader.NoteObject(obj, reader);}
		return obj;}
		/// <summary>
		/// Always writes TalkId (1), TalkSide (3) and TalkUnit (4), even when they are zero.
		/// TalkName, TalkFrame and TalkTxt (2, 5, 6) are written only when non-null.
		/// </summary>
		private static void Write(global::tcgData.EV_WordConfig obj, ProtoBuf.ProtoWriter dest)
		{if(((object)obj).GetType()!=typeof(global::tcgData.EV_WordConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.EV_WordConfig), ((object)obj).GetType());
			int num1 = obj.TalkId;
			// The Variant wire type encodes the int32 as a varint. For example, 300 takes two
			// bytes, while a negative value such as -1 is sign-extended to 64 bits and takes ten
			// bytes.
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num1, dest);
			string strongref_value2 = obj.TalkName;
			// A null string is omitted entirely, so reading the data back leaves TalkName unset.
			// An empty string is still written, as a zero-length field.
			if (strongref_value2 != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(strongref_value2, dest);
			}
			int num3 = obj.TalkSide;
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
			int num4 = obj.TalkUnit;
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
			string strongref_value5 = obj.TalkFrame;
			if (strongref_value5 != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(strongref_value5, dest);
			}
			string strongref_value6 = obj.TalkTxt;
			if (strongref_value6 != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(strongref_value6, dest);
			}
			// Extension data is appended after the known fields, so unknown fields captured by
			// Read come out last, whatever their original position in the input.
			ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
			}
		/// <summary>
		/// Mirrors the Write above field by field: fields 1, 3 and 4 are int32, fields 2, 5 and 6
		/// are strings, and any other number goes to extension data. It returns obj, or a new
		/// instance when obj was null.
		/// </summary>
		private static global::tcgData.EV_WordConfig Read(global::tcgData.EV_WordConfig obj, ProtoBuf.ProtoReader reader)
		{while(reader.ReadFieldHeader()>0)
		{
			switch(reader.FieldNumber)
			{
				case 1:
				if(obj==null){obj=new global::tcgData.EV_WordConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.TalkId = reader.ReadInt32();
				break;
				case 2:
				if(obj==null){obj=new global::tcgData.EV_WordConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				string strongref_TalkName = reader.ReadString();
				// A non-null read replaces TalkName; otherwise the current value is kept.
				if (strongref_TalkName != null) obj.TalkName = strongref_TalkName;
				break;
				case 3:
				if(obj==null){obj=new global::tcgData.EV_WordConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.TalkSide = reader.ReadInt32();
				break;
				case 4:
				if(obj==null){obj=new global::tcgData.EV_WordConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.TalkUnit = reader.ReadInt32();
				break;
				case 5:
				if(obj==null){obj=new global::tcgData.EV_WordConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				string strongref_TalkFrame = reader.ReadString();
				if (strongref_TalkFrame != null) obj.TalkFrame = strongref_TalkFrame;
				break;
				case 6:
				if(obj==null){obj=new global::tcgData.EV_WordConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				string strongref_TalkTxt = reader.ReadString();
				if (strongref_TalkTxt != null) obj.TalkTxt = strongref_TalkTxt;
				break;
				default:
				if(obj==null){obj=new global::tcgData.EV_WordConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// Fields 7 and above, or any number not listed here, are kept on obj as extension
				// data rather than being skipped.
				reader.AppendExtensionData(obj);
				break;
			}
		}
		// This guard covers an empty message, so the method still returns an instance with default
		// values instead of null.
		if(obj==null){obj=new global::tcgData.EV_WordConfig();
		ProtoBuf.ProtoReader.NoteObject(obj, reader);}
		return obj;}
		/// <summary>
		/// Nine int32 properties are written unconditionally. Name (field 9) is the only one that
		/// can be skipped, which happens when it is null. Icon follows Name because output order
		/// follows field numbers, not property grouping.
		/// </summary>
		private static void Write(global::tcgData.FavorActionConfig obj, ProtoBuf.ProtoWriter dest)
		{if(((object)obj).GetType()!=typeof(global::tcgData.FavorActionConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.FavorActionConfig), ((object)obj).GetType());
			int num1 = obj.ID;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num1, dest);
			int num2 = obj.Alignment;
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
			int num3 = obj.FavorLevel;
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
			int num4 = obj.Cost;
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
			int num5 = obj.CostVitality;
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num5, dest);
			int num6 = obj.Favor;
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num6, dest);
			int num7 = obj.RewardId;
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num7, dest);
			int num8 = obj.RewardNum;
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num8, dest);
			// When Name is null, field 9 is left out and field 10 follows field 8 directly. This
			// is valid, because protobuf readers match fields by number rather than by position.
			string strongref_value9 = obj.Name;
			if (strongref_value9 != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(strongref_value9, dest);
			}
			int num10 = obj.Icon;
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num10, dest);
			// Unknown fields stored on obj are emitted last, after field 10.
			ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
			}
		/// <summary>
		/// The field numbers here match the Write above; for example, field 5 sets CostVitality and
		/// field 9 sets Name. Writing an object and reading the result back restores every property
		/// that was non-null.
		/// </summary>
		private static global::tcgData.FavorActionConfig Read(global::tcgData.FavorActionConfig obj, ProtoBuf.ProtoReader reader)
		{while(reader.ReadFieldHeader()>0)
		{
			switch(reader.FieldNumber)
			{
				case 1:
				if(obj==null){obj=new global::tcgData.FavorActionConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.ID = reader.ReadInt32();
				break;
				case 2:
				if(obj==null){obj=new global::tcgData.FavorActionConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.Alignment = reader.ReadInt32();
				break;
				case 3:
				if(obj==null){obj=new global::tcgData.FavorActionConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.FavorLevel = reader.ReadInt32();
				break;
				case 4:
				if(obj==null){obj=new global::tcgData.FavorActionConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.Cost = reader.ReadInt32();
				break;
				case 5:
				if(obj==null){obj=new global::tcgData.FavorActionConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.CostVitality = reader.ReadInt32();
				break;
				case 6:
				if(obj==null){obj=new global::tcgData.FavorActionConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.Favor = reader.ReadInt32();
				break;
				case 7:
				if(obj==null){obj=new global::tcgData.FavorActionConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.RewardId = reader.ReadInt32();
				break;
				case 8:
				if(obj==null){obj=new global::tcgData.FavorActionConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.RewardNum = reader.ReadInt32();
				break;
				case 9:
				if(obj==null){obj=new global::tcgData.FavorActionConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				string strongref_Name = reader.ReadString();
				// Name is assigned only when the read yields a non-null string.
				if (strongref_Name != null) obj.Name = strongref_Name;
				break;
				case 10:
				if(obj==null){obj=new global::tcgData.FavorActionConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.Icon = reader.ReadInt32();
				break;
				default:
				if(obj==null){obj=new global::tcgData.FavorActionConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				reader.AppendExtensionData(obj);
				break;
			}
		}
		if(obj==null){obj=new global::tcgData.FavorActionConfig();
		ProtoBuf.ProtoReader.NoteObject(obj, reader);}
		return obj;}
		/// <summary>
		/// RewardId1–3 and RewardNum1–3 alternate on fields 8 to 13, so RewardIdk is field 6 + 2k
		/// and RewardNumk is field 7 + 2k. For example, RewardNum2 is field 11.
		/// </summary>
		private static void Write(global::tcgData.FavorBattleConfig obj, ProtoBuf.ProtoWriter dest)
		{if(((object)obj).GetType()!=typeof(global::tcgData.FavorBattleConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.FavorBattleConfig), ((object)obj).GetType());
			int num1 = obj.ID;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num1, dest);
			int num2 = obj.StoryId;
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
			int num3 = obj.StageId;
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
			int num4 = obj.Lv;
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
			int num5 = obj.Num;
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num5, dest);
			// DateTitle and BindTitle use fields 6 and 7 in this type, and each is skipped when
			// null.
			string strongref_value6 = obj.DateTitle;
			if (strongref_value6 != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(strongref_value6, dest);
			}
			string strongref_value7 = obj.BindTitle;
			if (strongref_value7 != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(strongref_value7, dest);
			}
			int num8 = obj.RewardId1;
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num8, dest);
			int num9 = obj.RewardNum1;
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num9, dest);
			int num10 = obj.RewardId2;
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num10, dest);
			int num11 = obj.RewardNum2;
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num11, dest);
			int num12 = obj.RewardId3;
			ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num12, dest);
			int num13 = obj.RewardNum3;
			ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num13, dest);
			// Any fields captured on obj as extension data follow field 13.
			ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
			}
		/// <summary>
		/// Uses the same numbering as the Write above. In this type DateTitle is 6 and BindTitle is
		/// 7, whereas FavorHeroConfig's Write puts them at 13 and 14, so a message of one type does
		/// not decode correctly as the other.
		/// </summary>
		private static global::tcgData.FavorBattleConfig Read(global::tcgData.FavorBattleConfig obj, ProtoBuf.ProtoReader reader)
		{while(reader.ReadFieldHeader()>0)
		{
			switch(reader.FieldNumber)
			{
				case 1:
				if(obj==null){obj=new global::tcgData.FavorBattleConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.ID = reader.ReadInt32();
				break;
				case 2:
				if(obj==null){obj=new global::tcgData.FavorBattleConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.StoryId = reader.ReadInt32();
				break;
				case 3:
				if(obj==null){obj=new global::tcgData.FavorBattleConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.StageId = reader.ReadInt32();
				break;
				case 4:
				if(obj==null){obj=new global::tcgData.FavorBattleConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.Lv = reader.ReadInt32();
				break;
				case 5:
				if(obj==null){obj=new global::tcgData.FavorBattleConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.Num = reader.ReadInt32();
				break;
				case 6:
				if(obj==null){obj=new global::tcgData.FavorBattleConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				string strongref_DateTitle = reader.ReadString();
				// DateTitle changes only when a non-null string is read.
				if (strongref_DateTitle != null) obj.DateTitle = strongref_DateTitle;
				break;
				case 7:
				if(obj==null){obj=new global::tcgData.FavorBattleConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				string strongref_BindTitle = reader.ReadString();
				if (strongref_BindTitle != null) obj.BindTitle = strongref_BindTitle;
				break;
				case 8:
				if(obj==null){obj=new global::tcgData.FavorBattleConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.RewardId1 = reader.ReadInt32();
				break;
				case 9:
				if(obj==null){obj=new global::tcgData.FavorBattleConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.RewardNum1 = reader.ReadInt32();
				break;
				case 10:
				if(obj==null){obj=new global::tcgData.FavorBattleConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.RewardId2 = reader.ReadInt32();
				break;
				case 11:
				if(obj==null){obj=new global::tcgData.FavorBattleConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.RewardNum2 = reader.ReadInt32();
				break;
				case 12:
				if(obj==null){obj=new global::tcgData.FavorBattleConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.RewardId3 = reader.ReadInt32();
				break;
				case 13:
				if(obj==null){obj=new global::tcgData.FavorBattleConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				obj.RewardNum3 = reader.ReadInt32();
				break;
				default:
				if(obj==null){obj=new global::tcgData.FavorBattleConfig();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// Fields numbered 14 or higher, or any number not listed, are kept on obj as
				// extension data.
				reader.AppendExtensionData(obj);
				break;
			}
		}
		// An empty message still produces a new FavorBattleConfig with default values instead of
		// null.
		if(obj==null){obj=new global::tcgData.FavorBattleConfig();
		ProtoBuf.ProtoReader.NoteObject(obj, reader);}
		return obj;}
		/// <summary>
		/// Writes fields 1 to 17 in order. The four string properties, FavorTalk (5), DateTitle
		/// (13), BindTitle (14) and UnlockFeature (17), are dropped when null; every int32 is
		/// always written, including zeros.
		/// </summary>
		private static void Write(global::tcgData.FavorHeroConfig obj, ProtoBuf.ProtoWriter dest)
		{if(((object)obj).GetType()!=typeof(global::tcgData.FavorHeroConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.FavorHeroConfig), ((object)obj).GetType());
			int num1 = obj.ID;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num1, dest);
			int num2 = obj.Lv;
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
			int num3 = obj.Exp;
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
			int num4 = obj.StoryId;
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
			string strongref_value5 = obj.FavorTalk;
			if (strongref_value5 != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(strongref_value5, dest);
			}
			int num6 = obj.UnlockEvent;
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num6, dest);
			// The reward pairs here sit one field number lower than in FavorBattleConfig:
			// RewardIdk is field 5 + 2k and RewardNumk is field 6 + 2k. For example, RewardId3 is
			// field 11.
			int num7 = obj.RewardId1;
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num7, dest);
			int num8 = obj.RewardNum1;
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num8, dest);
			int num9 = obj.RewardId2;
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num9, dest);
			int num10 = obj.RewardNum2;
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num10, dest);
			int num11 = obj.RewardId3;
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num11, dest);
			int num12 = obj.RewardNum3;
			ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num12, dest);
			string strongref_value13 = obj.DateTitle;
			if (strongref_value13 != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(strongref_value13, dest);
			}
			string strongref_value14 = obj.BindTitle;
			if (strongref_value14 != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(strongref_value14, dest);
			}
			// A field header is the field number shifted left three bits, combined with the wire
			// type. Field 15's header is (15 << 3) | 0 = 120, which fits in one varint byte, while
			// field 16's header is 128 and needs two bytes.
			int num15 = obj.TrainStage;
			ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num15, dest);
			int num16 = obj.EmotionId;
			ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num16, dest);
			// UnlockFeature is written as a string at field 17 and skipped when null, like the
			// other strings in this type.
			string strongref_value17 = obj.UnlockFeature;
			if (strongref_value17 != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(strongref_value17, dest);
			}
			// Any extension data stored on obj is appended after field 17.
			ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
			}
	}
