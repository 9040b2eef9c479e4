namespace LoveDance.Client.Network.Lantern
{
    public class GameMsg_S2C_RequestLanternStoryFail : GameMsgBase
    {
        public GameMsg_S2C_RequestLanternStoryFail()
            : base(GameMsgType.MSG_S2C_RequestLanternStoryFail)
        {
        }
    }
}
