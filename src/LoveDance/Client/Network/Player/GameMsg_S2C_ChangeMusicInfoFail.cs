namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells that the quest's song could not be changed; it carries no values.
    /// </summary>
    public class GameMsg_S2C_ChangeMusicInfoFail : GameMsgBase
    {
        public GameMsg_S2C_ChangeMusicInfoFail()
            : base(GameMsgType.MSG_S2C_ChangeMusicInfoFail)
        {
        }
    }
}
