/*
 * Represents one aura row as a protobuf-net message of four int members on tags 1 to 4, each
 * stored exactly as assigned. The pridalin companion holds an empty static dictionary keyed by
 * string.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace tcgData
{
    /// <summary>
    /// 【AuraConfig】 光环
    /// </summary>
    [Serializable()]
    [ProtoContract(Name = @"AuraConfig")]
    public class AuraConfig : ProtoBuf.IExtensible
    {
        public AuraConfig() {}
        private int _ID;
        
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// Area and Areaparameter are independent ints, and no pairing or range between them is
        /// checked here.
        /// </summary>
        private int _Area;
        
        [ProtoMember(2, IsRequired = true, Name = @"Area", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Area
        {
            get { return _Area; }
            set { _Area = value; }
        }

        private int _Areaparameter;
        
        [ProtoMember(3, IsRequired = true, Name = @"Areaparameter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Areaparameter
        {
            get { return _Areaparameter; }
            set { _Areaparameter = value; }
        }

        /// <summary>
        /// BuffID is an int on tag 4, and this class does not look it up anywhere.
        /// </summary>
        private int _BuffID;

        [ProtoMember(4, IsRequired = true, Name = @"BuffID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BuffID
        {
            get { return _BuffID; }
            set { _BuffID = value; }
        }
        /// <summary>
        /// Returns null regardless of createIfMissing.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }
}


namespace pridalin
{
    public class AuraConfig_ValidateInfo
    {
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}
