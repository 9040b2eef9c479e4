namespace LoveDance.Client.Network.DanceGroup
{
    /// <summary>
    /// Tells that the dance group's profile changed; it carries no values (its processors read none).
    /// </summary>
    public class GameMsg_S2C_UpdateDanceGroupProfile : GameMsgBase
    {
        public GameMsg_S2C_UpdateDanceGroupProfile()
            : base(GameMsgType.MSG_S2C_UpdateDanceGroupProfile)
        {
        }
    }
}
