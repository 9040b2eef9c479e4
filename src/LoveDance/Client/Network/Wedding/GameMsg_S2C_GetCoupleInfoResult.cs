namespace LoveDance.Client.Network.Wedding
{
    public class GameMsg_S2C_GetCoupleInfoResult : GameMsgBase
    {
        public GameMsg_S2C_GetCoupleInfoResult()
            : base(GameMsgType.MSG_S2C_GetCoupleInfoResult)
        {
        }
    }
}
