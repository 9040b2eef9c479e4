namespace LoveDance.Client.Network.Lantern
{
    /// <summary>
    /// The server's answer MSG_S2C_RequestMainStageListRes: its processor (the lantern world) reads nothing of it.
    /// </summary>
    public class GameMsg_S2C_RequestMainStageListRes : GameMsgBase
    {
        public GameMsg_S2C_RequestMainStageListRes()
            : base(GameMsgType.MSG_S2C_RequestMainStageListRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            return true;
        }
    }
}
