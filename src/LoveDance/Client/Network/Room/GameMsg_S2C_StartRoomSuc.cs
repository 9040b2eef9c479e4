namespace LoveDance.Client.Network.Room
{
    /// <summary>
    /// Tells that the room's dance started (the answer to GameMsg_C2S_StartRoom); it carries no
    /// values.
    /// </summary>
    public class GameMsg_S2C_StartRoomSuc : GameMsgBase
    {
        public GameMsg_S2C_StartRoomSuc()
            : base(GameMsgType.MSG_S2C_StartRoomSuc)
        {
        }
    }
}
