namespace LoveDance.Client.Network.Lantern
{
    /// <summary>
    /// Asks for the themed stages of the lantern game.
    /// </summary>
    public class GameMsg_C2S_RequestThemedStageList : GameMsgBase
    {
        public GameMsg_C2S_RequestThemedStageList()
            : base(GameMsgType.MSG_C2S_RequestThemedStageList)
        {
        }
    }
}
