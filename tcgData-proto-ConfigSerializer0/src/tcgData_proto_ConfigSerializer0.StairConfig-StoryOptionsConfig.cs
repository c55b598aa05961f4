/*
 * Reads and writes several game configuration record types in the protocol buffer wire format,
 * using protobuf-net's reader and writer through static Read and Write overloads chosen by the
 * compile-time type of the first argument. Each Read loops over field headers until the reader
 * reports the end of the message. It creates the target instance lazily, the first time a field
 * needs it, maps known field numbers to properties, and hands any other number to the object's
 * extension data. Each Write rejects subtypes, emits every integer field unconditionally and each
 * string only when it is non-null, then appends the stored extension data so unknown fields are
 * written back out.
 */
using System;

public sealed partial class tcgData_proto_ConfigSerializer0 : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Merges a StageRewardConfig from the reader: field 1 sets ID, field 2 sets ItemID, and any
	/// other number is stored as extension data. When obj is passed in, values are written onto it,
	/// so fields absent from the stream keep their prior values; when obj is null, an instance is
	/// made at the first field or at the end, so the result is never null.
	/// </summary>
	private static tcgData.StageRewardConfig Read(tcgData.StageRewardConfig obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		// ReadFieldHeader yields the next field number and zero once the message is exhausted,
		// which ends the loop; a number that appears twice simply overwrites its property, so the
		// last occurrence wins.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num == 2)
				{
					// Lazy creation: NoteObject registers the new instance with the reader right
					// after construction and before any field is assigned; the same three steps
					// repeat in every branch of every Read below.
					if (obj == null)
					{
						tcgData.StageRewardConfig stageRewardConfig = new tcgData.StageRewardConfig();
						ProtoBuf.ProtoReader.NoteObject(stageRewardConfig, reader);
						obj = stageRewardConfig;
					}
					obj.ItemID = reader.ReadInt32();
					continue;
				}
			}
			else
			{
				if (obj == null)
				{
					tcgData.StageRewardConfig stageRewardConfig2 = new tcgData.StageRewardConfig();
					ProtoBuf.ProtoReader.NoteObject(stageRewardConfig2, reader);
					obj = stageRewardConfig2;
				}
				obj.ID = reader.ReadInt32();
				continue;
			}
			// Reached only for numbers other than 1 and 2, for example a header of 3: the field is
			// stored on obj rather than skipped, which is why obj has to exist first.
			if (obj == null)
			{
				tcgData.StageRewardConfig stageRewardConfig3 = new tcgData.StageRewardConfig();
				ProtoBuf.ProtoReader.NoteObject(stageRewardConfig3, reader);
				obj = stageRewardConfig3;
			}
			reader.AppendExtensionData(obj);
		}
		// An empty message never enters the loop, so this still returns a registered instance
		// holding its constructor defaults instead of null.
		if (obj == null)
		{
			tcgData.StageRewardConfig stageRewardConfig4 = new tcgData.StageRewardConfig();
			ProtoBuf.ProtoReader.NoteObject(stageRewardConfig4, reader);
			obj = stageRewardConfig4;
		}
		return obj;
	}

	/// <summary>
	/// Serializes a StairConfig as fields 1 to 22 in ascending order; the Read overload below maps
	/// the same numbers back to the same properties, so renumbering a field here needs the matching
	/// change there.
	/// </summary>
	private static void Write(tcgData.StairConfig obj, ProtoBuf.ProtoWriter writer)
	{
		// Exact-type check: a derived instance would be written as the base type and lose its
		// extra members, so the model throws instead.
		if (obj.GetType() != typeof(tcgData.StairConfig))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.StairConfig), obj.GetType());
		}
		int iD = obj.ID;
		// Integer fields use varint encoding and are written even when their value is zero, so the
		// reader always receives them explicitly.
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(iD, writer);
		string battleName = obj.BattleName;
		// A null string is left out entirely; the Read overload then never assigns that property,
		// so it keeps whatever value the instance already had.
		if (battleName != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(battleName, writer);
		}
		string stairRank = obj.StairRank;
		if (stairRank != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(stairRank, writer);
		}
		string treasureBox = obj.TreasureBox;
		if (treasureBox != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(treasureBox, writer);
		}
		int rankNum = obj.RankNum;
		ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(rankNum, writer);
		int star = obj.Star;
		ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(star, writer);
		int lostStar = obj.LostStar;
		ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(lostStar, writer);
		int addStar = obj.AddStar;
		ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(addStar, writer);
		int guildChangeSoul = obj.GuildChangeSoul;
		ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(guildChangeSoul, writer);
		int winGold = obj.WinGold;
		ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(winGold, writer);
		// Reward1 to Reward6 take the odd numbers 11 to 21 and RewardNum1 to RewardNum6 the even
		// numbers 12 to 22, so each reward id is immediately followed by its count.
		int reward = obj.Reward1;
		ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(reward, writer);
		int rewardNum = obj.RewardNum1;
		ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(rewardNum, writer);
		int reward2 = obj.Reward2;
		ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(reward2, writer);
		int rewardNum2 = obj.RewardNum2;
		ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(rewardNum2, writer);
		int reward3 = obj.Reward3;
		ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(reward3, writer);
		int rewardNum3 = obj.RewardNum3;
		ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(rewardNum3, writer);
		int reward4 = obj.Reward4;
		ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(reward4, writer);
		int rewardNum4 = obj.RewardNum4;
		ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(rewardNum4, writer);
		int reward5 = obj.Reward5;
		ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(reward5, writer);
		int rewardNum5 = obj.RewardNum5;
		ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(rewardNum5, writer);
		int reward6 = obj.Reward6;
		ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(reward6, writer);
		int rewardNum6 = obj.RewardNum6;
		ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(rewardNum6, writer);
		// Unknown fields that Read stored on this instance are written last, after all known
		// fields.
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Dispatches field numbers through nested switches: the outer switch handles 1 to 4, 6 to 10
	/// and 12 to 17 directly, and its default branch peels off 5, then 18 and 19, then 11, then 20
	/// and 21, then 22.
	/// </summary>
	private static tcgData.StairConfig Read(tcgData.StairConfig obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			// Example: header 11 misses the outer cases, passes num != 5, misses 18 and 19, fails
			// num != 11, and so skips to the Reward1 assignment; header 23 fails every test and
			// the breaks carry it out of all three switches to the extension-data step.
			default:
				if (num != 5)
				{
					switch (num)
					{
					default:
						if (num != 11)
						{
							switch (num)
							{
							default:
								if (num == 22)
								{
									if (obj == null)
									{
										tcgData.StairConfig stairConfig = new tcgData.StairConfig();
										ProtoBuf.ProtoReader.NoteObject(stairConfig, reader);
										obj = stairConfig;
									}
									obj.RewardNum6 = reader.ReadInt32();
									continue;
								}
								// Breaks the innermost switch for any number other than 20, 21 or
								// 22; the breaks after each enclosing switch then lead to the
								// extension-data step.
								break;
							case 20:
								if (obj == null)
								{
									tcgData.StairConfig stairConfig2 = new tcgData.StairConfig();
									ProtoBuf.ProtoReader.NoteObject(stairConfig2, reader);
									obj = stairConfig2;
								}
								obj.RewardNum5 = reader.ReadInt32();
								continue;
							case 21:
								if (obj == null)
								{
									tcgData.StairConfig stairConfig3 = new tcgData.StairConfig();
									ProtoBuf.ProtoReader.NoteObject(stairConfig3, reader);
									obj = stairConfig3;
								}
								obj.Reward6 = reader.ReadInt32();
								continue;
							}
							break;
						}
						// Reached only when num is 11, after the middle switch's default branch
						// skipped its if block.
						if (obj == null)
						{
							tcgData.StairConfig stairConfig4 = new tcgData.StairConfig();
							ProtoBuf.ProtoReader.NoteObject(stairConfig4, reader);
							obj = stairConfig4;
						}
						obj.Reward1 = reader.ReadInt32();
						continue;
					case 18:
						if (obj == null)
						{
							tcgData.StairConfig stairConfig5 = new tcgData.StairConfig();
							ProtoBuf.ProtoReader.NoteObject(stairConfig5, reader);
							obj = stairConfig5;
						}
						obj.RewardNum4 = reader.ReadInt32();
						continue;
					case 19:
						if (obj == null)
						{
							tcgData.StairConfig stairConfig6 = new tcgData.StairConfig();
							ProtoBuf.ProtoReader.NoteObject(stairConfig6, reader);
							obj = stairConfig6;
						}
						obj.Reward5 = reader.ReadInt32();
						continue;
					}
					break;
				}
				// Reached only when num is 5, because the outer default branch's if block is
				// skipped for that number.
				if (obj == null)
				{
					tcgData.StairConfig stairConfig7 = new tcgData.StairConfig();
					ProtoBuf.ProtoReader.NoteObject(stairConfig7, reader);
					obj = stairConfig7;
				}
				obj.RankNum = reader.ReadInt32();
				continue;
			case 12:
				if (obj == null)
				{
					tcgData.StairConfig stairConfig8 = new tcgData.StairConfig();
					ProtoBuf.ProtoReader.NoteObject(stairConfig8, reader);
					obj = stairConfig8;
				}
				obj.RewardNum1 = reader.ReadInt32();
				continue;
			case 13:
				if (obj == null)
				{
					tcgData.StairConfig stairConfig9 = new tcgData.StairConfig();
					ProtoBuf.ProtoReader.NoteObject(stairConfig9, reader);
					obj = stairConfig9;
				}
				obj.Reward2 = reader.ReadInt32();
				continue;
			case 14:
				if (obj == null)
				{
					tcgData.StairConfig stairConfig10 = new tcgData.StairConfig();
					ProtoBuf.ProtoReader.NoteObject(stairConfig10, reader);
					obj = stairConfig10;
				}
				obj.RewardNum2 = reader.ReadInt32();
				continue;
			case 15:
				if (obj == null)
				{
					tcgData.StairConfig stairConfig11 = new tcgData.StairConfig();
					ProtoBuf.ProtoReader.NoteObject(stairConfig11, reader);
					obj = stairConfig11;
				}
				obj.Reward3 = reader.ReadInt32();
				continue;
			case 16:
				if (obj == null)
				{
					tcgData.StairConfig stairConfig12 = new tcgData.StairConfig();
					ProtoBuf.ProtoReader.NoteObject(stairConfig12, reader);
					obj = stairConfig12;
				}
				obj.RewardNum3 = reader.ReadInt32();
				continue;
			case 17:
				if (obj == null)
				{
					tcgData.StairConfig stairConfig13 = new tcgData.StairConfig();
					ProtoBuf.ProtoReader.NoteObject(stairConfig13, reader);
					obj = stairConfig13;
				}
				obj.Reward4 = reader.ReadInt32();
				continue;
			case 6:
				if (obj == null)
				{
					tcgData.StairConfig stairConfig14 = new tcgData.StairConfig();
					ProtoBuf.ProtoReader.NoteObject(stairConfig14, reader);
					obj = stairConfig14;
				}
				obj.Star = reader.ReadInt32();
				continue;
			case 7:
				if (obj == null)
				{
					tcgData.StairConfig stairConfig15 = new tcgData.StairConfig();
					ProtoBuf.ProtoReader.NoteObject(stairConfig15, reader);
					obj = stairConfig15;
				}
				obj.LostStar = reader.ReadInt32();
				continue;
			case 8:
				if (obj == null)
				{
					tcgData.StairConfig stairConfig16 = new tcgData.StairConfig();
					ProtoBuf.ProtoReader.NoteObject(stairConfig16, reader);
					obj = stairConfig16;
				}
				obj.AddStar = reader.ReadInt32();
				continue;
			case 9:
				if (obj == null)
				{
					tcgData.StairConfig stairConfig17 = new tcgData.StairConfig();
					ProtoBuf.ProtoReader.NoteObject(stairConfig17, reader);
					obj = stairConfig17;
				}
				obj.GuildChangeSoul = reader.ReadInt32();
				continue;
			case 10:
				if (obj == null)
				{
					tcgData.StairConfig stairConfig18 = new tcgData.StairConfig();
					ProtoBuf.ProtoReader.NoteObject(stairConfig18, reader);
					obj = stairConfig18;
				}
				obj.WinGold = reader.ReadInt32();
				continue;
			case 1:
				if (obj == null)
				{
					tcgData.StairConfig stairConfig19 = new tcgData.StairConfig();
					ProtoBuf.ProtoReader.NoteObject(stairConfig19, reader);
					obj = stairConfig19;
				}
				obj.ID = reader.ReadInt32();
				continue;
			case 2:
				if (obj == null)
				{
					tcgData.StairConfig stairConfig20 = new tcgData.StairConfig();
					ProtoBuf.ProtoReader.NoteObject(stairConfig20, reader);
					obj = stairConfig20;
				}
				// Assignment is skipped when ReadString gives null, so a value already on a merged
				// obj is kept; StairRank and TreasureBox below follow the same rule.
				string battleName = reader.ReadString();
				if (battleName != null)
				{
					obj.BattleName = battleName;
				}
				continue;
			case 3:
				if (obj == null)
				{
					tcgData.StairConfig stairConfig21 = new tcgData.StairConfig();
					ProtoBuf.ProtoReader.NoteObject(stairConfig21, reader);
					obj = stairConfig21;
				}
				string stairRank = reader.ReadString();
				if (stairRank != null)
				{
					obj.StairRank = stairRank;
				}
				continue;
			case 4:
				if (obj == null)
				{
					tcgData.StairConfig stairConfig22 = new tcgData.StairConfig();
					ProtoBuf.ProtoReader.NoteObject(stairConfig22, reader);
					obj = stairConfig22;
				}
				string treasureBox = reader.ReadString();
				if (treasureBox != null)
				{
					obj.TreasureBox = treasureBox;
				}
				continue;
			}
			// Every number from 1 to 22 is matched above, so only numbers above 22 arrive here and
			// are kept as extension data.
			if (obj == null)
			{
				tcgData.StairConfig stairConfig23 = new tcgData.StairConfig();
				ProtoBuf.ProtoReader.NoteObject(stairConfig23, reader);
				obj = stairConfig23;
			}
			reader.AppendExtensionData(obj);
		}
		// An empty message still yields a fresh, registered StairConfig rather than null.
		if (obj == null)
		{
			tcgData.StairConfig stairConfig24 = new tcgData.StairConfig();
			ProtoBuf.ProtoReader.NoteObject(stairConfig24, reader);
			obj = stairConfig24;
		}
		return obj;
	}

	/// <summary>
	/// StairPlayerConfig has no mapped fields, so after the exact-type check the only output is the
	/// extension data that Read stored on the instance.
	/// </summary>
	private static void Write(tcgData.StairPlayerConfig obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(tcgData.StairPlayerConfig))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.StairPlayerConfig), obj.GetType());
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Every field number is stored as extension data, so a StairPlayerConfig read here and written
	/// by the overload above carries its content only through that data.
	/// </summary>
	private static tcgData.StairPlayerConfig Read(tcgData.StairPlayerConfig obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			// The instance is created before the first field because AppendExtensionData needs an
			// object to attach the field to.
			if (obj == null)
			{
				tcgData.StairPlayerConfig stairPlayerConfig = new tcgData.StairPlayerConfig();
				ProtoBuf.ProtoReader.NoteObject(stairPlayerConfig, reader);
				obj = stairPlayerConfig;
			}
			reader.AppendExtensionData(obj);
		}
		// With no fields at all, a new registered instance is returned instead of null.
		if (obj == null)
		{
			tcgData.StairPlayerConfig stairPlayerConfig2 = new tcgData.StairPlayerConfig();
			ProtoBuf.ProtoReader.NoteObject(stairPlayerConfig2, reader);
			obj = stairPlayerConfig2;
		}
		return obj;
	}

	/// <summary>
	/// Same shape as the StairPlayerConfig writer: the exact-type check, then only the extension
	/// data.
	/// </summary>
	private static void Write(tcgData.StairPlayerNameConfig obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(tcgData.StairPlayerNameConfig))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.StairPlayerNameConfig), obj.GetType());
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Mirrors the StairPlayerConfig reader: no field number is mapped, so each one goes to the
	/// instance's extension data.
	/// </summary>
	private static tcgData.StairPlayerNameConfig Read(tcgData.StairPlayerNameConfig obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				tcgData.StairPlayerNameConfig stairPlayerNameConfig = new tcgData.StairPlayerNameConfig();
				ProtoBuf.ProtoReader.NoteObject(stairPlayerNameConfig, reader);
				obj = stairPlayerNameConfig;
			}
			reader.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			tcgData.StairPlayerNameConfig stairPlayerNameConfig2 = new tcgData.StairPlayerNameConfig();
			ProtoBuf.ProtoReader.NoteObject(stairPlayerNameConfig2, reader);
			obj = stairPlayerNameConfig2;
		}
		return obj;
	}

	/// <summary>
	/// Writes ID as field 1 and Cost as field 2, both as varints even when zero, followed by any
	/// extension data.
	/// </summary>
	private static void Write(tcgData.StairRefreshConfig obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(tcgData.StairRefreshConfig))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.StairRefreshConfig), obj.GetType());
		}
		int iD = obj.ID;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(iD, writer);
		int cost = obj.Cost;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(cost, writer);
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Maps field 1 to ID and field 2 to Cost; any other number, for example 3, falls through the
	/// if chain to the extension-data step.
	/// </summary>
	private static tcgData.StairRefreshConfig Read(tcgData.StairRefreshConfig obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num == 2)
				{
					if (obj == null)
					{
						tcgData.StairRefreshConfig stairRefreshConfig = new tcgData.StairRefreshConfig();
						ProtoBuf.ProtoReader.NoteObject(stairRefreshConfig, reader);
						obj = stairRefreshConfig;
					}
					obj.Cost = reader.ReadInt32();
					continue;
				}
			}
			else
			{
				if (obj == null)
				{
					tcgData.StairRefreshConfig stairRefreshConfig2 = new tcgData.StairRefreshConfig();
					ProtoBuf.ProtoReader.NoteObject(stairRefreshConfig2, reader);
					obj = stairRefreshConfig2;
				}
				obj.ID = reader.ReadInt32();
				continue;
			}
			// Reached only for numbers other than 1 and 2, since both matched branches end in
			// continue.
			if (obj == null)
			{
				tcgData.StairRefreshConfig stairRefreshConfig3 = new tcgData.StairRefreshConfig();
				ProtoBuf.ProtoReader.NoteObject(stairRefreshConfig3, reader);
				obj = stairRefreshConfig3;
			}
			reader.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			tcgData.StairRefreshConfig stairRefreshConfig4 = new tcgData.StairRefreshConfig();
			ProtoBuf.ProtoReader.NoteObject(stairRefreshConfig4, reader);
			obj = stairRefreshConfig4;
		}
		return obj;
	}

	/// <summary>
	/// StairRewardConfig maps no fields, so only extension data is written after the type check.
	/// </summary>
	private static void Write(tcgData.StairRewardConfig obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(tcgData.StairRewardConfig))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.StairRewardConfig), obj.GetType());
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Every field goes to extension data, and an empty message still returns a new registered
	/// instance.
	/// </summary>
	private static tcgData.StairRewardConfig Read(tcgData.StairRewardConfig obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				tcgData.StairRewardConfig stairRewardConfig = new tcgData.StairRewardConfig();
				ProtoBuf.ProtoReader.NoteObject(stairRewardConfig, reader);
				obj = stairRewardConfig;
			}
			reader.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			tcgData.StairRewardConfig stairRewardConfig2 = new tcgData.StairRewardConfig();
			ProtoBuf.ProtoReader.NoteObject(stairRewardConfig2, reader);
			obj = stairRewardConfig2;
		}
		return obj;
	}

	/// <summary>
	/// Writes ID, ItemID, ItemNum, Score and Stair as fields 1 to 5, all as varints and all
	/// unconditionally, then the extension data.
	/// </summary>
	private static void Write(tcgData.StairShopConfig obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(tcgData.StairShopConfig))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.StairShopConfig), obj.GetType());
		}
		int iD = obj.ID;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(iD, writer);
		int itemID = obj.ItemID;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(itemID, writer);
		int itemNum = obj.ItemNum;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(itemNum, writer);
		int score = obj.Score;
		ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(score, writer);
		int stair = obj.Stair;
		ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(stair, writer);
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// An if/else ladder tests 1 to 5 in turn, and each matched branch ends in continue; for
	/// example, header 4 fails the tests for 1, 2 and 3, passes num != 3, and lands on the Score
	/// assignment.
	/// </summary>
	private static tcgData.StairShopConfig Read(tcgData.StairShopConfig obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num == 5)
							{
								if (obj == null)
								{
									tcgData.StairShopConfig stairShopConfig = new tcgData.StairShopConfig();
									ProtoBuf.ProtoReader.NoteObject(stairShopConfig, reader);
									obj = stairShopConfig;
								}
								obj.Stair = reader.ReadInt32();
								continue;
							}
						}
						else
						{
							if (obj == null)
							{
								tcgData.StairShopConfig stairShopConfig2 = new tcgData.StairShopConfig();
								ProtoBuf.ProtoReader.NoteObject(stairShopConfig2, reader);
								obj = stairShopConfig2;
							}
							obj.Score = reader.ReadInt32();
							continue;
						}
					}
					else
					{
						if (obj == null)
						{
							tcgData.StairShopConfig stairShopConfig3 = new tcgData.StairShopConfig();
							ProtoBuf.ProtoReader.NoteObject(stairShopConfig3, reader);
							obj = stairShopConfig3;
						}
						obj.ItemNum = reader.ReadInt32();
						continue;
					}
				}
				else
				{
					if (obj == null)
					{
						tcgData.StairShopConfig stairShopConfig4 = new tcgData.StairShopConfig();
						ProtoBuf.ProtoReader.NoteObject(stairShopConfig4, reader);
						obj = stairShopConfig4;
					}
					obj.ItemID = reader.ReadInt32();
					continue;
				}
			}
			else
			{
				if (obj == null)
				{
					tcgData.StairShopConfig stairShopConfig5 = new tcgData.StairShopConfig();
					ProtoBuf.ProtoReader.NoteObject(stairShopConfig5, reader);
					obj = stairShopConfig5;
				}
				obj.ID = reader.ReadInt32();
				continue;
			}
			// Only numbers outside 1 to 5 reach this point, and they are stored on the instance as
			// extension data.
			if (obj == null)
			{
				tcgData.StairShopConfig stairShopConfig6 = new tcgData.StairShopConfig();
				ProtoBuf.ProtoReader.NoteObject(stairShopConfig6, reader);
				obj = stairShopConfig6;
			}
			reader.AppendExtensionData(obj);
		}
		// An empty message still returns a registered StairShopConfig instead of null.
		if (obj == null)
		{
			tcgData.StairShopConfig stairShopConfig7 = new tcgData.StairShopConfig();
			ProtoBuf.ProtoReader.NoteObject(stairShopConfig7, reader);
			obj = stairShopConfig7;
		}
		return obj;
	}

	/// <summary>
	/// Writes ID as field 1 and StoryType as field 2, unconditionally as varints, then the
	/// extension data.
	/// </summary>
	private static void Write(tcgData.StoryConfig obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(tcgData.StoryConfig))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.StoryConfig), obj.GetType());
		}
		int iD = obj.ID;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(iD, writer);
		int storyType = obj.StoryType;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(storyType, writer);
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Field 1 sets ID and field 2 sets StoryType; other numbers go to extension data, and a
	/// missing obj is created lazily as in the other readers.
	/// </summary>
	private static tcgData.StoryConfig Read(tcgData.StoryConfig obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num == 2)
				{
					if (obj == null)
					{
						tcgData.StoryConfig storyConfig = new tcgData.StoryConfig();
						ProtoBuf.ProtoReader.NoteObject(storyConfig, reader);
						obj = storyConfig;
					}
					obj.StoryType = reader.ReadInt32();
					continue;
				}
			}
			else
			{
				if (obj == null)
				{
					tcgData.StoryConfig storyConfig2 = new tcgData.StoryConfig();
					ProtoBuf.ProtoReader.NoteObject(storyConfig2, reader);
					obj = storyConfig2;
				}
				obj.ID = reader.ReadInt32();
				continue;
			}
			// Reached only for numbers other than 1 and 2.
			if (obj == null)
			{
				tcgData.StoryConfig storyConfig3 = new tcgData.StoryConfig();
				ProtoBuf.ProtoReader.NoteObject(storyConfig3, reader);
				obj = storyConfig3;
			}
			reader.AppendExtensionData(obj);
		}
		// An empty message still yields a new StoryConfig rather than null.
		if (obj == null)
		{
			tcgData.StoryConfig storyConfig4 = new tcgData.StoryConfig();
			ProtoBuf.ProtoReader.NoteObject(storyConfig4, reader);
			obj = storyConfig4;
		}
		return obj;
	}

	/// <summary>
	/// GroupID, Option_L and OptionNum take fields 1 to 3, OptionText takes field 4 only when
	/// non-null, and Jump2Group, Jump2Idx, Return2Group and Return2Idx take fields 5 to 8.
	/// </summary>
	private static void Write(tcgData.StoryOptionsConfig obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(tcgData.StoryOptionsConfig))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.StoryOptionsConfig), obj.GetType());
		}
		int groupID = obj.GroupID;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(groupID, writer);
		int optionL = obj.Option_L;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(optionL, writer);
		int optionNum = obj.OptionNum;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(optionNum, writer);
		string optionText = obj.OptionText;
		if (optionText != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(optionText, writer);
		}
		int jump2Group = obj.Jump2Group;
		ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(jump2Group, writer);
		int jump2Idx = obj.Jump2Idx;
		ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(jump2Idx, writer);
		int return2Group = obj.Return2Group;
		ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(return2Group, writer);
		int return2Idx = obj.Return2Idx;
		ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(return2Idx, writer);
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// The switch handles 1 to 7 directly and its default branch checks for 8; for example, header
	/// 9 fails that check, breaks out of the switch and is kept as extension data.
	/// </summary>
	private static tcgData.StoryOptionsConfig Read(tcgData.StoryOptionsConfig obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			default:
				if (num == 8)
				{
					if (obj == null)
					{
						tcgData.StoryOptionsConfig storyOptionsConfig = new tcgData.StoryOptionsConfig();
						ProtoBuf.ProtoReader.NoteObject(storyOptionsConfig, reader);
						obj = storyOptionsConfig;
					}
					obj.Return2Idx = reader.ReadInt32();
					continue;
				}
				// Leaves the switch for any number that is not 1 to 8, so control reaches the
				// extension-data step.
				break;
			case 1:
				if (obj == null)
				{
					tcgData.StoryOptionsConfig storyOptionsConfig2 = new tcgData.StoryOptionsConfig();
					ProtoBuf.ProtoReader.NoteObject(storyOptionsConfig2, reader);
					obj = storyOptionsConfig2;
				}
				obj.GroupID = reader.ReadInt32();
				continue;
			case 2:
				if (obj == null)
				{
					tcgData.StoryOptionsConfig storyOptionsConfig3 = new tcgData.StoryOptionsConfig();
					ProtoBuf.ProtoReader.NoteObject(storyOptionsConfig3, reader);
					obj = storyOptionsConfig3;
				}
				obj.Option_L = reader.ReadInt32();
				continue;
			case 3:
				if (obj == null)
				{
					tcgData.StoryOptionsConfig storyOptionsConfig4 = new tcgData.StoryOptionsConfig();
					ProtoBuf.ProtoReader.NoteObject(storyOptionsConfig4, reader);
					obj = storyOptionsConfig4;
				}
				obj.OptionNum = reader.ReadInt32();
				continue;
			case 4:
				if (obj == null)
				{
					tcgData.StoryOptionsConfig storyOptionsConfig5 = new tcgData.StoryOptionsConfig();
					ProtoBuf.ProtoReader.NoteObject(storyOptionsConfig5, reader);
					obj = storyOptionsConfig5;
				}
				// A null result leaves OptionText unchanged, so on a merged obj the earlier text
				// survives.
				string optionText = reader.ReadString();
				if (optionText != null)
				{
					obj.OptionText = optionText;
				}
				continue;
			case 5:
				if (obj == null)
				{
					tcgData.StoryOptionsConfig storyOptionsConfig6 = new tcgData.StoryOptionsConfig();
					ProtoBuf.ProtoReader.NoteObject(storyOptionsConfig6, reader);
					obj = storyOptionsConfig6;
				}
				obj.Jump2Group = reader.ReadInt32();
				continue;
			case 6:
				if (obj == null)
				{
					tcgData.StoryOptionsConfig storyOptionsConfig7 = new tcgData.StoryOptionsConfig();
					ProtoBuf.ProtoReader.NoteObject(storyOptionsConfig7, reader);
					obj = storyOptionsConfig7;
				}
				obj.Jump2Idx = reader.ReadInt32();
				continue;
			case 7:
				if (obj == null)
				{
					tcgData.StoryOptionsConfig storyOptionsConfig8 = new tcgData.StoryOptionsConfig();
					ProtoBuf.ProtoReader.NoteObject(storyOptionsConfig8, reader);
					obj = storyOptionsConfig8;
				}
				obj.Return2Group = reader.ReadInt32();
				continue;
			}
			// Only numbers outside 1 to 8 get here, and they are stored as extension data on the
			// lazily created instance.
			if (obj == null)
			{
				tcgData.StoryOptionsConfig storyOptionsConfig9 = new tcgData.StoryOptionsConfig();
				ProtoBuf.ProtoReader.NoteObject(storyOptionsConfig9, reader);
				obj = storyOptionsConfig9;
			}
			reader.AppendExtensionData(obj);
		}
		// Guarantees a non-null result even for an empty message, with every property at its
		// constructor default.
		if (obj == null)
		{
			tcgData.StoryOptionsConfig storyOptionsConfig10 = new tcgData.StoryOptionsConfig();
			ProtoBuf.ProtoReader.NoteObject(storyOptionsConfig10, reader);
			obj = storyOptionsConfig10;
		}
		return obj;
	}
}
