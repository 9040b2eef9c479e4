namespace LoveDance.Client.Network.Lantern
{
    /// <summary>
    /// Leaves a single-player lantern stage.
    /// </summary>
    public class GameMsg_C2S_QuitLanternSingleGame : GameMsgBase
    {
        public GameMsg_C2S_QuitLanternSingleGame()
            : base(GameMsgType.MSG_C2S_QuitLanternSingleGame)
        {
        }
    }
}
