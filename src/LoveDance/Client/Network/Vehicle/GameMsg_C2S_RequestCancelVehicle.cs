namespace LoveDance.Client.Network.Vehicle
{
    public class GameMsg_C2S_RequestCancelVehicle : GameMsgBase
    {
        public GameMsg_C2S_RequestCancelVehicle()
            : base(GameMsgType.MSG_C2S_RequestCancelVehicle)
        {
        }
    }
}
