namespace LoveDance.Client.Network.SwitchLine
{
    public class GameMsg_Account_C2S_GetGameServersInfo : GameMsgBase
    {
        public GameMsg_Account_C2S_GetGameServersInfo()
            : base(GameMsgType.MSG_Account_C2S_GetGameServersInfo)
        {
        }
    }
}
