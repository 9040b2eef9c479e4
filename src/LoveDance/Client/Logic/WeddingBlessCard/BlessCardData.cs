namespace LoveDance.Client.Logic.WeddingBlessCard
{
    /// <summary>
    /// The wedding bless card and its guide.
    /// </summary>
    public class BlessCardData
    {
        /// <summary>
        /// The bless card guide's step, from 0; the guide goes on when the player gets a couple.
        /// </summary>
        public static int s_GuideStep = 0;

        public static void GoToNextGuide()
        {
            s_GuideStep++;
        }
    }
}
