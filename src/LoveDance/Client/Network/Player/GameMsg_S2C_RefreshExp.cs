namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells the main player's exp: the new amount.
    /// </summary>
    public class GameMsg_S2C_RefreshExp : GameMsgBase
    {
        public uint m_nExp;

        public GameMsg_S2C_RefreshExp()
            : base(GameMsgType.MSG_S2C_RefreshExp)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nExp = DataIn.GetUInt();
            return true;
        }
    }
}
