namespace LoveDance.Client.Network.Room
{
    /// <summary>
    /// The total mark of one team (RoomTeamColor as a byte) in a team dance.
    /// </summary>
    public class RoleTeamMarkInfo
    {
        public byte m_eRoomTeamColor;
        public uint m_TeamMark;
    }
}
