namespace LoveDance.Client.Network.LWStar
{
    /// <summary>
    /// Exchanges medals for the item at the index of the suit (LWStarMsgSender.SendExchangeReq).
    /// </summary>
    public class GameMsg_C2S_LWStar_Exchange : GameMsgBase
    {
        public ushort m_Index;

        public GameMsg_C2S_LWStar_Exchange()
            : base(GameMsgType.MSG_C2S_LWStar_Exchange)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUShort(m_Index);
            return true;
        }
    }
}
