using System.Collections.Generic;

namespace LoveDance.Client.Network.Lantern
{
    /// <summary>
    /// One lantern piece the player can exchange: its index (what the exchange request sends), its
    /// name and icon, how many the player has and how many the exchange takes, the money it also
    /// costs (a currency type or an item id, and the count), and the rewards it gives.
    /// </summary>
    public class LanternPieceInfo
    {
        public uint m_PieceIndex;
        public string m_PieceName = string.Empty;
        public string m_PieceAtlasName = string.Empty;
        public string m_PieceIconName = string.Empty;
        public uint m_PieceCount;
        public uint m_PieceDemanded;
        public uint m_MoneyType;
        public uint m_MoneyCount;
        public List<RewardItemElem> m_ListRewardItem = new List<RewardItemElem>();
    }
}
