namespace LoveDance.Client.Network.Chat
{
    public class GameMSG_S2C_SendHeadEmoji : GameMsgBase
    {
        public GameMSG_S2C_SendHeadEmoji()
            : base(GameMsgType.MSG_S2C_SendHeadEmoji)
        {
        }
    }
}
