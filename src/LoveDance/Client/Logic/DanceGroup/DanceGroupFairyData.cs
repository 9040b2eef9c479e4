namespace LoveDance.Client.Logic.DanceGroup
{
    /// <summary>
    /// The dance group's fairy room activity.
    /// </summary>
    public class DanceGroupFairyData
    {
        /// <summary>
        /// Whether the fairy room's guide runs.
        /// </summary>
        // No message or table of the client carries the fairy room guide's state, so it never runs.
        public static bool IsFairyRoomGuide()
        {
            return false;
        }
    }
}
