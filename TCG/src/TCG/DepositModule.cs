/*
 * Describes one deposit offer loaded from configuration and starts its purchase through
 * PurchaseMgr. Parse copies the config fields into data handlers. Purchase passes this entry with
 * item name and description texts formatted from messages 1521 and 1522 using the RMB price.
 */
using System;
using UnityEngine;

namespace TCG
{
    public class DepositModule : DataContainer, IPurchase ,IGetReward
    {
        public NumDataHandler<int> ID = new NumDataHandler<int>();
        public NumDataHandler<int> Money = new NumDataHandler<int>(); // 得到的元宝数
        public NumDataHandler<int> RMB = new NumDataHandler<int>(); // 需要花费的钱
        public NumDataHandler<int> firstRMB = new NumDataHandler<int>();


        public NumDataHandler<int> monthId = new NumDataHandler<int>();
        public StrDataHandler iosProductId = new StrDataHandler();
        public NumDataHandler<int> shopCardId = new NumDataHandler<int>();

        public StrDataHandler oneStoreProductId = new StrDataHandler();
        public StrDataHandler googleProductId = new StrDataHandler();
        public StrDataHandler strPayIcon = new StrDataHandler();

        public NumDataHandler<int> rebacknum = new NumDataHandler<int>();
        public NumDataHandler<int> isnew = new NumDataHandler<int>();

        public StrDataHandler strEMATag = new StrDataHandler();


        /// <summary>
        /// Looks up the monthly-reward entry by monthId; it is meaningful only when
        /// IsMonthRewardCard is true, since a monthId of 0 or less marks an ordinary deposit.
        /// </summary>
        public DepositMonthModule MonthRewardModule
        {
            get
            {
                return StaticData.ms_depositMonthInfos[monthId.Value];
            }
        }

        public bool IsMonthRewardCard
        {
            get
            {
                return monthId.Value > 0;
            }
        }



        public bool IsNewItem
        {
            get
            {
                return isnew.Value > 0;
            }
        }

        public void Parse(tcgData.DepositConfig config)
        {
            ID.Value = config.ID;
            Money.Value = config.Money;
            RMB.Value = config.RMB;
            firstRMB.Value = config.firstRMB;


            monthId.Value = config.monthId;
            // The pay icon comes from the config's type field, the new flag from ishot, and
            // rebacknum from returnnum.
            strPayIcon.Value = config.type;
            rebacknum.Value = config.returnnum;
            isnew.Value = config.ishot;
            iosProductId.Value = config.iosProductId;
            strEMATag.Value = config.EMATag;
            shopCardId.Value = config.ShopCardId;
            oneStoreProductId.Value = config.OneStoreProductID;
            googleProductId.Value = config.GoogleProductID;
        }

        public void Purchase(PurchaseMgr.ChannelType channelType, Action onClose = null)
        {

            // onClose is passed through to PurchaseMgr, while payingLockScreen keeps its default
            // of false, so purchases started here never show the post-payment waiting screen.
            Singleton<PurchaseMgr>.Instance.Purchase(channelType, this, string.Format (MessageManager.Instance.GetMessageInfo(1521), RMB.Value.ToString()),
              string.Format(MessageManager.Instance.GetMessageInfo(1522), RMB.Value.ToString()), onClose);
        }

        public void GetReward()
        {

        }
    }
}
