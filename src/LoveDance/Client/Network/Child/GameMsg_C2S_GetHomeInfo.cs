namespace LoveDance.Client.Network.Child
{
    /// <summary>
    /// Asks for the player's children.
    /// </summary>
    public class GameMsg_C2S_GetHomeInfo : GameMsgBase
    {
        public GameMsg_C2S_GetHomeInfo()
            : base(GameMsgType.MSG_C2S_GetHomeInfo)
        {
        }
    }
}
