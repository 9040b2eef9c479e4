namespace LoveDance.Client.Data.LWStar
{
    /// <summary>
    /// One item of a medal exchange suit: the item, its count and valid time, its medal price, and
    /// the suit's name.
    /// </summary>
    public class CExchangeExtern
    {
        public uint ExchangeItemID;
        public ushort ExchangeItemCount = 1;
        public int ExchangeItemMatune = -1;
        public int Price;
        public string SuitName = string.Empty;
    }
}
