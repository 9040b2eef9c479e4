namespace LoveDance.Client.Logic.Mall
{
    /// <summary>
    /// An amount in the three currencies a price is paid in: MB, gold and bound MB.
    /// </summary>
    public class PayInfo
    {
        public uint PriceM;
        public uint PriceG;
        public uint PriceMbind;

        public PayInfo(uint priceM, uint priceG, uint priceMbind)
        {
            PriceM = priceM;
            PriceG = priceG;
            PriceMbind = priceMbind;
        }
    }
}
