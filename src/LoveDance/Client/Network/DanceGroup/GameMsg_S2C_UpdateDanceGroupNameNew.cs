namespace LoveDance.Client.Network.DanceGroup
{
    /// <summary>
    /// Tells that the dance group's name changed; it carries no values (its processors read none).
    /// </summary>
    public class GameMsg_S2C_UpdateDanceGroupNameNew : GameMsgBase
    {
        public GameMsg_S2C_UpdateDanceGroupNameNew()
            : base(GameMsgType.MSG_S2C_UpdateDanceGroupNameNew)
        {
        }
    }
}
