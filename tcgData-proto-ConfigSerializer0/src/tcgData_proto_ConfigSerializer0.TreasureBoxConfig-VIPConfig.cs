/*
 * Converts several tcgData config types to and from the protobuf wire format through
 * protobuf-net's ProtoReader and ProtoWriter, inside a TypeModel subclass. Each Read loops over
 * field headers until the reader returns zero, creates the target object on the first field it
 * meets, assigns known field numbers to members, and keeps any other field as extension data on
 * the object. Each Write rejects subclasses, emits members in ascending field-number order and
 * then appends the stored extension data, so unknown fields kept by Read are written back out. A
 * Read and a Write for one type must agree on field numbers and wire types, or values will land in
 * the wrong member or in extension data.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class tcgData_proto_ConfigSerializer0 : TypeModel {
  /// <summary>
  /// Reads fields 1 to 16, 19 and 20 as Int32 and fields 17 and 18 as strings. When obj is
  /// non-null, the fields are merged into that existing instance, so members whose field is absent
  /// from the input keep their earlier values.
  /// </summary>
  private static tcgData.TeachConfig Read(tcgData.TeachConfig obj, ProtoReader reader) {
    int fieldNumber;
    // ReadFieldHeader returns zero at the end of the message, which ends the loop. Both continue
    // in the cases and break in the default return control to this loop, so every field in the
    // input is consumed.
    while((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber) {
    case 1:
      // The instance is created only when a field arrives, and NoteObject registers it with the
      // reader straight away. This registration happens before any member is set, and each case
      // repeats this step.
      if(obj == null) {
        obj = new tcgData.TeachConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      // Decodes a varint; for example, the bytes 0xAC 0x02 give 300.
      obj.groupID = reader.ReadInt32();
      continue;
    case 2:
      if(obj == null) {
        obj = new tcgData.TeachConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      obj.IndexID = reader.ReadInt32();
      continue;
    case 3:
      if(obj == null) {
        obj = new tcgData.TeachConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      obj.PlayerType = reader.ReadInt32();
      continue;
    case 4:
      if(obj == null) {
        obj = new tcgData.TeachConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      obj.GroupStartTag = reader.ReadInt32();
      continue;
    case 5:
      if(obj == null) {
        obj = new tcgData.TeachConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      obj.GroupOverTag = reader.ReadInt32();
      continue;
    case 6:
      if(obj == null) {
        obj = new tcgData.TeachConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      obj.GroupOverRecord = reader.ReadInt32();
      continue;
    case 7:
      if(obj == null) {
        obj = new tcgData.TeachConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      obj.IsLoopCheck = reader.ReadInt32();
      continue;
    case 8:
      if(obj == null) {
        obj = new tcgData.TeachConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      obj.IsMask = reader.ReadInt32();
      continue;
    case 9:
      if(obj == null) {
        obj = new tcgData.TeachConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      obj.Trigger1Type = reader.ReadInt32();
      continue;
    case 10:
      if(obj == null) {
        obj = new tcgData.TeachConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      obj.Trigger1Param = reader.ReadInt32();
      continue;
    case 11:
      if(obj == null) {
        obj = new tcgData.TeachConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      obj.Trigger2Type = reader.ReadInt32();
      continue;
    case 12:
      if(obj == null) {
        obj = new tcgData.TeachConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      obj.Trigger2Param = reader.ReadInt32();
      continue;
    case 13:
      if(obj == null) {
        obj = new tcgData.TeachConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      obj.GuideType = reader.ReadInt32();
      continue;
    case 14:
      if(obj == null) {
        obj = new tcgData.TeachConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      obj.GuideParam = reader.ReadInt32();
      continue;
    case 15:
      if(obj == null) {
        obj = new tcgData.TeachConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      obj.GuideAniParam = reader.ReadInt32();
      continue;
    case 16:
      if(obj == null) {
        obj = new tcgData.TeachConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      obj.GuideTarget = reader.ReadInt32();
      continue;
    case 17:
      if(obj == null) {
        obj = new tcgData.TeachConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      {
        string value = reader.ReadString();
        // A null result never overwrites a string that is already present on a merged instance.
        if(value != null) obj.GuideTargetParam = value;
      }
      continue;
    case 18:
      if(obj == null) {
        obj = new tcgData.TeachConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      {
        string value = reader.ReadString();
        if(value != null) obj.Content = value;
      }
      continue;
    case 19:
      if(obj == null) {
        obj = new tcgData.TeachConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      obj.CancelType = reader.ReadInt32();
      continue;
    case 20:
      if(obj == null) {
        obj = new tcgData.TeachConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      obj.CancelParam = reader.ReadInt32();
      continue;
    // Any field number without a case, such as 21 or 0x7F, is stored in the object's extension
    // data instead of being dropped.
    default:
      if(obj == null) {
        obj = new tcgData.TeachConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      reader.AppendExtensionData(obj);
      // Here break leaves only the switch, not the while loop, so reading carries on with the next
      // field header.
      break;
    }
    // This branch is reached only when the input held no fields at all, so Read never returns
    // null.
    if(obj == null) {
      obj = new tcgData.TeachConfig();
      ProtoReader.NoteObject(obj, reader);
    }
    return obj;
  }
  private static void Write(tcgData.TreasureBoxConfig obj, ProtoWriter writer) {
    // Only the exact type is accepted; a derived instance makes ThrowUnexpectedSubtype throw
    // before any bytes are written.
    if(obj.GetType()!=typeof(tcgData.TreasureBoxConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.TreasureBoxConfig), obj.GetType());
    // TreasureBoxConfig has no mapped fields, so its output consists only of whatever extension
    // data the object holds.
    ProtoWriter.AppendExtensionData(obj, writer);
  }
  /// <summary>
  /// With no numbered cases, every field in the input goes to extension data, and the matching
  /// Write emits it back unchanged.
  /// </summary>
  private static tcgData.TreasureBoxConfig Read(tcgData.TreasureBoxConfig obj, ProtoReader reader) {
    int fieldNumber;
    while((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber) {
    default:
      if(obj == null) {
        obj = new tcgData.TreasureBoxConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      reader.AppendExtensionData(obj);
      break;
    }
    // An empty TreasureBoxConfig message still yields a fresh instance here.
    if(obj == null) {
      obj = new tcgData.TreasureBoxConfig();
      ProtoReader.NoteObject(obj, reader);
    }
    return obj;
  }
  /// <summary>
  /// Works like the TreasureBoxConfig writer: the exact-type check, then only extension data.
  /// </summary>
  private static void Write(tcgData.TreasureConfig obj, ProtoWriter writer) {
    if(obj.GetType()!=typeof(tcgData.TreasureConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.TreasureConfig), obj.GetType());
    ProtoWriter.AppendExtensionData(obj, writer);
  }
  /// <summary>
  /// As with TreasureBoxConfig, every incoming field is kept as extension data.
  /// </summary>
  private static tcgData.TreasureConfig Read(tcgData.TreasureConfig obj, ProtoReader reader) {
    int fieldNumber;
    while((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber) {
    default:
      if(obj == null) {
        obj = new tcgData.TreasureConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      reader.AppendExtensionData(obj);
      break;
    }
    if(obj == null) {
      obj = new tcgData.TreasureConfig();
      ProtoReader.NoteObject(obj, reader);
    }
    return obj;
  }
  /// <summary>
  /// Writes fields 1 to 6 in order, with the same numbers that the matching Read below expects.
  /// </summary>
  private static void Write(tcgData.UserConditionConfig obj, ProtoWriter writer) {
    if(obj.GetType()!=typeof(tcgData.UserConditionConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.UserConditionConfig), obj.GetType());
    {
      // Integer members are cast to int and always written, zero included. For field 1 with ID
      // 300, the output is the header byte 0x08, which is (1 << 3) | 0, followed by 0xAC 0x02.
      int value = (int)obj.ID;
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    {
      int value = (int)obj.Location;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    {
      string value = obj.Display;
      // A null string is skipped entirely, with no header. A non-null Display is written with
      // header 0x1A, which is (3 << 3) | 2, then a length prefix and the text.
      if(value != null) {
        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        ProtoWriter.WriteString(value, writer);
      }
    }
    {
      int value = (int)obj.AP;
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    {
      int value = (int)obj.Challenge;
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    {
      int value = (int)obj.MailOrChat;
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    // Extension data comes last, after all mapped fields.
    ProtoWriter.AppendExtensionData(obj, writer);
  }
  /// <summary>
  /// Mirrors the UserConditionConfig writer: fields 1, 2, 4, 5 and 6 are Int32, and field 3 is
  /// Display as a string.
  /// </summary>
  private static tcgData.UserConditionConfig Read(tcgData.UserConditionConfig obj, ProtoReader reader) {
    int fieldNumber;
    while((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber) {
    case 1:
      if(obj == null) {
        obj = new tcgData.UserConditionConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      obj.ID = reader.ReadInt32();
      continue;
    case 2:
      if(obj == null) {
        obj = new tcgData.UserConditionConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      obj.Location = reader.ReadInt32();
      continue;
    case 3:
      if(obj == null) {
        obj = new tcgData.UserConditionConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      {
        string value = reader.ReadString();
        // Leaves an existing Display in place when no string is read.
        if(value != null) obj.Display = value;
      }
      continue;
    case 4:
      if(obj == null) {
        obj = new tcgData.UserConditionConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      obj.AP = reader.ReadInt32();
      continue;
    case 5:
      if(obj == null) {
        obj = new tcgData.UserConditionConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      obj.Challenge = reader.ReadInt32();
      continue;
    case 6:
      if(obj == null) {
        obj = new tcgData.UserConditionConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      obj.MailOrChat = reader.ReadInt32();
      continue;
    default:
      if(obj == null) {
        obj = new tcgData.UserConditionConfig();
        ProtoReader.NoteObject(obj, reader);
      }
      // Unmapped fields, for example a field 7 written by another schema, are kept as extension
      // data.
      reader.AppendExtensionData(obj);
      break;
    }
    // An empty message still returns a new UserConditionConfig.
    if(obj == null) {
      obj = new tcgData.UserConditionConfig();
      ProtoReader.NoteObject(obj, reader);
    }
    return obj;
  }
  /// <summary>
  /// UXSound has only string members, so each one is written only when non-null, and a fully null
  /// object produces extension data alone.
  /// </summary>
  private static void Write(tcgData.UXSound obj, ProtoWriter writer) {
    if(obj.GetType()!=typeof(tcgData.UXSound)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.UXSound), obj.GetType());
    {
      string value = obj.ID;
      if(value != null) {
        // Field 1 with wire type String gives the header byte 0x0A.
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        ProtoWriter.WriteString(value, writer);
      }
    }
    {
      string value = obj.Path;
      if(value != null) {
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        ProtoWriter.WriteString(value, writer);
      }
    }
    {
      string value = obj.preloadOn;
      if(value != null) {
        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        ProtoWriter.WriteString(value, writer);
      }
    }
    ProtoWriter.AppendExtensionData(obj, writer);
  }
  /// <summary>
  /// Reads fields 1 to 3 as strings into ID, Path and preloadOn, the same numbers the writer uses.
  /// </summary>
  private static tcgData.UXSound Read(tcgData.UXSound obj, ProtoReader reader) {
    int fieldNumber;
    while((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber) {
    case 1:
      if(obj == null) {
        obj = new tcgData.UXSound();
        ProtoReader.NoteObject(obj, reader);
      }
      {
        string value = reader.ReadString();
        // A null result keeps any ID already set on a merged instance.
        if(value != null) obj.ID = value;
      }
      continue;
    case 2:
      if(obj == null) {
        obj = new tcgData.UXSound();
        ProtoReader.NoteObject(obj, reader);
      }
      {
        string value = reader.ReadString();
        if(value != null) obj.Path = value;
      }
      continue;
    case 3:
      if(obj == null) {
        obj = new tcgData.UXSound();
        ProtoReader.NoteObject(obj, reader);
      }
      {
        string value = reader.ReadString();
        if(value != null) obj.preloadOn = value;
      }
      continue;
    default:
      if(obj == null) {
        obj = new tcgData.UXSound();
        ProtoReader.NoteObject(obj, reader);
      }
      // Fields other than 1 to 3 are stored as extension data.
      reader.AppendExtensionData(obj);
      break;
    }
    // Ensures a non-null result when the message was empty.
    if(obj == null) {
      obj = new tcgData.UXSound();
      ProtoReader.NoteObject(obj, reader);
    }
    return obj;
  }
  /// <summary>
  /// Writes fields 1 to 18 as Int32 varints, every one even when zero, then fields 19 to 26 as
  /// strings only when they are non-null, and then extension data.
  /// </summary>
  private static void Write(tcgData.VIPConfig obj, ProtoWriter writer) {
    if(obj.GetType()!=typeof(tcgData.VIPConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.VIPConfig), obj.GetType());
    {
      // Negative values passed through WriteInt32 are sign-extended to ten bytes on the wire, as
      // the protobuf standard defines for int32.
      int value = (int)obj.ID;
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    {
      int value = (int)obj.VipPoint;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    {
      int value = (int)obj.Reward1;
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    {
      int value = (int)obj.Reward_Item1;
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    {
      int value = (int)obj.Reward2;
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    {
      int value = (int)obj.Reward_Item2;
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    {
      int value = (int)obj.Reward3;
      ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    {
      int value = (int)obj.Reward_Item3;
      ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    {
      int value = (int)obj.Reward4;
      ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    {
      int value = (int)obj.Reward_Item4;
      ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    {
      int value = (int)obj.Vitality_Buy;
      ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    {
      int value = (int)obj.Guild_Change;
      ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    {
      int value = (int)obj.Favor_Change;
      ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    {
      int value = (int)obj.Draw_Soul;
      ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    {
      int value = (int)obj.Quest_Challenge;
      ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    {
      // From field 16 onward the header needs two bytes: (16 << 3) | 0 is 128, encoded as 0x80
      // 0x01.
      int value = (int)obj.Stage_Refresh;
      ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    {
      int value = (int)obj.Sign;
      ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    {
      int value = (int)obj.Stair_Chest;
      ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    {
      // Field 19 with the String wire type gives (19 << 3) | 2 = 154, written as the varint 0x9A
      // 0x01.
      string value = obj.Vitality_Buy_Format;
      if(value != null) {
        ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
        ProtoWriter.WriteString(value, writer);
      }
    }
    {
      string value = obj.Guild_Change_Format;
      if(value != null) {
        ProtoWriter.WriteFieldHeader(20, WireType.String, writer);
        ProtoWriter.WriteString(value, writer);
      }
    }
    {
      string value = obj.Favor_Change_Format;
      if(value != null) {
        ProtoWriter.WriteFieldHeader(21, WireType.String, writer);
        ProtoWriter.WriteString(value, writer);
      }
    }
    {
      string value = obj.Draw_Soul_Format;
      if(value != null) {
        ProtoWriter.WriteFieldHeader(22, WireType.String, writer);
        ProtoWriter.WriteString(value, writer);
      }
    }
    {
      string value = obj.Quest_Challenge_Format;
      if(value != null) {
        ProtoWriter.WriteFieldHeader(23, WireType.String, writer);
        ProtoWriter.WriteString(value, writer);
      }
    }
    {
      string value = obj.Stage_Refresh_Format;
      if(value != null) {
        ProtoWriter.WriteFieldHeader(24, WireType.String, writer);
        ProtoWriter.WriteString(value, writer);
      }
    }
    {
      string value = obj.Sign_Format;
      if(value != null) {
        ProtoWriter.WriteFieldHeader(25, WireType.String, writer);
        ProtoWriter.WriteString(value, writer);
      }
    }
    {
      string value = obj.Stair_Chest_Format;
      if(value != null) {
        ProtoWriter.WriteFieldHeader(26, WireType.String, writer);
        ProtoWriter.WriteString(value, writer);
      }
    }
    // Any extension data on the VIPConfig follows field 26.
    ProtoWriter.AppendExtensionData(obj, writer);
  }
}
