namespace LoveDance.Client.Network.MagicArray
{
    public class GameMsg_S2C_RequestPreviewRewardRes : GameMsgBase
    {
        public GameMsg_S2C_RequestPreviewRewardRes()
            : base(GameMsgType.MSG_S2C_RequestPreviewRewardRes)
        {
        }
    }
}
