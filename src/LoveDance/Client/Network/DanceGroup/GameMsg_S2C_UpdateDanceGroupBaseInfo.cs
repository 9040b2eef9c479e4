namespace LoveDance.Client.Network.DanceGroup
{
    /// <summary>
    /// Tells that the dance group's base info changed; it carries no values (its processors read none).
    /// </summary>
    public class GameMsg_S2C_UpdateDanceGroupBaseInfo : GameMsgBase
    {
        public GameMsg_S2C_UpdateDanceGroupBaseInfo()
            : base(GameMsgType.MSG_S2C_UpdateDanceGroupBaseInfo)
        {
        }
    }
}
