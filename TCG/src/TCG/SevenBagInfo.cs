/*
 * Holds one day of the seven-day login reward. It has a claimed flag and a claimable flag, which
 * SevenBagMgr sets from server data. It also has four item id and count pairs that Parse copies
 * from a SevenLoginConfig row.
 */
using TCG;
using tcgData;

namespace TCG
{
    public class SevenBagInfo : DataContainer
    {
        public NumDataHandler<bool> HasRetrive;
        public NumDataHandler<bool> CanRetrive;

        public NumDataHandler<int> nId;
        public NumDataHandler<int> ItemId1;
        public NumDataHandler<int> ItemNum1;
        public NumDataHandler<int> ItemId2;
        public NumDataHandler<int> ItemNum2;
        public NumDataHandler<int> ItemId3;
        public NumDataHandler<int> ItemNum3;
        public NumDataHandler<int> ItemId4;
        public NumDataHandler<int> ItemNum4;

        public SevenBagInfo()
        {
            // Both flags stay false until SevenBagMgr applies the server state.
            HasRetrive.Value = false;
            CanRetrive.Value = false;
        }

        /// <summary>
        /// Copies the config ID and all four reward pairs and leaves both flags unchanged.
        /// </summary>
        public void Parse(SevenLoginConfig config)
        {
            nId.Value = config.ID;
            ItemId1.Value = config.ItemId1;
            ItemNum1 .Value= config.ItemNum1;
            ItemId2.Value = config.ItemId2;
            ItemNum2.Value = config.ItemNum2;
            ItemId3.Value = config.ItemId3;
            ItemNum3.Value = config.ItemNum3;
            ItemId4.Value = config.ItemId4;
            ItemNum4.Value = config.ItemNum4;
        }
    }
}
