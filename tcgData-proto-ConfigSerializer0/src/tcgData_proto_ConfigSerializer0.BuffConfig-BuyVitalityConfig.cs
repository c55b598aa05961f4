/*
 * Converts four configuration record types to and from the protobuf wire format through
 * protobuf-net's ProtoWriter and ProtoReader, with one Write and one Read method per type. Write
 * emits the fields in ascending field-number order, each as a header followed by its value. Read
 * loops over whatever field headers arrive, in any order, and assigns each one to the matching
 * property. Field numbers with no matching case are kept as extension data on the object during
 * Read, and Write emits them again at the end, so a read-then-write round trip keeps them. The
 * methods share no state; everything flows through the writer or reader passed in.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

#pragma warning disable CS0612, CS1591, CS3021
public sealed partial class tcgData_proto_ConfigSerializer0 : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes every BuffConfig field in order from 1 to 43. Field 2 is the only string; the other
    /// 42 are int32 values written as varints. The integer fields are written even when they hold
    /// 0, so each record carries all of its integer headers.
    /// </summary>
    private static void Write(tcgData.BuffConfig obj, ProtoWriter writer)
    {
        // Compares against the exact type before any bytes go out, so a derived instance goes to
        // ThrowUnexpectedSubtype instead of being written with only the base members.
        if (obj.GetType() != typeof(tcgData.BuffConfig)) ThrowUnexpectedSubtype(typeof(tcgData.BuffConfig), obj.GetType());
        {
            var tmp = obj.ID;
            // The header packs the field number and wire type as (number << 3) | type. Field 1
            // with Variant (0) gives the byte 0x08, so an ID of 5 is written as 0x08 0x05. A
            // negative int32 varint takes ten bytes under the protobuf encoding.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        
        // A null Name is skipped entirely, with no header at all. On Read, a record without field
        // 2 leaves Name at whatever the instance already holds.
        if(obj.Name != null)
        {
            var tmp = obj.Name;
            // The String wire type is length-delimited, so field 2 gets the header byte 0x12,
            // followed by a length prefix and then the UTF-8 bytes.
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(tmp, writer);
        }
        {
            var tmp = obj.BuffName;
            // Unlike Name, BuffName is an int32 and goes out as a varint under field 3.
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.BuffIcon;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.BuffDescription;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.BattleShow;
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.TriggerEffect;
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EndCondition;
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectA;
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.TargetA;
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            // Field 11 sits between TargetA and the EffectA data fields. The number, not its
            // position among the properties, is what Read dispatches on.
            var tmp = obj.Order;
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectAData1;
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectAData2;
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectAData3;
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectAData4;
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectAData5;
            // From field 16 on, a header no longer fits in one byte: 16 << 3 = 128 is encoded as
            // 0x80 0x01. Fields 1 to 15 use one header byte, and every field from here to 43 uses
            // two.
            ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectAData6;
            ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectCondtionA;
            ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectCondtionEndA;
            ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectASE_ID;
            ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectB;
            // Fields 21 to 31 repeat the field 9 to 20 layout for the B group, minus the Order
            // field, so the B group has one field fewer than the A group.
            ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.TargetB;
            ProtoWriter.WriteFieldHeader(22, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectBData1;
            ProtoWriter.WriteFieldHeader(23, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectBData2;
            ProtoWriter.WriteFieldHeader(24, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectBData3;
            ProtoWriter.WriteFieldHeader(25, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectBData4;
            ProtoWriter.WriteFieldHeader(26, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectBData5;
            ProtoWriter.WriteFieldHeader(27, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectBData6;
            ProtoWriter.WriteFieldHeader(28, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectCondtionB;
            ProtoWriter.WriteFieldHeader(29, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectCondtionEndB;
            ProtoWriter.WriteFieldHeader(30, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectBSE_ID;
            ProtoWriter.WriteFieldHeader(31, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectC;
            // The C group, fields 32 to 40, has no EffectCondtion pair, unlike the A and B groups.
            // EffectCSE_ID therefore follows EffectCData6 directly.
            ProtoWriter.WriteFieldHeader(32, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.TargetC;
            ProtoWriter.WriteFieldHeader(33, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectCData1;
            ProtoWriter.WriteFieldHeader(34, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectCData2;
            ProtoWriter.WriteFieldHeader(35, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectCData3;
            ProtoWriter.WriteFieldHeader(36, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectCData4;
            ProtoWriter.WriteFieldHeader(37, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectCData5;
            ProtoWriter.WriteFieldHeader(38, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectCData6;
            ProtoWriter.WriteFieldHeader(39, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.EffectCSE_ID;
            ProtoWriter.WriteFieldHeader(40, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.ToGaintEffect;
            ProtoWriter.WriteFieldHeader(41, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.Hold;
            ProtoWriter.WriteFieldHeader(42, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.HoldVar;
            // This is the highest field number, 43. Its header is 43 << 3 = 344, encoded as the
            // two bytes 0xD8 0x02.
            ProtoWriter.WriteFieldHeader(43, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        // Emits, after all known fields, any unknown fields that Read stored on this object.
        // Without this call, data carrying field numbers outside 1 to 43 would be lost on a
        // read-then-write round trip.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// The obj argument may be null or an existing instance. If it is non-null, incoming fields
    /// overwrite only the properties they name and the rest keep their values, so reading into an
    /// existing object merges rather than replaces.
    /// </summary>
    private static tcgData.BuffConfig Read(tcgData.BuffConfig obj, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 when the current message has no more fields, which ends the
        // loop. The switch is the whole loop body, and it runs once per field header.
        while ((field = reader.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                // The instance is created lazily on the first field seen and registered with the
                // reader through NoteObject before any property is set. This check is repeated in
                // every case because any field number can arrive first.
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                // If field 1 appears twice in the input, the second assignment overwrites the
                // first, so the last value wins. The same holds for every scalar case below.
                obj.ID = reader.ReadInt32();
                break;
            case 2:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                {
                    var tmp = obj;
                    // The value is read before the null check so that the string bytes are
                    // consumed from the stream either way.
                    var val = reader.ReadString();
                    // Name is assigned only when ReadString returns a value, so a null result
                    // leaves the existing Name in place.
                    if(val != null) { tmp.Name = val; }
                }
                break;
            case 3:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.BuffName = reader.ReadInt32();
                break;
            case 4:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.BuffIcon = reader.ReadInt32();
                break;
            case 5:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.BuffDescription = reader.ReadInt32();
                break;
            case 6:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.BattleShow = reader.ReadInt32();
                break;
            case 7:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.TriggerEffect = reader.ReadInt32();
                break;
            case 8:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EndCondition = reader.ReadInt32();
                break;
            case 9:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectA = reader.ReadInt32();
                break;
            case 10:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.TargetA = reader.ReadInt32();
                break;
            case 11:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                // Order comes from field 11, matching the number Write uses. Changing the number
                // on only one side would make the value land in a different property or in
                // extension data.
                obj.Order = reader.ReadInt32();
                break;
            case 12:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectAData1 = reader.ReadInt32();
                break;
            case 13:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectAData2 = reader.ReadInt32();
                break;
            case 14:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectAData3 = reader.ReadInt32();
                break;
            case 15:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectAData4 = reader.ReadInt32();
                break;
            case 16:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectAData5 = reader.ReadInt32();
                break;
            case 17:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectAData6 = reader.ReadInt32();
                break;
            case 18:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectCondtionA = reader.ReadInt32();
                break;
            case 19:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectCondtionEndA = reader.ReadInt32();
                break;
            case 20:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectASE_ID = reader.ReadInt32();
                break;
            case 21:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectB = reader.ReadInt32();
                break;
            case 22:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.TargetB = reader.ReadInt32();
                break;
            case 23:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectBData1 = reader.ReadInt32();
                break;
            case 24:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectBData2 = reader.ReadInt32();
                break;
            case 25:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectBData3 = reader.ReadInt32();
                break;
            case 26:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectBData4 = reader.ReadInt32();
                break;
            case 27:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectBData5 = reader.ReadInt32();
                break;
            case 28:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectBData6 = reader.ReadInt32();
                break;
            case 29:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectCondtionB = reader.ReadInt32();
                break;
            case 30:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectCondtionEndB = reader.ReadInt32();
                break;
            case 31:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectBSE_ID = reader.ReadInt32();
                break;
            case 32:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectC = reader.ReadInt32();
                break;
            case 33:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.TargetC = reader.ReadInt32();
                break;
            case 34:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectCData1 = reader.ReadInt32();
                break;
            case 35:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectCData2 = reader.ReadInt32();
                break;
            case 36:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectCData3 = reader.ReadInt32();
                break;
            case 37:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectCData4 = reader.ReadInt32();
                break;
            case 38:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectCData5 = reader.ReadInt32();
                break;
            case 39:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectCData6 = reader.ReadInt32();
                break;
            case 40:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.EffectCSE_ID = reader.ReadInt32();
                break;
            case 41:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                // Field 41 is read as an int32, as Write sends it. The case numbers here must stay
                // aligned with the header numbers in Write, field by field.
                obj.ToGaintEffect = reader.ReadInt32();
                break;
            case 42:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.Hold = reader.ReadInt32();
                break;
            case 43:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                // Field 43 is the last known case; any number above it falls through to default.
                obj.HoldVar = reader.ReadInt32();
                break;
            default:
                if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                // An unrecognised field number, for example 44, is not discarded but stored on obj
                // as extension data, which Write later emits through AppendExtensionData.
                reader.AppendExtensionData(obj);
                break;
        }
        // If the input held no fields at all, the loop never created an instance. This line makes
        // one anyway, so Read never returns null and an empty message yields an object with
        // default values.
        if(obj == null) { var tmp = new tcgData.BuffConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
        return obj;
    }

    /// <summary>
    /// Writes BuyEliteStageConfig as two varints: ID under field 1 and Cost under field 2. The
    /// field numbers and wire types match BuyVitalityConfig exactly, so the bytes of the two types
    /// have the same layout.
    /// </summary>
    private static void Write(tcgData.BuyEliteStageConfig obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(tcgData.BuyEliteStageConfig)) ThrowUnexpectedSubtype(typeof(tcgData.BuyEliteStageConfig), obj.GetType());
        {
            var tmp = obj.ID;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.Cost;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            // Cost is written even when 0. For example, ID 3 and Cost 0 produce the four bytes
            // 0x08 0x03 0x10 0x00.
            ProtoWriter.WriteInt32(tmp, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Follows the same loop as the BuffConfig reader, with the same merge, last-value-wins and
    /// extension rules, over only two known fields.
    /// </summary>
    private static tcgData.BuyEliteStageConfig Read(tcgData.BuyEliteStageConfig obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(obj == null) { var tmp = new tcgData.BuyEliteStageConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.ID = reader.ReadInt32();
                break;
            case 2:
                if(obj == null) { var tmp = new tcgData.BuyEliteStageConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.Cost = reader.ReadInt32();
                break;
            default:
                if(obj == null) { var tmp = new tcgData.BuyEliteStageConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                // Any field other than 1 or 2 is kept as extension data on the instance.
                reader.AppendExtensionData(obj);
                break;
        }
        // Turns an empty message into a new, non-null instance.
        if(obj == null) { var tmp = new tcgData.BuyEliteStageConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
        return obj;
    }

    /// <summary>
    /// Writes BuyGoldConfig as four int32 varints under fields 1 to 4. With ID 1, Rmb 6, Gold 60
    /// and type 0, the output is 0x08 0x01 0x10 0x06 0x18 0x3C 0x20 0x00, eight bytes with the zero
    /// field still present.
    /// </summary>
    private static void Write(tcgData.BuyGoldConfig obj, ProtoWriter writer)
    {
        // As in the other writers, only the exact type passes; a derived instance goes to
        // ThrowUnexpectedSubtype.
        if (obj.GetType() != typeof(tcgData.BuyGoldConfig)) ThrowUnexpectedSubtype(typeof(tcgData.BuyGoldConfig), obj.GetType());
        {
            var tmp = obj.ID;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.Rmb;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.Gold;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            // The lowercase property type is written under field 4, and Read assigns field 4 back
            // to the same property.
            var tmp = obj.type;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        // Unknown fields kept from an earlier Read follow the four known ones.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads fields 1 to 4 in whatever order they arrive. Fields missing from the input keep their
    /// current or default values.
    /// </summary>
    private static tcgData.BuyGoldConfig Read(tcgData.BuyGoldConfig obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(obj == null) { var tmp = new tcgData.BuyGoldConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.ID = reader.ReadInt32();
                break;
            case 2:
                if(obj == null) { var tmp = new tcgData.BuyGoldConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.Rmb = reader.ReadInt32();
                break;
            case 3:
                if(obj == null) { var tmp = new tcgData.BuyGoldConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.Gold = reader.ReadInt32();
                break;
            case 4:
                if(obj == null) { var tmp = new tcgData.BuyGoldConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                // Field 4 maps back to type, mirroring the Write side.
                obj.type = reader.ReadInt32();
                break;
            default:
                if(obj == null) { var tmp = new tcgData.BuyGoldConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                // Field numbers above 4, or 0 through negative values never reaching here because
                // the loop stops first, are handled by extension data; only positive unknown
                // numbers arrive at this branch.
                reader.AppendExtensionData(obj);
                break;
        }
        // Creates the instance when no field was present, so the caller always gets an object
        // back.
        if(obj == null) { var tmp = new tcgData.BuyGoldConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
        return obj;
    }

    /// <summary>
    /// Writes BuyVitalityConfig with the same two-field layout as BuyEliteStageConfig: ID under
    /// field 1 and Cost under field 2, both as varints.
    /// </summary>
    private static void Write(tcgData.BuyVitalityConfig obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(tcgData.BuyVitalityConfig)) ThrowUnexpectedSubtype(typeof(tcgData.BuyVitalityConfig), obj.GetType());
        {
            var tmp = obj.ID;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        {
            var tmp = obj.Cost;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp, writer);
        }
        // Emits unknown fields captured during Read after ID and Cost.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads ID and Cost into obj, creating and registering it with NoteObject on the first field.
    /// Repeated fields overwrite earlier values.
    /// </summary>
    private static tcgData.BuyVitalityConfig Read(tcgData.BuyVitalityConfig obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(obj == null) { var tmp = new tcgData.BuyVitalityConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.ID = reader.ReadInt32();
                break;
            case 2:
                if(obj == null) { var tmp = new tcgData.BuyVitalityConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                obj.Cost = reader.ReadInt32();
                break;
            default:
                if(obj == null) { var tmp = new tcgData.BuyVitalityConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                // Unknown field numbers are preserved on the instance instead of being skipped.
                reader.AppendExtensionData(obj);
                break;
        }
        // Returns a fresh, empty instance for a message with no fields, so Read never returns
        // null.
        if(obj == null) { var tmp = new tcgData.BuyVitalityConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
        return obj;
    }
}

#pragma warning restore CS0612, CS1591, CS3021
