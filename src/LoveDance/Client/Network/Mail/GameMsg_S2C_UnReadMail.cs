namespace LoveDance.Client.Network.Mail
{
    /// <summary>
    /// How many mails the player has not read. Wire order: m_nCount.
    /// </summary>
    public class GameMsg_S2C_UnReadMail : GameMsgBase
    {
        public ushort m_nCount;

        public GameMsg_S2C_UnReadMail()
            : base(GameMsgType.MSG_S2C_UNREADMAIL)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nCount = DataIn.GetUShort();
            return true;
        }
    }
}
