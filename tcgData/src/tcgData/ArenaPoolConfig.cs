/*
 * Holds one pool row as a protobuf-net message of three int members on tags 1 to 3, each a bare
 * get/set with no range checks. A matching static, empty dictionary sits in the pridalin
 * namespace.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace tcgData
{
    /// <summary>
    /// 【ArenaPoolConfig】 地牢库表
    /// </summary>
    [Serializable()]
    [ProtoContract(Name = @"ArenaPoolConfig")]
    public class ArenaPoolConfig : ProtoBuf.IExtensible
    {
        public ArenaPoolConfig() {}
        private int _ID;
        
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private int _ItemID;
        
        [ProtoMember(2, IsRequired = true, Name = @"ItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemID
        {
            get { return _ItemID; }
            set { _ItemID = value; }
        }

        /// <summary>
        /// SE_Level is an int on tag 3. With TwosComplement, values from 0 to 127 fit in one byte
        /// after the key, while any negative value takes ten.
        /// </summary>
        private int _SE_Level;

        [ProtoMember(3, IsRequired = true, Name = @"SE_Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SE_Level
        {
            get { return _SE_Level; }
            set { _SE_Level = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }
}


namespace pridalin
{
    public class ArenaPoolConfig_ValidateInfo
    {
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}
