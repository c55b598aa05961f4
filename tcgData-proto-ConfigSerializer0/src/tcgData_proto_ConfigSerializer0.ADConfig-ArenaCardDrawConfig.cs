/*
 * Converts five tcgData config classes to and from the protocol buffer wire format using paired
 * static Write and Read overloads, chosen by parameter type. Write emits each mapped property
 * under a fixed field number in ascending order, then any retained unknown fields. Read loops over
 * field headers until none remain, assigns the matching property, and stores unrecognised fields
 * on the object so a later Write emits them again. Each Write and its Read must agree on field
 * numbers and wire types, or data written by one is lost or misread by the other.
 */
using System;

public sealed partial class tcgData_proto_ConfigSerializer0 : ProtoBuf.Meta.TypeModel
{
    private readonly Type[] knownTypes;
    /// <summary>
    /// Serializes an ActivityClassConfig as up to eleven fields. The three Int32 properties (fields
    /// 1, 2 and 10) are written every time, even when zero. The eight string properties are written
    /// only when non-null, so Read cannot tell a null string from an absent field. value must not
    /// be null, because GetType is called on it before anything else.
    /// </summary>
    private static void Write(tcgData.ActivityClassConfig value, ProtoBuf.ProtoWriter writer)
    {
        // This is an exact type comparison rather than an is-check. A subclass could carry
        // properties this method does not know, so it is rejected through ThrowUnexpectedSubtype
        // before any bytes are written.
        if (((object)value).GetType() != (object)typeof(tcgData.ActivityClassConfig))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ActivityClassConfig), ((object)value).GetType());
        }

        var id = value.ID;
        // The header for field 1 with Variant wire type is (1 << 3) | 0 = 8. An ID of 150 is
        // therefore written as the bytes 0x08 0x96 0x01. Under protocol buffer varint rules, a
        // negative Int32 is sign-extended to 64 bits and takes ten bytes.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        var type = value.Type;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(type, writer);
        var subTypes = value.SubTypes;
        // A null string is skipped entirely. An empty string is still written, as a
        // length-delimited field of length zero, so Read sets it to empty rather than leaving the
        // old value.
        if (subTypes == null)
        {
        }
        else
        {
            // The header for field 3 with String wire type is (3 << 3) | 2 = 26 (0x1A). It is
            // followed by the encoded byte count and then the bytes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(subTypes, writer);
        }

        var discountTypeIcons = value.DiscountTypeIcons;
        if (discountTypeIcons == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(discountTypeIcons, writer);
        }

        var activityTime = value.ActivityTime;
        if (activityTime == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(activityTime, writer);
        }

        var description = value.Description;
        if (description == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(description, writer);
        }

        var title = value.Title;
        if (title == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(title, writer);
        }

        var bgIcon = value.BGIcon;
        if (bgIcon == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(bgIcon, writer);
        }

        var bannerName = value.BannerName;
        if (bannerName == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(bannerName, writer);
        }

        var bannerPriority = value.BannerPriority;
        // BannerPriority is an Int32, so there is no null test. It is always written, even between
        // two optional string fields.
        ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(bannerPriority, writer);
        var innerDescription = value.InnerDescription;
        if (innerDescription == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(innerDescription, writer);
        }

        // Writes the fields that an earlier Read did not recognise and stored on this object,
        // after all known fields. This lets unknown input survive a Read then Write round trip.
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Fills value from the reader, or builds a new ActivityClassConfig if value is null, and
    /// returns the instance that was filled. Callers must use the return value, because the
    /// argument may have been null. A field that appears twice overwrites the first, so the last
    /// occurrence wins.
    /// </summary>
    private static tcgData.ActivityClassConfig Read(tcgData.ActivityClassConfig value, ProtoBuf.ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns zero or less at the end of the current message, which ends the
        // loop. Each pass must consume its field's payload through a typed read or
        // AppendExtensionData, so the next call starts on a header.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The chain tests field numbers 1 to 11 in turn. Empty then-branches fall through to
            // the next test. Each match ends with continue, so neither a later test nor the
            // unknown-field path runs for that field.
            if (field != 1)
            {
            }
            else
            {
                // The object is created lazily, on the first field that arrives, and NoteObject
                // registers it with the reader before any property is set. This block repeats in
                // every branch because any field may come first.
                if (value == null)
                {
                    var created = new tcgData.ActivityClassConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                // The varint is decoded back to an Int32, so a negative ID written as ten bytes
                // comes back as the same negative number.
                value.ID = reader.ReadInt32();
                continue;
            }

            if (field != 2)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityClassConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                value.Type = reader.ReadInt32();
                continue;
            }

            if (field != 3)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityClassConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                var target = value;
                var text = reader.ReadString();
                // A null result leaves any SubTypes value already on the object untouched instead
                // of clearing it. An empty string from the input is assigned like any other text.
                if (text != null)
                {
                    target.SubTypes = text;
                }
                else
                {
                }

                continue;
            }

            if (field != 4)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityClassConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                var target = value;
                var text = reader.ReadString();
                if (text != null)
                {
                    target.DiscountTypeIcons = text;
                }
                else
                {
                }

                continue;
            }

            if (field != 5)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityClassConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                var target = value;
                var text = reader.ReadString();
                if (text != null)
                {
                    target.ActivityTime = text;
                }
                else
                {
                }

                continue;
            }

            if (field != 6)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityClassConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                var target = value;
                var text = reader.ReadString();
                if (text != null)
                {
                    target.Description = text;
                }
                else
                {
                }

                continue;
            }

            if (field != 7)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityClassConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                var target = value;
                var text = reader.ReadString();
                if (text != null)
                {
                    target.Title = text;
                }
                else
                {
                }

                continue;
            }

            if (field != 8)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityClassConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                var target = value;
                var text = reader.ReadString();
                if (text != null)
                {
                    target.BGIcon = text;
                }
                else
                {
                }

                continue;
            }

            if (field != 9)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityClassConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                var target = value;
                var text = reader.ReadString();
                if (text != null)
                {
                    target.BannerName = text;
                }
                else
                {
                }

                continue;
            }

            if (field != 10)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityClassConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                // BannerPriority is matched by field number 10, not by where the property sits
                // among the others. Renumbering it on one side only would send it to the
                // unknown-field path on the other.
                value.BannerPriority = reader.ReadInt32();
                continue;
            }

            if (field != 11)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityClassConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                var target = value;
                var text = reader.ReadString();
                if (text != null)
                {
                    target.InnerDescription = text;
                }
                else
                {
                }

                continue;
            }

            // Every field number outside 1 to 11 reaches here. The object is created first if
            // needed, so the unknown field has somewhere to be stored.
            if (value == null)
            {
                var created = new tcgData.ActivityClassConfig();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }

            // Stores the raw field on the object instead of discarding it. For example, a field 12
            // in the input is kept and written back out by Write through
            // ProtoWriter.AppendExtensionData.
            reader.AppendExtensionData(value);
        }

        // If value was null and the message had no fields, a fresh default instance is built here.
        // This method therefore never returns null.
        if (value == null)
        {
            var created = new tcgData.ActivityClassConfig();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }

        return value;
    }

    /// <summary>
    /// Serializes an ActivityConfig across fields 1 to 26: eighteen Int32 properties and eight
    /// strings. Every Int32, including StartTime and EndTime, is written unconditionally. GoodsID,
    /// MultipleType, Title, Description, BgIcon, SystemIcon, TypeIcon and Jump2UI are written only
    /// when non-null. As with the other Write methods, a subclass instance is refused.
    /// </summary>
    private static void Write(tcgData.ActivityConfig value, ProtoBuf.ProtoWriter writer)
    {
        if (((object)value).GetType() != (object)typeof(tcgData.ActivityConfig))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ActivityConfig), ((object)value).GetType());
        }

        var id = value.ID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        var activityType = value.ActivityType;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(activityType, writer);
        var returnReward = value.ReturnReward;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(returnReward, writer);
        var varValue = value.Var;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(varValue, writer);
        // GoodsID is a string on the wire (field 5), unlike the integer fields around it. A null
        // GoodsID produces no bytes at all for field 5.
        var goodsId = value.GoodsID;
        if (goodsId == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(goodsId, writer);
        }

        // StartTime and EndTime are Int32 values written as varints here. In ADConfig, EndTime and
        // OpenTime are strings, so the same property names have different wire types in the two
        // classes.
        var startTime = value.StartTime;
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(startTime, writer);
        var endTime = value.EndTime;
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(endTime, writer);
        var multipleType = value.MultipleType;
        if (multipleType == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(multipleType, writer);
        }

        var multiple = value.Multiple;
        ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(multiple, writer);
        // Reward1 through RewardNum5 take fields 10 to 19. Each RewardN is in an even field and
        // RewardNumN in the odd field right after it. Read relies on exactly these numbers.
        var reward1 = value.Reward1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(reward1, writer);
        var rewardNum1 = value.RewardNum1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(rewardNum1, writer);
        var reward2 = value.Reward2;
        ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(reward2, writer);
        var rewardNum2 = value.RewardNum2;
        ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(rewardNum2, writer);
        var reward3 = value.Reward3;
        ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(reward3, writer);
        var rewardNum3 = value.RewardNum3;
        ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(rewardNum3, writer);
        var reward4 = value.Reward4;
        // From field 16 onward the header needs two bytes. (16 << 3) | 0 = 128, which is encoded
        // as 0x80 0x01.
        ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(reward4, writer);
        var rewardNum4 = value.RewardNum4;
        ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(rewardNum4, writer);
        var reward5 = value.Reward5;
        ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(reward5, writer);
        var rewardNum5 = value.RewardNum5;
        ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(rewardNum5, writer);
        var title = value.Title;
        if (title == null)
        {
        }
        else
        {
            // Title, Description and the icon strings take fields 20 to 25. They are skipped when
            // null, exactly as in ActivityClassConfig, but under different field numbers.
            ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(title, writer);
        }

        var description = value.Description;
        if (description == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(description, writer);
        }

        var bgIcon = value.BgIcon;
        if (bgIcon == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(bgIcon, writer);
        }

        var systemIcon = value.SystemIcon;
        if (systemIcon == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(systemIcon, writer);
        }

        var typeIcon = value.TypeIcon;
        if (typeIcon == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(typeIcon, writer);
        }

        var jump2UI = value.Jump2UI;
        if (jump2UI == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(25, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(jump2UI, writer);
        }

        var var2Value = value.Var2;
        // Var2 is field 26, the last mapped field. Its header is 26 << 3 = 208, written as the two
        // bytes 0xD0 0x01. The value itself is written even when zero.
        ProtoBuf.ProtoWriter.WriteFieldHeader(26, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(var2Value, writer);
        // Retained unknown fields go last, after field 26, so they follow every known field in the
        // output.
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    private static tcgData.ActivityConfig Read(tcgData.ActivityConfig value, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The chain runs field 1 to 26 in order, so a header for field 26 fails 25 comparisons
            // before it matches. The cost grows with the field number, but the result does not
            // depend on the order.
            if (field != 1)
            {
            }
            else
            {
                // This is the same lazy create-and-register step as in every other branch. It runs
                // only when the caller passed null and this is the first field seen.
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                value.ID = reader.ReadInt32();
                continue;
            }

            if (field != 2)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                value.ActivityType = reader.ReadInt32();
                continue;
            }

            if (field != 3)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                value.ReturnReward = reader.ReadInt32();
                continue;
            }

            if (field != 4)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                value.Var = reader.ReadInt32();
                continue;
            }

            if (field != 5)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                var target = value;
                // When ReadString yields null, GoodsID is not changed. A caller-supplied object
                // keeps its earlier GoodsID in that case.
                var text = reader.ReadString();
                if (text != null)
                {
                    target.GoodsID = text;
                }
                else
                {
                }

                continue;
            }

            if (field != 6)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                // StartTime is read with ReadInt32 to match the Variant wire type that Write uses.
                // Changing either side to a string would stop existing data from decoding into
                // this property.
                value.StartTime = reader.ReadInt32();
                continue;
            }

            if (field != 7)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                value.EndTime = reader.ReadInt32();
                continue;
            }

            if (field != 8)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                var target = value;
                var text = reader.ReadString();
                if (text != null)
                {
                    target.MultipleType = text;
                }
                else
                {
                }

                continue;
            }

            if (field != 9)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                value.Multiple = reader.ReadInt32();
                continue;
            }

            if (field != 10)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                // Reward and RewardNum values are assigned directly with no range check. Any
                // Int32, including zero or a negative, is accepted as read.
                value.Reward1 = reader.ReadInt32();
                continue;
            }

            if (field != 11)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                value.RewardNum1 = reader.ReadInt32();
                continue;
            }

            if (field != 12)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                value.Reward2 = reader.ReadInt32();
                continue;
            }

            if (field != 13)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                value.RewardNum2 = reader.ReadInt32();
                continue;
            }

            if (field != 14)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                value.Reward3 = reader.ReadInt32();
                continue;
            }

            if (field != 15)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                value.RewardNum3 = reader.ReadInt32();
                continue;
            }

            if (field != 16)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                value.Reward4 = reader.ReadInt32();
                continue;
            }

            if (field != 17)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                value.RewardNum4 = reader.ReadInt32();
                continue;
            }

            if (field != 18)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                value.Reward5 = reader.ReadInt32();
                continue;
            }

            if (field != 19)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                value.RewardNum5 = reader.ReadInt32();
                continue;
            }

            if (field != 20)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                var target = value;
                var text = reader.ReadString();
                if (text != null)
                {
                    target.Title = text;
                }
                else
                {
                }

                continue;
            }

            if (field != 21)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                var target = value;
                var text = reader.ReadString();
                if (text != null)
                {
                    target.Description = text;
                }
                else
                {
                }

                continue;
            }

            if (field != 22)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                var target = value;
                var text = reader.ReadString();
                if (text != null)
                {
                    target.BgIcon = text;
                }
                else
                {
                }

                continue;
            }

            if (field != 23)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                var target = value;
                var text = reader.ReadString();
                if (text != null)
                {
                    target.SystemIcon = text;
                }
                else
                {
                }

                continue;
            }

            if (field != 24)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                var target = value;
                var text = reader.ReadString();
                if (text != null)
                {
                    target.TypeIcon = text;
                }
                else
                {
                }

                continue;
            }

            if (field != 25)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                var target = value;
                var text = reader.ReadString();
                if (text != null)
                {
                    target.Jump2UI = text;
                }
                else
                {
                }

                continue;
            }

            if (field != 26)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                // Var2 is the highest mapped field. Anything numbered 27 or above, or any gap
                // number, continues to the unknown-field path below.
                value.Var2 = reader.ReadInt32();
                continue;
            }

            // An unknown field on a null value still causes an instance to be created, so the
            // field can be stored on it.
            if (value == null)
            {
                var created = new tcgData.ActivityConfig();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }

            // Unrecognised fields are kept on the object, and the Write for ActivityConfig emits
            // them again after field 26.
            reader.AppendExtensionData(value);
        }

        // An empty message with a null value yields a default ActivityConfig, never null.
        if (value == null)
        {
            var created = new tcgData.ActivityConfig();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }

        return value;
    }

    /// <summary>
    /// ActivityDrawPoolConfig has no mapped fields. Only its retained unknown fields are written,
    /// and an instance with none produces an empty body.
    /// </summary>
    private static void Write(tcgData.ActivityDrawPoolConfig value, ProtoBuf.ProtoWriter writer)
    {
        if (((object)value).GetType() != (object)typeof(tcgData.ActivityDrawPoolConfig))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ActivityDrawPoolConfig), ((object)value).GetType());
        }

        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Every field in the input goes to AppendExtensionData, because no field number is mapped. The
    /// content is carried through Read and Write without being interpreted.
    /// </summary>
    private static tcgData.ActivityDrawPoolConfig Read(tcgData.ActivityDrawPoolConfig value, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The instance is created on the first field only, and later fields reuse it.
            if (value == null)
            {
                var created = new tcgData.ActivityDrawPoolConfig();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }

            reader.AppendExtensionData(value);
        }

        // With no fields at all and a null value, a default instance is still returned.
        if (value == null)
        {
            var created = new tcgData.ActivityDrawPoolConfig();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }

        return value;
    }

    /// <summary>
    /// Writes an ADConfig as up to seven fields. ID (field 1) and UI (field 7) are always written
    /// as varints. ADName, Date, Icon, EndTime and OpenTime (fields 2 to 6) are written only when
    /// non-null. Date, EndTime and OpenTime are written as plain strings, so their contents are not
    /// checked here.
    /// </summary>
    private static void Write(tcgData.ADConfig value, ProtoBuf.ProtoWriter writer)
    {
        if (((object)value).GetType() != (object)typeof(tcgData.ADConfig))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ADConfig), ((object)value).GetType());
        }

        var id = value.ID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        var adName = value.ADName;
        if (adName == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(adName, writer);
        }

        var date = value.Date;
        if (date == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(date, writer);
        }

        var icon = value.Icon;
        if (icon == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(icon, writer);
        }

        // EndTime is a string in this class, written with String wire type under field 5. It is
        // not the Int32 of ActivityConfig.
        var endTime = value.EndTime;
        if (endTime == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(endTime, writer);
        }

        var openTime = value.OpenTime;
        if (openTime == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(openTime, writer);
        }

        // UI is an Int32, so it has no null test. A zero UI still costs two bytes on the wire:
        // header 0x38 and value 0x00.
        var ui = value.UI;
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(ui, writer);
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Reads an ADConfig, creating it when value is null, and returns the filled instance. Fields 1
    /// and 7 go through ReadInt32 and fields 2 to 6 through ReadString. Null strings leave existing
    /// property values in place.
    /// </summary>
    private static tcgData.ADConfig Read(tcgData.ADConfig value, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // Each branch ends in continue once it matches. A header such as field 3 skips the
            // later tests and the unknown-field path.
            if (field != 1)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ADConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                value.ID = reader.ReadInt32();
                continue;
            }

            if (field != 2)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ADConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                var target = value;
                var text = reader.ReadString();
                if (text != null)
                {
                    target.ADName = text;
                }
                else
                {
                }

                continue;
            }

            if (field != 3)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ADConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                var target = value;
                var text = reader.ReadString();
                if (text != null)
                {
                    target.Date = text;
                }
                else
                {
                }

                continue;
            }

            if (field != 4)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ADConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                var target = value;
                var text = reader.ReadString();
                if (text != null)
                {
                    target.Icon = text;
                }
                else
                {
                }

                continue;
            }

            if (field != 5)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ADConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                var target = value;
                // EndTime is stored as the text that was read, with no parsing. A malformed time
                // string passes through unchanged.
                var text = reader.ReadString();
                if (text != null)
                {
                    target.EndTime = text;
                }
                else
                {
                }

                continue;
            }

            if (field != 6)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ADConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                var target = value;
                var text = reader.ReadString();
                if (text != null)
                {
                    target.OpenTime = text;
                }
                else
                {
                }

                continue;
            }

            if (field != 7)
            {
            }
            else
            {
                if (value == null)
                {
                    var created = new tcgData.ADConfig();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }

                // UI is field 7 and is the highest mapped number for this class. Field 8 and above
                // go to extension data.
                value.UI = reader.ReadInt32();
                continue;
            }

            // Unmatched field numbers end up here. The lazy creation keeps a place to store them
            // even when the caller passed null.
            if (value == null)
            {
                var created = new tcgData.ADConfig();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }

            reader.AppendExtensionData(value);
        }

        // If the message carried no fields and no object was supplied, a default ADConfig is
        // returned rather than null.
        if (value == null)
        {
            var created = new tcgData.ADConfig();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }

        return value;
    }

    /// <summary>
    /// ArenaCardDrawConfig has no mapped fields. After the exact-type check, only extension data
    /// previously captured by Read is written back.
    /// </summary>
    private static void Write(tcgData.ArenaCardDrawConfig value, ProtoBuf.ProtoWriter writer)
    {
        if (((object)value).GetType() != (object)typeof(tcgData.ArenaCardDrawConfig))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ArenaCardDrawConfig), ((object)value).GetType());
        }

        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Every field is treated as unknown and kept verbatim on the object. Reading and then writing
    /// an instance reproduces its fields without this method interpreting any of them.
    /// </summary>
    private static tcgData.ArenaCardDrawConfig Read(tcgData.ArenaCardDrawConfig value, ProtoBuf.ProtoReader reader)
    {
        int field;
        // The loop ends when ReadFieldHeader returns zero or less. AppendExtensionData consumes
        // each payload so the next header lines up.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                var created = new tcgData.ArenaCardDrawConfig();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }

            reader.AppendExtensionData(value);
        }

        // An input with no fields still gives a non-null default instance to the caller.
        if (value == null)
        {
            var created = new tcgData.ArenaCardDrawConfig();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }

        return value;
    }
}
