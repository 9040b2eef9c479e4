namespace LoveDance.Client.Network.Child
{
    /// <summary>
    /// The answer to the partner's request to use the wishing star.
    /// </summary>
    public class GameMsg_C2S_ReceiveUseXuYuanXing : GameMsgBase
    {
        public bool m_IsAgree;

        public GameMsg_C2S_ReceiveUseXuYuanXing()
            : base(GameMsgType.MSG_C2S_ReceiveUseXuYuanXing)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutBool(m_IsAgree);
            return true;
        }
    }
}
