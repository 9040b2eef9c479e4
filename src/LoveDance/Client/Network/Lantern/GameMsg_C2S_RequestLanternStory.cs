namespace LoveDance.Client.Network.Lantern
{
    public class GameMsg_C2S_RequestLanternStory : GameMsgBase
    {
        public GameMsg_C2S_RequestLanternStory()
            : base(GameMsgType.MSG_C2S_RequestLanternStory)
        {
        }
    }
}
