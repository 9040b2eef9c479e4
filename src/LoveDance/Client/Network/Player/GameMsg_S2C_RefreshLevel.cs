namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells the main player's level: the new level.
    /// </summary>
    public class GameMsg_S2C_RefreshLevel : GameMsgBase
    {
        public ushort m_nLevel;

        public GameMsg_S2C_RefreshLevel()
            : base(GameMsgType.MSG_S2C_RefreshLevel)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nLevel = DataIn.GetUShort();
            return true;
        }
    }
}
