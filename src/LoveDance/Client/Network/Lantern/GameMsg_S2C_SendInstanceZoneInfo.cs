namespace LoveDance.Client.Network.Lantern
{
    public class GameMsg_S2C_SendInstanceZoneInfo : GameMsgBase
    {
        public GameMsg_S2C_SendInstanceZoneInfo()
            : base(GameMsgType.MSG_S2C_SendInstanceZoneInfo)
        {
        }
    }
}
