/*
 * Purchase takes a PurchaseMgr channel type and an optional close callback, which defaults to
 * null.
 */
using System;
namespace TCG
{
    public interface IPurchase
    {
		 void Purchase(PurchaseMgr.ChannelType channelType, Action onClose = null);
    }
}
