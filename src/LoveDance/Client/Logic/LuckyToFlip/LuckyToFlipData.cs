namespace LoveDance.Client.Logic.LuckyToFlip
{
    /// <summary>
    /// The lucky card flip activity as the world window shows it. No message or table
    /// carries its state, so it keeps its plain default: not open, nothing to claim.
    /// </summary>
    public class LuckyToFlipData
    {
        private static bool s_IsOpen = false;
        private static bool s_HasRedPoint = false;

        public static bool IsOpen()
        {
            return s_IsOpen;
        }

        public static bool HasRedPoint
        {
            get { return s_HasRedPoint; }
        }
    }
}
