namespace LoveDance.Client.Network.Vehicle
{
    public class GameMsg_C2S_ChildOnOrOffVehicle : GameMsgBase
    {
        public GameMsg_C2S_ChildOnOrOffVehicle()
            : base(GameMsgType.MSG_C2S_ChildOnOrOffVehicle)
        {
        }
    }
}
