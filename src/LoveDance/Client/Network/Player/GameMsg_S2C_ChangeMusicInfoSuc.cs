namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells that the quest's song was changed; it carries no values.
    /// </summary>
    public class GameMsg_S2C_ChangeMusicInfoSuc : GameMsgBase
    {
        public GameMsg_S2C_ChangeMusicInfoSuc()
            : base(GameMsgType.MSG_S2C_ChangeMusicInfoSuc)
        {
        }
    }
}
