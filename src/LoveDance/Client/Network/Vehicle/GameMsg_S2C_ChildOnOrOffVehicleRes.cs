namespace LoveDance.Client.Network.Vehicle
{
    public class GameMsg_S2C_ChildOnOrOffVehicleRes : GameMsgBase
    {
        public GameMsg_S2C_ChildOnOrOffVehicleRes()
            : base(GameMsgType.MSG_S2C_ChildOnOrOffVehicleRes)
        {
        }
    }
}
