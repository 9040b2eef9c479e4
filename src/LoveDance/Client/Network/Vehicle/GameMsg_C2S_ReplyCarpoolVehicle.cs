namespace LoveDance.Client.Network.Vehicle
{
    public class GameMsg_C2S_ReplyCarpoolVehicle : GameMsgBase
    {
        public GameMsg_C2S_ReplyCarpoolVehicle()
            : base(GameMsgType.MSG_C2S_ReplyCarpoolVehicle)
        {
        }
    }
}
