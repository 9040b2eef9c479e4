namespace LoveDance.Client.Network.Wedding
{
    public class GameMsg_S2C_GetPersonInfoResult : GameMsgBase
    {
        public GameMsg_S2C_GetPersonInfoResult()
            : base(GameMsgType.MSG_S2C_GetPersonInfoResult)
        {
        }
    }
}
