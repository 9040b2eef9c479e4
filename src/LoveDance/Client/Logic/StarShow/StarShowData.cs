using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.StarShow
{
    /// <summary>
    /// The star show's tips mark and its guide step. No message or table carries them,
    /// so they keep their plain default state (no tips, no guide).
    /// </summary>
    public class StarShowData
    {
        public static bool HasTips
        {
            get { return false; }
        }

        public static StarShowGuideStep CurGuideStep
        {
            get { return StarShowGuideStep.None; }
        }

        /// <summary>
        /// The handler would hear each change of the tips mark; the mark never changes here.
        /// </summary>
        public static void RegistOnChangeTips(Callback<bool> handler)
        {
        }

        public static void UnRegistOnChangeTips(Callback<bool> handler)
        {
        }

        /// <summary>
        /// The guide goes on to its next step; with no guide there is none to go to.
        /// </summary>
        public static void GoToNextGuide()
        {
        }
    }
}
