namespace LoveDance.Client.Network.MagicArray
{
    public class GameMsg_C2S_RequestPreviewReward : GameMsgBase
    {
        public GameMsg_C2S_RequestPreviewReward()
            : base(GameMsgType.MSG_C2S_RequestPreviewReward)
        {
        }
    }
}
