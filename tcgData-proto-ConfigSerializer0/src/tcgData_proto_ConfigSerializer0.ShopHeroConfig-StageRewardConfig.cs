/*
 * Reads and writes several shop and stage configuration records in the protocol buffer wire
 * format, using protobuf-net's ProtoReader and ProtoWriter, with one static Write and one static
 * Read per record type. Each Write first rejects any subclass of its type. It then emits fields in
 * ascending field-number order and finishes by appending any extension data kept on the instance.
 * Each Read loops over field headers until the reader reports none left, creating the instance on
 * the first field seen when the caller passed null. It routes unknown field numbers into the
 * instance's extension data so a later Write can emit them again. Read and Write for the same type
 * share one field-number mapping, so the two sides must be changed together.
 */
using System;

public sealed partial class tcgData_proto_ConfigSerializer0 : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Fills a ShopCardConfig from the reader, merging into instance when one is passed and
	/// creating a new one otherwise. Fields 1 to 22 map to members; every other number goes to
	/// extension data.
	/// </summary>
	private static tcgData.ShopCardConfig Read(tcgData.ShopCardConfig instance, ProtoBuf.ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns the next field number, and zero or below ends the loop at the
		// end of the message. Fields may arrive in any order, and each one is handled on its own.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			// Field 1 is tested first and handled in the outer else branch at the bottom. The
			// chain below therefore covers fields 2 to 22, and its final inner else catches every
			// other number.
			if (num != 1)
			{
				if (num == 2)
				{
					// Every branch repeats this lazy creation: the object is made only when a
					// field actually arrives, so a caller-supplied instance is updated in place
					// rather than replaced.
					if (instance == null)
					{
						tcgData.ShopCardConfig shopCardConfig = new tcgData.ShopCardConfig();
						// The new object is registered with the reader before any field is set, so
						// the reader's object tracking knows about it while the rest of the
						// message is still being read.
						ProtoBuf.ProtoReader.NoteObject(shopCardConfig, source);
						instance = shopCardConfig;
					}
					tcgData.ShopCardConfig shopCardConfig2 = instance;
					string name = source.ReadString();
					// A null from ReadString leaves the current Name untouched, so merging into an
					// existing instance does not wipe a value that was already there.
					if (name != null)
					{
						shopCardConfig2.Name = name;
					}
				}
				else if (num == 3)
				{
					if (instance == null)
					{
						tcgData.ShopCardConfig shopCardConfig3 = new tcgData.ShopCardConfig();
						ProtoBuf.ProtoReader.NoteObject(shopCardConfig3, source);
						instance = shopCardConfig3;
					}
					// If field 3 appears twice, the later value overwrites the earlier one, which
					// matches protocol buffer merge rules for scalar fields.
					instance.DepositID = source.ReadInt32();
				}
				else if (num == 4)
				{
					if (instance == null)
					{
						tcgData.ShopCardConfig shopCardConfig4 = new tcgData.ShopCardConfig();
						ProtoBuf.ProtoReader.NoteObject(shopCardConfig4, source);
						instance = shopCardConfig4;
					}
					instance.ShowType = source.ReadInt32();
				}
				else if (num == 5)
				{
					if (instance == null)
					{
						tcgData.ShopCardConfig shopCardConfig5 = new tcgData.ShopCardConfig();
						ProtoBuf.ProtoReader.NoteObject(shopCardConfig5, source);
						instance = shopCardConfig5;
					}
					instance.Rmb = source.ReadInt32();
				}
				else if (num == 6)
				{
					if (instance == null)
					{
						tcgData.ShopCardConfig shopCardConfig6 = new tcgData.ShopCardConfig();
						ProtoBuf.ProtoReader.NoteObject(shopCardConfig6, source);
						instance = shopCardConfig6;
					}
					instance.Gold = source.ReadInt32();
				}
				else if (num == 7)
				{
					if (instance == null)
					{
						tcgData.ShopCardConfig shopCardConfig7 = new tcgData.ShopCardConfig();
						ProtoBuf.ProtoReader.NoteObject(shopCardConfig7, source);
						instance = shopCardConfig7;
					}
					instance.Recommend = source.ReadInt32();
				}
				else if (num == 8)
				{
					if (instance == null)
					{
						tcgData.ShopCardConfig shopCardConfig8 = new tcgData.ShopCardConfig();
						ProtoBuf.ProtoReader.NoteObject(shopCardConfig8, source);
						instance = shopCardConfig8;
					}
					tcgData.ShopCardConfig shopCardConfig9 = instance;
					// CardList arrives as a single length-delimited string and is stored as read,
					// without any splitting or parsing here.
					string cardList = source.ReadString();
					if (cardList != null)
					{
						shopCardConfig9.CardList = cardList;
					}
				}
				else if (num == 9)
				{
					if (instance == null)
					{
						tcgData.ShopCardConfig shopCardConfig10 = new tcgData.ShopCardConfig();
						ProtoBuf.ProtoReader.NoteObject(shopCardConfig10, source);
						instance = shopCardConfig10;
					}
					// Fields 9 to 16 alternate between Item1..Item4 and ItemNum1..ItemNum4. Odd
					// numbers set the Item value and even numbers set the matching ItemNum; for
					// example, field 13 sets Item3 and field 14 sets ItemNum3.
					instance.Item1 = source.ReadInt32();
				}
				else if (num == 10)
				{
					if (instance == null)
					{
						tcgData.ShopCardConfig shopCardConfig11 = new tcgData.ShopCardConfig();
						ProtoBuf.ProtoReader.NoteObject(shopCardConfig11, source);
						instance = shopCardConfig11;
					}
					instance.ItemNum1 = source.ReadInt32();
				}
				else if (num == 11)
				{
					if (instance == null)
					{
						tcgData.ShopCardConfig shopCardConfig12 = new tcgData.ShopCardConfig();
						ProtoBuf.ProtoReader.NoteObject(shopCardConfig12, source);
						instance = shopCardConfig12;
					}
					instance.Item2 = source.ReadInt32();
				}
				else if (num == 12)
				{
					if (instance == null)
					{
						tcgData.ShopCardConfig shopCardConfig13 = new tcgData.ShopCardConfig();
						ProtoBuf.ProtoReader.NoteObject(shopCardConfig13, source);
						instance = shopCardConfig13;
					}
					instance.ItemNum2 = source.ReadInt32();
				}
				else if (num == 13)
				{
					if (instance == null)
					{
						tcgData.ShopCardConfig shopCardConfig14 = new tcgData.ShopCardConfig();
						ProtoBuf.ProtoReader.NoteObject(shopCardConfig14, source);
						instance = shopCardConfig14;
					}
					instance.Item3 = source.ReadInt32();
				}
				else if (num == 14)
				{
					if (instance == null)
					{
						tcgData.ShopCardConfig shopCardConfig15 = new tcgData.ShopCardConfig();
						ProtoBuf.ProtoReader.NoteObject(shopCardConfig15, source);
						instance = shopCardConfig15;
					}
					instance.ItemNum3 = source.ReadInt32();
				}
				else if (num == 15)
				{
					if (instance == null)
					{
						tcgData.ShopCardConfig shopCardConfig16 = new tcgData.ShopCardConfig();
						ProtoBuf.ProtoReader.NoteObject(shopCardConfig16, source);
						instance = shopCardConfig16;
					}
					instance.Item4 = source.ReadInt32();
				}
				else if (num == 16)
				{
					if (instance == null)
					{
						tcgData.ShopCardConfig shopCardConfig17 = new tcgData.ShopCardConfig();
						ProtoBuf.ProtoReader.NoteObject(shopCardConfig17, source);
						instance = shopCardConfig17;
					}
					instance.ItemNum4 = source.ReadInt32();
				}
				else if (num == 17)
				{
					if (instance == null)
					{
						tcgData.ShopCardConfig shopCardConfig18 = new tcgData.ShopCardConfig();
						ProtoBuf.ProtoReader.NoteObject(shopCardConfig18, source);
						instance = shopCardConfig18;
					}
					instance.BagType = source.ReadInt32();
				}
				else if (num == 18)
				{
					if (instance == null)
					{
						tcgData.ShopCardConfig shopCardConfig19 = new tcgData.ShopCardConfig();
						ProtoBuf.ProtoReader.NoteObject(shopCardConfig19, source);
						instance = shopCardConfig19;
					}
					tcgData.ShopCardConfig shopCardConfig20 = instance;
					string bagSprite = source.ReadString();
					if (bagSprite != null)
					{
						shopCardConfig20.BagSprite = bagSprite;
					}
				}
				else if (num == 19)
				{
					if (instance == null)
					{
						tcgData.ShopCardConfig shopCardConfig21 = new tcgData.ShopCardConfig();
						ProtoBuf.ProtoReader.NoteObject(shopCardConfig21, source);
						instance = shopCardConfig21;
					}
					tcgData.ShopCardConfig shopCardConfig22 = instance;
					string bagSpine = source.ReadString();
					if (bagSpine != null)
					{
						shopCardConfig22.BagSpine = bagSpine;
					}
				}
				else if (num == 20)
				{
					if (instance == null)
					{
						tcgData.ShopCardConfig shopCardConfig23 = new tcgData.ShopCardConfig();
						ProtoBuf.ProtoReader.NoteObject(shopCardConfig23, source);
						instance = shopCardConfig23;
					}
					instance.Group = source.ReadInt32();
				}
				else if (num == 21)
				{
					if (instance == null)
					{
						tcgData.ShopCardConfig shopCardConfig24 = new tcgData.ShopCardConfig();
						ProtoBuf.ProtoReader.NoteObject(shopCardConfig24, source);
						instance = shopCardConfig24;
					}
					tcgData.ShopCardConfig shopCardConfig25 = instance;
					string uIStyle = source.ReadString();
					if (uIStyle != null)
					{
						shopCardConfig25.UIStyle = uIStyle;
					}
				}
				else if (num == 22)
				{
					if (instance == null)
					{
						tcgData.ShopCardConfig shopCardConfig26 = new tcgData.ShopCardConfig();
						ProtoBuf.ProtoReader.NoteObject(shopCardConfig26, source);
						instance = shopCardConfig26;
					}
					tcgData.ShopCardConfig shopCardConfig27 = instance;
					// Field 22 is the highest known number here. Its string header is (22 << 3) |
					// 2 = 178, which needs two varint bytes, 0xB2 0x01, whereas the headers for
					// fields 1 to 15 fit in one byte.
					string bg = source.ReadString();
					if (bg != null)
					{
						shopCardConfig27.Bg = bg;
					}
				}
				else
				{
					// Any other field number, including ones this method has no branch for, still
					// forces the instance to exist so the unknown data has somewhere to be stored.
					if (instance == null)
					{
						tcgData.ShopCardConfig shopCardConfig28 = new tcgData.ShopCardConfig();
						ProtoBuf.ProtoReader.NoteObject(shopCardConfig28, source);
						instance = shopCardConfig28;
					}
					// AppendExtensionData keeps the raw field on the instance instead of
					// discarding it, which lets a Write that calls ProtoWriter.AppendExtensionData
					// emit it again.
					source.AppendExtensionData(instance);
				}
			}
			else
			{
				if (instance == null)
				{
					tcgData.ShopCardConfig shopCardConfig29 = new tcgData.ShopCardConfig();
					ProtoBuf.ProtoReader.NoteObject(shopCardConfig29, source);
					instance = shopCardConfig29;
				}
				// ID comes from field 1, as in the ShopHeroConfig, StageBuyConfig and
				// StageRewardConfig layouts. In ShopItemConfig and ShopTabNameConfig, field 1 is
				// Index and Group instead.
				instance.ID = source.ReadInt32();
			}
		}
		// An empty message never enters the loop. When the caller passed null, this still returns
		// a new, registered instance rather than null; a passed-in instance comes back unchanged.
		if (instance == null)
		{
			tcgData.ShopCardConfig shopCardConfig30 = new tcgData.ShopCardConfig();
			ProtoBuf.ProtoReader.NoteObject(shopCardConfig30, source);
			instance = shopCardConfig30;
		}
		return instance;
	}

	/// <summary>
	/// Writes a ShopHeroConfig as fields 1 to 8: five int32 fields (ID, Rmb, Gold, Recommend,
	/// Group) and three optional strings (Atlas, Icon, Name). A null instance fails at once,
	/// because GetType is called on it first.
	/// </summary>
	private static void Write(tcgData.ShopHeroConfig instance, ProtoBuf.ProtoWriter dest)
	{
		// Only the exact type is accepted, and a subclass instance makes ThrowUnexpectedSubtype
		// throw. This keeps a subclass from being written as its base type and losing whatever
		// members it adds.
		if (instance.GetType() != typeof(tcgData.ShopHeroConfig))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ShopHeroConfig), instance.GetType());
		}
		int iD = instance.ID;
		// WireType.Variant means a varint follows. The header for field 1 is (1 << 3) | 0 = 0x08,
		// so ID = 5 is written as the bytes 0x08 0x05.
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(iD, dest);
		// Int fields are written even when zero, so Rmb = 0 still costs two bytes, 0x10 0x00, and
		// a reader sees the field explicitly rather than by absence.
		int rmb = instance.Rmb;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(rmb, dest);
		int gold = instance.Gold;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(gold, dest);
		// A null Atlas writes nothing, and Read then leaves Atlas at the value the object starts
		// with. An empty string is still written, as header 0x22 followed by length 0.
		string atlas = instance.Atlas;
		if (atlas != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(atlas, dest);
		}
		string icon = instance.Icon;
		if (icon != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(icon, dest);
		}
		int recommend = instance.Recommend;
		ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(recommend, dest);
		string name = instance.Name;
		if (name != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(name, dest);
		}
		int group = instance.Group;
		ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(group, dest);
		// Extension data captured by Read goes last, after all known fields, so unknown fields
		// survive a read-then-write round trip.
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Mirror of the ShopHeroConfig Write: fields 1 to 8 map back to the same members, and any
	/// other number is kept as extension data.
	/// </summary>
	private static tcgData.ShopHeroConfig Read(tcgData.ShopHeroConfig instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					tcgData.ShopHeroConfig shopHeroConfig = new tcgData.ShopHeroConfig();
					ProtoBuf.ProtoReader.NoteObject(shopHeroConfig, source);
					instance = shopHeroConfig;
				}
				instance.ID = source.ReadInt32();
			}
			else if (num == 2)
			{
				if (instance == null)
				{
					tcgData.ShopHeroConfig shopHeroConfig2 = new tcgData.ShopHeroConfig();
					ProtoBuf.ProtoReader.NoteObject(shopHeroConfig2, source);
					instance = shopHeroConfig2;
				}
				instance.Rmb = source.ReadInt32();
			}
			else if (num == 3)
			{
				if (instance == null)
				{
					tcgData.ShopHeroConfig shopHeroConfig3 = new tcgData.ShopHeroConfig();
					ProtoBuf.ProtoReader.NoteObject(shopHeroConfig3, source);
					instance = shopHeroConfig3;
				}
				instance.Gold = source.ReadInt32();
			}
			else if (num == 4)
			{
				if (instance == null)
				{
					tcgData.ShopHeroConfig shopHeroConfig4 = new tcgData.ShopHeroConfig();
					ProtoBuf.ProtoReader.NoteObject(shopHeroConfig4, source);
					instance = shopHeroConfig4;
				}
				tcgData.ShopHeroConfig shopHeroConfig5 = instance;
				string atlas = source.ReadString();
				if (atlas != null)
				{
					shopHeroConfig5.Atlas = atlas;
				}
			}
			else if (num == 5)
			{
				if (instance == null)
				{
					tcgData.ShopHeroConfig shopHeroConfig6 = new tcgData.ShopHeroConfig();
					ProtoBuf.ProtoReader.NoteObject(shopHeroConfig6, source);
					instance = shopHeroConfig6;
				}
				tcgData.ShopHeroConfig shopHeroConfig7 = instance;
				string icon = source.ReadString();
				if (icon != null)
				{
					shopHeroConfig7.Icon = icon;
				}
			}
			else if (num == 6)
			{
				if (instance == null)
				{
					tcgData.ShopHeroConfig shopHeroConfig8 = new tcgData.ShopHeroConfig();
					ProtoBuf.ProtoReader.NoteObject(shopHeroConfig8, source);
					instance = shopHeroConfig8;
				}
				instance.Recommend = source.ReadInt32();
			}
			else if (num == 7)
			{
				if (instance == null)
				{
					tcgData.ShopHeroConfig shopHeroConfig9 = new tcgData.ShopHeroConfig();
					ProtoBuf.ProtoReader.NoteObject(shopHeroConfig9, source);
					instance = shopHeroConfig9;
				}
				tcgData.ShopHeroConfig shopHeroConfig10 = instance;
				string name = source.ReadString();
				if (name != null)
				{
					shopHeroConfig10.Name = name;
				}
			}
			else if (num == 8)
			{
				if (instance == null)
				{
					tcgData.ShopHeroConfig shopHeroConfig11 = new tcgData.ShopHeroConfig();
					ProtoBuf.ProtoReader.NoteObject(shopHeroConfig11, source);
					instance = shopHeroConfig11;
				}
				instance.Group = source.ReadInt32();
			}
			else
			{
				if (instance == null)
				{
					tcgData.ShopHeroConfig shopHeroConfig12 = new tcgData.ShopHeroConfig();
					ProtoBuf.ProtoReader.NoteObject(shopHeroConfig12, source);
					instance = shopHeroConfig12;
				}
				// Unknown fields land here, and they are what the AppendExtensionData call at the
				// end of the ShopHeroConfig Write later emits.
				source.AppendExtensionData(instance);
			}
		}
		// Reached with a null instance only when the stream held no fields, so callers always get
		// a ShopHeroConfig back, never null.
		if (instance == null)
		{
			tcgData.ShopHeroConfig shopHeroConfig13 = new tcgData.ShopHeroConfig();
			ProtoBuf.ProtoReader.NoteObject(shopHeroConfig13, source);
			instance = shopHeroConfig13;
		}
		return instance;
	}

	/// <summary>
	/// Writes a ShopItemConfig whose eight fields are all int32 varints, so every field is emitted
	/// on each call. With every value zero, the body is 16 bytes before any extension data: a
	/// one-byte header and a one-byte zero for each field.
	/// </summary>
	private static void Write(tcgData.ShopItemConfig instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(tcgData.ShopItemConfig))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ShopItemConfig), instance.GetType());
		}
		// Field 1 here is Index, and ID moves to field 2, unlike the ShopHeroConfig layout where
		// ID is field 1; mixing the two layouts would swap these values.
		int index = instance.Index;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(index, dest);
		int iD = instance.ID;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(iD, dest);
		int itemNum = instance.ItemNum;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(itemNum, dest);
		int rmb = instance.Rmb;
		ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(rmb, dest);
		int gold = instance.Gold;
		ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(gold, dest);
		int recommend = instance.Recommend;
		ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(recommend, dest);
		int group = instance.Group;
		ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(group, dest);
		// IsHide is an int, not a bool, so any int32 value passes through, written as a plain
		// varint like the other fields.
		int isHide = instance.IsHide;
		ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(isHide, dest);
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Reads fields 1 to 8 back into the same members the matching Write sets. Numbers outside that
	/// range go to extension data, and a missing field leaves its member at its starting value.
	/// </summary>
	private static tcgData.ShopItemConfig Read(tcgData.ShopItemConfig instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					tcgData.ShopItemConfig shopItemConfig = new tcgData.ShopItemConfig();
					ProtoBuf.ProtoReader.NoteObject(shopItemConfig, source);
					instance = shopItemConfig;
				}
				instance.Index = source.ReadInt32();
			}
			else if (num == 2)
			{
				if (instance == null)
				{
					tcgData.ShopItemConfig shopItemConfig2 = new tcgData.ShopItemConfig();
					ProtoBuf.ProtoReader.NoteObject(shopItemConfig2, source);
					instance = shopItemConfig2;
				}
				instance.ID = source.ReadInt32();
			}
			else if (num == 3)
			{
				if (instance == null)
				{
					tcgData.ShopItemConfig shopItemConfig3 = new tcgData.ShopItemConfig();
					ProtoBuf.ProtoReader.NoteObject(shopItemConfig3, source);
					instance = shopItemConfig3;
				}
				instance.ItemNum = source.ReadInt32();
			}
			else if (num == 4)
			{
				if (instance == null)
				{
					tcgData.ShopItemConfig shopItemConfig4 = new tcgData.ShopItemConfig();
					ProtoBuf.ProtoReader.NoteObject(shopItemConfig4, source);
					instance = shopItemConfig4;
				}
				instance.Rmb = source.ReadInt32();
			}
			else if (num == 5)
			{
				if (instance == null)
				{
					tcgData.ShopItemConfig shopItemConfig5 = new tcgData.ShopItemConfig();
					ProtoBuf.ProtoReader.NoteObject(shopItemConfig5, source);
					instance = shopItemConfig5;
				}
				instance.Gold = source.ReadInt32();
			}
			else if (num == 6)
			{
				if (instance == null)
				{
					tcgData.ShopItemConfig shopItemConfig6 = new tcgData.ShopItemConfig();
					ProtoBuf.ProtoReader.NoteObject(shopItemConfig6, source);
					instance = shopItemConfig6;
				}
				instance.Recommend = source.ReadInt32();
			}
			else if (num == 7)
			{
				if (instance == null)
				{
					tcgData.ShopItemConfig shopItemConfig7 = new tcgData.ShopItemConfig();
					ProtoBuf.ProtoReader.NoteObject(shopItemConfig7, source);
					instance = shopItemConfig7;
				}
				instance.Group = source.ReadInt32();
			}
			else if (num == 8)
			{
				if (instance == null)
				{
					tcgData.ShopItemConfig shopItemConfig8 = new tcgData.ShopItemConfig();
					ProtoBuf.ProtoReader.NoteObject(shopItemConfig8, source);
					instance = shopItemConfig8;
				}
				instance.IsHide = source.ReadInt32();
			}
			else
			{
				if (instance == null)
				{
					tcgData.ShopItemConfig shopItemConfig9 = new tcgData.ShopItemConfig();
					ProtoBuf.ProtoReader.NoteObject(shopItemConfig9, source);
					instance = shopItemConfig9;
				}
				source.AppendExtensionData(instance);
			}
		}
		if (instance == null)
		{
			tcgData.ShopItemConfig shopItemConfig10 = new tcgData.ShopItemConfig();
			ProtoBuf.ProtoReader.NoteObject(shopItemConfig10, source);
			instance = shopItemConfig10;
		}
		return instance;
	}

	/// <summary>
	/// Writes a ShopTabNameConfig with Group, Order, paddingLeft, width and GridLength as int32
	/// varints and GroupName as an optional string at field 2. Field numbers, not member names,
	/// link this to Read, so the lowercase members need no special handling.
	/// </summary>
	private static void Write(tcgData.ShopTabNameConfig instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(tcgData.ShopTabNameConfig))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ShopTabNameConfig), instance.GetType());
		}
		int group = instance.Group;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(group, dest);
		string groupName = instance.GroupName;
		// A null GroupName omits field 2 entirely while the ints around it are still written. For
		// Group = 3 with a null GroupName, the output starts 0x08 0x03, then 0x18 for the Order
		// header.
		if (groupName != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(groupName, dest);
		}
		int order = instance.Order;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(order, dest);
		int paddingLeft = instance.paddingLeft;
		ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(paddingLeft, dest);
		int width = instance.width;
		ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(width, dest);
		int gridLength = instance.GridLength;
		ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(gridLength, dest);
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Rebuilds a ShopTabNameConfig from fields 1 to 6 as written by the matching Write. For
	/// example, a message holding only field 5 yields an object whose width is set and whose other
	/// members stay at their starting values.
	/// </summary>
	private static tcgData.ShopTabNameConfig Read(tcgData.ShopTabNameConfig instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					tcgData.ShopTabNameConfig shopTabNameConfig = new tcgData.ShopTabNameConfig();
					ProtoBuf.ProtoReader.NoteObject(shopTabNameConfig, source);
					instance = shopTabNameConfig;
				}
				instance.Group = source.ReadInt32();
			}
			else if (num == 2)
			{
				if (instance == null)
				{
					tcgData.ShopTabNameConfig shopTabNameConfig2 = new tcgData.ShopTabNameConfig();
					ProtoBuf.ProtoReader.NoteObject(shopTabNameConfig2, source);
					instance = shopTabNameConfig2;
				}
				tcgData.ShopTabNameConfig shopTabNameConfig3 = instance;
				string groupName = source.ReadString();
				if (groupName != null)
				{
					shopTabNameConfig3.GroupName = groupName;
				}
			}
			else if (num == 3)
			{
				if (instance == null)
				{
					tcgData.ShopTabNameConfig shopTabNameConfig4 = new tcgData.ShopTabNameConfig();
					ProtoBuf.ProtoReader.NoteObject(shopTabNameConfig4, source);
					instance = shopTabNameConfig4;
				}
				instance.Order = source.ReadInt32();
			}
			else if (num == 4)
			{
				if (instance == null)
				{
					tcgData.ShopTabNameConfig shopTabNameConfig5 = new tcgData.ShopTabNameConfig();
					ProtoBuf.ProtoReader.NoteObject(shopTabNameConfig5, source);
					instance = shopTabNameConfig5;
				}
				instance.paddingLeft = source.ReadInt32();
			}
			else if (num == 5)
			{
				if (instance == null)
				{
					tcgData.ShopTabNameConfig shopTabNameConfig6 = new tcgData.ShopTabNameConfig();
					ProtoBuf.ProtoReader.NoteObject(shopTabNameConfig6, source);
					instance = shopTabNameConfig6;
				}
				instance.width = source.ReadInt32();
			}
			else if (num == 6)
			{
				if (instance == null)
				{
					tcgData.ShopTabNameConfig shopTabNameConfig7 = new tcgData.ShopTabNameConfig();
					ProtoBuf.ProtoReader.NoteObject(shopTabNameConfig7, source);
					instance = shopTabNameConfig7;
				}
				instance.GridLength = source.ReadInt32();
			}
			else
			{
				if (instance == null)
				{
					tcgData.ShopTabNameConfig shopTabNameConfig8 = new tcgData.ShopTabNameConfig();
					ProtoBuf.ProtoReader.NoteObject(shopTabNameConfig8, source);
					instance = shopTabNameConfig8;
				}
				// Unrecognised numbers, such as a field 7, are stored on the instance rather than
				// skipped, so the matching Write emits them again.
				source.AppendExtensionData(instance);
			}
		}
		if (instance == null)
		{
			tcgData.ShopTabNameConfig shopTabNameConfig9 = new tcgData.ShopTabNameConfig();
			ProtoBuf.ProtoReader.NoteObject(shopTabNameConfig9, source);
			instance = shopTabNameConfig9;
		}
		return instance;
	}

	/// <summary>
	/// Writes a StageBuyConfig over fields 1 to 10, mixing six int32 fields (ID, RMB, MONEY,
	/// LockStageID, Group, RelateChapter) with four optional strings (StageName, StageTips,
	/// StageIcon, RewardPreview). Each string is skipped when null, while every int is written.
	/// </summary>
	private static void Write(tcgData.StageBuyConfig instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(tcgData.StageBuyConfig))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.StageBuyConfig), instance.GetType());
		}
		int iD = instance.ID;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(iD, dest);
		int rMB = instance.RMB;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(rMB, dest);
		int mONEY = instance.MONEY;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(mONEY, dest);
		int lockStageID = instance.LockStageID;
		ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(lockStageID, dest);
		string stageName = instance.StageName;
		if (stageName != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(stageName, dest);
		}
		string stageTips = instance.StageTips;
		if (stageTips != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(stageTips, dest);
		}
		string stageIcon = instance.StageIcon;
		if (stageIcon != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(stageIcon, dest);
		}
		int group = instance.Group;
		ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(group, dest);
		// RewardPreview sits between two int fields. Omitting it when null does not shift
		// RelateChapter, because each field carries its own number, 10 here, in its header.
		string rewardPreview = instance.RewardPreview;
		if (rewardPreview != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(rewardPreview, dest);
		}
		int relateChapter = instance.RelateChapter;
		ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(relateChapter, dest);
		// Any unknown fields kept from an earlier Read follow field 10 in the output.
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Reads fields 1 to 10 into the same StageBuyConfig members the Write uses. Each branch
	/// assigns only its own member, so a message with fields in another order, such as 10 before 1,
	/// gives the same result.
	/// </summary>
	private static tcgData.StageBuyConfig Read(tcgData.StageBuyConfig instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					tcgData.StageBuyConfig stageBuyConfig = new tcgData.StageBuyConfig();
					ProtoBuf.ProtoReader.NoteObject(stageBuyConfig, source);
					instance = stageBuyConfig;
				}
				instance.ID = source.ReadInt32();
			}
			else if (num == 2)
			{
				if (instance == null)
				{
					tcgData.StageBuyConfig stageBuyConfig2 = new tcgData.StageBuyConfig();
					ProtoBuf.ProtoReader.NoteObject(stageBuyConfig2, source);
					instance = stageBuyConfig2;
				}
				instance.RMB = source.ReadInt32();
			}
			else if (num == 3)
			{
				if (instance == null)
				{
					tcgData.StageBuyConfig stageBuyConfig3 = new tcgData.StageBuyConfig();
					ProtoBuf.ProtoReader.NoteObject(stageBuyConfig3, source);
					instance = stageBuyConfig3;
				}
				instance.MONEY = source.ReadInt32();
			}
			else if (num == 4)
			{
				if (instance == null)
				{
					tcgData.StageBuyConfig stageBuyConfig4 = new tcgData.StageBuyConfig();
					ProtoBuf.ProtoReader.NoteObject(stageBuyConfig4, source);
					instance = stageBuyConfig4;
				}
				instance.LockStageID = source.ReadInt32();
			}
			else if (num == 5)
			{
				if (instance == null)
				{
					tcgData.StageBuyConfig stageBuyConfig5 = new tcgData.StageBuyConfig();
					ProtoBuf.ProtoReader.NoteObject(stageBuyConfig5, source);
					instance = stageBuyConfig5;
				}
				tcgData.StageBuyConfig stageBuyConfig6 = instance;
				string stageName = source.ReadString();
				if (stageName != null)
				{
					stageBuyConfig6.StageName = stageName;
				}
			}
			else if (num == 6)
			{
				if (instance == null)
				{
					tcgData.StageBuyConfig stageBuyConfig7 = new tcgData.StageBuyConfig();
					ProtoBuf.ProtoReader.NoteObject(stageBuyConfig7, source);
					instance = stageBuyConfig7;
				}
				tcgData.StageBuyConfig stageBuyConfig8 = instance;
				string stageTips = source.ReadString();
				if (stageTips != null)
				{
					stageBuyConfig8.StageTips = stageTips;
				}
			}
			else if (num == 7)
			{
				if (instance == null)
				{
					tcgData.StageBuyConfig stageBuyConfig9 = new tcgData.StageBuyConfig();
					ProtoBuf.ProtoReader.NoteObject(stageBuyConfig9, source);
					instance = stageBuyConfig9;
				}
				tcgData.StageBuyConfig stageBuyConfig10 = instance;
				string stageIcon = source.ReadString();
				if (stageIcon != null)
				{
					stageBuyConfig10.StageIcon = stageIcon;
				}
			}
			else if (num == 8)
			{
				if (instance == null)
				{
					tcgData.StageBuyConfig stageBuyConfig11 = new tcgData.StageBuyConfig();
					ProtoBuf.ProtoReader.NoteObject(stageBuyConfig11, source);
					instance = stageBuyConfig11;
				}
				instance.Group = source.ReadInt32();
			}
			else if (num == 9)
			{
				if (instance == null)
				{
					tcgData.StageBuyConfig stageBuyConfig12 = new tcgData.StageBuyConfig();
					ProtoBuf.ProtoReader.NoteObject(stageBuyConfig12, source);
					instance = stageBuyConfig12;
				}
				tcgData.StageBuyConfig stageBuyConfig13 = instance;
				string rewardPreview = source.ReadString();
				if (rewardPreview != null)
				{
					stageBuyConfig13.RewardPreview = rewardPreview;
				}
			}
			else if (num == 10)
			{
				if (instance == null)
				{
					tcgData.StageBuyConfig stageBuyConfig14 = new tcgData.StageBuyConfig();
					ProtoBuf.ProtoReader.NoteObject(stageBuyConfig14, source);
					instance = stageBuyConfig14;
				}
				instance.RelateChapter = source.ReadInt32();
			}
			else
			{
				if (instance == null)
				{
					tcgData.StageBuyConfig stageBuyConfig15 = new tcgData.StageBuyConfig();
					ProtoBuf.ProtoReader.NoteObject(stageBuyConfig15, source);
					instance = stageBuyConfig15;
				}
				source.AppendExtensionData(instance);
			}
		}
		// A message with no fields yields a fresh, registered StageBuyConfig with every member at
		// its starting value.
		if (instance == null)
		{
			tcgData.StageBuyConfig stageBuyConfig16 = new tcgData.StageBuyConfig();
			ProtoBuf.ProtoReader.NoteObject(stageBuyConfig16, source);
			instance = stageBuyConfig16;
		}
		return instance;
	}

	/// <summary>
	/// Writes a StageRewardConfig as two int32 varint fields, ID at 1 and ItemID at 2, followed by
	/// its extension data. For example, ID = 7 and ItemID = 300 come out as 0x08 0x07 0x10 0xAC
	/// 0x02, since 300 needs two varint bytes.
	/// </summary>
	private static void Write(tcgData.StageRewardConfig instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(tcgData.StageRewardConfig))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.StageRewardConfig), instance.GetType());
		}
		int iD = instance.ID;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(iD, dest);
		int itemID = instance.ItemID;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(itemID, dest);
		// Written after both known fields, so any unknown fields kept on the instance follow ID
		// and ItemID in the output.
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
}
