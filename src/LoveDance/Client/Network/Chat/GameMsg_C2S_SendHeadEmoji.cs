namespace LoveDance.Client.Network.Chat
{
    public class GameMsg_C2S_SendHeadEmoji : GameMsgBase
    {
        public GameMsg_C2S_SendHeadEmoji()
            : base(GameMsgType.MSG_C2S_SendHeadEmoji)
        {
        }
    }
}
