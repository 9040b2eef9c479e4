namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells that another player used a privilege on this one; it carries no values.
    /// </summary>
    public class GameMsg_S2C_BeUsePrivilegeResult : GameMsgBase
    {
        public GameMsg_S2C_BeUsePrivilegeResult()
            : base(GameMsgType.MSG_S2C_BeUsePrivilegeResult)
        {
        }
    }
}
