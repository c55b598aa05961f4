/*
 * Converts several game configuration record types to and from protobuf wire format, as static
 * members of a partial TypeModel. Each Read pulls field headers from a ProtoReader until the
 * header is zero or less, and switches on the field number to set one property. It creates the
 * target instance lazily when the first field arrives, so a caller may pass null or an existing
 * instance to merge into. Each Write rejects subtypes, emits integer fields unconditionally and
 * string fields only when non-null, in ascending field-number order, and then appends extension
 * data. Unknown field numbers met by Read are kept as extension data, which a Write for the same
 * type emits again.
 */
using tcgData;
using ProtoBuf.Meta;

public sealed partial class tcgData_proto_ConfigSerializer0 : TypeModel
{
    #pragma warning disable CS1591, CS0612, CS0618, CA1812, CA1062, IDE0079

    /// <summary>
    /// Fills a FavorHeroConfig from the reader, merging into obj when one is passed in. Field
    /// numbers 1 to 17 map to properties, and any other number is stored as extension data. For
    /// example, a message holding field 2 and then field 5 sets Lv and then FavorTalk on a fresh
    /// instance, and leaves every other property as the constructor set it.
    /// </summary>
    private static global::tcgData.FavorHeroConfig Read(global::tcgData.FavorHeroConfig obj, ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader yields the next field number, and a result of zero or less ends the loop
        // at the end of the message. If a number appears twice, the property is simply assigned
        // again, so the later value wins.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // The null check is repeated in every case so that the instance is created
                    // only once a field has arrived. NoteObject is called with the new instance
                    // before any of its fields are read.
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorHeroConfig(), source);
                    // ReadInt32 decodes the varint payload for this field. It must consume the
                    // whole value so that the next ReadFieldHeader starts on a header.
                    obj.ID = source.ReadInt32();
                    break;
                case 2:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorHeroConfig(), source);
                    obj.Lv = source.ReadInt32();
                    break;
                case 3:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorHeroConfig(), source);
                    obj.Exp = source.ReadInt32();
                    break;
                case 4:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorHeroConfig(), source);
                    obj.StoryId = source.ReadInt32();
                    break;
                case 5:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorHeroConfig(), source);
                    {
                        // If ReadString yields null, nothing is assigned, so the property keeps
                        // the value it had in a merged instance or from the constructor.
                        var recursed = source.ReadString();
                        if (recursed is not null) obj.FavorTalk = recursed;
                    }
                    break;
                case 6:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorHeroConfig(), source);
                    obj.UnlockEvent = source.ReadInt32();
                    break;
                case 7:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorHeroConfig(), source);
                    // The reward id and count pairs use consecutive field numbers, with the id on
                    // the odd number and the count on the next even one: RewardId1 is 7 and
                    // RewardNum1 is 8, up to RewardId3 at 11 and RewardNum3 at 12.
                    obj.RewardId1 = source.ReadInt32();
                    break;
                case 8:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorHeroConfig(), source);
                    obj.RewardNum1 = source.ReadInt32();
                    break;
                case 9:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorHeroConfig(), source);
                    obj.RewardId2 = source.ReadInt32();
                    break;
                case 10:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorHeroConfig(), source);
                    obj.RewardNum2 = source.ReadInt32();
                    break;
                case 11:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorHeroConfig(), source);
                    obj.RewardId3 = source.ReadInt32();
                    break;
                case 12:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorHeroConfig(), source);
                    obj.RewardNum3 = source.ReadInt32();
                    break;
                case 13:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorHeroConfig(), source);
                    {
                        var recursed = source.ReadString();
                        // DateTitle is field 13 here but field 6 in FavorStoryConfig. Numbers are
                        // scoped to each type, so a message of one type cannot be read with the
                        // other's Read.
                        if (recursed is not null) obj.DateTitle = recursed;
                    }
                    break;
                case 14:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorHeroConfig(), source);
                    {
                        var recursed = source.ReadString();
                        if (recursed is not null) obj.BindTitle = recursed;
                    }
                    break;
                case 15:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorHeroConfig(), source);
                    obj.TrainStage = source.ReadInt32();
                    break;
                case 16:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorHeroConfig(), source);
                    obj.EmotionId = source.ReadInt32();
                    break;
                case 17:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorHeroConfig(), source);
                    {
                        var recursed = source.ReadString();
                        if (recursed is not null) obj.UnlockFeature = recursed;
                    }
                    break;
                default:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorHeroConfig(), source);
                    // Unrecognised field numbers are appended to obj's extension data rather than
                    // discarded. This is why obj must exist before the call, even when the unknown
                    // field is the first one in the message.
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        // An empty message never enters the switch, so the instance is created here. This
        // guarantees a non-null result even when no fields were present.
        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorHeroConfig(), source);
        return obj;
    }
    /// <summary>
    /// Serializes a FavorStoryConfig as fields 1 to 8. The field numbers and wire types here must
    /// match those in the FavorStoryConfig Read, or a round trip would put values into the wrong
    /// properties.
    /// </summary>
    private static void Write(global::tcgData.FavorStoryConfig obj, ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted; for a derived instance, ThrowUnexpectedSubtype is
        // called. Only the properties listed below are written, so members added by a subtype
        // would never reach the stream.
        if (obj.GetType() != typeof(global::tcgData.FavorStoryConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.FavorStoryConfig), obj.GetType());

        int num = obj.ID;
        // Integer fields are written even when their value is zero, so every message carries
        // fields 1 to 4. Variant wire type pairs with WriteInt32's varint encoding, in which a
        // negative value such as -1 takes ten bytes.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        int num2 = obj.HeroId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
        int num3 = obj.FavorLevel;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
        int num4 = obj.StoryId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
        // A null string field is omitted entirely, and Read then leaves that property untouched.
        // An empty string is not null, so it is still written, as a zero-length field.
        string text = obj.NormalStoryId;
        if (text is not null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(text, dest);
        }
        text = obj.DateTitle;
        if (text is not null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(text, dest);
        }
        text = obj.BindTitle;
        if (text is not null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(text, dest);
        }
        text = obj.NormalTitle;
        if (text is not null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(text, dest);
        }

        // Extension data that Read collected from unknown field numbers is written last, after all
        // the known fields.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads a FavorStoryConfig using the numbering of its Write: fields 1 to 4 are integers, 5 to
    /// 8 are strings, and any other number becomes extension data. When obj is null, an instance is
    /// created at the first field, or at the end if there were none.
    /// </summary>
    private static global::tcgData.FavorStoryConfig Read(global::tcgData.FavorStoryConfig obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorStoryConfig(), source);
                    obj.ID = source.ReadInt32();
                    break;
                case 2:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorStoryConfig(), source);
                    obj.HeroId = source.ReadInt32();
                    break;
                case 3:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorStoryConfig(), source);
                    obj.FavorLevel = source.ReadInt32();
                    break;
                case 4:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorStoryConfig(), source);
                    obj.StoryId = source.ReadInt32();
                    break;
                case 5:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorStoryConfig(), source);
                    {
                        var recursed = source.ReadString();
                        // NormalStoryId arrives as a string on field 5, while StoryId is an
                        // integer on field 4. The two are read and assigned independently.
                        if (recursed is not null) obj.NormalStoryId = recursed;
                    }
                    break;
                case 6:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorStoryConfig(), source);
                    {
                        var recursed = source.ReadString();
                        // DateTitle and BindTitle here are fields 6 and 7, not the 13 and 14 used
                        // by FavorHeroConfig.
                        if (recursed is not null) obj.DateTitle = recursed;
                    }
                    break;
                case 7:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorStoryConfig(), source);
                    {
                        var recursed = source.ReadString();
                        if (recursed is not null) obj.BindTitle = recursed;
                    }
                    break;
                case 8:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorStoryConfig(), source);
                    {
                        var recursed = source.ReadString();
                        if (recursed is not null) obj.NormalTitle = recursed;
                    }
                    break;
                default:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorStoryConfig(), source);
                    // Fields this method does not name are not lost: they are kept on obj, and the
                    // FavorStoryConfig Write appends them again.
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        // Gives an empty message a non-null, default-constructed result.
        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorStoryConfig(), source);
        return obj;
    }
    /// <summary>
    /// Writes a FavorTalkConfig with its four string fields first, as fields 1 to 4, and its two
    /// integers last, as fields 5 and 6. The order on the wire follows the field numbers.
    /// </summary>
    private static void Write(global::tcgData.FavorTalkConfig obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::tcgData.FavorTalkConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.FavorTalkConfig), obj.GetType());

        // The single local text is reused for each string property, and each null check applies to
        // the value just loaded into it.
        string text = obj.TalkGroup;
        if (text is not null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(text, dest);
        }
        text = obj.TalkTXT;
        if (text is not null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(text, dest);
        }
        text = obj.Sound;
        if (text is not null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(text, dest);
        }
        text = obj.FaceIcon;
        if (text is not null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(text, dest);
        }
        // Usage and Part are always written, zero included. A message from this method therefore
        // contains at least fields 5 and 6, even when every string is null.
        int num = obj.Usage;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        int num2 = obj.Part;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);

        // Unknown fields preserved by the FavorTalkConfig Read are appended after Part.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads a FavorTalkConfig. Because its Write skips null strings, a valid message may begin at
    /// field 5, and the lazy creation in each case handles that as easily as field 1.
    /// </summary>
    private static global::tcgData.FavorTalkConfig Read(global::tcgData.FavorTalkConfig obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorTalkConfig(), source);
                    {
                        var recursed = source.ReadString();
                        // A null from ReadString leaves TalkGroup unchanged. The same rule holds
                        // for TalkTXT, Sound and FaceIcon below.
                        if (recursed is not null) obj.TalkGroup = recursed;
                    }
                    break;
                case 2:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorTalkConfig(), source);
                    {
                        var recursed = source.ReadString();
                        if (recursed is not null) obj.TalkTXT = recursed;
                    }
                    break;
                case 3:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorTalkConfig(), source);
                    {
                        var recursed = source.ReadString();
                        if (recursed is not null) obj.Sound = recursed;
                    }
                    break;
                case 4:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorTalkConfig(), source);
                    {
                        var recursed = source.ReadString();
                        if (recursed is not null) obj.FaceIcon = recursed;
                    }
                    break;
                case 5:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorTalkConfig(), source);
                    // Usage and Part are plain int32 varints; the value read replaces whatever the
                    // merged instance held.
                    obj.Usage = source.ReadInt32();
                    break;
                case 6:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorTalkConfig(), source);
                    obj.Part = source.ReadInt32();
                    break;
                default:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorTalkConfig(), source);
                    // Any field number above 6, or not otherwise listed, is kept as extension data
                    // on obj.
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        // Ensures that a message with no fields still yields an instance.
        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FavorTalkConfig(), source);
        return obj;
    }
    /// <summary>
    /// Writes a FirstRmb: ID as field 1, the Icon and CardIcon strings as fields 2 and 3, then six
    /// item and count pairs. ItemN takes field 2N+2 and ItemNumN takes 2N+3, so Item4 is field 10
    /// and ItemNum4 is field 11.
    /// </summary>
    private static void Write(global::tcgData.FirstRmb obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::tcgData.FirstRmb))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.FirstRmb), obj.GetType());

        // ID is written even when it is zero, like every integer field in this method.
        int num = obj.ID;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        // Icon and CardIcon are skipped when null, and the FirstRmb Read then leaves those
        // properties as they are.
        string text = obj.Icon;
        if (text is not null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(text, dest);
        }
        text = obj.CardIcon;
        if (text is not null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(text, dest);
        }
        // Every item slot is written even when its id and count are both zero, so each message
        // carries all twelve pair fields, 4 through 15.
        int num2 = obj.Item1;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
        int num3 = obj.ItemNum1;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
        int num4 = obj.Item2;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
        int num5 = obj.ItemNum2;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num5, dest);
        int num6 = obj.Item3;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num6, dest);
        int num7 = obj.ItemNum3;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num7, dest);
        int num8 = obj.Item4;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num8, dest);
        int num9 = obj.ItemNum4;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num9, dest);
        int num10 = obj.Item5;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num10, dest);
        int num11 = obj.ItemNum5;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num11, dest);
        int num12 = obj.Item6;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num12, dest);
        int num13 = obj.ItemNum6;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num13, dest);

        // Extension data from unknown fields is appended after field 15.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads a FirstRmb using the same numbering as its Write. An item id and its count are
    /// separate fields, so a message holding only field 4 sets Item1 and leaves ItemNum1 as it was.
    /// </summary>
    private static global::tcgData.FirstRmb Read(global::tcgData.FirstRmb obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FirstRmb(), source);
                    obj.ID = source.ReadInt32();
                    break;
                case 2:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FirstRmb(), source);
                    {
                        var recursed = source.ReadString();
                        if (recursed is not null) obj.Icon = recursed;
                    }
                    break;
                case 3:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FirstRmb(), source);
                    {
                        var recursed = source.ReadString();
                        if (recursed is not null) obj.CardIcon = recursed;
                    }
                    break;
                case 4:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FirstRmb(), source);
                    // Item ids sit on even field numbers 4 to 14 and their counts on the odd
                    // numbers 5 to 15 that follow them.
                    obj.Item1 = source.ReadInt32();
                    break;
                case 5:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FirstRmb(), source);
                    obj.ItemNum1 = source.ReadInt32();
                    break;
                case 6:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FirstRmb(), source);
                    obj.Item2 = source.ReadInt32();
                    break;
                case 7:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FirstRmb(), source);
                    obj.ItemNum2 = source.ReadInt32();
                    break;
                case 8:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FirstRmb(), source);
                    obj.Item3 = source.ReadInt32();
                    break;
                case 9:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FirstRmb(), source);
                    obj.ItemNum3 = source.ReadInt32();
                    break;
                case 10:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FirstRmb(), source);
                    obj.Item4 = source.ReadInt32();
                    break;
                case 11:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FirstRmb(), source);
                    obj.ItemNum4 = source.ReadInt32();
                    break;
                case 12:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FirstRmb(), source);
                    obj.Item5 = source.ReadInt32();
                    break;
                case 13:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FirstRmb(), source);
                    obj.ItemNum5 = source.ReadInt32();
                    break;
                case 14:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FirstRmb(), source);
                    obj.Item6 = source.ReadInt32();
                    break;
                case 15:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FirstRmb(), source);
                    obj.ItemNum6 = source.ReadInt32();
                    break;
                default:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FirstRmb(), source);
                    // Unknown fields are kept on obj so that the FirstRmb Write can emit them
                    // again.
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        // Creates the result for an empty message, so the return value is never null.
        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FirstRmb(), source);
        return obj;
    }
    /// <summary>
    /// Writes a FunctionUnlockConfig as ID on field 1, Name on field 2 (skipped when null),
    /// StageNumber on field 3 and Level on field 4, followed by any extension data.
    /// </summary>
    private static void Write(global::tcgData.FunctionUnlockConfig obj, ProtoBuf.ProtoWriter dest)
    {
        // Rejects any instance whose runtime type is not exactly FunctionUnlockConfig, as the
        // other Write methods do.
        if (obj.GetType() != typeof(global::tcgData.FunctionUnlockConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.FunctionUnlockConfig), obj.GetType());

        int num = obj.ID;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        string text = obj.Name;
        if (text is not null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(text, dest);
        }
        int num2 = obj.StageNumber;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
        int num3 = obj.Level;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num3, dest);

        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads a FunctionUnlockConfig using the same four field numbers as its Write. If ReadString
    /// yields null for the Name field, the current Name stays in place.
    /// </summary>
    private static global::tcgData.FunctionUnlockConfig Read(global::tcgData.FunctionUnlockConfig obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FunctionUnlockConfig(), source);
                    obj.ID = source.ReadInt32();
                    break;
                case 2:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FunctionUnlockConfig(), source);
                    {
                        var recursed = source.ReadString();
                        if (recursed is not null) obj.Name = recursed;
                    }
                    break;
                case 3:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FunctionUnlockConfig(), source);
                    obj.StageNumber = source.ReadInt32();
                    break;
                case 4:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FunctionUnlockConfig(), source);
                    obj.Level = source.ReadInt32();
                    break;
                default:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FunctionUnlockConfig(), source);
                    // Field numbers other than 1 to 4 go into obj's extension data.
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        // Returns a default-constructed instance for an empty message, as the other Read methods
        // do.
        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::tcgData.FunctionUnlockConfig(), source);
        return obj;
    }

    #pragma warning restore CS1591, CS0612, CS0618, CA1812, CA1062, IDE0079
}
