namespace LoveDance.Client.Network.Lantern
{
    public class GameMsg_C2S_RequestInstanceZoneInfo : GameMsgBase
    {
        public GameMsg_C2S_RequestInstanceZoneInfo()
            : base(GameMsgType.MSG_C2S_RequestInstanceZoneInfo)
        {
        }
    }
}
