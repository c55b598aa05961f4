// The part of the class between MainQuestConfig's Write and MultiShopConfig's Write, which the
// first commit does not hold: the Read and Write of each table in that stretch of knownTypes,
// following the field numbers of their contracts in tcgData, in the layout of the pieces beside it.
public sealed partial class tcgData_proto_ConfigSerializer0 : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Builds or fills a MainQuestConfig from the reader's current message. Each field header picks
    /// one property by its field number: 1 to 6 and 9 to 18 are read as 32-bit integers, and 7 and
    /// 8 as strings. When obj is passed in non-null, the fields found are merged onto it, and
    /// properties whose numbers don't appear keep their values. When obj is null, an instance is
    /// created on the first field and registered with the reader through NoteObject before any
    /// property is set.
    /// </summary>
    private static tcgData.MainQuestConfig Read(tcgData.MainQuestConfig obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the current message, which ends the loop. Every
        // case ends with continue, so control goes straight back for the next header. If a field
        // number repeats in the data, the later value overwrites the earlier one.
        while ((field = reader.ReadFieldHeader()) > 0) switch(field) {
            case 1: {
                    // The same null check opens every case because any field may come first in the
                    // data. Creating the instance here, and not before the loop, means an object
                    // passed in by the caller is never replaced.
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MainQuestConfig(), reader);
                    obj.GroupId = reader.ReadInt32();
                    continue;
                }
            case 2: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MainQuestConfig(), reader);
                    obj.GroupNumber = reader.ReadInt32();
                    continue;
                }
            case 3: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MainQuestConfig(), reader);
                    obj.Level = reader.ReadInt32();
                    continue;
                }
            case 4: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MainQuestConfig(), reader);
                    obj.Condition = reader.ReadInt32();
                    continue;
                }
            case 5: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MainQuestConfig(), reader);
                    obj.ConditionVar1 = reader.ReadInt32();
                    continue;
                }
            case 6: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MainQuestConfig(), reader);
                    obj.ConditionNum = reader.ReadInt32();
                    continue;
                }
            case 7: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MainQuestConfig(), reader);
                    // A string is assigned only when ReadString gives a non-null value, so Name
                    // otherwise keeps its prior value. An empty string is still assigned.
                    string value = reader.ReadString();
                    if (value != null) obj.Name = value;
                    continue;
                }
            case 8: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MainQuestConfig(), reader);
                    string value = reader.ReadString();
                    if (value != null) obj.Comment = value;
                    continue;
                }
            case 9: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MainQuestConfig(), reader);
                    // The reward pairs alternate through the numbers: Reward1 to Reward4 sit at 9,
                    // 11, 13 and 15, and RewardNum1 to RewardNum4 at 10, 12, 14 and 16.
                    obj.Reward1 = reader.ReadInt32();
                    continue;
                }
            case 10: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MainQuestConfig(), reader);
                    obj.RewardNum1 = reader.ReadInt32();
                    continue;
                }
            case 11: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MainQuestConfig(), reader);
                    obj.Reward2 = reader.ReadInt32();
                    continue;
                }
            case 12: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MainQuestConfig(), reader);
                    obj.RewardNum2 = reader.ReadInt32();
                    continue;
                }
            case 13: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MainQuestConfig(), reader);
                    obj.Reward3 = reader.ReadInt32();
                    continue;
                }
            case 14: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MainQuestConfig(), reader);
                    obj.RewardNum3 = reader.ReadInt32();
                    continue;
                }
            case 15: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MainQuestConfig(), reader);
                    obj.Reward4 = reader.ReadInt32();
                    continue;
                }
            case 16: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MainQuestConfig(), reader);
                    obj.RewardNum4 = reader.ReadInt32();
                    continue;
                }
            case 17: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MainQuestConfig(), reader);
                    obj.QuestEntry = reader.ReadInt32();
                    continue;
                }
            case 18: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MainQuestConfig(), reader);
                    obj.QuestEntryParameter = reader.ReadInt32();
                    continue;
                }
            // A number outside 1 to 18 goes to AppendExtensionData, which keeps the raw field in
            // the object's extension data instead of dropping it. The Write methods here emit such
            // fields again through ProtoWriter.AppendExtensionData, so they survive a read
            // followed by a write.
            default: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MainQuestConfig(), reader);
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        // This line is reached with obj still null only when the message had no fields and no
        // object was passed in. Creating one here means the method never returns null: a
        // zero-length message yields a MainQuestConfig with its constructor's values.
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MainQuestConfig(), reader);
        return obj;
    }
    /// <summary>
    /// Writes a MatchingConfig as fields in ascending number order: 1 (ID) and 4 (Alignment) as
    /// varints, 2 (Name) and 3 (Icon) as length-delimited strings, then any stored extension
    /// fields.
    /// </summary>
    private static void Write(tcgData.MatchingConfig obj, ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted. An instance of a derived class makes
        // ThrowUnexpectedSubtype throw before anything is written, so no part of it reaches the
        // writer.
        if(((object)obj).GetType() != typeof(tcgData.MatchingConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.MatchingConfig), ((object)obj).GetType());
        int num = (int)obj.ID;
        // Integer fields are written even when zero. Worked example: field 1 with the Variant wire
        // type has the tag (1 << 3) | 0 = 8, and an ID of 150 follows as the varint bytes 0x96
        // 0x01, three bytes in all.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        string str = (string)obj.Name;
        // A null string is left out entirely, so on read the property keeps whatever the
        // constructor or a passed-in object held. An empty string is still written, as a header
        // and a zero length. For field 2 the String wire type (2) gives the tag (2 << 3) | 2 = 18.
        if (str != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(str, writer);
        }
        string str2 = (string)obj.Icon;
        if (str2 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(str2, writer);
        }
        int num2 = (int)obj.Alignment;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
        // This comes after the known fields, so unknown fields captured by Read are written back
        // out unchanged at the end of the message.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads the layout that Write above produces, with integers at 1 and 4 and strings at 2 and 3.
    /// Because Write always emits fields 1 and 4, reading its output always sets ID and Alignment.
    /// </summary>
    private static tcgData.MatchingConfig Read(tcgData.MatchingConfig obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        // The case numbers must match the field numbers in Write; a mismatch would send the data
        // to the wrong property or into extension data without any error.
        while ((field = reader.ReadFieldHeader()) > 0) switch(field) {
            case 1: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MatchingConfig(), reader);
                    obj.ID = reader.ReadInt32();
                    continue;
                }
            case 2: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MatchingConfig(), reader);
                    string value = reader.ReadString();
                    if (value != null) obj.Name = value;
                    continue;
                }
            case 3: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MatchingConfig(), reader);
                    string value = reader.ReadString();
                    if (value != null) obj.Icon = value;
                    continue;
                }
            case 4: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MatchingConfig(), reader);
                    obj.Alignment = reader.ReadInt32();
                    continue;
                }
            default: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MatchingConfig(), reader);
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MatchingConfig(), reader);
        return obj;
    }
    /// <summary>
    /// Writes a MessageConfig as an always-present varint ID at field 1 followed by LocalMessage,
    /// InternationalMeassage and Color as strings 2 to 4, each one skipped when null. With all
    /// three strings null, the output holds only the ID field and any extension data.
    /// </summary>
    private static void Write(tcgData.MessageConfig obj, ProtoBuf.ProtoWriter writer)
    {
        if(((object)obj).GetType() != typeof(tcgData.MessageConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.MessageConfig), ((object)obj).GetType());
        int num = (int)obj.ID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        string str = (string)obj.LocalMessage;
        if (str != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(str, writer);
        }
        string str2 = (string)obj.InternationalMeassage;
        if (str2 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(str2, writer);
        }
        string str3 = (string)obj.Color;
        if (str3 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(str3, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads the MessageConfig layout. Field 1 is the only integer, and the three string cases
    /// share the same non-null guard, so a string absent from the data leaves its property as it
    /// was.
    /// </summary>
    private static tcgData.MessageConfig Read(tcgData.MessageConfig obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch(field) {
            case 1: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MessageConfig(), reader);
                    obj.ID = reader.ReadInt32();
                    continue;
                }
            case 2: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MessageConfig(), reader);
                    string value = reader.ReadString();
                    if (value != null) obj.LocalMessage = value;
                    continue;
                }
            case 3: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MessageConfig(), reader);
                    string value = reader.ReadString();
                    if (value != null) obj.InternationalMeassage = value;
                    continue;
                }
            case 4: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MessageConfig(), reader);
                    string value = reader.ReadString();
                    if (value != null) obj.Color = value;
                    continue;
                }
            default: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MessageConfig(), reader);
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MessageConfig(), reader);
        return obj;
    }
    /// <summary>
    /// Misc has no integer field: both the ID key and Value are strings. When both are null, Write
    /// emits only extension data, and reading that back gives a fresh Misc through the fallback
    /// after the Read loop.
    /// </summary>
    private static void Write(tcgData.Misc obj, ProtoBuf.ProtoWriter writer)
    {
        if(((object)obj).GetType() != typeof(tcgData.Misc)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.Misc), ((object)obj).GetType());
        string str = (string)obj.ID;
        if (str != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(str, writer);
        }
        string str2 = (string)obj.Value;
        if (str2 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(str2, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads the two Misc strings at fields 1 and 2. Any other number is kept as extension data, as
    /// in the other Read methods.
    /// </summary>
    private static tcgData.Misc Read(tcgData.Misc obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch(field) {
            case 1: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.Misc(), reader);
                    string value = reader.ReadString();
                    if (value != null) obj.ID = value;
                    continue;
                }
            case 2: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.Misc(), reader);
                    string value = reader.ReadString();
                    if (value != null) obj.Value = value;
                    continue;
                }
            default: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.Misc(), reader);
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.Misc(), reader);
        return obj;
    }
    /// <summary>
    /// Writes MonthSignInConfig as four varints that are always present. Worked example: Month 3,
    /// Day 15, ItemId 1001 and ItemNum 2 give tag 8 then 3, tag 16 then 15, tag 24 then 0xE9 0x07,
    /// and tag 32 then 2, for nine bytes before any extension data.
    /// </summary>
    private static void Write(tcgData.MonthSignInConfig obj, ProtoBuf.ProtoWriter writer)
    {
        if(((object)obj).GetType() != typeof(tcgData.MonthSignInConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.MonthSignInConfig), ((object)obj).GetType());
        int num = (int)obj.Month;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        int num2 = (int)obj.Day;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
        int num3 = (int)obj.ItemId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num3, writer);
        int num4 = (int)obj.ItemNum;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num4, writer);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads Month, Day, ItemId and ItemNum from fields 1 to 4 as 32-bit integers. Fields missing
    /// from the data leave the existing or constructor values in place.
    /// </summary>
    private static tcgData.MonthSignInConfig Read(tcgData.MonthSignInConfig obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch(field) {
            case 1: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MonthSignInConfig(), reader);
                    obj.Month = reader.ReadInt32();
                    continue;
                }
            case 2: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MonthSignInConfig(), reader);
                    obj.Day = reader.ReadInt32();
                    continue;
                }
            case 3: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MonthSignInConfig(), reader);
                    obj.ItemId = reader.ReadInt32();
                    continue;
                }
            case 4: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MonthSignInConfig(), reader);
                    obj.ItemNum = reader.ReadInt32();
                    continue;
                }
            default: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MonthSignInConfig(), reader);
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MonthSignInConfig(), reader);
        return obj;
    }
    /// <summary>
    /// Writes MonthSignInExtraConfig's lower-case members month, extraItemID and extraNum as varint
    /// fields 1 to 3. All three are always written, zero included.
    /// </summary>
    private static void Write(tcgData.MonthSignInExtraConfig obj, ProtoBuf.ProtoWriter writer)
    {
        if(((object)obj).GetType() != typeof(tcgData.MonthSignInExtraConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.MonthSignInExtraConfig), ((object)obj).GetType());
        int num = (int)obj.month;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        int num2 = (int)obj.extraItemID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
        int num3 = (int)obj.extraNum;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num3, writer);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads fields 1 to 3 back into month, extraItemID and extraNum. This must stay in step with
    /// the Write just above it.
    /// </summary>
    private static tcgData.MonthSignInExtraConfig Read(tcgData.MonthSignInExtraConfig obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch(field) {
            case 1: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MonthSignInExtraConfig(), reader);
                    obj.month = reader.ReadInt32();
                    continue;
                }
            case 2: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MonthSignInExtraConfig(), reader);
                    obj.extraItemID = reader.ReadInt32();
                    continue;
                }
            case 3: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MonthSignInExtraConfig(), reader);
                    obj.extraNum = reader.ReadInt32();
                    continue;
                }
            default: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MonthSignInExtraConfig(), reader);
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MonthSignInExtraConfig(), reader);
        return obj;
    }
    /// <summary>
    /// Writes MuiltiPointConfig (the type name as it stands) as ID, WinPoint and LosePoint at
    /// fields 1 to 3. WriteInt32 with the Variant wire type writes a negative value sign-extended
    /// to 64 bits, so a LosePoint of -1 takes ten bytes after its tag, and ReadInt32 restores it to
    /// -1.
    /// </summary>
    private static void Write(tcgData.MuiltiPointConfig obj, ProtoBuf.ProtoWriter writer)
    {
        if(((object)obj).GetType() != typeof(tcgData.MuiltiPointConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.MuiltiPointConfig), ((object)obj).GetType());
        int num = (int)obj.ID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        int num2 = (int)obj.WinPoint;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
        int num3 = (int)obj.LosePoint;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num3, writer);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads ID, WinPoint and LosePoint back from fields 1 to 3. Repeated numbers keep the last
    /// value read.
    /// </summary>
    private static tcgData.MuiltiPointConfig Read(tcgData.MuiltiPointConfig obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch(field) {
            case 1: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MuiltiPointConfig(), reader);
                    obj.ID = reader.ReadInt32();
                    continue;
                }
            case 2: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MuiltiPointConfig(), reader);
                    obj.WinPoint = reader.ReadInt32();
                    continue;
                }
            case 3: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MuiltiPointConfig(), reader);
                    obj.LosePoint = reader.ReadInt32();
                    continue;
                }
            default: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MuiltiPointConfig(), reader);
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MuiltiPointConfig(), reader);
        return obj;
    }
    /// <summary>
    /// Writes MultiLanguageConfig with only string fields: the ID key at 1, ZH_CN at 2 and KR at 3,
    /// each present only when non-null. This keeps the difference between null, which is omitted,
    /// and empty, which is written with a zero length.
    /// </summary>
    private static void Write(tcgData.MultiLanguageConfig obj, ProtoBuf.ProtoWriter writer)
    {
        if(((object)obj).GetType() != typeof(tcgData.MultiLanguageConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.MultiLanguageConfig), ((object)obj).GetType());
        string str = (string)obj.ID;
        if (str != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(str, writer);
        }
        string str2 = (string)obj.ZH_CN;
        if (str2 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(str2, writer);
        }
        string str3 = (string)obj.KR;
        if (str3 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(str3, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads ID, ZH_CN and KR from fields 1 to 3. A string that is missing from the data leaves the
    /// property untouched.
    /// </summary>
    private static tcgData.MultiLanguageConfig Read(tcgData.MultiLanguageConfig obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch(field) {
            case 1: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MultiLanguageConfig(), reader);
                    string value = reader.ReadString();
                    if (value != null) obj.ID = value;
                    continue;
                }
            case 2: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MultiLanguageConfig(), reader);
                    string value = reader.ReadString();
                    if (value != null) obj.ZH_CN = value;
                    continue;
                }
            case 3: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MultiLanguageConfig(), reader);
                    string value = reader.ReadString();
                    if (value != null) obj.KR = value;
                    continue;
                }
            default: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MultiLanguageConfig(), reader);
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MultiLanguageConfig(), reader);
        return obj;
    }
    /// <summary>
    /// Writes MultiRefreshConfig as two always-present varints, ID at 1 and Cost at 2, followed by
    /// any extension data.
    /// </summary>
    private static void Write(tcgData.MultiRefreshConfig obj, ProtoBuf.ProtoWriter writer)
    {
        if(((object)obj).GetType() != typeof(tcgData.MultiRefreshConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.MultiRefreshConfig), ((object)obj).GetType());
        int num = (int)obj.ID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        int num2 = (int)obj.Cost;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads ID and Cost from fields 1 and 2. An empty message still returns a new instance through
    /// the fallback after the loop.
    /// </summary>
    private static tcgData.MultiRefreshConfig Read(tcgData.MultiRefreshConfig obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch(field) {
            case 1: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MultiRefreshConfig(), reader);
                    obj.ID = reader.ReadInt32();
                    continue;
                }
            case 2: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MultiRefreshConfig(), reader);
                    obj.Cost = reader.ReadInt32();
                    continue;
                }
            default: {
                    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MultiRefreshConfig(), reader);
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.MultiRefreshConfig(), reader);
        return obj;
    }
}
