namespace LoveDance.Client.Network.Amusement
{
    public class GameMsg_S2C_GroupAmuse_DoDeviceSuc : GameMsgBase
    {
        public GameMsg_S2C_GroupAmuse_DoDeviceSuc()
            : base(GameMsgType.MSG_S2C_GroupAmuse_DoDeviceSuc)
        {
        }
    }
}
