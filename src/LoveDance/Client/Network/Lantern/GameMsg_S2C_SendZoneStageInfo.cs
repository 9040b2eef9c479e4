namespace LoveDance.Client.Network.Lantern
{
    /// <summary>
    /// The server's answer MSG_S2C_SendZoneStageInfo: its processor (the lantern world) reads nothing of it.
    /// </summary>
    public class GameMsg_S2C_SendZoneStageInfo : GameMsgBase
    {
        public GameMsg_S2C_SendZoneStageInfo()
            : base(GameMsgType.MSG_S2C_SendZoneStageInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            return true;
        }
    }
}
