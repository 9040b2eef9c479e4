namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Asks for the returning player's state.
    /// </summary>
    public class GameMsg_C2S_GetPlayerReturnRewardDay : GameMsgBase
    {
        public GameMsg_C2S_GetPlayerReturnRewardDay()
            : base(GameMsgType.MSG_C2S_GetPlayerReturnRewardDay)
        {
        }
    }
}
