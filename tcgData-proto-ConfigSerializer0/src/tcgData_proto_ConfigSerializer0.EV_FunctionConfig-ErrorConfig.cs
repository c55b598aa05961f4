/*
 * Converts tcgData config records to and from the protobuf wire format using protobuf-net's
 * ProtoWriter and ProtoReader. There is one static Write and one static Read overload for each
 * record type, plus a Write for EV_FunctionConfig. Each Write checks the exact runtime type and
 * emits fields in ascending field-number order. It writes every int field even when it is zero,
 * skips a string field only when it is null, and ends by appending the record's extension data.
 * Each Read loops over field headers until the reader returns 0, creates the record on demand,
 * assigns known fields and stores unknown ones as extension data. The field numbers and wire types
 * in each Write must match the ones its Read tests for.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class tcgData_proto_ConfigSerializer0 : TypeModel
{
	/// <summary>
	/// Writes an EffectSE_Config to b as up to 18 fields. The 13 int fields are always present, and
	/// the 5 string fields appear only when non-null, so every record yields at least 13 varint
	/// fields.
	/// </summary>
	private static void Write(tcgData.EffectSE_Config a, ProtoWriter b)
	{
		// a must be non-null, because GetType is called on it before anything else. An instance of
		// a derived type is rejected by ThrowUnexpectedSubtype rather than written with only these
		// fields.
		if (a.GetType() != typeof(tcgData.EffectSE_Config))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.EffectSE_Config), a.GetType());
		}
		int iD = a.ID;
		// Field 1 is a varint. For ID = 1 the output is 0x08 (header 1<<3 | 0) then 0x01, and a
		// negative ID takes ten bytes under the int32 varint encoding.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteInt32(iD, b);
		string trig_END = a.Trig_END;
		// A null string produces no bytes at all, so Read never sees field 2 and leaves Trig_END
		// as the target already had it.
		if (trig_END != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(trig_END, b);
		}
		string direct_END = a.Direct_END;
		if (direct_END != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			ProtoWriter.WriteString(direct_END, b);
		}
		// The FirstSE, SecondSE and ThirdSE groups each follow the same pattern of id, low id,
		// then string, at fields 4 to 6, 7 to 9 and 10 to 12. Read relies on exactly these
		// numbers.
		int firstSE_ID = a.FirstSE_ID;
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
		ProtoWriter.WriteInt32(firstSE_ID, b);
		int firstSE_Low_ID = a.FirstSE_Low_ID;
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
		ProtoWriter.WriteInt32(firstSE_Low_ID, b);
		string firstSE_END = a.FirstSE_END;
		if (firstSE_END != null)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.String, b);
			ProtoWriter.WriteString(firstSE_END, b);
		}
		int secondSE_ID = a.SecondSE_ID;
		ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
		ProtoWriter.WriteInt32(secondSE_ID, b);
		int secondSE_Low_ID = a.SecondSE_Low_ID;
		ProtoWriter.WriteFieldHeader(8, WireType.Variant, b);
		ProtoWriter.WriteInt32(secondSE_Low_ID, b);
		string secondSE_END = a.SecondSE_END;
		if (secondSE_END != null)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.String, b);
			ProtoWriter.WriteString(secondSE_END, b);
		}
		int thirdSE_ID = a.ThirdSE_ID;
		ProtoWriter.WriteFieldHeader(10, WireType.Variant, b);
		ProtoWriter.WriteInt32(thirdSE_ID, b);
		int thirdSE_Low_ID = a.ThirdSE_Low_ID;
		ProtoWriter.WriteFieldHeader(11, WireType.Variant, b);
		ProtoWriter.WriteInt32(thirdSE_Low_ID, b);
		string thirdSE_END = a.ThirdSE_END;
		if (thirdSE_END != null)
		{
			ProtoWriter.WriteFieldHeader(12, WireType.String, b);
			ProtoWriter.WriteString(thirdSE_END, b);
		}
		int benefactor_ID = a.Benefactor_ID;
		ProtoWriter.WriteFieldHeader(13, WireType.Variant, b);
		ProtoWriter.WriteInt32(benefactor_ID, b);
		int benefactor_Low_ID = a.Benefactor_Low_ID;
		ProtoWriter.WriteFieldHeader(14, WireType.Variant, b);
		ProtoWriter.WriteInt32(benefactor_Low_ID, b);
		int benefactor_Die_ID = a.Benefactor_Die_ID;
		ProtoWriter.WriteFieldHeader(15, WireType.Variant, b);
		ProtoWriter.WriteInt32(benefactor_Die_ID, b);
		int beneficiary_ID = a.Beneficiary_ID;
		// From field 16 upward the header no longer fits in one byte. Field 16 as a varint gives
		// 16<<3 = 128, which is encoded as 0x80 0x01, whereas field 13 gives 104, which is the
		// single byte 0x68.
		ProtoWriter.WriteFieldHeader(16, WireType.Variant, b);
		ProtoWriter.WriteInt32(beneficiary_ID, b);
		int beneficiary_Low_ID = a.Beneficiary_Low_ID;
		ProtoWriter.WriteFieldHeader(17, WireType.Variant, b);
		ProtoWriter.WriteInt32(beneficiary_Low_ID, b);
		int beneficiary_Die_ID = a.Beneficiary_Die_ID;
		ProtoWriter.WriteFieldHeader(18, WireType.Variant, b);
		ProtoWriter.WriteInt32(beneficiary_Die_ID, b);
		// Extension data held by a, such as unrecognised fields stored by an earlier Read, is
		// written after field 18.
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Fills a, or a new EffectSE_Config when a is null, from the current message. Fields absent
	/// from the stream keep whatever value a already held, and a field that appears twice ends up
	/// with its last value.
	/// </summary>
	private static tcgData.EffectSE_Config Read(tcgData.EffectSE_Config a, ProtoReader b)
	{
		int num;
		// ReadFieldHeader returns the next field number, or 0 at the end of this message, which
		// ends the loop. Each branch must consume the field's value or the next header read would
		// be misaligned.
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				// The record is created only when the first header arrives, whatever its number,
				// and is registered with the reader through NoteObject before any of its fields
				// are assigned.
				if (a == null)
				{
					tcgData.EffectSE_Config effectSE_Config = (a = new tcgData.EffectSE_Config());
					ProtoReader.NoteObject(effectSE_Config, b);
				}
				a.ID = b.ReadInt32();
				continue;
			}
			if (num == 2)
			{
				if (a == null)
				{
					tcgData.EffectSE_Config effectSE_Config2 = (a = new tcgData.EffectSE_Config());
					ProtoReader.NoteObject(effectSE_Config2, b);
				}
				tcgData.EffectSE_Config effectSE_Config3 = a;
				string trig_END = b.ReadString();
				// A null result leaves Trig_END unchanged instead of overwriting an existing value
				// with null.
				if (trig_END != null)
				{
					effectSE_Config3.Trig_END = trig_END;
				}
				continue;
			}
			if (num == 3)
			{
				if (a == null)
				{
					tcgData.EffectSE_Config effectSE_Config4 = (a = new tcgData.EffectSE_Config());
					ProtoReader.NoteObject(effectSE_Config4, b);
				}
				tcgData.EffectSE_Config effectSE_Config5 = a;
				string direct_END = b.ReadString();
				if (direct_END != null)
				{
					effectSE_Config5.Direct_END = direct_END;
				}
				continue;
			}
			if (num == 4)
			{
				if (a == null)
				{
					tcgData.EffectSE_Config effectSE_Config6 = (a = new tcgData.EffectSE_Config());
					ProtoReader.NoteObject(effectSE_Config6, b);
				}
				// For example, a stream with field 4 holding 7 followed later by field 4 holding 9
				// leaves FirstSE_ID at 9.
				a.FirstSE_ID = b.ReadInt32();
				continue;
			}
			if (num == 5)
			{
				if (a == null)
				{
					tcgData.EffectSE_Config effectSE_Config7 = (a = new tcgData.EffectSE_Config());
					ProtoReader.NoteObject(effectSE_Config7, b);
				}
				a.FirstSE_Low_ID = b.ReadInt32();
				continue;
			}
			if (num == 6)
			{
				if (a == null)
				{
					tcgData.EffectSE_Config effectSE_Config8 = (a = new tcgData.EffectSE_Config());
					ProtoReader.NoteObject(effectSE_Config8, b);
				}
				tcgData.EffectSE_Config effectSE_Config9 = a;
				string firstSE_END = b.ReadString();
				if (firstSE_END != null)
				{
					effectSE_Config9.FirstSE_END = firstSE_END;
				}
				continue;
			}
			if (num == 7)
			{
				if (a == null)
				{
					tcgData.EffectSE_Config effectSE_Config10 = (a = new tcgData.EffectSE_Config());
					ProtoReader.NoteObject(effectSE_Config10, b);
				}
				a.SecondSE_ID = b.ReadInt32();
				continue;
			}
			if (num == 8)
			{
				if (a == null)
				{
					tcgData.EffectSE_Config effectSE_Config11 = (a = new tcgData.EffectSE_Config());
					ProtoReader.NoteObject(effectSE_Config11, b);
				}
				a.SecondSE_Low_ID = b.ReadInt32();
				continue;
			}
			if (num == 9)
			{
				if (a == null)
				{
					tcgData.EffectSE_Config effectSE_Config12 = (a = new tcgData.EffectSE_Config());
					ProtoReader.NoteObject(effectSE_Config12, b);
				}
				tcgData.EffectSE_Config effectSE_Config13 = a;
				string secondSE_END = b.ReadString();
				if (secondSE_END != null)
				{
					effectSE_Config13.SecondSE_END = secondSE_END;
				}
				continue;
			}
			if (num == 10)
			{
				if (a == null)
				{
					tcgData.EffectSE_Config effectSE_Config14 = (a = new tcgData.EffectSE_Config());
					ProtoReader.NoteObject(effectSE_Config14, b);
				}
				a.ThirdSE_ID = b.ReadInt32();
				continue;
			}
			if (num == 11)
			{
				if (a == null)
				{
					tcgData.EffectSE_Config effectSE_Config15 = (a = new tcgData.EffectSE_Config());
					ProtoReader.NoteObject(effectSE_Config15, b);
				}
				a.ThirdSE_Low_ID = b.ReadInt32();
				continue;
			}
			if (num == 12)
			{
				if (a == null)
				{
					tcgData.EffectSE_Config effectSE_Config16 = (a = new tcgData.EffectSE_Config());
					ProtoReader.NoteObject(effectSE_Config16, b);
				}
				tcgData.EffectSE_Config effectSE_Config17 = a;
				string thirdSE_END = b.ReadString();
				if (thirdSE_END != null)
				{
					effectSE_Config17.ThirdSE_END = thirdSE_END;
				}
				continue;
			}
			if (num == 13)
			{
				if (a == null)
				{
					tcgData.EffectSE_Config effectSE_Config18 = (a = new tcgData.EffectSE_Config());
					ProtoReader.NoteObject(effectSE_Config18, b);
				}
				a.Benefactor_ID = b.ReadInt32();
				continue;
			}
			if (num == 14)
			{
				if (a == null)
				{
					tcgData.EffectSE_Config effectSE_Config19 = (a = new tcgData.EffectSE_Config());
					ProtoReader.NoteObject(effectSE_Config19, b);
				}
				a.Benefactor_Low_ID = b.ReadInt32();
				continue;
			}
			if (num == 15)
			{
				if (a == null)
				{
					tcgData.EffectSE_Config effectSE_Config20 = (a = new tcgData.EffectSE_Config());
					ProtoReader.NoteObject(effectSE_Config20, b);
				}
				a.Benefactor_Die_ID = b.ReadInt32();
				continue;
			}
			if (num == 16)
			{
				if (a == null)
				{
					tcgData.EffectSE_Config effectSE_Config21 = (a = new tcgData.EffectSE_Config());
					ProtoReader.NoteObject(effectSE_Config21, b);
				}
				a.Beneficiary_ID = b.ReadInt32();
				continue;
			}
			if (num == 17)
			{
				if (a == null)
				{
					tcgData.EffectSE_Config effectSE_Config22 = (a = new tcgData.EffectSE_Config());
					ProtoReader.NoteObject(effectSE_Config22, b);
				}
				a.Beneficiary_Low_ID = b.ReadInt32();
				continue;
			}
			if (num == 18)
			{
				if (a == null)
				{
					tcgData.EffectSE_Config effectSE_Config23 = (a = new tcgData.EffectSE_Config());
					ProtoReader.NoteObject(effectSE_Config23, b);
				}
				a.Beneficiary_Die_ID = b.ReadInt32();
				continue;
			}
			// Any other field number, such as 19, is not discarded. AppendExtensionData stores it
			// on a, and Write later emits it again through its own AppendExtensionData call.
			if (a == null)
			{
				tcgData.EffectSE_Config effectSE_Config24 = (a = new tcgData.EffectSE_Config());
				ProtoReader.NoteObject(effectSE_Config24, b);
			}
			b.AppendExtensionData(a);
		}
		// An empty message never enters the loop body, so this branch still returns a
		// default-constructed record rather than null when no target was passed in.
		if (a == null)
		{
			tcgData.EffectSE_Config effectSE_Config25 = (a = new tcgData.EffectSE_Config());
			ProtoReader.NoteObject(effectSE_Config25, b);
		}
		return a;
	}

	/// <summary>
	/// Writes an ElementConfig as ID at field 1, followed by the optional strings ElementLibrary,
	/// ElementName and Hero at fields 2, 3 and 4.
	/// </summary>
	private static void Write(tcgData.ElementConfig a, ProtoWriter b)
	{
		if (a.GetType() != typeof(tcgData.ElementConfig))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ElementConfig), a.GetType());
		}
		int iD = a.ID;
		// ID is written even when it is 0, so every serialized ElementConfig carries field 1.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteInt32(iD, b);
		string elementLibrary = a.ElementLibrary;
		if (elementLibrary != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(elementLibrary, b);
		}
		string elementName = a.ElementName;
		if (elementName != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			ProtoWriter.WriteString(elementName, b);
		}
		string hero = a.Hero;
		if (hero != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, b);
			ProtoWriter.WriteString(hero, b);
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Uses the same create-on-demand and merge loop as the EffectSE_Config reader, covering fields
	/// 1 to 4. A passed-in instance keeps any string whose field is absent from the stream.
	/// </summary>
	private static tcgData.ElementConfig Read(tcgData.ElementConfig a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (a == null)
				{
					tcgData.ElementConfig elementConfig = (a = new tcgData.ElementConfig());
					ProtoReader.NoteObject(elementConfig, b);
				}
				a.ID = b.ReadInt32();
				continue;
			}
			if (num == 2)
			{
				if (a == null)
				{
					tcgData.ElementConfig elementConfig2 = (a = new tcgData.ElementConfig());
					ProtoReader.NoteObject(elementConfig2, b);
				}
				tcgData.ElementConfig elementConfig3 = a;
				string elementLibrary = b.ReadString();
				// ElementLibrary is only replaced when the read string is non-null.
				if (elementLibrary != null)
				{
					elementConfig3.ElementLibrary = elementLibrary;
				}
				continue;
			}
			if (num == 3)
			{
				if (a == null)
				{
					tcgData.ElementConfig elementConfig4 = (a = new tcgData.ElementConfig());
					ProtoReader.NoteObject(elementConfig4, b);
				}
				tcgData.ElementConfig elementConfig5 = a;
				string elementName = b.ReadString();
				if (elementName != null)
				{
					elementConfig5.ElementName = elementName;
				}
				continue;
			}
			if (num == 4)
			{
				if (a == null)
				{
					tcgData.ElementConfig elementConfig6 = (a = new tcgData.ElementConfig());
					ProtoReader.NoteObject(elementConfig6, b);
				}
				tcgData.ElementConfig elementConfig7 = a;
				string hero = b.ReadString();
				if (hero != null)
				{
					elementConfig7.Hero = hero;
				}
				continue;
			}
			// Any field number outside 1 to 4 is kept as extension data on the record rather than
			// causing an error.
			if (a == null)
			{
				tcgData.ElementConfig elementConfig8 = (a = new tcgData.ElementConfig());
				ProtoReader.NoteObject(elementConfig8, b);
			}
			b.AppendExtensionData(a);
		}
		// Guarantees a non-null result for an empty message.
		if (a == null)
		{
			tcgData.ElementConfig elementConfig9 = (a = new tcgData.ElementConfig());
			ProtoReader.NoteObject(elementConfig9, b);
		}
		return a;
	}

	/// <summary>
	/// Writes an EquipConfig as 14 fields. Equip_description at field 2 is the only optional one,
	/// and every numeric stat from EquipType through PlayerHp is written unconditionally as an
	/// int32 varint.
	/// </summary>
	private static void Write(tcgData.EquipConfig a, ProtoWriter b)
	{
		if (a.GetType() != typeof(tcgData.EquipConfig))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.EquipConfig), a.GetType());
		}
		int iD = a.ID;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteInt32(iD, b);
		string equip_description = a.Equip_description;
		if (equip_description != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(equip_description, b);
		}
		int equipType = a.EquipType;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
		ProtoWriter.WriteInt32(equipType, b);
		int alignment = a.Alignment;
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
		ProtoWriter.WriteInt32(alignment, b);
		// A negative Atk or Def, like any negative int32 here, costs ten bytes on the wire, while
		// values 0 to 127 take one byte after the header.
		int atk = a.Atk;
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
		ProtoWriter.WriteInt32(atk, b);
		int def = a.Def;
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
		ProtoWriter.WriteInt32(def, b);
		int cost = a.Cost;
		ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
		ProtoWriter.WriteInt32(cost, b);
		// Buff1 to Buff4 map in order to fields 8 to 11. These must stay paired with the Read
		// branches for num 8 to 11, or the buffs would load into the wrong properties.
		int buff = a.Buff1;
		ProtoWriter.WriteFieldHeader(8, WireType.Variant, b);
		ProtoWriter.WriteInt32(buff, b);
		int buff2 = a.Buff2;
		ProtoWriter.WriteFieldHeader(9, WireType.Variant, b);
		ProtoWriter.WriteInt32(buff2, b);
		int buff3 = a.Buff3;
		ProtoWriter.WriteFieldHeader(10, WireType.Variant, b);
		ProtoWriter.WriteInt32(buff3, b);
		int buff4 = a.Buff4;
		ProtoWriter.WriteFieldHeader(11, WireType.Variant, b);
		ProtoWriter.WriteInt32(buff4, b);
		int aura = a.Aura;
		ProtoWriter.WriteFieldHeader(12, WireType.Variant, b);
		ProtoWriter.WriteInt32(aura, b);
		int playerMagic = a.PlayerMagic;
		ProtoWriter.WriteFieldHeader(13, WireType.Variant, b);
		ProtoWriter.WriteInt32(playerMagic, b);
		int playerHp = a.PlayerHp;
		ProtoWriter.WriteFieldHeader(14, WireType.Variant, b);
		ProtoWriter.WriteInt32(playerHp, b);
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Reads an EquipConfig field by field into a, creating it on the first header if a is null.
	/// Stats missing from the stream keep their existing or default values.
	/// </summary>
	private static tcgData.EquipConfig Read(tcgData.EquipConfig a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (a == null)
				{
					tcgData.EquipConfig equipConfig = (a = new tcgData.EquipConfig());
					ProtoReader.NoteObject(equipConfig, b);
				}
				a.ID = b.ReadInt32();
				continue;
			}
			if (num == 2)
			{
				if (a == null)
				{
					tcgData.EquipConfig equipConfig2 = (a = new tcgData.EquipConfig());
					ProtoReader.NoteObject(equipConfig2, b);
				}
				tcgData.EquipConfig equipConfig3 = a;
				// A null string here leaves Equip_description as it was.
				string equip_description = b.ReadString();
				if (equip_description != null)
				{
					equipConfig3.Equip_description = equip_description;
				}
				continue;
			}
			if (num == 3)
			{
				if (a == null)
				{
					tcgData.EquipConfig equipConfig4 = (a = new tcgData.EquipConfig());
					ProtoReader.NoteObject(equipConfig4, b);
				}
				a.EquipType = b.ReadInt32();
				continue;
			}
			if (num == 4)
			{
				if (a == null)
				{
					tcgData.EquipConfig equipConfig5 = (a = new tcgData.EquipConfig());
					ProtoReader.NoteObject(equipConfig5, b);
				}
				a.Alignment = b.ReadInt32();
				continue;
			}
			if (num == 5)
			{
				if (a == null)
				{
					tcgData.EquipConfig equipConfig6 = (a = new tcgData.EquipConfig());
					ProtoReader.NoteObject(equipConfig6, b);
				}
				a.Atk = b.ReadInt32();
				continue;
			}
			if (num == 6)
			{
				if (a == null)
				{
					tcgData.EquipConfig equipConfig7 = (a = new tcgData.EquipConfig());
					ProtoReader.NoteObject(equipConfig7, b);
				}
				a.Def = b.ReadInt32();
				continue;
			}
			if (num == 7)
			{
				if (a == null)
				{
					tcgData.EquipConfig equipConfig8 = (a = new tcgData.EquipConfig());
					ProtoReader.NoteObject(equipConfig8, b);
				}
				a.Cost = b.ReadInt32();
				continue;
			}
			if (num == 8)
			{
				if (a == null)
				{
					tcgData.EquipConfig equipConfig9 = (a = new tcgData.EquipConfig());
					ProtoReader.NoteObject(equipConfig9, b);
				}
				// Field 8 goes to Buff1, matching the order Write uses for the four buff fields.
				a.Buff1 = b.ReadInt32();
				continue;
			}
			if (num == 9)
			{
				if (a == null)
				{
					tcgData.EquipConfig equipConfig10 = (a = new tcgData.EquipConfig());
					ProtoReader.NoteObject(equipConfig10, b);
				}
				a.Buff2 = b.ReadInt32();
				continue;
			}
			if (num == 10)
			{
				if (a == null)
				{
					tcgData.EquipConfig equipConfig11 = (a = new tcgData.EquipConfig());
					ProtoReader.NoteObject(equipConfig11, b);
				}
				a.Buff3 = b.ReadInt32();
				continue;
			}
			if (num == 11)
			{
				if (a == null)
				{
					tcgData.EquipConfig equipConfig12 = (a = new tcgData.EquipConfig());
					ProtoReader.NoteObject(equipConfig12, b);
				}
				a.Buff4 = b.ReadInt32();
				continue;
			}
			if (num == 12)
			{
				if (a == null)
				{
					tcgData.EquipConfig equipConfig13 = (a = new tcgData.EquipConfig());
					ProtoReader.NoteObject(equipConfig13, b);
				}
				a.Aura = b.ReadInt32();
				continue;
			}
			if (num == 13)
			{
				if (a == null)
				{
					tcgData.EquipConfig equipConfig14 = (a = new tcgData.EquipConfig());
					ProtoReader.NoteObject(equipConfig14, b);
				}
				a.PlayerMagic = b.ReadInt32();
				continue;
			}
			if (num == 14)
			{
				if (a == null)
				{
					tcgData.EquipConfig equipConfig15 = (a = new tcgData.EquipConfig());
					ProtoReader.NoteObject(equipConfig15, b);
				}
				a.PlayerHp = b.ReadInt32();
				continue;
			}
			// Any field number other than 1 to 14 is stored as extension data so that it survives
			// a later Write.
			if (a == null)
			{
				tcgData.EquipConfig equipConfig16 = (a = new tcgData.EquipConfig());
				ProtoReader.NoteObject(equipConfig16, b);
			}
			b.AppendExtensionData(a);
		}
		// When the message has no fields and no target was passed in, a fresh EquipConfig is still
		// returned.
		if (a == null)
		{
			tcgData.EquipConfig equipConfig17 = (a = new tcgData.EquipConfig());
			ProtoReader.NoteObject(equipConfig17, b);
		}
		return a;
	}

	/// <summary>
	/// Writes an ErrorConfig as ID at field 1, followed by the optional strings ErrorContent and EN
	/// at fields 2 and 3.
	/// </summary>
	private static void Write(tcgData.ErrorConfig a, ProtoWriter b)
	{
		if (a.GetType() != typeof(tcgData.ErrorConfig))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ErrorConfig), a.GetType());
		}
		int iD = a.ID;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteInt32(iD, b);
		// A null ErrorContent is skipped entirely rather than written as an empty string.
		string errorContent = a.ErrorContent;
		if (errorContent != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(errorContent, b);
		}
		string en = a.EN;
		if (en != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			ProtoWriter.WriteString(en, b);
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Reads an ErrorConfig into a, or into a new instance created on the first header. Fields 1 to
	/// 3 are assigned, and the last occurrence of a repeated field wins.
	/// </summary>
	private static tcgData.ErrorConfig Read(tcgData.ErrorConfig a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (a == null)
				{
					tcgData.ErrorConfig errorConfig = (a = new tcgData.ErrorConfig());
					ProtoReader.NoteObject(errorConfig, b);
				}
				a.ID = b.ReadInt32();
				continue;
			}
			if (num == 2)
			{
				if (a == null)
				{
					tcgData.ErrorConfig errorConfig2 = (a = new tcgData.ErrorConfig());
					ProtoReader.NoteObject(errorConfig2, b);
				}
				tcgData.ErrorConfig errorConfig3 = a;
				string errorContent = b.ReadString();
				if (errorContent != null)
				{
					errorConfig3.ErrorContent = errorContent;
				}
				continue;
			}
			if (num == 3)
			{
				if (a == null)
				{
					tcgData.ErrorConfig errorConfig4 = (a = new tcgData.ErrorConfig());
					ProtoReader.NoteObject(errorConfig4, b);
				}
				tcgData.ErrorConfig errorConfig5 = a;
				string en = b.ReadString();
				// EN is only replaced when the read value is non-null, so an existing EN on a
				// passed-in record survives.
				if (en != null)
				{
					errorConfig5.EN = en;
				}
				continue;
			}
			if (a == null)
			{
				tcgData.ErrorConfig errorConfig6 = (a = new tcgData.ErrorConfig());
				ProtoReader.NoteObject(errorConfig6, b);
			}
			// Field numbers beyond 3 are kept as extension data on the record rather than
			// rejected.
			b.AppendExtensionData(a);
		}
		// An empty message still produces a default ErrorConfig.
		if (a == null)
		{
			tcgData.ErrorConfig errorConfig7 = (a = new tcgData.ErrorConfig());
			ProtoReader.NoteObject(errorConfig7, b);
		}
		return a;
	}

	/// <summary>
	/// Writes an EV_FunctionConfig with FunctionId at field 1 and the optional FunctionName and
	/// FunctionDesc at fields 2 and 3. FunctionData_1 through FunctionData_7 are then always
	/// written as varints at fields 4 to 10.
	/// </summary>
	private static void Write(tcgData.EV_FunctionConfig a, ProtoWriter b)
	{
		// Like the other writers, this requires a non-null instance of exactly EV_FunctionConfig.
		if (a.GetType() != typeof(tcgData.EV_FunctionConfig))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.EV_FunctionConfig), a.GetType());
		}
		int functionId = a.FunctionId;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteInt32(functionId, b);
		string functionName = a.FunctionName;
		if (functionName != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(functionName, b);
		}
		string functionDesc = a.FunctionDesc;
		if (functionDesc != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			ProtoWriter.WriteString(functionDesc, b);
		}
		// The local functionData_ holds FunctionData_1, and the seven data values map in order to
		// fields 4 to 10. For example, FunctionData_7 = 3 produces header 0x50 (10<<3) then 0x03.
		int functionData_ = a.FunctionData_1;
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
		ProtoWriter.WriteInt32(functionData_, b);
		int functionData_2 = a.FunctionData_2;
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
		ProtoWriter.WriteInt32(functionData_2, b);
		int functionData_3 = a.FunctionData_3;
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
		ProtoWriter.WriteInt32(functionData_3, b);
		int functionData_4 = a.FunctionData_4;
		ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
		ProtoWriter.WriteInt32(functionData_4, b);
		int functionData_5 = a.FunctionData_5;
		ProtoWriter.WriteFieldHeader(8, WireType.Variant, b);
		ProtoWriter.WriteInt32(functionData_5, b);
		int functionData_6 = a.FunctionData_6;
		ProtoWriter.WriteFieldHeader(9, WireType.Variant, b);
		ProtoWriter.WriteInt32(functionData_6, b);
		int functionData_7 = a.FunctionData_7;
		ProtoWriter.WriteFieldHeader(10, WireType.Variant, b);
		ProtoWriter.WriteInt32(functionData_7, b);
		// Extension data on a is written after field 10, closing the message.
		ProtoWriter.AppendExtensionData(a, b);
	}
}
