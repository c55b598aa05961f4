/*
 * Maps one arena hero row to a protobuf-net message of seven members on tags 1 to 7, all ints
 * except Name. Each property is a direct get/set over its backing field, so identifiers are never
 * checked against any other table here. A static, initially empty dictionary in the pridalin
 * namespace is paired with the type by name.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace tcgData
{
    /// <summary>
    /// 【ArenaHeroConfig】 竞技场英雄数据表
    /// </summary>
    [Serializable()]
    [ProtoContract(Name = @"ArenaHeroConfig")]
    public class ArenaHeroConfig : ProtoBuf.IExtensible
    {
        public ArenaHeroConfig() {}
        private int _ID;
        
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Name;
        
        [ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// HeroID is a separate member from ID, on tag 3, and this class does not link the two.
        /// </summary>
        private int _HeroID;
        
        [ProtoMember(3, IsRequired = true, Name = @"HeroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int HeroID
        {
            get { return _HeroID; }
            set { _HeroID = value; }
        }

        /// <summary>
        /// The four Equip slots occupy consecutive tags 4 to 7 (EquipN on tag N + 3). Each is a
        /// varint that is written even when 0 because of IsRequired.
        /// </summary>
        private int _Equip1;
        
        [ProtoMember(4, IsRequired = true, Name = @"Equip1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Equip1
        {
            get { return _Equip1; }
            set { _Equip1 = value; }
        }

        private int _Equip2;
        
        [ProtoMember(5, IsRequired = true, Name = @"Equip2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Equip2
        {
            get { return _Equip2; }
            set { _Equip2 = value; }
        }

        private int _Equip3;
        
        [ProtoMember(6, IsRequired = true, Name = @"Equip3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Equip3
        {
            get { return _Equip3; }
            set { _Equip3 = value; }
        }

        private int _Equip4;

        [ProtoMember(7, IsRequired = true, Name = @"Equip4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Equip4
        {
            get { return _Equip4; }
            set { _Equip4 = value; }
        }
        /// <summary>
        /// This explicit IExtensible member returns null on every call.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }
}


namespace pridalin
{
    public class ArenaHeroConfig_ValidateInfo
    {
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}
