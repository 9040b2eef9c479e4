namespace LoveDance.Client.Network.Lantern
{
    public class GameMsg_C2S_QuitLanternSingleGame : GameMsgBase
    {
        public GameMsg_C2S_QuitLanternSingleGame()
            : base(GameMsgType.MSG_C2S_QuitLanternSingleGame)
        {
        }
    }
}
