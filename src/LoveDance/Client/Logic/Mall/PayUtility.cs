using LoveDance.Client.Common;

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
    }
}
