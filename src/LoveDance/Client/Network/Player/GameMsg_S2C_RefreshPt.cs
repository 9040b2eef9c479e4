namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells the player's M coins: their new amount.
    /// </summary>
    public class GameMsg_S2C_RefreshPt : GameMsgBase
    {
        public uint m_nPt;

        public GameMsg_S2C_RefreshPt()
            : base(GameMsgType.MSG_S2C_RefreshPt)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nPt = DataIn.GetUInt();
            return true;
        }
    }
}
