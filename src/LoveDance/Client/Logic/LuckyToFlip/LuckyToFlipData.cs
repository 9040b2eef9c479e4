namespace LoveDance.Client.Logic.LuckyToFlip
{
    /// <summary>
    /// The lucky card flip activity as the world window shows it. No message or table
    /// carries its state, so it keeps its plain default: not open, nothing to claim.
    /// </summary>
    public class LuckyToFlipData
    {
        public static bool IsOpen()
        {
            return false;
        }

        public static bool HasRedPoint
        {
            get { return false; }
        }
    }
}
