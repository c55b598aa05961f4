#if  PROTOBUF_NET20 || PROTOBUF_NET30 || PROTOBUF_NET35 || PROTOBUF_NET40 || PROTOBUF_NET45 || PROTOBUF_COREFX
#pragma warning disable 1591
using ProtoBuf.Meta;
    public sealed partial class tcgData_proto_ConfigSerializer0 : TypeModel
    {
        private static void Write(tcgData.ArenaHeroConfig obj, ProtoBuf.ProtoWriter dest)
        {
            if(obj.GetType() != typeof(tcgData.ArenaHeroConfig))
            { TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ArenaHeroConfig), obj.GetType()); }
            { int writeVal = (int)obj.ID;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            if(obj.Name != null) {string writeVal = (string)obj.Name;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(writeVal, dest);
            }
            { int writeVal = (int)obj.HeroID;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.Equip1;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.Equip2;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.Equip3;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.Equip4;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
        }
        private static tcgData.ArenaHeroConfig Read(tcgData.ArenaHeroConfig obj, ProtoBuf.ProtoReader source)
        {
            int num;
            while((num = source.ReadFieldHeader()) > 0)
                switch(num)
                {
                    case 1: if(obj==null){obj=new tcgData.ArenaHeroConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.ID = source.ReadInt32();
                    break;
                    case 2: if(obj==null){obj=new tcgData.ArenaHeroConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    { string readVal = source.ReadString();
                    if(readVal != null) obj.Name = readVal; }
                    break;
                    case 3: if(obj==null){obj=new tcgData.ArenaHeroConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.HeroID = source.ReadInt32();
                    break;
                    case 4: if(obj==null){obj=new tcgData.ArenaHeroConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.Equip1 = source.ReadInt32();
                    break;
                    case 5: if(obj==null){obj=new tcgData.ArenaHeroConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.Equip2 = source.ReadInt32();
                    break;
                    case 6: if(obj==null){obj=new tcgData.ArenaHeroConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.Equip3 = source.ReadInt32();
                    break;
                    case 7: if(obj==null){obj=new tcgData.ArenaHeroConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.Equip4 = source.ReadInt32();
                    break;
                    default:
                        {
                            if(obj==null){obj=new tcgData.ArenaHeroConfig();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);}
                            source.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                            break;
                        }
                }
            if(obj == null)
            {
                obj = new tcgData.ArenaHeroConfig();
                ProtoBuf.ProtoReader.NoteObject(obj, source);
            }
            return obj;
        }
        private static void Write(tcgData.ArenaPoolConfig obj, ProtoBuf.ProtoWriter dest)
        {
            if(obj.GetType() != typeof(tcgData.ArenaPoolConfig))
            { TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ArenaPoolConfig), obj.GetType()); }
            { int writeVal = (int)obj.ID;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.ItemID;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.SE_Level;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
        }
        private static tcgData.ArenaPoolConfig Read(tcgData.ArenaPoolConfig obj, ProtoBuf.ProtoReader source)
        {
            int num;
            while((num = source.ReadFieldHeader()) > 0)
                switch(num)
                {
                    case 1: if(obj==null){obj=new tcgData.ArenaPoolConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.ID = source.ReadInt32();
                    break;
                    case 2: if(obj==null){obj=new tcgData.ArenaPoolConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.ItemID = source.ReadInt32();
                    break;
                    case 3: if(obj==null){obj=new tcgData.ArenaPoolConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.SE_Level = source.ReadInt32();
                    break;
                    default:
                        {
                            if(obj==null){obj=new tcgData.ArenaPoolConfig();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);}
                            source.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                            break;
                        }
                }
            if(obj == null)
            {
                obj = new tcgData.ArenaPoolConfig();
                ProtoBuf.ProtoReader.NoteObject(obj, source);
            }
            return obj;
        }
        private static void Write(tcgData.ArenaRewardConfig obj, ProtoBuf.ProtoWriter dest)
        {
            if(obj.GetType() != typeof(tcgData.ArenaRewardConfig))
            { TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ArenaRewardConfig), obj.GetType()); }
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
        }
        private static tcgData.ArenaRewardConfig Read(tcgData.ArenaRewardConfig obj, ProtoBuf.ProtoReader source)
        {
            int num;
            while((num = source.ReadFieldHeader()) > 0)
            {
                if (obj==null)
                {
                    obj = new tcgData.ArenaRewardConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                source.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
            }
            if(obj == null)
            {
                obj = new tcgData.ArenaRewardConfig();
                ProtoBuf.ProtoReader.NoteObject(obj, source);
            }
            return obj;
        }
        private static void Write(tcgData.AuraConfig obj, ProtoBuf.ProtoWriter dest)
        {
            if(obj.GetType() != typeof(tcgData.AuraConfig))
            { TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.AuraConfig), obj.GetType()); }
            { int writeVal = (int)obj.ID;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.Area;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.Areaparameter;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.BuffID;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
        }
        private static tcgData.AuraConfig Read(tcgData.AuraConfig obj, ProtoBuf.ProtoReader source)
        {
            int num;
            while((num = source.ReadFieldHeader()) > 0)
                switch(num)
                {
                    case 1: if(obj==null){obj=new tcgData.AuraConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.ID = source.ReadInt32();
                    break;
                    case 2: if(obj==null){obj=new tcgData.AuraConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.Area = source.ReadInt32();
                    break;
                    case 3: if(obj==null){obj=new tcgData.AuraConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.Areaparameter = source.ReadInt32();
                    break;
                    case 4: if(obj==null){obj=new tcgData.AuraConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.BuffID = source.ReadInt32();
                    break;
                    default:
                        {
                            if(obj==null){obj=new tcgData.AuraConfig();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);}
                            source.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                            break;
                        }
                }
            if(obj == null)
            {
                obj = new tcgData.AuraConfig();
                ProtoBuf.ProtoReader.NoteObject(obj, source);
            }
            return obj;
        }
        private static void Write(tcgData.Battel_WordConfig obj, ProtoBuf.ProtoWriter dest)
        {
            if(obj.GetType() != typeof(tcgData.Battel_WordConfig))
            { TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.Battel_WordConfig), obj.GetType()); }
            { int writeVal = (int)obj.TalkId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.HeroId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            if(obj.TalkTxt != null) {string writeVal = (string)obj.TalkTxt;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(writeVal, dest);
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
        }
        private static tcgData.Battel_WordConfig Read(tcgData.Battel_WordConfig obj, ProtoBuf.ProtoReader source)
        {
            int num;
            while((num = source.ReadFieldHeader()) > 0)
                switch(num)
                {
                    case 1: if(obj==null){obj=new tcgData.Battel_WordConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.TalkId = source.ReadInt32();
                    break;
                    case 2: if(obj==null){obj=new tcgData.Battel_WordConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.HeroId = source.ReadInt32();
                    break;
                    case 3: if(obj==null){obj=new tcgData.Battel_WordConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    { string readVal = source.ReadString();
                    if(readVal != null) obj.TalkTxt = readVal; }
                    break;
                    default:
                        {
                            if(obj==null){obj=new tcgData.Battel_WordConfig();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);}
                            source.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                            break;
                        }
                }
            if(obj == null)
            {
                obj = new tcgData.Battel_WordConfig();
                ProtoBuf.ProtoReader.NoteObject(obj, source);
            }
            return obj;
        }
        private static void Write(tcgData.BattleConfig obj, ProtoBuf.ProtoWriter dest)
        {
            if(obj.GetType() != typeof(tcgData.BattleConfig))
            { TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.BattleConfig), obj.GetType()); }
            { int writeVal = (int)obj.ID;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            if(obj.BattleName != null) {string writeVal = (string)obj.BattleName;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(writeVal, dest);
            }
            { int writeVal = (int)obj.BossHide;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            if(obj.BGM != null) {string writeVal = (string)obj.BGM;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(writeVal, dest);
            }
            { int writeVal = (int)obj.BattleResType;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.OpenTalk_Player;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.OpenTalk_Enemy;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.BattleMode;
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.BattleGridType;
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.PresetDeck;
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.BossDeck;
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            if(obj.BossName != null) {string writeVal = (string)obj.BossName;
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(writeVal, dest);
            }
            if(obj.BossIcon != null) {string writeVal = (string)obj.BossIcon;
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(writeVal, dest);
            }
            if(obj.UserHeadIcon != null) {string writeVal = (string)obj.UserHeadIcon;
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(writeVal, dest);
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
        }
        private static tcgData.BattleConfig Read(tcgData.BattleConfig obj, ProtoBuf.ProtoReader source)
        {
            int num;
            while((num = source.ReadFieldHeader()) > 0)
                switch(num)
                {
                    case 1: if(obj==null){obj=new tcgData.BattleConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.ID = source.ReadInt32();
                    break;
                    case 2: if(obj==null){obj=new tcgData.BattleConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    { string readVal = source.ReadString();
                    if(readVal != null) obj.BattleName = readVal; }
                    break;
                    case 3: if(obj==null){obj=new tcgData.BattleConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.BossHide = source.ReadInt32();
                    break;
                    case 4: if(obj==null){obj=new tcgData.BattleConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    { string readVal = source.ReadString();
                    if(readVal != null) obj.BGM = readVal; }
                    break;
                    case 5: if(obj==null){obj=new tcgData.BattleConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.BattleResType = source.ReadInt32();
                    break;
                    case 6: if(obj==null){obj=new tcgData.BattleConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.OpenTalk_Player = source.ReadInt32();
                    break;
                    case 7: if(obj==null){obj=new tcgData.BattleConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.OpenTalk_Enemy = source.ReadInt32();
                    break;
                    case 8: if(obj==null){obj=new tcgData.BattleConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.BattleMode = source.ReadInt32();
                    break;
                    case 9: if(obj==null){obj=new tcgData.BattleConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.BattleGridType = source.ReadInt32();
                    break;
                    case 10: if(obj==null){obj=new tcgData.BattleConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.PresetDeck = source.ReadInt32();
                    break;
                    case 11: if(obj==null){obj=new tcgData.BattleConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    obj.BossDeck = source.ReadInt32();
                    break;
                    case 12: if(obj==null){obj=new tcgData.BattleConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    { string readVal = source.ReadString();
                    if(readVal != null) obj.BossName = readVal; }
                    break;
                    case 13: if(obj==null){obj=new tcgData.BattleConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    { string readVal = source.ReadString();
                    if(readVal != null) obj.BossIcon = readVal; }
                    break;
                    case 14: if(obj==null){obj=new tcgData.BattleConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    { string readVal = source.ReadString();
                    if(readVal != null) obj.UserHeadIcon = readVal; }
                    break;
                    default:
                        {
                            if(obj==null){obj=new tcgData.BattleConfig();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);}
                            source.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                            break;
                        }
                }
            if(obj == null)
            {
                obj = new tcgData.BattleConfig();
                ProtoBuf.ProtoReader.NoteObject(obj, source);
            }
            return obj;
        }
        private static void Write(tcgData.BattleEntryConfig obj, ProtoBuf.ProtoWriter dest)
        {
            if(obj.GetType() != typeof(tcgData.BattleEntryConfig))
            { TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.BattleEntryConfig), obj.GetType()); }
            { int writeVal = (int)obj.ID;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            if(obj.EntryName != null) {string writeVal = (string)obj.EntryName;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(writeVal, dest);
            }
            { int writeVal = (int)obj.Chapter;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.MapArea;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            if(obj.Atlas != null) {string writeVal = (string)obj.Atlas;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(writeVal, dest);
            }
            if(obj.Sprite != null) {string writeVal = (string)obj.Sprite;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(writeVal, dest);
            }
            { int writeVal = (int)obj.Type;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.UnlockLv;
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.UIBackType;
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.StageNumber;
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.Describe;
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.Reward1;
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.RewardNum1;
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.Reward2;
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.RewardNum2;
            ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.PreStory;
            ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.EndStory;
            ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.UnLockHeroId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            { int writeVal = (int)obj.TicketId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(writeVal, dest); }
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
        }
    }
#pragma warning restore 1591
#endif
