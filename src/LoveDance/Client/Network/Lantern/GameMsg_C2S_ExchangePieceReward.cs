namespace LoveDance.Client.Network.Lantern
{
    public class GameMsg_C2S_ExchangePieceReward : GameMsgBase
    {
        public GameMsg_C2S_ExchangePieceReward()
            : base(GameMsgType.MSG_C2S_ExchangePieceReward)
        {
        }
    }
}
