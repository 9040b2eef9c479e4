namespace LoveDance.Client.Network.Amusement
{
    /// <summary>
    /// Whether a seat of an amusement room is open; sent as one byte.
    /// </summary>
    public enum RoomPosState : byte
    {
        Open,
        Close
    }
}
