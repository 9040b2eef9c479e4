namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Tells that a long-acting recharge reward was claimed; it carries no values.
    /// </summary>
    public class GameMsg_S2C_GetLongActingRechargeSucess : GameMsgBase
    {
        public GameMsg_S2C_GetLongActingRechargeSucess()
            : base(GameMsgType.MSG_S2C_GetLongActingRechargeSucess)
        {
        }
    }
}
