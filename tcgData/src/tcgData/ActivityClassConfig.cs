/*
 * Carries one row of the activity classification table as a protobuf-net message with eleven
 * members on tags 1 to 11: ID, Type and BannerPriority are ints, and the other eight are strings.
 * Every property stores exactly what it is given. All members are marked IsRequired, so the
 * serializer writes each one even when it holds its default. The namespace below pairs the type
 * with a static, initially empty dictionary named after it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;


namespace tcgData
{
    /// <summary>
    /// 【ActivityClassConfig】 活动分类表
    /// </summary>
    [Serializable()]
    [ProtoContract(Name = @"ActivityClassConfig")]
    public class ActivityClassConfig : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net uses this parameterless constructor to create an instance before assigning
        /// the members it reads from the stream, so keep it if other constructors are added.
        /// </summary>
        public ActivityClassConfig() {}
        private int _ID;
        
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private int _Type;
        
        [ProtoMember(2, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// SubTypes and DiscountTypeIcons are single strings, and this class does not split any
        /// list they encode.
        /// </summary>
        private string _SubTypes;
        
        [ProtoMember(3, IsRequired = true, Name = @"SubTypes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string SubTypes
        {
            get { return _SubTypes; }
            set { _SubTypes = value; }
        }

        private string _DiscountTypeIcons;
        
        [ProtoMember(4, IsRequired = true, Name = @"DiscountTypeIcons", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string DiscountTypeIcons
        {
            get { return _DiscountTypeIcons; }
            set { _DiscountTypeIcons = value; }
        }

        private string _ActivityTime;
        
        [ProtoMember(5, IsRequired = true, Name = @"ActivityTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ActivityTime
        {
            get { return _ActivityTime; }
            set { _ActivityTime = value; }
        }

        private string _Description;
        
        [ProtoMember(6, IsRequired = true, Name = @"Description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        private string _Title;
        
        [ProtoMember(7, IsRequired = true, Name = @"Title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        private string _BGIcon;
        
        [ProtoMember(8, IsRequired = true, Name = @"BGIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BGIcon
        {
            get { return _BGIcon; }
            set { _BGIcon = value; }
        }

        private string _BannerName;
        
        [ProtoMember(9, IsRequired = true, Name = @"BannerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BannerName
        {
            get { return _BannerName; }
            set { _BannerName = value; }
        }

        private int _BannerPriority;

        /// <summary>
        /// Tags up to 15 fit in a one-byte field key, since (10 &lt;&lt; 3) | 0 = 80 is below 128;
        /// this tag and tag 11 stay in that range.
        /// </summary>
        [ProtoMember(10, IsRequired = true, Name = @"BannerPriority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BannerPriority
        {
            get { return _BannerPriority; }
            set { _BannerPriority = value; }
        }

        private string _InnerDescription;
        
        [ProtoMember(11, IsRequired = true, Name = @"InnerDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string InnerDescription
        {
            get { return _InnerDescription; }
            set { _InnerDescription = value; }
        }
        /// <summary>
        /// This explicit IExtensible member returns null whatever createIfMissing says, so no
        /// extension object is ever attached to an instance.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }
}


namespace pridalin
{
    public class ActivityClassConfig_ValidateInfo
    {
        /// <summary>
        /// The dictionary is created empty when the type is initialized and is shared by all
        /// callers, since the field is static and public.
        /// </summary>
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}
