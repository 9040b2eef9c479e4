namespace LoveDance.Client.Network.DanceGroup
{
    /// <summary>
    /// Asks for the player's dance group; the place the request came from is sent back.
    /// </summary>
    public class GameMsg_C2S_RequestMyDanceGroup : GameMsgBase
    {
        public byte m_ClickPlace;

        public GameMsg_C2S_RequestMyDanceGroup()
            : base(GameMsgType.MSG_C2S_RequestMyDanceGroup)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_ClickPlace);
            return true;
        }
    }
}
