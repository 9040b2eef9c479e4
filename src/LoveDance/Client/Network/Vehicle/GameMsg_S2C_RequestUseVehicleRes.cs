namespace LoveDance.Client.Network.Vehicle
{
    public class GameMsg_S2C_RequestUseVehicleRes : GameMsgBase
    {
        public GameMsg_S2C_RequestUseVehicleRes()
            : base(GameMsgType.MSG_S2C_RequestUseVehicleRes)
        {
        }
    }
}
