namespace LoveDance.Client.Network.SwitchLine
{
    public class GameMsg_Account_S2C_GetGameServersInfoRes : GameMsgBase
    {
        public GameMsg_Account_S2C_GetGameServersInfoRes()
            : base(GameMsgType.MSG_Account_S2C_GetGameServersInfoRes)
        {
        }
    }
}
