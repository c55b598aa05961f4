/*
 * Drives real-money deposits and gold purchases. Purchase builds channel-specific order text and
 * asks the server to create a deposit. Once Process has stored the trade number and signature from
 * the server reply, Purchase hands them to the native payment call for that channel. Payment
 * results come back through ConfirmPurchase, which asks the server to refresh the deposit on
 * success and schedules delayed refresh requests. The pending payment lives in the single payData
 * field, so one payment is tracked at a time and each new Purchase overwrites it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using teltaRix;
using tcgData;
using System.Text;
using TCG;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

public class PurchaseMgr : Singleton<PurchaseMgr>
{
    /// <summary>
    /// Holds the gold and deposit entries shown in the shop; the gold list refreshes after every
    /// gold purchase and whenever character info changes.
    /// </summary>
    public readonly PurchaseModule purchaseModule = new PurchaseModule(); //相关模块	
    /// <summary>
    /// ID of the last deposit sent to the server; ConfirmPurchase calls BuyMonthVip when it is 1.
    /// </summary>
    private int m_depositID = 1;

    #region Pay

    public enum ChannelType
    {
        DEPOSIT_CHANNEL_Wechat = 1,
        DEPOSIT_CHANNEL_Alipay = 2,
        DEPOSIT_CHANNEL_EMA = 3,
        DEPOSIT_CHANNEL_KROneStore = 4,
        DEPOSIT_CHANNEL_KREDG = 5,
    }

    /// <summary>
    /// Holds one pending payment. It is a struct kept in a field, so Init, Clear and the property
    /// setters change the field in place; changing a local copy of payData would leave the field
    /// untouched.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct PayData
    {
        public ChannelType payChannel
        {
            get;
            set;
        }
        public int payMoney
        {
            get;
            set;
        }
        public string payItemName
        {
            get;
            set;
        }
        public string payItemDesc
        {
            get;
            set;
        }
        public string strRandomNonce
        {
            get;
            set;
        }
        public string strTimeStamp
        {
            get;
            set;
        }
        public string payTradeNo
        {
            get;
            set;
        }
        public string paySign
        {
            get;
            set;
        }
        public bool payingLockScreen { get; set; } //购买后锁屏

        /// <summary>
        /// Clear runs first so the nonce, timestamp, trade number and signature of any previous
        /// payment are wiped.
        /// </summary>
        public void Init(ChannelType _channel, int _money, string _strItemName, string _strItemDesc, bool _payingLockScreen)
        {
            Clear();
            payChannel = _channel;
            payMoney = _money;
            payItemName = _strItemName;
            payItemDesc = _strItemDesc;
            payingLockScreen = _payingLockScreen;
        }

        public void Clear()
        {
            payChannel = ChannelType.DEPOSIT_CHANNEL_Alipay;
            payMoney = 0;
            payingLockScreen = false;
            payItemName = string.Empty;
            payItemDesc = string.Empty;
            strRandomNonce = string.Empty;
            strTimeStamp = string.Empty;
            payTradeNo = string.Empty;
            paySign = string.Empty;
        }
    }

    private PayData payData;
    private Action onClose;

    #endregion
    public PurchaseMgr()
    {
        EventManager.RegisterEvent(GameEvent.EventType.UI_CHAR_INFO_CHANGED, delegate(object[] objects)
        {
            purchaseModule.goldPurchaseModules.Value.ForEach(delegate (GoldPurchaseModule arg)
            {
                arg.Refresh();
            });
        });
    }

    public void Clear()
    {
        IsPaying = false;
        payData.Clear();
    }

    public void BuyGold(int id, System.Action<int> callback = null)
    {
        // The callback runs on any result, and the gold entries refresh even when error is
        // non-zero.
        Singleton<NetSender>.Instance.C2S_BUY_GOLD(id, delegate(int error)
        {
            if (callback != null)
            {
                callback(error);
            }
            purchaseModule.goldPurchaseModules.Value.ForEach(delegate (GoldPurchaseModule modle)
            {
                modle.Refresh();
            });
        });
    }

    /** 是否正在支付 */
    private bool IsPaying
    {
        get;
        set;
    }

    public void Purchase(ChannelType channel, DepositModule dm, string strItemName, string strItemDesc, Action _onClose = null,bool payingLockScreen = false)
    {
        // A zero IS_ENABLE_PAY global turns purchasing off: nothing is sent and IsPaying keeps its
        // value.
        int enablePay = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY);
        if (enablePay == 0)
        {
            return;
        }

        IsPaying = true;
        // Init must come before the order-info builders, which read the item name, description and
        // money from payData. For the WeChat channel, the builders also store the nonce and
        // timestamp in payData.
        payData.Init(channel, dm.Money.Value, strItemName, strItemDesc,payingLockScreen);
        onClose = _onClose;

        string strOrderInfo1 = string.Empty;
        string strOrderInfo2 = string.Empty;

        // Only the Alipay and WeChat channels build order text. The other known channels send
        // empty strings, and any unknown channel value ends the purchase here.
        if (channel == ChannelType.DEPOSIT_CHANNEL_Alipay)
        {
            strOrderInfo1 = GetAlipayOrderInfo1();
            strOrderInfo2 = GetAlipayOrderInfo2();
        }
        else if (channel == ChannelType.DEPOSIT_CHANNEL_Wechat)
        {
            strOrderInfo1 = GetWeChatpayOrderInfo1();
            strOrderInfo2 = GetWeChatpayOrderInfo2();
        }
        else if (channel == ChannelType.DEPOSIT_CHANNEL_EMA)
        {
            
        }
        else if (channel == ChannelType.DEPOSIT_CHANNEL_KROneStore)
        {

        }
		else if (channel == ChannelType.DEPOSIT_CHANNEL_KREDG)
		{

		}
		else
        {
            IsPaying = false;
            return;
        }
		m_depositID = dm.ID.Value;
        // The callback reads the trade number and signature that Process stores; if no trade
        // number has been set, the payment stops without any message.
        Singleton<NetSender>.Instance.C2S_WX_CREATE_DEPOSIT((int)channel, dm.ID.Value, dm.Money.Value, strOrderInfo1, strOrderInfo2, delegate(int errorCode)
        {
            if (errorCode != 0)
            {
                IsPaying = false;
                Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, errorCode);
                return;
            }

            if (string.IsNullOrEmpty(payData.payTradeNo))
            {
                IsPaying = false;
                return;
            }

            if (channel == ChannelType.DEPOSIT_CHANNEL_Alipay)
            {
                // The trade number goes between the two Alipay halves and closes the quoted
                // out_trade_no value that the first half leaves open.
                string strOrderInfo = GetAlipayOrderInfo1() + payData.payTradeNo + GetAlipayOrderInfo2();
                NativeUtil.Call("ReqAliPay", strOrderInfo, payData.paySign);
            }
            else if (channel == ChannelType.DEPOSIT_CHANNEL_Wechat)
            {
                NativeUtil.Call("ReqWeChatPay", payData.payTradeNo, payData.paySign, payData.strRandomNonce, payData.strTimeStamp);
            }
            else if (channel == ChannelType.DEPOSIT_CHANNEL_EMA)
            {
                NativeUtil.Call("ReqEMAPay", dm.strEMATag.Value, payData.payTradeNo);
            }
            else if (channel == ChannelType.DEPOSIT_CHANNEL_KROneStore)
            {
                LogMgr.Log("Type:" + dm.ID.Value + "-----tid:" + payData.payTradeNo, LogType.Error);
                NativeUtil.Call("Pay", dm.oneStoreProductId.Value, payData.payTradeNo);
            }
            else if (channel == ChannelType.DEPOSIT_CHANNEL_KREDG)
            {
                PlatformJALBEBEX.JALBEBEXPay(dm.googleProductId.Value, dm.Money.Value, string.Empty, payData.payTradeNo);
            }
        });
    }

    /// <summary>
    /// Stores the trade number and signature from the server's deposit reply for the Purchase
    /// callback; the signature bytes are decoded with Encoding.Default.
    /// </summary>
    public void Process(S2C_DepositInfo info)
    {
        payData.payTradeNo = info.depositId;
        payData.paySign = Encoding.Default.GetString(info.sign);
    }

    /// <summary>
    /// Handles a payment result, where type decides how strErrorCode is read. For type 1 only
    /// "9000" counts as success, for type 2 only "0" and for type 4 only "PH00"; types 3 and 5
    /// return early with their own refresh handling. IsPaying is cleared and onClose runs before
    /// the result is checked, on every outcome.
    /// </summary>
    public void ConfirmPurchase(int type, string strErrorCode)
    {
        IsPaying = false;
        if (onClose != null) onClose();
        bool success = false;
        Debug.LogError("----" + type + "-----" + " code:" + strErrorCode);
        if (type == 1)
        {
            switch (strErrorCode)
            {
                case "9000":
                    {
                        success = true;
                        break;
                    }
                case "8000":
                    {
                        break;
                    }
                case "4000":
                    {
                        break;
                    }
                case "6001":
                    {
                        break;
                    }
                case "6002":
                    {
                        break;
                    }
            }
        }
        else if (type == 2)
        {
            switch (strErrorCode)
            {
                case "0":
                    success = true;
                    break;
                case "-1":
                    {
                        break;
                    }
                case "-2":
                    {
                        break;
                    }
                // Codes 100 and 101 show error confirms 1025 and 1026; other failures return
                // silently.
                case "100":
                    {
                        Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1025);
                        break;
                    }
                case "101":
                    {
                        Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1026);
                        break;
                    }
            }
        }
        else if (type == 3)//ios
        {
            int nRet = 0;
            int.TryParse(strErrorCode, out nRet);
            // The waiting screen with message 623 appears at most once per payment because the
            // flag is cleared after use.
            if (payData.payingLockScreen)
            {
                Singleton<TemplateWaiting>.Instance.OnShowWaiting(true, MessageManager.Instance.GetMessageInfo(623),true, true, 10.0f);
                payData.payingLockScreen = false;
            }
            // 购买后延迟查询
            Globals.Instance.Coroutine.AddCoroutine(DelayRefresh((int)payData.payChannel, 1));
            // Refreshes fire at 1, 11, 41 and 121 seconds after this call, each from its own
            // coroutine started now.
            Globals.Instance.Coroutine.AddCoroutine(DelayRefresh((int)payData.payChannel, 11));
            Globals.Instance.Coroutine.AddCoroutine(DelayRefresh((int)payData.payChannel, 41));
            Globals.Instance.Coroutine.AddCoroutine(DelayRefresh((int)payData.payChannel, 121));
            return;
        }
        else if (type == 4) // EMA 签名
        {
            if (strErrorCode.Equals("PH00"))
            {
                success = true;
            }
        }
        else if (type == 5)
        {
            // This path skips the server refresh and the confirm dialog below and relies on
            // JALBEBEXPayRefresh instead.
            Globals.Instance.JALBEBEXPayRefresh((int)payData.payChannel);
			if(m_depositID==1)
			{ PlatformJALBEBEX.BuyMonthVip(); }
			
			return;
        }

        if (!success) return;

        // On a successful refresh, the success confirm 1502 appears and four more refreshes follow
        // after 3, 8, 15 and 30 seconds; a failed refresh shows nothing.
        Singleton<NetSender>.Instance.C2S_WX_REFRESH_DEPOSIT((int)payData.payChannel, delegate(int errorCode)
        {
            if (errorCode == 0)
            {
				if (m_depositID == 1) 
				{ PlatformJALBEBEX.BuyMonthVip(); }
				Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, 1502);

                Globals.Instance.Coroutine.AddCoroutine(DelayRefresh((int)payData.payChannel, 3));
                Globals.Instance.Coroutine.AddCoroutine(DelayRefresh((int)payData.payChannel, 8));
                Globals.Instance.Coroutine.AddCoroutine(DelayRefresh((int)payData.payChannel, 15));
                Globals.Instance.Coroutine.AddCoroutine(DelayRefresh((int)payData.payChannel, 30));
            }
        });
    }

    /// <summary>
    /// Waits nSecond seconds, then sends a refresh for the channel without a callback, so its
    /// result is not observed here.
    /// </summary>
    IEnumerator DelayRefresh(int nChannel, int nSecond)
    {
        yield return new WaitForSeconds(nSecond);
        Singleton<NetSender>.Instance.C2S_WX_REFRESH_DEPOSIT(nChannel, null);
    }

    #region Pay SDK

    /// <summary>
    /// Builds the first half of the Alipay order string, which ends with an opened quote for
    /// out_trade_no that the trade number fills later.
    /// </summary>
    private string GetAlipayOrderInfo1()
    {
        string strOrderInfo1 = "_input_charset=\"utf-8\"";
        strOrderInfo1 += "&app_id=\"YOUR_ALIPAY_APP_ID\"";
        strOrderInfo1 += "&body=\"" + payData.payItemDesc + "\"";
        strOrderInfo1 += "&it_b_pay=\"1h\"";
        strOrderInfo1 += "&notify_url=\"" + urls.pack2("/tcg_order/notify_url.jsp") + "\"";
        strOrderInfo1 += "&out_trade_no=\"";

        return strOrderInfo1;
    }

    private string GetAlipayOrderInfo2()
    {
        string strOrderInfo2 = "\"";
        strOrderInfo2 += "&partner=\"YOUR_ALIPAY_PARTNER_ID\"";
        strOrderInfo2 += "&payment_type=\"1\"";
        strOrderInfo2 += "&seller_id=\"seller@shop.example\"";
        strOrderInfo2 += "&service=\"mobile.securitypay.pay\"";
        strOrderInfo2 += "&subject=\"" + payData.payItemName + "\"";
        // payMoney is divided by 100 for total_fee, so 600 is sent as 6.
        strOrderInfo2 += "&total_fee=\"" + ((float)payData.payMoney * 0.01).ToString() + "\"";

        return strOrderInfo2;
    }

    /// <summary>
    /// Also generates a 32-character nonce and keeps it in payData for the later native WeChat
    /// call.
    /// </summary>
    private string GetWeChatpayOrderInfo1()
    {
        string strOrderInfo1 = "appid=YOUR_WECHAT_APP_ID";
        payData.strRandomNonce = GenerateCheckCode(32);
        strOrderInfo1 += "&noncestr=" + payData.strRandomNonce;
        strOrderInfo1 += "&package=Sign=WXPay";
        strOrderInfo1 += "&partnerid=YOUR_WECHAT_PARTNER_ID";
        strOrderInfo1 += "&prepayid=";
        return strOrderInfo1;
    }


    private string GetWeChatpayOrderInfo2()
    {
        // Counts seconds since the Unix epoch in UTC, rounded by Convert.ToInt64, and stores the
        // result in payData for the native call.
        TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
        payData.strTimeStamp = Convert.ToInt64(ts.TotalSeconds).ToString();
        string strOrderInfo2 = "&timestamp=" + payData.strTimeStamp;
        return strOrderInfo2;
    }

    /// <summary>
    /// Builds codeCount characters from a cryptographic random source. Each pick takes four random
    /// bytes as a non-negative int; even values give a digit and odd values a lowercase letter.
    /// </summary>
    string GenerateCheckCode(int codeCount)
    {
        string str = string.Empty;
        RNGCryptoServiceProvider random = new RNGCryptoServiceProvider();
        byte[] bytes = new byte[4];
        for (int i = 0; i < codeCount; i++)
        {
            char ch;
            random.GetBytes(bytes);
            int num = BitConverter.ToInt32(bytes, 0) & 0x7fffffff;
            if ((num % 2) == 0)
            {
                ch = (char)(0x30 + ((ushort)(num % 10)));
            }
            else
            {
                ch = (char)(0x61 + ((ushort)(num % 0x1a)));
            }
            str = str + ch.ToString();
        }
        return str;
    }

    #endregion

}
