/*
 * Holds one row of ad configuration as a protobuf-net message: seven members on tags 1 to 7, two
 * ints and five strings, each a plain get/set over its own backing field with no validation, so
 * null strings and negative numbers pass through unchanged. The ProtoMember tag number, not the
 * property name, identifies each value in serialized bytes, so reordering or renumbering tags
 * breaks reading of data written earlier.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace tcgData
{
    /// <summary>
    /// 【ADConfig】 广告活动配置
    /// </summary>
    [Serializable()]
    [ProtoContract(Name = @"ADConfig")]
    public class ADConfig : ProtoBuf.IExtensible
    {
        public ADConfig() {}
        private int _ID;
        
        /// <summary>
        /// IsRequired = true makes protobuf-net write the value even when it is 0, and
        /// TwosComplement sends it as a plain varint, so a negative ID costs ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _ADName;
        
        [ProtoMember(2, IsRequired = true, Name = @"ADName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ADName
        {
            get { return _ADName; }
            set { _ADName = value; }
        }

        /// <summary>
        /// Date, EndTime and OpenTime are kept as raw strings, and nothing here parses or compares
        /// them.
        /// </summary>
        private string _Date;
        
        [ProtoMember(3, IsRequired = true, Name = @"Date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Date
        {
            get { return _Date; }
            set { _Date = value; }
        }

        private string _Icon;
        
        [ProtoMember(4, IsRequired = true, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }

        private string _EndTime;
        
        [ProtoMember(5, IsRequired = true, Name = @"EndTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }

        private string _OpenTime;
        
        [ProtoMember(6, IsRequired = true, Name = @"OpenTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string OpenTime
        {
            get { return _OpenTime; }
            set { _OpenTime = value; }
        }

        private int _UI;
        
        [ProtoMember(7, IsRequired = true, Name = @"UI", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int UI
        {
            get { return _UI; }
            set { _UI = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }
}


namespace pridalin
{
    public class ADConfig_ValidateInfo
    {
        /// <summary>
        /// Because the field is static, one dictionary per type is shared across the process, and
        /// it starts empty.
        /// </summary>
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}
