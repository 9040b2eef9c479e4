namespace LoveDance.Client.Network.CatWalk
{
    /// <summary>
    /// Enters the back room of the T-show.
    /// </summary>
    public class GameMsg_C2S_TShow_EnterBackroom : GameMsgBase
    {
        public GameMsg_C2S_TShow_EnterBackroom()
            : base(GameMsgType.MSG_C2S_TShow_EnterBackroom)
        {
        }
    }
}
