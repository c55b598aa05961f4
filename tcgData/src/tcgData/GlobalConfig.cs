/*
 * Holds a two-int record, ID and Value, that protobuf-net serializes as message GlobalConfig under
 * tags 1 and 2, writing both even at 0.
 */
using System;
namespace tcgData
{
    [Serializable]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"GlobalConfig")]
    public class GlobalConfig : global::ProtoBuf.IExtensible
    {
        public GlobalConfig() {}
        
        private int _ID;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// TwosComplement means a negative Value is sign-extended and takes ten bytes on the wire,
        /// while values from 0 to 127 take one.
        /// </summary>
        private int _Value;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"Value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
