namespace LoveDance.Client.Network.LuckyToFlip
{
    /// <summary>
    /// One lucky player of the flip activity's scrolling list: who won which item, how many.
    /// </summary>
    public class LuckyToFlipPlayerInfo
    {
        public string m_strPlayerName = string.Empty;
        public uint m_TypeId;
        public uint m_Num;
    }
}
