namespace LoveDance.Client.Network.LuckyToFlip
{
    /// <summary>
    /// Turns a lucky card.
    /// </summary>
    public class GameMsg_C2S_ClickLuckyCard : GameMsgBase
    {
        public GameMsg_C2S_ClickLuckyCard()
            : base(GameMsgType.MSG_C2S_ClickLuckyCard)
        {
        }
    }
}
