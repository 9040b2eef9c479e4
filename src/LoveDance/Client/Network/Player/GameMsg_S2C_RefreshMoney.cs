namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells the player's gold coins: their new amount.
    /// </summary>
    public class GameMsg_S2C_RefreshMoney : GameMsgBase
    {
        public uint m_nMoney;

        public GameMsg_S2C_RefreshMoney()
            : base(GameMsgType.MSG_S2C_RefreshMoney)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nMoney = DataIn.GetUInt();
            return true;
        }
    }
}
