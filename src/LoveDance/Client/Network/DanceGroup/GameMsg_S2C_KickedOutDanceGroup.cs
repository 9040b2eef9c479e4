namespace LoveDance.Client.Network.DanceGroup
{
    /// <summary>
    /// Tells that the player was put out of the dance group; it carries no values (its processors read none).
    /// </summary>
    public class GameMsg_S2C_KickedOutDanceGroup : GameMsgBase
    {
        public GameMsg_S2C_KickedOutDanceGroup()
            : base(GameMsgType.MSG_S2C_KickedOutDanceGroup)
        {
        }
    }
}
