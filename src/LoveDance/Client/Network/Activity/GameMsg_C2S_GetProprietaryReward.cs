namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Claims the platform's own activity.
    /// </summary>
    public class GameMsg_C2S_GetProprietaryReward : GameMsgBase
    {
        public GameMsg_C2S_GetProprietaryReward()
            : base(GameMsgType.MSG_C2S_GetProprietaryReward)
        {
        }
    }
}
