namespace LoveDance.Client.Network.Chat
{
    public class GameMsg_S2C_ChangeChatSkin : GameMsgBase
    {
        public GameMsg_S2C_ChangeChatSkin()
            : base(GameMsgType.MSG_S2C_ChangeChatSkin)
        {
        }
    }
}
