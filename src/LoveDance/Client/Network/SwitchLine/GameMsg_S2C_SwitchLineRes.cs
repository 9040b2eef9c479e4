namespace LoveDance.Client.Network.SwitchLine
{
    /// <summary>
    /// The server's answer to a line switch; the switch window's wait reads only its arrival.
    /// </summary>
    public class GameMsg_S2C_SwitchLineRes : GameMsgBase
    {
        public GameMsg_S2C_SwitchLineRes()
            : base(GameMsgType.MSG_S2C_SwitchLineRes)
        {
        }
    }
}
