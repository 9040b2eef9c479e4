namespace LoveDance.Client.Logic.DanceGroup
{
    /// <summary>
    /// The main player's own dance group: how far its info has loaded.
    /// </summary>
    public class MyDanceGroupData
    {
        /// <summary>
        /// Above 0 once the group's info has loaded.
        /// </summary>
        // No message of the client carries the group's own info (MSG_S2C_DanceGroupInfo carries only
        // where it was asked from), so it never counts as loaded.
        public static int LoadOverMyDanceInfo = 0;
    }
}
