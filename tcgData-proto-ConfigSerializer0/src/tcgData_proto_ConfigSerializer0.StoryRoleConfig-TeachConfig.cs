#pragma warning disable 1591
using ProtoBuf;
using ProtoBuf.Meta;
using System;
public sealed partial class tcgData_proto_ConfigSerializer0 : ProtoBuf.Meta.TypeModel {
/// <summary>
/// Field 1 (ID) is written even when zero, so a default ID still costs two bytes: header 0x08, from
/// (1&lt;&lt;3)|0, and one varint byte 0x00. Fields 2 to 17 are strings under wire type String with
/// header (n&lt;&lt;3)|2. For example, field 2 gives 0x12, and field 17 gives 138, which needs two
/// varint bytes, 0x8A 0x01. A null string produces nothing at all, so a reader sees that field as
/// absent rather than empty.
/// </summary>
private static void Write(global::tcgData.StoryRoleConfig instance, ProtoBuf.ProtoWriter dest) {
// The exact-type comparison makes any subclass instance fail through ThrowUnexpectedSubtype
// instead of being written with only its base fields; instance must be non-null, since GetType is
// called on it before anything else.
if (instance.GetType() != typeof(global::tcgData.StoryRoleConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.StoryRoleConfig), instance.GetType());
{ int value = instance.ID; ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
{string value = instance.Hero_Name; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.Hero_Icon; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.Hurt_Icon; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.Dead_Icon; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.Group_Icon; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.Full_Body; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.Face1_Icon; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.Face2_Icon; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.Face3_Icon; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.Face4_Icon; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.Face5_Icon; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.Face6_Icon; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.Face7_Icon; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.Face8_Icon; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.Face9_Icon; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.Face10_Icon; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
// Unknown fields captured by Read's default case are written back here, after all known fields, so
// they come last in the output whatever their position in the original input.
ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
}
/// <summary>
/// Fills instance, or a new StoryRoleConfig when instance is null, and returns the filled object.
/// With a non-null instance, fields missing from the stream keep their current values, so this
/// merges rather than replaces. Fields may arrive in any order, and if a field number repeats, the
/// last occurrence wins because each case simply assigns.
/// </summary>
private static global::tcgData.StoryRoleConfig Read(global::tcgData.StoryRoleConfig instance, ProtoBuf.ProtoReader source) {
// ReadFieldHeader yields the next field number, and a result of zero or less ends the loop at the
// end of the message, so the switch runs once per field present in the input.
int fieldNumber; while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber) {
case 1:
// The object is created only when the first field arrives and is registered with the reader
// through NoteObject before any property is set. The same guard is repeated in every case because
// any field number may be the first one seen.
if (instance==null) { global::tcgData.StoryRoleConfig newinst = new global::tcgData.StoryRoleConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
// ID is a plain int32 with no null check, so a value in the stream always overwrites the current
// one, including an explicit zero.
instance.ID = source.ReadInt32();
break;
// Every string case follows one pattern: the property is assigned only when ReadString returns
// non-null, so an existing value survives a null result. Fields 2 to 17 map to the same properties
// that Write emits under those numbers.
case 2:
if (instance==null) { global::tcgData.StoryRoleConfig newinst = new global::tcgData.StoryRoleConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.Hero_Name = regular;};
break;
case 3:
if (instance==null) { global::tcgData.StoryRoleConfig newinst = new global::tcgData.StoryRoleConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.Hero_Icon = regular;};
break;
case 4:
if (instance==null) { global::tcgData.StoryRoleConfig newinst = new global::tcgData.StoryRoleConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.Hurt_Icon = regular;};
break;
case 5:
if (instance==null) { global::tcgData.StoryRoleConfig newinst = new global::tcgData.StoryRoleConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.Dead_Icon = regular;};
break;
case 6:
if (instance==null) { global::tcgData.StoryRoleConfig newinst = new global::tcgData.StoryRoleConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.Group_Icon = regular;};
break;
case 7:
if (instance==null) { global::tcgData.StoryRoleConfig newinst = new global::tcgData.StoryRoleConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.Full_Body = regular;};
break;
// Fields 8 to 17 carry the ten face icon strings, one number per property, matching Write.
// Renumbering only one side would shift values between the wrong properties on the next read.
case 8:
if (instance==null) { global::tcgData.StoryRoleConfig newinst = new global::tcgData.StoryRoleConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.Face1_Icon = regular;};
break;
case 9:
if (instance==null) { global::tcgData.StoryRoleConfig newinst = new global::tcgData.StoryRoleConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.Face2_Icon = regular;};
break;
case 10:
if (instance==null) { global::tcgData.StoryRoleConfig newinst = new global::tcgData.StoryRoleConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.Face3_Icon = regular;};
break;
case 11:
if (instance==null) { global::tcgData.StoryRoleConfig newinst = new global::tcgData.StoryRoleConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.Face4_Icon = regular;};
break;
case 12:
if (instance==null) { global::tcgData.StoryRoleConfig newinst = new global::tcgData.StoryRoleConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.Face5_Icon = regular;};
break;
case 13:
if (instance==null) { global::tcgData.StoryRoleConfig newinst = new global::tcgData.StoryRoleConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.Face6_Icon = regular;};
break;
case 14:
if (instance==null) { global::tcgData.StoryRoleConfig newinst = new global::tcgData.StoryRoleConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.Face7_Icon = regular;};
break;
case 15:
if (instance==null) { global::tcgData.StoryRoleConfig newinst = new global::tcgData.StoryRoleConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.Face8_Icon = regular;};
break;
case 16:
if (instance==null) { global::tcgData.StoryRoleConfig newinst = new global::tcgData.StoryRoleConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.Face9_Icon = regular;};
break;
case 17:
if (instance==null) { global::tcgData.StoryRoleConfig newinst = new global::tcgData.StoryRoleConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.Face10_Icon = regular;};
break;
// Any field number outside 1 to 17 lands here. AppendExtensionData consumes the field's payload
// and keeps it on the instance, so the loop moves on to the next header, and Write can emit the
// field again later.
default:
if (instance==null) { global::tcgData.StoryRoleConfig newinst = new global::tcgData.StoryRoleConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
source.AppendExtensionData(instance);
break;
}
// For an empty message the loop body never runs, so this creates a fresh StoryRoleConfig; the
// method therefore never returns null, and empty input yields an object holding whatever its
// constructor sets.
if (instance == null) { global::tcgData.StoryRoleConfig newinst = new global::tcgData.StoryRoleConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
return instance;
}
/// <summary>
/// StoryGroup (field 1) and ID (field 2) are always written as varints, then the string fields 3 to
/// 13 when non-null. For example, StoryGroup 3 and ID 150 give 0x08 0x03 and then 0x10 0x96 0x01,
/// since 150 splits into the low seven bits 0x16 with the continuation bit set, plus a final byte
/// 0x01.
/// </summary>
private static void Write(global::tcgData.StoryScriptConfig instance, ProtoBuf.ProtoWriter dest) {
// Same exact-type rule as the other Write methods: a subclass is refused, and a null instance
// fails at GetType.
if (instance.GetType() != typeof(global::tcgData.StoryScriptConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.StoryScriptConfig), instance.GetType());
{ int value = instance.StoryGroup; ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
{ int value = instance.ID; ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
{string value = instance.Text; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.ActorL_1; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.SpeakerFaceL; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.ActorR_1; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.SpeakerFaceR; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.SpeakerId; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.TalkBox; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.BackGround; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.Event; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.Sound; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.EnText; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
// Unknown fields kept by this type's Read are appended after field 13, so they survive a
// read-modify-write unchanged.
ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
}
/// <summary>
/// Same merge rules as the StoryRoleConfig reader: a null instance is replaced by a new object on
/// the first field, absent fields keep prior values, and a repeated field keeps its last value.
/// </summary>
private static global::tcgData.StoryScriptConfig Read(global::tcgData.StoryScriptConfig instance, ProtoBuf.ProtoReader source) {
// The loop ends when ReadFieldHeader returns zero or less, at the end of this message's data.
int fieldNumber; while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber) {
case 1:
if (instance==null) { global::tcgData.StoryScriptConfig newinst = new global::tcgData.StoryScriptConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
// Both integer fields are assigned unconditionally, so an explicit zero in the stream resets a
// value already set on a passed-in instance.
instance.StoryGroup = source.ReadInt32();
break;
case 2:
if (instance==null) { global::tcgData.StoryScriptConfig newinst = new global::tcgData.StoryScriptConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
instance.ID = source.ReadInt32();
break;
// Fields 3 to 13 are the string properties, each assigned only when ReadString returns non-null,
// with the same numbering Write uses.
case 3:
if (instance==null) { global::tcgData.StoryScriptConfig newinst = new global::tcgData.StoryScriptConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.Text = regular;};
break;
case 4:
if (instance==null) { global::tcgData.StoryScriptConfig newinst = new global::tcgData.StoryScriptConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.ActorL_1 = regular;};
break;
case 5:
if (instance==null) { global::tcgData.StoryScriptConfig newinst = new global::tcgData.StoryScriptConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.SpeakerFaceL = regular;};
break;
case 6:
if (instance==null) { global::tcgData.StoryScriptConfig newinst = new global::tcgData.StoryScriptConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.ActorR_1 = regular;};
break;
case 7:
if (instance==null) { global::tcgData.StoryScriptConfig newinst = new global::tcgData.StoryScriptConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.SpeakerFaceR = regular;};
break;
case 8:
if (instance==null) { global::tcgData.StoryScriptConfig newinst = new global::tcgData.StoryScriptConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.SpeakerId = regular;};
break;
case 9:
if (instance==null) { global::tcgData.StoryScriptConfig newinst = new global::tcgData.StoryScriptConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.TalkBox = regular;};
break;
case 10:
if (instance==null) { global::tcgData.StoryScriptConfig newinst = new global::tcgData.StoryScriptConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.BackGround = regular;};
break;
case 11:
if (instance==null) { global::tcgData.StoryScriptConfig newinst = new global::tcgData.StoryScriptConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.Event = regular;};
break;
case 12:
if (instance==null) { global::tcgData.StoryScriptConfig newinst = new global::tcgData.StoryScriptConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.Sound = regular;};
break;
// Field 13 (EnText) is the highest known number here, so anything numbered 14 or above goes to the
// default case below.
case 13:
if (instance==null) { global::tcgData.StoryScriptConfig newinst = new global::tcgData.StoryScriptConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
{string regular = source.ReadString(); if (regular != null) instance.EnText = regular;};
break;
// Unknown field numbers are kept as extension data on the instance rather than dropped, which also
// advances the reader past their payload.
default:
if (instance==null) { global::tcgData.StoryScriptConfig newinst = new global::tcgData.StoryScriptConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
source.AppendExtensionData(instance);
break;
}
// Guarantees a non-null result: with no fields in the input, a fresh StoryScriptConfig is created,
// registered and returned.
if (instance == null) { global::tcgData.StoryScriptConfig newinst = new global::tcgData.StoryScriptConfig(); ProtoBuf.ProtoReader.NoteObject(newinst, source); instance = newinst; }
return instance;
}
/// <summary>
/// Writes 18 integer fields (1 to 16, 19 and 20) unconditionally and the strings GuideTargetParam
/// (17) and Content (18) only when non-null. Headers for fields 1 to 15 fit one byte, while 16 and
/// above need two, because (16&lt;&lt;3) is 128. So a TeachConfig with all-zero integers and null
/// strings still takes 15×2 + 3×3 = 39 bytes before any extension data.
/// </summary>
private static void Write(global::tcgData.TeachConfig instance, ProtoBuf.ProtoWriter dest) {
// Rejects subclasses by exact type match, as in the other Write methods, and requires a non-null
// instance.
if (instance.GetType() != typeof(global::tcgData.TeachConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.TeachConfig), instance.GetType());
{ int value = instance.groupID; ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
{ int value = instance.IndexID; ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
{ int value = instance.PlayerType; ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
{ int value = instance.GroupStartTag; ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
{ int value = instance.GroupOverTag; ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
{ int value = instance.GroupOverRecord; ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
{ int value = instance.IsLoopCheck; ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
{ int value = instance.IsMask; ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
{ int value = instance.Trigger1Type; ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
{ int value = instance.Trigger1Param; ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
{ int value = instance.Trigger2Type; ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
{ int value = instance.Trigger2Param; ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
{ int value = instance.GuideType; ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
{ int value = instance.GuideParam; ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
{ int value = instance.GuideAniParam; ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
{ int value = instance.GuideTarget; ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
{string value = instance.GuideTargetParam; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{string value = instance.Content; if(value != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(value, dest);}}
{ int value = instance.CancelType; ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
{ int value = instance.CancelParam; ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
// Extension data held on the TeachConfig is appended after field 20, so unknown fields come last
// in the output.
ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
}
}
