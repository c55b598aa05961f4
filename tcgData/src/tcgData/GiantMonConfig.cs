/*
 * Describes one record that protobuf-net reads and writes as a message named GiantMonConfig, with
 * eight required fields under tags 1 to 8. Six are ints encoded as plain varints and two are
 * strings; each property stores to and returns its backing field, so no checks or conversions
 * happen on set.
 */
using System;
namespace tcgData
{
    [Serializable]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"GiantMonConfig")]
    public class GiantMonConfig : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net calls this parameterless constructor to create the object before it fills
        /// fields from the stream.
        /// </summary>
        public GiantMonConfig() {}
        
        private int _ID;
        /// <summary>
        /// Tag 1 with a varint goes on the wire as key byte 0x08 and then the value; for example,
        /// ID 300 becomes 0x08 0xAC 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _BuffID;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"BuffID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BuffID
        {
            get { return _BuffID; }
            set { _BuffID = value; }
        }
        private int _IsBlur;
        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it is 0, so a 0 here still
        /// costs two bytes: key 0x18, then 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"IsBlur", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int IsBlur
        {
            get { return _IsBlur; }
            set { _IsBlur = value; }
        }
        private int _IsShowAtkDef;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"IsShowAtkDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int IsShowAtkDef
        {
            get { return _IsShowAtkDef; }
            set { _IsShowAtkDef = value; }
        }
        private string _AniName1;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"AniName1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string AniName1
        {
            get { return _AniName1; }
            set { _AniName1 = value; }
        }
        private int _EffectID1;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"EffectID1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int EffectID1
        {
            get { return _EffectID1; }
            set { _EffectID1 = value; }
        }
        private string _AniName2;
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true, Name=@"AniName2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string AniName2
        {
            get { return _AniName2; }
            set { _AniName2 = value; }
        }
        private int _EffectID2;
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = true, Name=@"EffectID2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int EffectID2
        {
            get { return _EffectID2; }
            set { _EffectID2 = value; }
        }
        /// <summary>
        /// Returning null gives protobuf-net nowhere to keep fields with unknown tags, so they are
        /// dropped when a record is read.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
