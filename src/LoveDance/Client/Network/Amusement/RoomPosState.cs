namespace LoveDance.Client.Network.Amusement
{
    public enum RoomPosState : byte
    {
    }
}
