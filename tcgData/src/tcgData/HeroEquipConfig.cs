/*
 * Stores an int ID, a string Hero_Name and four int fields, Weapon, Armor, Jewelry and Artifact,
 * as the protobuf-net message HeroEquipConfig on tags 1 to 6. Properties are direct field
 * accessors, and nothing here links this record to HeroConfig, even though both carry a Hero_Name.
 */
using System;
namespace tcgData
{
    [Serializable]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"HeroEquipConfig")]
    public class HeroEquipConfig : global::ProtoBuf.IExtensible
    {
        public HeroEquipConfig() {}
        
        private int _ID;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Here Hero_Name is tag 2 with key byte 0x12, unlike tag 3 in HeroConfig, so the two
        /// messages can't be read as each other.
        /// </summary>
        private string _Hero_Name;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"Hero_Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Hero_Name
        {
            get { return _Hero_Name; }
            set { _Hero_Name = value; }
        }
        private int _Weapon;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"Weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Weapon
        {
            get { return _Weapon; }
            set { _Weapon = value; }
        }
        private int _Armor;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"Armor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Armor
        {
            get { return _Armor; }
            set { _Armor = value; }
        }
        private int _Jewelry;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"Jewelry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Jewelry
        {
            get { return _Jewelry; }
            set { _Jewelry = value; }
        }
        private int _Artifact;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"Artifact", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Artifact
        {
            get { return _Artifact; }
            set { _Artifact = value; }
        }
        /// <summary>
        /// Returning null means fields with unknown tags are skipped rather than kept when a record
        /// is read.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
