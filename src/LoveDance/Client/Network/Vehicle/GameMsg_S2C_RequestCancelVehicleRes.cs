namespace LoveDance.Client.Network.Vehicle
{
    public class GameMsg_S2C_RequestCancelVehicleRes : GameMsgBase
    {
        public GameMsg_S2C_RequestCancelVehicleRes()
            : base(GameMsgType.MSG_S2C_RequestCancelVehicleRes)
        {
        }
    }
}
