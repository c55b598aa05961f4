/*
 * Converts configuration records between their object form and the protobuf wire format, using
 * protobuf-net's ProtoWriter and ProtoReader as a partial of a TypeModel subclass. Each Write
 * method rejects subtypes, emits the record's fields in ascending field-number order, and then
 * re-emits any unknown fields the record carries. Each Read method walks field headers until the
 * reader reports zero, creating the record on its first field and filling one property per field
 * number. Fields it does not recognise are stored on the record, so a Read followed by a Write
 * keeps them. The methods are static and share no state. A Write and its Read must use the same
 * field numbers and wire types.
 */
using ProtoBuf;
using tcgData;

#pragma warning disable CS1591, CS0612
public sealed partial class tcgData_proto_ConfigSerializer0 : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes a GiantMonConfig as eight fields, numbered 1 to 8 in property order, followed by any
    /// extension data. The field numbers here must match the cases in the Read overload below. The
    /// object must be non-null, because the type check calls GetType on it and that throws
    /// NullReferenceException for null.
    /// </summary>
    private static void Write(global::tcgData.GiantMonConfig obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted. A subclass instance fails this comparison and goes to
        // ThrowUnexpectedSubtype instead of having its extra members silently dropped from the
        // output.
        if(((object)obj).GetType() != typeof(global::tcgData.GiantMonConfig))
            ThrowUnexpectedSubtype(typeof(global::tcgData.GiantMonConfig), ((object)obj).GetType());
        // Int fields are written unconditionally, so a zero still costs a header byte and a value
        // byte. The header is (field << 3) | wire type. For ID = 150, field 1 Variant gives header
        // 0x08, and 150 is written as the varint bytes 0x96 0x01.
        int field19 = obj.ID;
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field19, writer);
        int field20 = obj.BuffID;
        ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field20, writer);
        // IsBlur and IsShowAtkDef are plain Int32 values on the wire. Any int value round-trips,
        // not only 0 and 1.
        int field21 = obj.IsBlur;
        ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field21, writer);
        int field22 = obj.IsShowAtkDef;
        ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field22, writer);
        // A null string produces no field at all, and Read leaves the property untouched in that
        // case. The string "ab" in field 5 is written as header 0x2A (5 << 3 | 2), length 0x02,
        // then bytes 0x61 0x62.
        string field23 = obj.AniName1;
        if (field23 != null)
        {
            ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(field23, writer);
        }
        // Int32 uses standard varint encoding. A negative EffectID1 is sign-extended to 64 bits
        // and takes ten bytes, while small positive values take one byte.
        int field24 = obj.EffectID1;
        ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field24, writer);
        // Same null-skipping rule as AniName1, but under field 7.
        string field25 = obj.AniName2;
        if (field25 != null)
        {
            ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(field25, writer);
        }
        int field26 = obj.EffectID2;
        ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field26, writer);
        // Unknown fields captured by an earlier Read are appended after the known ones. Without
        // this call they would be lost on a read-then-write round trip.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads fields into obj, or into a newly created GiantMonConfig if obj is null, and returns
    /// that instance. When a non-null obj is passed in, fields absent from the stream keep their
    /// current values, so the call merges rather than replaces.
    /// </summary>
    private static global::tcgData.GiantMonConfig Read(global::tcgData.GiantMonConfig obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns the next field number, or zero at the end of the message, which
        // ends the loop. Fields may arrive in any order. If a field repeats, its last value wins
        // because each case simply overwrites the property.
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    {
                        // The instance is created lazily inside whichever case runs first. That
                        // way the record exists before its first value is stored, whatever field
                        // number comes first.
                        if ((object)obj == null)
                        {
                            global::tcgData.GiantMonConfig created = new global::tcgData.GiantMonConfig();
                            // Registering the new object with the reader before filling it lets
                            // the reader keep track of it as the current object.
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        // The value is assigned directly, so an ID sent twice, for example 3 and
                        // then 7, ends as 7.
                        int field27 = reader.ReadInt32();
                        obj.ID = field27;
                        continue;
                    }
                case 2:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GiantMonConfig created = new global::tcgData.GiantMonConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field28 = reader.ReadInt32();
                        obj.BuffID = field28;
                        continue;
                    }
                case 3:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GiantMonConfig created = new global::tcgData.GiantMonConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field29 = reader.ReadInt32();
                        obj.IsBlur = field29;
                        continue;
                    }
                case 4:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GiantMonConfig created = new global::tcgData.GiantMonConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field30 = reader.ReadInt32();
                        obj.IsShowAtkDef = field30;
                        continue;
                    }
                case 5:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GiantMonConfig created = new global::tcgData.GiantMonConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        // ReadString's result is stored only when it is non-null, so a null result
                        // keeps whatever AniName1 already held.
                        global::tcgData.GiantMonConfig target = obj;
                        string field31 = reader.ReadString();
                        if (field31 != null)
                        {
                            target.AniName1 = field31;
                        }
                        continue;
                    }
                case 6:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GiantMonConfig created = new global::tcgData.GiantMonConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field32 = reader.ReadInt32();
                        obj.EffectID1 = field32;
                        continue;
                    }
                case 7:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GiantMonConfig created = new global::tcgData.GiantMonConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        global::tcgData.GiantMonConfig target = obj;
                        string field33 = reader.ReadString();
                        if (field33 != null)
                        {
                            target.AniName2 = field33;
                        }
                        continue;
                    }
                case 8:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GiantMonConfig created = new global::tcgData.GiantMonConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field34 = reader.ReadInt32();
                        obj.EffectID2 = field34;
                        continue;
                    }
                // Any field number without a case, such as a field 9 from a newer schema, is kept
                // as extension data on the object. The Write overload later re-emits it.
                default:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GiantMonConfig created = new global::tcgData.GiantMonConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                        continue;
                    }
            }
        // An empty message never enters the loop. This creates a blank instance, so a null obj
        // still produces a non-null result with default values.
        if ((object)obj == null)
        {
            global::tcgData.GiantMonConfig created = new global::tcgData.GiantMonConfig();
            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            obj = created;
        }
        // The returned reference is obj itself when the caller supplied one, and the new instance
        // otherwise.
        return obj;
    }

    /// <summary>
    /// Writes a GlobalConfig as two Variant fields, 1 and 2. For ID = 1 and Value = 0 the bytes are
    /// 0x08 0x01 0x10 0x00, because the zero Value is still written.
    /// </summary>
    private static void Write(global::tcgData.GlobalConfig obj, global::ProtoBuf.ProtoWriter writer)
    {
        // The exact-type check rejects derived types, and, as with every Write here, obj must be
        // non-null.
        if(((object)obj).GetType() != typeof(global::tcgData.GlobalConfig))
            ThrowUnexpectedSubtype(typeof(global::tcgData.GlobalConfig), ((object)obj).GetType());
        int field35 = obj.ID;
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field35, writer);
        // Field 2's header byte is 0x10 ((2 << 3) | 0). It has to match case 2 in the Read
        // overload below.
        int field36 = obj.Value;
        ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field36, writer);
        // Unknown fields kept from an earlier Read are written after fields 1 and 2.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Fills ID from field 1 and Value from field 2. Every other field number goes to extension
    /// data. A null obj is replaced by a new instance on the first field, or after the loop if the
    /// message is empty.
    /// </summary>
    private static global::tcgData.GlobalConfig Read(global::tcgData.GlobalConfig obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // The loop runs until the reader returns field number zero. A repeated field overwrites
        // the earlier value.
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GlobalConfig created = new global::tcgData.GlobalConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field37 = reader.ReadInt32();
                        obj.ID = field37;
                        continue;
                    }
                case 2:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GlobalConfig created = new global::tcgData.GlobalConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field38 = reader.ReadInt32();
                        obj.Value = field38;
                        continue;
                    }
                // Unrecognised field numbers are not discarded. They are attached to the object,
                // which must support extension data for the cast to succeed.
                default:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GlobalConfig created = new global::tcgData.GlobalConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                        continue;
                    }
            }
        // Reached with a null obj only when the stream held no fields at all. The result is then a
        // GlobalConfig with ID and Value both zero.
        if ((object)obj == null)
        {
            global::tcgData.GlobalConfig created = new global::tcgData.GlobalConfig();
            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Writes a GuildBossIdConfig as ten fields: two ints, two optional strings in fields 3 and 4,
    /// then three reward and count pairs in fields 5 to 10. The order of fields here is the order
    /// they appear on the wire.
    /// </summary>
    private static void Write(global::tcgData.GuildBossIdConfig obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Same exact-type rule as the other writers: subclasses are refused instead of being
        // written as the base type.
        if(((object)obj).GetType() != typeof(global::tcgData.GuildBossIdConfig))
            ThrowUnexpectedSubtype(typeof(global::tcgData.GuildBossIdConfig), ((object)obj).GetType());
        int field39 = obj.BossId;
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field39, writer);
        int field40 = obj.BossHp;
        ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field40, writer);
        // BossContext and BossIdPIC are emitted only when non-null, so a null string leaves fields
        // 3 and 4 out of the message entirely.
        string field41 = obj.BossContext;
        if (field41 != null)
        {
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(field41, writer);
        }
        // This null check means a reader cannot tell a null BossIdPIC from one that was never set.
        string field42 = obj.BossIdPIC;
        if (field42 != null)
        {
            ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(field42, writer);
        }
        // The reward ids and counts alternate: field 5 is reward 1, field 6 is its count, and so
        // on up to field 10. The header for field 10 is 80 (0x50), which still fits in one byte.
        int field43 = obj.BossReward1;
        ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field43, writer);
        int field44 = obj.RewardNum1;
        ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field44, writer);
        int field45 = obj.BossReward2;
        ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field45, writer);
        int field46 = obj.RewardNum2;
        ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field46, writer);
        int field47 = obj.BossReward3;
        ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field47, writer);
        int field48 = obj.RewardNum3;
        ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field48, writer);
        // Trailing extension data is written last, after field 10.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Maps fields 1 to 10 back onto the same properties Write reads from. A null obj becomes a new
    /// instance when the first field is read, or after the loop if the message is empty. Fields
    /// missing from the stream keep the values the instance already had.
    /// </summary>
    private static global::tcgData.GuildBossIdConfig Read(global::tcgData.GuildBossIdConfig obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // Fields are handled one header at a time until the reader returns zero. A duplicate field
        // number overwrites the earlier value.
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildBossIdConfig created = new global::tcgData.GuildBossIdConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field49 = reader.ReadInt32();
                        obj.BossId = field49;
                        continue;
                    }
                case 2:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildBossIdConfig created = new global::tcgData.GuildBossIdConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field50 = reader.ReadInt32();
                        obj.BossHp = field50;
                        continue;
                    }
                case 3:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildBossIdConfig created = new global::tcgData.GuildBossIdConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        // The string is read first and only stored when non-null, so a null result
                        // from ReadString keeps the previous BossContext.
                        global::tcgData.GuildBossIdConfig target = obj;
                        string field51 = reader.ReadString();
                        if (field51 != null)
                        {
                            target.BossContext = field51;
                        }
                        continue;
                    }
                case 4:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildBossIdConfig created = new global::tcgData.GuildBossIdConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        // Same rule for BossIdPIC: a non-null string replaces the value, and a
                        // null one leaves it as it was.
                        global::tcgData.GuildBossIdConfig target = obj;
                        string field52 = reader.ReadString();
                        if (field52 != null)
                        {
                            target.BossIdPIC = field52;
                        }
                        continue;
                    }
                case 5:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildBossIdConfig created = new global::tcgData.GuildBossIdConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field53 = reader.ReadInt32();
                        obj.BossReward1 = field53;
                        continue;
                    }
                case 6:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildBossIdConfig created = new global::tcgData.GuildBossIdConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field54 = reader.ReadInt32();
                        obj.RewardNum1 = field54;
                        continue;
                    }
                case 7:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildBossIdConfig created = new global::tcgData.GuildBossIdConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field55 = reader.ReadInt32();
                        obj.BossReward2 = field55;
                        continue;
                    }
                case 8:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildBossIdConfig created = new global::tcgData.GuildBossIdConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field56 = reader.ReadInt32();
                        obj.RewardNum2 = field56;
                        continue;
                    }
                case 9:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildBossIdConfig created = new global::tcgData.GuildBossIdConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field57 = reader.ReadInt32();
                        obj.BossReward3 = field57;
                        continue;
                    }
                case 10:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildBossIdConfig created = new global::tcgData.GuildBossIdConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field58 = reader.ReadInt32();
                        obj.RewardNum3 = field58;
                        continue;
                    }
                // Field numbers above 10, or any other number without a case, go into the object's
                // extension data instead of failing the read.
                default:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildBossIdConfig created = new global::tcgData.GuildBossIdConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                        continue;
                    }
            }
        // Guarantees a non-null return even for an empty message. All numbers are then zero and
        // the strings keep their constructor defaults.
        if ((object)obj == null)
        {
            global::tcgData.GuildBossIdConfig created = new global::tcgData.GuildBossIdConfig();
            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Writes a GuildIconConfig as an int ID in field 1 and two optional strings, Icon in field 2
    /// and Atlas in field 3. An instance with both strings null writes only field 1 plus any
    /// extension data.
    /// </summary>
    private static void Write(global::tcgData.GuildIconConfig obj, global::ProtoBuf.ProtoWriter writer)
    {
        if(((object)obj).GetType() != typeof(global::tcgData.GuildIconConfig))
            ThrowUnexpectedSubtype(typeof(global::tcgData.GuildIconConfig), ((object)obj).GetType());
        int field59 = obj.ID;
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field59, writer);
        // Icon under field 2 uses wire type String with header 0x12 ((2 << 3) | 2). It is skipped
        // when null.
        string field60 = obj.Icon;
        if (field60 != null)
        {
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(field60, writer);
        }
        // Atlas under field 3 has header 0x1A and follows the same null rule.
        string field61 = obj.Atlas;
        if (field61 != null)
        {
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(field61, writer);
        }
        // Extension data kept from an earlier Read is appended after the three known fields.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads ID, Icon and Atlas from fields 1 to 3. Any other field number is stored as extension
    /// data. A null obj becomes a new instance as soon as any field is read, or after the loop if
    /// there are none.
    /// </summary>
    private static global::tcgData.GuildIconConfig Read(global::tcgData.GuildIconConfig obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildIconConfig created = new global::tcgData.GuildIconConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field62 = reader.ReadInt32();
                        obj.ID = field62;
                        continue;
                    }
                case 2:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildIconConfig created = new global::tcgData.GuildIconConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        // The string is stored only when it is non-null, so Icon keeps its prior
                        // value otherwise.
                        global::tcgData.GuildIconConfig target = obj;
                        string field63 = reader.ReadString();
                        if (field63 != null)
                        {
                            target.Icon = field63;
                        }
                        continue;
                    }
                case 3:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildIconConfig created = new global::tcgData.GuildIconConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        // Same handling for Atlas under field 3.
                        global::tcgData.GuildIconConfig target = obj;
                        string field64 = reader.ReadString();
                        if (field64 != null)
                        {
                            target.Atlas = field64;
                        }
                        continue;
                    }
                // Field numbers with no case are preserved on the object rather than discarded.
                default:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildIconConfig created = new global::tcgData.GuildIconConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                        continue;
                    }
            }
        // An empty message still yields a new, default GuildIconConfig instead of null.
        if ((object)obj == null)
        {
            global::tcgData.GuildIconConfig created = new global::tcgData.GuildIconConfig();
            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Writes a GuildLevelConfig as three Variant ints: Level in field 1, Member in field 2 and Exp
    /// in field 3. All three are written even when zero. For Level = 2, Member = 20 and Exp = 0 the
    /// bytes are 08 02 10 14 18 00.
    /// </summary>
    private static void Write(global::tcgData.GuildLevelConfig obj, global::ProtoBuf.ProtoWriter writer)
    {
        if(((object)obj).GetType() != typeof(global::tcgData.GuildLevelConfig))
            ThrowUnexpectedSubtype(typeof(global::tcgData.GuildLevelConfig), ((object)obj).GetType());
        // Field numbers 1 to 3 here correspond one-to-one to cases 1 to 3 in the Read overload
        // below. Renumbering one side without the other would mix up the values.
        int field65 = obj.Level;
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field65, writer);
        int field66 = obj.Member;
        ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field66, writer);
        int field67 = obj.Exp;
        ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field67, writer);
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reconstructs a GuildLevelConfig from fields 1 to 3. Unmatched field numbers become extension
    /// data, and the lazily created instance gives a non-null result even for an empty message.
    /// </summary>
    private static global::tcgData.GuildLevelConfig Read(global::tcgData.GuildLevelConfig obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // Reads until field number zero. A repeated Level, Member or Exp keeps the last value
        // read.
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildLevelConfig created = new global::tcgData.GuildLevelConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field68 = reader.ReadInt32();
                        obj.Level = field68;
                        continue;
                    }
                case 2:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildLevelConfig created = new global::tcgData.GuildLevelConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field69 = reader.ReadInt32();
                        obj.Member = field69;
                        continue;
                    }
                case 3:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildLevelConfig created = new global::tcgData.GuildLevelConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field70 = reader.ReadInt32();
                        obj.Exp = field70;
                        continue;
                    }
                default:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildLevelConfig created = new global::tcgData.GuildLevelConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                        continue;
                    }
            }
        // Handles the empty-message case, where no case ever created the object.
        if ((object)obj == null)
        {
            global::tcgData.GuildLevelConfig created = new global::tcgData.GuildLevelConfig();
            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Writes a GuildPveConfig as ten Variant ints: ID, a requirement id and count in fields 2 and
    /// 3, BossHp in field 4, then three reward and count pairs in fields 5 to 10. No field is
    /// conditional, so every instance produces all ten headers.
    /// </summary>
    private static void Write(global::tcgData.GuildPveConfig obj, global::ProtoBuf.ProtoWriter writer)
    {
        if(((object)obj).GetType() != typeof(global::tcgData.GuildPveConfig))
            ThrowUnexpectedSubtype(typeof(global::tcgData.GuildPveConfig), ((object)obj).GetType());
        // Each int costs one header byte plus one to five varint bytes for non-negative values. A
        // negative value takes ten bytes because it is sign-extended to 64 bits.
        int field71 = obj.ID;
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field71, writer);
        int field72 = obj.Need1;
        ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field72, writer);
        int field73 = obj.NeedNum1;
        ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field73, writer);
        int field74 = obj.BossHp;
        ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field74, writer);
        int field75 = obj.Reward1;
        ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field75, writer);
        int field76 = obj.RewardNum1;
        ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field76, writer);
        int field77 = obj.Reward2;
        ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field77, writer);
        int field78 = obj.RewardNum2;
        ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field78, writer);
        int field79 = obj.Reward3;
        ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field79, writer);
        int field80 = obj.RewardNum3;
        ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field80, writer);
        // Extension data kept from an earlier Read follows field 10.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Fills all ten properties from their matching field numbers. A null obj is replaced by a new
    /// instance on the first field read, and properties whose fields are absent keep their existing
    /// values.
    /// </summary>
    private static global::tcgData.GuildPveConfig Read(global::tcgData.GuildPveConfig obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                // Every case starts with the same lazy-create step, so the first field in the
                // stream decides when the instance is built.
                case 1:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildPveConfig created = new global::tcgData.GuildPveConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field81 = reader.ReadInt32();
                        obj.ID = field81;
                        continue;
                    }
                case 2:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildPveConfig created = new global::tcgData.GuildPveConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field82 = reader.ReadInt32();
                        obj.Need1 = field82;
                        continue;
                    }
                case 3:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildPveConfig created = new global::tcgData.GuildPveConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field83 = reader.ReadInt32();
                        obj.NeedNum1 = field83;
                        continue;
                    }
                case 4:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildPveConfig created = new global::tcgData.GuildPveConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field84 = reader.ReadInt32();
                        obj.BossHp = field84;
                        continue;
                    }
                case 5:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildPveConfig created = new global::tcgData.GuildPveConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field85 = reader.ReadInt32();
                        obj.Reward1 = field85;
                        continue;
                    }
                case 6:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildPveConfig created = new global::tcgData.GuildPveConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field86 = reader.ReadInt32();
                        obj.RewardNum1 = field86;
                        continue;
                    }
                case 7:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildPveConfig created = new global::tcgData.GuildPveConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field87 = reader.ReadInt32();
                        obj.Reward2 = field87;
                        continue;
                    }
                case 8:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildPveConfig created = new global::tcgData.GuildPveConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field88 = reader.ReadInt32();
                        obj.RewardNum2 = field88;
                        continue;
                    }
                case 9:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildPveConfig created = new global::tcgData.GuildPveConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field89 = reader.ReadInt32();
                        obj.Reward3 = field89;
                        continue;
                    }
                case 10:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildPveConfig created = new global::tcgData.GuildPveConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field90 = reader.ReadInt32();
                        obj.RewardNum3 = field90;
                        continue;
                    }
                // Any field number outside 1 to 10 is kept as extension data for the next Write.
                default:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildPveConfig created = new global::tcgData.GuildPveConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                        continue;
                    }
            }
        // Without this step, a null obj and an empty message would return null. Instead a default
        // instance comes back.
        if ((object)obj == null)
        {
            global::tcgData.GuildPveConfig created = new global::tcgData.GuildPveConfig();
            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Writes a GuildShopItemConfig as five Variant ints: ID, ItemID, ItemNum, CostNum and GuildLv
    /// in fields 1 to 5. All of them are written regardless of value.
    /// </summary>
    private static void Write(global::tcgData.GuildShopItemConfig obj, global::ProtoBuf.ProtoWriter writer)
    {
        if(((object)obj).GetType() != typeof(global::tcgData.GuildShopItemConfig))
            ThrowUnexpectedSubtype(typeof(global::tcgData.GuildShopItemConfig), ((object)obj).GetType());
        // For ID = 1 and ItemID = 1001, the first two fields come out as 08 01 10 E9 07, since
        // 1001 needs a two-byte varint.
        int field91 = obj.ID;
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field91, writer);
        int field92 = obj.ItemID;
        ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field92, writer);
        int field93 = obj.ItemNum;
        ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field93, writer);
        int field94 = obj.CostNum;
        ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field94, writer);
        int field95 = obj.GuildLv;
        ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field95, writer);
        // Extension data kept from an earlier Read follows field 5.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads fields 1 to 5 into the matching properties. Other field numbers go into extension
    /// data. The object is created on demand when obj is null.
    /// </summary>
    private static global::tcgData.GuildShopItemConfig Read(global::tcgData.GuildShopItemConfig obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // The loop stops at field number zero. Repeated fields overwrite earlier ones, and fields
        // 1 to 5 may arrive in any order.
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildShopItemConfig created = new global::tcgData.GuildShopItemConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field96 = reader.ReadInt32();
                        obj.ID = field96;
                        continue;
                    }
                case 2:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildShopItemConfig created = new global::tcgData.GuildShopItemConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field97 = reader.ReadInt32();
                        obj.ItemID = field97;
                        continue;
                    }
                case 3:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildShopItemConfig created = new global::tcgData.GuildShopItemConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field98 = reader.ReadInt32();
                        obj.ItemNum = field98;
                        continue;
                    }
                case 4:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildShopItemConfig created = new global::tcgData.GuildShopItemConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field99 = reader.ReadInt32();
                        obj.CostNum = field99;
                        continue;
                    }
                case 5:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildShopItemConfig created = new global::tcgData.GuildShopItemConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        int field100 = reader.ReadInt32();
                        obj.GuildLv = field100;
                        continue;
                    }
                // Unknown field numbers are kept on the object, so the next Write emits them
                // again.
                default:
                    {
                        if ((object)obj == null)
                        {
                            global::tcgData.GuildShopItemConfig created = new global::tcgData.GuildShopItemConfig();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            obj = created;
                        }
                        reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                        continue;
                    }
            }
        // Covers a message with no fields: a fresh instance is returned with all five ints at
        // zero.
        if ((object)obj == null)
        {
            global::tcgData.GuildShopItemConfig created = new global::tcgData.GuildShopItemConfig();
            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Writes a HeroConfig as ID in field 1, Align_Main in field 2 and an optional Hero_Name string
    /// in field 3, followed by extension data.
    /// </summary>
    private static void Write(global::tcgData.HeroConfig obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Exact-type check. A derived HeroConfig is rejected through ThrowUnexpectedSubtype
        // instead of being written as the base type.
        if(((object)obj).GetType() != typeof(global::tcgData.HeroConfig))
            ThrowUnexpectedSubtype(typeof(global::tcgData.HeroConfig), ((object)obj).GetType());
        // ID and Align_Main are always written as Variant ints, with header bytes 0x08 and 0x10.
        int field101 = obj.ID;
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field101, writer);
        int field102 = obj.Align_Main;
        ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(field102, writer);
        // Hero_Name is emitted under header 0x1A only when non-null. A null name leaves field 3
        // out of the message.
        string field103 = obj.Hero_Name;
        if (field103 != null)
        {
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(field103, writer);
        }
        // Appends any unknown fields the object carries, after field 3.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
    }
}
