namespace LoveDance.Client.Network.Child
{
    /// <summary>
    /// The answer to the partner's request to use the wish.
    /// </summary>
    public class GameMsg_C2S_ReceiveUseXingYuan : GameMsgBase
    {
        public bool m_IsAgree;

        public GameMsg_C2S_ReceiveUseXingYuan()
            : base(GameMsgType.MSG_C2S_ReceiveUseXingYuan)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutBool(m_IsAgree);
            return true;
        }
    }
}
