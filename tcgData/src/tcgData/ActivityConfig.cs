/*
 * Describes one activity row as a protobuf-net message with 26 members on tags 1 to 26: 18 ints
 * and 8 strings. Apart from the five Reward/RewardNum pairs laid out on consecutive tags, the
 * members are independent get/set pairs with no checks or cross-field rules. Nothing here ties
 * StartTime to EndTime or a RewardNum to its Reward. Tags above 15 need a two-byte key, so members
 * from Reward4 (tag 16) onward cost one byte more per value than those before.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;


namespace tcgData
{
    /// <summary>
    /// 【ActivityConfig】 活动基础表
    /// </summary>
    [Serializable()]
    [ProtoContract(Name = @"ActivityConfig")]
    public class ActivityConfig : ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net calls this parameterless constructor to build each instance; all ints start
        /// at 0 and all strings at null until assigned.
        /// </summary>
        public ActivityConfig() {}
        private int _ID;
        
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private int _ActivityType;
        
        [ProtoMember(2, IsRequired = true, Name = @"ActivityType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ActivityType
        {
            get { return _ActivityType; }
            set { _ActivityType = value; }
        }

        /// <summary>
        /// ReturnReward, Var and Var2 are bare ints, and this class attaches no meaning or range to
        /// them.
        /// </summary>
        private int _ReturnReward;
        
        [ProtoMember(3, IsRequired = true, Name = @"ReturnReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ReturnReward
        {
            get { return _ReturnReward; }
            set { _ReturnReward = value; }
        }

        private int _Var;

        [ProtoMember(4, IsRequired = true, Name = @"Var", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Var
        {
            get { return _Var; }
            set { _Var = value; }
        }

        /// <summary>
        /// GoodsID is a string while the other identifiers in this class are ints, and nothing
        /// inside it is converted here.
        /// </summary>
        private string _GoodsID;
        
        [ProtoMember(5, IsRequired = true, Name = @"GoodsID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string GoodsID
        {
            get { return _GoodsID; }
            set { _GoodsID = value; }
        }

        /// <summary>
        /// StartTime and EndTime are ints here, unlike the string time fields in ADConfig.
        /// TwosComplement writes them as varints, so a value such as 1000 takes two bytes (1000
        /// &gt;= 128) and a negative one takes ten.
        /// </summary>
        private int _StartTime;
        
        [ProtoMember(6, IsRequired = true, Name = @"StartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        }

        private int _EndTime;
        
        [ProtoMember(7, IsRequired = true, Name = @"EndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }

        /// <summary>
        /// MultipleType is a string and Multiple is an int, and no relation between them is
        /// enforced.
        /// </summary>
        private string _MultipleType;
        
        [ProtoMember(8, IsRequired = true, Name = @"MultipleType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string MultipleType
        {
            get { return _MultipleType; }
            set { _MultipleType = value; }
        }

        private int _Multiple;
        
        [ProtoMember(9, IsRequired = true, Name = @"Multiple", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Multiple
        {
            get { return _Multiple; }
            set { _Multiple = value; }
        }

        /// <summary>
        /// Reward slots alternate on the wire: RewardN sits on tag 8 + 2N and RewardNumN on tag 9 +
        /// 2N, so Reward3 is tag 14 and RewardNum3 is tag 15. Tags 1 to 26 are all taken, so any
        /// further member needs 27 or higher to keep data written earlier readable.
        /// </summary>
        private int _Reward1;
        
        [ProtoMember(10, IsRequired = true, Name = @"Reward1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward1
        {
            get { return _Reward1; }
            set { _Reward1 = value; }
        }

        private int _RewardNum1;
        
        [ProtoMember(11, IsRequired = true, Name = @"RewardNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum1
        {
            get { return _RewardNum1; }
            set { _RewardNum1 = value; }
        }

        private int _Reward2;
        
        [ProtoMember(12, IsRequired = true, Name = @"Reward2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward2
        {
            get { return _Reward2; }
            set { _Reward2 = value; }
        }

        private int _RewardNum2;
        
        [ProtoMember(13, IsRequired = true, Name = @"RewardNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum2
        {
            get { return _RewardNum2; }
            set { _RewardNum2 = value; }
        }

        private int _Reward3;
        
        [ProtoMember(14, IsRequired = true, Name = @"Reward3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward3
        {
            get { return _Reward3; }
            set { _Reward3 = value; }
        }

        private int _RewardNum3;
        
        [ProtoMember(15, IsRequired = true, Name = @"RewardNum3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum3
        {
            get { return _RewardNum3; }
            set { _RewardNum3 = value; }
        }

        /// <summary>
        /// Reward4 is the first member past tag 15: its key (16 &lt;&lt; 3) | 0 = 128 needs two
        /// varint bytes, 0x80 0x01.
        /// </summary>
        private int _Reward4;
        
        [ProtoMember(16, IsRequired = true, Name = @"Reward4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward4
        {
            get { return _Reward4; }
            set { _Reward4 = value; }
        }

        private int _RewardNum4;
        
        [ProtoMember(17, IsRequired = true, Name = @"RewardNum4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum4
        {
            get { return _RewardNum4; }
            set { _RewardNum4 = value; }
        }

        private int _Reward5;

        [ProtoMember(18, IsRequired = true, Name = @"Reward5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward5
        {
            get { return _Reward5; }
            set { _Reward5 = value; }
        }

        private int _RewardNum5;

        [ProtoMember(19, IsRequired = true, Name = @"RewardNum5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum5
        {
            get { return _RewardNum5; }
            set { _RewardNum5 = value; }
        }

        /// <summary>
        /// Strings use DataFormat.Default, so protobuf-net writes them length-prefixed as UTF-8;
        /// Title's key (20 &lt;&lt; 3) | 2 = 162 encodes as 0xA2 0x01.
        /// </summary>
        private string _Title;
        
        [ProtoMember(20, IsRequired = true, Name = @"Title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        private string _Description;
        
        [ProtoMember(21, IsRequired = true, Name = @"Description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        private string _BgIcon;

        [ProtoMember(22, IsRequired = true, Name = @"BgIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BgIcon
        {
            get { return _BgIcon; }
            set { _BgIcon = value; }
        }

        private string _SystemIcon;
        
        [ProtoMember(23, IsRequired = true, Name = @"SystemIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string SystemIcon
        {
            get { return _SystemIcon; }
            set { _SystemIcon = value; }
        }
        private string _TypeIcon;
        
        [ProtoMember(24, IsRequired = true, Name = @"TypeIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string TypeIcon
        {
            get { return _TypeIcon; }
            set { _TypeIcon = value; }
        }

        /// <summary>
        /// Jump2UI is kept as text, and no lookup or validation happens in this class.
        /// </summary>
        private string _Jump2UI;
        
        [ProtoMember(25, IsRequired = true, Name = @"Jump2UI", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Jump2UI
        {
            get { return _Jump2UI; }
            set { _Jump2UI = value; }
        }

        /// <summary>
        /// Var2 holds the highest tag in the message, 26.
        /// </summary>
        private int _Var2;

        [ProtoMember(26, IsRequired = true, Name = @"Var2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Var2
        {
            get { return _Var2; }
            set { _Var2 = value; }
        }
        /// <summary>
        /// Returns null on every call, so protobuf-net gets no extension object to fill and this
        /// type keeps no extra field data of its own.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }
}


namespace pridalin
{
    public class ActivityConfig_ValidateInfo
    {
        /// <summary>
        /// One shared, initially empty dictionary for this type, reachable statically from
        /// anywhere.
        /// </summary>
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}
