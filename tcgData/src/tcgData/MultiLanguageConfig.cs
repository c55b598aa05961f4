/*
 * Holds one record of a string ID and two text members, ZH_CN and KR, under protobuf-net tags 1 to
 * 3; another text member would need a new property at tag 4 or above.
 */
using ProtoBuf;
using System;
namespace tcgData
{
    [Serializable]
    [ProtoContract(Name = @"MultiLanguageConfig")]
    public class MultiLanguageConfig : IExtensible
    {
        private string _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.Default)]
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Each text is written as length-prefixed UTF-8, so text in any script round-trips
        /// unchanged.
        /// </summary>
        private string _ZH_CN;
        [ProtoMember(2, IsRequired = true, Name = @"ZH_CN", DataFormat = DataFormat.Default)]
        public string ZH_CN
        {
            get { return _ZH_CN; }
            set { _ZH_CN = value; }
        }
        private string _KR;
        [ProtoMember(3, IsRequired = true, Name = @"KR", DataFormat = DataFormat.Default)]
        public string KR
        {
            get { return _KR; }
            set { _KR = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }
}
