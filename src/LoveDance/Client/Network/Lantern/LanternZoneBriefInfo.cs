namespace LoveDance.Client.Network.Lantern
{
    /// <summary>
    /// One zone of the lantern map as the stage list tells it: its index, whether the player has
    /// opened it and whether it has a story. No first-commit line names this record; it is named
    /// after what LanternData.GetZoneBriefInfoByIndex gives.
    /// </summary>
    public class LanternZoneBriefInfo
    {
        public byte m_ZoneIndex;
        public bool m_HasActivated;
        public bool m_HasStory;
    }
}
