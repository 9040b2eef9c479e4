namespace LoveDance.Client.Common
{
    /// <summary>
    /// What the activity center opens on: the type (ActivityType) of the activity to show.
    /// </summary>
    public class ActCenWndParam
    {
        public byte m_ActType;
    }
}
