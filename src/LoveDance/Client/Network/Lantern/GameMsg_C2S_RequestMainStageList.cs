namespace LoveDance.Client.Network.Lantern
{
    /// <summary>
    /// Asks for the main stages of the lantern game.
    /// </summary>
    public class GameMsg_C2S_RequestMainStageList : GameMsgBase
    {
        public GameMsg_C2S_RequestMainStageList()
            : base(GameMsgType.MSG_C2S_RequestMainStageList)
        {
        }
    }
}
