namespace LoveDance.Client.Network.DanceGroup
{
    /// <summary>
    /// Tells that the player's dance group was removed; it carries no values (its processors read none).
    /// </summary>
    public class GameMsg_S2C_DanceGroupRemoved : GameMsgBase
    {
        public GameMsg_S2C_DanceGroupRemoved()
            : base(GameMsgType.MSG_S2C_DanceGroupRemoved)
        {
        }
    }
}
