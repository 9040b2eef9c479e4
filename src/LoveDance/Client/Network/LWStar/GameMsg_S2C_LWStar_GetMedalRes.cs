namespace LoveDance.Client.Network.LWStar
{
    public class GameMsg_S2C_LWStar_GetMedalRes : GameMsgBase
    {
        public GameMsg_S2C_LWStar_GetMedalRes()
            : base(GameMsgType.MSG_S2C_LWStar_GetMedalRes)
        {
        }
    }
}
