/*
 * Converts a set of table-style config records to and from the protobuf wire format, one static
 * Write and Read per record type, inside a partial TypeModel. Each Write first rejects subclasses,
 * then emits fields in ascending field-number order: integers are written unconditionally and
 * strings only when non-null, with any stored extension data appended last. Each Read loops over
 * field headers and fills in the object it was given. If it was given none, it creates one on the
 * first field or at the end, and registers it with the reader. Field numbers with no matching case
 * go into the object's extension data instead of being dropped, so a Write after a Read can emit
 * them again.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
  public sealed partial class tcgData_proto_ConfigSerializer0 : global::ProtoBuf.Meta.TypeModel {
    #pragma warning disable CS0693
    /// <summary>
    /// Merges a BattleEntryConfig from the stream into obj, or into a new instance if obj is null.
    /// Only fields present in the stream are assigned, so an existing obj keeps its values for
    /// fields 1–19 that are absent. The nineteen known fields are one int or one string each.
    /// Anything else goes through the extension-data path.
    /// </summary>
    private static tcgData.BattleEntryConfig Read(tcgData.BattleEntryConfig obj, global::ProtoBuf.ProtoReader source) {
      int num;
      // ReadFieldHeader yields the next field number and returns 0 when the message or stream
      // ends. The loop therefore stops cleanly on an empty input, and each case must consume its
      // own value before continuing.
      while ((num = source.ReadFieldHeader()) > 0) {
        switch (num) {
          case 1: {
            // The instance is created lazily inside every case because any field may arrive first.
            // NoteObject registers the new object with the reader right after construction, before
            // any of its fields are read.
            if(obj==null) {
              tcgData.BattleEntryConfig val = new tcgData.BattleEntryConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            // A repeated field number overwrites the value from the earlier occurrence, so the
            // last value on the wire wins.
            obj.ID = source.ReadInt32();
            continue;
          }
          case 2: {
            if(obj==null) {
              tcgData.BattleEntryConfig val = new tcgData.BattleEntryConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            // A null result from ReadString leaves the current EntryName untouched rather than
            // clearing it, so a merge into an existing object never nulls a string through this
            // path.
            tcgData.BattleEntryConfig entryName = obj;
            string entryName2 = source.ReadString();
            if(entryName2!=null) {
              entryName.EntryName = entryName2;
            }
            continue;
          }
          case 3: {
            if(obj==null) {
              tcgData.BattleEntryConfig val = new tcgData.BattleEntryConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.Chapter = source.ReadInt32();
            continue;
          }
          case 4: {
            if(obj==null) {
              tcgData.BattleEntryConfig val = new tcgData.BattleEntryConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.MapArea = source.ReadInt32();
            continue;
          }
          case 5: {
            if(obj==null) {
              tcgData.BattleEntryConfig val = new tcgData.BattleEntryConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            // Atlas and, in the next case, Sprite follow the same null-guarded string pattern as
            // EntryName.
            tcgData.BattleEntryConfig atlas = obj;
            string atlas2 = source.ReadString();
            if(atlas2!=null) {
              atlas.Atlas = atlas2;
            }
            continue;
          }
          case 6: {
            if(obj==null) {
              tcgData.BattleEntryConfig val = new tcgData.BattleEntryConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            tcgData.BattleEntryConfig sprite = obj;
            string sprite2 = source.ReadString();
            if(sprite2!=null) {
              sprite.Sprite = sprite2;
            }
            continue;
          }
          case 7: {
            if(obj==null) {
              tcgData.BattleEntryConfig val = new tcgData.BattleEntryConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.Type = source.ReadInt32();
            continue;
          }
          case 8: {
            if(obj==null) {
              tcgData.BattleEntryConfig val = new tcgData.BattleEntryConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.UnlockLv = source.ReadInt32();
            continue;
          }
          case 9: {
            if(obj==null) {
              tcgData.BattleEntryConfig val = new tcgData.BattleEntryConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.UIBackType = source.ReadInt32();
            continue;
          }
          case 10: {
            if(obj==null) {
              tcgData.BattleEntryConfig val = new tcgData.BattleEntryConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.StageNumber = source.ReadInt32();
            continue;
          }
          case 11: {
            if(obj==null) {
              tcgData.BattleEntryConfig val = new tcgData.BattleEntryConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            // Describe is read as a plain int32 like the neighbouring numeric fields. Every
            // numeric field in this method uses ReadInt32, so a varint too large for int32 is
            // handled by the reader, not here.
            obj.Describe = source.ReadInt32();
            continue;
          }
          case 12: {
            if(obj==null) {
              tcgData.BattleEntryConfig val = new tcgData.BattleEntryConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.Reward1 = source.ReadInt32();
            continue;
          }
          case 13: {
            if(obj==null) {
              tcgData.BattleEntryConfig val = new tcgData.BattleEntryConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.RewardNum1 = source.ReadInt32();
            continue;
          }
          case 14: {
            if(obj==null) {
              tcgData.BattleEntryConfig val = new tcgData.BattleEntryConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.Reward2 = source.ReadInt32();
            continue;
          }
          case 15: {
            if(obj==null) {
              tcgData.BattleEntryConfig val = new tcgData.BattleEntryConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.RewardNum2 = source.ReadInt32();
            continue;
          }
          case 16: {
            if(obj==null) {
              tcgData.BattleEntryConfig val = new tcgData.BattleEntryConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.PreStory = source.ReadInt32();
            continue;
          }
          case 17: {
            if(obj==null) {
              tcgData.BattleEntryConfig val = new tcgData.BattleEntryConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.EndStory = source.ReadInt32();
            continue;
          }
          case 18: {
            if(obj==null) {
              tcgData.BattleEntryConfig val = new tcgData.BattleEntryConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.UnLockHeroId = source.ReadInt32();
            continue;
          }
          case 19: {
            if(obj==null) {
              tcgData.BattleEntryConfig val = new tcgData.BattleEntryConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.TicketId = source.ReadInt32();
            continue;
          }
          // Unknown field numbers, for example a field 20 added by newer data, are stored through
          // IExtensible rather than skipped. The cast requires the record type to implement
          // IExtensible, otherwise it throws InvalidCastException at this point.
          default: {
            if(obj==null) {
              tcgData.BattleEntryConfig val = new tcgData.BattleEntryConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            source.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
            continue;
          }
        }
      }
      // When the stream held no fields at all and no object was passed in, this still returns a
      // fresh default instance rather than null. That instance is registered with the reader in
      // the same way as in the cases.
      if(obj==null) {
        tcgData.BattleEntryConfig val = new tcgData.BattleEntryConfig();
        global::ProtoBuf.ProtoReader.NoteObject(val, source);
        obj = val;
      }
      return obj;
    }
    #pragma warning restore CS0693
    /// <summary>
    /// BattleEventConfig has no mapped fields here, so writing it emits only whatever extension
    /// data a previous Read stored on it. An instance built in code without any extension data
    /// therefore serializes to zero bytes.
    /// </summary>
    private static void Write(tcgData.BattleEventConfig obj, global::ProtoBuf.ProtoWriter dest) {
      // The exact-type comparison means a subclass instance is rejected instead of being written
      // with only the base-type layout.
      if(obj.GetType()!=typeof(tcgData.BattleEventConfig)) {
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.BattleEventConfig), obj.GetType());
      }
      global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
    }
    #pragma warning disable CS0693
    /// <summary>
    /// Every incoming field falls through to the default case, so the whole message is kept as
    /// extension data on the returned object. This lets a BattleEventConfig survive a read/write
    /// round trip unchanged.
    /// </summary>
    private static tcgData.BattleEventConfig Read(tcgData.BattleEventConfig obj, global::ProtoBuf.ProtoReader source) {
      int num;
      while ((num = source.ReadFieldHeader()) > 0) {
        switch (num) {
          default: {
            if(obj==null) {
              tcgData.BattleEventConfig val = new tcgData.BattleEventConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            source.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
            continue;
          }
        }
      }
      if(obj==null) {
        tcgData.BattleEventConfig val = new tcgData.BattleEventConfig();
        global::ProtoBuf.ProtoReader.NoteObject(val, source);
        obj = val;
      }
      return obj;
    }
    #pragma warning restore CS0693
    /// <summary>
    /// Same shape as the BattleEventConfig writer: a type check, then only extension data is
    /// emitted.
    /// </summary>
    private static void Write(tcgData.BattleNewAIConfig obj, global::ProtoBuf.ProtoWriter dest) {
      if(obj.GetType()!=typeof(tcgData.BattleNewAIConfig)) {
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.BattleNewAIConfig), obj.GetType());
      }
      global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
    }
    #pragma warning disable CS0693
    /// <summary>
    /// As with BattleEventConfig, every field number lands in extension data, and an empty input
    /// yields a new default BattleNewAIConfig.
    /// </summary>
    private static tcgData.BattleNewAIConfig Read(tcgData.BattleNewAIConfig obj, global::ProtoBuf.ProtoReader source) {
      int num;
      while ((num = source.ReadFieldHeader()) > 0) {
        switch (num) {
          default: {
            if(obj==null) {
              tcgData.BattleNewAIConfig val = new tcgData.BattleNewAIConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            source.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
            continue;
          }
        }
      }
      if(obj==null) {
        tcgData.BattleNewAIConfig val = new tcgData.BattleNewAIConfig();
        global::ProtoBuf.ProtoReader.NoteObject(val, source);
        obj = val;
      }
      return obj;
    }
    #pragma warning restore CS0693
    /// <summary>
    /// Writes three mapped fields in order: ID as field 1, IsCanRandom as field 2, ResName as field
    /// 3. ID and IsCanRandom are written even when they are 0, so the output always carries those
    /// two headers.
    /// </summary>
    private static void Write(tcgData.BattleResourceConfig obj, global::ProtoBuf.ProtoWriter dest) {
      if(obj.GetType()!=typeof(tcgData.BattleResourceConfig)) {
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.BattleResourceConfig), obj.GetType());
      }
      int iD = obj.ID;
      // Field 1 with the Variant wire type gives header byte (1 << 3) | 0 = 0x08. An ID of 150
      // then follows as the varint bytes 0x96 0x01, three bytes in all for this field.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(iD, dest);
      // WriteInt32 with Variant follows the protobuf int32 rule. A negative IsCanRandom is
      // therefore sign-extended and takes ten bytes on the wire, while values 0–127 take one byte.
      int isCanRandom = obj.IsCanRandom;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(isCanRandom, dest);
      string resName = obj.ResName;
      // A null ResName is omitted entirely rather than written as an empty string. On Read the
      // field is then absent and the target keeps whatever ResName it already had.
      if(resName!=null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(resName, dest);
      }
      // Extension data is appended after the known fields, so fields carried over from an earlier
      // Read are written back after field 3, whatever their numbers.
      global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
    }
    #pragma warning disable CS0693
    /// <summary>
    /// Fills ID, IsCanRandom and ResName from fields 1–3. Any other field number is kept as
    /// extension data, and missing fields leave obj's current values in place.
    /// </summary>
    private static tcgData.BattleResourceConfig Read(tcgData.BattleResourceConfig obj, global::ProtoBuf.ProtoReader source) {
      int num;
      while ((num = source.ReadFieldHeader()) > 0) {
        switch (num) {
          case 1: {
            if(obj==null) {
              tcgData.BattleResourceConfig val = new tcgData.BattleResourceConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.ID = source.ReadInt32();
            continue;
          }
          case 2: {
            if(obj==null) {
              tcgData.BattleResourceConfig val = new tcgData.BattleResourceConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.IsCanRandom = source.ReadInt32();
            continue;
          }
          case 3: {
            if(obj==null) {
              tcgData.BattleResourceConfig val = new tcgData.BattleResourceConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            // Same null guard as the other string fields: a null read never overwrites an existing
            // ResName.
            tcgData.BattleResourceConfig resName = obj;
            string resName2 = source.ReadString();
            if(resName2!=null) {
              resName.ResName = resName2;
            }
            continue;
          }
          default: {
            if(obj==null) {
              tcgData.BattleResourceConfig val = new tcgData.BattleResourceConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            source.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
            continue;
          }
        }
      }
      if(obj==null) {
        tcgData.BattleResourceConfig val = new tcgData.BattleResourceConfig();
        global::ProtoBuf.ProtoReader.NoteObject(val, source);
        obj = val;
      }
      return obj;
    }
    #pragma warning restore CS0693
    /// <summary>
    /// Writes the seventeen BattleTeachConfig fields in ascending order, 1 through 17. The fifteen
    /// int fields are always emitted. GuideTargetParam (14) and Content (15) are skipped when null.
    /// The numbers match the cases in the corresponding Read, which is what keeps the two in step.
    /// </summary>
    private static void Write(tcgData.BattleTeachConfig obj, global::ProtoBuf.ProtoWriter dest) {
      if(obj.GetType()!=typeof(tcgData.BattleTeachConfig)) {
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.BattleTeachConfig), obj.GetType());
      }
      // Each int pair below is a Variant header for the field number followed by the int32 varint.
      // Field numbers 1–15 fit in a one-byte header, so each of these int fields costs one header
      // byte plus its varint.
      int battleID = obj.BattleID;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(battleID, dest);
      int indexID = obj.IndexID;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(indexID, dest);
      int isLoopCheck = obj.IsLoopCheck;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(isLoopCheck, dest);
      int isPauseFight = obj.IsPauseFight;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(isPauseFight, dest);
      int isMask = obj.IsMask;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(isMask, dest);
      int trigger1Type = obj.Trigger1Type;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(trigger1Type, dest);
      int trigger1Param = obj.Trigger1Param;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(trigger1Param, dest);
      int trigger2Type = obj.Trigger2Type;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(trigger2Type, dest);
      int trigger2Param = obj.Trigger2Param;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(trigger2Param, dest);
      int guideType = obj.GuideType;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(guideType, dest);
      int guideParam = obj.GuideParam;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(guideParam, dest);
      int guideAniParam = obj.GuideAniParam;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(guideAniParam, dest);
      int guideTarget = obj.GuideTarget;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(guideTarget, dest);
      // Field 14 with the String wire type gives header (14 << 3) | 2 = 114, or 0x72. It is
      // followed by the UTF-8 byte length and then the bytes.
      string guideTargetParam = obj.GuideTargetParam;
      if(guideTargetParam!=null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(guideTargetParam, dest);
      }
      string content = obj.Content;
      if(content!=null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(content, dest);
      }
      // Field 16 is the first here whose header needs two bytes: (16 << 3) | 0 = 128, encoded as
      // varint 0x80 0x01. CancelType and CancelParam therefore each cost one extra byte over the
      // lower-numbered ints.
      int cancelType = obj.CancelType;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(cancelType, dest);
      int cancelParam = obj.CancelParam;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(cancelParam, dest);
      // Unknown fields read earlier are re-emitted after field 17 to preserve them on re-save.
      global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
    }
    #pragma warning disable CS0693
    /// <summary>
    /// Reads fields 1–17 into the matching BattleTeachConfig members, allocating the instance only
    /// when obj is null. Fields 14 and 15 are strings that are assigned only when ReadString
    /// returns non-null. The other fifteen are int32 values assigned directly.
    /// </summary>
    private static tcgData.BattleTeachConfig Read(tcgData.BattleTeachConfig obj, global::ProtoBuf.ProtoReader source) {
      int num;
      while ((num = source.ReadFieldHeader()) > 0) {
        switch (num) {
          case 1: {
            if(obj==null) {
              tcgData.BattleTeachConfig val = new tcgData.BattleTeachConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.BattleID = source.ReadInt32();
            continue;
          }
          case 2: {
            if(obj==null) {
              tcgData.BattleTeachConfig val = new tcgData.BattleTeachConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.IndexID = source.ReadInt32();
            continue;
          }
          case 3: {
            if(obj==null) {
              tcgData.BattleTeachConfig val = new tcgData.BattleTeachConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            // IsLoopCheck, IsPauseFight and IsMask are stored as raw int32 values. No range check
            // happens here, so any int, not only 0 or 1, reaches the object.
            obj.IsLoopCheck = source.ReadInt32();
            continue;
          }
          case 4: {
            if(obj==null) {
              tcgData.BattleTeachConfig val = new tcgData.BattleTeachConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.IsPauseFight = source.ReadInt32();
            continue;
          }
          case 5: {
            if(obj==null) {
              tcgData.BattleTeachConfig val = new tcgData.BattleTeachConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.IsMask = source.ReadInt32();
            continue;
          }
          case 6: {
            if(obj==null) {
              tcgData.BattleTeachConfig val = new tcgData.BattleTeachConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.Trigger1Type = source.ReadInt32();
            continue;
          }
          case 7: {
            if(obj==null) {
              tcgData.BattleTeachConfig val = new tcgData.BattleTeachConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.Trigger1Param = source.ReadInt32();
            continue;
          }
          case 8: {
            if(obj==null) {
              tcgData.BattleTeachConfig val = new tcgData.BattleTeachConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.Trigger2Type = source.ReadInt32();
            continue;
          }
          case 9: {
            if(obj==null) {
              tcgData.BattleTeachConfig val = new tcgData.BattleTeachConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.Trigger2Param = source.ReadInt32();
            continue;
          }
          case 10: {
            if(obj==null) {
              tcgData.BattleTeachConfig val = new tcgData.BattleTeachConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.GuideType = source.ReadInt32();
            continue;
          }
          case 11: {
            if(obj==null) {
              tcgData.BattleTeachConfig val = new tcgData.BattleTeachConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.GuideParam = source.ReadInt32();
            continue;
          }
          case 12: {
            if(obj==null) {
              tcgData.BattleTeachConfig val = new tcgData.BattleTeachConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.GuideAniParam = source.ReadInt32();
            continue;
          }
          case 13: {
            if(obj==null) {
              tcgData.BattleTeachConfig val = new tcgData.BattleTeachConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.GuideTarget = source.ReadInt32();
            continue;
          }
          case 14: {
            if(obj==null) {
              tcgData.BattleTeachConfig val = new tcgData.BattleTeachConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            // The local alias points at the same object as obj, so the assignment below updates
            // the instance that will be returned.
            tcgData.BattleTeachConfig guideTargetParam = obj;
            string guideTargetParam2 = source.ReadString();
            if(guideTargetParam2!=null) {
              guideTargetParam.GuideTargetParam = guideTargetParam2;
            }
            continue;
          }
          case 15: {
            if(obj==null) {
              tcgData.BattleTeachConfig val = new tcgData.BattleTeachConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            // Content uses the same rule: a null string from the reader keeps the previous Content
            // value.
            tcgData.BattleTeachConfig content = obj;
            string content2 = source.ReadString();
            if(content2!=null) {
              content.Content = content2;
            }
            continue;
          }
          case 16: {
            if(obj==null) {
              tcgData.BattleTeachConfig val = new tcgData.BattleTeachConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.CancelType = source.ReadInt32();
            continue;
          }
          case 17: {
            if(obj==null) {
              tcgData.BattleTeachConfig val = new tcgData.BattleTeachConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.CancelParam = source.ReadInt32();
            continue;
          }
          // Field numbers above 17, or any number not listed, are preserved as extension data
          // rather than causing an error.
          default: {
            if(obj==null) {
              tcgData.BattleTeachConfig val = new tcgData.BattleTeachConfig();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            source.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
            continue;
          }
        }
      }
      // An empty message with no target object still returns a new, registered BattleTeachConfig
      // with default member values.
      if(obj==null) {
        tcgData.BattleTeachConfig val = new tcgData.BattleTeachConfig();
        global::ProtoBuf.ProtoReader.NoteObject(val, source);
        obj = val;
      }
      return obj;
    }
    #pragma warning restore CS0693
    /// <summary>
    /// Writes a BGMSound where ID is a string, unlike the int IDs of the other records. So here
    /// field 1 uses the String wire type (header 0x0A) and is left out when null.
    /// </summary>
    private static void Write(tcgData.BGMSound obj, global::ProtoBuf.ProtoWriter dest) {
      if(obj.GetType()!=typeof(tcgData.BGMSound)) {
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.BGMSound), obj.GetType());
      }
      string iD = obj.ID;
      if(iD!=null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(iD, dest);
      }
      // Path, field 2, is likewise omitted when null. A BGMSound with both strings null therefore
      // starts directly at field 3.
      string path = obj.Path;
      if(path!=null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(path, dest);
      }
      // Loop, Fadein, Fadeout and MaxVolume are always written as Variant ints in fields 3–6. With
      // all four at 0 they take 2 bytes each, 8 bytes in total.
      int loop = obj.Loop;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(loop, dest);
      int fadein = obj.Fadein;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(fadein, dest);
      int fadeout = obj.Fadeout;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(fadeout, dest);
      int maxVolume = obj.MaxVolume;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(maxVolume, dest);
      // Any extension data captured by a previous Read follows field 6.
      global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
    }
    #pragma warning disable CS0693
    /// <summary>
    /// Reads ID and Path as strings (fields 1–2) and the four int settings (fields 3–6). Other
    /// field numbers are kept as extension data, and only fields actually present change an
    /// existing obj.
    /// </summary>
    private static tcgData.BGMSound Read(tcgData.BGMSound obj, global::ProtoBuf.ProtoReader source) {
      int num;
      while ((num = source.ReadFieldHeader()) > 0) {
        switch (num) {
          case 1: {
            if(obj==null) {
              tcgData.BGMSound val = new tcgData.BGMSound();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            // The ID is taken as a string. A null from the reader leaves any existing ID
            // unchanged, matching how Write omits a null ID.
            tcgData.BGMSound id = obj;
            string id2 = source.ReadString();
            if(id2!=null) {
              id.ID = id2;
            }
            continue;
          }
          case 2: {
            if(obj==null) {
              tcgData.BGMSound val = new tcgData.BGMSound();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            tcgData.BGMSound path = obj;
            string path2 = source.ReadString();
            if(path2!=null) {
              path.Path = path2;
            }
            continue;
          }
          case 3: {
            if(obj==null) {
              tcgData.BGMSound val = new tcgData.BGMSound();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            // Loop is stored as a raw int32 with no range check, and so are Fadein, Fadeout and
            // MaxVolume in the cases that follow.
            obj.Loop = source.ReadInt32();
            continue;
          }
          case 4: {
            if(obj==null) {
              tcgData.BGMSound val = new tcgData.BGMSound();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.Fadein = source.ReadInt32();
            continue;
          }
          case 5: {
            if(obj==null) {
              tcgData.BGMSound val = new tcgData.BGMSound();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.Fadeout = source.ReadInt32();
            continue;
          }
          case 6: {
            if(obj==null) {
              tcgData.BGMSound val = new tcgData.BGMSound();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            obj.MaxVolume = source.ReadInt32();
            continue;
          }
          // The BGMSound default branch is the same as in the other readers: it creates the object
          // if needed, then stores the unmatched field through IExtensible.
          default: {
            if(obj==null) {
              tcgData.BGMSound val = new tcgData.BGMSound();
              global::ProtoBuf.ProtoReader.NoteObject(val, source);
              obj = val;
            }
            source.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
            continue;
          }
        }
      }
      // This guarantees a non-null BGMSound return even when the stream contained no fields.
      if(obj==null) {
        tcgData.BGMSound val = new tcgData.BGMSound();
        global::ProtoBuf.ProtoReader.NoteObject(val, source);
        obj = val;
      }
      return obj;
    }
    #pragma warning restore CS0693
  }
  
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
