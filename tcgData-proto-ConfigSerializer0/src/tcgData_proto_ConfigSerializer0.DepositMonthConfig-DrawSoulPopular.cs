/*
 * Converts five configuration record types to and from the protocol buffer wire format, with one
 * static Write and one static Read per type inside a partial TypeModel class. Each Write checks
 * that the object is exactly the declared type. It then emits every integer member and each
 * non-null string member under a fixed field number, and finally appends any extension data the
 * object holds. Each Read loops over field headers until the reader reports none left, creates the
 * object when it is first needed, registers it with the reader, and routes unknown field numbers
 * into the object's extension data. The field numbers in each Write must match the case labels in
 * the matching Read, or values land in the wrong member or fall into extension data.
 */
using System;

public sealed partial class tcgData_proto_ConfigSerializer0 : ProtoBuf.Meta.TypeModel
{

    /// <summary>
    /// Writes DepositMonthConfig as four Variant int fields numbered 1 to 4, and zero values are
    /// still written, so the output always holds all four. Example: an ID of 5 gives the header
    /// byte 0x08 (field 1 shifted left by 3, wire type 0) followed by the value byte 0x05.
    /// </summary>
    static void Write(tcgData.DepositMonthConfig obj, ProtoBuf.ProtoWriter dest) {
		// A subtype is rejected because this method only knows the declared type's members, and
		// ThrowUnexpectedSubtype ends the call before anything is written. A null obj fails
		// earlier, at the GetType call.
		if (obj.GetType() != typeof(tcgData.DepositMonthConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.DepositMonthConfig), obj.GetType());
		int val = obj.@ID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        // In the protobuf varint encoding, a negative int32 is sign-extended to 64 bits, so it
        // takes ten bytes on the wire.
        ProtoBuf.ProtoWriter.WriteInt32(val, dest);
		int val0 = obj.@Day;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val0, dest);
		int val1 = obj.@CanBuyDay;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val1, dest);
		int val2 = obj.@RMB;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val2, dest);
		
        // Unknown fields captured by an earlier Read are written back after the known ones, so a
        // read-then-write round trip keeps data this type does not model. The cast throws if the
        // type does not implement IExtensible.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, dest);
	}

	/// <summary>
	/// obj may be null or an existing instance to merge into. Fields present in the stream
	/// overwrite its members, and fields that are absent leave their current values alone.
	/// </summary>
	static tcgData.DepositMonthConfig Read(tcgData.DepositMonthConfig obj, ProtoBuf.ProtoReader source)
	{
		int field;
		// ReadFieldHeader returns 0 or less once the current message has no more fields, which
		// ends the loop. Fields may arrive in any order, and if a field number repeats, the last
		// value read wins.
		while ((field = source.ReadFieldHeader()) > 0) 
			switch (field)
			{
				// The object is created only when the first field arrives, and NoteObject
				// registers it with the reader before any member is filled in.
				case 1: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DepositMonthConfig(), source);obj.@ID = source.ReadInt32(); break;
				case 2: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DepositMonthConfig(), source);obj.@Day = source.ReadInt32(); break;
				case 3: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DepositMonthConfig(), source);obj.@CanBuyDay = source.ReadInt32(); break;
				case 4: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DepositMonthConfig(), source);obj.@RMB = source.ReadInt32(); break;
				// A field number not listed above is not thrown away; it is stored on the object
				// through AppendExtensionData, and the matching Write emits it again.
				default:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DepositMonthConfig(), source);
                    source.AppendExtensionData((ProtoBuf.IExtensible)obj);			
				break;
			}
		// An empty message still yields a new default object rather than null, so callers always
		// get a non-null result.
		if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DepositMonthConfig(), source); return obj;
	}

    /// <summary>
    /// DrawCountConfig has no mapped members, so after the exact-type check the output consists
    /// only of the object's extension data.
    /// </summary>
    static void Write(tcgData.DrawCountConfig obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(tcgData.DrawCountConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.DrawCountConfig), obj.GetType());
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, dest);
    }

    static tcgData.DrawCountConfig Read(tcgData.DrawCountConfig obj, ProtoBuf.ProtoReader source)
    {
        int field;
        // Every field of a DrawCountConfig message falls to the default branch, so all incoming
        // data is kept as extension data and no member is set.
        while ((field = source.ReadFieldHeader()) > 0)
            switch (field)
            {
                default:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawCountConfig(), source);
                    source.AppendExtensionData((ProtoBuf.IExtensible)obj);
                    break;
            }
        // With no fields in the stream and a null obj, this line supplies the empty instance that
        // is returned.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawCountConfig(), source); return obj;
    }

    /// <summary>
    /// Writes DrawPackConfig as 27 fields. Strings are fields 2 to 9 and 24 to 26, and ints are
    /// field 1, fields 10 to 23 and field 27. Every int field is written even when it is zero,
    /// while string fields follow the null rule below.
    /// </summary>
    static void Write(tcgData.DrawPackConfig obj, ProtoBuf.ProtoWriter dest) {
		if (obj.GetType() != typeof(tcgData.DrawPackConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.DrawPackConfig), obj.GetType());
		int val = obj.@ID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val, dest);
		string val0 = obj.@Pic;
		// A null string is left out entirely, so a later Read keeps the member's existing value
		// instead of setting it to null. An empty but non-null string passes this check and is
		// written with length 0.
		if(val0 != null) { 
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(val0, dest);
        }
		string val1 = obj.@Frame;
		if(val1 != null) { 
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(val1, dest);
        }
		string val2 = obj.@Name;
		if(val2 != null) { 
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(val2, dest);
        }
		string val3 = obj.@NameCH;
		if(val3 != null) { 
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(val3, dest);
        }
		string val4 = obj.@NameRaw;
		if(val4 != null) { 
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(val4, dest);
        }
		string val5 = obj.@TypeIcon;
		if(val5 != null) { 
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(val5, dest);
        }
		string val6 = obj.@IntroduceIcon;
		if(val6 != null) { 
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(val6, dest);
        }
		string val7 = obj.@UiPosition;
		if(val7 != null) { 
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(val7, dest);
        }
		int val8 = obj.@CostType1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val8, dest);
		int val9 = obj.@CostNum1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val9, dest);
		int val10 = obj.@CostType2;
        ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val10, dest);
		int val11 = obj.@CostNum2;
        ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val11, dest);
		int val12 = obj.@Cost10_Type1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val12, dest);
		int val13 = obj.@Cost10_Num1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val13, dest);
		int val14 = obj.@Cost10_Type2;
        // The header for field 16 is 16 shifted left by 3, which is 128 and no longer fits in one
        // varint byte. From here on each header takes two bytes, while fields 1 to 15 take one.
        ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val14, dest);
		int val15 = obj.@Cost10_Num2;
        ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val15, dest);
		int val16 = obj.@Cost_Soul_Type1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val16, dest);
		int val17 = obj.@Cost_Soul_Num1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val17, dest);
		int val18 = obj.@RegularPool;
        ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val18, dest);
		int val19 = obj.@BetterPool;
        ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val19, dest);
		int val20 = obj.@BestPool;
        ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val20, dest);
		int val21 = obj.@SoulPool;
        ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val21, dest);
		string val22 = obj.@Word_AD1;
		if(val22 != null) { 
            ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(val22, dest);
        }
		string val23 = obj.@Word_AD2;
		if(val23 != null) { 
            ProtoBuf.ProtoWriter.WriteFieldHeader(25, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(val23, dest);
        }
		string val24 = obj.@Word_AD3;
		if(val24 != null) { 
            ProtoBuf.ProtoWriter.WriteFieldHeader(26, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(val24, dest);
        }
		int val25 = obj.@MaxNum;
        // Example: the header for field 27 is 27 × 8 + 0 = 216, encoded as the two bytes 0xD8
        // 0x01.
        ProtoBuf.ProtoWriter.WriteFieldHeader(27, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val25, dest);
		
        // Extension data goes last, after all 27 known fields, the same order the other Write
        // methods use.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, dest);
	}

	/// <summary>
	/// Follows the same merge pattern as the other Read methods, with a case for every field number
	/// that Write emits, so the two stay symmetric.
	/// </summary>
	static tcgData.DrawPackConfig Read(tcgData.DrawPackConfig obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0) 
			switch (field)
			{
				case 1: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);obj.@ID = source.ReadInt32(); break;
				// The braces give each case its own scope for text. The member is assigned only
				// when the reader returns a non-null string, so a null result leaves any value
				// already on a merged object in place.
				case 2: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);{ string text = source.ReadString(); if (text != null) obj.@Pic = text; } break;
				case 3: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);{ string text = source.ReadString(); if (text != null) obj.@Frame = text; } break;
				case 4: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);{ string text = source.ReadString(); if (text != null) obj.@Name = text; } break;
				case 5: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);{ string text = source.ReadString(); if (text != null) obj.@NameCH = text; } break;
				case 6: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);{ string text = source.ReadString(); if (text != null) obj.@NameRaw = text; } break;
				case 7: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);{ string text = source.ReadString(); if (text != null) obj.@TypeIcon = text; } break;
				case 8: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);{ string text = source.ReadString(); if (text != null) obj.@IntroduceIcon = text; } break;
				case 9: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);{ string text = source.ReadString(); if (text != null) obj.@UiPosition = text; } break;
				// Each int case reads the value that Write encoded as a Variant. A field that
				// arrives with a different wire type is handled by ReadInt32's own rules, not by
				// this switch.
				case 10: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);obj.@CostType1 = source.ReadInt32(); break;
				case 11: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);obj.@CostNum1 = source.ReadInt32(); break;
				case 12: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);obj.@CostType2 = source.ReadInt32(); break;
				case 13: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);obj.@CostNum2 = source.ReadInt32(); break;
				case 14: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);obj.@Cost10_Type1 = source.ReadInt32(); break;
				case 15: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);obj.@Cost10_Num1 = source.ReadInt32(); break;
				case 16: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);obj.@Cost10_Type2 = source.ReadInt32(); break;
				case 17: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);obj.@Cost10_Num2 = source.ReadInt32(); break;
				case 18: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);obj.@Cost_Soul_Type1 = source.ReadInt32(); break;
				case 19: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);obj.@Cost_Soul_Num1 = source.ReadInt32(); break;
				case 20: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);obj.@RegularPool = source.ReadInt32(); break;
				case 21: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);obj.@BetterPool = source.ReadInt32(); break;
				case 22: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);obj.@BestPool = source.ReadInt32(); break;
				case 23: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);obj.@SoulPool = source.ReadInt32(); break;
				case 24: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);{ string text = source.ReadString(); if (text != null) obj.@Word_AD1 = text; } break;
				case 25: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);{ string text = source.ReadString(); if (text != null) obj.@Word_AD2 = text; } break;
				case 26: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);{ string text = source.ReadString(); if (text != null) obj.@Word_AD3 = text; } break;
				case 27: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);obj.@MaxNum = source.ReadInt32(); break;
				// Field numbers above 27, or any number not listed, keep the object's unknown data
				// intact for a later Write.
				default:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source);
                    source.AppendExtensionData((ProtoBuf.IExtensible)obj);			
				break;
			}
		if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPackConfig(), source); return obj;
	}

    /// <summary>
    /// Writes DrawPoolConfig as four Variant int fields numbered 1 to 4. All of them are written
    /// even when zero, so a default object still produces four header-value pairs.
    /// </summary>
    static void Write(tcgData.DrawPoolConfig obj, ProtoBuf.ProtoWriter dest) {
		if (obj.GetType() != typeof(tcgData.DrawPoolConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.DrawPoolConfig), obj.GetType());
		int val = obj.@ID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val, dest);
		int val0 = obj.@ItemID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val0, dest);
		int val1 = obj.@Number;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val1, dest);
		int val2 = obj.@SE_Level;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val2, dest);
		
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, dest);
	}

	/// <summary>
	/// Rebuilds DrawPoolConfig from fields 1 to 4. Other field numbers go to extension data, and an
	/// empty message returns a default instance.
	/// </summary>
	static tcgData.DrawPoolConfig Read(tcgData.DrawPoolConfig obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0) 
			switch (field)
			{
				case 1: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPoolConfig(), source);obj.@ID = source.ReadInt32(); break;
				case 2: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPoolConfig(), source);obj.@ItemID = source.ReadInt32(); break;
				case 3: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPoolConfig(), source);obj.@Number = source.ReadInt32(); break;
				case 4: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPoolConfig(), source);obj.@SE_Level = source.ReadInt32(); break;
				default:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPoolConfig(), source);
                    source.AppendExtensionData((ProtoBuf.IExtensible)obj);			
				break;
			}
		if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawPoolConfig(), source); return obj;
	}

    /// <summary>
    /// Writes DrawSoulPopular as an int ID at field 1, followed by up to three strings at fields 2
    /// to 4. Each string appears only when it is non-null.
    /// </summary>
    static void Write(tcgData.DrawSoulPopular obj, ProtoBuf.ProtoWriter dest) {
		if (obj.GetType() != typeof(tcgData.DrawSoulPopular)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.DrawSoulPopular), obj.GetType());
		// The ID is written unconditionally, so even an object with every string null yields at
		// least the two bytes for field 1.
		int val = obj.@ID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val, dest);
		string val0 = obj.@Card1;
		if(val0 != null) { 
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(val0, dest);
        }
		string val1 = obj.@TypeIcon;
		if(val1 != null) { 
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(val1, dest);
        }
		string val2 = obj.@Pic;
		if(val2 != null) { 
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(val2, dest);
        }
		
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, dest);
	}

	/// <summary>
	/// Reads DrawSoulPopular the same way. Fields 2 to 4 use the null guard, so a merged object
	/// keeps its old strings for any field the stream leaves out.
	/// </summary>
	static tcgData.DrawSoulPopular Read(tcgData.DrawSoulPopular obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0) 
			switch (field)
			{
				case 1: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawSoulPopular(), source);obj.@ID = source.ReadInt32(); break;
				case 2: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawSoulPopular(), source);{ string text = source.ReadString(); if (text != null) obj.@Card1 = text; } break;
				case 3: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawSoulPopular(), source);{ string text = source.ReadString(); if (text != null) obj.@TypeIcon = text; } break;
				case 4: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawSoulPopular(), source);{ string text = source.ReadString(); if (text != null) obj.@Pic = text; } break;
				default:
                    // As in the other types, unknown fields are attached to the object, so the
                    // object must exist before AppendExtensionData is called; that is why the null
                    // check comes first.
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawSoulPopular(), source);
                    source.AppendExtensionData((ProtoBuf.IExtensible)obj);			
				break;
			}
		// If the stream held no fields at all, this line creates the instance, so the caller never
		// gets null from this Read.
		if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.DrawSoulPopular(), source); return obj;
	}

}
