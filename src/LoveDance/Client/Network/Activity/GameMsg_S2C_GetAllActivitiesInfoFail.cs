namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Tells that the activities' info could not be had; it carries no values.
    /// </summary>
    public class GameMsg_S2C_GetAllActivitiesInfoFail : GameMsgBase
    {
        public GameMsg_S2C_GetAllActivitiesInfoFail()
            : base(GameMsgType.MSG_S2C_GetAllActivitiesInfoFail)
        {
        }
    }
}
