namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Answers the activeness data request; the panel refreshes from ActivenessData on it, so it carries no values.
    /// </summary>
    public class GameMsg_S2C_GetActivenessDataRes : GameMsgBase
    {
        public GameMsg_S2C_GetActivenessDataRes()
            : base(GameMsgType.MSG_S2C_GetActivenessDataRes)
        {
        }
    }
}
