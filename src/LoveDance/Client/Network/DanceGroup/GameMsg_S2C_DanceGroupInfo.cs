namespace LoveDance.Client.Network.DanceGroup
{
    /// <summary>
    /// The player's dance group; the place the request came from, as sent.
    /// </summary>
    public class GameMsg_S2C_DanceGroupInfo : GameMsgBase
    {
        public byte m_ClickPlace;

        public GameMsg_S2C_DanceGroupInfo()
            : base(GameMsgType.MSG_S2C_DanceGroupInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_ClickPlace = DataIn.GetByte();
            return true;
        }
    }
}
