/*
 * Holds the shop's tab index, which starts at 1, and the gold and deposit offer lists. The lists
 * are created empty so PurchaseMgr can iterate them before any entries are added.
 */
using UnityEngine;
using System.Collections.Generic;

namespace TCG
{
    public class PurchaseModule : DataContainer
    {
        public NumDataHandler<int> tabIdx = new NumDataHandler<int>();

        public ListDataHandler<GoldPurchaseModule> goldPurchaseModules = new ListDataHandler<GoldPurchaseModule>();
        public ListDataHandler<DepositModule> diamonPurchaseModules = new ListDataHandler<DepositModule>();

        public PurchaseModule()
        {
            this.goldPurchaseModules.Value = new List<GoldPurchaseModule>();
            this.diamonPurchaseModules.Value = new List<DepositModule>();
            this.tabIdx.Value = 1;
        }
    }
}
