namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells the player's bound M coins: their new amount.
    /// </summary>
    public class GameMsg_S2C_RefreshPtBind : GameMsgBase
    {
        public uint m_nPtBind;

        public GameMsg_S2C_RefreshPtBind()
            : base(GameMsgType.MSG_S2C_RefreshPtBind)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nPtBind = DataIn.GetUInt();
            return true;
        }
    }
}
