/*
 * Holds one advert row in data handlers. Parse fills them from an ADConfig row, and the
 * [InjectData] marks let InjectDataFiller fill them from a message whose members have the same
 * names.
 */
using tcgData;

namespace TCG
{
    /// <summary>
    /// One advert of the advert table.
    /// </summary>
    public class AdInfo : DataContainer
    {
        [InjectData]
        public NumDataHandler<int> nId;

        [InjectData]
        public StrDataHandler nADname;

        [InjectData]
        public StrDataHandler nDate;

        [InjectData]
        public StrDataHandler nIcon;

        [InjectData]
        public StrDataHandler nEndTime;

        [InjectData]
        public StrDataHandler nOpenTime;

        [InjectData]
        public NumDataHandler<int> nJumpUI;

        /// <summary>
        /// Copies the row one field at a time; the jump target comes from the row's UI column.
        /// </summary>
        public void Parse(ADConfig config)
        {
            nId.Value = config.ID;
            nADname.Value = config.ADName;
            nDate.Value = config.Date;
            nIcon.Value = config.Icon;
            nEndTime.Value = config.EndTime;
            nOpenTime.Value = config.OpenTime;
            nJumpUI.Value = config.UI;
        }
    }
}
