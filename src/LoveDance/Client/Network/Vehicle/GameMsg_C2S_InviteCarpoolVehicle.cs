namespace LoveDance.Client.Network.Vehicle
{
    public class GameMsg_C2S_InviteCarpoolVehicle : GameMsgBase
    {
        public GameMsg_C2S_InviteCarpoolVehicle()
            : base(GameMsgType.MSG_C2S_InviteCarpoolVehicle)
        {
        }
    }
}
