/*
 * Describes one SFXSound record as a protobuf-net message, with string ID and Path in tags 1 and 2
 * and int delay and start in tags 3 and 4; a pridalin companion holds an empty static dictionary.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using pridalin;

namespace tcgData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SFXSound")]
    public class SFXSound : global::ProtoBuf.IExtensible
    {
        private string _ID;
        private string _Path;
        private int _delay;
        private int _start;
        public SFXSound() {}

        /// <summary>
        /// Unlike every other record in these files, ID is a string, so it arrives length-prefixed
        /// rather than as a varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Path", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Path
        {
            get { return _Path; }
            set { _Path = value; }
        }

        /// <summary>
        /// A delay of 0 is still written, as key 0x18 followed by 0x00, because IsRequired is set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"delay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int delay
        {
            get { return _delay; }
            set { _delay = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"start", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int start
        {
            get { return _start; }
            set { _start = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }
}

namespace pridalin
{
    public class SFXSound_ValidateInfo
    {
            public static Dictionary<string, string> m_validateDefine;
    /// <summary>
    /// Puts a fresh, empty instance into the public dictionary the first time SFXSound_ValidateInfo
    /// is touched.
    /// </summary>
    static SFXSound_ValidateInfo()
    {
    m_validateDefine = new Dictionary<string, string>();
    }
    }
}
