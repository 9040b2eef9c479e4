namespace LoveDance.Client.Network.Medal
{
    public class GameMsg_S2C_GetMedalInfo : GameMsgBase
    {
        public GameMsg_S2C_GetMedalInfo()
            : base(GameMsgType.MSG_S2C_GET_MEDALINFO)
        {
        }
    }
}
