namespace LoveDance.Client.Network.LuckyToFlip
{
    /// <summary>
    /// Asks for the card flipping configuration.
    /// </summary>
    public class GameMsg_C2S_SendFlipCardConfig : GameMsgBase
    {
        public GameMsg_C2S_SendFlipCardConfig()
            : base(GameMsgType.MSG_C2S_SendFlipCardConfig)
        {
        }
    }
}
