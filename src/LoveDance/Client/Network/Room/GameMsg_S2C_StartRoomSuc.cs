namespace LoveDance.Client.Network.Room
{
    /// <summary>
    /// Tells that the room the player asked for has started; it carries no values.
    /// </summary>
    public class GameMsg_S2C_StartRoomSuc : GameMsgBase
    {
        public GameMsg_S2C_StartRoomSuc()
            : base(GameMsgType.MSG_S2C_StartRoomSuc)
        {
        }
    }
}
