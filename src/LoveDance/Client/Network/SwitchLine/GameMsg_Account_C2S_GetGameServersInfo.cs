namespace LoveDance.Client.Network.SwitchLine
{
    /// <summary>
    /// Asks the account server for the lines of the game server.
    /// </summary>
    public class GameMsg_Account_C2S_GetGameServersInfo : GameMsgBase
    {
        public GameMsg_Account_C2S_GetGameServersInfo()
            : base(GameMsgType.MSG_Account_C2S_GetGameServersInfo)
        {
        }
    }
}
