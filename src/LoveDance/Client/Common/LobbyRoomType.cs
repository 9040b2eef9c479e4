namespace LoveDance.Client.Common
{
    /// <summary>
    /// Which rooms the lobby window lists when it opens.
    /// </summary>
    public enum LobbyRoomType : byte
    {
        NormalRoom = 0,
        LanternRoom,
    }
}
