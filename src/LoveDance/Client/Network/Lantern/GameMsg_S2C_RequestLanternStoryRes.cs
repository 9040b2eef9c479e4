namespace LoveDance.Client.Network.Lantern
{
    public class GameMsg_S2C_RequestLanternStoryRes : GameMsgBase
    {
        public GameMsg_S2C_RequestLanternStoryRes()
            : base(GameMsgType.MSG_S2C_RequestLanternStoryRes)
        {
        }
    }
}
