namespace LoveDance.Client.Logic.StarMentor
{
    /// <summary>
    /// The star mentor's state as the world window shows it. No message or table says
    /// when a reward waits, so CanReward keeps its plain default (none).
    /// </summary>
    public class StarMentorData
    {
        public static bool CanReward
        {
            get { return false; }
        }
    }
}
