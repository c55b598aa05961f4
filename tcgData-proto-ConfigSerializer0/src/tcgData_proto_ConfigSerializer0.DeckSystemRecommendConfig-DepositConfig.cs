/*
 * Static protobuf-net read and write routines for four tcgData config types, written as overloads
 * on the partial TypeModel subclass and picked by the parameter type. Each Write first rejects any
 * runtime type other than the exact declared type, then emits known fields in ascending
 * field-number order, and finally re-emits any unknown fields kept from an earlier read. Each Read
 * loops over field headers until the reader reports the end of the message, and creates the target
 * object only when it is first needed. Fields it does not recognise go into the object's extension
 * data, so that a read followed by a write keeps them.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
public sealed partial class tcgData_proto_ConfigSerializer0 : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Decodes one DeckConfig message, merging into value when the caller passes an existing
    /// instance, or creating one otherwise. Field numbers 1 to 3 fill ID, Actor and HeroEquip.
    /// Field numbers 4 to 53 fill Card1 to Card50, so the card index is always the field number
    /// minus three. Only a Read is defined for this type here.
    /// </summary>
    static global::tcgData.DeckConfig Read(global::tcgData.DeckConfig value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 when the current message or group ends, so any positive value
        // is a field number. The reader keeps the wire type internally, and the next Read call
        // depends on it.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                // Every case repeats this lazy creation. With a null value, the object comes into
                // being on the first field actually seen, whatever its number. A non-null value is
                // updated in place, so fields absent from the stream keep their earlier values.
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    // NoteObject registers the new instance with the reader straight after
                    // construction, before any field is read. The reader can then resolve
                    // back-references to this object while it is still being filled.
                    ProtoReader.NoteObject(value, source);
                }
                // ReadInt32 decodes a varint here. If a field number appears twice, the later
                // value overwrites the earlier one, so the last occurrence wins.
                value.ID = source.ReadInt32();
                continue;
            case 2:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Actor = source.ReadInt32();
                continue;
            case 3:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.HeroEquip = source.ReadInt32();
                continue;
            case 4:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                // Field 4 is the first card slot. A card at field n lands in Card(n-3). Fields up
                // to 15 use a one-byte tag: for field 4 the tag is (4<<3)|0 = 0x20.
                value.Card1 = source.ReadInt32();
                continue;
            case 5:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card2 = source.ReadInt32();
                continue;
            case 6:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card3 = source.ReadInt32();
                continue;
            case 7:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card4 = source.ReadInt32();
                continue;
            case 8:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card5 = source.ReadInt32();
                continue;
            case 9:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card6 = source.ReadInt32();
                continue;
            case 10:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card7 = source.ReadInt32();
                continue;
            case 11:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card8 = source.ReadInt32();
                continue;
            case 12:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card9 = source.ReadInt32();
                continue;
            case 13:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card10 = source.ReadInt32();
                continue;
            case 14:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card11 = source.ReadInt32();
                continue;
            case 15:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card12 = source.ReadInt32();
                continue;
            case 16:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                // From field 16 upward the tag takes two bytes. (16<<3)|0 = 128 is encoded as 0x80
                // 0x01 and fills Card13.
                value.Card13 = source.ReadInt32();
                continue;
            case 17:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card14 = source.ReadInt32();
                continue;
            case 18:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card15 = source.ReadInt32();
                continue;
            case 19:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card16 = source.ReadInt32();
                continue;
            case 20:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card17 = source.ReadInt32();
                continue;
            case 21:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card18 = source.ReadInt32();
                continue;
            case 22:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card19 = source.ReadInt32();
                continue;
            case 23:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card20 = source.ReadInt32();
                continue;
            case 24:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card21 = source.ReadInt32();
                continue;
            case 25:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card22 = source.ReadInt32();
                continue;
            case 26:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card23 = source.ReadInt32();
                continue;
            case 27:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card24 = source.ReadInt32();
                continue;
            case 28:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card25 = source.ReadInt32();
                continue;
            case 29:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card26 = source.ReadInt32();
                continue;
            case 30:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card27 = source.ReadInt32();
                continue;
            case 31:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card28 = source.ReadInt32();
                continue;
            case 32:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card29 = source.ReadInt32();
                continue;
            case 33:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card30 = source.ReadInt32();
                continue;
            case 34:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card31 = source.ReadInt32();
                continue;
            case 35:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card32 = source.ReadInt32();
                continue;
            case 36:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card33 = source.ReadInt32();
                continue;
            case 37:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card34 = source.ReadInt32();
                continue;
            case 38:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card35 = source.ReadInt32();
                continue;
            case 39:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card36 = source.ReadInt32();
                continue;
            case 40:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card37 = source.ReadInt32();
                continue;
            case 41:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card38 = source.ReadInt32();
                continue;
            case 42:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card39 = source.ReadInt32();
                continue;
            case 43:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card40 = source.ReadInt32();
                continue;
            case 44:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card41 = source.ReadInt32();
                continue;
            case 45:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card42 = source.ReadInt32();
                continue;
            case 46:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card43 = source.ReadInt32();
                continue;
            case 47:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card44 = source.ReadInt32();
                continue;
            case 48:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card45 = source.ReadInt32();
                continue;
            case 49:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card46 = source.ReadInt32();
                continue;
            case 50:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card47 = source.ReadInt32();
                continue;
            case 51:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card48 = source.ReadInt32();
                continue;
            case 52:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Card49 = source.ReadInt32();
                continue;
            case 53:
                if (value == null)
                {
                    value = new global::tcgData.DeckConfig();
                    ProtoReader.NoteObject(value, source);
                }
                // Field 53 is the last known field and fills Card50. Its tag is 53<<3 = 424,
                // written as 0xA8 0x03. Field 54 or higher falls through to the extension-data
                // path below.
                value.Card50 = source.ReadInt32();
                continue;
            }
			// Only an unrecognised field number reaches this point, because every known case ends
			// in continue. The object still has to exist so that the unknown field has somewhere
			// to be stored.
			if (value == null)
			{
				value = new global::tcgData.DeckConfig();
				ProtoReader.NoteObject(value, source);
			}
            // AppendExtensionData reads the unknown field's payload, whatever its wire type, and
            // keeps its bytes on the object. This also moves the reader past the field, so the
            // loop can carry on with the next header.
            source.AppendExtensionData(value);
        }
        // An empty message has no fields, so the loop never creates an object. Creating one here
        // means a null value never comes back from Read. The result then has default values, or
        // the caller's instance is returned unchanged.
        if(value == null) {
            value = new global::tcgData.DeckConfig();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Emits fields 1 to 3 as varints, then fields 4 and 5 as length-prefixed strings. A string
    /// field is skipped when its property is null.
    /// </summary>
    private static void Write(global::tcgData.DeckSystemRecommendConfig value, ProtoWriter dest)
    {
        // The exact-type check runs before anything is written. A subclass instance therefore
        // throws without leaving a partly written message in dest. A null value fails earlier, on
        // the GetType call.
        if(((object)value).GetType() != typeof(global::tcgData.DeckSystemRecommendConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.DeckSystemRecommendConfig), ((object)value).GetType());
        int num = value.ID;
        // The header for field 1 with wire type Variant is the single byte (1<<3)|0 = 0x08. An ID
        // of 300 then follows as the varint bytes 0xAC 0x02.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, (ProtoWriter)dest);
        ProtoWriter.WriteInt32(num, (ProtoWriter)dest);
        // The integer fields are written with no default-value test, so a 0 still costs a header
        // byte and a one-byte varint. A negative number takes a ten-byte varint, since int32 is
        // sign-extended on the wire.
        int num1 = value.Position;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, (ProtoWriter)dest);
        ProtoWriter.WriteInt32(num1, (ProtoWriter)dest);
        int num2 = value.DeckId;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, (ProtoWriter)dest);
        ProtoWriter.WriteInt32(num2, (ProtoWriter)dest);
        string str = value.Name;
		// A null Name writes nothing, and a reader then leaves its own value untouched. An empty
		// string is written as header 0x22 followed by length 0x00.
		if (str != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, (ProtoWriter)dest);
			ProtoWriter.WriteString(str, (ProtoWriter)dest);
		}
        string str1 = value.Icon;
		if (str1 != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, (ProtoWriter)dest);
			ProtoWriter.WriteString(str1, (ProtoWriter)dest);
		}
        // Unknown fields that an earlier Read stored on this instance are written after all known
        // fields. This keeps data that this model has no case for when a message is read and
        // written again.
        ProtoWriter.AppendExtensionData((IExtensible)value, dest);
    }
    /// <summary>
    /// Reads fields 1 to 5 of a DeckSystemRecommendConfig into value, or into a new instance that
    /// is created on demand. It follows the same loop, merge and extension rules as the DeckConfig
    /// reader above.
    /// </summary>
    private static global::tcgData.DeckSystemRecommendConfig Read(global::tcgData.DeckSystemRecommendConfig value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
            case 1:
                if (value == null)
                {
                    value = new global::tcgData.DeckSystemRecommendConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.ID = source.ReadInt32();
                continue;
            case 2:
                if (value == null)
                {
                    value = new global::tcgData.DeckSystemRecommendConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Position = source.ReadInt32();
                continue;
            case 3:
                if (value == null)
                {
                    value = new global::tcgData.DeckSystemRecommendConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.DeckId = source.ReadInt32();
                continue;
            case 4:
                if (value == null)
                {
                    value = new global::tcgData.DeckSystemRecommendConfig();
                    ProtoReader.NoteObject(value, source);
                }
                // The string is read into a local before assignment. A null result therefore
                // leaves the existing Name in place rather than clearing it.
                string str = source.ReadString();
                if (str != null)
                    value.Name = str;
                continue;
            case 5:
                if (value == null)
                {
                    value = new global::tcgData.DeckSystemRecommendConfig();
                    ProtoReader.NoteObject(value, source);
                }
                string str1 = source.ReadString();
                if (str1 != null)
                    value.Icon = str1;
                continue;
            }
			// Field numbers other than 1 to 5 are kept as extension data. Write appends them again
			// after field 5.
			if (value == null)
			{
				value = new global::tcgData.DeckSystemRecommendConfig();
				ProtoReader.NoteObject(value, source);
			}
            source.AppendExtensionData(value);
        }
        // A zero-length message produces a fresh default instance here instead of null. Callers
        // can use the result without a null check.
        if(value == null) {
            value = new global::tcgData.DeckSystemRecommendConfig();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes the two varint fields in order, field 1 and then field 2, both even when zero. Any
    /// extension data follows them.
    /// </summary>
    private static void Write(global::tcgData.DefaultSE_Config value, ProtoWriter dest)
    {
        if(((object)value).GetType() != typeof(global::tcgData.DefaultSE_Config))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.DefaultSE_Config), ((object)value).GetType());
        int num = value.ID;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, (ProtoWriter)dest);
        ProtoWriter.WriteInt32(num, (ProtoWriter)dest);
        // Field 2 uses header byte (2<<3)|0 = 0x10. An SE_ID of 5 adds one byte 0x05, so a default
        // ID of 0 plus this field makes the 4-byte message 08 00 10 05.
        int num1 = value.SE_ID;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, (ProtoWriter)dest);
        ProtoWriter.WriteInt32(num1, (ProtoWriter)dest);
        ProtoWriter.AppendExtensionData((IExtensible)value, dest);
    }
    /// <summary>
    /// Reads ID from field 1 and SE_ID from field 2, merging into value when it is non-null.
    /// Everything else goes to extension data.
    /// </summary>
    private static global::tcgData.DefaultSE_Config Read(global::tcgData.DefaultSE_Config value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
            case 1:
                if (value == null)
                {
                    value = new global::tcgData.DefaultSE_Config();
                    ProtoReader.NoteObject(value, source);
                }
                value.ID = source.ReadInt32();
                continue;
            case 2:
                if (value == null)
                {
                    value = new global::tcgData.DefaultSE_Config();
                    ProtoReader.NoteObject(value, source);
                }
                value.SE_ID = source.ReadInt32();
                continue;
            }
			// This covers any field number except 1 or 2. A stream containing, say, field 3 still
			// yields an object, with that field stored for later re-emission.
			if (value == null)
			{
				value = new global::tcgData.DefaultSE_Config();
				ProtoReader.NoteObject(value, source);
			}
            source.AppendExtensionData(value);
        }
        // With no fields in the stream, the result is a fresh default instance, so Read never
        // returns null.
        if(value == null) {
            value = new global::tcgData.DefaultSE_Config();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes thirteen known fields in numeric order. The eight integer fields are emitted every
    /// time. The five string fields (2, 3, 8, 11 and 12) are emitted only when non-null. After the
    /// exact-type check, extension data ends the message.
    /// </summary>
    private static void Write(global::tcgData.DepositConfig value, ProtoWriter dest)
    {
        if(((object)value).GetType() != typeof(global::tcgData.DepositConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.DepositConfig), ((object)value).GetType());
        int num = value.ID;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, (ProtoWriter)dest);
        ProtoWriter.WriteInt32(num, (ProtoWriter)dest);
        // Fields 2 and 3 use wire type String, so their headers are 0x12 and 0x1A. Each header is
        // followed by a varint byte length and the UTF-8 bytes.
        string str = value.OneStoreProductID;
		if (str != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, (ProtoWriter)dest);
			ProtoWriter.WriteString(str, (ProtoWriter)dest);
		}
        string str1 = value.GoogleProductID;
		if (str1 != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, (ProtoWriter)dest);
			ProtoWriter.WriteString(str1, (ProtoWriter)dest);
		}
        int num1 = value.ShopCardId;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, (ProtoWriter)dest);
        ProtoWriter.WriteInt32(num1, (ProtoWriter)dest);
        // Fields 4 to 7 are consecutive varints and are written unconditionally. A value of 0
        // still produces, for example, 28 00 for field 5.
        int num2 = value.Money;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, (ProtoWriter)dest);
        ProtoWriter.WriteInt32(num2, (ProtoWriter)dest);
        int num3 = value.RMB;
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, (ProtoWriter)dest);
        ProtoWriter.WriteInt32(num3, (ProtoWriter)dest);
        int num4 = value.monthId;
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, (ProtoWriter)dest);
        ProtoWriter.WriteInt32(num4, (ProtoWriter)dest);
        // Field 8 breaks the run of integers. It is a string and is omitted when type is null, so
        // a reader keeps whatever value it had before.
        string str2 = value.type;
		if (str2 != null)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.String, (ProtoWriter)dest);
			ProtoWriter.WriteString(str2, (ProtoWriter)dest);
		}
        int num5 = value.ishot;
        ProtoWriter.WriteFieldHeader(9, WireType.Variant, (ProtoWriter)dest);
        ProtoWriter.WriteInt32(num5, (ProtoWriter)dest);
        int num6 = value.returnnum;
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, (ProtoWriter)dest);
        ProtoWriter.WriteInt32(num6, (ProtoWriter)dest);
        // Fields 11 and 12 are strings with headers 0x5A and 0x62. Each is written only when
        // non-null.
        string str3 = value.iosProductId;
		if (str3 != null)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.String, (ProtoWriter)dest);
			ProtoWriter.WriteString(str3, (ProtoWriter)dest);
		}
        string str4 = value.EMATag;
		if (str4 != null)
		{
			ProtoWriter.WriteFieldHeader(12, WireType.String, (ProtoWriter)dest);
			ProtoWriter.WriteString(str4, (ProtoWriter)dest);
		}
        // Field 13 is the last known field, with header byte (13<<3)|0 = 0x68. It is written even
        // when firstRMB is 0.
        int num7 = value.firstRMB;
        ProtoWriter.WriteFieldHeader(13, WireType.Variant, (ProtoWriter)dest);
        ProtoWriter.WriteInt32(num7, (ProtoWriter)dest);
        // Extension data always comes after field 13. A round-tripped message therefore lists its
        // known fields first and then the stored unknown ones.
        ProtoWriter.AppendExtensionData((IExtensible)value, dest);
    }
    /// <summary>
    /// Decodes a DepositConfig, lazily creating the instance on the first field and registering it
    /// with NoteObject. Integer fields simply overwrite. String fields are assigned only when the
    /// read returns non-null.
    /// </summary>
    private static global::tcgData.DepositConfig Read(global::tcgData.DepositConfig value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
            case 1:
                if (value == null)
                {
                    value = new global::tcgData.DepositConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.ID = source.ReadInt32();
                continue;
            case 2:
                if (value == null)
                {
                    value = new global::tcgData.DepositConfig();
                    ProtoReader.NoteObject(value, source);
                }
                // For string fields, ReadString consumes the length prefix and the bytes. A
                // duplicated field 2 replaces the earlier string with the later one.
                string str = source.ReadString();
                if (str != null)
                    value.OneStoreProductID = str;
                continue;
            case 3:
                if (value == null)
                {
                    value = new global::tcgData.DepositConfig();
                    ProtoReader.NoteObject(value, source);
                }
                string str1 = source.ReadString();
                if (str1 != null)
                    value.GoogleProductID = str1;
                continue;
            case 4:
                if (value == null)
                {
                    value = new global::tcgData.DepositConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.ShopCardId = source.ReadInt32();
                continue;
            case 5:
                if (value == null)
                {
                    value = new global::tcgData.DepositConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.Money = source.ReadInt32();
                continue;
            case 6:
                if (value == null)
                {
                    value = new global::tcgData.DepositConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.RMB = source.ReadInt32();
                continue;
            case 7:
                if (value == null)
                {
                    value = new global::tcgData.DepositConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.monthId = source.ReadInt32();
                continue;
            case 8:
                if (value == null)
                {
                    value = new global::tcgData.DepositConfig();
                    ProtoReader.NoteObject(value, source);
                }
                string str2 = source.ReadString();
                if (str2 != null)
                    value.type = str2;
                continue;
            case 9:
                if (value == null)
                {
                    value = new global::tcgData.DepositConfig();
                    ProtoReader.NoteObject(value, source);
                }
                // Fields 9 and 10 are plain varints like fields 4 to 7. A repeated occurrence in
                // the stream overwrites the earlier value.
                value.ishot = source.ReadInt32();
                continue;
            case 10:
                if (value == null)
                {
                    value = new global::tcgData.DepositConfig();
                    ProtoReader.NoteObject(value, source);
                }
                value.returnnum = source.ReadInt32();
                continue;
            case 11:
                if (value == null)
                {
                    value = new global::tcgData.DepositConfig();
                    ProtoReader.NoteObject(value, source);
                }
                string str3 = source.ReadString();
                if (str3 != null)
                    value.iosProductId = str3;
                continue;
            case 12:
                if (value == null)
                {
                    value = new global::tcgData.DepositConfig();
                    ProtoReader.NoteObject(value, source);
                }
                string str4 = source.ReadString();
                if (str4 != null)
                    value.EMATag = str4;
                continue;
            case 13:
                if (value == null)
                {
                    value = new global::tcgData.DepositConfig();
                    ProtoReader.NoteObject(value, source);
                }
                // Field 13 is the highest known number. Field 14 or above skips the switch and
                // goes to extension data.
                value.firstRMB = source.ReadInt32();
                continue;
            }
			// The object must exist before AppendExtensionData, because the unknown field's bytes
			// are stored on this instance.
			if (value == null)
			{
				value = new global::tcgData.DepositConfig();
				ProtoReader.NoteObject(value, source);
			}
            source.AppendExtensionData(value);
        }
        // This guarantees a non-null DepositConfig even for an empty message. Its integer fields
        // are then the defaults and its strings are whatever the constructor sets.
        if(value == null) {
            value = new global::tcgData.DepositConfig();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
}
