/*
 * Represents one gold offer loaded from configuration. Purchase sends its ID through
 * PurchaseMgr.BuyGold, which also refreshes every gold entry afterwards.
 */
using System;

namespace TCG {
    public class GoldPurchaseModule : DataContainer {
        public NumDataHandler<int> ID = new NumDataHandler<int>();
        public NumDataHandler<int> RMB = new NumDataHandler<int>();
        public NumDataHandler<int> Gold = new NumDataHandler<int>();
        public NumDataHandler<int> Type = new NumDataHandler<int>();

        public void Parse(tcgData.BuyGoldConfig config){
            ID.Value = config.ID;
            RMB.Value = config.Rmb;
            Gold.Value = config.Gold;
            Type.Value = config.type;
        }        

		public void Purchase(){            
            Singleton<PurchaseMgr>.Instance.BuyGold(ID.Value, delegate(int error) {
				// Only a zero error shows confirm 1519 and broadcasts UI_Refresh_Money; failures
				// show nothing here.
				if (error == 0) {
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, 1519);
					EventManager.SendEvent(GameEvent.EventType.UI_Refresh_Money);
				}                    
			});            
		}
    }
}
