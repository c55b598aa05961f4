/*
 * Converts three config record types to and from the protocol buffer wire format inside a
 * protobuf-net TypeModel, using ProtoReader and ProtoWriter. Each Read method loops over field
 * headers, sends each known field number to one property, and passes any other number to the
 * object's extension data instead of dropping it. The target object is created only when the first
 * field arrives, or after the loop if the message had none, and is registered with NoteObject as
 * soon as it exists. Each Write method rejects subclasses, emits fields in ascending number order,
 * always writes integer fields, skips null strings, and ends by appending the stored extension
 * data.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class tcgData_proto_ConfigSerializer0 : TypeModel {
  /// <summary>
  /// Fills obj from reader, or builds a new HeroConfig when obj is null; field 1 is ID, 2 is
  /// Align_Main and 3 is Hero_Name. For a message holding only field 2 with value 7 and a null obj,
  /// the loop creates the object on that field, sets Align_Main to 7, leaves ID at its default and
  /// returns the new instance.
  /// </summary>
  private static tcgData.HeroConfig Read(tcgData.HeroConfig obj, ProtoReader reader) {
    int fieldNumber;
    // A header of zero or below ends the message, so fields can arrive in any order; a repeated
    // integer field simply overwrites, and the last value wins.
    while((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber) {
      case 1:
        // Each case repeats this lazy creation because any field may be the first one; NoteObject
        // registers the instance with the reader before any property is set on it.
        if(obj==null) {
          tcgData.HeroConfig tmp1=new tcgData.HeroConfig();
          ProtoReader.NoteObject(tmp1, reader);
          obj = (tcgData.HeroConfig)tmp1;
        }
        obj.ID = reader.ReadInt32();
        break;
      case 2:
        if(obj==null) {
          tcgData.HeroConfig tmp2=new tcgData.HeroConfig();
          ProtoReader.NoteObject(tmp2, reader);
          obj = (tcgData.HeroConfig)tmp2;
        }
        obj.Align_Main = reader.ReadInt32();
        break;
      case 3:
        if(obj==null) {
          tcgData.HeroConfig tmp3=new tcgData.HeroConfig();
          ProtoReader.NoteObject(tmp3, reader);
          obj = (tcgData.HeroConfig)tmp3;
        }
        // A null string from the reader leaves the existing Hero_Name untouched instead of
        // clearing it.
        string tmp4=reader.ReadString();
        {
          if(tmp4!=null) (obj).Hero_Name=tmp4;
        }
        break;
      // Field numbers this method does not know are kept on obj through AppendExtensionData rather
      // than skipped.
      default:
        if(obj==null) {
          tcgData.HeroConfig tmp5=new tcgData.HeroConfig();
          ProtoReader.NoteObject(tmp5, reader);
          obj = (tcgData.HeroConfig)tmp5;
        }
        reader.AppendExtensionData(obj);
        break;
    }
    // Reached with obj still null only when the message had no fields at all, so empty input
    // yields a new registered HeroConfig, never null.
    if(obj==null) {
      tcgData.HeroConfig tmp0=new tcgData.HeroConfig();
      ProtoReader.NoteObject(tmp0, reader);
      obj = (tcgData.HeroConfig)tmp0;
    }
    return obj;
  }
  /// <summary>
  /// Writes a HeroEquipConfig as fields 1 to 6: ID, Weapon, Armor, Jewelry and Artifact are
  /// varints, and Hero_Name at field 2 is length-delimited.
  /// </summary>
  private static void Write(tcgData.HeroEquipConfig obj, ProtoWriter writer) {
    // Only the exact type is accepted, and a derived instance throws because this method writes no
    // subtype fields; a null obj fails at GetType.
    if(obj.GetType()!=typeof(tcgData.HeroEquipConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.HeroEquipConfig), obj.GetType());
    // Integers are written even when zero, so ID = 0 still produces header 1 and a zero varint; a
    // negative int32 takes ten bytes as a varint.
    int tmp2=(obj).ID;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
    ProtoWriter.WriteInt32(tmp2, writer);
    string tmp4=(obj).Hero_Name;
    // A null name writes nothing for field 2, and a reader then keeps whatever Hero_Name the new
    // object started with.
    if(tmp4 != null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      ProtoWriter.WriteString(tmp4, writer);
    }
    int tmp6=(obj).Weapon;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
    ProtoWriter.WriteInt32(tmp6, writer);
    int tmp8=(obj).Armor;
    ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
    ProtoWriter.WriteInt32(tmp8, writer);
    int tmp10=(obj).Jewelry;
    ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
    ProtoWriter.WriteInt32(tmp10, writer);
    int tmp12=(obj).Artifact;
    ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
    ProtoWriter.WriteInt32(tmp12, writer);
    // Extension data goes last, after all known fields, so fields kept by an earlier Read are
    // written back along with the known ones.
    ProtoWriter.AppendExtensionData(obj, writer);
  }
  /// <summary>
  /// Reads the numbering that Write(HeroEquipConfig) produces, so ID, Weapon, Armor, Jewelry and
  /// Artifact come back unchanged. Hero_Name sits at field 2 here but at field 3 in HeroConfig, so
  /// the two types' Read methods cannot be swapped.
  /// </summary>
  private static tcgData.HeroEquipConfig Read(tcgData.HeroEquipConfig obj, ProtoReader reader) {
    int fieldNumber;
    while((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber) {
      case 1:
        if(obj==null) {
          tcgData.HeroEquipConfig tmp1=new tcgData.HeroEquipConfig();
          ProtoReader.NoteObject(tmp1, reader);
          obj = (tcgData.HeroEquipConfig)tmp1;
        }
        obj.ID = reader.ReadInt32();
        break;
      case 2:
        if(obj==null) {
          tcgData.HeroEquipConfig tmp2=new tcgData.HeroEquipConfig();
          ProtoReader.NoteObject(tmp2, reader);
          obj = (tcgData.HeroEquipConfig)tmp2;
        }
        // As in HeroConfig, a null string leaves the current name in place.
        string tmp3=reader.ReadString();
        {
          if(tmp3!=null) (obj).Hero_Name=tmp3;
        }
        break;
      case 3:
        if(obj==null) {
          tcgData.HeroEquipConfig tmp4=new tcgData.HeroEquipConfig();
          ProtoReader.NoteObject(tmp4, reader);
          obj = (tcgData.HeroEquipConfig)tmp4;
        }
        obj.Weapon = reader.ReadInt32();
        break;
      case 4:
        if(obj==null) {
          tcgData.HeroEquipConfig tmp5=new tcgData.HeroEquipConfig();
          ProtoReader.NoteObject(tmp5, reader);
          obj = (tcgData.HeroEquipConfig)tmp5;
        }
        obj.Armor = reader.ReadInt32();
        break;
      case 5:
        if(obj==null) {
          tcgData.HeroEquipConfig tmp6=new tcgData.HeroEquipConfig();
          ProtoReader.NoteObject(tmp6, reader);
          obj = (tcgData.HeroEquipConfig)tmp6;
        }
        obj.Jewelry = reader.ReadInt32();
        break;
      case 6:
        if(obj==null) {
          tcgData.HeroEquipConfig tmp7=new tcgData.HeroEquipConfig();
          ProtoReader.NoteObject(tmp7, reader);
          obj = (tcgData.HeroEquipConfig)tmp7;
        }
        obj.Artifact = reader.ReadInt32();
        break;
      // Any number outside 1 to 6, such as a field added by a newer writer, is stored as extension
      // data on obj.
      default:
        if(obj==null) {
          tcgData.HeroEquipConfig tmp8=new tcgData.HeroEquipConfig();
          ProtoReader.NoteObject(tmp8, reader);
          obj = (tcgData.HeroEquipConfig)tmp8;
        }
        reader.AppendExtensionData(obj);
        break;
    }
    // An empty message still returns a fresh, registered HeroEquipConfig.
    if(obj==null) {
      tcgData.HeroEquipConfig tmp0=new tcgData.HeroEquipConfig();
      ProtoReader.NoteObject(tmp0, reader);
      obj = (tcgData.HeroEquipConfig)tmp0;
    }
    return obj;
  }
  /// <summary>
  /// Writes a HeroSkinConfig as fields 1 to 39 in order. The integers ID (1), HeroId (3), CardId
  /// (23), UnlockStage (33), UnlockFeature1 (34), UnlockFeature2 (35) and Free (39) are always
  /// written, and every other property is a string written only when it is not null.
  /// </summary>
  private static void Write(tcgData.HeroSkinConfig obj, ProtoWriter writer) {
    if(obj.GetType()!=typeof(tcgData.HeroSkinConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.HeroSkinConfig), obj.GetType());
    int tmp2=(obj).ID;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
    ProtoWriter.WriteInt32(tmp2, writer);
    string tmp4=(obj).Hero_Icon;
    // Only null is skipped: an empty string is still written as header 2 followed by a zero
    // length.
    if(tmp4 != null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      ProtoWriter.WriteString(tmp4, writer);
    }
    int tmp6=(obj).HeroId;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
    ProtoWriter.WriteInt32(tmp6, writer);
    string tmp8=(obj).Hero_Name;
    if(tmp8 != null) {
      ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
      ProtoWriter.WriteString(tmp8, writer);
    }
    string tmp10=(obj).Hero_IconName;
    if(tmp10 != null) {
      ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
      ProtoWriter.WriteString(tmp10, writer);
    }
    string tmp12=(obj).Hurt_Icon;
    if(tmp12 != null) {
      ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
      ProtoWriter.WriteString(tmp12, writer);
    }
    string tmp14=(obj).Dead_Icon;
    if(tmp14 != null) {
      ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
      ProtoWriter.WriteString(tmp14, writer);
    }
    string tmp16=(obj).Group_Icon;
    if(tmp16 != null) {
      ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
      ProtoWriter.WriteString(tmp16, writer);
    }
    string tmp18=(obj).Full_Body;
    if(tmp18 != null) {
      ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
      ProtoWriter.WriteString(tmp18, writer);
    }
    // Face1_Icon to Face10_Icon take consecutive field numbers 10 to 19, and a reader for this
    // type must use the same mapping.
    string tmp20=(obj).Face1_Icon;
    if(tmp20 != null) {
      ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
      ProtoWriter.WriteString(tmp20, writer);
    }
    string tmp22=(obj).Face2_Icon;
    if(tmp22 != null) {
      ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
      ProtoWriter.WriteString(tmp22, writer);
    }
    string tmp24=(obj).Face3_Icon;
    if(tmp24 != null) {
      ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
      ProtoWriter.WriteString(tmp24, writer);
    }
    string tmp26=(obj).Face4_Icon;
    if(tmp26 != null) {
      ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
      ProtoWriter.WriteString(tmp26, writer);
    }
    string tmp28=(obj).Face5_Icon;
    if(tmp28 != null) {
      ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
      ProtoWriter.WriteString(tmp28, writer);
    }
    string tmp30=(obj).Face6_Icon;
    if(tmp30 != null) {
      ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
      ProtoWriter.WriteString(tmp30, writer);
    }
    string tmp32=(obj).Face7_Icon;
    if(tmp32 != null) {
      ProtoWriter.WriteFieldHeader(16, WireType.String, writer);
      ProtoWriter.WriteString(tmp32, writer);
    }
    string tmp34=(obj).Face8_Icon;
    if(tmp34 != null) {
      ProtoWriter.WriteFieldHeader(17, WireType.String, writer);
      ProtoWriter.WriteString(tmp34, writer);
    }
    string tmp36=(obj).Face9_Icon;
    if(tmp36 != null) {
      ProtoWriter.WriteFieldHeader(18, WireType.String, writer);
      ProtoWriter.WriteString(tmp36, writer);
    }
    string tmp38=(obj).Face10_Icon;
    if(tmp38 != null) {
      ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
      ProtoWriter.WriteString(tmp38, writer);
    }
    string tmp40=(obj).Align_Text;
    if(tmp40 != null) {
      ProtoWriter.WriteFieldHeader(20, WireType.String, writer);
      ProtoWriter.WriteString(tmp40, writer);
    }
    string tmp42=(obj).Default_GroupName;
    if(tmp42 != null) {
      ProtoWriter.WriteFieldHeader(21, WireType.String, writer);
      ProtoWriter.WriteString(tmp42, writer);
    }
    string tmp44=(obj).OpenTalk;
    if(tmp44 != null) {
      ProtoWriter.WriteFieldHeader(22, WireType.String, writer);
      ProtoWriter.WriteString(tmp44, writer);
    }
    // CardId sits between the string fields at number 23, so it is written even when zero.
    int tmp46=(obj).CardId;
    ProtoWriter.WriteFieldHeader(23, WireType.Variant, writer);
    ProtoWriter.WriteInt32(tmp46, writer);
    // Say1 to Say6 take consecutive field numbers 24 to 29.
    string tmp48=(obj).Say1;
    if(tmp48 != null) {
      ProtoWriter.WriteFieldHeader(24, WireType.String, writer);
      ProtoWriter.WriteString(tmp48, writer);
    }
    string tmp50=(obj).Say2;
    if(tmp50 != null) {
      ProtoWriter.WriteFieldHeader(25, WireType.String, writer);
      ProtoWriter.WriteString(tmp50, writer);
    }
    string tmp52=(obj).Say3;
    if(tmp52 != null) {
      ProtoWriter.WriteFieldHeader(26, WireType.String, writer);
      ProtoWriter.WriteString(tmp52, writer);
    }
    string tmp54=(obj).Say4;
    if(tmp54 != null) {
      ProtoWriter.WriteFieldHeader(27, WireType.String, writer);
      ProtoWriter.WriteString(tmp54, writer);
    }
    string tmp56=(obj).Say5;
    if(tmp56 != null) {
      ProtoWriter.WriteFieldHeader(28, WireType.String, writer);
      ProtoWriter.WriteString(tmp56, writer);
    }
    string tmp58=(obj).Say6;
    if(tmp58 != null) {
      ProtoWriter.WriteFieldHeader(29, WireType.String, writer);
      ProtoWriter.WriteString(tmp58, writer);
    }
    string tmp60=(obj).Body_Area;
    if(tmp60 != null) {
      ProtoWriter.WriteFieldHeader(30, WireType.String, writer);
      ProtoWriter.WriteString(tmp60, writer);
    }
    string tmp62=(obj).Face_Area;
    if(tmp62 != null) {
      ProtoWriter.WriteFieldHeader(31, WireType.String, writer);
      ProtoWriter.WriteString(tmp62, writer);
    }
    string tmp64=(obj).Gal_Area;
    if(tmp64 != null) {
      ProtoWriter.WriteFieldHeader(32, WireType.String, writer);
      ProtoWriter.WriteString(tmp64, writer);
    }
    // UnlockStage and both UnlockFeature integers are always written; their string forms follow at
    // 36 and 37 only when they are not null.
    int tmp66=(obj).UnlockStage;
    ProtoWriter.WriteFieldHeader(33, WireType.Variant, writer);
    ProtoWriter.WriteInt32(tmp66, writer);
    int tmp68=(obj).UnlockFeature1;
    ProtoWriter.WriteFieldHeader(34, WireType.Variant, writer);
    ProtoWriter.WriteInt32(tmp68, writer);
    int tmp70=(obj).UnlockFeature2;
    ProtoWriter.WriteFieldHeader(35, WireType.Variant, writer);
    ProtoWriter.WriteInt32(tmp70, writer);
    string tmp72=(obj).UnlockFeature1Str;
    if(tmp72 != null) {
      ProtoWriter.WriteFieldHeader(36, WireType.String, writer);
      ProtoWriter.WriteString(tmp72, writer);
    }
    string tmp74=(obj).UnlockFeature2Str;
    if(tmp74 != null) {
      ProtoWriter.WriteFieldHeader(37, WireType.String, writer);
      ProtoWriter.WriteString(tmp74, writer);
    }
    string tmp76=(obj).CV_Author;
    if(tmp76 != null) {
      ProtoWriter.WriteFieldHeader(38, WireType.String, writer);
      ProtoWriter.WriteString(tmp76, writer);
    }
    // Free is the highest known field number, 39, so any extension data appended after it holds
    // numbers outside the 1 to 39 set that this method writes.
    int tmp78=(obj).Free;
    ProtoWriter.WriteFieldHeader(39, WireType.Variant, writer);
    ProtoWriter.WriteInt32(tmp78, writer);
    // Appends any fields a reader stored on obj, so data not mapped to properties is written back
    // in the same pass.
    ProtoWriter.AppendExtensionData(obj, writer);
  }
}
