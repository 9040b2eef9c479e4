namespace LoveDance.Client.Network.Lantern
{
    public class GameMsg_S2C_SendInstanceZoneInfoFail : GameMsgBase
    {
        public GameMsg_S2C_SendInstanceZoneInfoFail()
            : base(GameMsgType.MSG_S2C_SendInstanceZoneInfoFail)
        {
        }
    }
}
