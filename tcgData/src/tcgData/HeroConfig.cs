/*
 * Describes a record with an int ID, an int Align_Main and a string Hero_Name, serialized by
 * protobuf-net as message HeroConfig on tags 1 to 3.
 */
using System;
namespace tcgData
{
    [Serializable]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"HeroConfig")]
    public class HeroConfig : global::ProtoBuf.IExtensible
    {
        public HeroConfig() {}
        
        private int _ID;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _Align_Main;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"Align_Main", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Align_Main
        {
            get { return _Align_Main; }
            set { _Align_Main = value; }
        }
        /// <summary>
        /// Hero_Name is tag 3, length-delimited UTF-8 with key byte 0x1A; a name of 4 ASCII letters
        /// takes 6 bytes in total: the key, length 0x04 and the letters.
        /// </summary>
        private string _Hero_Name;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"Hero_Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Hero_Name
        {
            get { return _Hero_Name; }
            set { _Hero_Name = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
