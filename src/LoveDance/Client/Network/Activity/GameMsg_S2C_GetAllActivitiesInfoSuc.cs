namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Tells that the activities' info came; it carries no values.
    /// </summary>
    public class GameMsg_S2C_GetAllActivitiesInfoSuc : GameMsgBase
    {
        public GameMsg_S2C_GetAllActivitiesInfoSuc()
            : base(GameMsgType.MSG_S2C_GetAllActivitiesInfoSuc)
        {
        }
    }
}
