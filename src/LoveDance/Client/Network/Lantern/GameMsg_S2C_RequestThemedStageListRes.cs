namespace LoveDance.Client.Network.Lantern
{
    /// <summary>
    /// The server's answer MSG_S2C_RequestThemedStageListRes: its processor (the lantern world) reads nothing of it.
    /// </summary>
    public class GameMsg_S2C_RequestThemedStageListRes : GameMsgBase
    {
        public GameMsg_S2C_RequestThemedStageListRes()
            : base(GameMsgType.MSG_S2C_RequestThemedStageListRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            return true;
        }
    }
}
