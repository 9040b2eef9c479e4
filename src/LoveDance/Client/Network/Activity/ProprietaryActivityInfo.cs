using System.Collections.Generic;

namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// The platform's own activity: its texts and rewards, whether it is claimed in the game
    /// (else it is taken on the download page) and whether the player has it already.
    /// </summary>
    public class ProprietaryActivityInfo
    {
        public string m_Title = string.Empty;
        public string m_Content = string.Empty;
        public bool m_bIsCharge;
        public bool m_bHasReward;
        public List<RewardItemElem> m_Rewards = new List<RewardItemElem>();
        public uint m_nMoney;

        /// <summary>
        /// Reads title, text, claimed in the game, already had, the items (a ushort count, then
        /// each), money.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            m_Title = DataIn.GetPerfixString();
            m_Content = DataIn.GetPerfixString();
            m_bIsCharge = DataIn.GetBool();
            m_bHasReward = DataIn.GetBool();
            m_Rewards.Clear();
            ushort itemCount = DataIn.GetUShort();
            for (int i = 0; i < itemCount; ++i)
            {
                RewardItemElem item = new RewardItemElem();
                item.doDecode(DataIn);
                m_Rewards.Add(item);
            }
            m_nMoney = DataIn.GetUInt();
        }
    }
}
