namespace LoveDance.Client.Network.HitDuck
{
    /// <summary>
    /// The duck-hitting stage: the stage text (CHitDuckStageInfo's form) as a ushort byte count and
    /// its bytes.
    /// </summary>
    public class GameMsg_S2C_HitDuck_StageInfo : GameMsgBase
    {
        public byte[] m_StageInfo = null;

        public GameMsg_S2C_HitDuck_StageInfo()
            : base(GameMsgType.MSG_S2C_HitDuck_StageInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_StageInfo = DataIn.GetFixLenBytes();
            return true;
        }
    }
}
