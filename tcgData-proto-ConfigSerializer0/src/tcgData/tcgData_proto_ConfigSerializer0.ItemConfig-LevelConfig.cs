/*
 * Converts several configuration record types to and from the protobuf wire format through
 * protobuf-net's ProtoReader and ProtoWriter, as part of a TypeModel. Each Read method loops over
 * field headers from the stream and switches on the field number to set one member per case. It
 * creates the target object the first time it needs one, and sends field numbers it does not know
 * to the object's extension data. Each Write method first rejects subclasses, then writes the
 * known fields in ascending field-number order, and ends by copying any stored extension data back
 * out. The field numbers in a type's Read and Write must match exactly, or values land in the
 * wrong members after a round trip.
 */
#pragma warning disable 1591, 0612, 3021

using global::System;
using tcgData;
using global::ProtoBuf;
using global::ProtoBuf.Meta;
using global::System.IO;
using global::System.Collections.Generic;

#pragma warning restore 1591, 0612, 3021
#region Designer generated code


	public sealed partial class tcgData_proto_ConfigSerializer0 : global::ProtoBuf.Meta.TypeModel {
		/// <summary>
		/// Fills a HeroSkinConfig from the reader, or merges into the instance passed in. When a
		/// non-null instance is given, any field absent from the stream keeps its current value.
		/// Field numbers 1, 3, 23, 33, 34, 35 and 39 are read as Int32, and every other number from
		/// 1 to 39 is read as a string. Each case simply assigns, so a field number repeated in the
		/// stream leaves the last value read.
		/// </summary>
		private static global::tcgData.HeroSkinConfig Read(global::tcgData.HeroSkinConfig instance, global::ProtoBuf.ProtoReader source) {
			int num;
			// ReadFieldHeader returns 0 when the current message or stream has no more fields,
			// which ends the loop. The switch then gets only positive field numbers.
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1:
						// The object is built lazily, inside whichever case runs first. NoteObject
						// is called on it before any field value is read, so the reader knows
						// about the new object while it is being filled.
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						// ReadInt32 decodes the value using the wire type given in the header just
						// read, so it relies on the field being written as an integer.
						instance.ID = source.ReadInt32();
						continue;
					case 2:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							// The string is read into a local first, so the member is only touched
							// once a value is in hand.
							string tmpRes = source.ReadString();
							// A null result leaves the member as it was rather than clearing it.
							// When merging into an existing instance, this keeps the old value.
							if (tmpRes != null) instance.Hero_Icon = tmpRes;
						}
						
						continue;
					case 3:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						instance.HeroId = source.ReadInt32();
						continue;
					case 4:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Hero_Name = tmpRes;
						}
						
						continue;
					case 5:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Hero_IconName = tmpRes;
						}
						
						continue;
					case 6:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Hurt_Icon = tmpRes;
						}
						
						continue;
					case 7:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Dead_Icon = tmpRes;
						}
						
						continue;
					case 8:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Group_Icon = tmpRes;
						}
						
						continue;
					case 9:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Full_Body = tmpRes;
						}
						
						continue;
					case 10:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Face1_Icon = tmpRes;
						}
						
						continue;
					case 11:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Face2_Icon = tmpRes;
						}
						
						continue;
					case 12:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Face3_Icon = tmpRes;
						}
						
						continue;
					case 13:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Face4_Icon = tmpRes;
						}
						
						continue;
					case 14:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Face5_Icon = tmpRes;
						}
						
						continue;
					case 15:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Face6_Icon = tmpRes;
						}
						
						continue;
					case 16:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Face7_Icon = tmpRes;
						}
						
						continue;
					case 17:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Face8_Icon = tmpRes;
						}
						
						continue;
					case 18:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Face9_Icon = tmpRes;
						}
						
						continue;
					case 19:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Face10_Icon = tmpRes;
						}
						
						continue;
					case 20:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Align_Text = tmpRes;
						}
						
						continue;
					case 21:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Default_GroupName = tmpRes;
						}
						
						continue;
					case 22:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.OpenTalk = tmpRes;
						}
						
						continue;
					case 23:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						// CardId is one of the few integer fields among the mostly string-valued
						// fields in this range. Changing its type means changing both this call
						// and the matching writer.
						instance.CardId = source.ReadInt32();
						continue;
					case 24:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Say1 = tmpRes;
						}
						
						continue;
					case 25:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Say2 = tmpRes;
						}
						
						continue;
					case 26:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Say3 = tmpRes;
						}
						
						continue;
					case 27:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Say4 = tmpRes;
						}
						
						continue;
					case 28:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Say5 = tmpRes;
						}
						
						continue;
					case 29:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Say6 = tmpRes;
						}
						
						continue;
					case 30:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Body_Area = tmpRes;
						}
						
						continue;
					case 31:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Face_Area = tmpRes;
						}
						
						continue;
					case 32:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Gal_Area = tmpRes;
						}
						
						continue;
					case 33:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						// Field numbers 33 to 35 are integers, but the related fields 36 and 37
						// are strings. Keep the read call in step with each member's type.
						instance.UnlockStage = source.ReadInt32();
						continue;
					case 34:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						instance.UnlockFeature1 = source.ReadInt32();
						continue;
					case 35:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						instance.UnlockFeature2 = source.ReadInt32();
						continue;
					case 36:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.UnlockFeature1Str = tmpRes;
						}
						
						continue;
					case 37:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.UnlockFeature2Str = tmpRes;
						}
						
						continue;
					case 38:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.CV_Author = tmpRes;
						}
						
						continue;
					case 39:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						instance.Free = source.ReadInt32();
						continue;
					// Any field number not listed above, such as 40 or higher, falls here. The
					// reader stores its raw bytes in the instance's extension data instead of
					// dropping them, and the loop goes on to the next header.
					default:
						if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						source.AppendExtensionData(instance);
						continue;
				}
			}
			// For an empty message, where the loop never ran and no instance was passed, this
			// still creates and notes a default HeroSkinConfig. The method therefore never returns
			// null.
			if (instance == null) { global::tcgData.HeroSkinConfig tmp = new global::tcgData.HeroSkinConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
			return instance;
		}
		/// <summary>
		/// Writes an ItemConfig as fields 1 to 12 in ascending order, the same numbering its Read
		/// method uses. An object whose runtime type is a subclass of ItemConfig is rejected before
		/// anything is written, so no partial output reaches dest.
		/// </summary>
		private static void Write(global::tcgData.ItemConfig instance, global::ProtoBuf.ProtoWriter dest) {
			// The comparison is on the exact type, not on assignability. A derived instance makes
			// ThrowUnexpectedSubtype throw, even though it could be written as an ItemConfig.
			if(instance.GetType() != typeof(global::tcgData.ItemConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.ItemConfig), instance.GetType());
			{
				// The value is copied into a local once, so the member getter runs a single time
				// per write.
				int tmp = instance.ID;
				// The header packs the field number and wire type into one varint. For ID = 5 that
				// is (1 << 3) | 0 = 0x08, followed by the value byte 0x05. In protobuf varint
				// encoding, a negative Int32 takes ten bytes.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
			}
			
			{
				// Reference-typed members are checked for null before their header is written.
				string tmp = instance.ItemName;
				// A null ItemName writes nothing at all, so a reader sees the field as absent and
				// keeps whatever default it had. An empty string is still written, as header 0x12
				// ((2 << 3) | 2) followed by length 0.
				if (tmp != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest); global::ProtoBuf.ProtoWriter.WriteString(tmp, dest); }
			}
			
			{
				string tmp = instance.ItemComment;
				if (tmp != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest); global::ProtoBuf.ProtoWriter.WriteString(tmp, dest); }
			}
			
			{
				// Integer fields are written even when zero, so Rare = 0 still costs two bytes,
				// 0x20 0x00. A reader always receives an explicit value for every integer field.
				int tmp = instance.Rare;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
			}
			
			{
				// The member name Altas is used as it stands. The wire only carries field number
				// 5, so renaming the member would not change the encoded bytes.
				string tmp = instance.Altas;
				if (tmp != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest); global::ProtoBuf.ProtoWriter.WriteString(tmp, dest); }
			}
			
			{
				string tmp = instance.Icon;
				if (tmp != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest); global::ProtoBuf.ProtoWriter.WriteString(tmp, dest); }
			}
			
			{
				// ItemType is field 7. Swapping field numbers between Write and Read would
				// silently place values in the wrong members.
				int tmp = instance.ItemType;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
			}
			
			{
				int tmp = instance.MaxCount;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
			}
			
			{
				// PurposeItem is written as a plain Int32 varint, like the other integer fields
				// here.
				int tmp = instance.PurposeItem;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
			}
			
			{
				// Source follows the same null-skip rule as the other strings.
				string tmp = instance.Source;
				if (tmp != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest); global::ProtoBuf.ProtoWriter.WriteString(tmp, dest); }
			}
			
			{
				int tmp = instance.Free;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
			}
			
			{
				// TreasureId is the highest known field, so every known field is written before
				// the extension data.
				int tmp = instance.TreasureId;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
			}
			
			// Extension data is appended after field 12. The raw bytes that the Read default
			// branch kept for unknown field numbers go back out unchanged, so a read-then-write
			// preserves fields this code does not understand.
			global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
		}
		/// <summary>
		/// The counterpart to the ItemConfig writer, with the same field numbers. Cases 1, 4, 7, 8,
		/// 9, 11 and 12 read integers, and 2, 3, 5, 6 and 10 read strings. Passing an existing
		/// instance merges: fields missing from the stream keep their current values.
		/// </summary>
		private static global::tcgData.ItemConfig Read(global::tcgData.ItemConfig instance, global::ProtoBuf.ProtoReader source) {
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1:
						// As in the other readers, the instance is created and noted only when the
						// first field arrives. A caller-supplied object is used as it is.
						if (instance == null) { global::tcgData.ItemConfig tmp = new global::tcgData.ItemConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						instance.ID = source.ReadInt32();
						continue;
					case 2:
						if (instance == null) { global::tcgData.ItemConfig tmp = new global::tcgData.ItemConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							// A null string does not overwrite an ItemName already set on a merged
							// instance.
							if (tmpRes != null) instance.ItemName = tmpRes;
						}
						
						continue;
					case 3:
						if (instance == null) { global::tcgData.ItemConfig tmp = new global::tcgData.ItemConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.ItemComment = tmpRes;
						}
						
						continue;
					case 4:
						if (instance == null) { global::tcgData.ItemConfig tmp = new global::tcgData.ItemConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						instance.Rare = source.ReadInt32();
						continue;
					case 5:
						if (instance == null) { global::tcgData.ItemConfig tmp = new global::tcgData.ItemConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Altas = tmpRes;
						}
						
						continue;
					case 6:
						if (instance == null) { global::tcgData.ItemConfig tmp = new global::tcgData.ItemConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Icon = tmpRes;
						}
						
						continue;
					case 7:
						if (instance == null) { global::tcgData.ItemConfig tmp = new global::tcgData.ItemConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						// ItemType is read as Int32, matching the Variant header that Write emits
						// for field 7.
						instance.ItemType = source.ReadInt32();
						continue;
					case 8:
						if (instance == null) { global::tcgData.ItemConfig tmp = new global::tcgData.ItemConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						instance.MaxCount = source.ReadInt32();
						continue;
					case 9:
						if (instance == null) { global::tcgData.ItemConfig tmp = new global::tcgData.ItemConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						instance.PurposeItem = source.ReadInt32();
						continue;
					case 10:
						if (instance == null) { global::tcgData.ItemConfig tmp = new global::tcgData.ItemConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Source = tmpRes;
						}
						
						continue;
					case 11:
						if (instance == null) { global::tcgData.ItemConfig tmp = new global::tcgData.ItemConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						// Free is field 11 here, while HeroSkinConfig uses 39 for its own Free.
						// Field numbers belong to each type separately.
						instance.Free = source.ReadInt32();
						continue;
					case 12:
						if (instance == null) { global::tcgData.ItemConfig tmp = new global::tcgData.ItemConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						instance.TreasureId = source.ReadInt32();
						continue;
					// Unknown field numbers are kept in extension data, which the ItemConfig
					// writer later appends after the known fields.
					default:
						if (instance == null) { global::tcgData.ItemConfig tmp = new global::tcgData.ItemConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						source.AppendExtensionData(instance);
						continue;
				}
			}
			// A message with no fields still yields a new ItemConfig instead of null.
			if (instance == null) { global::tcgData.ItemConfig tmp = new global::tcgData.ItemConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
			return instance;
		}
		/// <summary>
		/// Writes a KeywordConfig as three fields: an integer ID as field 1, then KeyWords and Tips
		/// as strings 2 and 3. A null string leaves its field out of the output.
		/// </summary>
		private static void Write(global::tcgData.KeywordConfig instance, global::ProtoBuf.ProtoWriter dest) {
			// An exact-type check like the one in the ItemConfig writer. A subclass instance
			// throws before any byte is written.
			if(instance.GetType() != typeof(global::tcgData.KeywordConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.KeywordConfig), instance.GetType());
			{
				int tmp = instance.ID;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
			}
			
			{
				string tmp = instance.KeyWords;
				// Example: KeyWords = "ab" is written as 0x12, then the length 0x02, then the two
				// UTF-8 bytes.
				if (tmp != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest); global::ProtoBuf.ProtoWriter.WriteString(tmp, dest); }
			}
			
			{
				string tmp = instance.Tips;
				if (tmp != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest); global::ProtoBuf.ProtoWriter.WriteString(tmp, dest); }
			}
			
			// Appends unknown fields that the KeywordConfig reader kept, after field 3.
			global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
		}
		/// <summary>
		/// Reads the three KeywordConfig fields that its writer emits. Everything else goes to
		/// extension data, so a newer message with more fields still loads and keeps the extra
		/// bytes.
		/// </summary>
		private static global::tcgData.KeywordConfig Read(global::tcgData.KeywordConfig instance, global::ProtoBuf.ProtoReader source) {
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1:
						if (instance == null) { global::tcgData.KeywordConfig tmp = new global::tcgData.KeywordConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						instance.ID = source.ReadInt32();
						continue;
					case 2:
						if (instance == null) { global::tcgData.KeywordConfig tmp = new global::tcgData.KeywordConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							// Assigned only when the read result is non-null, as with every string
							// field in this code.
							if (tmpRes != null) instance.KeyWords = tmpRes;
						}
						
						continue;
					case 3:
						if (instance == null) { global::tcgData.KeywordConfig tmp = new global::tcgData.KeywordConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						
						{
							string tmpRes = source.ReadString();
							if (tmpRes != null) instance.Tips = tmpRes;
						}
						
						continue;
					// Field numbers other than 1 to 3 are kept as raw extension data rather than
					// being an error.
					default:
						if (instance == null) { global::tcgData.KeywordConfig tmp = new global::tcgData.KeywordConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
						source.AppendExtensionData(instance);
						continue;
				}
			}
			// Returns a default KeywordConfig for an empty message, so callers never get null.
			if (instance == null) { global::tcgData.KeywordConfig tmp = new global::tcgData.KeywordConfig(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); instance = tmp; }
			return instance;
		}
		/// <summary>
		/// Writes a LevelConfig as four integers (Level, Exp, VitalityLimit, Vitality as fields 1
		/// to 4), then three optional strings as fields 5 to 7. Only exact LevelConfig instances
		/// are accepted.
		/// </summary>
		private static void Write(global::tcgData.LevelConfig instance, global::ProtoBuf.ProtoWriter dest) {
			if(instance.GetType() != typeof(global::tcgData.LevelConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.LevelConfig), instance.GetType());
			{
				// Level goes out first as field 1. Even Level = 0 is written, as 0x08 0x00.
				int tmp = instance.Level;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
			}
			
			{
				int tmp = instance.Exp;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
			}
			
			{
				// VitalityLimit and Vitality are separate fields, 3 and 4. Each is written on its
				// own with no check between them.
				int tmp = instance.VitalityLimit;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
			}
			
			{
				int tmp = instance.Vitality;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
			}
			
			{
				// Unlock1 to Unlock3 are written only when non-null. A level with no unlock text
				// has only the four integer fields.
				string tmp = instance.Unlock1;
				if (tmp != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest); global::ProtoBuf.ProtoWriter.WriteString(tmp, dest); }
			}
			
			{
				string tmp = instance.Unlock2;
				if (tmp != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest); global::ProtoBuf.ProtoWriter.WriteString(tmp, dest); }
			}
			
			{
				string tmp = instance.Unlock3;
				if (tmp != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest); global::ProtoBuf.ProtoWriter.WriteString(tmp, dest); }
			}
			
			// Extension data goes last, after field 7, keeping any unknown fields from an earlier
			// read of this object.
			global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
		}
	}
	

#endregion
