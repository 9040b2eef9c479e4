using LoveDance.Client.Common;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Role;
using LoveDance.Client.Logic.Tips;

namespace LoveDance.Client.Logic.Mall
{
    /// <summary>
    /// Pays a price from what the player holds.
    /// </summary>
    public static class PayUtility
    {
        /// <summary>
        /// Pays when each currency held covers its part of the price (onPay gets the price);
        /// otherwise calls onNotEnough.
        /// </summary>
        public static void OnPayOff(PayInfo needPay, PayInfo havePay, Callback onNotEnough, Callback<object> onPay)
        {
            if (needPay == null || havePay == null)
            {
                return;
            }
            if (havePay.PriceM >= needPay.PriceM && havePay.PriceG >= needPay.PriceG && havePay.PriceMbind >= needPay.PriceMbind)
            {
                if (onPay != null)
                {
                    onPay(needPay);
                }
            }
            else if (onNotEnough != null)
            {
                onNotEnough();
            }
        }

        /// <summary>
        /// Checks that the player holds money of the given kind (Money_Type as a byte): enough
        /// calls onEnough; too little MB calls onNotEnoughMB (to offer a recharge), too little
        /// bound MB or gold shows the tip of that kind.
        /// </summary>
        public static void CheckMoneyNoTranslate(byte moneyType, PlayerAttr attr, uint money, Callback onNotEnoughMB, Callback onEnough, string tipNotEnoughMBbind, string tipNotEnoughGold)
        {
            if (attr == null)
            {
                return;
            }

            uint have = 0;
            string tipNotEnough = null;
            switch ((Money_Type)moneyType)
            {
                case Money_Type.MB:
                    have = attr.Pt;
                    break;
                case Money_Type.MBbind:
                    have = attr.PtBind;
                    tipNotEnough = tipNotEnoughMBbind;
                    break;
                case Money_Type.GoldCoin:
                    have = attr.Money;
                    tipNotEnough = tipNotEnoughGold;
                    break;
                default:
                    return;
            }

            if (have >= money)
            {
                if (onEnough != null)
                {
                    onEnough();
                }
            }
            else if (tipNotEnough == null)
            {
                if (onNotEnoughMB != null)
                {
                    onNotEnoughMB();
                }
            }
            else
            {
                TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent(tipNotEnough));
            }
        }
    }
}
