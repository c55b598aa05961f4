/*
 * Decodes VIPConfig messages from a protobuf-net ProtoReader and routes whole-object serialization
 * and deserialization for every type the model knows. GetKeyImpl turns a caller's Type into an
 * integer key, which is its position in knownTypes. Serialize and Deserialize then switch on that
 * same key to a typed Write or Read overload, so case k in both switches must name the type stored
 * at index k of knownTypes. Read for VIPConfig walks the message's field headers one at a time,
 * creates the instance lazily when the first field arrives, and assigns integer or string
 * properties by field number. Unrecognised fields are kept as extension data rather than dropped,
 * and a message with no fields still yields a fresh VIPConfig.
 */
using global::System;
using global::System.Collections.Generic;
using ProtoBuf.Meta;
using global::tcgData;

public sealed partial class tcgData_proto_ConfigSerializer0 : TypeModel {
    /// <summary>
    /// Fills obj from the reader's current message and returns it. When obj is null a new VIPConfig
    /// is created on demand; otherwise only the fields present in the stream overwrite properties
    /// of the supplied instance and all others keep their values. For example, given an instance
    /// with VipPoint 100 and a stream carrying only field 1 with value 3, the result is that same
    /// instance with ID 3 and VipPoint still 100.
    /// </summary>
    private static VIPConfig Read(VIPConfig obj, ProtoBuf.ProtoReader reader) {
        int num;
        // ReadFieldHeader yields the next field number, or zero once the message or stream is
        // exhausted, which ends the loop. Every case ends with continue, so control always comes
        // back here for the next header and never falls out of the switch early.
        while ((num = reader.ReadFieldHeader()) > 0) {
            // Field numbers map one-to-one to properties: 1 to 18 carry 32-bit integers, 19 to 26
            // carry strings, and any other number goes to default. A field repeated in the stream
            // is simply assigned again, so the last occurrence wins; for example, field 2 seen
            // with 10 and then 20 leaves VipPoint at 20.
            switch (num) {
                // A header of 0 never reaches the switch because the loop condition stops there,
                // so the lowest field number handled is 1.
                case 1: {
                    // Every case repeats this lazy creation so the instance exists before its
                    // first property is set, whichever field happens to arrive first. After the
                    // first creation obj is non-null and the block is skipped for the rest of the
                    // message.
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        // The new instance is registered with the reader straight after
                        // construction and before any property is assigned. Every creation site in
                        // this method, including the one after the loop, keeps this same pairing
                        // of construction and registration.
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // ReadInt32 consumes the field's payload and the value is stored as is, with
                    // no range check, so negative numbers and zero pass through unchanged.
                    obj.ID = reader.ReadInt32();
                    continue;
                }
                case 2: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // An absent field 2 leaves VipPoint untouched, at its default for a new
                    // instance or at the caller's value for a supplied one.
                    obj.VipPoint = reader.ReadInt32();
                    continue;
                }
                case 3: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // Fields 3 to 10 alternate between RewardN and Reward_ItemN for N from 1 to 4:
                    // odd numbers 3, 5, 7 and 9 set RewardN, and even numbers 4, 6, 8 and 10 set
                    // Reward_ItemN. Changing either number would send values written under the old
                    // number to the wrong property.
                    obj.Reward1 = reader.ReadInt32();
                    continue;
                }
                case 4: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    obj.Reward_Item1 = reader.ReadInt32();
                    continue;
                }
                case 5: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // Field 5 starts the second reward pair; pair N uses fields 2N+1 and 2N+2, so
                    // pair 2 is fields 5 and 6 and pair 4 is fields 9 and 10.
                    obj.Reward2 = reader.ReadInt32();
                    continue;
                }
                case 6: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    obj.Reward_Item2 = reader.ReadInt32();
                    continue;
                }
                case 7: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    obj.Reward3 = reader.ReadInt32();
                    continue;
                }
                case 8: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    obj.Reward_Item3 = reader.ReadInt32();
                    continue;
                }
                case 9: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // Field 9 begins the fourth and last reward pair; from field 11 onward the
                    // cases leave the reward block.
                    obj.Reward4 = reader.ReadInt32();
                    continue;
                }
                case 10: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    obj.Reward_Item4 = reader.ReadInt32();
                    continue;
                }
                case 11: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // Fields 11 to 18 set integer properties whose names reappear, in the same
                    // order, as the string properties read by fields 19 to 26 with a _Format
                    // suffix. The offset is 8: field 11 Vitality_Buy pairs by name with field 19
                    // Vitality_Buy_Format, and field 18 Stair_Chest with field 26.
                    obj.Vitality_Buy = reader.ReadInt32();
                    continue;
                }
                case 12: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // Field 12 and its named partner, field 20, are read independently, so either
                    // can be present in a message without the other and no link between them is
                    // checked here.
                    obj.Guild_Change = reader.ReadInt32();
                    continue;
                }
                case 13: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    obj.Favor_Change = reader.ReadInt32();
                    continue;
                }
                case 14: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    obj.Draw_Soul = reader.ReadInt32();
                    continue;
                }
                case 15: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    obj.Quest_Challenge = reader.ReadInt32();
                    continue;
                }
                case 16: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // Field 16 pairs by name with field 24; as with every integer case, the value
                    // is assigned without reference to any other field.
                    obj.Stage_Refresh = reader.ReadInt32();
                    continue;
                }
                case 17: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    obj.Sign = reader.ReadInt32();
                    continue;
                }
                case 18: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // Field 18 is the last integer field; from field 19 on, every named case reads
                    // a string instead.
                    obj.Stair_Chest = reader.ReadInt32();
                    continue;
                }
                case 19: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // The string cases copy obj into a local target after the creation block, so
                    // target always refers to the instance that will be returned.
                    VIPConfig target = obj;
                    string value = reader.ReadString();
                    // A null result from ReadString leaves the property as it was before: its
                    // default on a new instance, the caller's value, or a value set by an earlier
                    // occurrence of the same field.
                    if (value != null) {
                        target.Vitality_Buy_Format = value;
                    }
                    continue;
                }
                case 20: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    VIPConfig target = obj;
                    string value = reader.ReadString();
                    if (value != null) {
                        // Field 20 follows the same guarded assignment as field 19; a later
                        // occurrence of field 20 with a non-null string replaces the earlier one.
                        target.Guild_Change_Format = value;
                    }
                    continue;
                }
                case 21: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    VIPConfig target = obj;
                    string value = reader.ReadString();
                    if (value != null) {
                        target.Favor_Change_Format = value;
                    }
                    continue;
                }
                case 22: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    VIPConfig target = obj;
                    string value = reader.ReadString();
                    if (value != null) {
                        // Field 22 pairs by name with field 14, Draw_Soul, under the offset of 8
                        // between each integer field and its _Format string.
                        target.Draw_Soul_Format = value;
                    }
                    continue;
                }
                case 23: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    VIPConfig target = obj;
                    string value = reader.ReadString();
                    if (value != null) {
                        target.Quest_Challenge_Format = value;
                    }
                    continue;
                }
                case 24: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    VIPConfig target = obj;
                    string value = reader.ReadString();
                    if (value != null) {
                        target.Stage_Refresh_Format = value;
                    }
                    continue;
                }
                case 25: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    VIPConfig target = obj;
                    string value = reader.ReadString();
                    if (value != null) {
                        // Field 25 pairs by name with field 17, Sign; like every string case it
                        // only assigns when the read produced a non-null value.
                        target.Sign_Format = value;
                    }
                    continue;
                }
                case 26: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    VIPConfig target = obj;
                    string value = reader.ReadString();
                    if (value != null) {
                        // Field 26 is the highest field number given its own case; any number
                        // above it, and any number not listed, reaches default.
                        target.Stair_Chest_Format = value;
                    }
                    continue;
                }
                // Any field number without its own case, for example 27 or higher, is passed to
                // AppendExtensionData instead of being ignored, so the raw field is kept with obj.
                // The instance has to exist before that call, which is why the creation block
                // appears here as well.
                default: {
                    if (obj == null) {
                        VIPConfig created = new VIPConfig();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // AppendExtensionData consumes the unknown field's payload while storing it,
                    // so the reader is positioned at the next header when the loop resumes.
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        // Reached only when the loop saw no fields and no instance was passed in. An empty message
        // therefore still decodes to a new VIPConfig, registered with the reader like the others,
        // and this method never returns null.
        if (obj == null) {
            VIPConfig result = new VIPConfig();
            ProtoBuf.ProtoReader.NoteObject(result, reader);
            obj = result;
        }
        // When obj was supplied non-null, this is the same reference the caller passed, filled in
        // place; otherwise it is the instance created during or after the loop.
        return obj;
    }
    /// <summary>
    /// Maps a Type to its integer key by looking up its position in knownTypes through the
    /// non-generic IList interface. Type equality is exact, so a type that is not in the list gives
    /// -1, and -1 matches no case in either Serialize or Deserialize.
    /// </summary>
    protected override int GetKeyImpl(Type key) {
        return ((global::System.Collections.IList) this.knownTypes).IndexOf(key);
    }
    /// <summary>
    /// Writes value through the Write overload chosen by key. The key is the index GetKeyImpl
    /// returns, so each case must name the type at that index of knownTypes, or the cast throws
    /// InvalidCastException. A key with no case, such as -1 or anything above 115, leaves the
    /// switch and writes nothing, with no error.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoBuf.ProtoWriter dest) {
        switch (key) {
            // Key 0 is the first entry of knownTypes; the keys run without gaps from 0 to 115, 116
            // types in all, in the order shown.
            case 0: {
                // Each case casts value to the key's type before calling the matching Write
                // overload; what happens with a null value is left to that overload.
                Write((ActivityClassConfig) value, dest);
                return;
            }
            case 1: {
                Write((ActivityConfig) value, dest);
                return;
            }
            case 2: {
                Write((ActivityDrawPoolConfig) value, dest);
                return;
            }
            case 3: {
                Write((ADConfig) value, dest);
                return;
            }
            case 4: {
                Write((ArenaCardDrawConfig) value, dest);
                return;
            }
            case 5: {
                Write((ArenaHeroConfig) value, dest);
                return;
            }
            case 6: {
                Write((ArenaPoolConfig) value, dest);
                return;
            }
            case 7: {
                Write((ArenaRewardConfig) value, dest);
                return;
            }
            case 8: {
                Write((AuraConfig) value, dest);
                return;
            }
            case 9: {
                Write((Battel_WordConfig) value, dest);
                return;
            }
            case 10: {
                Write((BattleConfig) value, dest);
                return;
            }
            case 11: {
                Write((BattleEntryConfig) value, dest);
                return;
            }
            case 12: {
                Write((BattleEventConfig) value, dest);
                return;
            }
            case 13: {
                Write((BattleNewAIConfig) value, dest);
                return;
            }
            case 14: {
                Write((BattleResourceConfig) value, dest);
                return;
            }
            case 15: {
                Write((BattleTeachConfig) value, dest);
                return;
            }
            case 16: {
                Write((BGMSound) value, dest);
                return;
            }
            case 17: {
                Write((BuffConfig) value, dest);
                return;
            }
            case 18: {
                Write((BuyEliteStageConfig) value, dest);
                return;
            }
            case 19: {
                Write((BuyGoldConfig) value, dest);
                return;
            }
            case 20: {
                Write((BuyVitalityConfig) value, dest);
                return;
            }
            case 21: {
                Write((CardConfig) value, dest);
                return;
            }
            case 22: {
                Write((CardReplace) value, dest);
                return;
            }
            case 23: {
                Write((ChallengeQuestConfig) value, dest);
                return;
            }
            case 24: {
                Write((ChapterConfig) value, dest);
                return;
            }
            case 25: {
                Write((ContentColorConfig) value, dest);
                return;
            }
            case 26: {
                Write((ContentConfig) value, dest);
                return;
            }
            case 27: {
                Write((ContentKeyConfig) value, dest);
                return;
            }
            case 28: {
                Write((CVSound) value, dest);
                return;
            }
            case 29: {
                Write((DailyQuestConfig) value, dest);
                return;
            }
            case 30: {
                Write((DeckAIConfig) value, dest);
                return;
            }
            case 31: {
                Write((DeckConfig) value, dest);
                return;
            }
            case 32: {
                Write((DeckSystemRecommendConfig) value, dest);
                return;
            }
            case 33: {
                Write((DefaultSE_Config) value, dest);
                return;
            }
            case 34: {
                Write((DepositConfig) value, dest);
                return;
            }
            case 35: {
                Write((DepositMonthConfig) value, dest);
                return;
            }
            case 36: {
                Write((DrawCountConfig) value, dest);
                return;
            }
            case 37: {
                Write((DrawPackConfig) value, dest);
                return;
            }
            case 38: {
                Write((DrawPoolConfig) value, dest);
                return;
            }
            case 39: {
                Write((DrawSoulPopular) value, dest);
                return;
            }
            case 40: {
                Write((EffectSE_Config) value, dest);
                return;
            }
            case 41: {
                Write((ElementConfig) value, dest);
                return;
            }
            case 42: {
                Write((EquipConfig) value, dest);
                return;
            }
            case 43: {
                Write((ErrorConfig) value, dest);
                return;
            }
            case 44: {
                Write((EV_FunctionConfig) value, dest);
                return;
            }
            case 45: {
                Write((EV_WordConfig) value, dest);
                return;
            }
            case 46: {
                Write((FavorActionConfig) value, dest);
                return;
            }
            case 47: {
                Write((FavorBattleConfig) value, dest);
                return;
            }
            case 48: {
                Write((FavorHeroConfig) value, dest);
                return;
            }
            case 49: {
                Write((FavorStoryConfig) value, dest);
                return;
            }
            case 50: {
                Write((FavorTalkConfig) value, dest);
                return;
            }
            case 51: {
                Write((FirstRmb) value, dest);
                return;
            }
            case 52: {
                Write((FunctionUnlockConfig) value, dest);
                return;
            }
            case 53: {
                Write((GiantMonConfig) value, dest);
                return;
            }
            case 54: {
                Write((GlobalConfig) value, dest);
                return;
            }
            case 55: {
                Write((GuildBossIdConfig) value, dest);
                return;
            }
            case 56: {
                Write((GuildIconConfig) value, dest);
                return;
            }
            case 57: {
                Write((GuildLevelConfig) value, dest);
                return;
            }
            case 58: {
                Write((GuildPveConfig) value, dest);
                return;
            }
            case 59: {
                Write((GuildShopItemConfig) value, dest);
                return;
            }
            case 60: {
                Write((HeroConfig) value, dest);
                return;
            }
            case 61: {
                Write((HeroEquipConfig) value, dest);
                return;
            }
            case 62: {
                Write((HeroSkinConfig) value, dest);
                return;
            }
            case 63: {
                Write((ItemConfig) value, dest);
                return;
            }
            case 64: {
                Write((KeywordConfig) value, dest);
                return;
            }
            case 65: {
                Write((LevelConfig) value, dest);
                return;
            }
            case 66: {
                Write((LevelTexture) value, dest);
                return;
            }
            case 67: {
                Write((LibraryConfig) value, dest);
                return;
            }
            case 68: {
                Write((LimitChestConfig) value, dest);
                return;
            }
            case 69: {
                Write((LimitShopItemConfig) value, dest);
                return;
            }
            case 70: {
                Write((LvRewardConfig) value, dest);
                return;
            }
            case 71: {
                Write((MailRewardConfig) value, dest);
                return;
            }
            case 72: {
                Write((MainQuestConfig) value, dest);
                return;
            }
            case 73: {
                Write((MatchingConfig) value, dest);
                return;
            }
            case 74: {
                Write((MessageConfig) value, dest);
                return;
            }
            case 75: {
                Write((Misc) value, dest);
                return;
            }
            case 76: {
                Write((MonthSignInConfig) value, dest);
                return;
            }
            case 77: {
                Write((MonthSignInExtraConfig) value, dest);
                return;
            }
            case 78: {
                Write((MuiltiPointConfig) value, dest);
                return;
            }
            case 79: {
                Write((MultiLanguageConfig) value, dest);
                return;
            }
            case 80: {
                Write((MultiRefreshConfig) value, dest);
                return;
            }
            case 81: {
                Write((MultiShopConfig) value, dest);
                return;
            }
            case 82: {
                Write((RaceConfig) value, dest);
                return;
            }
            case 83: {
                Write((RandomNameListConfig) value, dest);
                return;
            }
            case 84: {
                Write((ServerConfig) value, dest);
                return;
            }
            case 85: {
                Write((SevenDepositConfig) value, dest);
                return;
            }
            case 86: {
                Write((SevenLoginConfig) value, dest);
                return;
            }
            case 87: {
                Write((SE_Config) value, dest);
                return;
            }
            case 88: {
                Write((SFXSound) value, dest);
                return;
            }
            // Keys 89 to 91 break the otherwise mostly alphabetical order of the type names. The
            // key is an index, not a sort position, so these entries must stay where knownTypes
            // puts them.
            case 89: {
                Write((Enums) value, dest);
                return;
            }
            case 90: {
                Write((TFloat) value, dest);
                return;
            }
            case 91: {
                Write((TTFloat) value, dest);
                return;
            }
            case 92: {
                Write((ShieldSymbolConfig) value, dest);
                return;
            }
            case 93: {
                Write((ShieldWordConfig) value, dest);
                return;
            }
            case 94: {
                Write((ShopCardConfig) value, dest);
                return;
            }
            case 95: {
                Write((ShopHeroConfig) value, dest);
                return;
            }
            case 96: {
                Write((ShopItemConfig) value, dest);
                return;
            }
            case 97: {
                Write((ShopTabNameConfig) value, dest);
                return;
            }
            case 98: {
                Write((StageBuyConfig) value, dest);
                return;
            }
            case 99: {
                Write((StageRewardConfig) value, dest);
                return;
            }
            case 100: {
                Write((StairConfig) value, dest);
                return;
            }
            case 101: {
                Write((StairPlayerConfig) value, dest);
                return;
            }
            case 102: {
                Write((StairPlayerNameConfig) value, dest);
                return;
            }
            case 103: {
                Write((StairRefreshConfig) value, dest);
                return;
            }
            case 104: {
                Write((StairRewardConfig) value, dest);
                return;
            }
            case 105: {
                Write((StairShopConfig) value, dest);
                return;
            }
            case 106: {
                Write((StoryConfig) value, dest);
                return;
            }
            case 107: {
                Write((StoryOptionsConfig) value, dest);
                return;
            }
            case 108: {
                Write((StoryRoleConfig) value, dest);
                return;
            }
            case 109: {
                Write((StoryScriptConfig) value, dest);
                return;
            }
            case 110: {
                Write((TeachConfig) value, dest);
                return;
            }
            case 111: {
                Write((TreasureBoxConfig) value, dest);
                return;
            }
            case 112: {
                Write((TreasureConfig) value, dest);
                return;
            }
            case 113: {
                Write((UserConditionConfig) value, dest);
                return;
            }
            case 114: {
                Write((UXSound) value, dest);
                return;
            }
            // Key 115, the last case, is VIPConfig, the type whose Read overload is defined at the
            // top of this file.
            case 115: {
                Write((VIPConfig) value, dest);
                return;
            }
        }
    }
    /// <summary>
    /// Reads one object of the type chosen by key and passes value through, so an existing instance
    /// is filled in place. For VIPConfig a null value makes Read create a fresh object. A value of
    /// the wrong type throws InvalidCastException at the cast, and a key with no case returns null
    /// instead of throwing.
    /// </summary>
    protected override object Deserialize(int key, object value, ProtoBuf.ProtoReader source) {
        switch (key) {
            // The key numbering here must match Serialize exactly; a type moved in one switch but
            // not the other would be written under one key and read back under another.
            case 0: {
                return Read((ActivityClassConfig) value, source);
            }
            case 1: {
                return Read((ActivityConfig) value, source);
            }
            case 2: {
                return Read((ActivityDrawPoolConfig) value, source);
            }
            case 3: {
                return Read((ADConfig) value, source);
            }
            case 4: {
                return Read((ArenaCardDrawConfig) value, source);
            }
            case 5: {
                return Read((ArenaHeroConfig) value, source);
            }
            case 6: {
                return Read((ArenaPoolConfig) value, source);
            }
            case 7: {
                return Read((ArenaRewardConfig) value, source);
            }
            case 8: {
                return Read((AuraConfig) value, source);
            }
            case 9: {
                return Read((Battel_WordConfig) value, source);
            }
            case 10: {
                return Read((BattleConfig) value, source);
            }
            case 11: {
                return Read((BattleEntryConfig) value, source);
            }
            case 12: {
                return Read((BattleEventConfig) value, source);
            }
            case 13: {
                return Read((BattleNewAIConfig) value, source);
            }
            case 14: {
                return Read((BattleResourceConfig) value, source);
            }
            case 15: {
                return Read((BattleTeachConfig) value, source);
            }
            case 16: {
                return Read((BGMSound) value, source);
            }
            case 17: {
                return Read((BuffConfig) value, source);
            }
            case 18: {
                return Read((BuyEliteStageConfig) value, source);
            }
            case 19: {
                return Read((BuyGoldConfig) value, source);
            }
            case 20: {
                return Read((BuyVitalityConfig) value, source);
            }
            case 21: {
                return Read((CardConfig) value, source);
            }
            case 22: {
                return Read((CardReplace) value, source);
            }
            case 23: {
                return Read((ChallengeQuestConfig) value, source);
            }
            case 24: {
                return Read((ChapterConfig) value, source);
            }
            case 25: {
                return Read((ContentColorConfig) value, source);
            }
            case 26: {
                return Read((ContentConfig) value, source);
            }
            case 27: {
                return Read((ContentKeyConfig) value, source);
            }
            case 28: {
                return Read((CVSound) value, source);
            }
            case 29: {
                return Read((DailyQuestConfig) value, source);
            }
            case 30: {
                return Read((DeckAIConfig) value, source);
            }
            case 31: {
                return Read((DeckConfig) value, source);
            }
            case 32: {
                return Read((DeckSystemRecommendConfig) value, source);
            }
            case 33: {
                return Read((DefaultSE_Config) value, source);
            }
            case 34: {
                return Read((DepositConfig) value, source);
            }
            case 35: {
                return Read((DepositMonthConfig) value, source);
            }
            case 36: {
                return Read((DrawCountConfig) value, source);
            }
            case 37: {
                return Read((DrawPackConfig) value, source);
            }
            case 38: {
                return Read((DrawPoolConfig) value, source);
            }
            case 39: {
                return Read((DrawSoulPopular) value, source);
            }
            case 40: {
                return Read((EffectSE_Config) value, source);
            }
            case 41: {
                return Read((ElementConfig) value, source);
            }
            case 42: {
                return Read((EquipConfig) value, source);
            }
            case 43: {
                return Read((ErrorConfig) value, source);
            }
            case 44: {
                return Read((EV_FunctionConfig) value, source);
            }
            case 45: {
                return Read((EV_WordConfig) value, source);
            }
            case 46: {
                return Read((FavorActionConfig) value, source);
            }
            case 47: {
                return Read((FavorBattleConfig) value, source);
            }
            case 48: {
                return Read((FavorHeroConfig) value, source);
            }
            case 49: {
                return Read((FavorStoryConfig) value, source);
            }
            case 50: {
                return Read((FavorTalkConfig) value, source);
            }
            case 51: {
                return Read((FirstRmb) value, source);
            }
            case 52: {
                return Read((FunctionUnlockConfig) value, source);
            }
            case 53: {
                return Read((GiantMonConfig) value, source);
            }
            case 54: {
                return Read((GlobalConfig) value, source);
            }
            case 55: {
                return Read((GuildBossIdConfig) value, source);
            }
            case 56: {
                return Read((GuildIconConfig) value, source);
            }
            case 57: {
                return Read((GuildLevelConfig) value, source);
            }
            case 58: {
                return Read((GuildPveConfig) value, source);
            }
            case 59: {
                return Read((GuildShopItemConfig) value, source);
            }
            case 60: {
                return Read((HeroConfig) value, source);
            }
            case 61: {
                return Read((HeroEquipConfig) value, source);
            }
            case 62: {
                return Read((HeroSkinConfig) value, source);
            }
            case 63: {
                return Read((ItemConfig) value, source);
            }
            case 64: {
                return Read((KeywordConfig) value, source);
            }
            case 65: {
                return Read((LevelConfig) value, source);
            }
            case 66: {
                return Read((LevelTexture) value, source);
            }
            case 67: {
                return Read((LibraryConfig) value, source);
            }
            case 68: {
                return Read((LimitChestConfig) value, source);
            }
            case 69: {
                return Read((LimitShopItemConfig) value, source);
            }
            case 70: {
                return Read((LvRewardConfig) value, source);
            }
            case 71: {
                return Read((MailRewardConfig) value, source);
            }
            case 72: {
                return Read((MainQuestConfig) value, source);
            }
            case 73: {
                return Read((MatchingConfig) value, source);
            }
            case 74: {
                return Read((MessageConfig) value, source);
            }
            case 75: {
                return Read((Misc) value, source);
            }
            case 76: {
                return Read((MonthSignInConfig) value, source);
            }
            case 77: {
                return Read((MonthSignInExtraConfig) value, source);
            }
            case 78: {
                return Read((MuiltiPointConfig) value, source);
            }
            case 79: {
                return Read((MultiLanguageConfig) value, source);
            }
            case 80: {
                return Read((MultiRefreshConfig) value, source);
            }
            case 81: {
                return Read((MultiShopConfig) value, source);
            }
            case 82: {
                return Read((RaceConfig) value, source);
            }
            case 83: {
                return Read((RandomNameListConfig) value, source);
            }
            case 84: {
                return Read((ServerConfig) value, source);
            }
            case 85: {
                return Read((SevenDepositConfig) value, source);
            }
            case 86: {
                return Read((SevenLoginConfig) value, source);
            }
            case 87: {
                return Read((SE_Config) value, source);
            }
            case 88: {
                return Read((SFXSound) value, source);
            }
            case 89: {
                // Key 89 matches the out-of-order Enums entry in Serialize; both switches use the
                // same index for it.
                return Read((Enums) value, source);
            }
            case 90: {
                return Read((TFloat) value, source);
            }
            case 91: {
                return Read((TTFloat) value, source);
            }
            case 92: {
                return Read((ShieldSymbolConfig) value, source);
            }
            case 93: {
                return Read((ShieldWordConfig) value, source);
            }
            case 94: {
                return Read((ShopCardConfig) value, source);
            }
            case 95: {
                return Read((ShopHeroConfig) value, source);
            }
            case 96: {
                return Read((ShopItemConfig) value, source);
            }
            case 97: {
                return Read((ShopTabNameConfig) value, source);
            }
            case 98: {
                return Read((StageBuyConfig) value, source);
            }
            case 99: {
                return Read((StageRewardConfig) value, source);
            }
            case 100: {
                return Read((StairConfig) value, source);
            }
            case 101: {
                return Read((StairPlayerConfig) value, source);
            }
            case 102: {
                return Read((StairPlayerNameConfig) value, source);
            }
            case 103: {
                return Read((StairRefreshConfig) value, source);
            }
            case 104: {
                return Read((StairRewardConfig) value, source);
            }
            case 105: {
                return Read((StairShopConfig) value, source);
            }
            case 106: {
                return Read((StoryConfig) value, source);
            }
            case 107: {
                return Read((StoryOptionsConfig) value, source);
            }
            case 108: {
                return Read((StoryRoleConfig) value, source);
            }
            case 109: {
                return Read((StoryScriptConfig) value, source);
            }
            case 110: {
                return Read((TeachConfig) value, source);
            }
            case 111: {
                return Read((TreasureBoxConfig) value, source);
            }
            case 112: {
                return Read((TreasureConfig) value, source);
            }
            case 113: {
                return Read((UserConditionConfig) value, source);
            }
            case 114: {
                return Read((UXSound) value, source);
            }
            case 115: {
                // Calls the VIPConfig Read overload above, which always returns a non-null
                // instance.
                return Read((VIPConfig) value, source);
            }
        }
        // Reached only for a key outside 0 to 115, including the -1 that GetKeyImpl returns for a
        // type absent from knownTypes.
        return null;
    }

}
