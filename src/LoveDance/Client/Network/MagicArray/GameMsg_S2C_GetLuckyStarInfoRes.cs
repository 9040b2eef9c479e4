namespace LoveDance.Client.Network.MagicArray
{
    public class GameMsg_S2C_GetLuckyStarInfoRes : GameMsgBase
    {
        public GameMsg_S2C_GetLuckyStarInfoRes()
            : base(GameMsgType.MSG_S2C_GetLuckyStarResult)
        {
        }
    }
}
