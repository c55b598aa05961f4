/*
 * Describes one SE_Config record as a protobuf-net message of nine fields, tagged 1 through 9 in
 * declaration order, and each is written even when it is zero or default. Six fields are ints
 * encoded as plain varints and three are strings. When reading, protobuf-net builds the object
 * through the parameterless constructor and then fills each property through its setter. A
 * companion class in pridalin holds a static string dictionary named for this type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using pridalin;

namespace tcgData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SE_Config")]
    public class SE_Config : global::ProtoBuf.IExtensible
    {
        private int _ID;
        private string _Prefab_Name;
        private int _Delay;
        private int _Loop;
        private int _AOE_Type;
        private string _Sound;
        private int _Black;
        private int _Turn;
        private string _Shake;
        public SE_Config() {}

        /// <summary>
        /// Tag 1 gets key byte 0x08. TwosComplement means a plain varint, so an ID of 300 encodes
        /// as 0xAC 0x02, while any negative value takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// Strings use the default wire form, a length prefix followed by UTF-8 bytes; tag 2 gets
        /// key byte 0x12.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Prefab_Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Prefab_Name
        {
            get { return _Prefab_Name; }
            set { _Prefab_Name = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Delay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Delay
        {
            get { return _Delay; }
            set { _Delay = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Loop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Loop
        {
            get { return _Loop; }
            set { _Loop = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"AOE_Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int AOE_Type
        {
            get { return _AOE_Type; }
            set { _AOE_Type = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Sound", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Sound
        {
            get { return _Sound; }
            set { _Sound = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Black", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Black
        {
            get { return _Black; }
            set { _Black = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Turn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Turn
        {
            get { return _Turn; }
            set { _Turn = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"Shake", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Shake
        {
            get { return _Shake; }
            set { _Shake = value; }
        }
        /// <summary>
        /// Returns null for either createIfMissing value, so this object keeps no extension store
        /// of its own.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }
}

namespace pridalin
{
    public class SE_Config_ValidateInfo
    {
            public static Dictionary<string, string> m_validateDefine;
    /// <summary>
    /// Runs once, before the first use of the class, and leaves the dictionary empty; entries
    /// appear only if other code adds them to the public field.
    /// </summary>
    static SE_Config_ValidateInfo()
    {
    m_validateDefine = new Dictionary<string, string>();
    }
    }
}
