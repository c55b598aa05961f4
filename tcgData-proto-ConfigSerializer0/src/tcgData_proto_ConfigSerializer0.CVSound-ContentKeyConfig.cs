/*
 * Converts six config record types (quest, chapter, color, content text, content key and voice
 * sound entries) to and from the protobuf wire format with protobuf-net's ProtoWriter and
 * ProtoReader. Each type has a Write and Read pair that must agree on the same field numbers and
 * wire types, or a round trip puts values in the wrong members. Write emits fields in ascending
 * field-number order, then re-emits any unknown fields kept from an earlier read. Read loops over
 * field headers, creates the target object only when first needed, and records it with the reader.
 * The methods share no state beyond the writer or reader passed in.
 */
using System;
using global::ProtoBuf.Meta;

public sealed partial class tcgData_proto_ConfigSerializer0 : global::ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Writes a ChallengeQuestConfig as sixteen numbered fields: eleven are int32 varints (1–5 and
	/// 9–16) and three are strings (6–8). Numbers 1 through 16 are the wire contract with the
	/// matching Read below, so renumbering one side alone corrupts every stored record.
	/// </summary>
	private static void Write(global::tcgData.ChallengeQuestConfig obj, global::ProtoBuf.ProtoWriter dest)
	{
		// The check uses exact type identity, so even a subclass of ChallengeQuestConfig is
		// rejected and ThrowUnexpectedSubtype is called. This serializer only knows this class's
		// fields and cannot write a subclass's extra members.
		if (!object.ReferenceEquals(obj.GetType(), typeof(global::tcgData.ChallengeQuestConfig)))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.ChallengeQuestConfig), obj.GetType());
		}
		// Int fields are written even when they hold zero, so a zero ID still costs two bytes (tag
		// 0x08, value 0x00). A reader therefore gets an explicit 0 rather than relying on a
		// default. Negative ints become ten-byte varints under standard protobuf int32 encoding.
		int num = obj.ID;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		int num2 = obj.Condition;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
		int num3 = obj.ConditionVar1;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
		int num4 = obj.ConditionVar2;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
		int num5 = obj.ConditionNum;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num5, dest);
		// A null string writes nothing at all, neither header nor value. Read then leaves the
		// member at whatever the new or passed-in object already holds. An empty string is not
		// null and is written as a zero-length field.
		string canFinishType = obj.canFinishType;
		if (canFinishType != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(canFinishType, dest);
		}
		string name = obj.Name;
		if (name != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(name, dest);
		}
		string comment = obj.Comment;
		if (comment != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(comment, dest);
		}
		// The tag is (field << 3) | wire type. For field 9 as a varint that is 72, one byte, and a
		// Reward1 of 300 follows as the two varint bytes 0xAC 0x02.
		int reward = obj.Reward1;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(reward, dest);
		int num6 = obj.RewardNum1;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num6, dest);
		int num7 = obj.Reward2;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num7, dest);
		int num8 = obj.RewardNum2;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num8, dest);
		int num9 = obj.Reward3;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num9, dest);
		int num10 = obj.RewardNum3;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num10, dest);
		// Field 15 gives tag 120, which still fits one varint byte. Field 16 just below gives 128,
		// which needs the two bytes 0x80 0x01, so fields from 16 up cost one extra byte each.
		int num11 = obj.Reward4;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num11, dest);
		int num12 = obj.RewardNum4;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num12, dest);
		// Appends fields that an earlier Read could not match to a known number. This keeps them
		// across a read-then-write round trip. It must run after the known fields so the output
		// still starts with the ascending known fields.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Fills or creates a ChallengeQuestConfig from the current message. If obj is passed in
	/// non-null, only fields present in the stream are overwritten and the rest keep their values,
	/// so this also works as a merge. The nested if/else chain is a dispatch on field number: each
	/// branch handles exactly one number from 1 to 16, and any other number falls through to the
	/// extension path.
	/// </summary>
	private static global::tcgData.ChallengeQuestConfig Read(global::tcgData.ChallengeQuestConfig obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns the next field number, or 0 or less at the end of this message.
		// The loop therefore ends cleanly at the message boundary. If a number appears twice, the
		// later value overwrites the earlier one.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								if (num != 6)
								{
									if (num != 7)
									{
										if (num != 8)
										{
											if (num != 9)
											{
												if (num != 10)
												{
													if (num != 11)
													{
														if (num != 12)
														{
															if (num != 13)
															{
																if (num != 14)
																{
																	if (num != 15)
																	{
																		if (num != 16)
																		{
																			// An unknown field number, for example 17 from a
																			// newer writer, lands here. Its data is stored on
																			// the object instead of being dropped.
																			if (obj == null)
																			{
																				global::tcgData.ChallengeQuestConfig challengeQuestConfig = new global::tcgData.ChallengeQuestConfig();
																				// NoteObject tells the reader about the new instance
																				// as soon as it exists, before any member is set.
																				// The reader can then associate it with this point
																				// in the stream. Each lazy-creation block repeats
																				// this step so the order stays the same whichever
																				// field arrives first.
																				global::ProtoBuf.ProtoReader.NoteObject(challengeQuestConfig, source);
																				obj = challengeQuestConfig;
																			}
																			// The raw field is kept with the object so that
																			// Write can emit it again through
																			// AppendExtensionData.
																			source.AppendExtensionData(obj);
																		}
																		else
																		{
																			if (obj == null)
																			{
																				global::tcgData.ChallengeQuestConfig challengeQuestConfig2 = new global::tcgData.ChallengeQuestConfig();
																				global::ProtoBuf.ProtoReader.NoteObject(challengeQuestConfig2, source);
																				obj = challengeQuestConfig2;
																			}
																			// Each int branch reads a varint into its member
																			// with no range check. A value of 0 is stored the
																			// same as any other value.
																			obj.RewardNum4 = source.ReadInt32();
																		}
																	}
																	else
																	{
																		if (obj == null)
																		{
																			global::tcgData.ChallengeQuestConfig challengeQuestConfig3 = new global::tcgData.ChallengeQuestConfig();
																			global::ProtoBuf.ProtoReader.NoteObject(challengeQuestConfig3, source);
																			obj = challengeQuestConfig3;
																		}
																		obj.Reward4 = source.ReadInt32();
																	}
																}
																else
																{
																	if (obj == null)
																	{
																		global::tcgData.ChallengeQuestConfig challengeQuestConfig4 = new global::tcgData.ChallengeQuestConfig();
																		global::ProtoBuf.ProtoReader.NoteObject(challengeQuestConfig4, source);
																		obj = challengeQuestConfig4;
																	}
																	obj.RewardNum3 = source.ReadInt32();
																}
															}
															else
															{
																if (obj == null)
																{
																	global::tcgData.ChallengeQuestConfig challengeQuestConfig5 = new global::tcgData.ChallengeQuestConfig();
																	global::ProtoBuf.ProtoReader.NoteObject(challengeQuestConfig5, source);
																	obj = challengeQuestConfig5;
																}
																obj.Reward3 = source.ReadInt32();
															}
														}
														else
														{
															if (obj == null)
															{
																global::tcgData.ChallengeQuestConfig challengeQuestConfig6 = new global::tcgData.ChallengeQuestConfig();
																global::ProtoBuf.ProtoReader.NoteObject(challengeQuestConfig6, source);
																obj = challengeQuestConfig6;
															}
															obj.RewardNum2 = source.ReadInt32();
														}
													}
													else
													{
														if (obj == null)
														{
															global::tcgData.ChallengeQuestConfig challengeQuestConfig7 = new global::tcgData.ChallengeQuestConfig();
															global::ProtoBuf.ProtoReader.NoteObject(challengeQuestConfig7, source);
															obj = challengeQuestConfig7;
														}
														obj.Reward2 = source.ReadInt32();
													}
												}
												else
												{
													if (obj == null)
													{
														global::tcgData.ChallengeQuestConfig challengeQuestConfig8 = new global::tcgData.ChallengeQuestConfig();
														global::ProtoBuf.ProtoReader.NoteObject(challengeQuestConfig8, source);
														obj = challengeQuestConfig8;
													}
													obj.RewardNum1 = source.ReadInt32();
												}
											}
											else
											{
												if (obj == null)
												{
													global::tcgData.ChallengeQuestConfig challengeQuestConfig9 = new global::tcgData.ChallengeQuestConfig();
													global::ProtoBuf.ProtoReader.NoteObject(challengeQuestConfig9, source);
													obj = challengeQuestConfig9;
												}
												obj.Reward1 = source.ReadInt32();
											}
										}
										else
										{
											if (obj == null)
											{
												global::tcgData.ChallengeQuestConfig challengeQuestConfig10 = new global::tcgData.ChallengeQuestConfig();
												global::ProtoBuf.ProtoReader.NoteObject(challengeQuestConfig10, source);
												obj = challengeQuestConfig10;
											}
											// A string read assigns only when the result is
											// non-null. Because of this, an existing Comment on a
											// passed-in object is kept if the read gives back
											// null.
											string comment = source.ReadString();
											if (comment != null)
											{
												obj.Comment = comment;
											}
										}
									}
									else
									{
										if (obj == null)
										{
											global::tcgData.ChallengeQuestConfig challengeQuestConfig11 = new global::tcgData.ChallengeQuestConfig();
											global::ProtoBuf.ProtoReader.NoteObject(challengeQuestConfig11, source);
											obj = challengeQuestConfig11;
										}
										string name = source.ReadString();
										if (name != null)
										{
											obj.Name = name;
										}
									}
								}
								else
								{
									if (obj == null)
									{
										global::tcgData.ChallengeQuestConfig challengeQuestConfig12 = new global::tcgData.ChallengeQuestConfig();
										global::ProtoBuf.ProtoReader.NoteObject(challengeQuestConfig12, source);
										obj = challengeQuestConfig12;
									}
									string canFinishType = source.ReadString();
									if (canFinishType != null)
									{
										obj.canFinishType = canFinishType;
									}
								}
							}
							else
							{
								if (obj == null)
								{
									global::tcgData.ChallengeQuestConfig challengeQuestConfig13 = new global::tcgData.ChallengeQuestConfig();
									global::ProtoBuf.ProtoReader.NoteObject(challengeQuestConfig13, source);
									obj = challengeQuestConfig13;
								}
								obj.ConditionNum = source.ReadInt32();
							}
						}
						else
						{
							if (obj == null)
							{
								global::tcgData.ChallengeQuestConfig challengeQuestConfig14 = new global::tcgData.ChallengeQuestConfig();
								global::ProtoBuf.ProtoReader.NoteObject(challengeQuestConfig14, source);
								obj = challengeQuestConfig14;
							}
							obj.ConditionVar2 = source.ReadInt32();
						}
					}
					else
					{
						if (obj == null)
						{
							global::tcgData.ChallengeQuestConfig challengeQuestConfig15 = new global::tcgData.ChallengeQuestConfig();
							global::ProtoBuf.ProtoReader.NoteObject(challengeQuestConfig15, source);
							obj = challengeQuestConfig15;
						}
						obj.ConditionVar1 = source.ReadInt32();
					}
				}
				else
				{
					if (obj == null)
					{
						global::tcgData.ChallengeQuestConfig challengeQuestConfig16 = new global::tcgData.ChallengeQuestConfig();
						global::ProtoBuf.ProtoReader.NoteObject(challengeQuestConfig16, source);
						obj = challengeQuestConfig16;
					}
					obj.Condition = source.ReadInt32();
				}
			}
			else
			{
				if (obj == null)
				{
					global::tcgData.ChallengeQuestConfig challengeQuestConfig17 = new global::tcgData.ChallengeQuestConfig();
					global::ProtoBuf.ProtoReader.NoteObject(challengeQuestConfig17, source);
					obj = challengeQuestConfig17;
				}
				// Field 1 sits in the outermost else because the chain tests number 1 first.
				// Moving a case into a different nesting level changes nothing as long as each
				// number keeps its member.
				obj.ID = source.ReadInt32();
			}
		}
		// An empty message, where the first header read already ends the loop, never enters a
		// branch. This final block guarantees that a non-null, default-valued, noted instance is
		// returned even then.
		if (obj == null)
		{
			global::tcgData.ChallengeQuestConfig challengeQuestConfig18 = new global::tcgData.ChallengeQuestConfig();
			global::ProtoBuf.ProtoReader.NoteObject(challengeQuestConfig18, source);
			obj = challengeQuestConfig18;
		}
		// The caller gets either the object it passed in, now updated, or a fresh instance. It
		// never gets null.
		return obj;
	}

	/// <summary>
	/// Writes a ChapterConfig as fifteen fields. Fields 1 and 3–12 are int32 varints, field 2 is
	/// the chapter name, and fields 13–15 are the three Word_AD strings. ChapterBossId, StoryIcon
	/// and UnlockLv sit between the reward pairs and the text lines, so their field numbers depend
	/// on that position.
	/// </summary>
	private static void Write(global::tcgData.ChapterConfig obj, global::ProtoBuf.ProtoWriter dest)
	{
		// Like every Write here, an object whose runtime type is derived from ChapterConfig fails
		// here before any bytes are written. The writer is therefore left without a partial
		// record.
		if (!object.ReferenceEquals(obj.GetType(), typeof(global::tcgData.ChapterConfig)))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.ChapterConfig), obj.GetType());
		}
		// ID is written even when it is zero, so every written ChapterConfig starts with field 1.
		int num = obj.ID;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		// ChapterName is field 2 but is skipped when null. A null name therefore produces a record
		// that goes straight from field 1 to field 3.
		string chapterName = obj.ChapterName;
		if (chapterName != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(chapterName, dest);
		}
		int num2 = obj.ChapterIcon;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
		int num3 = obj.Reward1;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
		int num4 = obj.RewardNum1;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
		int num5 = obj.Reward2;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num5, dest);
		int num6 = obj.RewardNum2;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num6, dest);
		int num7 = obj.Reward3;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num7, dest);
		int num8 = obj.RewardNum3;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num8, dest);
		// Field 10 is where the ChapterBossId member goes. The name of the local variable plays no
		// part in the encoding.
		int chapterBossId = obj.ChapterBossId;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(chapterBossId, dest);
		int num9 = obj.StoryIcon;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num9, dest);
		int num10 = obj.UnlockLv;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num10, dest);
		// The three Word_AD strings are written independently. Any of them can be missing, for
		// example only Word_AD2 present, and Read restores just that one.
		string word_AD = obj.Word_AD1;
		if (word_AD != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(word_AD, dest);
		}
		string word_AD2 = obj.Word_AD2;
		if (word_AD2 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(word_AD2, dest);
		}
		string word_AD3 = obj.Word_AD3;
		if (word_AD3 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(word_AD3, dest);
		}
		// Unknown chapter fields that Read captured go out last, after field 15.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads a ChapterConfig with the same lazy-creation and merge rules as the quest reader above.
	/// The branch for each number from 1 to 15 mirrors the Write above it.
	/// </summary>
	private static global::tcgData.ChapterConfig Read(global::tcgData.ChapterConfig obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		// Reading stops at the first header that is 0 or less. Numbers above 15 never stop the
		// loop; they are kept as extension data.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								if (num != 6)
								{
									if (num != 7)
									{
										if (num != 8)
										{
											if (num != 9)
											{
												if (num != 10)
												{
													if (num != 11)
													{
														if (num != 12)
														{
															if (num != 13)
															{
																if (num != 14)
																{
																	// Number 15 maps to Word_AD3. Any other number that
																	// reaches the innermost branch, including 16, is not
																	// recognized.
																	if (num != 15)
																	{
																		// The object is created first, even for an unknown
																		// field, so the extension data has an instance to
																		// attach to.
																		if (obj == null)
																		{
																			global::tcgData.ChapterConfig chapterConfig = new global::tcgData.ChapterConfig();
																			global::ProtoBuf.ProtoReader.NoteObject(chapterConfig, source);
																			obj = chapterConfig;
																		}
																		source.AppendExtensionData(obj);
																	}
																	else
																	{
																		if (obj == null)
																		{
																			global::tcgData.ChapterConfig chapterConfig2 = new global::tcgData.ChapterConfig();
																			global::ProtoBuf.ProtoReader.NoteObject(chapterConfig2, source);
																			obj = chapterConfig2;
																		}
																		// Word_AD3 follows the same non-null rule as all
																		// other strings here. A stored value survives a null
																		// read.
																		string word_AD3 = source.ReadString();
																		if (word_AD3 != null)
																		{
																			obj.Word_AD3 = word_AD3;
																		}
																	}
																}
																else
																{
																	if (obj == null)
																	{
																		global::tcgData.ChapterConfig chapterConfig3 = new global::tcgData.ChapterConfig();
																		global::ProtoBuf.ProtoReader.NoteObject(chapterConfig3, source);
																		obj = chapterConfig3;
																	}
																	string word_AD2 = source.ReadString();
																	if (word_AD2 != null)
																	{
																		obj.Word_AD2 = word_AD2;
																	}
																}
															}
															else
															{
																if (obj == null)
																{
																	global::tcgData.ChapterConfig chapterConfig4 = new global::tcgData.ChapterConfig();
																	global::ProtoBuf.ProtoReader.NoteObject(chapterConfig4, source);
																	obj = chapterConfig4;
																}
																string word_AD = source.ReadString();
																if (word_AD != null)
																{
																	obj.Word_AD1 = word_AD;
																}
															}
														}
														else
														{
															if (obj == null)
															{
																global::tcgData.ChapterConfig chapterConfig5 = new global::tcgData.ChapterConfig();
																global::ProtoBuf.ProtoReader.NoteObject(chapterConfig5, source);
																obj = chapterConfig5;
															}
															obj.UnlockLv = source.ReadInt32();
														}
													}
													else
													{
														if (obj == null)
														{
															global::tcgData.ChapterConfig chapterConfig6 = new global::tcgData.ChapterConfig();
															global::ProtoBuf.ProtoReader.NoteObject(chapterConfig6, source);
															obj = chapterConfig6;
														}
														obj.StoryIcon = source.ReadInt32();
													}
												}
												else
												{
													if (obj == null)
													{
														global::tcgData.ChapterConfig chapterConfig7 = new global::tcgData.ChapterConfig();
														global::ProtoBuf.ProtoReader.NoteObject(chapterConfig7, source);
														obj = chapterConfig7;
													}
													obj.ChapterBossId = source.ReadInt32();
												}
											}
											else
											{
												if (obj == null)
												{
													global::tcgData.ChapterConfig chapterConfig8 = new global::tcgData.ChapterConfig();
													global::ProtoBuf.ProtoReader.NoteObject(chapterConfig8, source);
													obj = chapterConfig8;
												}
												obj.RewardNum3 = source.ReadInt32();
											}
										}
										else
										{
											if (obj == null)
											{
												global::tcgData.ChapterConfig chapterConfig9 = new global::tcgData.ChapterConfig();
												global::ProtoBuf.ProtoReader.NoteObject(chapterConfig9, source);
												obj = chapterConfig9;
											}
											obj.Reward3 = source.ReadInt32();
										}
									}
									else
									{
										if (obj == null)
										{
											global::tcgData.ChapterConfig chapterConfig10 = new global::tcgData.ChapterConfig();
											global::ProtoBuf.ProtoReader.NoteObject(chapterConfig10, source);
											obj = chapterConfig10;
										}
										obj.RewardNum2 = source.ReadInt32();
									}
								}
								else
								{
									if (obj == null)
									{
										global::tcgData.ChapterConfig chapterConfig11 = new global::tcgData.ChapterConfig();
										global::ProtoBuf.ProtoReader.NoteObject(chapterConfig11, source);
										obj = chapterConfig11;
									}
									obj.Reward2 = source.ReadInt32();
								}
							}
							else
							{
								if (obj == null)
								{
									global::tcgData.ChapterConfig chapterConfig12 = new global::tcgData.ChapterConfig();
									global::ProtoBuf.ProtoReader.NoteObject(chapterConfig12, source);
									obj = chapterConfig12;
								}
								obj.RewardNum1 = source.ReadInt32();
							}
						}
						else
						{
							if (obj == null)
							{
								global::tcgData.ChapterConfig chapterConfig13 = new global::tcgData.ChapterConfig();
								global::ProtoBuf.ProtoReader.NoteObject(chapterConfig13, source);
								obj = chapterConfig13;
							}
							obj.Reward1 = source.ReadInt32();
						}
					}
					else
					{
						if (obj == null)
						{
							global::tcgData.ChapterConfig chapterConfig14 = new global::tcgData.ChapterConfig();
							global::ProtoBuf.ProtoReader.NoteObject(chapterConfig14, source);
							obj = chapterConfig14;
						}
						obj.ChapterIcon = source.ReadInt32();
					}
				}
				else
				{
					if (obj == null)
					{
						global::tcgData.ChapterConfig chapterConfig15 = new global::tcgData.ChapterConfig();
						global::ProtoBuf.ProtoReader.NoteObject(chapterConfig15, source);
						obj = chapterConfig15;
					}
					string chapterName = source.ReadString();
					if (chapterName != null)
					{
						obj.ChapterName = chapterName;
					}
				}
			}
			else
			{
				if (obj == null)
				{
					global::tcgData.ChapterConfig chapterConfig16 = new global::tcgData.ChapterConfig();
					global::ProtoBuf.ProtoReader.NoteObject(chapterConfig16, source);
					obj = chapterConfig16;
				}
				obj.ID = source.ReadInt32();
			}
		}
		// A chapter message with no fields still yields a new ChapterConfig with default member
		// values.
		if (obj == null)
		{
			global::tcgData.ChapterConfig chapterConfig17 = new global::tcgData.ChapterConfig();
			global::ProtoBuf.ProtoReader.NoteObject(chapterConfig17, source);
			obj = chapterConfig17;
		}
		return obj;
	}

	/// <summary>
	/// Writes a ContentColorConfig, which has only two string fields and no int fields. A record
	/// where both strings are null writes nothing apart from any kept extension data.
	/// </summary>
	private static void Write(global::tcgData.ContentColorConfig obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (!object.ReferenceEquals(obj.GetType(), typeof(global::tcgData.ContentColorConfig)))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.ContentColorConfig), obj.GetType());
		}
		// colorType goes to field 1 with wire type String. Its tag byte is (1 << 3) | 2 = 0x0A.
		string colorType = obj.colorType;
		if (colorType != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(colorType, dest);
		}
		// color is field 2, tag byte 0x12, and is written only when non-null, just like colorType.
		string color = obj.color;
		if (color != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(color, dest);
		}
		// Extension data from an earlier Read is written after both known strings.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads a ContentColorConfig. Field 1 fills colorType, field 2 fills color, and any other
	/// number is stored as extension data on the object.
	/// </summary>
	private static global::tcgData.ContentColorConfig Read(global::tcgData.ContentColorConfig obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		// Each pass reads one header and then exactly one value, or one unknown field. This keeps
		// the reader in step with the stream.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (obj == null)
					{
						global::tcgData.ContentColorConfig contentColorConfig = new global::tcgData.ContentColorConfig();
						global::ProtoBuf.ProtoReader.NoteObject(contentColorConfig, source);
						obj = contentColorConfig;
					}
					// Numbers 3 and up go here, so a newer record with added color fields still
					// loads without losing them.
					source.AppendExtensionData(obj);
				}
				else
				{
					if (obj == null)
					{
						global::tcgData.ContentColorConfig contentColorConfig2 = new global::tcgData.ContentColorConfig();
						global::ProtoBuf.ProtoReader.NoteObject(contentColorConfig2, source);
						obj = contentColorConfig2;
					}
					// Field 2 is read as a string whatever its length. A zero-length value assigns
					// an empty string rather than leaving null.
					string color = source.ReadString();
					if (color != null)
					{
						obj.color = color;
					}
				}
			}
			else
			{
				if (obj == null)
				{
					global::tcgData.ContentColorConfig contentColorConfig3 = new global::tcgData.ContentColorConfig();
					global::ProtoBuf.ProtoReader.NoteObject(contentColorConfig3, source);
					obj = contentColorConfig3;
				}
				string colorType = source.ReadString();
				if (colorType != null)
				{
					obj.colorType = colorType;
				}
			}
		}
		// An empty color message returns a new instance with both strings unset.
		if (obj == null)
		{
			global::tcgData.ContentColorConfig contentColorConfig4 = new global::tcgData.ContentColorConfig();
			global::ProtoBuf.ProtoReader.NoteObject(contentColorConfig4, source);
			obj = contentColorConfig4;
		}
		return obj;
	}

	/// <summary>
	/// Writes a ContentConfig as an int id in field 1 and an optional text in field 2. For id 7 and
	/// text "a", the bytes are 0x08 0x07 0x12 0x01 0x61.
	/// </summary>
	private static void Write(global::tcgData.ContentConfig obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (!object.ReferenceEquals(obj.GetType(), typeof(global::tcgData.ContentConfig)))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.ContentConfig), obj.GetType());
		}
		// id is written unconditionally, so every ContentConfig record carries field 1, even when
		// id is 0.
		int num = obj.id;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		// text is omitted entirely when null. Read then leaves text at the value it already had.
		string text = obj.text;
		if (text != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(text, dest);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads a ContentConfig. Field 1 sets id, field 2 sets text, and other numbers are kept as
	/// extension data.
	/// </summary>
	private static global::tcgData.ContentConfig Read(global::tcgData.ContentConfig obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (obj == null)
					{
						global::tcgData.ContentConfig contentConfig = new global::tcgData.ContentConfig();
						global::ProtoBuf.ProtoReader.NoteObject(contentConfig, source);
						obj = contentConfig;
					}
					source.AppendExtensionData(obj);
				}
				else
				{
					if (obj == null)
					{
						global::tcgData.ContentConfig contentConfig2 = new global::tcgData.ContentConfig();
						global::ProtoBuf.ProtoReader.NoteObject(contentConfig2, source);
						obj = contentConfig2;
					}
					string text = source.ReadString();
					if (text != null)
					{
						obj.text = text;
					}
				}
			}
			else
			{
				if (obj == null)
				{
					global::tcgData.ContentConfig contentConfig3 = new global::tcgData.ContentConfig();
					global::ProtoBuf.ProtoReader.NoteObject(contentConfig3, source);
					obj = contentConfig3;
				}
				// If id appears twice in one message, the last value read is the one kept.
				obj.id = source.ReadInt32();
			}
		}
		// Guarantees a non-null result for an empty message. A caller can therefore always use the
		// returned object.
		if (obj == null)
		{
			global::tcgData.ContentConfig contentConfig4 = new global::tcgData.ContentConfig();
			global::ProtoBuf.ProtoReader.NoteObject(contentConfig4, source);
			obj = contentConfig4;
		}
		return obj;
	}

	/// <summary>
	/// Writes a ContentKeyConfig as an int type in field 1 and a string key in field 2. It has the
	/// same layout as ContentConfig, with a different type and different member names.
	/// </summary>
	private static void Write(global::tcgData.ContentKeyConfig obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (!object.ReferenceEquals(obj.GetType(), typeof(global::tcgData.ContentKeyConfig)))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.ContentKeyConfig), obj.GetType());
		}
		// type is written even when it is 0 and goes out as a varint. A negative type takes ten
		// bytes under int32 encoding.
		int num = obj.type;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		// key is optional on the wire. A null key produces a record with only field 1 and any
		// extensions.
		string key = obj.key;
		if (key != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(key, dest);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads a ContentKeyConfig. Field 1 sets type and field 2 sets key; all other fields go to
	/// extension data. Passing an existing object merges into it instead of replacing it.
	/// </summary>
	private static global::tcgData.ContentKeyConfig Read(global::tcgData.ContentKeyConfig obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (obj == null)
					{
						global::tcgData.ContentKeyConfig contentKeyConfig = new global::tcgData.ContentKeyConfig();
						global::ProtoBuf.ProtoReader.NoteObject(contentKeyConfig, source);
						obj = contentKeyConfig;
					}
					source.AppendExtensionData(obj);
				}
				else
				{
					if (obj == null)
					{
						global::tcgData.ContentKeyConfig contentKeyConfig2 = new global::tcgData.ContentKeyConfig();
						global::ProtoBuf.ProtoReader.NoteObject(contentKeyConfig2, source);
						obj = contentKeyConfig2;
					}
					// key is taken only when non-null, so a key already set on a passed-in object
					// is kept.
					string key = source.ReadString();
					if (key != null)
					{
						obj.key = key;
					}
				}
			}
			else
			{
				if (obj == null)
				{
					global::tcgData.ContentKeyConfig contentKeyConfig3 = new global::tcgData.ContentKeyConfig();
					global::ProtoBuf.ProtoReader.NoteObject(contentKeyConfig3, source);
					obj = contentKeyConfig3;
				}
				// type is read as a plain int32 with no check against any set of allowed values.
				obj.type = source.ReadInt32();
			}
		}
		// This final creation runs only when no field at all was read. Otherwise one of the
		// branches has already made the object.
		if (obj == null)
		{
			global::tcgData.ContentKeyConfig contentKeyConfig4 = new global::tcgData.ContentKeyConfig();
			global::ProtoBuf.ProtoReader.NoteObject(contentKeyConfig4, source);
			obj = contentKeyConfig4;
		}
		return obj;
	}

	/// <summary>
	/// Writes a CVSound as two optional strings, ID and Path in fields 1 and 2, then three int
	/// varints, delay, start and end in fields 3–5. Unlike the other records, its ID is a string,
	/// so a null ID is simply left out.
	/// </summary>
	private static void Write(global::tcgData.CVSound obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (!object.ReferenceEquals(obj.GetType(), typeof(global::tcgData.CVSound)))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.CVSound), obj.GetType());
		}
		// ID is written only when non-null. A CVSound record can therefore lack field 1
		// altogether, which Read accepts and leaves ID unchanged.
		string id = obj.ID;
		if (id != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(id, dest);
		}
		string path = obj.Path;
		if (path != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(path, dest);
		}
		// delay, start and end are written in that order as fields 3, 4 and 5, each even when
		// zero. For delay 0, start 100 and end 250, the bytes are 0x18 0x00 0x20 0x64 0x28 0xFA
		// 0x01.
		int num = obj.delay;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		int num2 = obj.start;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
		// No check is made that end is greater than or equal to start; both values are written as
		// given.
		int num3 = obj.end;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
		// Kept unknown fields follow field 5, so added sound fields survive a round trip.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads a CVSound. Fields 1–2 are strings, fields 3–5 are ints, and other numbers go to
	/// extension data. The field-to-member mapping must stay identical to Write's.
	/// </summary>
	private static global::tcgData.CVSound Read(global::tcgData.CVSound obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							// Field 5 maps to end. Any number above 5 falls into the extension
							// branch just inside.
							if (num != 5)
							{
								if (obj == null)
								{
									global::tcgData.CVSound cvsound = new global::tcgData.CVSound();
									global::ProtoBuf.ProtoReader.NoteObject(cvsound, source);
									obj = cvsound;
								}
								source.AppendExtensionData(obj);
							}
							else
							{
								if (obj == null)
								{
									global::tcgData.CVSound cvsound2 = new global::tcgData.CVSound();
									global::ProtoBuf.ProtoReader.NoteObject(cvsound2, source);
									obj = cvsound2;
								}
								// end is taken as read. Nothing here compares it with start or
								// delay.
								obj.end = source.ReadInt32();
							}
						}
						else
						{
							if (obj == null)
							{
								global::tcgData.CVSound cvsound3 = new global::tcgData.CVSound();
								global::ProtoBuf.ProtoReader.NoteObject(cvsound3, source);
								obj = cvsound3;
							}
							obj.start = source.ReadInt32();
						}
					}
					else
					{
						if (obj == null)
						{
							global::tcgData.CVSound cvsound4 = new global::tcgData.CVSound();
							global::ProtoBuf.ProtoReader.NoteObject(cvsound4, source);
							obj = cvsound4;
						}
						obj.delay = source.ReadInt32();
					}
				}
				else
				{
					if (obj == null)
					{
						global::tcgData.CVSound cvsound5 = new global::tcgData.CVSound();
						global::ProtoBuf.ProtoReader.NoteObject(cvsound5, source);
						obj = cvsound5;
					}
					string path = source.ReadString();
					if (path != null)
					{
						obj.Path = path;
					}
				}
			}
			else
			{
				if (obj == null)
				{
					global::tcgData.CVSound cvsound6 = new global::tcgData.CVSound();
					global::ProtoBuf.ProtoReader.NoteObject(cvsound6, source);
					obj = cvsound6;
				}
				// The string ID is assigned only when the read value is non-null, in the same way
				// as Path.
				string id = source.ReadString();
				if (id != null)
				{
					obj.ID = id;
				}
			}
		}
		// With no fields present, the returned CVSound has null ID and Path and zero for delay,
		// start and end.
		if (obj == null)
		{
			global::tcgData.CVSound cvsound7 = new global::tcgData.CVSound();
			global::ProtoBuf.ProtoReader.NoteObject(cvsound7, source);
			obj = cvsound7;
		}
		// The result is the passed-in object, updated in place, or the instance created above.
		return obj;
	}
}
