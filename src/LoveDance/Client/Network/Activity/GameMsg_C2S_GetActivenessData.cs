namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Asks for the activeness values and rewards.
    /// </summary>
    public class GameMsg_C2S_GetActivenessData : GameMsgBase
    {
        public GameMsg_C2S_GetActivenessData()
            : base(GameMsgType.MSG_C2S_GetActivenessData)
        {
        }
    }
}
