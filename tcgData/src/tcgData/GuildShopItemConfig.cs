/*
 * Holds five int fields, ID, ItemID, ItemNum, CostNum and GuildLv, that protobuf-net serializes as
 * message GuildShopItemConfig on tags 1 to 5. Setters store any int without checks, including 0
 * and negatives.
 */
using System;
namespace tcgData
{
    [Serializable]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"GuildShopItemConfig")]
    public class GuildShopItemConfig : global::ProtoBuf.IExtensible
    {
        public GuildShopItemConfig() {}
        
        private int _ID;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _ItemID;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"ItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemID
        {
            get { return _ItemID; }
            set { _ItemID = value; }
        }
        private int _ItemNum;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"ItemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemNum
        {
            get { return _ItemNum; }
            set { _ItemNum = value; }
        }
        /// <summary>
        /// A negative CostNum can be stored but, with TwosComplement encoding, takes ten bytes plus
        /// its key; for example, -1 is written as 0x20 followed by 0xFF nine times and then 0x01.
        /// </summary>
        private int _CostNum;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"CostNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CostNum
        {
            get { return _CostNum; }
            set { _CostNum = value; }
        }
        private int _GuildLv;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"GuildLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int GuildLv
        {
            get { return _GuildLv; }
            set { _GuildLv = value; }
        }
        /// <summary>
        /// Unknown tags are not kept, because no extension object is returned.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
