public sealed partial class tcgData_proto_ConfigSerializer0 : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Emits each SE_Config member as a protobuf field in ascending field-number order (1 through
    /// 9), then appends any stored unknown fields; the Read below must use the same numbers and
    /// wire types to round-trip.
    /// </summary>
    private static void Write(tcgData.SE_Config _, ProtoBuf.ProtoWriter dest)
    {
        // The exact-type check rejects derived instances, because this writer only knows the
        // SE_Config members and would silently drop fields added by a subclass.
        if (_.GetType() != typeof(tcgData.SE_Config)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.SE_Config), _.GetType());
        // Int fields are written even when they hold zero, so the output always carries these
        // headers. For example, ID = 5 becomes header byte 0x08 ((1 << 3) | Variant 0) followed by
        // 0x05.
        int tmp0 = _.ID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp0, dest);
        // String fields are written only when non-null, so a null Prefab_Name leaves no field 2 on
        // the wire, while an empty string still writes header 0x12 ((2 << 3) | String 2) with
        // length 0.
        string tmp1 = _.Prefab_Name;
        if ((object)tmp1 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(tmp1, dest);
        }
        // Delay and the following ints use Variant encoding. A negative value is sign-extended to
        // 64 bits under the protobuf varint rule, so -1 costs ten bytes instead of one.
        int tmp2 = _.Delay;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp2, dest);
        int tmp3 = _.Loop;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp3, dest);
        int tmp4 = _.AOE_Type;
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp4, dest);
        string tmp5 = _.Sound;
        if ((object)tmp5 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(tmp5, dest);
        }
        int tmp6 = _.Black;
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp6, dest);
        int tmp7 = _.Turn;
        ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp7, dest);
        string tmp8 = _.Shake;
        if ((object)tmp8 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(tmp8, dest);
        }
        // Writes back any unknown fields that Read captured into the object's extension data, so
        // fields this model does not list survive a read-write cycle.
        ProtoBuf.ProtoWriter.AppendExtensionData(_, dest);
    }
    /// <summary>
    /// Merges fields from source into instance, creating a new SE_Config only when instance is
    /// null. Fields absent from the stream keep whatever value the passed-in instance already had.
    /// </summary>
    private static tcgData.SE_Config Read(tcgData.SE_Config instance, ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader yields each field number in turn and returns a value of zero or less at
        // the end of the message, which ends the loop. Field order on the wire does not matter,
        // and a repeated scalar field overwrites, so the last occurrence wins.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // Lazily creates the target on the first field and registers it with the
                    // reader through NoteObject before any member is set; every case repeats this
                    // guard because any field may arrive first.
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.SE_Config(), source);
                    instance.ID = source.ReadInt32();
                    break;
                case 2:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.SE_Config(), source);
                    string tmp0 = source.ReadString();
                    // A null string result leaves the existing Prefab_Name untouched rather than
                    // clearing it, so merging never nulls a value that is already set.
                    if ((object)tmp0 != null)
                        instance.Prefab_Name = tmp0;
                    break;
                case 3:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.SE_Config(), source);
                    instance.Delay = source.ReadInt32();
                    break;
                case 4:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.SE_Config(), source);
                    instance.Loop = source.ReadInt32();
                    break;
                case 5:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.SE_Config(), source);
                    instance.AOE_Type = source.ReadInt32();
                    break;
                case 6:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.SE_Config(), source);
                    string tmp1 = source.ReadString();
                    if ((object)tmp1 != null)
                        instance.Sound = tmp1;
                    break;
                case 7:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.SE_Config(), source);
                    instance.Black = source.ReadInt32();
                    break;
                case 8:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.SE_Config(), source);
                    instance.Turn = source.ReadInt32();
                    break;
                case 9:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.SE_Config(), source);
                    string tmp2 = source.ReadString();
                    if ((object)tmp2 != null)
                        instance.Shake = tmp2;
                    break;
                default:
                    // Any field number outside 1–9 is kept as raw extension data on the instance
                    // instead of being discarded; Write later replays it through
                    // AppendExtensionData.
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.SE_Config(), source);
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        // An empty message, where the loop never runs, still returns a fresh registered SE_Config
        // rather than null.
        if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.SE_Config(), source);
        return instance;
    }
    /// <summary>
    /// Writes SFXSound fields 1–4. ID and Path are strings here and are skipped when null, while
    /// delay and start are ints and are always written.
    /// </summary>
    private static void Write(tcgData.SFXSound _, ProtoBuf.ProtoWriter dest)
    {
        if (_.GetType() != typeof(tcgData.SFXSound)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.SFXSound), _.GetType());
        string tmp0 = _.ID;
        if ((object)tmp0 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(tmp0, dest);
        }
        string tmp1 = _.Path;
        if ((object)tmp1 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(tmp1, dest);
        }
        // A zero delay is still emitted. For example, delay = 0 produces header 0x18 ((3 << 3) |
        // 0) and value byte 0x00.
        int tmp2 = _.delay;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp2, dest);
        int tmp3 = _.start;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp3, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(_, dest);
    }
    /// <summary>
    /// Uses the same lazy-create-and-merge pattern as the SE_Config reader. Field 1 here is a
    /// string ID, so its wire type differs from the int ID that SE_Config uses under the same
    /// number.
    /// </summary>
    private static tcgData.SFXSound Read(tcgData.SFXSound instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.SFXSound(), source);
                    string tmp0 = source.ReadString();
                    if ((object)tmp0 != null)
                        instance.ID = tmp0;
                    break;
                case 2:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.SFXSound(), source);
                    string tmp1 = source.ReadString();
                    if ((object)tmp1 != null)
                        instance.Path = tmp1;
                    break;
                case 3:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.SFXSound(), source);
                    instance.delay = source.ReadInt32();
                    break;
                case 4:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.SFXSound(), source);
                    instance.start = source.ReadInt32();
                    break;
                default:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.SFXSound(), source);
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.SFXSound(), source);
        return instance;
    }
    /// <summary>
    /// Enums declares no serialized members, so writing it emits only whatever unknown fields it
    /// carried from a previous read.
    /// </summary>
    private static void Write(tcgData.Enums _, ProtoBuf.ProtoWriter dest)
    {
        if (_.GetType() != typeof(tcgData.Enums)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.Enums), _.GetType());
        // For an object that was never read from a stream, this writes nothing, and the message is
        // empty.
        ProtoBuf.ProtoWriter.AppendExtensionData(_, dest);
    }
    /// <summary>
    /// With no known fields, every field header is routed to extension data, so the whole message
    /// is preserved opaquely.
    /// </summary>
    private static tcgData.Enums Read(tcgData.Enums instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // No switch is needed here because every field number takes the same path; the object
            // is still created on the first field so that extension data has a target.
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.Enums(), source);
            source.AppendExtensionData(instance);
        }
        if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.Enums(), source);
        return instance;
    }
    /// <summary>
    /// TFloat carries one member, v, which is declared int and written as field 1 with Variant
    /// encoding.
    /// </summary>
    private static void Write(tcgData.TFloat _, ProtoBuf.ProtoWriter dest)
    {
        if (_.GetType() != typeof(tcgData.TFloat)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.TFloat), _.GetType());
        // v is always written, even when zero, so a TFloat message is at least two bytes (0x08
        // followed by the value).
        int tmp0 = _.v;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp0, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(_, dest);
    }
    /// <summary>
    /// Reads field 1 into v and keeps any other field as extension data. An empty message yields a
    /// new TFloat with v at its default.
    /// </summary>
    private static tcgData.TFloat Read(tcgData.TFloat instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.TFloat(), source);
                    instance.v = source.ReadInt32();
                    break;
                default:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.TFloat(), source);
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.TFloat(), source);
        return instance;
    }
    /// <summary>
    /// TTFloat has the same layout as TFloat, a single int v in field 1, so both produce identical
    /// bytes for the same value.
    /// </summary>
    private static void Write(tcgData.TTFloat _, ProtoBuf.ProtoWriter dest)
    {
        if (_.GetType() != typeof(tcgData.TTFloat)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.TTFloat), _.GetType());
        int tmp0 = _.v;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp0, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(_, dest);
    }
    /// <summary>
    /// Mirrors the TFloat reader; the two readers differ only in the type they construct.
    /// </summary>
    private static tcgData.TTFloat Read(tcgData.TTFloat instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.TTFloat(), source);
                    instance.v = source.ReadInt32();
                    break;
                default:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.TTFloat(), source);
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.TTFloat(), source);
        return instance;
    }
    /// <summary>
    /// Writes ID (1), KeyWord (2) and ErrorID (3). KeyWord is omitted when null, while both ints
    /// are always present.
    /// </summary>
    private static void Write(tcgData.ShieldSymbolConfig _, ProtoBuf.ProtoWriter dest)
    {
        if (_.GetType() != typeof(tcgData.ShieldSymbolConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ShieldSymbolConfig), _.GetType());
        int tmp0 = _.ID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp0, dest);
        string tmp1 = _.KeyWord;
        if ((object)tmp1 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(tmp1, dest);
        }
        int tmp2 = _.ErrorID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp2, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(_, dest);
    }
    /// <summary>
    /// Merges ID, KeyWord and ErrorID into instance. A null KeyWord read keeps the previous value,
    /// and other field numbers go to extension data.
    /// </summary>
    private static tcgData.ShieldSymbolConfig Read(tcgData.ShieldSymbolConfig instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.ShieldSymbolConfig(), source);
                    instance.ID = source.ReadInt32();
                    break;
                case 2:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.ShieldSymbolConfig(), source);
                    string tmp0 = source.ReadString();
                    if ((object)tmp0 != null)
                        instance.KeyWord = tmp0;
                    break;
                case 3:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.ShieldSymbolConfig(), source);
                    instance.ErrorID = source.ReadInt32();
                    break;
                default:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.ShieldSymbolConfig(), source);
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.ShieldSymbolConfig(), source);
        return instance;
    }
    /// <summary>
    /// Uses the same field numbers and wire types as the ShieldSymbolConfig writer, so the bytes of
    /// one type decode cleanly as the other.
    /// </summary>
    private static void Write(tcgData.ShieldWordConfig _, ProtoBuf.ProtoWriter dest)
    {
        if (_.GetType() != typeof(tcgData.ShieldWordConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ShieldWordConfig), _.GetType());
        int tmp0 = _.ID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp0, dest);
        string tmp1 = _.KeyWord;
        if ((object)tmp1 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(tmp1, dest);
        }
        int tmp2 = _.ErrorID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp2, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(_, dest);
    }
    /// <summary>
    /// Shares its field mapping with the ShieldSymbolConfig reader, and only the constructed type
    /// differs.
    /// </summary>
    private static tcgData.ShieldWordConfig Read(tcgData.ShieldWordConfig instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.ShieldWordConfig(), source);
                    instance.ID = source.ReadInt32();
                    break;
                case 2:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.ShieldWordConfig(), source);
                    string tmp0 = source.ReadString();
                    if ((object)tmp0 != null)
                        instance.KeyWord = tmp0;
                    break;
                case 3:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.ShieldWordConfig(), source);
                    instance.ErrorID = source.ReadInt32();
                    break;
                default:
                    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.ShieldWordConfig(), source);
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new tcgData.ShieldWordConfig(), source);
        return instance;
    }
    /// <summary>
    /// Writes all 22 ShopCardConfig members in field-number order, with strings skipped when null
    /// and every int always emitted, then appends the extension data.
    /// </summary>
    private static void Write(tcgData.ShopCardConfig _, ProtoBuf.ProtoWriter dest)
    {
        // As in the other writers, a subclass instance throws instead of being written with only
        // the base members.
        if (_.GetType() != typeof(tcgData.ShopCardConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ShopCardConfig), _.GetType());
        int tmp0 = _.ID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp0, dest);
        string tmp1 = _.Name;
        if ((object)tmp1 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(tmp1, dest);
        }
        int tmp2 = _.DepositID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp2, dest);
        int tmp3 = _.ShowType;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp3, dest);
        // Rmb and Gold are plain int32 varints, so fractional amounts cannot be represented, and
        // negatives cost ten bytes each.
        int tmp4 = _.Rmb;
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp4, dest);
        int tmp5 = _.Gold;
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp5, dest);
        int tmp6 = _.Recommend;
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp6, dest);
        // CardList is serialized as one length-prefixed string. Any inner structure is left to
        // whoever builds or parses the string, and the writer does not inspect it.
        string tmp7 = _.CardList;
        if ((object)tmp7 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(tmp7, dest);
        }
        // Item1–Item4 and ItemNum1–ItemNum4 alternate across field numbers 9 to 16, so each ItemN
        // sits directly before its ItemNumN on the wire.
        int tmp8 = _.Item1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp8, dest);
        int tmp9 = _.ItemNum1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp9, dest);
        int tmp10 = _.Item2;
        ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp10, dest);
        int tmp11 = _.ItemNum2;
        ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp11, dest);
        int tmp12 = _.Item3;
        ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp12, dest);
        int tmp13 = _.ItemNum3;
        ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp13, dest);
        int tmp14 = _.Item4;
        ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp14, dest);
        // From field 16 on, headers need two bytes. Field 16 with Variant is 128, which encodes as
        // 0x80 0x01, whereas field 15 gives 120, which fits in the single byte 0x78.
        int tmp15 = _.ItemNum4;
        ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp15, dest);
        int tmp16 = _.BagType;
        ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp16, dest);
        // BagSprite (18) and BagSpine (19) are independent: either may be null and omitted while
        // the other is still written.
        string tmp17 = _.BagSprite;
        if ((object)tmp17 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(tmp17, dest);
        }
        string tmp18 = _.BagSpine;
        if ((object)tmp18 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(tmp18, dest);
        }
        int tmp19 = _.Group;
        ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp19, dest);
        // UIStyle (21) and Bg (22) follow the same null-skip rule. A whitespace or empty value is
        // still written, because only a null reference is checked.
        string tmp20 = _.UIStyle;
        if ((object)tmp20 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(tmp20, dest);
        }
        string tmp21 = _.Bg;
        if ((object)tmp21 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(tmp21, dest);
        }
        // Appended after all known fields, so unknown fields from an earlier read reappear at the
        // end of the message regardless of their original position.
        ProtoBuf.ProtoWriter.AppendExtensionData(_, dest);
    }
}
