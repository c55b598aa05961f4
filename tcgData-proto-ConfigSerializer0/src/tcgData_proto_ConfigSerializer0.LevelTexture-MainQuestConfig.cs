/*
 * Holds the protobuf-net read and write routines for several tcgData configuration types, each a
 * static Read or Write overload chosen by the static type of its first argument. Write checks the
 * exact runtime type, writes the known members as numbered protobuf fields in ascending order,
 * then appends any unknown fields stored on the object. Read loops over field headers until the
 * reader reports the end of the message and switches on the field number. Field numbers it does
 * not recognise go into the object's extension data, so a later Write emits them again. Read
 * creates its instance on the first field, or at the end for an empty message, and registers it
 * through NoteObject. The numbers in each Read must match the numbers in the matching Write, or
 * saved data will not round-trip.
 */
using System;

public sealed partial class tcgData_proto_ConfigSerializer0 : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fills the LevelConfig passed in when obj is non-null, otherwise builds a new one. Fields 1
    /// to 4 are integers and 5 to 7 are strings. Each case simply assigns, so fields may arrive in
    /// any order, and a field number repeated in the stream overwrites the earlier value.
    /// </summary>
    private static tcgData.LevelConfig Read(tcgData.LevelConfig obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns zero at the end of the message or group, which is what ends the
        // loop. Each case uses continue to go back to the loop header, so no case falls through
        // into the next.
        while ((field = reader.ReadFieldHeader()) > 0) switch(field) {
            case 1: {
                    // The instance is created and handed to NoteObject before its value is read,
                    // so the reader has it registered for reference tracking. The same guard is
                    // repeated in every case because whichever field comes first has to create the
                    // object.
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LevelConfig(), reader);
                    obj.Level = reader.ReadInt32();
                    continue;
                }
            case 2: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LevelConfig(), reader);
                    obj.Exp = reader.ReadInt32();
                    continue;
                }
            case 3: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LevelConfig(), reader);
                    obj.VitalityLimit = reader.ReadInt32();
                    continue;
                }
            case 4: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LevelConfig(), reader);
                    obj.Vitality = reader.ReadInt32();
                    continue;
                }
            case 5: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LevelConfig(), reader);
                    // A null result leaves Unlock1 untouched, so a value already set on an
                    // instance passed in survives. An empty string from the stream is not null and
                    // does replace it.
                    string value = reader.ReadString();
                    if (value != null) obj.Unlock1 = value;
                    continue;
                }
            case 6: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LevelConfig(), reader);
                    string value = reader.ReadString();
                    if (value != null) obj.Unlock2 = value;
                    continue;
                }
            case 7: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LevelConfig(), reader);
                    string value = reader.ReadString();
                    if (value != null) obj.Unlock3 = value;
                    continue;
                }
            // Unknown field numbers are kept as extension data on obj instead of being skipped,
            // for example a field 8 that this switch has no case for. This is what lets Write put
            // them back on the wire.
            default: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LevelConfig(), reader);
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        // obj can still be null here only when the message had no fields at all. The caller then
        // gets a default-constructed LevelConfig rather than null.
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LevelConfig(), reader);
        return obj;
    }
    /// <summary>
    /// Writes LevelTexture as field 1, the integer ID, and fields 2 to 4, the three name strings,
    /// followed by its extension data.
    /// </summary>
    private static void Write(tcgData.LevelTexture obj, ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted, and an instance of a subclass throws here. Any extra
        // members it had would not be written, and Read always builds a plain LevelTexture.
        if(((object)obj).GetType() != typeof(tcgData.LevelTexture)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.LevelTexture), ((object)obj).GetType());
        // ID is written even when it is zero, so field 1 always appears. Its header with the
        // Variant wire type is the single byte 0x08, and a value of 300 then follows as the two
        // varint bytes 0xAC 0x02.
        int num = (int)obj.ID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        string str = (string)obj.MainName;
        // A null MainName emits nothing, so Read leaves the property as the new instance has it.
        // An empty string is still written, as the header 0x12 followed by a zero length byte.
        if (str != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(str, writer);
        }
        string str2 = (string)obj.FlowerName;
        if (str2 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(str2, writer);
        }
        string str3 = (string)obj.HuanName;
        if (str3 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(str3, writer);
        }
        // Extension data goes last, after every known field. Unknown fields gathered by
        // AppendExtensionData during Read are written out here again.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads the layout written above: field 1 into ID and fields 2 to 4 into MainName, FlowerName
    /// and HuanName. Lazy creation, the null-string rule and the unknown-field rule work as in the
    /// LevelConfig reader.
    /// </summary>
    private static tcgData.LevelTexture Read(tcgData.LevelTexture obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch(field) {
            case 1: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LevelTexture(), reader);
                    obj.ID = reader.ReadInt32();
                    continue;
                }
            case 2: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LevelTexture(), reader);
                    string value = reader.ReadString();
                    if (value != null) obj.MainName = value;
                    continue;
                }
            case 3: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LevelTexture(), reader);
                    string value = reader.ReadString();
                    if (value != null) obj.FlowerName = value;
                    continue;
                }
            case 4: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LevelTexture(), reader);
                    string value = reader.ReadString();
                    if (value != null) obj.HuanName = value;
                    continue;
                }
            default: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LevelTexture(), reader);
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LevelTexture(), reader);
        return obj;
    }
    /// <summary>
    /// LibraryConfig has no fields mapped in this method, so its output consists only of extension
    /// data captured earlier. An instance without any produces an empty message.
    /// </summary>
    private static void Write(tcgData.LibraryConfig obj, ProtoBuf.ProtoWriter writer)
    {
        if(((object)obj).GetType() != typeof(tcgData.LibraryConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.LibraryConfig), ((object)obj).GetType());
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    private static tcgData.LibraryConfig Read(tcgData.LibraryConfig obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        // With no known field numbers, every field read is stored as extension data whatever its
        // number. Content from the stream is therefore kept for a later Write rather than dropped.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LibraryConfig(), reader);
            reader.AppendExtensionData(obj);
        }
        // An empty message still yields a new, non-null instance.
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LibraryConfig(), reader);
        return obj;
    }
    /// <summary>
    /// Works like the LibraryConfig writer: after the exact-type check, only extension data is
    /// written.
    /// </summary>
    private static void Write(tcgData.LimitChestConfig obj, ProtoBuf.ProtoWriter writer)
    {
        if(((object)obj).GetType() != typeof(tcgData.LimitChestConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.LimitChestConfig), ((object)obj).GetType());
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Every field goes to extension data, and an empty message returns a fresh instance, as for
    /// LibraryConfig.
    /// </summary>
    private static tcgData.LimitChestConfig Read(tcgData.LimitChestConfig obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LimitChestConfig(), reader);
            reader.AppendExtensionData(obj);
        }
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LimitChestConfig(), reader);
        return obj;
    }
    /// <summary>
    /// Writes seven integer fields numbered 1 to 7, each one unconditionally. Even an all-zero item
    /// costs fourteen bytes before its extension data: a one-byte header and a one-byte zero for
    /// each field.
    /// </summary>
    private static void Write(tcgData.LimitShopItemConfig obj, ProtoBuf.ProtoWriter writer)
    {
        if(((object)obj).GetType() != typeof(tcgData.LimitShopItemConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.LimitShopItemConfig), ((object)obj).GetType());
        int num = (int)obj.ID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        int num2 = (int)obj.ItemID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
        int num3 = (int)obj.ItemNum;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num3, writer);
        // Under the standard protobuf int32 varint encoding, a negative UseItemID is sign-extended
        // and takes ten bytes on the wire. The same holds for every other integer written here.
        int num4 = (int)obj.UseItemID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num4, writer);
        int num5 = (int)obj.UseItemNum;
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num5, writer);
        int num6 = (int)obj.BuyCount;
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num6, writer);
        int num7 = (int)obj.ActivityID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num7, writer);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads fields 1 to 7 back into the properties Write took them from. A field missing from the
    /// stream leaves its property at the value from the constructor or from the instance passed in.
    /// </summary>
    private static tcgData.LimitShopItemConfig Read(tcgData.LimitShopItemConfig obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch(field) {
            case 1: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LimitShopItemConfig(), reader);
                    obj.ID = reader.ReadInt32();
                    continue;
                }
            case 2: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LimitShopItemConfig(), reader);
                    obj.ItemID = reader.ReadInt32();
                    continue;
                }
            case 3: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LimitShopItemConfig(), reader);
                    obj.ItemNum = reader.ReadInt32();
                    continue;
                }
            case 4: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LimitShopItemConfig(), reader);
                    obj.UseItemID = reader.ReadInt32();
                    continue;
                }
            case 5: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LimitShopItemConfig(), reader);
                    obj.UseItemNum = reader.ReadInt32();
                    continue;
                }
            case 6: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LimitShopItemConfig(), reader);
                    obj.BuyCount = reader.ReadInt32();
                    continue;
                }
            case 7: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LimitShopItemConfig(), reader);
                    obj.ActivityID = reader.ReadInt32();
                    continue;
                }
            // Any number above 7, or a non-positive one the header loop did not stop on, is
            // preserved as extension data.
            default: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LimitShopItemConfig(), reader);
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LimitShopItemConfig(), reader);
        return obj;
    }
    /// <summary>
    /// Writes ID and Lv as fields 1 and 2, then four reward slots as alternating id and count
    /// fields. Slot n uses field 2n+1 for the id and 2n+2 for the count, so ItemId3 lands on 7 and
    /// ItemNum3 on 8.
    /// </summary>
    private static void Write(tcgData.LvRewardConfig obj, ProtoBuf.ProtoWriter writer)
    {
        if(((object)obj).GetType() != typeof(tcgData.LvRewardConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.LvRewardConfig), ((object)obj).GetType());
        int num = (int)obj.ID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        int num2 = (int)obj.Lv;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
        int num3 = (int)obj.ItemId1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num3, writer);
        int num4 = (int)obj.ItemNum1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num4, writer);
        int num5 = (int)obj.ItemId2;
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num5, writer);
        int num6 = (int)obj.ItemNum2;
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num6, writer);
        int num7 = (int)obj.ItemId3;
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num7, writer);
        int num8 = (int)obj.ItemNum3;
        ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num8, writer);
        // All four slots are written every time, so an unused slot appears on the wire as explicit
        // zeros rather than being left out.
        int num9 = (int)obj.ItemId4;
        ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num9, writer);
        int num10 = (int)obj.ItemNum4;
        ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num10, writer);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Read side of the slot layout above, where a pair written as fields 5 and 6 lands in ItemId2
    /// and ItemNum2. The two halves of a slot are set independently, so a stream carrying only
    /// field 5 changes the id alone.
    /// </summary>
    private static tcgData.LvRewardConfig Read(tcgData.LvRewardConfig obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch(field) {
            case 1: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LvRewardConfig(), reader);
                    obj.ID = reader.ReadInt32();
                    continue;
                }
            case 2: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LvRewardConfig(), reader);
                    obj.Lv = reader.ReadInt32();
                    continue;
                }
            case 3: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LvRewardConfig(), reader);
                    obj.ItemId1 = reader.ReadInt32();
                    continue;
                }
            case 4: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LvRewardConfig(), reader);
                    obj.ItemNum1 = reader.ReadInt32();
                    continue;
                }
            case 5: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LvRewardConfig(), reader);
                    obj.ItemId2 = reader.ReadInt32();
                    continue;
                }
            case 6: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LvRewardConfig(), reader);
                    obj.ItemNum2 = reader.ReadInt32();
                    continue;
                }
            case 7: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LvRewardConfig(), reader);
                    obj.ItemId3 = reader.ReadInt32();
                    continue;
                }
            case 8: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LvRewardConfig(), reader);
                    obj.ItemNum3 = reader.ReadInt32();
                    continue;
                }
            case 9: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LvRewardConfig(), reader);
                    obj.ItemId4 = reader.ReadInt32();
                    continue;
                }
            case 10: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LvRewardConfig(), reader);
                    obj.ItemNum4 = reader.ReadInt32();
                    continue;
                }
            default: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LvRewardConfig(), reader);
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.LvRewardConfig(), reader);
        return obj;
    }
    /// <summary>
    /// Writes the integer ID as field 1 and the HEAD and MESSAGE strings as fields 2 and 3, leaving
    /// out either string when it is null.
    /// </summary>
    private static void Write(tcgData.MailRewardConfig obj, ProtoBuf.ProtoWriter writer)
    {
        if(((object)obj).GetType() != typeof(tcgData.MailRewardConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.MailRewardConfig), ((object)obj).GetType());
        int num = (int)obj.ID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        string str = (string)obj.HEAD;
        if (str != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(str, writer);
        }
        string str2 = (string)obj.MESSAGE;
        if (str2 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(str2, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads ID, HEAD and MESSAGE back from fields 1 to 3. A null string result keeps the current
    /// value, and any other field number becomes extension data.
    /// </summary>
    private static tcgData.MailRewardConfig Read(tcgData.MailRewardConfig obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch(field) {
            case 1: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MailRewardConfig(), reader);
                    obj.ID = reader.ReadInt32();
                    continue;
                }
            case 2: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MailRewardConfig(), reader);
                    string value = reader.ReadString();
                    if (value != null) obj.HEAD = value;
                    continue;
                }
            case 3: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MailRewardConfig(), reader);
                    string value = reader.ReadString();
                    if (value != null) obj.MESSAGE = value;
                    continue;
                }
            default: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MailRewardConfig(), reader);
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MailRewardConfig(), reader);
        return obj;
    }
    /// <summary>
    /// Writes sixteen integer fields and two string fields, in ascending field order. The strings
    /// Name and Comment sit at numbers 7 and 8, between the condition fields and the reward fields,
    /// and only they are left out, when null.
    /// </summary>
    private static void Write(tcgData.MainQuestConfig obj, ProtoBuf.ProtoWriter writer)
    {
        if(((object)obj).GetType() != typeof(tcgData.MainQuestConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.MainQuestConfig), ((object)obj).GetType());
        int num = (int)obj.GroupId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        int num2 = (int)obj.GroupNumber;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
        int num3 = (int)obj.Level;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num3, writer);
        int num4 = (int)obj.Condition;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num4, writer);
        int num5 = (int)obj.ConditionVar1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num5, writer);
        int num6 = (int)obj.ConditionNum;
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num6, writer);
        // A string is written with a byte-length prefix over its UTF-8 form. The header 0x3A for
        // field 7 is therefore followed by the encoded byte count, which exceeds the character
        // count whenever a character needs more than one byte.
        string str = (string)obj.Name;
        if (str != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(str, writer);
        }
        string str2 = (string)obj.Comment;
        if (str2 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(str2, writer);
        }
        // Reward ids and counts alternate from field 9 onward: Reward1 is 9 and RewardNum1 is 10,
        // through Reward4 at 15 and RewardNum4 at 16.
        int num7 = (int)obj.Reward1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num7, writer);
        int num8 = (int)obj.RewardNum1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num8, writer);
        int num9 = (int)obj.Reward2;
        ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num9, writer);
        int num10 = (int)obj.RewardNum2;
        ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num10, writer);
        int num11 = (int)obj.Reward3;
        ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num11, writer);
        int num12 = (int)obj.RewardNum3;
        ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num12, writer);
        int num13 = (int)obj.Reward4;
        ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num13, writer);
        // Field numbers from 16 up need a two-byte header. Field 16 with the Variant wire type
        // encodes as 128, written as the varint bytes 0x80 0x01, while field 15 still fits in the
        // single byte 0x78.
        int num14 = (int)obj.RewardNum4;
        ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num14, writer);
        // QuestEntry and QuestEntryParameter close the known fields at 17 and 18, and like the
        // other integers they are always written.
        int num15 = (int)obj.QuestEntry;
        ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num15, writer);
        int num16 = (int)obj.QuestEntryParameter;
        ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num16, writer);
        // Unknown fields kept on the object follow field 18, so they come after every known member
        // in the output.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
}
