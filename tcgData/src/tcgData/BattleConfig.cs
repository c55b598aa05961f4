/*
 * Encodes one battlefield configuration row as a protobuf-net message with fourteen members on
 * tags 1 to 14: nine ints and five strings. All tags stay at or below 15, so every field key is a
 * single byte. The properties are bare get/set pairs, so flags, modes and deck references are
 * stored as plain numbers with no validation. The pridalin companion contributes one static
 * dictionary that starts empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace tcgData
{
    /// <summary>
    /// 【BattleConfig】 战场配置
    /// </summary>
    [Serializable()]
    [ProtoContract(Name = @"BattleConfig")]
    public class BattleConfig : ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net uses this parameterless constructor; every int starts at 0 and every string
        /// at null.
        /// </summary>
        public BattleConfig() {}
        private int _ID;
        
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _BattleName;
        
        [ProtoMember(2, IsRequired = true, Name = @"BattleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BattleName
        {
            get { return _BattleName; }
            set { _BattleName = value; }
        }

        /// <summary>
        /// BossHide is an int, not a bool, so values other than 0 and 1 are kept as given.
        /// </summary>
        private int _BossHide;
        
        [ProtoMember(3, IsRequired = true, Name = @"BossHide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BossHide
        {
            get { return _BossHide; }
            set { _BossHide = value; }
        }

        private string _BGM;
        
        [ProtoMember(4, IsRequired = true, Name = @"BGM", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BGM
        {
            get { return _BGM; }
            set { _BGM = value; }
        }

        private int _BattleResType;
        
        [ProtoMember(5, IsRequired = true, Name = @"BattleResType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BattleResType
        {
            get { return _BattleResType; }
            set { _BattleResType = value; }
        }

        /// <summary>
        /// OpenTalk_Player and OpenTalk_Enemy are plain ints, and this class does not resolve them
        /// to Battel_WordConfig rows.
        /// </summary>
        private int _OpenTalk_Player;
        
        [ProtoMember(6, IsRequired = true, Name = @"OpenTalk_Player", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int OpenTalk_Player
        {
            get { return _OpenTalk_Player; }
            set { _OpenTalk_Player = value; }
        }

        private int _OpenTalk_Enemy;
        
        [ProtoMember(7, IsRequired = true, Name = @"OpenTalk_Enemy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int OpenTalk_Enemy
        {
            get { return _OpenTalk_Enemy; }
            set { _OpenTalk_Enemy = value; }
        }

        /// <summary>
        /// BattleMode and BattleGridType are raw ints, and no enum restricts their values.
        /// </summary>
        private int _BattleMode;
        
        [ProtoMember(8, IsRequired = true, Name = @"BattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BattleMode
        {
            get { return _BattleMode; }
            set { _BattleMode = value; }
        }

        private int _BattleGridType;
        
        [ProtoMember(9, IsRequired = true, Name = @"BattleGridType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BattleGridType
        {
            get { return _BattleGridType; }
            set { _BattleGridType = value; }
        }

        /// <summary>
        /// PresetDeck and BossDeck are stored only as numbers, and this class holds no deck data.
        /// </summary>
        private int _PresetDeck;
        
        [ProtoMember(10, IsRequired = true, Name = @"PresetDeck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PresetDeck
        {
            get { return _PresetDeck; }
            set { _PresetDeck = value; }
        }

        private int _BossDeck;
        
        [ProtoMember(11, IsRequired = true, Name = @"BossDeck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BossDeck
        {
            get { return _BossDeck; }
            set { _BossDeck = value; }
        }

        private string _BossName;
        
        [ProtoMember(12, IsRequired = true, Name = @"BossName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BossName
        {
            get { return _BossName; }
            set { _BossName = value; }
        }

        private string _BossIcon;
        
        [ProtoMember(13, IsRequired = true, Name = @"BossIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BossIcon
        {
            get { return _BossIcon; }
            set { _BossIcon = value; }
        }

        /// <summary>
        /// UserHeadIcon is the last member, on tag 14, and its key (14 &lt;&lt; 3) | 2 = 114 still
        /// fits in one byte.
        /// </summary>
        private string _UserHeadIcon;

        [ProtoMember(14, IsRequired = true, Name = @"UserHeadIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string UserHeadIcon
        {
            get { return _UserHeadIcon; }
            set { _UserHeadIcon = value; }
        }
        /// <summary>
        /// Returns null even when createIfMissing is true, so no extension object is attached.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }
}


namespace pridalin
{
    public class BattleConfig_ValidateInfo
    {
        /// <summary>
        /// The field is static and shared by every caller, and it is empty when first read.
        /// </summary>
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}
