namespace LoveDance.Client.Network.Vehicle
{
    public class GameMsg_S2C_SyncPlayerVehicleState : GameMsgBase
    {
        public GameMsg_S2C_SyncPlayerVehicleState()
            : base(GameMsgType.MSG_S2C_SYNC_HorseDataNew)
        {
        }
    }
}
